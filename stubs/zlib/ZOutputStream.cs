// Stand-in for the zlib.net library (ComponentAce), which no package registry serves: only the
// members HTTPUtils calls. ZOutputStream(stream, level) writes zlib-framed data (RFC 1950 header,
// deflate through the framework's DeflateStream, Adler-32 trailer); ZOutputStream(stream) inflates
// such data into the stream. The work is done by finish().
using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public sealed class zlibConst
    {
        public const int Z_DEFAULT_COMPRESSION = -1;
    }

    public class ZOutputStream
    {
        private Stream out_Renamed;
        private bool compress;
        private int level;
        private MemoryStream buffer = new MemoryStream();
        private bool finished;

        /// <summary>Inflates what is written into the stream.</summary>
        public ZOutputStream(Stream out_Renamed)
        {
            this.out_Renamed = out_Renamed;
        }

        /// <summary>Deflates what is written into the stream, with zlib header and trailer.</summary>
        public ZOutputStream(Stream out_Renamed, int level)
        {
            this.out_Renamed = out_Renamed;
            this.compress = true;
            this.level = level;
        }

        public void Write(byte[] b, int off, int len)
        {
            buffer.Write(b, off, len);
        }

        public void finish()
        {
            if (finished)
                return;
            finished = true;
            byte[] data = buffer.ToArray();
            if (compress)
            {
                out_Renamed.WriteByte(0x78);
                out_Renamed.WriteByte(0x9C);
                using (DeflateStream ds = new DeflateStream(out_Renamed, level == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal, true))
                    ds.Write(data, 0, data.Length);
                uint adler = adler32(data);
                out_Renamed.Write(new byte[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            }
            else
            {
                if (data.Length < 2 || (data[0] & 0x0F) != 8 || ((data[0] << 8) | data[1]) % 31 != 0)
                    throw new IOException("incorrect header check");
                byte[] plain;
                using (DeflateStream ds = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
                using (MemoryStream ms = new MemoryStream())
                {
                    ds.CopyTo(ms);
                    plain = ms.ToArray();
                }
                out_Renamed.Write(plain, 0, plain.Length);
            }
            out_Renamed.Flush();
        }

        public void Close()
        {
            finish();
            out_Renamed.Close();
        }

        private static uint adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (byte x in data)
            {
                a = (a + x) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace InfoNido
{
    /// <summary>
    /// Metodi di criptografia.
    /// Gestisce la crittografia e decrittografia a livello di stringa/file. 
    /// </summary>
    public static class CryptoUtils
    {
        /// <summary>
        /// Cripta una stringa e la scrive in un file.
        /// </summary>
        /// <param name="contIn">Contenuto da criptare.</param>
        /// <param name="fileOut">File di output.</param>
        /// <param name="tdesKey">Chiave.</param>
        /// <param name="tdesIV">Vettore di inizializzazione (fisso).</param>
        /// <param name="cmode">Crypto mode (cipher).</param>
        /// <param name="pmode">Padding mode (cipher).</param>
        /// <returns></returns>
        public static bool EncryptFromStringToFile(
            string                      contIn
          , string                      fileOut
          , byte[]                      tdesKey
          , byte[]                      tdesIV
          , CipherMode                  cmode
          , PaddingMode                 pmode
        )
        {
            // Converti le stringhe da codificare nei rispettivi byte array
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(contIn);

            // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // Imposta le proprietà del sistema di cifratura
            tdes.Mode = cmode;
            // Mode and padding must match those used to decrypt. With PaddingMode.None the input
            // length must be a multiple of the 8-byte TripleDES block, or TransformFinalBlock
            // throws. With PKCS7 a 5-byte input becomes 8 bytes and an 8-byte input becomes 16.
            // The string goes through ASCII, so any non-ASCII character is already '?' here.
            tdes.Padding = pmode;

            // Every failure ends as false with no detail. This includes a key that is not 16 or 24
            // bytes, an IV that is not 8 bytes, and an output file that cannot be opened.
            try
            {
                // Trasforma i dati
                ICryptoTransform des = tdes.CreateEncryptor(tdesKey, tdesIV);
                // The whole buffer is encrypted in one call, and that call also appends the
                // padding bytes.
                byte[] transform = des.TransformFinalBlock(inputBytes, 0, inputBytes.Length);

                // Scrivi dati criptati
                FileStream fsOut = new FileStream(fileOut, FileMode.OpenOrCreate, FileAccess.Write);
                // OpenOrCreate keeps an existing file's bytes. Truncating first stops a shorter
                // ciphertext from leaving old trailing bytes behind.
                fsOut.SetLength(0);
                fsOut.Write(transform, 0, transform.Length);
                fsOut.Close();

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Cripta una stringa e la scrive in un'altra stringa che viene restituita.
        /// La stringa di input viene convertita in un array di byte che verra' processato dalla
        /// funzione.
        /// Viene restituita la rappresentazione base64 del risultato.
        /// </summary>
        /// <param name="contIn">Contenuto da criptare.</param>
        /// <param name="tdesKey">Chiave.</param>
        /// <param name="tdesIV">Vettore di inizializzazione (fisso).</param>
        /// <param name="cmode">Crypto mode (cipher).</param>
        /// <param name="pmode">Padding mode (cipher).</param>
        /// <returns>Stringa.</returns>
        public static string EncryptFromStringToString(
            string                      contIn
          , byte[]                      tdesKey
          , byte[]                      tdesIV
          , CipherMode                  cmode
          , PaddingMode                 pmode
        )
        {
            // Converti le stringhe da codificare nei rispettivi byte array
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(contIn);

            // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // Imposta le proprietà del sistema di cifratura
            tdes.Mode = cmode;
            // There is no try here, so a bad key, IV or block length throws to the caller instead
            // of returning a value. Non-ASCII characters were already turned into '?' by the ASCII
            // step.
            tdes.Padding = pmode;

            ICryptoTransform des = tdes.CreateEncryptor(tdesKey, tdesIV);
            byte[] transform = des.TransformFinalBlock(inputBytes, 0, inputBytes.Length);

            // Base64 keeps the binary ciphertext intact in a string. DecryptFromStringToString and
            // DecryptFromStringToByte expect this form.
            return Convert.ToBase64String(transform);
        }

        
        /// <summary>
        ///     Cripta l'array di byte di input in una stringa di output.
        /// </summary>
        public static string EncryptFromByteToString(
              byte[]                    contIn
            , byte[]                    tdesKey
            , byte[]                    tdesIV
            , CipherMode                cmode
            , PaddingMode               pmode
        )
        {
            // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // Imposta le proprietà del sistema di cifratura
            tdes.Mode = cmode;
            tdes.Padding = pmode;


            // The bytes are encrypted as given, with no ASCII step. Errors propagate as
            // exceptions.
            ICryptoTransform des = tdes.CreateEncryptor(tdesKey, tdesIV);
            byte[] transform = des.TransformFinalBlock(contIn, 0, contIn.Length);

            return Convert.ToBase64String(transform);
        }


        /// <summary>
        ///     Cripta l'array di byte di input in un array di bytes di output.
        /// </summary>
        public static byte[] EncryptFromByteToByte(
              byte[]                    contIn
            , byte[]                    tdesKey
            , byte[]                    tdesIV
            , CipherMode                cmode
            , PaddingMode               pmode
        )
        {
            // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // Imposta le proprietà del sistema di cifratura
            tdes.Mode = cmode;
            tdes.Padding = pmode;

            // The raw ciphertext is returned, and for TripleDES its length is always a multiple of
            // 8.
            ICryptoTransform des = tdes.CreateEncryptor(tdesKey, tdesIV);
            byte[] transform = des.TransformFinalBlock(contIn, 0, contIn.Length);

            return transform;
        }


        /// <summary>
        /// Cripta un file leggendolo e criptandolo usando il TDES.
        /// </summary>
        /// <param name="fileIn">File da criptare.</param>
        /// <param name="fileOut">File criptato.</param>
        /// <param name="tdesKey">Chiave.</param>
        /// <param name="tdesIV">Vettore di inizializzazione (fisso).</param>
        /// <param name="cmode">Crypto mode (cipher).</param>
        /// <param name="pmode">Padding mode (cipher).</param>
        /// <returns></returns>
        public static bool EncryptFromFileToFile(
              string                        fileIn
            , string                        fileOut
            , byte[]                        tdesKey
            , byte[]                        tdesIV
            , CipherMode                    cmode
            , PaddingMode                   pmode
        )
        {
            try
            {
                // File di output svuotato
                FileStream fsOutEnc = System.IO.File.Open(fileOut, FileMode.OpenOrCreate);
                // The output file is truncated for the same reason as in EncryptFromStringToFile,
                // so no old bytes follow the new ciphertext.
                fsOutEnc.SetLength(0);

                // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                // Imposta le proprietà del sistema di cifratura
                tdes.Mode = cmode;
                tdes.Padding = pmode;

                ICryptoTransform des = tdes.CreateEncryptor(tdesKey, tdesIV);
                // cs holds back the last, padded block until it is closed. Closing cs writes that
                // block and also closes fsOutEnc. It must therefore be closed before the file
                // stream, or the final block is lost.
                CryptoStream cs = new CryptoStream(fsOutEnc, des, CryptoStreamMode.Write);

                // Apri il file di input e vai all'inizio
                FileStream fsIn = System.IO.File.Open(fileIn, FileMode.Open);
                fsIn.Position = 0;

                // Crea un buffer di lettura temporaneo ed esegui la conversione fino al termine della lettura
                // nel file.
                byte[] buffer = new byte[1000];
                int dataread;
                int bytesread;
                int bufferlen = buffer.Length;

                dataread = 0;
                // The file is read in chunks of up to 1000 bytes until the count reaches the file
                // length. For example, a 2500-byte file is read as 1000, 1000 and 500.
                while (dataread < fsIn.Length)
                {
                    bytesread = fsIn.Read(buffer, 0, bufferlen);
                    dataread += bytesread;
                    cs.Write(buffer, 0, bytesread);
                }

                // Scarica il buffer di lettura
                cs.Close();

                // Chiudi tutto
                fsOutEnc.Close();
                fsIn.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decripta un file e restituisce il contenuto decriptato con il TDES come stringa.
        /// </summary>
        /// <param name="fileIn">File di input.</param>
        /// <param name="tdesKey">Chiave.</param>
        /// <param name="tdesIV">Vettore di inizializzazione (fisso).</param>
        /// <param name="cmode">Crypto mode (cipher).</param>
        /// <param name="pmode">Padding mode (cipher).</param>
        /// <returns></returns>
        public static string DecryptFromFileToString(
              string                        fileIn
            , byte[]                        tdesKey
            , byte[]                        tdesIV
            , CipherMode                    cmode
            , PaddingMode                   pmode
        )
        {
            // Apri il file di input in lettura
            FileStream fsIn = null;
            byte[] encryptedBytes = null;
            try
            {
                // Returns null when the file cannot be opened or read.
                fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
                encryptedBytes = new byte[fsIn.Length];
                fsIn.Read(encryptedBytes, 0, (int)fsIn.Length);
                fsIn.Close();
            }
            catch (Exception)
            {
                return null;
            }

            // Crea dei buffer per processare i dati letti
            // Non e' un'applicazione di elevato utilizzo di memoria quindi
            // viene allocata tutta la memoria necessaria.

            // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // Imposta le proprietà del sistema di cifratura
            tdes.Mode = cmode;
            tdes.Padding = pmode;

            byte[] decryptedData = null;
            try
            {
                // Decripta i dati
                ICryptoTransform des = tdes.CreateDecryptor(tdesKey, tdesIV);
                // With PKCS7, a wrong key, IV or mode usually fails the padding check here and
                // yields null. With PaddingMode.None or Zeros there is no such check, so
                // decryption returns meaningless bytes instead.
                decryptedData = des.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            }
            catch (Exception)
            {
                return null;
            }

            // Converti i dati letti in una stringa e trovare la posizione del primo \0
            // Se questo carattere non viene trovato usiamo il risultato come stringa completa
            // di output altrimenti viene restituita la stringa
            // fino allo \0
            string output = System.Text.Encoding.ASCII.GetString(decryptedData);
            // The text ends at the first NUL, which drops the zero bytes left by
            // PaddingMode.Zeros. For example, ABC followed by five zeros gives "ABC". Anything
            // after an embedded NUL is dropped as well.
            int pos = output.IndexOf("\0", 0);

            if (pos == -1)
                return output;
            else
                return output.Substring(0, pos);
        }

        /// <summary>
        /// Decripta una stringa contenente i dati decriptati con il TDES e restituisce
        /// i dati decriptati come stringa.
        /// </summary>
        /// <param name="contIn">Stringa da decriptare.</param>
        /// <param name="tdesKey">Chiave.</param>
        /// <param name="tdesIV">Vettore di inizializzazione (fisso).</param>
        /// <param name="cmode">Crypto mode (cipher).</param>
        /// <param name="pmode">Padding mode (cipher).</param>
        /// <returns></returns>
        public static string DecryptFromStringToString(
              string                        contIn
            , byte[]                        tdesKey
            , byte[]                        tdesIV
            , CipherMode                    cmode
            , PaddingMode                   pmode
        )
        {
            // Converti la stringa in una rappresentazione fedele in array di byte
            byte[] encryptedBytes = null;
            try
            {
                // A null input, or anything that is not Base64 as produced by
                // EncryptFromStringToString, returns null.
                encryptedBytes = Convert.FromBase64String(contIn);
            }
            catch (Exception)
            {
                return null;
            }

            // Crea dei buffer per processare i dati letti
            // Non e' un'applicazione di elevato utilizzo di memoria quindi
            // viene allocata tutta la memoria necessaria.

            // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // Imposta le proprietà del sistema di cifratura
            tdes.Mode = cmode;
            tdes.Padding = pmode;

            byte[] decryptedData = null;
            try
            {
                // Decripta i dati
                ICryptoTransform des = tdes.CreateDecryptor(tdesKey, tdesIV);
                // A wrong key or a ciphertext that is not a whole number of 8-byte blocks returns
                // null.
                decryptedData = des.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            }
            catch (Exception)
            {
                return null;
            }

            // Converti i dati letti in una stringa e trovare la posizione del primo \0
            // Se questo carattere non viene trovato usiamo il risultato come stringa completa
            // di output altrimenti viene restituita la stringa
            // fino allo \0
            string output = System.Text.Encoding.ASCII.GetString(decryptedData);
            // The same NUL rule applies as in DecryptFromFileToString: the result ends at the
            // first \0.
            int pos = output.IndexOf("\0", 0);

            if (pos == -1)
                return output;
            else
                return output.Substring(0, pos);
        }


        /// <summary>
        /// Decripta una stringa contenente i dati decriptati con il TDES e restituisce
        /// i dati decriptati come array di byte.
        /// </summary>
        /// <param name="contIn">Stringa da decriptare.</param>
        /// <param name="tdesKey">Chiave.</param>
        /// <param name="tdesIV">Vettore di inizializzazione (fisso).</param>
        /// <param name="cmode">Crypto mode (cipher).</param>
        /// <param name="pmode">Padding mode (cipher).</param>
        /// <returns></returns>
        public static byte[] DecryptFromStringToByte(
              string                        contIn
            , byte[]                        tdesKey
            , byte[]                        tdesIV
            , CipherMode                    cmode
            , PaddingMode                   pmode
        )
        {
            // Converti la stringa in una rappresentazione fedele in array di byte
            byte[] encryptedBytes = null;
            try
            {
                // A null or non-Base64 input returns null.
                encryptedBytes = Convert.FromBase64String(contIn);
            }
            catch (Exception)
            {
                return null;
            }

            // Crea dei buffer per processare i dati letti
            // Non e' un'applicazione di elevato utilizzo di memoria quindi
            // viene allocata tutta la memoria necessaria.

            // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // Imposta le proprietà del sistema di cifratura
            tdes.Mode = cmode;
            tdes.Padding = pmode;

            byte[] decryptedData = null;
            try
            {
                // Decripta i dati
                ICryptoTransform des = tdes.CreateDecryptor(tdesKey, tdesIV);
                decryptedData = des.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            }
            catch (Exception)
            {
                return null;
            }

            // Elimina gli 0 finali
            int i = 0;

            // Only trailing zero bytes are trimmed; zeros inside the data are kept. For example,
            // 16 decrypted bytes whose last 3 are 0 give 13 bytes. All-zero data gives an empty
            // array.
            i = decryptedData.Length - 1;
            while (i >= 0 && decryptedData[i] == 0) { i--; }

            byte[] output = new byte[i+1];

            // Copies indexes 0..i, walking backwards.
            while (i >= 0)
            {
                output[i] = decryptedData[i];
                i--;
            }
            

            return output;
        }


        /// <summary>
        /// Decripta un file leggendolo e decriptandolo usando il TDES.
        /// </summary>
        /// <param name="fileIn">File criptato.</param>
        /// <param name="fileOut">File di output.</param>
        /// <param name="tdesKey">Chiave.</param>
        /// <param name="tdesIV">Vettore di inizializzazione (fisso).</param>
        /// <param name="cmode">Crypto mode (cipher).</param>
        /// <param name="pmode">Padding mode (cipher).</param>
        /// <returns></returns>
        public static bool DecryptFromFileToFile(
              string                        fileIn
            , string                        fileOut
            , byte[]                        tdesKey
            , byte[]                        tdesIV
            , CipherMode                    cmode
            , PaddingMode                   pmode
        )
        {
            try
            {
                // FileMode.Open never creates the file, so a missing input file gives false.
                FileStream fsIn = System.IO.File.Open(fileIn, FileMode.Open);
                fsIn.Position = 0;

                // Crea l'oggetto TripledDES ed imposta la chiave e il vettore inizializzato
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                // Imposta le proprietà del sistema di cifratura
                tdes.Mode = cmode;
                tdes.Padding = pmode;

                ICryptoTransform des = tdes.CreateDecryptor(tdesKey, tdesIV);
                // Decryption happens on read: cs pulls ciphertext from fsIn and removes the
                // padding at the end.
                CryptoStream cs = new CryptoStream(fsIn, des, CryptoStreamMode.Read);


                // Apri il file di output in modalità Write
                FileStream fsOut = System.IO.File.Open(fileOut, FileMode.OpenOrCreate);
                // OpenOrCreate does not truncate, so this clears any previous content.
                fsOut.SetLength(0);

                // Crea un buffer di lettura temporaneo ed esegui la conversione fino al termine della lettura
                // nel file.
                byte[] buffer = new byte[1000];
                int dataread = 0;
                do
                {
                    // The loop treats the first read shorter than 1000 bytes as the end of the
                    // data. A zero-length read writes nothing.
                    dataread = cs.Read(buffer, 0, 1000);
                    fsOut.Write(buffer, 0, dataread);

                } while (dataread == 1000);


                // Scarica il buffer di lettura
                cs.Close();

                // Chiudi tutto
                fsOut.Close();
                fsIn.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

    }    // FINE CLASSE CRYPTOUTILS
}

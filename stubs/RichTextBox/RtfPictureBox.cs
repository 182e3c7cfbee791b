// Stand-in for the picture support of the Windows RichTextBox, which Mono's RichTextBox lacks: it
// drops every \pict group when its Rtf is read back, and a box given one can throw while loading
// it. The template editor and its preview (005 stampEditor, stampList) would lose or choke on the
// field pictures. Under Mono this box keeps each picture group it is given and shows it as the
// text "«N»"; reading Rtf puts the groups back in place of those markers. On Windows it is a plain
// RichTextBox.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    public class RtfPictureBox : RichTextBox
    {
        static readonly bool mono = Type.GetType("Mono.Runtime") != null;
        readonly List<string> pictures = new List<string>();

        public new string Rtf
        {
            get
            {
                if (!mono) return base.Rtf;
                return Regex.Replace(base.Rtf, @"\\'ab(\d+)\\'bb", m =>
                {
                    int n = int.Parse(m.Groups[1].Value);
                    return n < pictures.Count ? pictures[n] : m.Value;
                }, RegexOptions.IgnoreCase);
            }
            set
            {
                if (!mono) { base.Rtf = value; return; }
                string rtf = value;
                for (int start = rtf.IndexOf("{\\pict"); start >= 0; start = rtf.IndexOf("{\\pict", start))
                {
                    int end = start, depth = 0;
                    do
                    {
                        if (rtf[end] == '\\') end++;
                        else if (rtf[end] == '{') depth++;
                        else if (rtf[end] == '}') depth--;
                        end++;
                    } while (depth > 0 && end < rtf.Length);
                    string picture = rtf.Substring(start, end - start);
                    int n = pictures.IndexOf(picture);
                    if (n < 0) { n = pictures.Count; pictures.Add(picture); }
                    rtf = rtf.Substring(0, start) + "\\'ab" + n + "\\'bb" + rtf.Substring(end);
                }
                base.Rtf = rtf;
            }
        }
    }
}

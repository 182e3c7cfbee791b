// Stand-in for the NRtfTree library (Net.Sgoliver.NRtfTree), which no package registry serves.
// Own code written from the callers in 008 (ParserRtf, *Stamp.getImageTree) and 005 (editorElement),
// with only the members they use: it parses RTF into a tree of groups, control words, escaped
// characters and text, reads the font and colour tables, and writes the tree back as RTF.
// Node kinds follow the callers: control words are Control, \'hh escapes are Unicode (key "'",
// parameter = character code), runs of plain text are Text (line breaks in the source are ignored).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using Net.Sgoliver.NRtfTree.Util;

namespace Net.Sgoliver.NRtfTree.Core
{
    public enum RtfNodeType { Root, Group, Control, Unicode, Text }

    public class RtfNodeCollection : IEnumerable
    {
        private readonly List<RtfTreeNode> nodes = new List<RtfTreeNode>();

        public int Count { get { return nodes.Count; } }

        public RtfTreeNode this[int index]
        {
            get { return nodes[index]; }
            set { nodes[index] = value; }
        }

        internal void Add(RtfTreeNode node) { nodes.Add(node); }

        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
    }

    public class RtfTreeNode
    {
        public RtfNodeType NodeType;
        public string NodeKey = "";
        public bool HasParameter;
        public int Parameter;
        public RtfNodeCollection ChildNodes = new RtfNodeCollection();

        public RtfTreeNode() { }

        internal RtfTreeNode(RtfNodeType type, string key, bool hasParameter, int parameter)
        {
            NodeType = type;
            NodeKey = key;
            HasParameter = hasParameter;
            Parameter = parameter;
        }

        public RtfTreeNode FirstChild { get { return ChildNodes.Count > 0 ? ChildNodes[0] : null; } }

        internal void write(StringBuilder sb)
        {
            switch (NodeType)
            {
                case RtfNodeType.Root:
                    writeChildren(sb);
                    break;
                case RtfNodeType.Group:
                    sb.Append('{');
                    writeChildren(sb);
                    sb.Append('}');
                    break;
                case RtfNodeType.Control:
                    sb.Append('\\').Append(NodeKey);
                    if (HasParameter) sb.Append(Parameter.ToString(CultureInfo.InvariantCulture));
                    break;
                case RtfNodeType.Unicode:
                    sb.Append("\\'").Append(Parameter.ToString("x2"));
                    break;
                case RtfNodeType.Text:
                    foreach (char c in NodeKey)
                    {
                        if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                        else if (c > 255) sb.Append("\\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                        else if (c > 127) sb.Append("\\'").Append(((int)c).ToString("x2"));
                        else sb.Append(c);
                    }
                    break;
            }
        }

        private void writeChildren(StringBuilder sb)
        {
            for (int i = 0; i < ChildNodes.Count; i++)
            {
                RtfTreeNode node = ChildNodes[i];
                node.write(sb);
                // a control word made of letters needs a delimiter before text that follows it
                if (node.NodeType == RtfNodeType.Control && node.NodeKey.Length > 0 && char.IsLetter(node.NodeKey[0])
                    && i + 1 < ChildNodes.Count && ChildNodes[i + 1].NodeType == RtfNodeType.Text)
                    sb.Append(' ');
            }
        }
    }

    public class RtfTree
    {
        private RtfTreeNode root = new RtfTreeNode(RtfNodeType.Root, "ROOT", false, 0);

        public RtfTreeNode RootNode { get { return root; } }

        /// <summary>The RTF text of the tree; empty when nothing was loaded.</summary>
        public string Rtf
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                root.write(sb);
                return sb.ToString();
            }
        }

        /// <summary>Parses rtfText into the tree. Unbalanced braces throw a FormatException.</summary>
        public void LoadRtfText(string rtfText)
        {
            RtfTreeNode newRoot = new RtfTreeNode(RtfNodeType.Root, "ROOT", false, 0);
            Stack<RtfTreeNode> open = new Stack<RtfTreeNode>();
            open.Push(newRoot);
            StringBuilder text = new StringBuilder();
            int i = 0;
            int n = rtfText.Length;

            while (i < n)
            {
                char c = rtfText[i];
                if (c == '{' || c == '}' || (c == '\\' && i + 1 < n && rtfText[i + 1] != '\\' && rtfText[i + 1] != '{' && rtfText[i + 1] != '}'))
                    flushText(open.Peek(), text);

                if (c == '{')
                {
                    RtfTreeNode group = new RtfTreeNode(RtfNodeType.Group, "GROUP", false, 0);
                    open.Peek().ChildNodes.Add(group);
                    open.Push(group);
                    i++;
                }
                else if (c == '}')
                {
                    if (open.Count == 1) throw new FormatException("RTF: parentesi graffa chiusa senza apertura");
                    open.Pop();
                    i++;
                }
                else if (c == '\\')
                {
                    if (i + 1 >= n) throw new FormatException("RTF: carattere di controllo incompleto");
                    char next = rtfText[i + 1];
                    if (next == '\\' || next == '{' || next == '}')
                    {
                        text.Append(next);
                        i += 2;
                    }
                    else if (next == '\'')
                    {
                        int code = int.Parse(rtfText.Substring(i + 2, 2), NumberStyles.HexNumber);
                        open.Peek().ChildNodes.Add(new RtfTreeNode(RtfNodeType.Unicode, "'", true, code));
                        i += 4;
                    }
                    else if (char.IsLetter(next))
                    {
                        int start = i + 1;
                        i = start;
                        while (i < n && char.IsLetter(rtfText[i])) i++;
                        string key = rtfText.Substring(start, i - start);
                        int pStart = i;
                        if (i < n && rtfText[i] == '-') i++;
                        while (i < n && char.IsDigit(rtfText[i])) i++;
                        bool hasParam = i > pStart && char.IsDigit(rtfText[i - 1]);
                        if (!hasParam) i = pStart;
                        int param = hasParam ? int.Parse(rtfText.Substring(pStart, i - pStart), CultureInfo.InvariantCulture) : 0;
                        if (i < n && rtfText[i] == ' ') i++;
                        open.Peek().ChildNodes.Add(new RtfTreeNode(RtfNodeType.Control, key, hasParam, param));
                    }
                    else if (next == '\r' || next == '\n')
                    {
                        // a backslash before a line break is a paragraph mark
                        open.Peek().ChildNodes.Add(new RtfTreeNode(RtfNodeType.Control, "par", false, 0));
                        i += 2;
                    }
                    else
                    {
                        // control symbol: \~ \- \_ \* ...
                        open.Peek().ChildNodes.Add(new RtfTreeNode(RtfNodeType.Control, next.ToString(), false, 0));
                        i += 2;
                    }
                }
                else
                {
                    if (c != '\r' && c != '\n') text.Append(c);
                    i++;
                }
            }
            flushText(open.Peek(), text);
            if (open.Count != 1) throw new FormatException("RTF: gruppo non chiuso");

            root = newRoot;
        }

        private static void flushText(RtfTreeNode parent, StringBuilder text)
        {
            if (text.Length == 0) return;
            parent.ChildNodes.Add(new RtfTreeNode(RtfNodeType.Text, text.ToString(), false, 0));
            text.Length = 0;
        }

        /// <summary>Fonts of the \fonttbl group, by font number; empty when there is none.</summary>
        public RtfFontTable GetFontTable()
        {
            RtfFontTable table = new RtfFontTable();
            RtfTreeNode group = findTable("fonttbl");
            if (group == null) return table;

            int number = 0;
            StringBuilder name = new StringBuilder();
            foreach (RtfTreeNode node in flatten(group))
            {
                if (node.NodeType == RtfNodeType.Control && node.NodeKey == "f" && node.HasParameter)
                {
                    number = node.Parameter;
                    name.Length = 0;
                }
                else if (node.NodeType == RtfNodeType.Text)
                {
                    foreach (char c in node.NodeKey)
                    {
                        if (c == ';')
                        {
                            table.AddFont(number, name.ToString().Trim());
                            name.Length = 0;
                        }
                        else name.Append(c);
                    }
                }
            }
            return table;
        }

        /// <summary>Colours of the \colortbl group; an entry with no values is black. Throws when
        /// the document has no colour table.</summary>
        public RtfColorTable GetColorTable()
        {
            RtfTreeNode group = findTable("colortbl");
            if (group == null) throw new InvalidOperationException("RTF: tabella dei colori assente");

            RtfColorTable table = new RtfColorTable();
            int r = 0, g = 0, b = 0;
            foreach (RtfTreeNode node in flatten(group))
            {
                if (node.NodeType == RtfNodeType.Control)
                {
                    if (node.NodeKey == "red") r = node.Parameter;
                    else if (node.NodeKey == "green") g = node.Parameter;
                    else if (node.NodeKey == "blue") b = node.Parameter;
                }
                else if (node.NodeType == RtfNodeType.Text)
                {
                    foreach (char c in node.NodeKey)
                    {
                        if (c != ';') continue;
                        table.AddColor(Color.FromArgb(r, g, b));
                        r = g = b = 0;
                    }
                }
            }
            return table;
        }

        private RtfTreeNode findTable(string key)
        {
            RtfTreeNode doc = root.FirstChild;
            if (doc == null) return null;
            foreach (RtfTreeNode node in doc.ChildNodes)
                if (node.NodeType == RtfNodeType.Group && node.FirstChild != null && node.FirstChild.NodeKey == key)
                    return node;
            return null;
        }

        // the nodes of a table in order, skipping destinations marked \* (panose, alternative names)
        private static IEnumerable<RtfTreeNode> flatten(RtfTreeNode group)
        {
            foreach (RtfTreeNode node in group.ChildNodes)
            {
                if (node.NodeType == RtfNodeType.Group)
                {
                    if (node.FirstChild != null && node.FirstChild.NodeKey == "*") continue;
                    foreach (RtfTreeNode inner in flatten(node)) yield return inner;
                }
                else yield return node;
            }
        }
    }
}

namespace Net.Sgoliver.NRtfTree.Util
{
    public class RtfFontTable
    {
        private readonly Dictionary<int, string> fonts = new Dictionary<int, string>();

        internal void AddFont(int number, string name) { fonts[number] = name; }

        /// <summary>The name of font number index, or null when the table has no such font.</summary>
        public string this[int index]
        {
            get
            {
                string name;
                return fonts.TryGetValue(index, out name) ? name : null;
            }
        }
    }

    public class RtfColorTable
    {
        private readonly List<Color> colors = new List<Color>();

        public void AddColor(Color color) { colors.Add(color); }

        public Color this[int index] { get { return colors[index]; } }
    }
}

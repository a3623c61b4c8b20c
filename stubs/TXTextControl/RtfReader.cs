// Stand-in for TX Text Control (TXTextControl, commercial): the RTF reader behind TextControl.Load.
// Reads text, \'hh bytes (in the code page of the font's charset or of \ansicpg), \uN characters,
// paragraphs, line and page breaks, tabs, table cells (as tabs, one row a paragraph), fonts and their
// sizes, bold, italic, underline, alignment, the page set-up, and the header and footer groups
// (\header, \headerf, \footer, …) as texts of their own. Pictures, objects, fields' instructions and the
// other destinations are skipped; a field's result is kept as text.
using System;
using System.Collections.Generic;
using System.Text;

namespace TXTextControl
{
    internal sealed class RtfReader
    {
        private sealed class State
        {
            public TextPart Dest;            // where the text goes; null: nowhere
            public bool Skip;                // a destination that is not read
            public bool FontTable;
            public string Font;
            public int FontNo = -1;
            public float Size = 12f;
            public bool Bold, Italic, Underline;
            public Align Align;
            public bool PageBreakBefore;
            public int Uc = 1;

            public State Clone() => (State)MemberwiseClone();
        }

        /// <summary>
        /// Pictures, objects, shapes and the colour table in this list are dropped unread. TX Text
        /// Control loads images and text colours from RTF.
        /// </summary>
        private static readonly HashSet<string> skipped = new HashSet<string>
        {
            "colortbl", "stylesheet", "info", "pict", "object", "listtable", "listoverridetable", "revtbl",
            "rsidtbl", "generator", "xmlnstbl", "mmathPr", "themedata", "colorschememapping", "latentstyles",
            "datastore", "fldinst", "bkmkstart", "bkmkend", "pgdsctbl", "footnote", "annotation", "atnid",
            "atnauthor", "nonshppict", "shp", "shpinst", "sp", "sn", "sv", "filetbl", "listtext", "template",
            "userprops", "docvar", "operator", "author", "title", "subject", "company", "falt", "panose",
            "fname", "ftnsep", "ftnsepc", "aftnsep", "aftnsepc", "xe", "tc", "txe", "private", "blipuid",
            "wgrffmtfilter", "pnseclvl", "protusertbl", "passwordhash", "fchars", "lchars", "mhtmltag",
            "htmltag", "objdata", "result", "background",
        };

        private static readonly HashSet<string> headerKinds = new HashSet<string>
        {
            "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr", "footerf",
        };

        private readonly string rtf;
        private int pos;
        private readonly Document doc;
        private readonly Dictionary<int, string> fontNames = new Dictionary<int, string>();
        private readonly Dictionary<int, int> fontCharsets = new Dictionary<int, int>();
        private readonly Dictionary<TextPart, int> paragraphStarts = new Dictionary<TextPart, int>();
        private readonly Dictionary<TextPart, bool> pendingBreak = new Dictionary<TextPart, bool>();
        private readonly StringBuilder fontName = new StringBuilder();
        private int defaultFont;
        private int codePage = 1252;
        private int skipChars;
        private State st;
        private readonly Stack<State> stack = new Stack<State>();
        private readonly List<byte> bytes = new List<byte>();
        private readonly string fallbackFont;

        private RtfReader(string rtf, string fallbackFont, float fallbackSize)
        {
            this.rtf = rtf;
            this.fallbackFont = fallbackFont;
            doc = new Document(new CharFormat(fallbackFont, fallbackSize, false, false, false, Align.Left, false));
            st = new State { Dest = doc.Body, Size = fallbackSize };
        }

        public static Document Read(string rtf, string fallbackFont, float fallbackSize)
        {
            var r = new RtfReader(rtf ?? "", fallbackFont, fallbackSize);
            if (!r.rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                // not RTF: plain text, one paragraph a line
                string t = r.rtf.Replace("\r\n", "\n").Replace('\r', '\n');
                r.doc.Body.Append(t, r.doc.Body.DefaultFormat);
                return r.doc;
            }
            r.Parse();
            return r.doc;
        }

        private CharFormat Format()
        {
            string font = st.Font ?? (fontNames.TryGetValue(defaultFont, out string d) ? d : fallbackFont);
            return new CharFormat(font, st.Size, st.Bold, st.Italic, st.Underline, st.Align, st.PageBreakBefore);
        }

        private void Parse()
        {
            while (pos < rtf.Length)
            {
                char c = rtf[pos];
                if (c == '{')
                {
                    FlushBytes();
                    skipChars = 0;
                    stack.Push(st);
                    st = st.Clone();
                    pos++;
                }
                else if (c == '}')
                {
                    FlushBytes();
                    skipChars = 0;
                    EndGroup();
                    pos++;
                }
                else if (c == '\\')
                {
                    ControlWord();
                }
                else if (c == '\r' || c == '\n')
                {
                    pos++;
                }
                else
                {
                    pos++;
                    if (skipChars > 0) { skipChars--; continue; }
                    FlushBytes();
                    Text(c.ToString());
                }
            }
            FlushBytes();
            // the paragraphs left open at the end
            ClosePartialParagraph(doc.Body);
            foreach (TextPart p in doc.HeadersAndFooters) ClosePartialParagraph(p);
        }

        private void EndGroup()
        {
            State closing = st;
            if (closing.FontTable && closing.FontNo >= 0 && fontName.Length > 0)
            {
                AddFont(closing.FontNo);
            }
            st = stack.Count > 0 ? stack.Pop() : closing;
            if (closing.Dest != null && closing.Dest != st.Dest && closing.Dest != doc.Body)
            {
                ClosePartialParagraph(closing.Dest, closing);
            }
        }

        private void ClosePartialParagraph(TextPart part, State s = null)
        {
            int start = ParagraphStart(part);
            if (start < part.Length)
            {
                s = s ?? st;
                bool pb = s.PageBreakBefore || (pendingBreak.TryGetValue(part, out bool b) && b);
                part.SetParagraph(start, part.Length, s.Align, pb);
                paragraphStarts[part] = part.Length;
                pendingBreak[part] = false;
            }
        }

        private int ParagraphStart(TextPart part) => paragraphStarts.TryGetValue(part, out int s) ? s : 0;

        private void Text(string s)
        {
            if (st.Skip) return;
            if (st.FontTable)
            {
                foreach (char ch in s)
                {
                    if (ch == ';')
                    {
                        if (st.FontNo >= 0) AddFont(st.FontNo);
                    }
                    else
                    {
                        fontName.Append(ch);
                    }
                }
                return;
            }
            if (st.Dest == null) return;
            st.Dest.Append(s, Format());
        }

        private void AddFont(int no)
        {
            string name = fontName.ToString().Trim();
            fontName.Clear();
            if (name.Length > 0 && !fontNames.ContainsKey(no)) fontNames[no] = name;
        }

        private void EndParagraph()
        {
            TextPart part = st.Dest;
            if (part == null || st.Skip || st.FontTable) return;
            int start = ParagraphStart(part);
            part.Append("\n", Format());
            bool pb = st.PageBreakBefore || (pendingBreak.TryGetValue(part, out bool b) && b);
            part.SetParagraph(start, part.Length, st.Align, pb);
            paragraphStarts[part] = part.Length;
            pendingBreak[part] = false;
        }

        private void PageBreak()
        {
            TextPart part = st.Dest;
            if (part == null || st.FontTable) return;
            if (ParagraphStart(part) < part.Length) EndParagraph();
            pendingBreak[part] = true;
        }

        private void FlushBytes()
        {
            if (bytes.Count == 0) return;
            int cp = codePage;
            int fno = st.FontNo >= 0 ? st.FontNo : defaultFont;
            if (fontCharsets.TryGetValue(fno, out int charset))
            {
                int fcp = CharsetCodePage(charset);
                if (fcp > 0) cp = fcp;
            }
            string s;
            try
            {
                s = Encoding.GetEncoding(cp).GetString(bytes.ToArray());
            }
            catch (Exception)
            {
                s = Encoding.GetEncoding(28591).GetString(bytes.ToArray());
            }
            bytes.Clear();
            Text(s);
        }

        private static int CharsetCodePage(int charset)
        {
            switch (charset)
            {
                case 0: return 1252;
                case 238: return 1250;
                case 204: return 1251;
                case 161: return 1253;
                case 162: return 1254;
                case 177: return 1255;
                case 178: return 1256;
                case 186: return 1257;
                case 163: return 1258;
                case 222: return 874;
                default: return 0;    // 1 (default), 2 (symbol) and the rest: the document's code page
            }
        }

        private void ControlWord()
        {
            pos++;   // '\'
            if (pos >= rtf.Length) return;
            char c = rtf[pos];
            if (!char.IsLetter(c))
            {
                pos++;
                switch (c)
                {
                    case '\'':
                        if (pos + 2 <= rtf.Length && int.TryParse(rtf.Substring(pos, 2), System.Globalization.NumberStyles.HexNumber, null, out int b))
                        {
                            pos += 2;
                            if (skipChars > 0) { skipChars--; return; }
                            bytes.Add((byte)b);
                        }
                        return;
                    case '*':
                        // an ignorable destination: skip it unless it is one we read
                        if (!NextWordIsKnownDestination()) { st.Dest = null; st.Skip = true; }
                        return;
                    case '\\': case '{': case '}':
                        if (skipChars > 0) { skipChars--; return; }
                        FlushBytes(); Text(c.ToString()); return;
                    case '~': FlushBytes(); Text("\u00A0"); return;
                    case '_': FlushBytes(); Text("-"); return;
                    case '-': return;
                    case '\r': case '\n': FlushBytes(); EndParagraph(); return;
                    case '\t': FlushBytes(); Text("\t"); return;
                    default: return;
                }
            }
            int start = pos;
            while (pos < rtf.Length && char.IsLetter(rtf[pos])) pos++;
            string word = rtf.Substring(start, pos - start);
            int? param = null;
            int ps = pos;
            if (pos < rtf.Length && (rtf[pos] == '-' || char.IsDigit(rtf[pos])))
            {
                pos++;
                while (pos < rtf.Length && char.IsDigit(rtf[pos])) pos++;
                if (int.TryParse(rtf.Substring(ps, pos - ps), out int v)) param = v;
            }
            if (pos < rtf.Length && rtf[pos] == ' ') pos++;
            if (word != "u") FlushBytes();
            if (st.Skip && word != "u") return;
            Word(word, param);
        }

        private bool NextWordIsKnownDestination()
        {
            int p = pos;
            while (p < rtf.Length && (rtf[p] == ' ' || rtf[p] == '\r' || rtf[p] == '\n')) p++;
            if (p >= rtf.Length || rtf[p] != '\\') return false;
            int s = ++p;
            while (p < rtf.Length && char.IsLetter(rtf[p])) p++;
            string w = rtf.Substring(s, p - s);
            return headerKinds.Contains(w);
        }

        private void Word(string w, int? param)
        {
            int n = param ?? 1;
            if (skipped.Contains(w)) { st.Dest = null; st.Skip = true; return; }
            if (headerKinds.Contains(w))
            {
                var part = new TextPart(w, Format());
                doc.HeadersAndFooters.Add(part);
                st.Dest = part;
                st.Skip = st.FontTable = false;
                return;
            }
            switch (w)
            {
                case "fonttbl": st.FontTable = true; st.Dest = null; return;
                case "ansicpg": codePage = n; return;
                case "deff": defaultFont = n; return;
                case "f":
                    st.FontNo = n;
                    if (!st.FontTable) st.Font = fontNames.TryGetValue(n, out string fn) ? fn : null;
                    else fontName.Clear();
                    return;
                case "fcharset": if (st.FontTable && st.FontNo >= 0) fontCharsets[st.FontNo] = n; return;
                case "u":
                    FlushBytes();
                    if (param.HasValue)
                    {
                        int code = param.Value < 0 ? param.Value + 65536 : param.Value;
                        Text(((char)code).ToString());
                        skipChars = st.Uc;
                    }
                    return;
                case "uc": st.Uc = Math.Max(0, n); return;
                case "par": EndParagraph(); return;
                // Here \line closes the paragraph like \par. In RTF and in TX Text Control it is a
                // line break within the same paragraph, so that paragraph's alignment and
                // page-break setting still apply after it.
                case "line": EndParagraph(); return;
                case "row": EndParagraph(); return;
                // Table cells become tabs and each \row becomes a paragraph, so column widths,
                // borders and merged cells are lost. TX Text Control loads RTF tables as tables.
                case "cell": case "nestcell": Text("\t"); return;
                case "sect": if (st.Dest != null && ParagraphStart(st.Dest) < st.Dest.Length) EndParagraph(); return;
                case "page": PageBreak(); return;
                case "pagebb": st.PageBreakBefore = param != 0; return;
                case "tab": Text("\t"); return;
                case "emdash": Text("\u2014"); return;
                case "endash": Text("\u2013"); return;
                case "lquote": Text("\u2018"); return;
                case "rquote": Text("\u2019"); return;
                case "ldblquote": Text("\u201C"); return;
                case "rdblquote": Text("\u201D"); return;
                case "bullet": Text("\u2022"); return;
                case "emspace": case "enspace": case "qmspace": Text(" "); return;
                // The page number is written as the fixed text 1, so a header or footer shows 1 on
                // every page. TX Text Control keeps a page number field that shows each page's own
                // number.
                case "chpgn": Text("1"); return;
                case "plain":
                    st.Font = null; st.FontNo = -1; st.Size = 12f; st.Bold = st.Italic = st.Underline = false;
                    return;
                case "pard": st.Align = Align.Left; st.PageBreakBefore = false; return;
                case "b": st.Bold = param != 0; return;
                case "i": st.Italic = param != 0; return;
                case "ul": case "uld": case "uldb": case "uldash": case "ulw": case "ulth": case "ulwave":
                    st.Underline = param != 0; return;
                case "ulnone": st.Underline = false; return;
                case "fs": if (n > 0) st.Size = n / 2f; return;
                case "ql": st.Align = Align.Left; return;
                case "qc": st.Align = Align.Center; return;
                case "qr": st.Align = Align.Right; return;
                case "qj": st.Align = Align.Justify; return;
                case "titlepg": doc.TitlePage = true; return;
                case "paperw": case "pgwsxn": if (n > 0) doc.PaperWidth = n; return;
                case "paperh": case "pghsxn": if (n > 0) doc.PaperHeight = n; return;
                case "margl": case "marglsxn": doc.MarginLeft = n; return;
                case "margr": case "margrsxn": doc.MarginRight = n; return;
                case "margt": case "margtsxn": doc.MarginTop = n; return;
                case "margb": case "margbsxn": doc.MarginBottom = n; return;
                case "headery": doc.HeaderY = n; return;
                case "footery": doc.FooterY = n; return;
                default: return;
            }
        }
    }
}

// Stand-in for TX Text Control (TXTextControl, commercial): the document model behind TextControl.
// A document is a body and its headers and footers; each is a text whose every character carries its
// format (font, size, bold, italic, underline) and the format of its paragraph (alignment, page break
// before). Paragraphs end with '\n'. Find, select and replace work on this text; the RichTextBox of
// TextControl shows the body; RTF, PDF, Word and print are written from it.
using System;
using System.Collections.Generic;
using System.Text;

namespace TXTextControl
{
    internal enum Align { Left, Center, Right, Justify }

    /// <summary>Format of one character and of its paragraph; immutable.</summary>
    internal sealed class CharFormat : IEquatable<CharFormat>
    {
        public readonly string Font;
        public readonly float Size;         // points
        public readonly bool Bold, Italic, Underline;
        public readonly Align Align;
        public readonly bool PageBreakBefore;

        public CharFormat(string font, float size, bool bold, bool italic, bool underline, Align align, bool pageBreakBefore)
        {
            Font = string.IsNullOrEmpty(font) ? "Arial" : font;
            Size = size > 0 ? size : 12f;
            Bold = bold; Italic = italic; Underline = underline; Align = align; PageBreakBefore = pageBreakBefore;
        }

        public CharFormat WithFont(string f) => new CharFormat(f, Size, Bold, Italic, Underline, Align, PageBreakBefore);
        public CharFormat WithSize(float s) => new CharFormat(Font, s, Bold, Italic, Underline, Align, PageBreakBefore);
        public CharFormat WithBold(bool b) => new CharFormat(Font, Size, b, Italic, Underline, Align, PageBreakBefore);
        public CharFormat WithItalic(bool i) => new CharFormat(Font, Size, Bold, i, Underline, Align, PageBreakBefore);
        public CharFormat WithUnderline(bool u) => new CharFormat(Font, Size, Bold, Italic, u, Align, PageBreakBefore);
        public CharFormat WithParagraph(Align a, bool pb) => new CharFormat(Font, Size, Bold, Italic, Underline, a, pb);

        public bool SameCharacter(CharFormat o) =>
            o != null && Font == o.Font && Size == o.Size && Bold == o.Bold && Italic == o.Italic && Underline == o.Underline;

        public bool Equals(CharFormat o) => SameCharacter(o) && Align == o.Align && PageBreakBefore == o.PageBreakBefore;
        public override bool Equals(object obj) => Equals(obj as CharFormat);
        public override int GetHashCode() => (Font.GetHashCode() * 31 + Size.GetHashCode()) * 31 + (Bold ? 1 : 0) + (Italic ? 2 : 0) + (Underline ? 4 : 0) + ((int)Align << 3);
    }

    /// <summary>One paragraph as runs of equally formatted text (without the closing '\n').</summary>
    internal sealed class Paragraph
    {
        public Align Align;
        public bool PageBreakBefore;
        public CharFormat EndFormat;     // format of the closing mark (the height of an empty paragraph)
        public readonly List<KeyValuePair<string, CharFormat>> Runs = new List<KeyValuePair<string, CharFormat>>();
    }

    /// <summary>A formatted text: the body, a header or a footer.</summary>
    internal sealed class TextPart
    {
        private readonly StringBuilder text = new StringBuilder();
        private readonly List<CharFormat> formats = new List<CharFormat>();
        private string cache;
        public CharFormat DefaultFormat;
        public readonly string Kind;      // "body", or the RTF destination: header, headerf, headerl, headerr, footer, …

        public TextPart(string kind, CharFormat defaultFormat)
        {
            Kind = kind;
            DefaultFormat = defaultFormat;
        }

        public int Length => text.Length;
        public string Text => cache ?? (cache = text.ToString());
        public bool IsHeader => Kind.StartsWith("header", StringComparison.Ordinal);
        public bool IsFooter => Kind.StartsWith("footer", StringComparison.Ordinal);

        public CharFormat FormatAt(int i) => formats[i];

        public void Append(string s, CharFormat f)
        {
            if (string.IsNullOrEmpty(s)) return;
            text.Append(s);
            for (int i = 0; i < s.Length; i++) formats.Add(f);
            cache = null;
        }

        /// <summary>Sets the paragraph format of the characters [from, to).</summary>
        public void SetParagraph(int from, int to, Align align, bool pageBreakBefore)
        {
            for (int i = Math.Max(0, from); i < Math.Min(to, formats.Count); i++)
            {
                if (formats[i].Align != align || formats[i].PageBreakBefore != pageBreakBefore)
                    formats[i] = formats[i].WithParagraph(align, pageBreakBefore);
            }
        }

        /// <summary>Changes the character format of [from, to) through <paramref name="change"/>.</summary>
        public void ChangeFormat(int from, int to, Func<CharFormat, CharFormat> change)
        {
            for (int i = Math.Max(0, from); i < Math.Min(to, formats.Count); i++) formats[i] = change(formats[i]);
        }

        /// <summary>Start and end (past the closing '\n') of the paragraphs touching [from, to).</summary>
        public void ParagraphBounds(int from, int to, out int start, out int end)
        {
            string t = Text;
            from = Math.Max(0, Math.Min(from, t.Length));
            to = Math.Max(from, Math.Min(to, t.Length));
            start = from > 0 ? t.LastIndexOf('\n', from - 1) + 1 : 0;
            int e = t.IndexOf('\n', to > from ? to - 1 : to);
            end = e < 0 ? t.Length : e + 1;
        }

        /// <summary>Replaces [start, start+length) with <paramref name="s"/>; the new characters take the format of the first replaced one (or of the one before).</summary>
        public void Replace(int start, int length, string s)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            length = Math.Max(0, Math.Min(length, text.Length - start));
            s = s ?? "";
            CharFormat f = length > 0 ? formats[start]
                : start > 0 ? formats[start - 1]
                : formats.Count > 0 ? formats[0] : DefaultFormat;
            if (length == 0 && start > 0 && text[start - 1] == '\n' && start < formats.Count)
            {
                f = formats[start];      // typing at the start of a paragraph: that paragraph's format
            }
            text.Remove(start, length);
            formats.RemoveRange(start, length);
            text.Insert(start, s);
            var uj = new CharFormat[s.Length];
            for (int i = 0; i < uj.Length; i++) uj[i] = f;
            formats.InsertRange(start, uj);
            cache = null;
        }

        public int Find(string what, int start, bool matchCase)
        {
            if (string.IsNullOrEmpty(what) || start < 0 || start >= Length) return -1;
            return Text.IndexOf(what, start, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        public List<Paragraph> Paragraphs()
        {
            var list = new List<Paragraph>();
            string t = Text;
            int i = 0;
            while (i < t.Length)
            {
                int end = t.IndexOf('\n', i);
                int stop = end < 0 ? t.Length : end;
                var p = new Paragraph();
                CharFormat pf = end >= 0 ? formats[end] : formats[Math.Max(i, stop - 1)];
                p.Align = pf.Align;
                p.PageBreakBefore = formats[i].PageBreakBefore || pf.PageBreakBefore;
                p.EndFormat = pf;
                int r = i;
                while (r < stop)
                {
                    int q = r + 1;
                    while (q < stop && formats[q].SameCharacter(formats[r])) q++;
                    p.Runs.Add(new KeyValuePair<string, CharFormat>(t.Substring(r, q - r), formats[r]));
                    r = q;
                }
                list.Add(p);
                i = end < 0 ? t.Length : end + 1;
            }
            return list;
        }
    }

    /// <summary>Body, headers and footers, and the page set-up read from the RTF (twips; null: the control's).</summary>
    internal sealed class Document
    {
        public TextPart Body;
        public readonly List<TextPart> HeadersAndFooters = new List<TextPart>();
        public bool TitlePage;
        public int? PaperWidth, PaperHeight, MarginLeft, MarginRight, MarginTop, MarginBottom;
        public int HeaderY = 720, FooterY = 720;

        public Document(CharFormat defaultFormat)
        {
            Body = new TextPart("body", defaultFormat);
        }

        /// <summary>The header or footer of a page: the first page's own one where the document has it, else the general one.</summary>
        public TextPart PagePart(bool header, bool firstPage)
        {
            string prefix = header ? "header" : "footer";
            if (firstPage && TitlePage)
            {
                return HeadersAndFooters.Find(p => p.Kind == prefix + "f");
            }
            return HeadersAndFooters.Find(p => p.Kind == prefix)
                ?? HeadersAndFooters.Find(p => p.Kind == prefix + "r")
                ?? HeadersAndFooters.Find(p => p.Kind == prefix + "l");
        }
    }
}

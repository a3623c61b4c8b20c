// Stand-in for TX Text Control (TXTextControl, commercial): pages of the document for PDF (PDFsharp) and
// for printing (System.Drawing.Printing). Paragraphs are broken into lines by word at the page's text
// width, aligned, and set onto pages between the header and the footer of each page; text is measured
// with PDFsharp's metrics of the TrueType fonts of Stubs.PdfBetutipus.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace TXTextControl
{
    internal sealed class PlacedText
    {
        public string Text;
        public CharFormat Format;
        public double X, Baseline;     // points from the page's top left corner
    }

    internal sealed class LaidOutPage
    {
        public readonly List<PlacedText> Items = new List<PlacedText>();
    }

    internal sealed class PageLayout
    {
        private sealed class Line
        {
            public readonly List<PlacedText> Items = new List<PlacedText>();   // X relative to the text's left edge
            public double Height, Ascent;
            public bool PageBreakBefore;
        }

        /// <summary>
        /// Tabs here always jump to the next multiple of 36 points and no other tab positions are
        /// used. TX Text Control lays tabs out at the paragraph's tab stops.
        /// </summary>
        private const double TabStop = 36;     // points (half an inch)
        private readonly Dictionary<string, XFont> fonts = new Dictionary<string, XFont>();
        private readonly XGraphics measure;

        public readonly double Width, Height, Left, Right, Top, Bottom, HeaderY, FooterY;   // points
        public readonly List<LaidOutPage> Pages = new List<LaidOutPage>();

        public PageLayout(Document doc, PageSetup setup)
        {
            Stubs.PdfBetutipus.Beallit();
            Width = setup.Width / 20.0; Height = setup.Height / 20.0;
            Left = setup.Left / 20.0; Right = setup.Right / 20.0; Top = setup.Top / 20.0; Bottom = setup.Bottom / 20.0;
            HeaderY = setup.HeaderY / 20.0; FooterY = setup.FooterY / 20.0;
            if (Width < 72) Width = 595.3;
            if (Height < 72) Height = 841.9;
            if (Left + Right > Width - 72) Left = Right = 36;
            if (Top + Bottom > Height - 72) Top = Bottom = 36;
            measure = XGraphics.CreateMeasureContext(new XSize(Width, Height), XGraphicsUnit.Point, XPageDirection.Downwards, null);
            Run(doc);
        }

        internal XFont Font(CharFormat f)
        {
            string key = f.Font + "|" + f.Size + "|" + f.Bold + f.Italic + f.Underline;
            if (!fonts.TryGetValue(key, out XFont font))
            {
                XFontStyleEx style = (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0) | (f.Underline ? XFontStyleEx.Underline : 0);
                font = new XFont(f.Font, f.Size, style, new XPdfFontOptions(PdfFontEncoding.Unicode));
                fonts[key] = font;
            }
            return font;
        }

        private double LineSpacing(CharFormat f) => Font(f).GetHeight();

        private double Ascent(CharFormat f)
        {
            XFont font = Font(f);
            return font.CellSpace > 0 ? font.GetHeight() * font.CellAscent / font.CellSpace : font.GetHeight() * 0.8;
        }

        private double TextWidth(string s, CharFormat f) => s.Length == 0 ? 0 : measure.MeasureString(s, Font(f)).Width;

        private void Run(Document doc)
        {
            double textWidth = Width - Left - Right;
            LaidOutPage page = null;
            double y = 0, bodyBottom = 0, bodyTop = 0;

            void NewPage()
            {
                page = new LaidOutPage();
                bool first = Pages.Count == 0;
                Pages.Add(page);
                bodyTop = Top;
                bodyBottom = Height - Bottom;
                TextPart header = doc.PagePart(true, first);
                if (header != null)
                {
                    double hy = Math.Min(HeaderY, Top);
                    foreach (Line l in Lines(header, textWidth)) { Place(page, l, hy); hy += l.Height; }
                    bodyTop = Math.Max(bodyTop, hy + 6);
                }
                TextPart footer = doc.PagePart(false, first);
                if (footer != null)
                {
                    List<Line> lines = Lines(footer, textWidth);
                    double h = 0;
                    foreach (Line l in lines) h += l.Height;
                    double fy = Height - Math.Min(FooterY, Bottom) - h;
                    bodyBottom = Math.Min(bodyBottom, fy - 6);
                    foreach (Line l in lines) { Place(page, l, fy); fy += l.Height; }
                }
                y = bodyTop;
            }

            NewPage();
            foreach (Line line in Lines(doc.Body, textWidth))
            {
                if ((line.PageBreakBefore && y > bodyTop) || (y + line.Height > bodyBottom && y > bodyTop))
                {
                    NewPage();
                }
                Place(page, line, y);
                y += line.Height;
            }
        }

        private void Place(LaidOutPage page, Line line, double top)
        {
            foreach (PlacedText t in line.Items)
            {
                page.Items.Add(new PlacedText { Text = t.Text, Format = t.Format, X = Left + t.X, Baseline = top + line.Ascent });
            }
        }

        private List<Line> Lines(TextPart part, double width)
        {
            var lines = new List<Line>();
            foreach (Paragraph p in part.Paragraphs())
            {
                // words, blanks and tabs, each with its format
                var tokens = new List<KeyValuePair<string, CharFormat>>();
                foreach (var run in p.Runs)
                {
                    string s = run.Key;
                    int i = 0;
                    while (i < s.Length)
                    {
                        int j = i + 1;
                        if (s[i] == '\t') { }
                        else if (s[i] == ' ') { while (j < s.Length && s[j] == ' ') j++; }
                        else { while (j < s.Length && s[j] != ' ' && s[j] != '\t') j++; }
                        tokens.Add(new KeyValuePair<string, CharFormat>(s.Substring(i, j - i), run.Value));
                        i = j;
                    }
                }

                var line = new Line { PageBreakBefore = p.PageBreakBefore };
                var pieces = new List<Tuple<string, CharFormat, double, double>>();   // text, format, x, width
                double x = 0;

                void Finish()
                {
                    // drop the blanks at the end of the line, then align it
                    while (pieces.Count > 0 && pieces[pieces.Count - 1].Item1.Trim().Length == 0 && pieces[pieces.Count - 1].Item1 != "\t")
                        pieces.RemoveAt(pieces.Count - 1);
                    double used = pieces.Count > 0 ? pieces[pieces.Count - 1].Item3 + pieces[pieces.Count - 1].Item4 : 0;
                    // Only Center and Right move the line, so a justified paragraph is set flush
                    // left here. TX Text Control stretches the blanks of a justified line to the
                    // full text width.
                    double shift = p.Align == Align.Center ? (width - used) / 2 : p.Align == Align.Right ? width - used : 0;
                    if (shift < 0) shift = 0;
                    double height = 0, ascent = 0;
                    foreach (var pc in pieces)
                    {
                        height = Math.Max(height, LineSpacing(pc.Item2));
                        ascent = Math.Max(ascent, Ascent(pc.Item2));
                    }
                    if (pieces.Count == 0)
                    {
                        height = LineSpacing(p.EndFormat);
                        ascent = Ascent(p.EndFormat);
                    }
                    line.Height = height;
                    line.Ascent = ascent;
                    // neighbouring pieces of one format are drawn as one text
                    PlacedText last = null;
                    CharFormat lastFormat = null;
                    foreach (var pc in pieces)
                    {
                        if (pc.Item1 == "\t") { last = null; continue; }
                        if (last != null && pc.Item2.SameCharacter(lastFormat))
                        {
                            last.Text += pc.Item1;
                            continue;
                        }
                        last = new PlacedText { Text = pc.Item1, Format = pc.Item2, X = shift + pc.Item3 };
                        lastFormat = pc.Item2;
                        line.Items.Add(last);
                    }
                    lines.Add(line);
                    line = new Line();
                    pieces.Clear();
                    x = 0;
                }

                foreach (var tk in tokens)
                {
                    string s = tk.Key;
                    if (s == "\t")
                    {
                        double next = (Math.Floor(x / TabStop) + 1) * TabStop;
                        if (next > width && pieces.Count > 0) { Finish(); next = TabStop; }
                        pieces.Add(Tuple.Create(s, tk.Value, x, next - x));
                        x = next;
                        continue;
                    }
                    double w = TextWidth(s, tk.Value);
                    if (s[0] == ' ')
                    {
                        pieces.Add(Tuple.Create(s, tk.Value, x, w));
                        x += w;
                        continue;
                    }
                    if (x + w > width && pieces.Count > 0)
                    {
                        Finish();
                    }
                    while (w > width && s.Length > 1)
                    {
                        // a word longer than the line: as many characters as fit
                        int n = 1;
                        while (n < s.Length && TextWidth(s.Substring(0, n + 1), tk.Value) <= width) n++;
                        pieces.Add(Tuple.Create(s.Substring(0, n), tk.Value, x, TextWidth(s.Substring(0, n), tk.Value)));
                        Finish();
                        s = s.Substring(n);
                        w = TextWidth(s, tk.Value);
                    }
                    pieces.Add(Tuple.Create(s, tk.Value, x, w));
                    x += w;
                }
                Finish();
            }
            return lines;
        }

        /// <summary>The pages as a PDF document.</summary>
        public void WritePdf(Stream output, string title)
        {
            using (var pdf = new PdfDocument())
            {
                pdf.Info.Title = title ?? "";
                pdf.Info.Creator = "TXTextControl stand-in (PDFsharp)";
                foreach (LaidOutPage lp in Pages)
                {
                    PdfPage page = pdf.AddPage();
                    page.Width = XUnit.FromPoint(Width);
                    page.Height = XUnit.FromPoint(Height);
                    using (XGraphics gfx = XGraphics.FromPdfPage(page))
                    {
                        foreach (PlacedText t in lp.Items)
                        {
                            // Text is always drawn with a black brush, in the PDF and on the
                            // printer alike. TX Text Control draws characters in their own colour.
                            gfx.DrawString(t.Text, Font(t.Format), XBrushes.Black, t.X, t.Baseline, XStringFormats.BaseLineLeft);
                        }
                    }
                }
                pdf.Save(output, false);
            }
        }

        /// <summary>Draws one page onto a printer's page (points; the printer's hard margins taken off).</summary>
        public void Print(int index, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Point;
            g.TranslateTransform(-e.PageSettings.HardMarginX * 0.72f, -e.PageSettings.HardMarginY * 0.72f);
            foreach (PlacedText t in Pages[index].Items)
            {
                FontStyle style = (t.Format.Bold ? FontStyle.Bold : 0) | (t.Format.Italic ? FontStyle.Italic : 0) | (t.Format.Underline ? FontStyle.Underline : 0);
                // the font's size in world units, which are points here: text and positions scale alike
                using (var font = new Font(t.Format.Font, t.Format.Size, style, GraphicsUnit.World))
                {
                    FontFamily fam = font.FontFamily;
                    double ascent = fam.IsStyleAvailable(style)
                        ? t.Format.Size * fam.GetCellAscent(style) / fam.GetEmHeight(style)
                        : t.Format.Size * 0.9;
                    g.DrawString(t.Text, font, Brushes.Black, (float)t.X, (float)(t.Baseline - ascent), StringFormat.GenericTypographic);
                }
            }
        }
    }
}

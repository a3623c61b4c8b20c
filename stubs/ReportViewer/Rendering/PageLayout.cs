// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// the paged layout shared by PDF, page images and printing. Title, parameters, then every data source
// as a ruled table with its header row repeated on each page; A4, landscape when a table needs it;
// too wide tables wrap long texts and are cut into column bands. Units: points, y downwards.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal enum OpKind { Text, Box }
    internal enum Align { Left, Right, Center }

    internal sealed class DrawOp
    {
        public OpKind Kind;
        public double X, Y, W, H;
        public string Text;
        public double Size;
        public bool Bold;
        public Align Align;
        /// <summary>Box: filled light grey under the stroke.</summary>
        public bool Shaded;
    }

    internal sealed class LayoutPage
    {
        public double Width, Height;
        public List<DrawOp> Ops = new List<DrawOp>();
    }

    internal sealed class PageLayout
    {
        internal const double TitleSize = 14, ParamSize = 9, HeadingSize = 10, CellSize = 8, FooterSize = 7;
        private const double Pad = 3, LineFactor = 1.2, MaxColumn = 220, BandColumn = 160, MinColumn = 24;
        private const double A4Short = 595.28, A4Long = 841.89;

        public List<LayoutPage> Pages = new List<LayoutPage>();

        private double pageW, pageH, left, top, right, bottom, y;
        private LayoutPage page;

        public static PageLayout Build(ReportContent content, DeviceInfo info)
        {
            PageLayout l = new PageLayout();
            l.Lay(content, info);
            return l;
        }

        private void Lay(ReportContent c, DeviceInfo info)
        {
            List<double[]> natural = c.Tables.Select(NaturalWidths).ToList();
            // The page size is taken from DeviceInfo only when both width and height are given.
            // Otherwise it is A4, turned to landscape when any table's natural widths, each capped
            // at 220, sum to more than the portrait width between the margins. ReportViewer uses
            // the page size in the report definition unless DeviceInfo overrides it.
            if (info.PageWidth.HasValue && info.PageHeight.HasValue)
            {
                pageW = info.PageWidth.Value;
                pageH = info.PageHeight.Value;
            }
            else
            {
                double portraitAvail = A4Short - info.MarginLeft - info.MarginRight;
                bool landscape = natural.Any(w => w.Sum(x => Math.Min(x, MaxColumn)) > portraitAvail);
                pageW = landscape ? A4Long : A4Short;
                pageH = landscape ? A4Short : A4Long;
            }
            left = info.MarginLeft;
            top = info.MarginTop;
            right = Math.Max(left + 72, pageW - info.MarginRight);
            bottom = Math.Max(top + 72, pageH - info.MarginBottom - FooterSize * 2);
            double avail = right - left;

            NewPage();
            Paragraph(c.Title, TitleSize, true, Align.Left);
            y += 4;
            foreach (KeyValuePair<string, string> p in c.Parameters)
                Paragraph(p.Key + ": " + p.Value, ParamSize, false, Align.Left);
            y += 8;

            for (int t = 0; t < c.Tables.Count; t++)
            {
                ReportTable table = c.Tables[t];
                double[] widths = natural[t];
                List<int[]> bands = Bands(widths, avail, out double[] fitted);
                for (int b = 0; b < bands.Count; b++)
                {
                    string heading = table.Name + (bands.Count > 1 ? " (" + (b + 1) + "/" + bands.Count + ")" : "");
                    if (b > 0) y += 6;
                    DrawTable(table, heading, bands[b], fitted);
                }
                y += 10;
            }

            // Every page gets a centred Hungarian page-number footer, whether or not the report
            // defines a footer. ReportViewer prints only the page header and footer that the
            // report definition contains.
            for (int i = 0; i < Pages.Count; i++)
            {
                Pages[i].Ops.Add(new DrawOp
                {
                    Kind = OpKind.Text, X = left, Y = pageH - info.MarginBottom - FooterSize * 1.3, W = avail,
                    Text = (i + 1) + " / " + Pages.Count + " oldal", Size = FooterSize, Align = Align.Center
                });
            }
        }

        private static double[] NaturalWidths(ReportTable t)
        {
            double[] w = new double[t.Columns.Count];
            for (int i = 0; i < w.Length; i++)
            {
                w[i] = TextMeasure.Width(t.Columns[i], CellSize, true);
                foreach (ReportCell[] row in t.Rows)
                    foreach (string line in Lines(row[i].Text))
                        w[i] = Math.Max(w[i], TextMeasure.Width(line, CellSize, false));
                w[i] = Math.Max(MinColumn, w[i] * 1.05 + 2 * Pad + 1);
            }
            return w;
        }

        /// <summary>Column widths that fit (long texts wrap), and the column groups printed one after the other.</summary>
        private static List<int[]> Bands(double[] natural, double avail, out double[] fitted)
        {
            double cap = MaxColumn;
            fitted = natural.Select(w => Math.Min(w, cap)).ToArray();
            while (fitted.Sum() > avail && cap > 60)
            {
                cap -= 20;
                fitted = natural.Select(w => Math.Min(w, cap)).ToArray();
            }
            // Does not fit even with narrow texts: bands, with texts less squeezed.
            if (fitted.Sum() > avail) fitted = natural.Select(w => Math.Min(w, BandColumn)).ToArray();
            for (int i = 0; i < fitted.Length; i++) fitted[i] = Math.Min(fitted[i], avail);
            List<int[]> bands = new List<int[]>();
            if (fitted.Sum() <= avail || fitted.Length <= 1)
            {
                bands.Add(Enumerable.Range(0, fitted.Length).ToArray());
                return bands;
            }
            // The first column (usually the name) is repeated in every band when it is narrow.
            bool repeatFirst = fitted[0] <= avail * 0.3;
            List<int> band = new List<int>();
            double used = 0;
            for (int i = 0; i < fitted.Length; i++)
            {
                if (band.Count > 0 && used + fitted[i] > avail)
                {
                    bands.Add(band.ToArray());
                    band = new List<int>();
                    used = 0;
                    if (repeatFirst && fitted[0] + fitted[i] <= avail)
                    {
                        band.Add(0);
                        used = fitted[0];
                    }
                }
                band.Add(i);
                used += fitted[i];
            }
            bands.Add(band.ToArray());
            return bands;
        }

        private void DrawTable(ReportTable t, string heading, int[] cols, double[] widths)
        {
            double lh = CellSize * LineFactor;
            double headingH = HeadingSize * LineFactor + 2;
            if (cols.Length == 0 || t.Rows.Count == 0)
            {
                if (y + headingH + lh > bottom && y > top) NewPage();
                Text(left, y, right - left, heading, HeadingSize, true, Align.Left);
                y += headingH;
                Text(left, y, right - left, "(nincs adat)", CellSize, false, Align.Left);
                y += lh + 2;
                return;
            }
            double headerH = HeaderHeight(t, cols, widths);
            double firstRowH = RowHeight(t.Rows[0], cols, widths);
            if (y + headingH + headerH + firstRowH > bottom && y > top) NewPage();
            Text(left, y, right - left, heading, HeadingSize, true, Align.Left);
            y += headingH;
            Header(t, cols, widths, headerH);
            foreach (ReportCell[] row in t.Rows)
            {
                double h = RowHeight(row, cols, widths);
                if (y + h > bottom)
                {
                    NewPage();
                    Header(t, cols, widths, headerH);
                }
                double x = left;
                foreach (int c in cols)
                {
                    List<string> lines = Wrap(row[c].Text, widths[c] - 2 * Pad, CellSize, false);
                    int fit = Math.Max(1, (int)((bottom - top - headerH - 2 * Pad) / lh));
                    if (lines.Count > fit) lines = lines.Take(fit).ToList();
                    Box(x, y, widths[c], h, false);
                    for (int i = 0; i < lines.Count; i++)
                        Text(x + Pad, y + Pad + i * lh, widths[c] - 2 * Pad, lines[i], CellSize, false, row[c].Numeric ? Align.Right : Align.Left);
                    x += widths[c];
                }
                y += h;
            }
        }

        private double HeaderHeight(ReportTable t, int[] cols, double[] widths)
        {
            int n = cols.Max(c => Wrap(t.Columns[c], widths[c] - 2 * Pad, CellSize, true).Count);
            return n * CellSize * LineFactor + 2 * Pad;
        }

        private void Header(ReportTable t, int[] cols, double[] widths, double h)
        {
            double x = left;
            foreach (int c in cols)
            {
                Box(x, y, widths[c], h, true);
                List<string> lines = Wrap(t.Columns[c], widths[c] - 2 * Pad, CellSize, true);
                for (int i = 0; i < lines.Count; i++)
                    Text(x + Pad, y + Pad + i * CellSize * LineFactor, widths[c] - 2 * Pad, lines[i], CellSize, true, Align.Left);
                x += widths[c];
            }
            y += h;
        }

        private double RowHeight(ReportCell[] row, int[] cols, double[] widths)
        {
            int n = cols.Max(c => Wrap(row[c].Text, widths[c] - 2 * Pad, CellSize, false).Count);
            double h = Math.Max(1, n) * CellSize * LineFactor + 2 * Pad;
            return Math.Min(h, bottom - top - 4 * CellSize * LineFactor);
        }

        private void Paragraph(string text, double size, bool bold, Align align)
        {
            foreach (string line in Wrap(text, right - left, size, bold))
            {
                if (y + size * LineFactor > bottom) NewPage();
                Text(left, y, right - left, line, size, bold, align);
                y += size * LineFactor;
            }
        }

        private void NewPage()
        {
            page = new LayoutPage { Width = pageW, Height = pageH };
            Pages.Add(page);
            y = top;
        }

        private void Text(double x, double ty, double w, string text, double size, bool bold, Align align)
        {
            if (string.IsNullOrEmpty(text)) return;
            page.Ops.Add(new DrawOp { Kind = OpKind.Text, X = x, Y = ty, W = w, H = size * LineFactor, Text = text, Size = size, Bold = bold, Align = align });
        }

        private void Box(double x, double by, double w, double h, bool shaded)
        {
            page.Ops.Add(new DrawOp { Kind = OpKind.Box, X = x, Y = by, W = w, H = h, Shaded = shaded });
        }

        private static IEnumerable<string> Lines(string text)
        {
            return (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        }

        /// <summary>Greedy word wrap at spaces; a word longer than the width is cut by characters.</summary>
        internal static List<string> Wrap(string text, double width, double size, bool bold)
        {
            List<string> result = new List<string>();
            foreach (string raw in Lines(text))
            {
                string line = raw.Replace('\t', ' ');
                if (TextMeasure.Width(line, size, bold) <= width)
                {
                    result.Add(line);
                    continue;
                }
                string current = "";
                foreach (string word in line.Split(' '))
                {
                    string candidate = current.Length == 0 ? word : current + " " + word;
                    if (TextMeasure.Width(candidate, size, bold) <= width)
                    {
                        current = candidate;
                        continue;
                    }
                    if (current.Length > 0) result.Add(current);
                    current = word;
                    while (current.Length > 1 && TextMeasure.Width(current, size, bold) > width)
                    {
                        int n = current.Length - 1;
                        while (n > 1 && TextMeasure.Width(current.Substring(0, n), size, bold) > width) n--;
                        result.Add(current.Substring(0, n));
                        current = current.Substring(n);
                    }
                }
                result.Add(current);
            }
            return result;
        }
    }
}

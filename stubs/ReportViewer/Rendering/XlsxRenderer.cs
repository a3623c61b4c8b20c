// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// Render("EXCEL"/"EXCELOPENXML") — a minimal SpreadsheetML workbook (.xlsx) with one sheet: the title,
// the parameters, then each data source as a bold header row and its rows; numbers and dates are
// stored as numbers (with thousands grouping / date format), texts as inline strings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal static class XlsxRenderer
    {
        internal const string MimeType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        private static readonly XNamespace S = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace Pr = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly XNamespace Ct = "http://schemas.openxmlformats.org/package/2006/content-types";

        // Cell styles (cellXfs): 0 normal, 1 bold, 2 title, 3 #,##0, 4 #,##0.00, 5 date, 6 bold shaded header.
        private const int Bold = 1, Title = 2, Integer = 3, Fraction = 4, Date = 5, Header = 6;

        /// <summary>
        /// All content goes onto a single worksheet, with the title, the parameters and each table
        /// placed one below another. ReportViewer's Excel export builds its cells from the report
        /// definition's layout and can spread a report over several sheets.
        /// </summary>
        internal static byte[] Render(ReportContent content)
        {
            XElement data = new XElement(S + "sheetData");
            Dictionary<int, int> widths = new Dictionary<int, int>();
            int r = 0;
            AddRow(data, ++r, new[] { Text(content.Title, Title) }, widths);
            foreach (KeyValuePair<string, string> p in content.Parameters)
                AddRow(data, ++r, new[] { Text(p.Key, Bold), Text(p.Value, 0) }, widths);
            foreach (ReportTable t in content.Tables)
            {
                r++;
                AddRow(data, ++r, new[] { Text(t.Name, Bold) }, widths);
                if (t.Columns.Count == 0 || t.Rows.Count == 0)
                {
                    AddRow(data, ++r, new[] { Text("(nincs adat)", 0) }, widths);
                    continue;
                }
                AddRow(data, ++r, t.Columns.Select(c => Text(c, Header)).ToArray(), widths);
                foreach (ReportCell[] row in t.Rows)
                    AddRow(data, ++r, row.Select(Value).ToArray(), widths);
            }

            XElement cols = new XElement(S + "cols",
                widths.OrderBy(kv => kv.Key).Select(kv => new XElement(S + "col", new XAttribute("min", kv.Key), new XAttribute("max", kv.Key),
                    new XAttribute("width", Math.Min(60, Math.Max(8, kv.Value + 2))), new XAttribute("customWidth", 1))));
            XDocument sheet = new XDocument(new XElement(S + "worksheet",
                new XAttribute(XNamespace.Xmlns + "r", R),
                cols.HasElements ? cols : null, data));

            XDocument workbook = new XDocument(new XElement(S + "workbook",
                new XAttribute(XNamespace.Xmlns + "r", R),
                new XElement(S + "sheets", new XElement(S + "sheet", new XAttribute("name", SheetName(content.Title)),
                    new XAttribute("sheetId", 1), new XAttribute(R + "id", "rId1")))));

            XDocument styles = new XDocument(new XElement(S + "styleSheet",
                new XElement(S + "numFmts", new XAttribute("count", 1),
                    new XElement(S + "numFmt", new XAttribute("numFmtId", 164), new XAttribute("formatCode", "yyyy\\.mm\\.dd\\."))),
                new XElement(S + "fonts", new XAttribute("count", 3),
                    Font(11, false), Font(11, true), Font(14, true)),
                new XElement(S + "fills", new XAttribute("count", 3),
                    new XElement(S + "fill", new XElement(S + "patternFill", new XAttribute("patternType", "none"))),
                    new XElement(S + "fill", new XElement(S + "patternFill", new XAttribute("patternType", "gray125"))),
                    new XElement(S + "fill", new XElement(S + "patternFill", new XAttribute("patternType", "solid"),
                        new XElement(S + "fgColor", new XAttribute("rgb", "FFE6E6E6")), new XElement(S + "bgColor", new XAttribute("indexed", 64))))),
                new XElement(S + "borders", new XAttribute("count", 1),
                    new XElement(S + "border", new XElement(S + "left"), new XElement(S + "right"), new XElement(S + "top"), new XElement(S + "bottom"), new XElement(S + "diagonal"))),
                new XElement(S + "cellStyleXfs", new XAttribute("count", 1),
                    new XElement(S + "xf", new XAttribute("numFmtId", 0), new XAttribute("fontId", 0), new XAttribute("fillId", 0), new XAttribute("borderId", 0))),
                new XElement(S + "cellXfs", new XAttribute("count", 7),
                    Xf(0, 0, 0), Xf(0, 1, 0), Xf(0, 2, 0), Xf(3, 0, 0), Xf(4, 0, 0), Xf(164, 0, 0), Xf(0, 1, 2)),
                new XElement(S + "cellStyles", new XAttribute("count", 1),
                    new XElement(S + "cellStyle", new XAttribute("name", "Normal"), new XAttribute("xfId", 0), new XAttribute("builtinId", 0)))));

            XDocument types = new XDocument(new XElement(Ct + "Types",
                new XElement(Ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                new XElement(Ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                new XElement(Ct + "Override", new XAttribute("PartName", "/xl/workbook.xml"),
                    new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")),
                new XElement(Ct + "Override", new XAttribute("PartName", "/xl/worksheets/sheet1.xml"),
                    new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml")),
                new XElement(Ct + "Override", new XAttribute("PartName", "/xl/styles.xml"),
                    new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml"))));
            XDocument rels = new XDocument(new XElement(Pr + "Relationships",
                new XElement(Pr + "Relationship", new XAttribute("Id", "rId1"),
                    new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"),
                    new XAttribute("Target", "xl/workbook.xml"))));
            XDocument workbookRels = new XDocument(new XElement(Pr + "Relationships",
                new XElement(Pr + "Relationship", new XAttribute("Id", "rId1"),
                    new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet"),
                    new XAttribute("Target", "worksheets/sheet1.xml")),
                new XElement(Pr + "Relationship", new XAttribute("Id", "rId2"),
                    new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles"),
                    new XAttribute("Target", "styles.xml"))));

            OpenXmlPackage package = new OpenXmlPackage();
            package.Add("[Content_Types].xml", types);
            package.Add("_rels/.rels", rels);
            package.Add("xl/workbook.xml", workbook);
            package.Add("xl/_rels/workbook.xml.rels", workbookRels);
            package.Add("xl/styles.xml", styles);
            package.Add("xl/worksheets/sheet1.xml", sheet);
            return package.ToArray();
        }

        private sealed class XCell
        {
            public string Text;
            public double? Number;
            public int Style;
            public int Width;
        }

        private static XCell Text(string text, int style)
        {
            text = OpenXmlPackage.Clean(text);
            if (text.Length > 32767) text = text.Substring(0, 32767);
            return new XCell { Text = text, Style = style, Width = style == Title ? 0 : text.Split('\n').Max(l => l.Length) };
        }

        private static XCell Value(ReportCell c)
        {
            switch (c.Value)
            {
                case DateTime d when d.Year >= 1900:
                    return new XCell { Number = d.ToOADate(), Style = Date, Width = 11 };
                case object v when ReportContent.IsNumber(v):
                    double x = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    if (double.IsNaN(x) || double.IsInfinity(x)) return Text(c.Text, 0);
                    bool whole = ReportContent.IsInteger(v) || x == Math.Floor(x);
                    return new XCell { Number = x, Style = ReportContent.IsInteger(v) ? 0 : whole ? Integer : Fraction, Width = c.Text.Length + 2 };
                default:
                    return Text(c.Text, 0);
            }
        }

        private static void AddRow(XElement data, int r, XCell[] cells, Dictionary<int, int> widths)
        {
            XElement row = new XElement(S + "row", new XAttribute("r", r));
            for (int i = 0; i < cells.Length; i++)
            {
                XCell c = cells[i];
                string reference = Column(i) + r.ToString(CultureInfo.InvariantCulture);
                XElement cell = new XElement(S + "c", new XAttribute("r", reference), c.Style != 0 ? new XAttribute("s", c.Style) : null);
                if (c.Number.HasValue)
                    cell.Add(new XElement(S + "v", c.Number.Value.ToString("R", CultureInfo.InvariantCulture)));
                else if (!string.IsNullOrEmpty(c.Text))
                {
                    cell.Add(new XAttribute("t", "inlineStr"));
                    cell.Add(new XElement(S + "is", new XElement(S + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), c.Text)));
                }
                row.Add(cell);
                widths.TryGetValue(i + 1, out int w);
                widths[i + 1] = Math.Max(w, c.Width);
            }
            data.Add(row);
        }

        private static string Column(int index)
        {
            string name = "";
            for (index++; index > 0; index = (index - 1) / 26)
                name = (char)('A' + (index - 1) % 26) + name;
            return name;
        }

        /// <summary>Sheet names: at most 31 characters, none of []:*?/\.</summary>
        private static string SheetName(string title)
        {
            string name = new string((title ?? "").Where(ch => "[]:*?/\\".IndexOf(ch) < 0 && !char.IsControl(ch)).ToArray()).Trim('\'', ' ');
            if (name.Length > 31) name = name.Substring(0, 31);
            return name.Length == 0 ? "Riport" : name;
        }

        private static XElement Font(int size, bool bold)
        {
            return new XElement(S + "font", bold ? new XElement(S + "b") : null,
                new XElement(S + "sz", new XAttribute("val", size)), new XElement(S + "name", new XAttribute("val", "Calibri")));
        }

        private static XElement Xf(int numFmt, int font, int fill)
        {
            return new XElement(S + "xf", new XAttribute("numFmtId", numFmt), new XAttribute("fontId", font), new XAttribute("fillId", fill),
                new XAttribute("borderId", 0), new XAttribute("xfId", 0),
                numFmt != 0 ? new XAttribute("applyNumberFormat", 1) : null,
                font != 0 ? new XAttribute("applyFont", 1) : null,
                fill != 0 ? new XAttribute("applyFill", 1) : null);
        }
    }
}

// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// Render("WORD"/"WORDOPENXML") — a minimal WordprocessingML document (.docx): the title, the
// parameters and a ruled table per data source with a repeated bold header row; landscape A4 when
// a table has many columns.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal static class DocxRenderer
    {
        internal const string MimeType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly XNamespace Pr = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly XNamespace Ct = "http://schemas.openxmlformats.org/package/2006/content-types";

        /// <summary>
        /// The real ReportViewer builds the Word file from the report definition's layout; this
        /// stub reads no definition. Of the device-info settings it looks only at PageWidth and
        /// PageHeight, and only when both are given, to choose portrait or landscape. The page size
        /// itself is always A4.
        /// </summary>
        internal static byte[] Render(ReportContent content, DeviceInfo info)
        {
            int maxColumns = content.Tables.Select(t => t.Columns.Count).DefaultIfEmpty(0).Max();
            bool landscape = info.PageWidth.HasValue && info.PageHeight.HasValue ? info.PageWidth > info.PageHeight : maxColumns > 7;
            int cellHalfPoints = maxColumns > 12 ? 14 : 16;

            XElement body = new XElement(W + "body");
            body.Add(Paragraph(content.Title, 28, true));
            foreach (KeyValuePair<string, string> p in content.Parameters)
                body.Add(Paragraph(p.Key + ": " + p.Value, 18, false));
            foreach (ReportTable t in content.Tables)
            {
                body.Add(Paragraph("", 18, false));
                body.Add(Paragraph(t.Name, 20, true));
                if (t.Columns.Count == 0 || t.Rows.Count == 0)
                {
                    body.Add(Paragraph("(nincs adat)", cellHalfPoints, false));
                    continue;
                }
                body.Add(Table(t, cellHalfPoints));
            }
            body.Add(Paragraph("", 16, false));
            // Twips: A4 11906 x 16838, margins 720 (0,5 in).
            body.Add(new XElement(W + "sectPr",
                new XElement(W + "pgSz", new XAttribute(W + "w", landscape ? 16838 : 11906), new XAttribute(W + "h", landscape ? 11906 : 16838),
                    landscape ? new XAttribute(W + "orient", "landscape") : null),
                new XElement(W + "pgMar", new XAttribute(W + "top", 720), new XAttribute(W + "right", 720), new XAttribute(W + "bottom", 720),
                    new XAttribute(W + "left", 720), new XAttribute(W + "header", 360), new XAttribute(W + "footer", 360), new XAttribute(W + "gutter", 0))));

            XDocument document = new XDocument(new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), body));
            XDocument types = new XDocument(new XElement(Ct + "Types",
                new XElement(Ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                new XElement(Ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                new XElement(Ct + "Override", new XAttribute("PartName", "/word/document.xml"),
                    new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml"))));
            XDocument rels = new XDocument(new XElement(Pr + "Relationships",
                new XElement(Pr + "Relationship", new XAttribute("Id", "rId1"),
                    new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"),
                    new XAttribute("Target", "word/document.xml"))));

            OpenXmlPackage package = new OpenXmlPackage();
            package.Add("[Content_Types].xml", types);
            package.Add("_rels/.rels", rels);
            package.Add("word/document.xml", document);
            return package.ToArray();
        }

        private static XElement Paragraph(string text, int halfPoints, bool bold)
        {
            return new XElement(W + "p",
                new XElement(W + "pPr", new XElement(W + "spacing", new XAttribute(W + "before", 0), new XAttribute(W + "after", 40))),
                Runs(text, halfPoints, bold, false));
        }

        private static IEnumerable<XElement> Runs(string text, int halfPoints, bool bold, bool right)
        {
            string[] lines = OpenXmlPackage.Clean(text).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            XElement run = new XElement(W + "r",
                new XElement(W + "rPr",
                    new XElement(W + "rFonts", new XAttribute(W + "ascii", "Arial"), new XAttribute(W + "hAnsi", "Arial"), new XAttribute(W + "cs", "Arial")),
                    bold ? new XElement(W + "b") : null,
                    new XElement(W + "sz", new XAttribute(W + "val", halfPoints)),
                    new XElement(W + "szCs", new XAttribute(W + "val", halfPoints))));
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Add(new XElement(W + "br"));
                run.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), lines[i]));
            }
            yield return run;
        }

        private static XElement Table(ReportTable t, int halfPoints)
        {
            XElement Border(string side) => new XElement(W + side, new XAttribute(W + "val", "single"), new XAttribute(W + "sz", 4),
                new XAttribute(W + "space", 0), new XAttribute(W + "color", "000000"));
            XElement table = new XElement(W + "tbl",
                new XElement(W + "tblPr",
                    new XElement(W + "tblW", new XAttribute(W + "w", 0), new XAttribute(W + "type", "auto")),
                    new XElement(W + "tblBorders", Border("top"), Border("left"), Border("bottom"), Border("right"), Border("insideH"), Border("insideV")),
                    new XElement(W + "tblLayout", new XAttribute(W + "type", "autofit")),
                    new XElement(W + "tblCellMar",
                        new XElement(W + "left", new XAttribute(W + "w", 57), new XAttribute(W + "type", "dxa")),
                        new XElement(W + "right", new XAttribute(W + "w", 57), new XAttribute(W + "type", "dxa")))),
                new XElement(W + "tblGrid", t.Columns.Select(c => new XElement(W + "gridCol"))));
            table.Add(new XElement(W + "tr",
                new XElement(W + "trPr", new XElement(W + "tblHeader")),
                t.Columns.Select(c => Cell(c, halfPoints, true, false, true))));
            foreach (ReportCell[] row in t.Rows)
                table.Add(new XElement(W + "tr", row.Select(c => Cell(c.Text, halfPoints, false, c.Numeric, false))));
            return table;
        }

        private static XElement Cell(string text, int halfPoints, bool bold, bool right, bool shaded)
        {
            return new XElement(W + "tc",
                new XElement(W + "tcPr",
                    new XElement(W + "tcW", new XAttribute(W + "w", 0), new XAttribute(W + "type", "auto")),
                    shaded ? new XElement(W + "shd", new XAttribute(W + "val", "clear"), new XAttribute(W + "color", "auto"), new XAttribute(W + "fill", "E6E6E6")) : null),
                new XElement(W + "p",
                    new XElement(W + "pPr",
                        new XElement(W + "spacing", new XAttribute(W + "before", 0), new XAttribute(W + "after", 0)),
                        right ? new XElement(W + "jc", new XAttribute(W + "val", "right")) : null),
                    Runs(text, halfPoints, bold, right)));
        }
    }
}

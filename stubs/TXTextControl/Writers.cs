// Stand-in for TX Text Control (TXTextControl, commercial): RTF and Word (Office Open XML, .docx) output
// of the document model, with the headers and footers and the page set-up.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace TXTextControl
{
    /// <summary>Page size and margins in twips (1/1440 inch).</summary>
    internal sealed class PageSetup
    {
        public int Width, Height, Left, Right, Top, Bottom, HeaderY, FooterY;

        public static PageSetup Of(Document doc, PageSize size, PageMargins margins)
        {
            // the control's own set-up is in 1/100 inch
            return new PageSetup
            {
                Width = doc.PaperWidth ?? (int)Math.Round(size.Width * 14.4),
                Height = doc.PaperHeight ?? (int)Math.Round(size.Height * 14.4),
                Left = doc.MarginLeft ?? (int)Math.Round(margins.Left * 14.4),
                Right = doc.MarginRight ?? (int)Math.Round(margins.Right * 14.4),
                Top = doc.MarginTop ?? (int)Math.Round(margins.Top * 14.4),
                Bottom = doc.MarginBottom ?? (int)Math.Round(margins.Bottom * 14.4),
                HeaderY = doc.HeaderY,
                FooterY = doc.FooterY,
            };
        }
    }

    internal static class RtfWriter
    {
        private static readonly Encoding cp1250 = GetCp1250();

        private static Encoding GetCp1250()
        {
            try
            {
                return Encoding.GetEncoding(1250, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The document as RTF. <paramref name="forDisplay"/>: the body only, characters of code page 1250 written
        /// as \'hh bytes (what Mono's RichTextBox reads best); otherwise the whole document, non-ASCII characters as
        /// \uN with their code page 1250 byte (or '?') for older readers.
        /// </summary>
        public static string Write(Document doc, PageSetup page, bool forDisplay)
        {
            var parts = new List<TextPart> { doc.Body };
            if (!forDisplay) parts.AddRange(doc.HeadersAndFooters);
            var fonts = new List<string>();
            foreach (TextPart part in parts)
                foreach (Paragraph p in part.Paragraphs())
                {
                    foreach (var run in p.Runs) if (!fonts.Contains(run.Value.Font)) fonts.Add(run.Value.Font);
                    if (!fonts.Contains(p.EndFormat.Font)) fonts.Add(p.EndFormat.Font);
                }
            if (fonts.Count == 0) fonts.Add(doc.Body.DefaultFormat.Font);

            var sb = new StringBuilder();
            sb.Append(@"{\rtf1\ansi\ansicpg1250\deff0\uc1").Append("\r\n{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
            {
                sb.Append(@"{\f").Append(i).Append(@"\fnil\fcharset238 ").Append(Escape(fonts[i], true)).Append(";}");
            }
            sb.Append("}\r\n");
            if (!forDisplay && page != null)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, @"\paperw{0}\paperh{1}\margl{2}\margr{3}\margt{4}\margb{5}\headery{6}\footery{7}",
                    page.Width, page.Height, page.Left, page.Right, page.Top, page.Bottom, page.HeaderY, page.FooterY);
                if (doc.TitlePage) sb.Append(@"\titlepg");
                sb.Append("\r\n");
                foreach (TextPart hf in doc.HeadersAndFooters)
                {
                    sb.Append('{').Append('\\').Append(hf.Kind).Append(' ');
                    WritePart(sb, hf, fonts, forDisplay);
                    sb.Append("}\r\n");
                }
            }
            WritePart(sb, doc.Body, fonts, forDisplay);
            sb.Append('}');
            return sb.ToString();
        }

        private static void WritePart(StringBuilder sb, TextPart part, List<string> fonts, bool forDisplay)
        {
            string text = part.Text;
            List<Paragraph> paragraphs = part.Paragraphs();
            for (int k = 0; k < paragraphs.Count; k++)
            {
                Paragraph p = paragraphs[k];
                sb.Append(@"\pard\plain");
                switch (p.Align)
                {
                    case Align.Center: sb.Append(@"\qc"); break;
                    case Align.Right: sb.Append(@"\qr"); break;
                    case Align.Justify: sb.Append(@"\qj"); break;
                    default: sb.Append(@"\ql"); break;
                }
                if (p.PageBreakBefore && !forDisplay) sb.Append(@"\pagebb");
                sb.Append(' ');
                foreach (var run in p.Runs)
                {
                    sb.Append('{');
                    AppendFormat(sb, run.Value, fonts);
                    sb.Append(Escape(run.Key, forDisplay)).Append('}');
                }
                bool closed = k < paragraphs.Count - 1 || text.EndsWith("\n", StringComparison.Ordinal);
                if (closed)
                {
                    AppendFormat(sb, p.EndFormat, fonts);
                    sb.Append(@"\par").Append("\r\n");
                }
            }
        }

        private static void AppendFormat(StringBuilder sb, CharFormat f, List<string> fonts)
        {
            sb.Append(@"\f").Append(Math.Max(0, fonts.IndexOf(f.Font)));
            sb.Append(@"\fs").Append((int)Math.Round(f.Size * 2));
            sb.Append(f.Bold ? @"\b" : @"\b0");
            sb.Append(f.Italic ? @"\i" : @"\i0");
            sb.Append(f.Underline ? @"\ul" : @"\ulnone");
            sb.Append(' ');
        }

        internal static string Escape(string s, bool forDisplay)
        {
            var sb = new StringBuilder(s.Length + 16);
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c == '\u00A0') sb.Append(@"\~");
                else if (c < 0x20) { }
                else if (c < 0x80) sb.Append(c);
                else
                {
                    byte[] b = null;
                    if (cp1250 != null)
                    {
                        try { b = cp1250.GetBytes(new[] { c }); } catch (EncoderFallbackException) { b = null; }
                    }
                    if (forDisplay && b != null && b.Length == 1)
                    {
                        sb.Append(@"\'").Append(b[0].ToString("x2"));
                    }
                    else
                    {
                        sb.Append(@"\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture));
                        if (b != null && b.Length == 1) sb.Append(@"\'").Append(b[0].ToString("x2"));
                        else sb.Append('?');
                    }
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>Word output: a WordprocessingML (Office Open XML) package, what Word opens whatever the file's extension.</summary>
    internal static class DocxWriter
    {
        private const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private const string R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        public static void Write(Document doc, PageSetup page, Stream output)
        {
            var parts = new List<Tuple<TextPart, string, string>>();   // part, file, relationship id
            int h = 0, f = 0;
            foreach (TextPart hf in doc.HeadersAndFooters)
            {
                string type = RefType(hf.Kind);
                if (type == null || parts.Any(p => p.Item1.IsHeader == hf.IsHeader && RefType(p.Item1.Kind) == type)) continue;
                string file = hf.IsHeader ? "header" + (++h) + ".xml" : "footer" + (++f) + ".xml";
                parts.Add(Tuple.Create(hf, file, "rIdHf" + parts.Count));
            }

            using (var zip = new ZipArchive(output, ZipArchiveMode.Create, true))
            {
                var ct = new StringBuilder();
                ct.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>")
                  .Append("<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">")
                  .Append("<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>")
                  .Append("<Default Extension=\"xml\" ContentType=\"application/xml\"/>")
                  .Append("<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/>");
                foreach (var p in parts)
                {
                    ct.Append("<Override PartName=\"/word/").Append(p.Item2).Append("\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.")
                      .Append(p.Item1.IsHeader ? "header" : "footer").Append("+xml\"/>");
                }
                ct.Append("</Types>");
                Entry(zip, "[Content_Types].xml", ct.ToString());

                Entry(zip, "_rels/.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/>" +
                    "</Relationships>");

                var rels = new StringBuilder();
                rels.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>")
                    .Append("<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">");
                foreach (var p in parts)
                {
                    rels.Append("<Relationship Id=\"").Append(p.Item3).Append("\" Type=\"").Append(R).Append('/')
                        .Append(p.Item1.IsHeader ? "header" : "footer").Append("\" Target=\"").Append(p.Item2).Append("\"/>");
                }
                rels.Append("</Relationships>");
                Entry(zip, "word/_rels/document.xml.rels", rels.ToString());

                var body = new StringBuilder();
                body.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>")
                    .Append("<w:document xmlns:w=\"").Append(W).Append("\" xmlns:r=\"").Append(R).Append("\"><w:body>");
                Paragraphs(body, doc.Body);
                body.Append("<w:sectPr>");
                foreach (var p in parts.Where(p => p.Item1.IsHeader))
                    body.Append("<w:headerReference w:type=\"").Append(RefType(p.Item1.Kind)).Append("\" r:id=\"").Append(p.Item3).Append("\"/>");
                foreach (var p in parts.Where(p => p.Item1.IsFooter))
                    body.Append("<w:footerReference w:type=\"").Append(RefType(p.Item1.Kind)).Append("\" r:id=\"").Append(p.Item3).Append("\"/>");
                body.AppendFormat(CultureInfo.InvariantCulture, "<w:pgSz w:w=\"{0}\" w:h=\"{1}\"/>", page.Width, page.Height);
                body.AppendFormat(CultureInfo.InvariantCulture,
                    "<w:pgMar w:top=\"{0}\" w:right=\"{1}\" w:bottom=\"{2}\" w:left=\"{3}\" w:header=\"{4}\" w:footer=\"{5}\" w:gutter=\"0\"/>",
                    page.Top, page.Right, page.Bottom, page.Left, page.HeaderY, page.FooterY);
                if (doc.TitlePage) body.Append("<w:titlePg/>");
                body.Append("</w:sectPr></w:body></w:document>");
                Entry(zip, "word/document.xml", body.ToString());

                foreach (var p in parts)
                {
                    string root = p.Item1.IsHeader ? "w:hdr" : "w:ftr";
                    var x = new StringBuilder();
                    x.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>")
                     .Append('<').Append(root).Append(" xmlns:w=\"").Append(W).Append("\" xmlns:r=\"").Append(R).Append("\">");
                    Paragraphs(x, p.Item1);
                    x.Append("</").Append(root).Append('>');
                    Entry(zip, "word/" + p.Item2, x.ToString());
                }
            }
        }

        private static string RefType(string kind)
        {
            switch (kind.Substring(6))
            {
                case "": case "r": return "default";
                case "f": return "first";
                case "l": return "even";
                default: return null;
            }
        }

        private static void Paragraphs(StringBuilder x, TextPart part)
        {
            List<Paragraph> paragraphs = part.Paragraphs();
            if (paragraphs.Count == 0)
            {
                x.Append("<w:p/>");
                return;
            }
            foreach (Paragraph p in paragraphs)
            {
                x.Append("<w:p><w:pPr>");
                if (p.PageBreakBefore) x.Append("<w:pageBreakBefore/>");
                x.Append("<w:jc w:val=\"").Append(p.Align == Align.Center ? "center" : p.Align == Align.Right ? "right" : p.Align == Align.Justify ? "both" : "left").Append("\"/>");
                x.Append("<w:rPr>");
                RunProperties(x, p.EndFormat);
                x.Append("</w:rPr></w:pPr>");
                foreach (var run in p.Runs)
                {
                    x.Append("<w:r><w:rPr>");
                    RunProperties(x, run.Value);
                    x.Append("</w:rPr>");
                    string[] pieces = run.Key.Split('\t');
                    for (int i = 0; i < pieces.Length; i++)
                    {
                        if (i > 0) x.Append("<w:tab/>");
                        if (pieces[i].Length > 0) x.Append("<w:t xml:space=\"preserve\">").Append(Xml(pieces[i])).Append("</w:t>");
                    }
                    x.Append("</w:r>");
                }
                x.Append("</w:p>");
            }
        }

        private static void RunProperties(StringBuilder x, CharFormat f)
        {
            string font = Xml(f.Font);
            x.Append("<w:rFonts w:ascii=\"").Append(font).Append("\" w:hAnsi=\"").Append(font).Append("\" w:cs=\"").Append(font).Append("\"/>");
            if (f.Bold) x.Append("<w:b/>");
            if (f.Italic) x.Append("<w:i/>");
            int hp = (int)Math.Round(f.Size * 2);
            x.Append("<w:sz w:val=\"").Append(hp).Append("\"/><w:szCs w:val=\"").Append(hp).Append("\"/>");
            if (f.Underline) x.Append("<w:u w:val=\"single\"/>");
        }

        private static string Xml(string s)
        {
            var sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    default:
                        if (c >= 0x20 || c == '\t') sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        private static void Entry(ZipArchive zip, string name, string content)
        {
            ZipArchiveEntry e = zip.CreateEntry(name, CompressionLevel.Optimal);
            using (var w = new StreamWriter(e.Open(), new UTF8Encoding(false)))
            {
                w.Write(content);
            }
        }
    }
}

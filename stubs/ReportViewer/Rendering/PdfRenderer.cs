// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// Render("PDF") — the paged layout drawn with PDFsharp 6, text in an embedded Unicode font.
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal static class PdfRenderer
    {
        /// <summary>
        /// The real ReportViewer draws the report definition's layout, images included; this stub
        /// draws only the boxes and text that PageLayout produced, all in the one sans font from
        /// TextMeasure.
        /// </summary>
        internal static byte[] Render(ReportContent content, DeviceInfo info)
        {
            PageLayout layout = PageLayout.Build(content, info);
            using (PdfDocument doc = new PdfDocument())
            {
                doc.Info.Title = content.Title;
                doc.Info.Creator = "Microsoft.Reporting.WinForms stand-in";
                XPen pen = new XPen(XColors.Black, 0.5);
                XBrush shade = new XSolidBrush(XColor.FromArgb(230, 230, 230));
                foreach (LayoutPage lp in layout.Pages)
                {
                    PdfPage page = doc.AddPage();
                    page.Width = XUnit.FromPoint(lp.Width);
                    page.Height = XUnit.FromPoint(lp.Height);
                    using (XGraphics g = XGraphics.FromPdfPage(page))
                    {
                        foreach (DrawOp op in lp.Ops)
                        {
                            if (op.Kind == OpKind.Box)
                            {
                                if (op.Shaded) g.DrawRectangle(pen, shade, op.X, op.Y, op.W, op.H);
                                else g.DrawRectangle(pen, op.X, op.Y, op.W, op.H);
                                continue;
                            }
                            XFont font = TextMeasure.Font(op.Size, op.Bold);
                            double x = op.X;
                            if (op.Align != Align.Left)
                            {
                                double w = TextMeasure.Width(op.Text, op.Size, op.Bold);
                                x = op.Align == Align.Right ? op.X + op.W - w : op.X + (op.W - w) / 2;
                            }
                            g.DrawString(op.Text, font, XBrushes.Black, x, op.Y, XStringFormats.TopLeft);
                        }
                    }
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    doc.Save(ms, false);
                    return ms.ToArray();
                }
            }
        }
    }
}

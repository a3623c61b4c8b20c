// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// the one font of the stand-in's output, served by the shared PDFsharp font resolver (stubs/PdfBetutipus.cs),
// and the text widths measured with it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal static class SansFontResolver
    {
        /// <summary>The family of the output; the shared resolver (Stubs.PdfBetutipus) serves it with a sans face.</summary>
        internal const string Family = "DejaVu Sans";

        internal static void Install()
        {
            Stubs.PdfBetutipus.Beallit();
        }
    }

    /// <summary>Text widths in points, measured with the font of the PDF output.</summary>
    internal static class TextMeasure
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<(double, bool), XFont> FontCache = new Dictionary<(double, bool), XFont>();
        private static readonly Dictionary<(string, double, bool), double> WidthCache = new Dictionary<(string, double, bool), double>();
        private static XGraphics context;

        internal static XFont Font(double size, bool bold)
        {
            lock (Gate)
            {
                SansFontResolver.Install();
                if (!FontCache.TryGetValue((size, bold), out XFont font))
                {
                    font = new XFont(SansFontResolver.Family, size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular,
                        new XPdfFontOptions(PdfFontEncoding.Unicode));
                    FontCache[(size, bold)] = font;
                }
                return font;
            }
        }

        internal static double Width(string text, double size, bool bold)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            XFont font = Font(size, bold);
            lock (Gate)
            {
                if (WidthCache.TryGetValue((text, size, bold), out double w)) return w;
                if (context == null)
                    context = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards, new PdfSharp.Events.RenderEvents());
                w = context.MeasureString(text, font).Width;
                if (WidthCache.Count > 200000) WidthCache.Clear();
                WidthCache[(text, size, bold)] = w;
                return w;
            }
        }
    }
}

// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// the device-info XML of Render (<DeviceInfo><OutputFormat>PNG</OutputFormat><PageWidth>8.27in</PageWidth>…).
// Read: OutputFormat, PageWidth, PageHeight, MarginTop/Left/Right/Bottom, StartPage, EndPage, DpiX, DpiY.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal sealed class DeviceInfo
    {
        public string OutputFormat;
        /// <summary>Page size and margins in points; null: A4, orientation chosen by the content.</summary>
        public double? PageWidth, PageHeight;
        public double MarginTop = 36, MarginLeft = 36, MarginRight = 36, MarginBottom = 36;
        public int? StartPage, EndPage;
        public int Dpi = 96;

        public static DeviceInfo Parse(string xml)
        {
            DeviceInfo d = new DeviceInfo();
            if (string.IsNullOrWhiteSpace(xml)) return d;
            XElement root;
            try { root = XElement.Parse(xml.Trim()); }
            catch (System.Xml.XmlException) { return d; }
            string Get(string name) => root.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, name, StringComparison.OrdinalIgnoreCase))?.Value.Trim();
            d.OutputFormat = Get("OutputFormat");
            d.PageWidth = Length(Get("PageWidth"));
            d.PageHeight = Length(Get("PageHeight"));
            d.MarginTop = Length(Get("MarginTop")) ?? d.MarginTop;
            d.MarginLeft = Length(Get("MarginLeft")) ?? d.MarginLeft;
            d.MarginRight = Length(Get("MarginRight")) ?? d.MarginRight;
            d.MarginBottom = Length(Get("MarginBottom")) ?? d.MarginBottom;
            if (int.TryParse(Get("StartPage"), out int start) && start > 0) d.StartPage = start;
            if (int.TryParse(Get("EndPage"), out int end) && end > 0) d.EndPage = end;
            // One resolution serves both axes, with DpiX taking precedence over DpiY, and a value
            // outside 36 to 1200 is ignored; ReportViewer reads DpiX and DpiY separately.
            if (int.TryParse(Get("DpiX") ?? Get("DpiY"), out int dpi) && dpi >= 36 && dpi <= 1200) d.Dpi = dpi;
            return d;
        }

        /// <summary>"8.5in", "21cm", "210mm", "595pt" (no unit: inches) in points.</summary>
        private static double? Length(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            s = s.Trim().ToLowerInvariant();
            double factor = 72;
            foreach (var unit in new[] { ("in", 72.0), ("cm", 72 / 2.54), ("mm", 72 / 25.4), ("pt", 1.0), ("pc", 12.0) })
            {
                if (s.EndsWith(unit.Item1))
                {
                    factor = unit.Item2;
                    s = s.Substring(0, s.Length - unit.Item1.Length).Trim();
                    break;
                }
            }
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) || v < 0) return null;
            return v * factor;
        }
    }
}

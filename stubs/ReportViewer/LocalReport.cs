// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// LocalReport, Warning, Severity, CreateStreamCallback. No .rdlc definition is read: the report's name
// (ReportEmbeddedResource / ReportPath, or DisplayName) is kept as its title, and Render lays out that
// title, the parameters and every data source's rows as a table, in a valid file of the asked type:
// PDF (PDFsharp), WORD/WORDOPENXML (.docx), EXCEL/EXCELOPENXML (.xlsx), IMAGE (PNG/TIFF/JPEG/BMP/GIF pages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Reporting.WinForms.Rendering;

namespace Microsoft.Reporting.WinForms
{
    public enum Severity { Warning, Error }

    /// <summary>A note of the rendering (the stand-in gives one where it could not honour a device-info setting).</summary>
    public sealed class Warning
    {
        internal Warning(string code, string message)
        {
            Code = code;
            Message = message;
            Severity = Severity.Warning;
        }

        public string Code { get; }
        public string Message { get; }
        public string ObjectName { get; internal set; }
        public string ObjectType { get; internal set; }
        public Severity Severity { get; }
    }

    /// <summary>Gives the stream each rendered page (IMAGE) or the whole file (other formats) is written to.</summary>
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public sealed class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();
        private string displayName;

        public LocalReport() { }

        /// <summary>File path of the report definition; only its name is used (as the title).</summary>
        public string ReportPath { get; set; }

        /// <summary>Manifest resource name of the report definition; only its name is used (as the title).</summary>
        public string ReportEmbeddedResource { get; set; }

        /// <summary>The report's name in exports: as set, or the definition's file name without extension.</summary>
        public string DisplayName
        {
            get { return !string.IsNullOrEmpty(displayName) ? displayName : NameFromDefinition(); }
            set { displayName = value; }
        }

        /// <summary>Kept for the callers; images are not drawn by the stand-in.</summary>
        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>Sets parameters; one of a name already set replaces it.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            if (parameters == null) throw new ArgumentNullException(nameof(parameters));
            foreach (ReportParameter p in parameters) SetParameters(p);
        }

        public void SetParameters(ReportParameter parameter)
        {
            if (parameter == null) throw new ArgumentNullException(nameof(parameter));
            parameters.RemoveAll(p => string.Equals(p.Name, parameter.Name, StringComparison.OrdinalIgnoreCase));
            parameters.Add(parameter);
        }

        internal IList<ReportParameter> Parameters { get { return parameters; } }

        public byte[] Render(string format)
        {
            return Render(format, null);
        }

        public byte[] Render(string format, string deviceInfo)
        {
            return Render(format, deviceInfo, out _, out _, out _, out _, out _);
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            ReportContent content = ReportContent.From(this);
            DeviceInfo info = DeviceInfo.Parse(deviceInfo);
            List<Warning> notes = new List<Warning>();
            byte[] result;
            encoding = null;
            streams = new string[0];
            switch (Format(format))
            {
                case OutputFormat.Pdf:
                    result = PdfRenderer.Render(content, info);
                    mimeType = "application/pdf";
                    fileNameExtension = "pdf";
                    break;
                case OutputFormat.Word:
                    result = DocxRenderer.Render(content, info);
                    mimeType = DocxRenderer.MimeType;
                    fileNameExtension = "docx";
                    break;
                case OutputFormat.Excel:
                    result = XlsxRenderer.Render(content);
                    mimeType = XlsxRenderer.MimeType;
                    fileNameExtension = "xlsx";
                    break;
                default:
                    ImageRenderer.ImageFormatInfo kind = ImageRenderer.Kind(info, notes);
                    result = ImageRenderer.RenderDocument(content, info, kind);
                    mimeType = kind.MimeType;
                    fileNameExtension = kind.Extension;
                    break;
            }
            warnings = notes.ToArray();
            return result;
        }

        /// <summary>IMAGE: one stream per page (from StartPage to EndPage); other formats: one stream with the whole file.</summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            if (createStream == null) throw new ArgumentNullException(nameof(createStream));
            if (Format(format) != OutputFormat.Image)
            {
                byte[] file = Render(format, deviceInfo, out string mime, out _, out string ext, out _, out warnings);
                Stream s = createStream(DisplayName, ext, null, mime, false);
                s.Write(file, 0, file.Length);
                return;
            }
            ReportContent content = ReportContent.From(this);
            DeviceInfo info = DeviceInfo.Parse(deviceInfo);
            List<Warning> notes = new List<Warning>();
            ImageRenderer.ImageFormatInfo kind = ImageRenderer.Kind(info, notes);
            List<LayoutPage> pages = PageLayout.Build(content, info).Pages;
            int first = Math.Max(1, info.StartPage ?? 1), last = Math.Min(pages.Count, info.EndPage ?? pages.Count);
            for (int i = first; i <= last; i++)
            {
                byte[] image = ImageRenderer.RenderPage(pages[i - 1], info, kind);
                Stream s = createStream(i == first ? DisplayName : DisplayName + "_" + i, kind.Extension, null, kind.MimeType, false);
                s.Write(image, 0, image.Length);
            }
            warnings = notes.ToArray();
        }

        internal enum OutputFormat { Pdf, Word, Excel, Image }

        private static OutputFormat Format(string format)
        {
            switch ((format ?? "").Trim().ToUpperInvariant())
            {
                case "PDF": return OutputFormat.Pdf;
                case "WORD":
                case "WORDOPENXML": return OutputFormat.Word;
                case "EXCEL":
                case "EXCELOPENXML": return OutputFormat.Excel;
                case "IMAGE": return OutputFormat.Image;
                default:
                    throw new ArgumentOutOfRangeException(nameof(format), format,
                        "Rendering extension not available (PDF, WORD, WORDOPENXML, EXCEL, EXCELOPENXML, IMAGE).");
            }
        }

        private string NameFromDefinition()
        {
            string name = ReportEmbeddedResource;
            if (!string.IsNullOrEmpty(name))
            {
                if (name.EndsWith(".rdlc", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".rdl", StringComparison.OrdinalIgnoreCase))
                    name = name.Substring(0, name.LastIndexOf('.'));
                return name.Substring(name.LastIndexOf('.') + 1);
            }
            if (!string.IsNullOrEmpty(ReportPath)) return Path.GetFileNameWithoutExtension(ReportPath.Replace('\\', '/'));
            return "";
        }
    }
}

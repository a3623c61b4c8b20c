// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// writing an Office Open XML package (a zip of XML parts) for the .docx and .xlsx outputs.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal sealed class OpenXmlPackage
    {
        private readonly MemoryStream buffer = new MemoryStream();
        private readonly ZipArchive zip;

        internal OpenXmlPackage()
        {
            zip = new ZipArchive(buffer, ZipArchiveMode.Create, true);
        }

        internal void Add(string path, XDocument part)
        {
            ZipArchiveEntry entry = zip.CreateEntry(path, CompressionLevel.Optimal);
            using (Stream s = entry.Open())
            using (XmlWriter w = XmlWriter.Create(s, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                part.Save(w);
            }
        }

        internal byte[] ToArray()
        {
            zip.Dispose();
            return buffer.ToArray();
        }

        /// <summary>Characters XML 1.0 cannot hold are left out.</summary>
        internal static string Clean(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            if (s.All(XmlConvert.IsXmlChar)) return s;
            StringBuilder b = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (XmlConvert.IsXmlChar(s[i])) b.Append(s[i]);
                else if (i + 1 < s.Length && XmlConvert.IsXmlSurrogatePair(s[i + 1], s[i])) { b.Append(s[i]).Append(s[i + 1]); i++; }
            }
            return b.ToString();
        }
    }
}

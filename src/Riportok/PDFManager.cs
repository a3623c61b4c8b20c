using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Ber
{
    /// <summary>
    /// PDF-dokumentumok összefűzése egy állományba, kérésre jelszavas védelemmel és titkosítással (PDFsharp).
    /// </summary>
    public static class PDFManager
    {
        /// <summary>
        /// A dokumentumok (PDF-tartalmú adatfolyamok) oldalai sorban egy új PDF-be; ha a jelszó nem üres,
        /// a dokumentum csak azzal nyitható meg. Egy adatfolyam többször is szerepelhet (példányszám):
        /// mindegyiket az elejétől olvassa; az üres (null) elemeket kihagyja.
        /// </summary>
        public static void Osszefuz(List<Stream> dokumentumok, string fileNev, string jelszo)
        {
            using (PdfDocument kimenet = new PdfDocument())
            {
                foreach (Stream dokumentum in dokumentumok)
                {
                    if (dokumentum == null)
                    {
                        continue;
                    }

                    using (MemoryStream masolat = new MemoryStream())
                    {
                        if (dokumentum.CanSeek)
                        {
                            dokumentum.Position = 0;
                        }
                        dokumentum.CopyTo(masolat);
                        masolat.Position = 0;

                        using (PdfDocument bemenet = PdfReader.Open(masolat, PdfDocumentOpenMode.Import))
                        {
                            foreach (PdfPage oldal in bemenet.Pages)
                            {
                                kimenet.AddPage(oldal);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(jelszo))
                {
                    kimenet.SecuritySettings.UserPassword = jelszo;
                    kimenet.SecuritySettings.OwnerPassword = jelszo;
                }

                string konyvtar = Path.GetDirectoryName(Path.GetFullPath(fileNev));
                if (!Directory.Exists(konyvtar))
                {
                    Directory.CreateDirectory(konyvtar);
                }
                kimenet.Save(fileNev);
            }
        }
    }
}

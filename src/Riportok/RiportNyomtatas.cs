/*
 * Turns a main report and an optional sub-report into printed pages or a PDF, Word or Excel file.
 * Both reports feed one LocalReport, which the Riport property builds on first use and every later
 * render reuses. File output renders to bytes, then writes or returns them. Printing first renders
 * TIFF page images, and PrintPage then draws one image per page, scaled to the margins. When no
 * image can be made, PrintPage prints the parameters and data rows as paged plain text instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    /// <summary>
    /// Egy RDLC riport (fő riport és az esetleges al-riport, pl. vállalati keret + lista) nyomtatása,
    /// illetve mentése PDF, Word vagy Excel formában (NyomtatasBeallitasForm.KimenetTipus).
    /// </summary>
    public class RiportNyomtatas : IDisposable
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RiportNyomtatas));

        public RiportAlap FoRiport { get; private set; }
        public RiportAlap AlRiport { get; private set; }

        /// <summary>Fekvő oldalra (nyomtatás és PDF/Word oldalméret).</summary>
        public bool Fekvo { get; private set; }

        /// <summary>A nyomtatáshoz használt dokumentum (a hívó a nevét adhatja meg).</summary>
        public PrintDocument reportPrintDocument = new PrintDocument();

        /// <summary>
        /// Built on first access through Riport and kept until Dispose, so changes made to either
        /// report afterwards do not reach later renders.
        /// </summary>
        private LocalReport localReport;
        /// <summary>
        /// Page images of the running print job; Nyomtat fills the list, then disposes the images
        /// and nulls it in its finally block.
        /// </summary>
        private List<Image> oldalak;
        /// <summary>
        /// Next image to draw, or in the text fallback the next text line.
        /// </summary>
        private int oldalIndex;
        private Point eltolas;

        public RiportNyomtatas(RiportAlap foRiport, RiportAlap alRiport = null, bool fekvo = false)
        {
            FoRiport = foRiport;
            AlRiport = alRiport;
            Fekvo = fekvo;
            reportPrintDocument.DocumentName = "ElviTo Ber dokumentum";
            // PrintDocument.Print raises PrintPage once per page and keeps raising it while the
            // handler sets HasMorePages.
            reportPrintDocument.PrintPage += PrintPage;
        }

        /// <summary>
        /// A riport adatai egy (új) LocalReport-ba: a fő riport definíciója, a fő és az al-riport adatforrásai és paraméterei
        /// (azonos nevű paraméterből a fő riporté marad).
        /// </summary>
        public static void LocalReportFeltolt(LocalReport report, RiportAlap foRiport, RiportAlap alRiport)
        {
            // Only the main report supplies the definition; the sub-report contributes just its
            // data sources and parameters.
            report.ReportEmbeddedResource = "Ber.Riportok." + foRiport.DefinicioNev;
            foreach (RiportAlap riport in new[] { foRiport, alRiport })
            {
                if (riport == null) continue;
                foreach (ReportDataSource adatForras in riport.AdatForras())
                {
                    report.DataSources.Add(adatForras);
                }
            }
            // Parameters are set in one call, after all data sources, with duplicate names already
            // resolved in favour of the main report.
            List<ReportParameter> parameterek = Parameterek(foRiport, alRiport);
            if (parameterek.Count > 0)
            {
                report.SetParameters(parameterek);
            }
        }

        private LocalReport Riport
        {
            get
            {
                if (localReport == null)
                {
                    localReport = new LocalReport();
                    LocalReportFeltolt(localReport, FoRiport, AlRiport);
                }
                return localReport;
            }
        }

        private byte[] Render(string formatum, string eszkozInfo)
        {
            string mimeType, encoding, extension;
            string[] streams;
            Warning[] warnings;
            // The out values other than warnings are not used; each warning is logged under the
            // main report's definition name, and rendering still returns its bytes.
            byte[] eredmeny = Riport.Render(formatum, eszkozInfo, out mimeType, out encoding, out extension, out streams, out warnings);
            if (warnings != null)
            {
                foreach (Warning w in warnings)
                {
                    log.Warn(FoRiport.DefinicioNev + ": " + w);
                }
            }
            return eredmeny;
        }

        private string OldalMeret()
        {
            // A4 in both orientations; the same fragment is used for PDF, Word and the TIFF page
            // images, so Fekvo changes all of them.
            return Fekvo
                ? "<PageWidth>29.7cm</PageWidth><PageHeight>21cm</PageHeight>"
                : "<PageWidth>21cm</PageWidth><PageHeight>29.7cm</PageHeight>";
        }

        /// <summary>
        /// Nyomtatás vagy mentés. Nyomtatáskor a printerSettings (ha van) a nyomtató és a példányszám, különben
        /// peldanySzam példány az alapértelmezett (vagy nyomtatoNev) nyomtatón; xEltolas/yEltolas a kép eltolása 1/100 hüvelykben.
        /// PDF/Word/Excel esetén a fileNev állományba ír, vagy streamKimenet esetén a kész dokumentumot adja vissza;
        /// kisMeretuPDF esetén a PDF-be nem kerülnek betűkészletek.
        /// </summary>
        public Stream Print(short peldanySzam, NyomtatasBeallitasForm.KimenetTipus tipus = NyomtatasBeallitasForm.KimenetTipus.Nyomtatas,
            string fileNev = "", bool streamKimenet = false, PrinterSettings printerSettings = null,
            int xEltolas = 0, int yEltolas = 0, string nyomtatoNev = "", bool? kisMeretuPDF = null)
        {
            // Printing goes to the printer and returns null; only the file formats below produce
            // bytes.
            if (tipus == NyomtatasBeallitasForm.KimenetTipus.Nyomtatas)
            {
                Nyomtat(peldanySzam, printerSettings, xEltolas, yEltolas, nyomtatoNev);
                return null;
            }

            string formatum;
            string eszkozInfo;
            if (tipus == NyomtatasBeallitasForm.KimenetTipus.PDF)
            {
                formatum = "PDF";
                // Fonts are left out only when kisMeretuPDF is explicitly true; null and false
                // both keep the renderer's default.
                eszkozInfo = "<DeviceInfo>" + OldalMeret() + (kisMeretuPDF == true ? "<EmbedFonts>None</EmbedFonts>" : "") + "</DeviceInfo>";
            }
            else if (tipus == NyomtatasBeallitasForm.KimenetTipus.WORD)
            {
                formatum = "WORD";
                eszkozInfo = "<DeviceInfo>" + OldalMeret() + "</DeviceInfo>";
            }
            else
            {
                formatum = "EXCEL";
                // Excel gets no device info, so the page size and orientation are not passed for
                // this format.
                eszkozInfo = null;
            }

            byte[] tartalom = Render(formatum, eszkozInfo);
            if (streamKimenet)
            {
                // Returned at position 0 without writing any file; the caller owns the stream.
                return new MemoryStream(tartalom);
            }

            string konyvtar = fileNev.GetDirectoryNameEx();
            // The folder is created only when a directory part was found and does not exist yet;
            // File.WriteAllBytes then overwrites any existing file.
            if (!string.IsNullOrEmpty(konyvtar) && !Directory.Exists(konyvtar))
            {
                Directory.CreateDirectory(konyvtar);
            }
            File.WriteAllBytes(fileNev, tartalom);
            return null;
        }

        #region Nyomtatás

        private void Nyomtat(short peldanySzam, PrinterSettings printerSettings, int xEltolas, int yEltolas, string nyomtatoNev)
        {
            // Passed printer settings take over completely, so peldanySzam and nyomtatoNev are
            // ignored in that case.
            if (printerSettings != null)
            {
                reportPrintDocument.PrinterSettings = printerSettings;
            }
            else
            {
                if (!string.IsNullOrEmpty(nyomtatoNev))
                {
                    reportPrintDocument.PrinterSettings.PrinterName = nyomtatoNev;
                }
                reportPrintDocument.PrinterSettings.Copies = peldanySzam;
            }
            reportPrintDocument.DefaultPageSettings.Landscape = Fekvo;
            eltolas = new Point(xEltolas, yEltolas);

            // All pages are rendered before Print starts, since PrintPage draws from this list; an
            // empty list switches it to the text fallback.
            oldalak = OldalKepek();
            oldalIndex = 0;
            try
            {
                reportPrintDocument.Print();
            }
            finally
            {
                // Images are disposed even if printing throws, and the list is nulled, so a later
                // PrintPage call takes the text path instead of reaching disposed images.
                foreach (Image kep in oldalak)
                {
                    kep.Dispose();
                }
                oldalak = null;
            }
        }

        /// <summary>A riport oldalai képként (IMAGE renderelés, többoldalas TIFF); ha ez nem megy, szöveges oldalkép.</summary>
        private List<Image> OldalKepek()
        {
            List<Image> kepek = new List<Image>();
            try
            {
                byte[] tartalom = Render("IMAGE", "<DeviceInfo><OutputFormat>TIFF</OutputFormat>" + OldalMeret() + "</DeviceInfo>");
                if (tartalom != null && tartalom.Length > 0)
                {
                    using (Image kep = Image.FromStream(new MemoryStream(tartalom)))
                    {
                        int db = 1;
                        try { db = kep.GetFrameCount(FrameDimension.Page); } catch { }
                        for (int i = 0; i < db; i++)
                        {
                            if (db > 1) kep.SelectActiveFrame(FrameDimension.Page, i);
                            // new Bitmap copies the active frame, so the copies outlive the
                            // disposed source image.
                            kepek.Add(new Bitmap(kep));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure discards the frames already copied, so the caller gets an empty list
                // and printing falls back to text instead of printing only part of the report.
                log.Warn(FoRiport.DefinicioNev + ": a riport képként nem készíthető el, szövegesen nyomtatódik.", ex);
                foreach (Image kep in kepek) kep.Dispose();
                kepek.Clear();
            }
            return kepek;
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.TranslateTransform(eltolas.X, eltolas.Y);
            if (oldalak != null && oldalak.Count > 0)
            {
                Image kep = oldalak[oldalIndex];
                Rectangle terulet = e.MarginBounds;
                // Uniform scale to fit the margins: margins of 650×900 and an image of 1300×2000
                // give ratios of 0.5 and 0.45, so the image is drawn at 585×900.
                float arany = Math.Min((float)terulet.Width / kep.Width, (float)terulet.Height / kep.Height);
                e.Graphics.DrawImage(kep, terulet.Left, terulet.Top, kep.Width * arany, kep.Height * arany);
                oldalIndex++;
                e.HasMorePages = oldalIndex < oldalak.Count;
                if (!e.HasMorePages) oldalIndex = 0;
            }
            else
            {
                SzovegesOldal(e);
            }
        }

        private List<string> szovegSorok;

        /// <summary>Tartalék: a riport paraméterei és adatsorai egyszerű szövegként, oldalakra tördelve.</summary>
        private void SzovegesOldal(PrintPageEventArgs e)
        {
            if (szovegSorok == null)
            {
                szovegSorok = SzovegesTartalom();
                // oldalIndex is reused here as the next line number, not a page number.
                oldalIndex = 0;
            }
            using (Font betu = new Font(FontFamily.GenericMonospace, 8f))
            {
                float sorMagassag = betu.GetHeight(e.Graphics);
                float y = e.MarginBounds.Top;
                // Lines are added while the next one still fits above the bottom margin; with 900
                // units of height and 12.5 per line, a page holds 72 lines.
                while (oldalIndex < szovegSorok.Count && y + sorMagassag <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(szovegSorok[oldalIndex], betu, Brushes.Black, e.MarginBounds.Left, y);
                    y += sorMagassag;
                    oldalIndex++;
                }
            }
            e.HasMorePages = oldalIndex < szovegSorok.Count;
            if (!e.HasMorePages)
            {
                szovegSorok = null;
                oldalIndex = 0;
            }
        }

        private List<string> SzovegesTartalom()
        {
            List<string> sorok = new List<string>();
            // Reading Riport builds the LocalReport if needed, so the data sources listed are the
            // same ones used for rendering.
            LocalReport report = Riport;
            foreach (ReportParameter p in Parameterek(FoRiport, AlRiport))
            {
                sorok.Add(p.Name + ": " + string.Join(", ", p.Values.Cast<string>()));
            }
            foreach (ReportDataSource adatForras in report.DataSources)
            {
                sorok.Add("");
                sorok.Add("[" + adatForras.Name + "]");
                // Strings are skipped so they are not split into characters; each row lists its
                // public non-indexed properties as Name=value pairs.
                if (adatForras.Value is IEnumerable elemek && !(adatForras.Value is string))
                {
                    foreach (object elem in elemek)
                    {
                        if (elem == null) continue;
                        sorok.Add(string.Join(" | ", elem.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                            .Where(pi => pi.GetIndexParameters().Length == 0)
                            .Select(pi => pi.Name + "=" + Convert.ToString(pi.GetValue(elem, null)))));
                    }
                }
            }
            return sorok;
        }

        /// <summary>A fő és az al-riport paraméterei; azonos nevűből a fő riporté.</summary>
        private static List<ReportParameter> Parameterek(RiportAlap foRiport, RiportAlap alRiport)
        {
            List<ReportParameter> parameterek = new List<ReportParameter>();
            foreach (RiportAlap riport in new[] { foRiport, alRiport })
            {
                if (riport == null) continue;
                parameterek.AddRange(riport.Parameterek.Where(p => !parameterek.Any(m => m.Name == p.Name)));
            }
            return parameterek;
        }

        #endregion

        public void Dispose()
        {
            // Only the reference to the cached report is dropped, so a later use of Riport would
            // build a new one; the print document itself is disposed.
            localReport = null;
            reportPrintDocument.Dispose();
        }
    }
}

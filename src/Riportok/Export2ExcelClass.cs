/*
 * Writes a minimal .xlsx by hand as a ZIP package. It holds the content types, the relationships,
 * the workbook, the styles and one worksheet, which is streamed with an XmlWriter. The columns
 * come from the public, non-indexed instance properties of the first element's type. Row 1 holds
 * their names in the bold style, and each element fills one row from row 2 on. Cella maps each
 * value by its runtime type: dates become serial numbers with the date style, booleans and numbers
 * are written as values, and anything else becomes inline text. Export2Excel wraps Export with a
 * save dialog, an error message and optional opening of the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Ber
{
    /// <summary>
    /// Objektumlista (pl. névtelen típusú sorok) mentése Excel-munkafüzetbe (.xlsx): egy munkalap,
    /// az első sorban a tulajdonságnevek, alattuk soronként az értékek (szám számként, dátum dátumként).
    /// </summary>
    public static class Export2ExcelClass
    {
        /// <summary>
        /// Used only when the finished file cannot be opened.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Export2ExcelClass));

        /// <summary>
        /// Rákérdez az állomány nevére (javaslat: nev.xlsx), elmenti a listát, és ha megnyit, megnyitja a kész munkafüzetet.
        /// </summary>
        public static void Export2Excel(IEnumerable lista, string nev, bool megnyit)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = "xlsx";
                dialog.Filter = "Excel munkafüzet (*.xlsx)|*.xlsx";
                dialog.FileName = nev + ".xlsx";
                // If the dialog is cancelled, no file is written.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // The suggested name doubles as the sheet name; MunkalapNev cleans it in
                    // Export.
                    Export(lista, nev, dialog.FileName);
                }
                catch (Exception ex)
                {
                    // On failure the error is shown and the open step is skipped.
                    MsgBox.Hiba("Hiba az Excel állomány mentése közben!", ex);
                    return;
                }

                if (megnyit)
                {
                    try
                    {
                        // On .NET Framework, Process.Start with a file path opens the file in its
                        // associated application. A failure here is only logged, because the file
                        // is already saved.
                        Process.Start(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        log.Warn("A kész Excel állomány nem nyitható meg: " + dialog.FileName, ex);
                    }
                }
            }
        }

        /// <summary>A lista mentése a fileNev .xlsx állományba, munkaLap nevű munkalapra.</summary>
        public static void Export(IEnumerable lista, string munkaLap, string fileNev)
        {
            // The sequence is enumerated once into a list, so a lazy query runs only once.
            List<object> sorok = lista.Cast<object>().ToList();
            // If the list is empty or its first element is null, there are no columns, and every
            // row comes out empty. Indexers are excluded because GetValue with no index arguments
            // would throw for them.
            PropertyInfo[] oszlopok = sorok.Count > 0 && sorok[0] != null
                ? sorok[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToArray()
                : new PropertyInfo[0];

            // GetFullPath resolves a bare file name against the current directory, so
            // GetDirectoryName gets a real folder; CreateDirectory creates every missing level.
            string konyvtar = Path.GetDirectoryName(Path.GetFullPath(fileNev));
            if (!Directory.Exists(konyvtar))
            {
                Directory.CreateDirectory(konyvtar);
            }

            // FileMode.Create overwrites an existing file.
            using (FileStream fs = new FileStream(fileNev, FileMode.Create, FileAccess.Write))
            using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
            {
                // Every part written below needs a matching entry here, or Excel rejects the
                // package.
                Resz(zip, "[Content_Types].xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>" +
                    "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/>" +
                    "</Types>");
                // The package-level relationship points to the workbook as the main document.
                Resz(zip, "_rels/.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/>" +
                    "</Relationships>");
                // The sheet name is built into a string literal, so it is escaped here; for
                // example, "A&B" becomes "A&amp;B". r:id rId1 must match the worksheet
                // relationship in workbook.xml.rels.
                Resz(zip, "xl/workbook.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
                    "<sheets><sheet name=\"" + SecurityElementEscape(MunkalapNev(munkaLap)) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets>" +
                    "</workbook>");
                // rId1 links the worksheet and rId2 the styles part, which supplies the style
                // indices used by Cella.
                Resz(zip, "xl/_rels/workbook.xml.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/>" +
                    "<Relationship Id=\"rId2\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles\" Target=\"styles.xml\"/>" +
                    "</Relationships>");
                // stílusok: 0 általános, 1 dátum (éééé.hh.nn.), 2 félkövér fejléc
                Resz(zip, "xl/styles.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                    "<styleSheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">" +
                    "<numFmts count=\"1\"><numFmt numFmtId=\"164\" formatCode=\"yyyy\\.mm\\.dd\\.\"/></numFmts>" +
                    "<fonts count=\"2\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font><font><b/><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts>" +
                    "<fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills>" +
                    "<borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders>" +
                    "<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs>" +
                    "<cellXfs count=\"3\">" +
                    "<xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/>" +
                    "<xf numFmtId=\"164\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/>" +
                    "<xf numFmtId=\"0\" fontId=\"1\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\"/>" +
                    "</cellXfs>" +
                    "<cellStyles count=\"1\"><cellStyle name=\"Normal\" xfId=\"0\" builtinId=\"0\"/></cellStyles>" +
                    "</styleSheet>");

                // The worksheet is streamed straight into the entry, so rows are not built in
                // memory first.
                ZipArchiveEntry lap = zip.CreateEntry("xl/worksheets/sheet1.xml");
                using (Stream s = lap.Open())
                using (XmlWriter w = XmlWriter.Create(s, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    const string ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
                    // Writes standalone="yes" in the XML declaration, like the other parts.
                    w.WriteStartDocument(true);
                    w.WriteStartElement("worksheet", ns);
                    w.WriteStartElement("sheetData", ns);

                    // The header row uses style 2, so each property name is bold.
                    w.WriteStartElement("row", ns);
                    w.WriteAttributeString("r", "1");
                    for (int o = 0; o < oszlopok.Length; o++)
                    {
                        Cella(w, ns, o, 1, oszlopok[o].Name, 2);
                    }
                    w.WriteEndElement();

                    for (int i = 0; i < sorok.Count; i++)
                    {
                        // Data starts below the header: element 0 goes to row 2.
                        int sorSzam = i + 2;
                        w.WriteStartElement("row", ns);
                        w.WriteAttributeString("r", sorSzam.ToString(CultureInfo.InvariantCulture));
                        // A null element still produces an empty row element, so later rows keep
                        // their numbers.
                        if (sorok[i] != null)
                        {
                            for (int o = 0; o < oszlopok.Length; o++)
                            {
                                // If an element's type differs from the one the columns came from,
                                // the property is looked up by name. When it is missing, p is
                                // null, the value is null and Cella writes no cell.
                                PropertyInfo p = sorok[i].GetType() == oszlopok[o].DeclaringType ? oszlopok[o] : sorok[i].GetType().GetProperty(oszlopok[o].Name);
                                Cella(w, ns, o, sorSzam, p?.GetValue(sorok[i], null), 0);
                            }
                        }
                        w.WriteEndElement();
                    }

                    // Closes sheetData and then worksheet.
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndDocument();
                }
            }
        }

        private static void Cella(XmlWriter w, string ns, int oszlop, int sor, object ertek, int stilus)
        {
            // Null values get no cell element; every written cell carries its own reference, so
            // the gaps are allowed.
            if (ertek == null)
            {
                return;
            }

            w.WriteStartElement("c", ns);
            // For example, column index 2 in row 5 gives the reference "C5".
            w.WriteAttributeString("r", OszlopBetu(oszlop) + sor.ToString(CultureInfo.InvariantCulture));
            if (ertek is DateTime datum)
            {
                // A date is stored as an OLE Automation serial number with style 1, which shows it
                // as a date; the stilus argument is not used here.
                w.WriteAttributeString("s", "1");
                w.WriteElementString("v", ns, datum.ToOADate().ToString(CultureInfo.InvariantCulture));
            }
            else if (ertek is bool logikai)
            {
                // t="b" marks a boolean cell, so its value must be 1 or 0.
                w.WriteAttributeString("t", "b");
                w.WriteElementString("v", ns, logikai ? "1" : "0");
            }
            else if (ertek is decimal || ertek is double || ertek is float || ertek is int || ertek is long || ertek is short || ertek is byte)
            {
                if (stilus != 0) w.WriteAttributeString("s", stilus.ToString(CultureInfo.InvariantCulture));
                // The invariant culture makes the decimal separator a dot, e.g. 1234.5 is written
                // as "1234.5" whatever the user's locale.
                w.WriteElementString("v", ns, Convert.ToString(ertek, CultureInfo.InvariantCulture));
            }
            else
            {
                if (stilus != 0) w.WriteAttributeString("s", stilus.ToString(CultureInfo.InvariantCulture));
                // Inline strings avoid a separate shared-strings part.
                w.WriteAttributeString("t", "inlineStr");
                w.WriteStartElement("is", ns);
                w.WriteStartElement("t", ns);
                // xml:space="preserve" keeps leading and trailing spaces in the text.
                w.WriteAttributeString("xml", "space", null, "preserve");
                string szoveg = ertek.ToString();
                // a kezdő ' az Excel "szövegként tárolandó" jele: a cellába az utána álló szöveg kerül (szövegként)
                w.WriteString(XmlSzoveg(szoveg.StartsWith("'") ? szoveg.Substring(1) : szoveg));
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        /// <summary>
        /// Bijective base 26. For oszlop 27, n starts at 28: (28-1)%26 gives "B", then
        /// n=(28-1)/26=1 gives "A", so the result is "AB". For oszlop 0 the result is "A".
        /// </summary>
        private static string OszlopBetu(int oszlop)
        {
            string betu = "";
            for (int n = oszlop + 1; n > 0; n = (n - 1) / 26)
            {
                betu = (char)('A' + (n - 1) % 26) + betu;
            }
            return betu;
        }

        private static string MunkalapNev(string nev)
        {
            // Removes the characters Excel forbids in sheet names and trims the rest; a name left
            // empty becomes "Munka1", and a longer one is cut to Excel's 31-character limit.
            string tiszta = new string((nev ?? "").Where(c => "[]:*?/\\".IndexOf(c) < 0).ToArray()).Trim();
            if (tiszta == "") tiszta = "Munka1";
            return tiszta.Length > 31 ? tiszta.Substring(0, 31) : tiszta;
        }

        private static string XmlSzoveg(string szoveg)
        {
            // Drops control characters below space except tab, LF and CR, since XML 1.0 does not
            // allow them and the XmlWriter would otherwise throw on them.
            return new string(szoveg.Where(c => c == '\t' || c == '\n' || c == '\r' || c >= ' ').ToArray());
        }

        private static string SecurityElementEscape(string szoveg)
        {
            // Replaces <, >, ", ' and & with XML entities.
            return System.Security.SecurityElement.Escape(szoveg);
        }

        private static void Resz(ZipArchive zip, string nev, string tartalom)
        {
            // Disposing the writer flushes the text and closes the entry stream. In
            // ZipArchiveMode.Create only one entry can be open at a time, so this has to happen
            // before the next entry is created.
            ZipArchiveEntry bejegyzes = zip.CreateEntry(nev);
            using (StreamWriter sw = new StreamWriter(bejegyzes.Open(), new UTF8Encoding(false)))
            {
                sw.Write(tartalom);
            }
        }
    }
}

/*
 * Builds a comma-separated bank transfer batch file from a list of transfer items and writes it to
 * a given folder. The constructor keeps the list. Elkeszit turns each item into one CSV row after
 * two header lines and builds the file name from the current company and payroll date. Ment writes
 * the rows to disk in ISO-8859-2 with CRLF line ends.
 */
using static Ber.Adatbazis;
using static Ber.CustomControls.AtutalasiMegbizasControl;
using ClassExtensions;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Ber
{
    internal class TagoltUtalas
    {
        List<AtutalandoElem> Atutalandok;
        public TagoltUtalas(List<AtutalandoElem> atutalandok)
        {
            Atutalandok = atutalandok;
        }

        /// <summary>
        /// Returns the full path of the file, or an empty string without writing anything when the
        /// list is empty. The source account of the first item is used on every row.
        /// </summary>
        public string Elkeszit(string MentesiUtvonal)
        {
            AtutalandoElem Fizeto = Atutalandok.FirstOrDefault();
            if (Fizeto == null)
                return "";

            string FizetoFormazatlan = Fizeto.FizetoSzamlaszamFormazott.Replace("-", "");

            List<string> sorok = new List<string>();
            sorok.Add("Atutalas ,,,,,,,");
            sorok.Add("Forrásszámla,Célszámla,Kedvezményezett neve,Összeg,Dátum,Közlemény1,Közlemény2,Közlemény3");
            foreach (AtutalandoElem ae in Atutalandok)
            {
                string sor = Segedeszkoz.BankszamlaszamFormazas(FizetoFormazatlan, false) + ",";
                sor += ae.KedvSzamlaszamFormazott.Replace(" ", "") + ",";
                // Text fields are quoted and cut to 32 characters.
                sor += "\"" + ae.Kedvezmenyezett.Left(32) + "\",";
                // The cast drops any fractional part of the amount.
                sor += ((int)ae.Osszeg).ToString() + ",";
                // Falls back to the current payroll date when the item has no order date.
                sor += (ae.MegbizasKelte ?? Globalis.AktualisSzamfejtesiDatum).ToString("yyyy.MM.dd") + ",";
                // The comment is spread over three 32-character fields. A 70-character comment
                // fills them with characters 0–31, 32–63 and 64–69, and anything past 96
                // characters is dropped.
                sor += "\"" + ae.Kozlemeny.Left(32) + "\",";
                if (ae.Kozlemeny.Length > 32)
                    sor += "\"" + ae.Kozlemeny.Substring(32).Left(32) + "\",";
                else
                    sor += "\"\",";
                if (ae.Kozlemeny.Length > 64)
                    sor += "\"" + ae.Kozlemeny.Substring(64).Left(32) + "\",";
                else
                    sor += "\"\"";
                sorok.Add(sor);
            }

            // The name is atutalas_ plus the company id, the cleaned company name and the payroll
            // date as yyyyMMdd. A second run for the same company and date replaces the earlier
            // file, because FileMode.Create overwrites.
            string FileNev = "atutalas_" + Globalis.AktualisVAzon + "_" + Segedeszkoz.CleanFileName(DB.vallalat.VNEV) + "_" + Globalis.AktualisSzamfejtesiDatum.ToString("yyyyMMdd") + ".csv";
            Ment(Path.Combine(MentesiUtvonal, FileNev), sorok);
            return Path.Combine(MentesiUtvonal, FileNev);
        }

        /// <summary>
        /// Errors are shown in a message box instead of being thrown, and the method returns true
        /// in both cases.
        /// </summary>
        private bool Ment(string TeljesFileNev, List<string> sorok)
        {
            try
            {
                if (!File.Exists(TeljesFileNev.GetDirectoryNameEx()))
                    Directory.CreateDirectory(TeljesFileNev.GetDirectoryNameEx());

                using (FileStream sw = new FileStream(TeljesFileNev, FileMode.Create))
                {
                    // Writes in ISO-8859-2 with an explicit CR LF after every row, including the
                    // last one.
                    using (var Writer = new StreamWriter(sw, Encoding.GetEncoding("ISO-8859-2")))
                    {
                        foreach (string sor in sorok)
                        {
                            Writer.Write(sor);
                            Writer.Write('\x0D');
                            Writer.Write('\x0A');
                        }
                    }
                }
            }
            catch
            {
                MsgBox.Hiba("Hiba az elektronikus átutalási állomány előállítása közben!", "Hiba!");
            }
            return true;
        }
    }
}

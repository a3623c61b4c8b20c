/*
 * Shared static helpers for the payroll code: date and period arithmetic, merging history rows
 * into continuous periods, checksum validation of Hungarian identifiers and account numbers,
 * formatting of names, addresses and numbers, hu-HU number parsing, and locating the ANYK
 * installation. Most methods read ambient state rather than arguments: the selected company in
 * Adatbazis.DB.vallalat and the accounting year and month in Globalis, so results follow that
 * selection. The Osszefuz* methods share one pattern: gather dated rows, append the current value
 * ending at HonapVege(12), sort by end date, then fold equal neighbours into one
 * OsszefuzottHistory, with Korabbi capping each end at veg.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Objects;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ber.Konstans;
using ClassExtensions;
using Microsoft.Win32;
using System.Windows.Forms;
using Ber.Properties;
using System.Net.Mail;

namespace Ber
{
    /// <summary>
    /// Static and holding no mutable fields of its own; any state these helpers depend on is read
    /// from Globalis and Adatbazis.DB at call time.
    /// </summary>
    static class Segedeszkoz
    {
        /// <summary>
        /// Logger named after the declaring type, found through reflection so the line needs no
        /// literal type name.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Fixed far-future and far-past dates, readonly so every caller sees the same pair of
        /// bounds.
        /// </summary>
        public static readonly DateTime TavoliJovo = new DateTime(2099, 12, 31);
        public static readonly DateTime RegesregiMult = new DateTime(1900, 1, 1);

        public static bool BenzinkutMentessegAlkalmazottBeallitva(int honap)
        {
            // Entity SQL query over SZAMFEJT rows of the current company (Globalis.AktualisVAzon)
            // for the given month whose BenzinkutKedvErvenyesit flag is set; only the existence of
            // a matching row matters, not the selected column.
            ObjectQuery<DbDataRecord> lekerdezes = new ObjectQuery<DbDataRecord>("SELECT [SZAMFEJT].[SZAMFAZON] FROM [SZAMFEJT] " +
                                        "WHERE [SZAMFEJT].[GyorsVAzon] = @vazon " +
                                        "AND [SZAMFEJT].[IDOSZAK] = @honap " +
                                        "AND [SZAMFEJT].[BenzinkutKedvErvenyesit] = @kedvezmeny", Adatbazis.DB.DbForintBer);
            lekerdezes.Parameters.Add(new ObjectParameter("vazon", Globalis.AktualisVAzon));
            lekerdezes.Parameters.Add(new ObjectParameter("honap", honap));
            lekerdezes.Parameters.Add(new ObjectParameter("kedvezmeny", true));

            if (lekerdezes.Count() > 0)
            {
                // Ha van benzinkútkedvezménye az alkalmazottnak, akkor igaz
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes an MD5 of the whole SQL CE database file to the log as "DBCHECKSUM" + param + ":"
        /// + hex bytes joined by dashes, so two log lines with different param values can be
        /// compared to see whether the file changed in between.
        /// </summary>
        public static void MD5Log(string param)
        {
            // Any failure, such as the file being locked or missing, is swallowed so that logging
            // never interrupts the caller.
            try
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                {
                    using (var stream = File.OpenRead(Globalis.kozoasApplikaciosAdatok.SQLCEDBEleresiUt))
                        log.Info("DBCHECKSUM" + param + ":" + BitConverter.ToString(md5.ComputeHash(stream)));
                }


            }
            catch { }
        }



        /// <summary>
        /// Parses with System.Net.Mail.MailAddress; a null or syntactically invalid string throws
        /// inside the try and yields false.
        /// </summary>
        public static bool JoEmailFormatum(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                // The parsed Address must equal the input exactly, so forms such as a display name
                // with the address in angle brackets parse fine but are rejected here because
                // Address holds only the bare part.
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="dokumentumNev"></param>
        /// <param name="tipus"></param>
        /// <param name="vallalat"></param>
        /// <param name="datum"></param>
        /// <returns></returns>
        public static string CegDatumosString(string dokumentumNev, Szamfejtes.Tipus? tipus = null, VALLAL vallalat = null, DateTime? datum = null)
        {
            // Defaults to the currently selected company; if none is selected either, an empty
            // string is returned and no name is built.
            if (vallalat == null) vallalat = Adatbazis.DB.vallalat;

            if (vallalat == null) return "";

            // Without an explicit date the current accounting date from Globalis is used.
            if (datum == null) datum = Globalis.AktualisSzamfejtesiDatum;

            // Builds "VAzon_document_[type_]companyname_yyyyMMdd". Example: VAzon "7", document
            // "X", type Egyeb, company name "A & B-C." gives "007_X_egyeb_A___B_C_" followed by
            // the eight date digits; TipusCimke already carries its own trailing underscore, so no
            // separator is added after it.
            return VAzonMegjelenitFormara(vallalat.VAzon) + "_" +
                dokumentumNev + "_" + TipusCimke(tipus) + CleanFileName(vallalat.VNEV) + "_" + datum.Value.ToString("yyyyMMdd");
        }

        /// <summary>
        /// The accounting date from Globalis as eight digits, the same date suffix CegDatumosString
        /// uses by default.
        /// </summary>
        public static string DatumosString()
        {
            return Globalis.AktualisSzamfejtesiDatum.ToString("yyyyMMdd");
        }

        /// <summary>
        /// The last two characters of the accounting year string, via this class's Right extension.
        /// </summary>
        public static string SzamfDatumEv
        {
            get { return Globalis.szamfejtesiEv.Right(2); }
        }

        /// <summary>
        /// Same two-digit year, but taken from the year of the current accounting date rather than
        /// from Globalis.szamfejtesiEv.
        /// </summary>
        public static string SzamfDatumEvNapi
        {
            get { return Globalis.AktualisSzamfejtesiDatum.ToString("yyyy").Right(2); }
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="tipus"></param>
        /// <returns></returns>
        public static string TipusCimke(Szamfejtes.Tipus? tipus = null)
        {
            // Returns a file-name prefix with a trailing underscore for three payroll types; null
            // and every other type give an empty string, so callers can concatenate the result
            // unconditionally.
            string result = "";

            if (tipus != null)
            {
                switch (tipus)
                {
                    case Szamfejtes.Tipus.Vallalkozo:
                        result = "vall_";
                        break;
                    case Szamfejtes.Tipus.Egyeb:
                        result = "egyeb_";
                        break;
                    case Szamfejtes.Tipus.Egyszerusitett:
                        result = "efo_";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string IndexeltPostfix(int index)
        {
            // Index 1 gets no suffix, so the first item keeps the plain name and later ones get
            // their number, e.g. 2 gives "2"; 0 and negatives are also written out.
            if (index == 1) return "";
            return index.ToString();
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="nev"></param>
        /// <returns></returns>
        public static string Nev1(string nev)
        {
            // string.Split always returns at least one element, so an empty or all-space name
            // yields "" through the first branch; extra spaces inside produce empty tokens but do
            // not affect the first one.
            string[] nevResz1 = nev.Trim().Split(' ');

            if (nevResz1.Count() > 0) return nevResz1[0];

            return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="nev"></param>
        /// <returns></returns>
        public static string Nev2(string nev)
        {
            // Runs of two or more whitespace characters are collapsed to one space first, so the
            // second token is the second real word; a name of one word yields "".
            string[] nevResz1 = Regex.Replace(nev.Trim(), @"\s{2,}", " ").Split(' ');

            if (nevResz1.Count() > 1) return nevResz1[1];

            return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>        
        /// <param name="nev"></param>
        /// <returns></returns>
        public static string Nev3(string nev)
        {
            // Only runs of three or more whitespace characters are collapsed here, so a double
            // space still splits into an empty part that is counted; fewer than three parts yields
            // "".
            string[] nevResz1 = Regex.Replace(nev.Trim(), @"\s{3,}", " ").Split(' ');

            if (nevResz1.Count() > 2) return nevResz1[2];

            return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="nev"></param>
        /// <returns></returns>
        public static string Utonevek(string nev)
        {
            // Joins every token after the first with single spaces; empty tokens from repeated
            // spaces add only spaces, which the final Trim removes at the ends. Example: "X Y Z"
            // gives "Y Z", a single word gives "".
            string[] nevResz1 = nev.Trim().Split(' ');
            string kimenet = "";
            for (int i = 1; i < nevResz1.Count(); i++)
                kimenet += nevResz1[i] + " ";

            return kimenet.Trim();
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="teljesnev"></param>
        /// <param name="titulus"></param>
        /// <param name="vezeteknev"></param>
        /// <param name="utonevek"></param>
        public static void NevBontas(string teljesnev, ref string titulus, ref string vezeteknev, ref string utonevek)
        {
            // Splits a full name into title, surname and given names. The first word is treated as
            // a title only when the Allando.Titulus lookup finds it; titulus is left untouched
            // otherwise, so the caller's previous value stays.
            string nevResz = Nev1(teljesnev);

            Allando.Titulus titulusok = new Allando.Titulus();

            if (titulusok.KeresSzoveg(nevResz).NotNullOrEmpty())
            {
                titulus = nevResz;
                // Replace removes every occurrence of the title text from the name, not only the
                // leading one; Nev1 and Utonevek trim the leftover leading space. Example: "Dr. X
                // Y Z" gives titulus "Dr.", vezeteknev "X", utonevek "Y Z" when "Dr." is in the
                // list.
                teljesnev = teljesnev.Replace(nevResz, "");
            }

            vezeteknev = Nev1(teljesnev);

            utonevek = Utonevek(teljesnev);
        }

        /// <summary>
        /// One merged period: Kezdet and Veg are inclusive days; Ertek and Kod hold the compared
        /// value and code, ErtekS a text value carried along (the job title in OsszefuzFEOR).
        /// Equality is the default field-by-field struct equality, which List.Remove relies on in
        /// the merge loops.
        /// </summary>
        public struct OsszefuzottHistory
        {
            public string Kod;
            public decimal Ertek;
            public decimal Arany;
            public string ErtekS;
            public DateTime Kezdet;
            public DateTime Veg;
        }

        /// <summary>
        /// Returns weekly working-time periods covering kezdet..veg. Each EMUNKAIDO row ending on
        /// or after kezdet contributes its hours, code and end date; the relation's current values
        /// are appended as the final row.
        /// </summary>
        public static List<OsszefuzottHistory> OsszefuzMunkaido(JOGVISZONY jogviszony, DateTime kezdet, DateTime veg, bool nemKorlatozEvvegere = false)
        {
            List<OsszefuzottHistory> lista = new List<OsszefuzottHistory>();

            List<fq<decimal, string, DateTime>> history = jogviszony.EMUNKAIDO.Where(e => e.MEDDIG >= kezdet)
                                                        .Select(e => new fq<decimal, string, DateTime>(e.HETIMIDO, e.MUNKATR, e.MEDDIG)).ToList();

            if (nemKorlatozEvvegere)
            {
                // With the flag set, the current value runs to veg when veg lies past the end of
                // the accounting year; otherwise it always ends on the last day of December of the
                // accounting year.
                if (veg > HonapVege(12)) history.Add(new fq<decimal, string, DateTime>(jogviszony.HETIMIDO, jogviszony.MUNKATR, veg));
                else history.Add(new fq<decimal, string, DateTime>(jogviszony.HETIMIDO, jogviszony.MUNKATR, HonapVege(12)));
            }
            else history.Add(new fq<decimal, string, DateTime>(jogviszony.HETIMIDO, jogviszony.MUNKATR, HonapVege(12)));

            // Distinct drops identical rows (same hours, code and end) before ordering by end
            // date, so the fold below sees each end date in ascending order.
            history = history.Distinct().OrderBy(e => e.Meddig).ToList();
            DateTime aktualis = kezdet;

            // Seed with value 0 and empty code; a first row equal to this seed takes the extend
            // branch and keeps the seed's default Kezdet.
            OsszefuzottHistory elozo = new OsszefuzottHistory();
            elozo.Ertek = 0;
            elozo.Kod = "";
            foreach (var x in history)
            {
                // A row with the same hours and code as the previous period only pushes that
                // period's end. Example: (40,"A", end of March), (40,"A", end of June), (20,"B",
                // end of December) with kezdet on January 1 and veg on December 31 give two
                // periods: 40/A January 1 to June 30, and 20/B July 1 to December 31.
                if (x.Ertek == elozo.Ertek && x.Kod == elozo.Kod)
                {
                    // The struct is a value copy, so the stored element is removed by equality and
                    // the updated copy re-added; this keeps the merged period last in the list.
                    lista.Remove(elozo);
                    elozo.Veg = Korabbi(x.Meddig, veg);
                    lista.Add(elozo);
                    aktualis = elozo.Veg.AddDays(1);
                }
                else
                {
                    // A changed value opens a period starting the day after the previous end; its
                    // end is capped at veg, and a period starting after veg is tracked as elozo
                    // but not returned.
                    OsszefuzottHistory o = new OsszefuzottHistory();
                    o.Ertek = x.Ertek;
                    o.Kod = x.Kod;
                    o.Kezdet = aktualis;
                    o.Veg = Korabbi(x.Meddig, veg);
                    elozo = o;
                    aktualis = o.Veg.AddDays(1);
                    if (o.Kezdet <= veg) lista.Add(o);
                }
            }
            return lista;
        }

        /// <summary>
        /// Like OsszefuzMunkaido but for the central bank base rate read from the database, with no
        /// appended current value: the stored rows must themselves reach veg for the last period to
        /// be closed at veg.
        /// </summary>
        public static List<OsszefuzottHistory> OsszefuzAlapkamat(DateTime kezdet, DateTime veg)
        {
            List<OsszefuzottHistory> lista = new List<OsszefuzottHistory>();

            var q = Adatbazis.DB.DbForintBer.JegybankiAlapKamat.Where(e => e.Datumig >= kezdet);

            // Rows are materialised before Distinct so the de-duplication and ordering run in
            // memory on the projected pairs.
            List<fr<decimal, DateTime>> history = q.Select(e => new fr<decimal, DateTime>(e.Kamat, e.Datumig)).ToList().Distinct().OrderBy(e => e.Meddig).ToList();
            // .Date drops any time part so period boundaries are whole days.
            DateTime aktualis = kezdet.Date;

            OsszefuzottHistory elozo = new OsszefuzottHistory();
            elozo.Ertek = 0;
            foreach (var x in history)
            {
                if (x.Ertek == elozo.Ertek)
                {
                    lista.Remove(elozo);
                    elozo.Veg = Korabbi(x.Meddig, veg);
                    lista.Add(elozo);
                    aktualis = elozo.Veg.AddDays(1).Date;
                    // Once a row reaches or passes veg the period has been capped and later rows
                    // cannot contribute, so the loop stops.
                    if (x.Meddig >= veg) break;
                    continue;
                }
                else
                {
                    OsszefuzottHistory o = new OsszefuzottHistory();
                    o.Ertek = x.Ertek;
                    o.Kezdet = aktualis;
                    // Here the end is taken as stored and only capped when it reaches veg in the
                    // branch below, which also ends the loop.
                    o.Veg = x.Meddig;
                    elozo = o;
                    aktualis = o.Veg.AddDays(1).Date;

                    if (x.Meddig >= veg)
                    {
                        o.Veg = veg;
                        lista.Add(o); // Ment veg dátumig
                        break;
                    }
                    if (o.Kezdet <= veg) lista.Add(o);
                }
            }
            return lista;
        }

        /// <summary>
        /// Wage periods from EHAVIBER rows ending on or after kezdet, with the current hourly or
        /// monthly wage appended as a row ending on the last day of December of the accounting
        /// year; a missing current wage is treated as 0.
        /// </summary>
        public static List<OsszefuzottHistory> OsszefuzBer(JOGVISZONY jogviszony, DateTime kezdet, DateTime veg, bool Oraber = false)
        {
            List<OsszefuzottHistory> lista = new List<OsszefuzottHistory>();
            List<fr<decimal, DateTime>> history = jogviszony.EHAVIBER.Where(e => e.DATUM >= kezdet).Select(e => new fr<decimal, DateTime>(e.EBER, e.DATUM)).ToList();
            if (Oraber)
                history.Add(new fr<decimal, DateTime>(jogviszony.ORABER ?? 0, HonapVege(12)));
            else
                history.Add(new fr<decimal, DateTime>(jogviszony.HAVIBER ?? 0, HonapVege(12)));

            history = history.Distinct().OrderBy(e => e.Meddig).ToList();
            DateTime aktualis = kezdet;

            OsszefuzottHistory elozo = new OsszefuzottHistory();
            // A leading wage row of 0 matches this seed and extends it rather than opening a
            // period, so the first period returned carries the seed's default Kezdet.
            elozo.Ertek = 0;
            foreach (var x in history)
            {
                // Same fold as OsszefuzMunkaido, comparing the amount only: consecutive rows with
                // an unchanged amount become one period, ends capped at veg, periods starting
                // after veg skipped.
                if (x.Ertek == elozo.Ertek)
                {
                    lista.Remove(elozo);
                    elozo.Veg = Korabbi(x.Meddig, veg);
                    lista.Add(elozo);
                    aktualis = elozo.Veg.AddDays(1);
                }
                else
                {
                    OsszefuzottHistory o = new OsszefuzottHistory();
                    o.Ertek = x.Ertek;
                    o.Kezdet = aktualis;
                    o.Veg = Korabbi(x.Meddig, veg);
                    elozo = o;
                    aktualis = o.Veg.AddDays(1);
                    if (o.Kezdet <= veg) lista.Add(o);
                }
            }
            return lista;
        }

        /// <summary>
        /// Occupation-code periods from EMUNKAKOR rows with a non-empty FEOR code; the job title
        /// travels in ErtekS.
        /// </summary>
        public static List<OsszefuzottHistory> OsszefuzFEOR(JOGVISZONY jogviszony, DateTime kezdet, DateTime veg)
        {
            List<OsszefuzottHistory> lista = new List<OsszefuzottHistory>();
            List<fs<string, DateTime, string>> history = jogviszony.EMUNKAKOR.Where(e => e.MEDDIG >= kezdet && e.FEORSZAM != "").Select(e => new fs<string, DateTime, string>(e.FEORSZAM, e.MEDDIG, e.MUNKAKOR)).ToList();
            // The current code is appended only when one exists (new code, or the old one as
            // fallback), ending at the later of veg and the end of December, so the last period
            // always reaches veg after capping.
            if (AktualisFEOR(jogviszony) != "") history.Add(new fs<string, DateTime, string>(AktualisFEOR(jogviszony), Kesobbi(veg, HonapVege(12)), jogviszony.MUNKAKOR));
            history = history.Distinct().OrderBy(e => e.Meddig).ToList();
            DateTime aktualis = kezdet;

            OsszefuzottHistory elozo = new OsszefuzottHistory();
            elozo.Kod = "";
            foreach (var x in history)
            {
                // Only the code is compared; a title change under the same code extends the period
                // and keeps the title of its first row.
                if (x.Kod == elozo.Kod)
                {
                    lista.Remove(elozo);
                    elozo.Veg = Korabbi(x.Meddig, veg);
                    lista.Add(elozo);
                    aktualis = elozo.Veg.AddDays(1);
                }
                else
                {
                    OsszefuzottHistory o = new OsszefuzottHistory();
                    o.Kod = x.Kod;
                    o.ErtekS = x.ErtekS;
                    o.Kezdet = aktualis;
                    o.Veg = Korabbi(x.Meddig, veg);
                    elozo = o;
                    aktualis = o.Veg.AddDays(1);
                    // Unlike the other Osszefuz methods, a period is kept only when it is
                    // non-empty after capping, i.e. its start is not later than its end.
                    if (o.Kezdet <= o.Veg) lista.Add(o);

                }
            }
            return lista;
        }


        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="vallalat"></param>
        /// <returns></returns>
        public static string EgyeniCegAdoazonosito(VALLAL vallalat)
        {
            // Tax ID of the person behind the main relation of a sole trader or primary producer
            // company; any other company type or no relation gives "".
            JOGVISZONY fojogv = EgyeniCegFoJogviszony(vallalat);
            if (fojogv != null) return fojogv.SZEMELY.ADOAZON;

            return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="sz"></param>
        /// <returns></returns>
        public static string KifizetendoBerfizModSzerint(SZAMFEJT sz)
        {
            string osszeg = "";

            // Cash payment rounds the payable amount to the nearest 5 via Kerekites5Ft (a null
            // amount counts as 0); other payment methods format the stored amount unrounded, and
            // the rounding difference is not used here.
            if (sz.JOGVISZONY.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1)
            {
                decimal kulonbozet;
                osszeg = Kerekites5Ft(sz.KifizetedoOsszeg ?? 0, out kulonbozet).toStringHu();
            }
            else
                osszeg = sz.KifizetedoOsszeg.toStringHu();

            return osszeg;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// Egyéni vállalkozó kiválasztásához
        /// </summary>
        /// <param name="vallalat"></param>
        /// <param name="honap"></param>
        /// <returns></returns>
        public static JOGVISZONY EgyeniCegFoJogviszony(VALLAL vallalat, short honap = 0)
        {
            // Only the two company types checked here have a main relation; for them the
            // Vallalkozo relations of the company in month honap (both bounds) are ordered so the
            // most recent entry date wins. Other types return null.
            if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2 ||
                vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
            {
                return Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Vallalkozo, true, honap, honap, vallalat.VAzon, false)
                    .OrderByDescending(j => j.BELEPES).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="honap"></param>
        /// <returns></returns>
        public static decimal NaptariNapokSzama(int ev, int honap)
        {
            // Day count of a month as the day number of the first of the next month minus one day.
            // Example: month 2 in a leap year gives 29; December rolls into January of the next
            // year and yields 31.
            DateTime sapkapDatum1;
            DateTime sapkapDatum1Honap = new DateTime(ev, honap, 1);
            sapkapDatum1Honap = sapkapDatum1Honap.AddMonths(1);
            sapkapDatum1 = sapkapDatum1Honap.AddDays(-1);
            return sapkapDatum1.Day;
        }

        /// <summary>
        /// Inclusive count between two day numbers: 5 and 9 give 5; a null counts as 0, so two
        /// nulls give 1.
        /// </summary>
        public static decimal NaptariNapokSzama(int? tol, int? ig)
        {
            return (ig ?? 0) - (tol ?? 0) + 1;
        }

        /// <summary>
        /// Inclusive day count between two dates, floored at zero by HaNegativLegyenNulla when the
        /// end precedes the start; time parts make the result fractional.
        /// </summary>
        public static decimal NaptariNapokSzama(DateTime Kezdes, DateTime Befejezes)
        {
            return ((decimal)((Befejezes - Kezdes).TotalDays + 1)).HaNegativLegyenNulla();
        }

        public static decimal NaptariNapokSzama(DateTime? Kezdes, DateTime? Befejezes)
        {
            // A missing bound on either side means no countable days.
            if (Kezdes == null || Befejezes == null) return 0;

            return NaptariNapokSzama(Kezdes.Value, Befejezes.Value);
        }

        public static string KoltseghelyKodbol(string Kod)
        {
            string result = "";
            string KTGKod = Kod;
            // Searches only the currently selected company's cost centres; a code with no match
            // gives "" rather than the bare code.
            KTGHELY ktg = Adatbazis.DB.vallalat.KTGHELY.FirstOrDefault(k => k.Kod == KTGKod);
            if (ktg != null) result = ktg.Kod + " " + ktg.KTGNEV;
            return result;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="datum"></param>
        /// <returns></returns>
        public static decimal? EuroArfolyamDatumon(DateTime datum)
        {
            // Latest rate whose Datumig is on or before the given date; a date earlier than every
            // stored row yields null.
            EUROArfolyam legutolsoArfolyam = Adatbazis.DB.DbForintBer.EUROArfolyam.Where(a => a.Datumig <= datum)
                                                                        .OrderByDescending(a => a.Datumig)
                                                                        .FirstOrDefault();
            if (legutolsoArfolyam != null) return legutolsoArfolyam.Arfolyam;

            return null;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szamlaszam"></param>
        /// <returns></returns>
        public static string[] BankszamlaszamSzetosztas(string szamlaszam)
        {
            // Splits an account number into three 8-character blocks after removing spaces and
            // dashes.
            string[] retvalue = new string[3];
            szamlaszam = szamlaszam.Replace(" ", "");
            szamlaszam = szamlaszam.Replace("-", "");
            // Padding with spaces to 24 characters keeps Substring in range; a 16-digit number
            // gets a third block of eight spaces, and anything past 24 characters is dropped.
            szamlaszam = szamlaszam.PadRight(24);
            retvalue[0] = szamlaszam.Substring(0, 8);
            retvalue[1] = szamlaszam.Substring(8, 8);
            retvalue[2] = szamlaszam.Substring(16, 8);

            return retvalue;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szam"></param>
        /// <returns></returns>
        public static string SzovegesSzam(int szam)
        {
            // Writes a non-negative integer in Hungarian words, group by group: millions,
            // thousands, units, each as hundreds, tens and ones. Example: 2500 gives
            // "kettőezer-ötszáz".
            if (szam == 0) return "nulla";
            string[] egyesek = new String[] { "", "egy", "kettő", "három", "négy", "öt", "hat", "hét", "nyolc", "kilenc" };
            string[] tizesek = new String[] { "", "tizen", "huszon", "harminc", "negyven", "ötven", "hatvan", "hetven", "nyolcvan", "kilencven" };
            string text = "";
            text += egyesek[szam / 100000000 % 10] + ((szam / 100000000 % 10) != 0 ? "száz" : "");
            // Exactly 10 or 20 in a group get their standalone words; any other tens digit uses
            // the prefix form from tizesek, which the ones digit then follows.
            if ((szam / 1000000 % 100) == 10)
                text += "tíz";
            else if ((szam / 1000000 % 100) == 20)
                text += "húsz";
            else
                text += tizesek[szam / 10000000 % 10];

            text += egyesek[szam / 1000000 % 10];
            // "millió" is written when the million group is non-zero; the three tests together
            // amount to that group being non-zero.
            text += ((szam / 1000000 % 10) != 0 || (szam / 1000000 % 100) != 0 || (szam / 1000000 % 1000) != 0) ? "millió" : "";
            // A hyphen separates the millions from a non-zero thousands group.
            if ((szam / 1000 % 1000) != 0 && szam > 1000000) text += "-";
            text += egyesek[szam / 100000 % 10] + ((szam / 100000 % 10) != 0 ? "száz" : "");
            if ((szam / 1000 % 100) == 10)
                text += "tíz";
            else if ((szam / 1000 % 100) == 20)
                text += "húsz";
            else
                text += tizesek[szam / 10000 % 10];

            text += egyesek[szam / 1000 % 10];
            text += ((szam / 1000 % 10) != 0 || (szam / 1000 % 100) != 0 || (szam / 1000 % 1000) != 0) ? "ezer" : "";
            // The hyphen before the units group is only added above 2000, so values from 1001 to
            // 2000 are written as one word.
            if ((szam % 1000) != 0 && szam > 2000) text += "-";
            text += egyesek[szam / 100 % 10] + ((szam / 100 % 10) != 0 ? "száz" : "");
            if ((szam % 100) == 10)
                text += "tíz";
            else if ((szam % 100) == 20)
                text += "húsz";
            else
                text += tizesek[szam / 10 % 10];

            text += egyesek[szam % 10];

            return text;
        }

        /// <summary>
        /// One merged absence: Kezdet and Veg are full dates, the day and hour totals are summed
        /// over merged rows, and NaptariNapokSzama is filled in afterwards from the dates.
        /// </summary>
        public struct OsszefuzottTavollet
        {
            public bool Fizetett;
            public int TAVOKAZ;
            public DateTime Kezdet;
            public DateTime Veg;
            public decimal NaptariNapokSzama;
            public decimal MunkaNapokSzama;
            public decimal MunkaOrakSzama;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="tavolletek"></param>
        /// <returns></returns>
        public static List<OsszefuzottTavollet> TavolletekOsszefuzese(List<SZTAVOL> tavolletek)
        {
            // osszehasonlithato marks whether tav holds an open period that the next row may
            // continue.
            List<OsszefuzottTavollet> osszegyujtottTavollet = new List<OsszefuzottTavollet>();
            bool osszehasonlithato = false;
            OsszefuzottTavollet tav = new OsszefuzottTavollet();

            // Rows are walked in period-month then start-day order so that adjacent pieces of one
            // absence follow each other.
            var query = tavolletek.OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t => t.TOL);
            foreach (var row in query)
            {
                // Ha még véletlenül nincsen kezdő dátum, akkor vége
                if (row.TOL == 0) continue;

                int TavKazIgenNem = row.TAVOKAZ;

                if (osszehasonlithato)
                {
                    if (tav.TAVOKAZ == TavKazIgenNem)
                    {
                        // The row continues the open period only if it has the same absence code
                        // and starts exactly one day after the period's end, across month
                        // boundaries too. Example: code X on days 25–31 of month 3 and days 1–5 of
                        // month 4 become one absence of 12 calendar days.
                        if (tav.Veg.AddDays(1) == new DateTime(Globalis.SzamfejtesiEvInt, (int)row.SZAMFEJT.IDOSZAK, row.TOL ?? 0))
                        {
                            OsszefuzottTavollet folytatas = new OsszefuzottTavollet();
                            folytatas.Fizetett = row.FIZETETT ?? false;
                            folytatas.Veg = new DateTime(Globalis.SzamfejtesiEvInt, (int)row.SZAMFEJT.IDOSZAK, row.IG ?? 1);
                            folytatas.Kezdet = tav.Kezdet;
                            // Manual day and hour counts override the computed ones row by row;
                            // the paid flag and end come from the latest row.
                            folytatas.MunkaNapokSzama = tav.MunkaNapokSzama + (row.KeziNapokSzama ?? row.NapokSzama);
                            folytatas.MunkaOrakSzama = tav.MunkaOrakSzama + (row.KeziOrakSzama ?? row.OrakSzama ?? 0);
                            folytatas.TAVOKAZ = tav.TAVOKAZ;
                            tav = folytatas;
                            continue;
                        }
                    }

                    // Any row that does not continue the open period closes it; the block below
                    // then opens a new period from this row.
                    osszegyujtottTavollet.Add(tav);
                    tav = new OsszefuzottTavollet();
                    osszehasonlithato = false;
                }

                if (!osszehasonlithato)
                {
                    tav.Fizetett = row.FIZETETT ?? false;
                    tav.Veg = new DateTime(Globalis.SzamfejtesiEvInt, (int)row.SZAMFEJT.IDOSZAK, row.IG ?? 1);
                    tav.Kezdet = new DateTime(Globalis.SzamfejtesiEvInt, (int)row.SZAMFEJT.IDOSZAK, row.TOL ?? 1);
                    tav.MunkaNapokSzama = row.KeziNapokSzama ?? row.NapokSzama;
                    tav.MunkaOrakSzama = (row.KeziOrakSzama ?? row.OrakSzama) ?? 0;
                    tav.TAVOKAZ = TavKazIgenNem;
                    osszehasonlithato = true;
                }
            }
            // The last open period has no following row to close it, so it is added here.
            if (osszehasonlithato)
            {
                osszegyujtottTavollet.Add(tav);
            }

            // Naptári nap beállítás
            for (int i = 0; i < osszegyujtottTavollet.Count; i++)
            {
                OsszefuzottTavollet ideigTavoll = osszegyujtottTavollet[i];
                // Calendar days are counted inclusively from the merged full dates.
                ideigTavoll.NaptariNapokSzama = (int)((osszegyujtottTavollet[i].Veg - osszegyujtottTavollet[i].Kezdet).TotalDays + 1);
                osszegyujtottTavollet[i] = ideigTavoll;
            }
            return osszegyujtottTavollet; //full dátummal
        }

        /// <summary>
        /// A reference type, unlike the structs above, so the merge loop below replaces it with new
        /// instances instead of editing one held in the list.
        /// </summary>
        public class OsszefuzottElozoeviTavollet
        {
            public DateTime DatumTol;
            public DateTime DatumIg;
        }

        public static List<OsszefuzottElozoeviTavollet> ElozoeviNemFizetettTavolletekOsszefuzese(List<ElozoTavollet> tavolletek)
        {
            List<OsszefuzottElozoeviTavollet> osszegyujtottTavollet = new List<OsszefuzottElozoeviTavollet>();

            // Only unpaid absence types are merged, ordered by start date.
            var query = tavolletek.Where(t => t.TAVOK.FIZETETT == false).OrderBy(t => t.DatumTol);
            bool osszehasonlithato = false;
            var allapot = new OsszefuzottElozoeviTavollet();

            foreach (var row in query)
            {
                if (osszehasonlithato)
                {
                    // Merging needs exact adjacency: a row starting the day after the current end
                    // extends it; overlapping or gapped rows start a new entry.
                    if (allapot.DatumIg.AddDays(1) == row.DatumTol)
                    {
                        allapot = new OsszefuzottElozoeviTavollet { DatumIg = row.DatumIg, DatumTol = allapot.DatumTol };
                    }
                    else
                    {
                        osszegyujtottTavollet.Add(allapot);
                        allapot = new OsszefuzottElozoeviTavollet();
                        osszehasonlithato = false;
                    }
                }

                if (!osszehasonlithato)
                {
                    allapot.DatumTol = row.DatumTol;
                    allapot.DatumIg = row.DatumIg;
                    osszehasonlithato = true;
                }
            }

            if (osszehasonlithato)
            {
                osszegyujtottTavollet.Add(allapot);
            }

            return osszegyujtottTavollet; //full dátummal
        }

        /// <summary>
        /// A calendar quarter with its first and last day; NegyedevUtolsoHonapja tells whether the
        /// base month is the quarter's third month.
        /// </summary>
        public struct NegyedEv
        {
            public int Ev;
            public int Negyed;
            public DateTime Kezdet;
            public DateTime Veg;
            public bool NegyedevUtolsoHonapja;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="VisszaSzamol"></param>
        /// <param name="AlapDatum"></param>
        /// <param name="CegVegeSzamit">Ha szerepel a CEGVEGE kezdő/záró háromhónap között, akkor 
        /// az lesz a záró</param>
        /// <returns></returns>
        public static NegyedEv NegyedEvKiszamol(int VisszaSzamol = 0, DateTime? AlapDatum = null, bool CegVegeSzamit = false)
        {
            // Base date is the given date or the first of the current accounting month, moved by
            // whole quarters; negative VisszaSzamol goes back.
            DateTime alapdatum1 = (AlapDatum ?? new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt, 1)).AddMonths(VisszaSzamol * 3);
            NegyedEv alapdatum2 = new NegyedEv();
            alapdatum2.Ev = alapdatum1.Year;
            // Quarter number from the month, using decimal division then truncation. Example:
            // month 5 gives (4/3) = 1.33 → 1, plus 1 = quarter 2, spanning April 1 to June 30, and
            // 5 % 3 != 0 so it is not the last month.
            alapdatum2.Negyed = (int)((alapdatum1.Month - 1M) / 3) + 1;
            alapdatum2.Kezdet = new DateTime(alapdatum2.Ev, (alapdatum2.Negyed - 1) * 3 + 1, 1);
            alapdatum2.Veg = new DateTime(alapdatum2.Ev, alapdatum2.Negyed * 3, DateTime.DaysInMonth(alapdatum2.Ev, alapdatum2.Negyed * 3));

            alapdatum2.NegyedevUtolsoHonapja = alapdatum1.Month % 3 == 0;

            if (CegVegeSzamit)
            {
                // When the company's end date falls inside the quarter, it becomes the quarter
                // end, and the base month containing that date counts as the last month.
                if (Adatbazis.DB.vallalat.CEGVEGE != null && Adatbazis.DB.vallalat.CEGVEGE.Value.In(alapdatum2.Kezdet, alapdatum2.Veg))
                {
                    alapdatum2.Veg = Adatbazis.DB.vallalat.CEGVEGE.Value;

                    if (alapdatum1.Month == Adatbazis.DB.vallalat.CEGVEGE.Value.Month) alapdatum2.NegyedevUtolsoHonapja = true;
                }
            }

            return alapdatum2;
        }

        /// <summary>
        /// Returns the first ANYK folder that exists: the hidden home folder, the plain home
        /// folder, then the configured location; "" if none exists. With csakBinKonyvtar the
        /// "import" subfolder is not appended.
        /// </summary>
        public static string ANYKPath(bool csakBinKonyvtar = false)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile).ToString() + @"\.abevjava" + (csakBinKonyvtar ? "" : @"\import");
            if (Directory.Exists(path)) return path;
            path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile).ToString() + @"\abevjava" + (csakBinKonyvtar ? "" : @"\import");
            if (Directory.Exists(path)) return path;
            // The configured location is concatenated with "import" without inserting a separator.
            path = Globalis.kozoasApplikaciosAdatok.ANYKHelye + (csakBinKonyvtar ? "" : @"import");
            if (Directory.Exists(path)) return path;
            return "";
        }

        /// <summary>
        /// Sets Globalis.ANYKHelye by trying, in order: the configured folder, three registry
        /// command keys, the .enyk settings files in the home ANYK folder, and finally the
        /// configured folder again; the first candidate that contains abevjava_start.bat wins.
        /// </summary>
        public static void ANYKHelymeghatarozas()
        {
            try
            {
                if (System.IO.File.Exists(Globalis.kozoasApplikaciosAdatok.ANYKHelye + @"\abevjava_start.bat"))
                {
                    // GetFullPath normalises the configured path and the added backslash
                    // guarantees a trailing separator.
                    Globalis.ANYKHelye = Path.GetFullPath(Globalis.kozoasApplikaciosAdatok.ANYKHelye + @"\");
                    return;
                }

                // Each registry helper sets Globalis.ANYKHelye itself when it succeeds.
                if (HelyARegistrybol(@"SOFTWARE\Classes\anyk_xkr\Shell\Open\Command\")) return;

                if (HelyARegistrybol(@"SOFTWARE\Classes\anyk_xcz\Shell\Open\Command\")) return;

                if (HelyARegistrybol(@"KEY_CLASSES_ROOT\Applications\abevjava_start.bat\Shell\Open\Command\")) return;

                if (HelyAzANYKINIbol(ANYKPath(true)))
                {
                    return;
                }


                // No candidate confirmed the start script, so the configured folder is used
                // anyway.
                Globalis.ANYKHelye = Path.GetFullPath(Globalis.kozoasApplikaciosAdatok.ANYKHelye + @"\");

            }
            catch
            {
                // On any exception the configured value is stored as is, without normalisation.
                Globalis.ANYKHelye = Globalis.kozoasApplikaciosAdatok.ANYKHelye;
            }
        }

        /// <summary>
        ///  "prop.usr.root=xxxxxx" sor keresése az fájlban, és az első csak a főkonyvtáréra levágása
        /// </summary>
        /// <param name="hely"></param>
        /// <returns></returns>
        private static bool HelyAzANYKINIbol(string hely)
        {
            try
            {
                string fohely = "";
                // Every .enyk file is scanned and each one's first "prop.usr.root=" line
                // overwrites fohely, so the last file with such a line decides.
                foreach (string fajl in System.IO.Directory.GetFiles(hely, "*.enyk"))
                {
                    foreach (string sor in System.IO.File.ReadLines(fajl))
                    {
                        if (sor.IndexOf(@"prop.usr.root=") == 0)
                        {
                            fohely = sor.Replace(@"prop.usr.root=", "") + @"\";
                            break;
                        }
                    }
                }

                // If no line matched, fohely is empty and the check runs against the bare file
                // name relative to the working directory. A missing folder throws in GetFiles and
                // ends in false.
                if (System.IO.File.Exists(Path.Combine(fohely, "abevjava_start.bat")))
                {
                    Globalis.ANYKHelye = fohely;
                    log.Info("ANYK helye: ANKY INI, " + fohely);
                    return true;
                }
            }
            catch { }


            return false;
        }

        private static bool HelyARegistrybol(string kulcs)
        {
            try
            {
                string reghely = "";
                // A missing key makes OpenSubKey return null, the call on it throws, and the catch
                // turns that into false.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(kulcs))
                {
                    if (key.GetValue("") != null) reghely = key.GetValue("").ToString();
                }
                // The key's default value is a command line; cutting at its last backslash and
                // removing quotes leaves the folder. Example: "\"D:\dir\abevjava_start.bat\"
                // \"%1\"" becomes D:\dir\ with the backslash re-added.
                reghely = reghely.Left(reghely.LastIndexOf('\\'));
                reghely = reghely.Replace("\"", "") + @"\";
                if (System.IO.File.Exists(reghely + "abevjava_start.bat"))
                {
                    Globalis.ANYKHelye = reghely;
                    log.Info("ANYK helye: " + kulcs + "," + reghely);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// Kerekítő funkció
        /// </summary>
        /// <param name="osszeg"></param>
        /// <param name="kulonbozet"></param>
        /// <returns></returns>
        public static decimal Kerekites5Ft(decimal osszeg, out decimal kulonbozet)
        {
            // Rounds to the nearest multiple of 5 and reports the adjustment in kulonbozet.
            // Example: 1237 gives 1235 and -2, 1238 gives 1240 and +2, 1237.5 gives 1240 and +2.5.
            decimal probaSzamolas = 0;
            decimal retValue = 0;

            probaSzamolas = osszeg % 5;
            // C# % keeps the dividend's sign, so a negative amount has a remainder of zero or
            // below, always takes this branch and moves toward zero: -8 gives -5.
            if (probaSzamolas <= 2)
                retValue = osszeg - probaSzamolas;
            else
                retValue = osszeg + (5 - probaSzamolas);

            kulonbozet = retValue - osszeg;

            return retValue;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="j"></param>
        /// <returns></returns>
        public static string AktualisFEOR(JOGVISZONY j)
        {
            // The newer FEOR code takes precedence; the old one is the fallback when the new one
            // is empty.
            if (j.FEORSZAM != "")
                return j.FEORSZAM;

            return j.FEORREGI;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="j"></param>
        /// <returns></returns>
        public static string AktualisFEORMegnevezes(JOGVISZONY j)
        {
            // Looks up the new code in the current list first, then the old code in the older
            // list; "" when neither matches.
            FEOR findek08 = CSVReader.FEOR.FirstOrDefault(f => f.FEORSZAM == j.FEORSZAM);

            if (findek08 != null)
                return findek08.FEORNEV;

            FEOR93 findek93 = CSVReader.FEOR93.FirstOrDefault(f => f.FEORSZAM == j.FEORREGI);

            if (findek93 != null)
                return findek93.FEORNEV;

            return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szam"></param>
        /// <param name="Csak08"></param>
        /// <returns></returns>
        public static string FEORMegnevezes(string szam, bool Csak08 = false)
        {
            FEOR findek08 = CSVReader.FEOR.FirstOrDefault(f => f.FEORSZAM == szam);
            if (findek08 != null)
                return findek08.FEORNEV;

            // With Csak08 set, a code found only in the older list gives "".
            if (!Csak08)
            {
                FEOR93 findek93 = CSVReader.FEOR93.FirstOrDefault(f => f.FEORSZAM == szam);
                if (findek93 != null)
                    return findek93.FEORNEV;
            }
            return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szam"></param>
        /// <returns></returns>
        public static string JogvKodMegnevezes(string szam)
        {
            // Returns the description of a legal-relation code from the CSV table, or "" when
            // unknown.
            JOGCIM findek = CSVReader.JOGCIM.FirstOrDefault(j => j.JOGCIMAZON == szam);
            if (findek != null)
                return findek.JOGCIMMEGN;
            return "";
        }

        /// <summary>
        /// Selects which stored name of a person is assembled by the TeljesNev overloads.
        /// </summary>
        public enum NevTipus { Mostani, Szuletesi, Anyja, Elozo }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="sz"></param>
        /// <param name="tipus">Mostani=0, Szuletesi=1, Anyja=2</param>
        /// <returns></returns>
        public static string TeljesNev(this SZEMELY sz, NevTipus tipus = NevTipus.Mostani)
        {
            string res = "";
            if (sz == null) return res;

            // Current name with optional title, then previous (E*), birth (L*) or mother's (A*)
            // name; an empty title adds no leading space, and Trim removes spaces left by empty
            // parts.
            if (tipus == NevTipus.Mostani)
            {
                res = (sz.TITULUS == "" ? "" : sz.TITULUS + " ")
                        + sz.VEZNEV + " " + sz.UTONEV;
            }
            if (tipus == NevTipus.Elozo)
            {
                res = (sz.ETITULUS == "" ? "" : sz.ETITULUS + " ")
                        + sz.EVEZNEV + " " + sz.EUTONEV;
            }
            else if (tipus == NevTipus.Szuletesi)
            {
                res = sz.LVEZNEV + " " + sz.LUTONEV;
            }
            else if (tipus == NevTipus.Anyja)
            {
                res = sz.AVEZNEV + " " + sz.AUTONEV;
            }

            return res.Trim();
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="sz"></param>
        /// <returns></returns>
        public static string TeljesNev(SZAMFEJT sz)
        {
            // Uses the name snapshot stored on the payroll record; unlike the SZEMELY overload the
            // result is not trimmed.
            if (sz == null) return "";

            string res = (sz.NevTitulus == "" ? "" : sz.NevTitulus + " ")
                    + sz.NevVezeteknev + " " + sz.NevUtonev;

            return res;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public static string TeljesNevEltarott(ELTARTOTT el, NevTipus tipus = NevTipus.Mostani)
        {
            if (el == null) return "";

            string res = "";

            // Dependants store one name for both current and birth name; the previous-name option
            // yields "".
            if (tipus == NevTipus.Mostani || tipus == NevTipus.Szuletesi)
            {
                res = el.VNEV + " " + el.KNEV;
            }
            else if (tipus == NevTipus.Anyja)
            {
                // The second given name of the mother is appended only when present.
                res = el.ACSNEV + " " + el.AUTONEV1 + (el.AUTONEV2 == "" ? "" : " " + el.AUTONEV2);
            }

            return res.Trim();
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string TeljesCim(this VALLAL v)
        {
            if (v == null) return "";

            // Layout: "postcode town, street type number[/building][ staircase][ floor][/door]".
            // Example: floor "2", door "5" give "... 2/5"; an empty floor with door "5" gives "...
            // 5".
            string res = (v.IRSZAM + " " + v.HELYSEG + ", "
                    + v.UTCA + " " + v.KOZTER + " " + v.HAZSZAM + (v.EPULET == "" ? "" : "/" + v.EPULET)
                    + (v.LEPCSO == "" ? "" : " " + v.LEPCSO)
                    + (v.EMELET == "" ? "" : " " + v.EMELET) + (v.EMELET != "" && v.AJTO != "" ? "/" : "") + (v.EMELET == "" && v.AJTO != "" ? " " : "")
                     + (v.AJTO == "" ? "" : v.AJTO)).Trim();
            return res;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static string TeljesCim(NemMaganszemely m)
        {
            if (m == null) return "";

            // Same layout as the company address, built from the fields of a non-person party.
            string res = (m.Iranyitoszam + " " + m.Helyseg + ", "
                    + m.KozteruletNeve + " " + m.KozteruletJellege + " " + m.Hazszam + (m.Epulet == "" ? "" : "/" + m.Epulet)
                    + (m.Lepcsohaz == "" ? "" : " " + m.Lepcsohaz)
                    + (m.Emelet == "" ? "" : " " + m.Emelet) + (m.Emelet != "" && m.Ajto != "" ? "/" : "") + (m.Emelet == "" && m.Ajto != "" ? " " : "")
                     + (m.Ajto == "" ? "" : m.Ajto)).Trim();
            return res;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string TeljesLevCim(VALLAL v)
        {
            if (v == null) return "";

            // Same layout as TeljesCim for the company, using the company's mailing-address
            // fields.
            string res = (v.LIRSZAM + " " + v.LHELYSEG + ", "
            + v.LUTCA + " " + v.LKOZTER + " " + v.LHAZSZAM + (v.LEPULET == "" ? "" : "/" + v.LEPULET)
            + (v.LLEPCSO == "" ? "" : " " + v.LLEPCSO)
            + (v.LEMELET == "" ? "" : " " + v.LEMELET) + (v.LEMELET != "" && v.LAJTO != "" ? "/" : "") + (v.LEMELET == "" && v.LAJTO != "" ? " " : "")
            + (v.LAJTO == "" ? "" : v.LAJTO)).Trim();
            return res;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="sz"></param>
        /// <returns></returns>
        public static string TeljesCim(this SZEMELY sz)
        {
            if (sz == null) return "";

            // A person's home address in the same order; Trim removes spaces left at the ends by
            // empty parts.
            string res = (sz.IRSZAM + " " + sz.HELYSEG + ", "
                    + sz.KOZTNEV + " " + sz.KOZTER + " " + sz.HAZSZAM + (sz.EPULET == "" ? "" : "/" + sz.EPULET)
                    + (sz.LEPCSO == "" ? "" : " " + sz.LEPCSO)
                    + (sz.EMELET == "" ? " " : " " + sz.EMELET) + (sz.EMELET != "" && sz.AJTO != "" ? "/" : "") + (sz.EMELET == "" && sz.AJTO != "" ? " " : "")
                     + (sz.AJTO == "" ? "" : sz.AJTO)).Trim();
            return res;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public static string TeljesCimEltartott(ELTARTOTT el)
        {
            if (el == null) return "";

            // Dependant's address in the same layout as the person's address.
            string res = (el.IRSZAM + " " + el.HELYSEG + ", "
                    + el.KOZTJEL + " " + el.KOZTER + " " + el.HAZSZAM + (el.EPULET == "" ? "" : "/" + el.EPULET)
                    + (el.LEPCSO == "" ? "" : " " + el.LEPCSO)
                    + (el.EMELET == "" ? " " : " " + el.EMELET) + (el.EMELET != "" && el.AJTO != "" ? "/" : "") + (el.EMELET == "" && el.AJTO != "" ? " " : "")
                     + (el.AJTO == "" ? "" : el.AJTO)).Trim();
            return res;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="sz"></param>
        /// <returns></returns>
        public static string TeljesLevCim(SZEMELY sz)
        {
            if (sz == null) return "";

            // The separate mailing address is used only when LEVVAN is true; false or null falls
            // back to the home address.
            if (sz.LEVVAN == true)
            {
                string res = (sz.LIRSZAM + " " + sz.LHELYSEG + ", "
                    + sz.LKOZTNEV + " " + sz.LKOZTER + " " + sz.LHAZSZAM + (sz.LEPULET == "" ? "" : "/" + sz.LEPULET)
                    + (sz.LLEPCSO == "" ? "" : " " + sz.LLEPCSO)
                    + (sz.LEMELET == "" ? " " : " " + sz.LEMELET) + (sz.LEMELET != "" && sz.LAJTO != "" ? "/" : "") + (sz.LEMELET == "" && sz.LAJTO != "" ? " " : "")
                     + (sz.LAJTO == "" ? "" : sz.LAJTO)).Trim();
                return res;
            }
            else return TeljesCim(sz);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="TAJ"></param>
        /// <returns></returns>
        public static string TAJFormazas(this string TAJ)
        {
            // Strings shorter than 9 characters are returned unchanged; otherwise the first nine
            // are grouped by three, e.g. "123456788" gives "123 456 788", and further characters
            // are dropped.
            if (TAJ.Length < 9) return TAJ;
            return TAJ.Substring(0, 3) + " " + TAJ.Substring(3, 3) + " " + TAJ.Substring(6, 3);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="Bankszamlaszam"></param>
        /// <returns></returns>
        public static string BankszamlaszamFormazasEBank(string Bankszamlaszam, bool KellNullaVegere = true)
        {
            string result = "";

            if (Bankszamlaszam != null)
            {
                result = Bankszamlaszam.Replace("-", "");
                // Dashes are removed; when the trailing zeros are not wanted, a 24-digit number
                // whose last block is all zeros is cut to 16 digits. Null gives "".
                if (!KellNullaVegere && result.Length == 24 && result.Right(8) == "00000000") result = result.Left(16);
            }

            return result;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="Bankszamlaszam"></param>
        /// <returns></returns>
        public static string BankszamlaszamFormazas(this string Bankszamlaszam, bool NullavalFeltolt = false)
        {
            string result = "";

            if (Bankszamlaszam != null)
            {
                // Expects digits without dashes: 16 gives "8-8", optionally padded with a zero
                // block, 24 gives "8-8-8", and any other length or null gives "".
                if (Bankszamlaszam.Length == 16)
                {
                    if (NullavalFeltolt)
                        result = Bankszamlaszam.Left(8) + "-" + Bankszamlaszam.Right(8) + "-00000000";
                    else
                        result = Bankszamlaszam.Left(8) + "-" + Bankszamlaszam.Right(8);
                }
                else if (Bankszamlaszam.Length == 24)
                {
                    result = Bankszamlaszam.Left(8) + "-" + Bankszamlaszam.Substring(8, 8) + "-" + Bankszamlaszam.Right(8);
                }
            }
            return result;
        }

        /// <summary>
        ///  Átfedés esetén true-t ad vissza, gyakorlatban valós idejű időszakok között (DATE mezők)
        /// </summary>
        /// <param name="elsoKezdet"></param>
        /// <param name="elsoVeg"></param>
        /// <param name="masodikKezdet"></param>
        /// <param name="masodikVeg"></param>
        /// <returns></returns>
        public static bool VanAtfedesazIdoszakokKozott(DateTime? elsoKezdet, DateTime? elsoVeg, DateTime? masodikKezdet, DateTime? masodikVeg)
        {
            // A missing bound is open-ended: null starts at DateTime.MinValue and null ends at
            // DateTime.MaxValue.
            elsoKezdet = elsoKezdet ?? DateTime.MinValue;
            elsoVeg = elsoVeg ?? DateTime.MaxValue;
            masodikKezdet = masodikKezdet ?? DateTime.MinValue;
            masodikVeg = masodikVeg ?? DateTime.MaxValue;

            // An inverted interval never overlaps anything.
            if (elsoKezdet > elsoVeg) return false;
            if (masodikKezdet > masodikVeg) return false;

            // Closed intervals: touching end points count as overlap. Example: days 1–10 and 10–20
            // overlap, 1–10 and 11–20 do not.
            if (masodikVeg < elsoKezdet) return false;
            if (masodikKezdet > elsoVeg) return false;

            return true;
        }

        /// <summary>
        /// Átfedés esetén true-t ad vissza, gyakorlatban egész tartományok esetére
        /// (nulltól 31-ig, de csak egész hónapban, év mindegy)
        /// </summary>
        /// <param name="elsoKezdet"></param>
        /// <param name="elsoVeg"></param>
        /// <param name="masodikKezdet"></param>
        /// <param name="masodikVeg"></param>
        /// <returns></returns>
        public static bool VanAtfedesaNapokKozott(int? elsoKezdet, int? elsoVeg, int? masodikKezdet, int? masodikVeg)
        {
            // Same test on day numbers, with missing bounds defaulting to 0 and 31 so they cover
            // any day of a month.
            elsoKezdet = elsoKezdet ?? 0;
            elsoVeg = elsoVeg ?? 31;
            masodikKezdet = masodikKezdet ?? 0;
            masodikVeg = masodikVeg ?? 31;

            if (elsoKezdet > elsoVeg) return false;
            if (masodikKezdet > masodikVeg) return false;

            if (masodikVeg < elsoKezdet) return false;
            if (masodikKezdet > elsoVeg) return false;

            return true;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szuletes"></param>
        /// <param name="bazis">Múltban vizsgálat esetére</param>
        /// <returns></returns>
        public static bool ElerteEaNyugdijKorhatart(DateTime szuletes, DateTime bazis)
        {
            bool ElerteEaNyugdijKorhatart = false;
            // Completed years (begun years minus one) and the day number within the current year
            // of age. Example: 63 years and 200 days after birth give 63 and 201.
            int evElottiSzamitas = MegkezdettEvKulonbseg(szuletes, bazis) - 1;
            int naptariNap = (int)((bazis - szuletes.AddYears(evElottiSzamitas)).TotalDays + 1);

            // The threshold depends on birth year: 1957 or later needs 65 full years, 1955 needs
            // 64, 1953 needs 63, earlier than 1952 needs 62.
            if (szuletes.Year >= 1957)
            {
                if (evElottiSzamitas >= 65) ElerteEaNyugdijKorhatart = true;
            }
            else if (szuletes.Year == 1956)
            {
                if (evElottiSzamitas >= 65) ElerteEaNyugdijKorhatart = true;
                // The 1956, 1954 and 1952 cohorts also qualify one year earlier once at least 183
                // days of the following year of age have passed. Example: born 1954, 63 years and
                // 200 days gives naptariNap 201 and true.
                if (evElottiSzamitas == 64 && naptariNap >= 183) ElerteEaNyugdijKorhatart = true;
            }
            else if (szuletes.Year == 1955)
            {
                if (evElottiSzamitas >= 64) ElerteEaNyugdijKorhatart = true;

            }
            else if (szuletes.Year == 1954)
            {
                if (evElottiSzamitas >= 64) ElerteEaNyugdijKorhatart = true;
                if (evElottiSzamitas == 63 && naptariNap >= 183) ElerteEaNyugdijKorhatart = true;
            }
            else if (szuletes.Year == 1953)
            {
                if (evElottiSzamitas >= 63) ElerteEaNyugdijKorhatart = true;
            }
            else if (szuletes.Year == 1952)
            {
                if (evElottiSzamitas >= 63) ElerteEaNyugdijKorhatart = true;
                if (evElottiSzamitas == 62 && naptariNap >= 183) ElerteEaNyugdijKorhatart = true;
            }
            else
            {
                if (evElottiSzamitas >= 62) ElerteEaNyugdijKorhatart = true;
            }

            return ElerteEaNyugdijKorhatart;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szulido"></param>
        /// <param name="datum"></param>
        /// <returns></returns>
        public static int MegkezdettEvKulonbseg(DateTime szulido, DateTime datum)
        {
            int m = 0;
            // Counts begun years of age: a date on or before the birth gives 0.
            if (datum <= szulido) return 0;
            int evkulonbseg = datum.Year - szulido.Year;
            // On 29 February of a leap year, with a birth year that has no such day, the date
            // moves to 28 February so the birth-year date below can be built.
            if (DateTime.IsLeapYear(datum.Year) && !DateTime.IsLeapYear(szulido.Year) && datum.Month == 2 && datum.Day == 29) datum = datum.AddDays(-1);
            // The birthday is compared inside the birth year. Example: born May 10, checked on May
            // 10 forty years later: 40 + 1 = 41 begun years; on May 9 it is 40.
            if ((new DateTime(szulido.Year, datum.Month, datum.Day)) >= szulido)
                m = evkulonbseg + 1;
            else m = evkulonbseg;

            return m;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <returns></returns>
        public static int UtolsoLezartHonap()
        {
            // Closed month of the selected company; no company or no stored value both give 0,
            // meaning no month is closed.
            if (Adatbazis.DB.vallalat != null)
            {
                short? retval = Adatbazis.DB.vallalat.LEZARTHO;
                if (retval == null) return 0;
                return (int)retval;
            }
            return 0;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="Honap"></param>
        /// <returns></returns>
        public static bool LezartHonap(int Honap = 0)
        {
            // 0 stands for the current accounting month; a month counts as closed when it is not
            // later than the last closed one.
            if (Honap == 0) Honap = Globalis.AktualisHonapInt;

            if (UtolsoLezartHonap() >= Honap) return true;

            return false;
        }

        /// <summary>
        /// Csak aktuális, kiválasztott hónapra számolja ki
        /// </summary>
        internal static int AktualisHonapMaxNap
        {
            get
            {
                // Day count of the current accounting month, built the same way as
                // NaptariNapokSzama(ev, honap); month 0 means no month is selected and gives -1.
                if (Globalis.AktualisHonapInt != 0)
                {
                    DateTime sapkapDatum1;
                    DateTime sapkapDatum1Honap = new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt, 1);
                    sapkapDatum1Honap = sapkapDatum1Honap.AddMonths(1);
                    sapkapDatum1 = sapkapDatum1Honap.AddDays(-1);
                    return sapkapDatum1.Day;
                }
                return -1;
            }
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="honap"></param>
        /// <param name="ev"></param>
        /// <returns></returns>
        public static DateTime HonapEleje(int? honap = null, int? ev = null)
        {
            // Each missing argument is taken from the accounting year and current month, so
            // HonapEleje(1) is January 1 of the accounting year.
            return new DateTime(ev ?? Globalis.SzamfejtesiEvInt, honap ?? Globalis.AktualisHonapInt, 1);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="datum"></param>
        /// <returns></returns>
        public static DateTime? HonapEleje(DateTime? datum)
        {
            // Null passes through; any other date is moved to the first of its month, dropping the
            // time part.
            if (datum == null) return null;

            return new DateTime(datum.Value.Year, datum.Value.Month, 1);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="honap"></param>
        /// <returns></returns>
        public static DateTime HonapVege(int? honap = null, int? ev = null)
        {
            // Same defaults as HonapEleje; HonapVege(12) is therefore the last day of the
            // accounting year, the end other methods here use for current values.
            return new DateTime(ev ?? Globalis.SzamfejtesiEvInt, honap ?? Globalis.AktualisHonapInt, DateTime.DaysInMonth(ev ?? Globalis.SzamfejtesiEvInt, honap ?? Globalis.AktualisHonapInt));
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="GyermekSzam"></param>
        /// <returns></returns>
        public static decimal SZJAGyermekKedvezmeny(int GyermekSzam)
        {
            // Table by child count: 0 or fewer gives 0, one child 66670, two 133330, three or more
            // 220000.
            if (GyermekSzam < 1) return 0;
            if (GyermekSzam < 2) return 66670;
            if (GyermekSzam < 3) return 133330;
            return 220000;
        }

        public static decimal toDecimal(this string ertek)
        {
            decimal retvalue = 0;
            // A dot is turned into a comma so both separators parse as decimal marks in hu-HU:
            // "1.5" gives 1.5. Failure leaves 0; null throws in Replace.
            Decimal.TryParse(ertek.Replace(".", ","), NumberStyles.Any, new CultureInfo("hu-HU", false), out retvalue);
            return retvalue;
        }

        public static decimal? toDecimalNull(string ertek)
        {
            // Blank input gives null, but non-blank text that does not parse gives 0, not null.
            if (ertek.Trim().NullOrEmpty()) return null;
            decimal retvalue = 0;
            Decimal.TryParse(ertek.Replace(".", ","), NumberStyles.Any, new CultureInfo("hu-HU", false), out retvalue);
            return retvalue;
        }

        public static bool tryToDecimal(this string ertek)
        {
            decimal retvalue = 0;
            // Only reports whether the text parses under the same rules as toDecimal; the value is
            // discarded.
            return Decimal.TryParse(ertek.Replace(".", ","), NumberStyles.Any, new CultureInfo("hu-HU", false), out retvalue);
        }

        public static int toInt(string ertek)
        {
            int retvalue = 0;
            // No dot replacement here, and a failed parse returns 0 indistinguishable from a real
            // zero.
            Int32.TryParse(ertek, NumberStyles.Any, new CultureInfo("hu-HU", false), out retvalue);
            return retvalue;
        }

        public static bool tryToInt(string ertek)
        {
            int retvalue = 0;
            return Int32.TryParse(ertek, NumberStyles.Any, new CultureInfo("hu-HU", false), out retvalue);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="ertek"></param>
        /// <param name="szam"></param>
        /// <returns></returns>
        public static bool tryToDecimal(string ertek, out decimal szam)
        {
            szam = 0;
            // Null is rejected before Replace so it returns false instead of throwing.
            if (ertek == null) return false;
            return Decimal.TryParse(ertek.Replace(".", ","), NumberStyles.Any, new CultureInfo("hu-HU", false), out szam);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="lValue"></param>
        /// <param name="rValue"></param>  
        /// <returns></returns>
        public static int MonthDifference(this DateTime lValue, DateTime rValue)
        {
            // Whole months between two dates by year and month only, days ignored. Example: month
            // 2 of one year minus month 11 of the year before gives (2 - 11) + 12 = 3.
            return (lValue.Month - rValue.Month) + (12 * (lValue.Year - rValue.Year));
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static string KotelezoSzoveg(object sender)
        {
            // A control whose background differs from the configured mandatory colour is optional,
            // so its help text gets the hint; non-controls get nothing.
            if (sender is Control && (sender as Control).BackColor != Settings.Default.KotelezoHatterSzin) return "\nNem kötelezően kitöltendő, ha üresen hagyja nem jelez hibát.";
            else return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="adoszam"></param>
        /// <param name="lehetUres"></param>
        /// <returns></returns>
        public static bool AdoszamEllenorzes(string adoszam, bool lehetUres = true)
        {
            // Null throws here, before the try. Blank input passes only when lehetUres; every
            // length other than 11 is invalid.
            adoszam = adoszam.Trim();
            if (adoszam == "" & lehetUres) return true;
            try
            {
                if (adoszam.Length == 11)
                {
                    int osszeg = 0;
                    // Weights 9,7,3,1,9,7,3 over the first seven digits. Example: "1234567" sums
                    // 9+14+9+4+45+42+21 = 144; last digit 4 gives check digit 10 - 4 = 6, so the
                    // eighth character must be 6.
                    osszeg = int.Parse(adoszam[0].ToString()) * 9;
                    osszeg = osszeg + (int.Parse(adoszam[1].ToString()) * 7);
                    osszeg = osszeg + (int.Parse(adoszam[2].ToString()) * 3);
                    osszeg = osszeg + int.Parse(adoszam[3].ToString());
                    osszeg = osszeg + (int.Parse(adoszam[4].ToString()) * 9);
                    osszeg = osszeg + (int.Parse(adoszam[5].ToString()) * 7);
                    osszeg = osszeg + (int.Parse(adoszam[6].ToString()) * 3);
                    int maradek;
                    // The check digit is ten minus the sum's last digit, except that a last digit
                    // of 0 gives 0.
                    if (int.Parse(osszeg.ToString().Substring(osszeg.ToString().Length - 1, 1)) == 0)
                        maradek = 0;
                    else
                        maradek = 10 - int.Parse(osszeg.ToString().Substring(osszeg.ToString().Length - 1, 1));
                    if (maradek != int.Parse(adoszam[7].ToString()))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch
            {
                // A non-digit in the first eight characters makes int.Parse throw, reported as
                // invalid; characters after the eighth are not checked.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="adoazon"></param>
        /// <param name="szulDate"></param>
        /// <returns></returns>
        public static bool AdoAzonositoEllenorzes(string adoazon, ref DateTime szulDate)
        {
            try
            {
                // Null throws inside the try and so gives false.
                adoazon = adoazon.Trim();
                if (adoazon.Length == 10)
                {
                    int szoveg = int.Parse(adoazon[0].ToString());
                    // Digits two to six are a day count added to the fixed base date below when
                    // the check passes; the first digit and digits seven to nine are parsed but
                    // take no further part.
                    int dat = int.Parse(adoazon.Substring(1, 5).ToString());
                    int rest = int.Parse(adoazon.Substring(6, 3).ToString());
                    int ell = int.Parse(adoazon[9].ToString());
                    DateTime date1 = System.Convert.ToDateTime("1867.01.01");
                    int ell2 = 0;
                    // Weights 1 to 9 on the first nine digits; the sum modulo 11 must equal the
                    // tenth digit, so a remainder of 10 can never pass. Example: "8123456786" sums
                    // to 248, 248 % 11 = 6, valid.
                    for (int i = 0; i < 9; i++)
                    {
                        ell2 += int.Parse(adoazon[i].ToString()) * (i + 1);
                    }
                    if ((ell2 % 11) == ell)
                    {
                        // szulDate is only written on success; on failure the caller's value is
                        // left unchanged.
                        szulDate = date1.AddDays(dat);
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="tajszam"></param>
        /// <param name="lehetUres"></param>
        /// <returns></returns>
        public static bool TajSzamEllenorzes(string tajszam, bool lehetUres = true)
        {
            // Null throws before the try; blank passes only when allowed, and any length other
            // than 9 fails.
            tajszam = tajszam.Trim();
            if (tajszam == "" & lehetUres) return true;
            try
            {
                if (tajszam.Length == 9)
                {
                    int paros = 0;
                    int paratlan = 0;
                    // Digits at odd positions (1-based) weigh 3, even positions 7; the sum's last
                    // digit must equal the ninth. Example: "12345678" sums to 188, so "123456788"
                    // is valid.
                    for (int i = 0; i < 8; i++)
                    {
                        if ((i + 1) % 2 == 0)
                        {
                            paros += int.Parse(tajszam[i].ToString()) * 7;
                        }
                        else
                        {
                            paratlan += int.Parse(tajszam[i].ToString()) * 3;
                        }
                    }
                    if ((paros + paratlan) % 10 == int.Parse(tajszam[8].ToString()))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="nSzulIdo"></param>
        /// <param name="foglalkozasJellege"></param>
        /// <param name="szakkepzesiSzerzodes"></param>
        /// <returns></returns>
        public static int SzabadsagSzamitas(DateTime? nSzulIdo, string foglalkozasJellege, bool szakkepzesiSzerzodes)
        {
            // Null birth date gives 0 days.
            int redukaltSzabadsag = 0;

            if (nSzulIdo == null) return redukaltSzabadsag;

            DateTime szulIdo = (DateTime)nSzulIdo;

            // Age is the plain year difference against the accounting year, so the birthday within
            // the year does not matter.
            int eletkor = Globalis.SzamfejtesiEvInt - szulIdo.Year;

            // Categories are tested in order and the first match wins: two categories fixed at 20,
            // two at 0, employees with a vocational contract 45 up to age 18 and 30 above.
            if (foglalkozasJellege == Allando.FoglalkoztatasJellege.Bedolgozo7) redukaltSzabadsag = 20;

            else if (foglalkozasJellege == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
                redukaltSzabadsag = 20;
            else if (foglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
                redukaltSzabadsag = 0;
            else if (foglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                redukaltSzabadsag = 0;
            else if ((foglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2) && (szakkepzesiSzerzodes == true))
            {
                if (eletkor <= 18)
                    redukaltSzabadsag = 45;
                else
                    redukaltSzabadsag = 30;
            }
            else if (eletkor <= 18) redukaltSzabadsag = 25;
            else if (eletkor < 25) redukaltSzabadsag = 20;

            else if (eletkor < 28) redukaltSzabadsag = 21;

            else if (eletkor < 31) redukaltSzabadsag = 22;

            else if (eletkor < 33) redukaltSzabadsag = 23;

            else if (eletkor < 35) redukaltSzabadsag = 24;

            else if (eletkor < 37) redukaltSzabadsag = 25;

            else if (eletkor < 39) redukaltSzabadsag = 26;

            else if (eletkor < 41) redukaltSzabadsag = 27;

            else if (eletkor < 43) redukaltSzabadsag = 28;

            else if (eletkor < 45) redukaltSzabadsag = 29;

            else redukaltSzabadsag = 30;

            return redukaltSzabadsag;
        }
        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="LehetUres"></param>
        /// <returns></returns>
        public static bool DatumEllenorzes(string datum, bool LehetUres = true)
        {
            // An eight-character value is read as yyyyMMdd and rewritten with dots before parsing;
            // null throws here.
            if (datum.Length == 8)
            {
                datum = datum.Left(4) + "." + datum.Substring(4, 2) + "." + datum.Right(2);
            }

            // An empty string is accepted only when LehetUres; otherwise it reaches TryParse and
            // fails.
            if (datum == "" && LehetUres) return true;

            DateTime szulDate;
            // Any date text valid in the hu-HU culture passes, not only the eight-digit form.
            return DateTime.TryParse(datum, CultureInfo.CreateSpecificCulture("hu-Hu"), DateTimeStyles.None,
                                        out szulDate);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szDatum"></param>
        /// <returns></returns>
        public static DateTime? DatumStringbol(this string szDatum)
        {
            // Same reformatting of eight-digit input as DatumEllenorzes.
            if (szDatum.Length == 8)
            {
                szDatum = szDatum.Left(4) + "." + szDatum.Substring(4, 2) + "." + szDatum.Right(2);
            }
            DateTime szulDate;
            DateTime.TryParse(szDatum, CultureInfo.CreateSpecificCulture("hu-Hu"), DateTimeStyles.None,
                                        out szulDate);

            // TryParse leaves MinValue on failure, so unparsable text becomes null; a text that
            // parses to MinValue itself is also reported as null.
            if (szulDate == DateTime.MinValue) return null;

            return szulDate;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="bankSzamlaSzam"></param>
        /// <param name="lehetUres"></param>
        /// <returns></returns>
        public static bool BankszamlaEllenorzes(string bankSzamlaSzam, bool lehetUres = true)
        {
            // Blank passes only when allowed; the equality test runs before Trim, so
            // whitespace-only input is not treated as blank.
            if (bankSzamlaSzam == "" & lehetUres) return true;
            bankSzamlaSzam = bankSzamlaSzam.Trim();
            // A 16-digit number is validated as its 24-digit form with a zero third block.
            if (bankSzamlaSzam.Length == 16)
                bankSzamlaSzam = bankSzamlaSzam + "00000000";
            // No try here: a non-digit in a 16- or 24-character input throws FormatException from
            // int.Parse; other lengths give false.
            if (bankSzamlaSzam.Length == 24)
            {
                int osszeg = 0;
                // The first block uses the same 9,7,3,1 weights and check-digit rule as the tax
                // number, with the eighth digit as check digit.
                osszeg = int.Parse(bankSzamlaSzam[0].ToString()) * 9;
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[1].ToString()) * 7);
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[2].ToString()) * 3);
                osszeg = osszeg + int.Parse(bankSzamlaSzam[3].ToString());
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[4].ToString()) * 9);
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[5].ToString()) * 7);
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[6].ToString()) * 3);
                int maradek;
                if (int.Parse(osszeg.ToString().Substring(osszeg.ToString().Length - 1, 1)) == 0)
                    maradek = 0;
                else
                    maradek = 10 - int.Parse(osszeg.ToString().Substring(osszeg.ToString().Length - 1, 1));

                if (maradek != int.Parse(bankSzamlaSzam[7].ToString()))
                {
                    return false;
                }
                // Sum of digits 9–15 with the same weights, reused by both branches below.
                osszeg = 0;
                osszeg = int.Parse(bankSzamlaSzam[8].ToString()) * 9;
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[9].ToString()) * 7);
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[10].ToString()) * 3);
                osszeg = osszeg + int.Parse(bankSzamlaSzam[11].ToString());
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[12].ToString()) * 9);
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[13].ToString()) * 7);
                osszeg = osszeg + (int.Parse(bankSzamlaSzam[14].ToString()) * 3);
                // Weighted sum of the third block with weights 9,7,3,1 repeated; it is zero only
                // when that block is all zeros.
                int osszeg2 = 0;
                osszeg2 = (int.Parse(bankSzamlaSzam[16].ToString()) * 9);
                osszeg2 = osszeg2 + (int.Parse(bankSzamlaSzam[17].ToString()) * 7);
                osszeg2 = osszeg2 + (int.Parse(bankSzamlaSzam[18].ToString()) * 3);
                osszeg2 = osszeg2 + int.Parse(bankSzamlaSzam[19].ToString());
                osszeg2 = osszeg2 + (int.Parse(bankSzamlaSzam[20].ToString()) * 9);
                osszeg2 = osszeg2 + (int.Parse(bankSzamlaSzam[21].ToString()) * 7);
                osszeg2 = osszeg2 + (int.Parse(bankSzamlaSzam[22].ToString()) * 3);
                osszeg2 = osszeg2 + int.Parse(bankSzamlaSzam[23].ToString());
                if (osszeg2 == 0)
                {
                    // With an all-zero third block the sixteenth digit is checked: ten minus the
                    // last digit of the second-block sum, where a last digit of 0 yields 0.
                    if ((10 - (int.Parse(osszeg.ToString().Substring(osszeg.ToString().Length - 1, 1)) == 0 ? 10 : int.Parse(osszeg.ToString().Substring(osszeg.ToString().Length - 1, 1)))) != int.Parse(bankSzamlaSzam[15].ToString()))
                    {
                        return false;
                    }
                }
                else
                {
                    // Otherwise digits 9–23 form one run with weights 9,7,3,1 repeating: digit 16
                    // enters with weight 1, and the last digit replaces it as check digit.
                    int sum = osszeg2 - int.Parse(bankSzamlaSzam[23].ToString()) + int.Parse(bankSzamlaSzam[15].ToString());

                    if ((10 - (int.Parse((osszeg + sum).ToString().Substring((osszeg + sum).ToString().Length - 1, 1)) == 0 ? 10 : int.Parse((osszeg + sum).ToString().Substring((osszeg + sum).ToString().Length - 1, 1)))) != int.Parse(bankSzamlaSzam[23].ToString()))
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="adoszam"></param>
        /// <returns></returns>
        public static string AdoszamFormazasa(this string adoszam)
        {
            // Null or up to nine characters give ""; otherwise dashes go after the eighth and
            // ninth characters: "12345678123" gives "12345678-1-23".
            if (adoszam == null) return "";
            if (adoszam.Length <= 9) return "";
            return adoszam.Insert(8, "-").Insert(10, "-");
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="VAzon"></param>
        /// <returns></returns>
        public static string VAzonAdatbazisFormara(string VAzon)
        {
            // Left-pads with zeros to four characters and keeps the last four: "7" gives "0007",
            // "12345" gives "2345"; empty stays empty.
            if (VAzon == "") return "";
            VAzon = "0000" + VAzon;
            return VAzon.Substring(VAzon.Length - 4, 4);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="VAzon"></param>
        /// <returns></returns>
        public static string VAzonMegjelenitFormara(this string VAzon)
        {
            // Same as the database form but three characters: "7" gives "007". Used by
            // CegDatumosString and CegLogo.
            if (VAzon == "") return "";
            VAzon = "000" + VAzon;
            return VAzon.Substring(VAzon.Length - 3, 3);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// Pl: "Az adminisztráció", "A személyzeti";
        /// </summary>
        /// <param name="bejovo"></param>
        /// <param name="nagybetu"></param>
        /// <returns></returns>
        public static string Nevelo(string bejovo, bool nagybetu)
        {
            string eredmeny = "";
            string eredmenyAlsoBetu;
            try
            {
                // Only the first letter decides: a lowercase vowel, including the Hungarian
                // accented ones, takes "Az ", anything else "A ".
                bejovo = bejovo.Remove(1, bejovo.Length - 1);
                eredmenyAlsoBetu = bejovo.ToLower();
                switch (eredmenyAlsoBetu)
                {
                    case "a": eredmeny = "Az "; break;
                    case "á": eredmeny = "Az "; break;
                    case "e": eredmeny = "Az "; break;
                    case "é": eredmeny = "Az "; break;
                    case "i": eredmeny = "Az "; break;
                    case "í": eredmeny = "Az "; break;
                    case "o": eredmeny = "Az "; break;
                    case "ó": eredmeny = "Az "; break;
                    case "ö": eredmeny = "Az "; break;
                    case "ő": eredmeny = "Az "; break;
                    case "u": eredmeny = "Az "; break;
                    case "ú": eredmeny = "Az "; break;
                    case "ü": eredmeny = "Az "; break;
                    case "ű": eredmeny = "Az "; break;
                    default:
                        eredmeny = "A ";
                        break;
                }

                // Lowercase when not sentence-initial; the trailing space stays in both forms.
                if (!nagybetu)
                    eredmenyAlsoBetu = eredmeny.ToLower();
                else
                    eredmenyAlsoBetu = eredmeny;
            }
            catch
            {
                // Empty input throws in Remove and null in the call on it; both give "A" with no
                // trailing space.
                return "A";
            }
            return eredmenyAlsoBetu;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szoveg"></param>
        /// <returns></returns>
        public static string Ekezetmentesites(string szoveg)
        {
            // Replaces each Hungarian accented vowel with its base letter in the same case; other
            // characters pass unchanged.
            return szoveg.Replace("á", "a").Replace("Á", "A").Replace("é", "e").Replace("É", "E")
                    .Replace("í", "i").Replace("Í", "I").Replace("ó", "o").Replace("Ó", "O")
                    .Replace("ö", "o").Replace("Ö", "O").Replace("ő", "o").Replace("Ő", "O")
                    .Replace("ú", "u").Replace("Ú", "U").Replace("ü", "u").Replace("Ü", "U")
                    .Replace("ű", "u").Replace("Ű", "U");
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="mezo"></param>
        /// <param name="kezi"></param>
        public static void Kezire(this DataGridViewCell mezo, bool kezi)
        {
            // Red text marks a manually entered cell value, black a computed one.
            if (kezi)
                mezo.Style.ForeColor = Color.Red;
            else
                mezo.Style.ForeColor = Color.Black;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="szoveg"></param>
        /// <param name="hossz"></param>
        /// <returns></returns>
        public static string Right(this string szoveg, int hossz)
        {
            // Returns the last hossz characters: negative gives "", a length at or above the
            // string's gives the whole string; null throws.
            if (hossz < 0) return "";

            if (hossz >= szoveg.Length) return szoveg;

            return szoveg.Substring(szoveg.Length - hossz);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <returns></returns>
        public static decimal NaptariNapAranyEv(DateTime Belepes, DateTime? Kilepes)
        {
            // An entry before January 1 of the accounting year is treated as starting on the
            // year's first day.
            if (Belepes < HonapEleje(1))
            {
                Belepes = Allando.EvElsoNapja;
            }

            // Inclusive days up to the exit date, or to the year's last day when there is none.
            decimal nap = (decimal)((Kilepes ?? Allando.EvUtolsoNapja) - Belepes).TotalDays + 1;

            // Capped at 365, so a full leap year also gives 1. Example: October 1 to December 31
            // is 92 days, 92 / 365 ≈ 0.252.
            if (nap > 365) nap = 365;

            return (nap / 365);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="jogv"></param>
        /// <param name="Alap"></param>
        /// <param name="Gyermek"></param>
        /// <param name="egyebAranyositando"></param>
        /// <param name="elozoEvrol"></param>
        /// <param name="egyeb"></param>
        /// <param name="Belepes"></param>
        /// <param name="Kilepes"></param>
        /// <returns></returns>
        public static decimal IdoaranyosSzabadsag(JOGVISZONY jogv, int? Alap, int? Gyermek, int? egyebAranyositando,
            decimal? elozoEvrol, int? egyeb, DateTime? Belepes, DateTime? Kilepes)
        {
            decimal alap;
            // Entry and exit are clamped into the accounting year; a null entry stays null here
            // and counts from the year's first day below.
            if (Belepes < HonapEleje(1))
            {
                Belepes = Allando.EvElsoNapja;
            }

            if (Kilepes != null && Kilepes > Allando.EvUtolsoNapja)
            {
                Kilepes = Allando.EvUtolsoNapja;
            }

            // Inclusive days of employment within the year.
            alap = (decimal)((Kilepes ?? Allando.EvUtolsoNapja) - (Belepes ?? Allando.EvElsoNapja)).TotalDays + 1;

            alap.HaNegativLegyenNulla();

            // All absence rows of this relation from the accounting months 1 to 12.
            List<SZTAVOL> tavullet = Adatbazis.DB.AktualisSzamfejtesekJogviszony(jogv.JOGAZON, 1, 12).
                                     SelectMany(sz => sz.SZTAVOL).ToList();

            decimal anyasagi = 0;

            // Days of absence code 3, manual counts over computed ones; no rows gives 0.
            anyasagi = tavullet.Where(t => t.TAVOKAZ == 3).Sum(t => (decimal?)(t.KeziNapokSzama ?? t.NapokSzama)) ?? 0;

            decimal babakotesi = 0;

            // For each long absence of code 3, up to six months from its start are counted within
            // the year and after entry; these days are taken back out of the deducted total,
            // floored at zero.
            foreach (HuzamosTavollet huzamos in jogv.HuzamosTavollet.Where(ht => ht.TAVOKAZ == 3))
            {
                DateTime date1 = huzamos.DATUMTOL;
                DateTime babakotesVege = date1.AddMonths(6); // 6 hónap babkotési idő
                babakotesVege = Korabbi(babakotesVege, Allando.EvUtolsoNapja);

                DateTime kesobbikBelepes = Kesobbi(Allando.EvElsoNapja, huzamos.JOGVISZONY.BELEPES ?? Allando.EvElsoNapja);
                date1 = Kesobbi(date1, kesobbikBelepes);
                date1 = Korabbi(date1, Allando.EvUtolsoNapja);

                babakotesi += ((decimal)(babakotesVege - date1).TotalDays + 1).HaNegativLegyenNulla();
            }

            anyasagi = ((anyasagi) - (babakotesi)).HaNegativLegyenNulla();

            // Days of the listed absence codes are also deducted from the days worked.
            decimal nemMunkavegzesKivonando =
            tavullet.Where(t => t.TAVOKAZ == 4 || t.TAVOKAZ == 5 || t.TAVOKAZ == 6 || t.TAVOKAZ == 9 || t.TAVOKAZ == 11 || t.TAVOKAZ == 12
                                || t.TAVOKAZ == 13 || t.TAVOKAZ == 15 || t.TAVOKAZ == 40 || t.TAVOKAZ == 43 || t.TAVOKAZ == 47)
                    .Sum(t => (decimal?)(t.KeziNapokSzama ?? t.NapokSzama)) ?? 0;


            // Ratio of countable days to 365.
            decimal arany = (alap - anyasagi - nemMunkavegzesKivonando) / 365;
            // Only the basic, child and other prorated parts are scaled; the result is floored at
            // zero and rounded half away from zero, then carried-over and unprorated days are
            // added. Example: 20 + 2 days at ratio 292/365 = 0.8 give 17.6 → 18, plus 3 carried
            // over = 21.
            return System.Math.Round((((Alap ?? 0) + (Gyermek ?? 0) + (egyebAranyositando ?? 0)) * arany).HaNegativLegyenNulla(), MidpointRounding.AwayFromZero)
                + (elozoEvrol ?? 0) + (egyeb ?? 0);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="ertek"></param>
        /// <returns></returns>
        public static int Kerekit(decimal ertek)
        {
            // Adds 0.5 and truncates toward zero: 2.5 gives 3, 2.4 gives 2, but -2.6 gives -2.
            return (int)(ertek + 0.5M);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string EnumStringErteke(Enum value)
        {
            string resultsofar = "";

            // Reads the StringValueAttribute on the enum member's field; a value that is not a
            // declared member has no field and the call on it throws.
            var attribs = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];

            // A member without the attribute yields "".
            if (attribs.Length != 0)
            {
                resultsofar = attribs[0].Value;
            }

            return resultsofar;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="honap"></param>
        /// <param name="nap"></param>
        /// <returns></returns>
        public static bool EzVasarnap(int ev, int honap, int nap)
        {
            try
            {
                // DayOfWeek 0 is Sunday; an impossible date throws in the constructor and is
                // reported as not Sunday.
                if ((int)new DateTime(ev, honap, nap).DayOfWeek == 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="datum1"></param>
        /// <param name="datum2"></param>
        /// <returns></returns>
        public static DateTime Korabbi(DateTime datum1, DateTime datum2)
        {
            // Earlier of two dates; on a tie datum1 is returned. Kesobbi below is the matching
            // later-of-two.
            if (datum1 > datum2) return datum2;
            else return datum1;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="datum1"></param>
        /// <param name="datum2"></param>
        /// <returns></returns>
        public static DateTime Kesobbi(DateTime datum1, DateTime datum2)
        {
            if (datum1 > datum2) return datum1;
            else return datum2;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="kezdet"></param>
        /// <param name="vege"></param>
        /// <returns></returns>
        public static int MegkezdettHetekSzamaHonapban(DateTime kezdet, DateTime vege)
        {
            int retvalue = 0;
            // Week numbers from the current culture's calendar, counted with full weeks starting
            // on Monday.
            Calendar cal = DateTimeFormatInfo.CurrentInfo.Calendar;

            int weekKezdet = cal.GetWeekOfYear(kezdet,
                CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday);

            int weekVege = cal.GetWeekOfYear(vege,
                CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday);

            // A start whose week number is larger falls in the previous year's last week (early
            // January days before the first full week), so the count runs from week 0 of this
            // year. Example: start in week 52, end in week 4 gives 4 + 1 = 5.
            if (weekKezdet > weekVege && kezdet < vege)
            {
                retvalue = weekVege + 1;
            }
            else
                retvalue = weekVege - weekKezdet + 1;

            return retvalue;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="datum"></param>
        /// <returns></returns>
        public static DateTime HetEleje(DateTime datum)
        {
            // Monday of the date's week: Sunday is mapped from 0 to 7, so it goes back six days;
            // Wednesday goes back two. The time part is kept.
            int dayOfWeek = (int)datum.DayOfWeek;
            dayOfWeek = dayOfWeek == 0 ? 7 : dayOfWeek;
            return datum.AddDays(-1 * dayOfWeek + 1);
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// Cég logó megjelenéséhez
        /// </summary>
        /// <returns></returns>
        public static string CegLogo()
        {
            // Expected name: "logo" + three-digit company id + ".bmp" in the configured folder;
            // disabled logos or a missing file give "".
            if (Globalis.kozoasApplikaciosAdatok.HasznalCegLogo)
            {
                string cegLogoEleresiUt = Globalis.kozoasApplikaciosAdatok.CegLogoEleresiUt + @"\logo" + VAzonMegjelenitFormara(Globalis.AktualisVAzon) + ".bmp";
                if (File.Exists(cegLogoEleresiUt)) return cegLogoEleresiUt;
            }

            return "";
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="SQL"></param>
        /// <returns></returns>
        public static System.Data.DataTable BeolvasDFBTable(string Path, string SQL)
        {
            // Opens the folder at Path as a dBASE III source through the Jet OLE DB provider and
            // runs SQL against it.
            System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path +
                ";Extended Properties=dBASE III;");

            connection.Open();
            System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(SQL, connection);
            System.Data.DataTable t = new System.Data.DataTable();
            // FillSchema first, so column types and keys come from the source table before the
            // rows are loaded.
            adapter.FillSchema(t, System.Data.SchemaType.Mapped);
            adapter.Fill(t);
            return t;
        }

        public static string CleanFileName(string fileName)
        {
            // Removes the characters illegal in file names, then replaces spaces, dashes and
            // ampersands with underscores and drops dots. Example: "A & B-C." gives "A___B_C".
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty)).Replace(" ", "_").Replace(".", "").Replace("-", "_").Replace("&", "_").Replace("\"", "_");
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// Következő munkanap számítása
        /// </summary>
        /// <param name="datum"></param>
        /// <returns></returns>
        public static DateTime KovektezoMunkanap(DateTime datum)
        {
            // Starts from the next day and skips Saturday and Sunday only: a Friday gives the
            // following Monday.
            DateTime d = datum.AddDays(1);
            for (; d.DayOfWeek == DayOfWeek.Saturday || (int)d.DayOfWeek == 0; d = d.AddDays(1)) ;
            return d;
        }

        /// <summary>
        /// Jelen pillanatban bérszámfejtésre vonatkozóan
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        internal static string HonapNev(int month)
        {
            // Hungarian month name for 1 to 12, capitalised; any other value gives "".
            string honapNev = "";
            if (month == 1) honapNev = "Január";
            else if (month == 2) honapNev = "Február";
            else if (month == 3) honapNev = "Március";
            else if (month == 4) honapNev = "Április";
            else if (month == 5) honapNev = "Május";
            else if (month == 6) honapNev = "Június";
            else if (month == 7) honapNev = "Július";
            else if (month == 8) honapNev = "Augusztus";
            else if (month == 9) honapNev = "Szeptember";
            else if (month == 10) honapNev = "Október";
            else if (month == 11) honapNev = "November";
            else if (month == 12) honapNev = "December";
            return honapNev;
        }
    }
}

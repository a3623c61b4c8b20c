/*
 * Builds the KIVA return for the current payroll year from the company record and from monthly
 * summary figures. The constructor picks the reporting period from the frequency code and then
 * narrows it to the company's ALAKUL and CEGVEGE dates. Letrehoz fills the header and the main
 * page, then either the advance page (any non-annual code) or the annual settlement page, loads
 * the sheet into the form and saves the database. The main page must be filled before the other
 * pages, because they read whether it set nyilatkozat_84. The Osszesito summary must also be
 * computed before either page queries it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;
using System.Xml.Serialization;
using log4net;
using System.Reflection;

namespace Ber
{
    class NyomtatvanyKIVA:NyomtatvanyAlap
    {
        VALLAL vallalat;
        DateTime KezdoDatum;
        DateTime VegDatum;
        /// <summary>
        /// Holds one of the Allando.KIVABevallasIdoszak codes; Eves_E selects the annual settlement
        /// page, and every other value selects the advance page.
        /// </summary>
        string Gyakorisag;
        /// <summary>
        /// Assigned only in Letrehoz, so LapELOLEG and LapELSZAMOLAS work only after Letrehoz has
        /// computed it.
        /// </summary>
        OsszesitoSzamitas Osszesito;

        public NyomtatvanyKIVA(string gyakorisag)
        {
            vallalat = Adatbazis.DB.vallalat;

            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();

            Gyakorisag = gyakorisag;

            // The quarter codes map to months 1–3, 4–6, 7–9 and 10–12.
            if (Gyakorisag == Allando.KIVABevallasIdoszak.Negyedev_N1)
            {
                KezdoDatum = Segedeszkoz.HonapEleje(1);
                VegDatum = Segedeszkoz.HonapVege(3);
            }
            else if (Gyakorisag == Allando.KIVABevallasIdoszak.Negyedev_N2)
            {
                KezdoDatum = Segedeszkoz.HonapEleje(4);
                VegDatum = Segedeszkoz.HonapVege(6);
            }
            else if (Gyakorisag == Allando.KIVABevallasIdoszak.Negyedev_N3)
            {
                KezdoDatum = Segedeszkoz.HonapEleje(7);
                VegDatum = Segedeszkoz.HonapVege(9);
            }
            else if (Gyakorisag == Allando.KIVABevallasIdoszak.Negyedev_N4)
            {
                KezdoDatum = Segedeszkoz.HonapEleje(10);
                VegDatum = Segedeszkoz.HonapVege(12);
            }
            else
            {
                // Eves_E, and any code not matched above, covers the whole year from month 1 to
                // month 12.
                KezdoDatum = Segedeszkoz.HonapEleje(1);
                VegDatum = Segedeszkoz.HonapVege(12);
            }

            // When ALAKUL.In(KezdoDatum, VegDatum) holds, the start moves to ALAKUL; CEGVEGE moves
            // the end in the same way. This runs after the period is chosen, so it narrows the
            // months the page methods loop over.
            if (vallalat.ALAKUL.In(KezdoDatum, VegDatum))
            {
                KezdoDatum = vallalat.ALAKUL.Value;
            }

            if (vallalat.CEGVEGE.In(KezdoDatum, VegDatum))
            {
                VegDatum = vallalat.CEGVEGE.Value;
            }
        }

        public override int Letrehoz()
        {
            // The form key is the last two digits of the four-digit year plus "KIVA"; for example,
            // year 2024 gives "2024", then "24KIVA".
            NyomtatvanyElemDictionary ny = new NyomtatvanyElemDictionary(Segedeszkoz.Right(Globalis.SzamfejtesiEvInt.ToString("D4"), 2) + "KIVA", this);
            nyomtatvany nyKIVA = new nyomtatvany();
            nyomtatvanyLista.Add(nyKIVA);

            // Szamol must run here, before the page methods call AdatLekerdez on this summary.
            Osszesito = new OsszesitoSzamitas(null);
            Osszesito.Szamol(false, "", null, null, false);

            FejlecKitoltes(nyKIVA);

            // Must precede LapELOLEG and LapELSZAMOLAS, which test whether nyilatkozat_84 was
            // filled here.
            LapFoOldal(ny);

            if (Gyakorisag != Allando.KIVABevallasIdoszak.Eves_E)
            {
                LapELOLEG(ny);
            }
            else
            {
                LapELSZAMOLAS(ny);
            }

            NyomtatvanybaFeltolt(ref nyKIVA, ref ny, null, true);

            Adatbazis.DB.SaveDB();

            // Returns the number of collected errors, so 0 means the form was built without
            // reported problems.
            return hibaLista.Count();
        }

        private void FejlecKitoltes(nyomtatvany ny)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.Right(Globalis.SzamfejtesiEvInt.ToString("D4"), 2) + "KIVA";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "7.0";

            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;

            ny.nyomtatvanyinformacio.idoszak = new idoszak();
            // These are the clipped period dates set by the constructor.
            ny.nyomtatvanyinformacio.idoszak.tol = datumforma(KezdoDatum);
            ny.nyomtatvanyinformacio.idoszak.ig = datumforma(VegDatum);
        }

        public int LapFoOldal(NyomtatvanyElemDictionary ny)
        {
            ny["adoszam"].Value = vallalat.ADOSZAM;
            ny["adozo_neve"].Value = vallalat.VNEV;
            ny["ugyintezo_telszama"].Value = vallalat.TELEFON;
            ny["ugyinzetezo_neve"].Value = vallalat.UGYINT;

            ny["bevtól"].Value = datumforma(KezdoDatum);
            ny["bevig"].Value = datumforma(VegDatum);

            if (Gyakorisag == Allando.KIVABevallasIdoszak.Eves_E)
            {
                ny["bev_gyakoriság"].Value = "E";
            }
            else
            {
                ny["bev_gyakoriság"].Value = "N";
            }

            ny["bev_tipus"].Value = Adatbazis.DB.vallalat.FELVEG;
            ny["stat_bekuldes_modja"].Value = "2";

            // Checks the start month and the two months after it. Quarter N2 checks months 4, 5
            // and 6, while an annual period starting in January checks only months 1, 2 and 3.
            if (Segedeszkoz.BenzinkutMentessegAlkalmazottBeallitva(KezdoDatum.Month)
                || Segedeszkoz.BenzinkutMentessegAlkalmazottBeallitva(KezdoDatum.AddMonths(1).Month)
                || Segedeszkoz.BenzinkutMentessegAlkalmazottBeallitva(KezdoDatum.AddMonths(2).Month))
            {
                ny["nyilatkozat_84"].Value = "X";
            }

            return hibaLista.Count;
        }

        public int LapELOLEG(NyomtatvanyElemDictionary ny)
        {
            ny["adoszam_01"].Value = vallalat.ADOSZAM;
            ny["adozo_nev_01"].Value = vallalat.VNEV;

            // Walks the months of the clipped period. For example, N3 with CEGVEGE in August loops
            // over months 7 and 8 only.
            for (int honap = KezdoDatum.Month; honap <= VegDatum.Month; honap++)
            {
                if (ny["nyilatkozat_84"].KiVanToltve && honap >= 1 && honap <= 12)
                {
                    IQueryable<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek((short)honap, (short)honap, false, false);
                    // Maps a month to its position within its quarter: month 5 gives (4 % 3) + 1 =
                    // 2, so it fills "benzinkut2honap".
                    int negyedevHonap = (honap - 1) % 3 + 1;
                    // Sums BenzinkutKIVAAlap over that month's payroll records, takes a missing
                    // sum as 0, divides by 1000 and passes the result to Kerekit.
                    ny["benzinkut" + negyedevHonap.ToString() + "honap"].ValueD = ((szamfejtesek.Sum(sz => sz.BenzinkutKIVAAlap) ?? 0) / 1000).Kerekit();
                }

                // Adds the raw monthly summary values, with missing values counted as 0; scaling
                // to thousands happens once, after the loop.
                ny["KIVA_alap_teljes"].ValueD += Osszesito.AdatLekerdez("jarulekalap_jov_K", honap) ?? 0;
                ny["KIVA_kedvezmeny"].ValueD += Osszesito.AdatLekerdez("KIVA_kedv_K", honap) ?? 0;
                ny["KIVA_jova_fiz_oszt"].ValueD += Osszesito.AdatLekerdez("jova_fiz_oszt_KIVA_K", honap) ?? 0;
                ny["KIVA_bev_elsza_oszt"].ValueD += Osszesito.AdatLekerdez("bev_elsza_oszt_KIVA_K", honap) ?? 0;
                ny["KIVA_osszeg"].ValueD += Osszesito.AdatLekerdez("KIVA_osszeg_k", honap) ?? 0;
            }

            ny["KIVA_alap_teljes"].ValueD = ny["KIVA_alap_teljes"].ValueD / 1000.0m;
            ny["KIVA_kedvezmeny"].ValueD = ny["KIVA_kedvezmeny"].ValueD / 1000.0m;
            ny["KIVA_jova_fiz_oszt"].ValueD = ny["KIVA_jova_fiz_oszt"].ValueD / 1000.0m;
            ny["KIVA_bev_elsza_oszt"].ValueD = ny["KIVA_bev_elsza_oszt"].ValueD / 1000.0m;

            // Works on the already-scaled fields. For example, 5,000,000, 1,000,000, 200,000 and
            // 100,000 become 5000 − 1000 + 200 − 100 = 4100.
            ny["KIVA_alap"].ValueD = ny["KIVA_alap_teljes"].ValueD - ny["KIVA_kedvezmeny"].ValueD + ny["KIVA_jova_fiz_oszt"].ValueD - ny["KIVA_bev_elsza_oszt"].ValueD;

            // KIVA_osszeg is scaled separately and does not feed into KIVA_alap.
            ny["KIVA_osszeg"].ValueD = ny["KIVA_osszeg"].ValueD / 1000.0m;

            return hibaLista.Count;
        }

        public int LapELSZAMOLAS(NyomtatvanyElemDictionary ny)
        {
            ny["adoszam_02"].Value = vallalat.ADOSZAM;
            ny["adozo_nev_02"].Value = vallalat.VNEV;

            decimal elolegOsszeg = 0;

            for (int honap = KezdoDatum.Month; honap <= VegDatum.Month; honap++)
            {
                if (ny["nyilatkozat_84"].KiVanToltve && honap >= 1 && honap <= 12)
                {
                    IQueryable<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek((short)honap, (short)honap, false, false);
                    // The annual sheet has one field per calendar month, so month 5 fills
                    // "benzinkut5honap_E".
                    ny["benzinkut" + honap.ToString() + "honap_E"].ValueD = ((szamfejtesek.Sum(sz => sz.BenzinkutKIVAAlap) ?? 0) / 1000).Kerekit();
                }

                ny["KIVA_alap_teljes_E"].ValueD += Osszesito.AdatLekerdez("jarulekalap_jov_K", honap) ?? 0;
                ny["KIVA_kedvezmeny_E"].ValueD += Osszesito.AdatLekerdez("KIVA_kedv_K", honap) ?? 0;
                ny["KIVA_jova_fiz_oszt_E"].ValueD += Osszesito.AdatLekerdez("jova_fiz_oszt_KIVA_K", honap) ?? 0;
                ny["KIVA_bev_elsza_oszt_E"].ValueD += Osszesito.AdatLekerdez("bev_elsza_oszt_KIVA_K", honap) ?? 0;
                // The declared advances are gathered in a local variable rather than a form field
                // and are reported later as KIVA_eloleg_bevallott.
                elolegOsszeg += Osszesito.AdatLekerdez("KIVA_osszeg_k", honap) ?? 0;
            }

            ny["KIVA_alap_teljes_E"].ValueD = ny["KIVA_alap_teljes_E"].ValueD / 1000.0m;
            ny["KIVA_kedvezmeny_E"].ValueD = ny["KIVA_kedvezmeny_E"].ValueD / 1000.0m;
            ny["KIVA_jova_fiz_oszt_E"].ValueD = ny["KIVA_jova_fiz_oszt_E"].ValueD / 1000.0m;
            ny["KIVA_bev_elsza_oszt_E"].ValueD = ny["KIVA_bev_elsza_oszt_E"].ValueD / 1000.0m;

            // Splits the scaled figures into the base after allowances and the net modifying
            // items.
            ny["KIVA_kedv_csokk_alap"].ValueD = ny["KIVA_alap_teljes_E"].ValueD - ny["KIVA_kedvezmeny_E"].ValueD;
            ny["KIVA_mod_tetel_osszeg"].ValueD = ny["KIVA_jova_fiz_oszt_E"].ValueD - ny["KIVA_bev_elsza_oszt_E"].ValueD;

            // Adds a positive modifying total; a zero or negative one leaves the base as it is.
            // For example, 500 with +20 gives 520, and 500 with −30 gives 500.
            if (ny["KIVA_mod_tetel_osszeg"].ValueD > 0)
            {
                ny["KIVA_alap_E1"].ValueD = ny["KIVA_kedv_csokk_alap"].ValueD + ny["KIVA_mod_tetel_osszeg"].ValueD;
            }
            else
            {
                ny["KIVA_alap_E1"].ValueD = ny["KIVA_kedv_csokk_alap"].ValueD;
            }

            ny["KIVA_elhatarolt_veszt"].ValueD = ny["KIVA_kedv_csokk_alap"].ValueD;
            ny["KIVA_szem_kif"].ValueD = ny["KIVA_kedv_csokk_alap"].ValueD + ny["KIVA_mod_tetel_osszeg"].ValueD;

            // Takes the larger of the two values before HaNegativLegyenNulla. For example, a base
            // of 500 with modifying items of −30 gives max(500, 470) = 500.
            ny["KIVA_alap_E2"].ValueD = Math.Max(ny["KIVA_elhatarolt_veszt"].ValueD, ny["KIVA_szem_kif"].ValueD);
            ny["KIVA_alap_E2"].ValueD = ny["KIVA_alap_E2"].ValueD.HaNegativLegyenNulla();

            ny["KIVA_eloleg_bevallott"].ValueD = elolegOsszeg / 1000.0m;

            // Takes 10% of the larger of KIVA_alap_E2 and KIVA_szem_kif and passes it to Kerekit;
            // a value of 500 gives 50.
            ny["KIVA_osszeg_E"].ValueD = (Math.Max(ny["KIVA_alap_E2"].ValueD, ny["KIVA_szem_kif"].ValueD) * 10 / 100.0m).Kerekit();
            // This is the tax minus the advances already declared. For example, 50 − 45 = 5, and
            // the result is negative when the advances are larger.
            ny["KIVA_elszamolando"].ValueD = ny["KIVA_osszeg_E"].ValueD - ny["KIVA_eloleg_bevallott"].ValueD;

            ny["KIVA_kovadoev_elhatarolt"].ValueD = 0;
            ny["KIVA_kovadoev_felhaszn"].ValueD = 0;

            // Always covers months 1–12 whatever the period, and keeps only records with a
            // positive KIVAKedvAlap.
            IQueryable<SZAMFEJT> kedvezmenyesSzamfejtesek = Adatbazis.DB.AktualisSzamfejtesek((short)1, (short)12, false, false).Where(sz => sz.KIVAKedvAlap > 0);

            // Distinct keeps a person with several qualifying records or jogviszony entries to a
            // count of one.
            ny["KIVA_kezd_fogl_szama"].ValueD = kedvezmenyesSzamfejtesek.Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();

            Berstatisztika statisztika = new Berstatisztika();
            statisztika.HonapTol = 1;
            statisztika.HonapIg = 12;
            statisztika.Tizedesjegy = 0;
            statisztika.Koltseghelyenkent = false;
            statisztika.KoltseghelySzuresKodok = null;
            // Letrehoz must run before AtlagosStatisztikaiLetszam is read. The statistic covers
            // the whole year, with no decimals and no cost-centre split.
            statisztika.Letrehoz();

            ny["KIVA_stat_letszam"].ValueD = statisztika.AtlagosStatisztikaiLetszam();

            return hibaLista.Count;
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}

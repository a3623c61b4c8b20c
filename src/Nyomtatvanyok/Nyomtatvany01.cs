/*
 * Fills the "01" return for the company in Adatbazis.DB.vallalat. The constructor limits the
 * requested month range to the company's founding and closing dates, and Letrehoz shortens it
 * again around long absences of the sole proprietor's main employment relationship. Letrehoz then
 * runs one OsszesitoSzamitas, and the header, main page, rehabilitation page (Lap01) and
 * company-car page (Lap02) all read that summary and the shared period dates. The filled element
 * dictionary is merged into the form by NyomtatvanybaFeltolt, and the database is saved. Each
 * method returns the count of hibaLista.
 */
using ClassExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using log4net;

namespace Ber
{
    class Nyomtatvany01 : NyomtatvanyAlap
    {

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private VALLAL vallalat;
        /// <summary>
        /// KezdoDatum and VegDatum start as the constructor's range and may be narrowed in
        /// Letrehoz; the header and main page read their final values.
        /// </summary>
        private DateTime KezdoDatum;
        private DateTime VegDatum;
        /// <summary>
        /// HonapTol and HonapIg are month numbers within the payroll year; Lap01 and Lap02 use them
        /// to choose which months to query.
        /// </summary>
        private short HonapTol;
        private short HonapIg;
        /// <summary>
        /// Lap01 compares this with Havi_H only; any other value takes the quarterly branch.
        /// </summary>
        private String Gyakorisag;
        /// <summary>
        /// Osszesito is assigned only in Letrehoz, so Lap01 and Lap02 rely on being called after
        /// it.
        /// </summary>
        OsszesitoSzamitas Osszesito;

        public Nyomtatvany01(short honapTol, short honapIg, String gyakorisag)
        {
            vallalat = Adatbazis.DB.vallalat;
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
            HonapTol = honapTol;
            HonapIg = honapIg;
            Gyakorisag = gyakorisag;

            // The lower bound is the first day of month honapTol and the upper bound is the last
            // day of month honapIg.
            DateTime honapVegTol = Segedeszkoz.HonapEleje(honapTol);
            DateTime honapVegIg = Segedeszkoz.HonapVege(honapIg);

            // A founding date inside the range moves the start to it and a closing date inside the
            // range pulls the end back; e.g. months 1–3 with ALAKUL on Feb 10 give Feb 10 to Mar
            // 31.
            if (vallalat.ALAKUL.In(honapVegTol, honapVegIg))
                KezdoDatum = vallalat.ALAKUL.Value;
            else
                KezdoDatum = honapVegTol;

            if (vallalat.CEGVEGE.In(honapVegTol, honapVegIg) )
                VegDatum = vallalat.CEGVEGE.Value;
            else
                VegDatum = honapVegIg;
        }

        public override Int32 Letrehoz()
        {

            //Ha vannak olyan távollétek ahol az idő részben az űrlap lekérdezési időszaka alatt vagy közben van,
            //akkor azon időszak előtti vagy utáni távolléteket levágjuk ezáltal a rövidített időszakra módosul az űrlap lekérdezési időszaka.....
            //Az egyéni vállalkozásnál a főjogviszonyban lévő távollétek vannak
            JOGVISZONY foJogviszony = Segedeszkoz.EgyeniCegFoJogviszony(Adatbazis.DB.vallalat);

            // With no main employment relationship, no absence is checked and the constructor's
            // period is kept.
            if (foJogviszony != null)
            {

                var koztestuletiTasigaLista = from a in foJogviszony.HuzamosTavollet
                                              where a.TAVOKAZ == 1000
                                              select a;

                // Absences are applied one by one, so each works on the period already narrowed by
                // earlier ones.
                foreach (HuzamosTavollet ht in koztestuletiTasigaLista)
                {
                    //Az adott tavollet lefedi vagy benne van a szamfejtesi idoszakban
                    if (Segedeszkoz.VanAtfedesazIdoszakokKozott(ht.DATUMTOL, ht.DATUMIG, KezdoDatum, VegDatum))
                    {

                        //Ha a tavollet az egész időszakot lefedi, akkor nem kell bevallás
                        if (ht.DATUMTOL <= KezdoDatum)
                        {
                            // An absence covering the whole period records an error and returns at
                            // once, so nothing is filled, added to nyomtatvanyLista or saved.
                            if (ht.DATUMIG >= VegDatum)
                            {
                                hibaLista.Add("Az egyéni vállalkozás szüneteltetése alatt nem kell 01-as bevallást benyújtania!");
                                return hibaLista.Count();
                            }
                        }

                        // The day after the absence becomes the new start if it falls inside the
                        // period; an open-ended absence uses the day after TavoliJovo, which lies
                        // beyond the period, so the start is unchanged.
                        DateTime rovididoszakKezdoDatum = (ht.DATUMIG ?? Segedeszkoz.TavoliJovo).AddDays(1);
                        if (rovididoszakKezdoDatum > KezdoDatum && rovididoszakKezdoDatum <= VegDatum)
                            KezdoDatum = rovididoszakKezdoDatum;

                        // The day before the absence becomes the new end if it falls inside the
                        // period. For a Jan 1–Mar 31 period and a Feb 1–10 absence, the start
                        // first moves to Feb 11; Jan 31 then falls before the new start, so the
                        // end stays Mar 31.
                        DateTime rovididoszakVegDatum = ht.DATUMTOL.AddDays(-1);
                        if (rovididoszakVegDatum >= KezdoDatum && rovididoszakVegDatum < VegDatum)
                            VegDatum = rovididoszakVegDatum;
                    }
                }
            }

            // The key is the payroll year followed by "01", the same identifier the header uses.
            NyomtatvanyElemDictionary ny = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "01", this);

            nyomtatvany nyForras = new nyomtatvany();
            nyomtatvanyLista.Add(nyForras);

            Osszesito = new OsszesitoSzamitas();
            bool csakTarolhato = false;
            // This must run before the page methods because Lap01 and Lap02 read monthly totals
            // from Osszesito.
            Osszesito.Szamol(false, "", null, null, csakTarolhato);

            //Kitöltések
            FejlecKitoltes(nyForras);
            // The error counts these methods return are not used here; their errors still reach
            // the final return through hibaLista.
            LapFoOldal(ny);
            Lap01(ny);
            Lap02(ny);     

            //Nyomtatvany osszeallitas
            NyomtatvanybaFeltolt(ref nyForras, ref ny, null, true);

            // The save happens only after every page has been filled and merged.
            Adatbazis.DB.SaveDB(true, true);


            return hibaLista.Count;

        }

        //Adott nyomtatvany esetére a fejléc xml kitöltése
        private void FejlecKitoltes(nyomtatvany ny)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.SzamfDatumEv + "01";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "6.0";
            ny.nyomtatvanyinformacio.adozo = new adozo();


            //Egyéni cégnél a főjogviszony személyének adóazonosító jele
            JOGVISZONY jv = Segedeszkoz.EgyeniCegFoJogviszony(Adatbazis.DB.vallalat);
            // With no main relationship the personal tax id stays unset, and only the tax number
            // and name identify the taxpayer.
            if (jv != null)
                ny.nyomtatvanyinformacio.adozo.adoazonosito = jv.SZEMELY.ADOAZON; 

            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
            ny.nyomtatvanyinformacio.idoszak = new idoszak();
            // The header uses the dates after the absence narrowing, because Letrehoz calls this
            // method after that loop.
            ny.nyomtatvanyinformacio.idoszak.tol = datumforma(KezdoDatum);
            ny.nyomtatvanyinformacio.idoszak.ig = datumforma(VegDatum);
        }

        //Lap főoldal
        public Int32 LapFoOldal(NyomtatvanyElemDictionary ny)
        {
            ny["adoszam"].Value = vallalat.ADOSZAM;
            ny["adozo_neve"].Value = vallalat.VNEV;

            JOGVISZONY jv = Segedeszkoz.EgyeniCegFoJogviszony(Adatbazis.DB.vallalat);
            if (jv != null)
            {
                ny["adoazonosito_jel"].Value = jv.SZEMELY.ADOAZON;

                //Ostermelőknél különleges mezők töltése
                if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
                {
                    // These extra fields are filled only for Ostermelo3 companies that have a main
                    // relationship.
                    ny["csaladigazd_ig_szama"].Value = OStermeloNyilvSzamKonvertal(jv.CSALGAZD);
                    ny["NEBIH_tev_azon"].Value = NEBIHAzonKonvertal(jv.NEBIHTevekenysegAzon);
                }
            }

            ny["ugyintezo_telefonszama"].Value = vallalat.TELEFON;
            ny["ugyintezo_neve"].Value = vallalat.UGYINT;

            // Without a countersigner, the three countersigner fields are left untouched.
            if (vallalat.VanBevEllenjegyz)
            {
                ny["ellenjegyzo_neve"].Value = vallalat.BevEllenjegyzNev;
                ny["ellenjegyzo_adoazonosito"].Value = vallalat.BevEllenjegyzAdoszm;
                ny["ellenjegyzo_igazolvany"].Value = vallalat.BevEllenjegyzIgszam;
            }

            //Időszak adatok
            ny["bev_kezdet"].Value = datumforma(KezdoDatum);
            ny["bev_veg"].Value = datumforma(VegDatum);
            ny["bev_tipus"].Value = Adatbazis.DB.vallalat.FELVEG;
            // A null FELSZKOD is written as an empty string.
            ny["bev_fajta"].Value = Adatbazis.DB.vallalat.FELSZKOD == null ? "" : Adatbazis.DB.vallalat.FELSZKOD.ToString();

            ny["alairas_hely"].Value = vallalat.HELYSEG;

            // The signing date is the current payroll date, not the end of the return period.
            ny["alairas_datum"].Value = datumforma((Globalis.AktualisSzamfejtesiDatum));

            //Értéke: 2 (elektronikus)
            ny["stat_bekuldes_modja"].Value = "2";

            return hibaLista.Count;
        }

        //Lap rehabilitációs hozzájárulás nyomtatvány
        public Int32 Lap01(NyomtatvanyElemDictionary ny)
        {
            //Ha az időszaktól az év végéig nincs rehabilitációs hozzájárulás, a lapot nem töltjük ki
            decimal rehabhozzajarulass = 0;
            // The presence check sums from HonapTol through December, so a contribution in any
            // later month of the year also lets the page be filled.
            for (int honap = HonapTol; honap <= 12; honap++)
            {
                rehabhozzajarulass += Osszesito.AdatLekerdez("i_rehab", honap).GetValueOrDefault();
            }

            if (rehabhozzajarulass == 0)
            { 
                return hibaLista.Count;
            }

            // The same variable is reused for the reported amount, so it is reset after the
            // presence check.
            rehabhozzajarulass = 0;

            ny["adoszam_01"].Value = vallalat.ADOSZAM;

            JOGVISZONY jv = Segedeszkoz.EgyeniCegFoJogviszony(Adatbazis.DB.vallalat);
            if (jv != null)
                ny["adoazonosito_jel_01"].Value = jv.SZEMELY.ADOAZON;
            ny["adozo_neve_01"].Value = vallalat.VNEV;

            if (Gyakorisag == Allando.BevallasGyakorisaga.Havi_H)
            {
                // Amounts are reported in thousands; e.g. 1,234,567 becomes 1234.567 before
                // Kerekit.
                rehabhozzajarulass += (Osszesito.AdatLekerdez("i_rehab", (int)HonapIg).GetValueOrDefault() / 1000).Kerekit();
            }
            else //negyedevesnél
            {
                // A quarterly return covers the quarter that contains HonapIg, and each month is
                // divided and rounded separately before summing.
                DateTime lekerdezesiIdoIg = new DateTime(Globalis.SzamfejtesiEvInt, HonapIg, 1);
                var negyedevSzamitas = Segedeszkoz.NegyedEvKiszamol(0, lekerdezesiIdoIg);
                for (int i = negyedevSzamitas.Kezdet.Month; i <= negyedevSzamitas.Veg.Month; i++)
                {
                    rehabhozzajarulass += (Osszesito.AdatLekerdez("i_rehab", (int)i).GetValueOrDefault() / 1000).Kerekit();
                }
            }
            ny["rehab_hozz"].ValueD = rehabhozzajarulass;

            //Üres lap esetén levesszük
            if (rehabhozzajarulass != 0)
                ny["kitoltott_lapok_szama_01"].Value = "1";

            else
            {
                ny["kitoltott_lapok_szama_01"].Value = "";
            }

            // "2" is set for December or for the month of the company's closing date; only the
            // month is compared, not the year.
            if (HonapIg == 12 || (vallalat.CEGVEGE.HasValue && vallalat.CEGVEGE.Value.Month == HonapIg))
            {
                ny["rehab_elolag_eves"].Value = "2";
            }

            else
            {
                ny["rehab_elolag_eves"].Value = "1";
            }

            return hibaLista.Count;
        }

        //Mellékletek

        //Cégautóadó melléklet
        public Int32 Lap02(NyomtatvanyElemDictionary ny)
        {

            // The quarter is the one that contains HonapIg in the payroll year.
            Segedeszkoz.NegyedEv negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt, HonapIg, 1));

            // The page is skipped when no car record overlaps the quarter, when the period spans
            // the whole year, or when HonapIg is not the quarter's last month, in that order.
            if (vallalat.CegAutoAdo.Where(a => a.Tol <= negyedev.Veg && a.Ig >= negyedev.Kezdet).Count() == 0)
                return hibaLista.Count;

            //Éves időszak esetén nincs cégautóadó melléklet
            if (HonapTol == 1 && HonapIg == 12)
                return hibaLista.Count;

            //Csak a negyedév utolsó hónapjában töltjük ki
            if (negyedev.NegyedevUtolsoHonapja == false)
                return hibaLista.Count;


            ny["adoszam_03"].Value = vallalat.ADOSZAM;

            JOGVISZONY jv = Segedeszkoz.EgyeniCegFoJogviszony(Adatbazis.DB.vallalat);
            if (jv != null)
                ny["adoazonosito_jel_03"].Value = jv.SZEMELY.ADOAZON;
            ny["adozo_neve_03"].Value = vallalat.VNEV;
            ny["kitoltott_lapok_szama_03"].Value = "1";

            ny["bev_cegautoado"].Value = "E";

            // This is the last month filled; for an Apr–Jun quarter and a company closing May 20
            // of the payroll year, only April and May are filled and June's columns stay empty.
            int os2igazHonap = negyedev.Veg.Month;
            if (vallalat.CEGVEGE != null)
            {
                if (vallalat.CEGVEGE.Value.Year == Globalis.SzamfejtesiEvInt)
                {
                    if (vallalat.CEGVEGE.Value.Month < os2igazHonap)
                        os2igazHonap = vallalat.CEGVEGE.Value.Month;
                }
            }



            // negyedevIdx maps the quarter's first month to column suffix "01", the second to "02"
            // and the third to "03".
            int negyedevIdx = 1;
            for (int i = negyedev.Kezdet.Month; i <= os2igazHonap; i++)
            {
                ny["szam_cegauto_ado_ho_" + negyedevIdx.ToString("D2")].ValueD_Ures = Osszesito.AdatLekerdez("g_cegausz", i).Kerekit();
                // Each total adds the month's value to what is already in the field, building the
                // quarter sum across loop passes.
                ny["szam_cegauto_ado_osszesen"].ValueD_Ures += ny["szam_cegauto_ado_ho_" + negyedevIdx.ToString("D2")].ValueD;

                ny["levonhato_cegauto_ado_ho_" + negyedevIdx.ToString("D2")].ValueD_Ures = Osszesito.AdatLekerdez("g_cegaule", i).Kerekit();
                ny["levonhato_cegauto_ado_osszesen"].ValueD_Ures += ny["levonhato_cegauto_ado_ho_" + negyedevIdx.ToString("D2")].ValueD;

                ny["fizetendo_cegauto_ado_ho_" + negyedevIdx.ToString("D2")].ValueD_Ures = Osszesito.AdatLekerdez("g_cegauku", i).Kerekit();
                ny["fizetendo_cegauto_ado_osszesen"].ValueD_Ures += ny["fizetendo_cegauto_ado_ho_" + negyedevIdx.ToString("D2")].ValueD;


                DateTime honapEleje = Segedeszkoz.HonapEleje(i);
                DateTime honapsVege = Segedeszkoz.HonapVege(i);
                // Cars are selected per month, so a car valid across the whole quarter is counted
                // in each month's column.
                var autoIDSZakra = vallalat.CegAutoAdo.Where(a => a.Tol <= honapsVege && a.Ig >= honapEleje);

                // The power bands are up to 50 kW, above 50 up to 90, above 90 up to 120, and
                // above 120, with field suffixes "50", "90", "120" and "N".
                var autokKW50ig = autoIDSZakra.Where(a => a.KW <= 50);
                AutoEgyTeljOsztalyKitolt(ny, i, autokKW50ig, "50", negyedevIdx);

                var autokKW50felKW90ig = autoIDSZakra.Where(a => a.KW > 50 && a.KW <= 90);
                AutoEgyTeljOsztalyKitolt(ny, i, autokKW50felKW90ig, "90", negyedevIdx);

                var autokKW91felKW120ig = autoIDSZakra.Where(a => a.KW > 90 && a.KW <= 120);
                AutoEgyTeljOsztalyKitolt(ny, i, autokKW91felKW120ig, "120", negyedevIdx);

                var autokKW120felett = autoIDSZakra.Where(a => a.KW > 120);
                AutoEgyTeljOsztalyKitolt(ny, i, autokKW120felett, "N", negyedevIdx);

                negyedevIdx++; //Hogy a negyedévhez tartozó 3 hónap megfelelő oszlopába kerüljön be 
            }

            return hibaLista.Count;
        }

        //Egy hónapra a teljesítmény kategóriába eső autókat összesíti a nyomtatványba
        private static void AutoEgyTeljOsztalyKitolt(NyomtatvanyElemDictionary ny, int honap, IEnumerable<CegAutoAdo> autokKW, string KW, int negyedevHonapja)
        {
            //Megosztásos hányszor szerepel
            foreach (var item in autokKW)
            {
                // Any ownership share other than 100 adds one to the shared count for the car's
                // power band and month column, whatever its class.
                if (item.TulajdoniHanyad != 100)
                    ny["megosztas_" + KW + "KW_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["megosztas_" + KW + "KW_ho_" + negyedevHonapja.ToString("D2")].ValueD + 1;

                // Class 4 or below goes to "0-4" and classes 6 to 10 go to "6-10"; all other
                // values, including 5 and anything above 10, fall to "5". E.g. KW "90", class 3,
                // column 2 updates "db_90_0-4_ho_02".
                if (item.KornyVedelmiOsztaly <= 4)
                {
                    ny["db_" + KW + "_0-4_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["db_" + KW + "_0-4_ho_" + negyedevHonapja.ToString("D2")].ValueD + 1;
                    // The tax uses the calendar month honap, while the field suffix uses the
                    // quarter column index.
                    ny["osszeg_" + KW + "_0-4_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["osszeg_" + KW + "_0-4_ho_" + negyedevHonapja.ToString("D2")].ValueD + CegautoAdoSzamitas.Szamitas(item, honap);

                    // Cars flagged NyilvNemSzerepel are also counted in a separate field within
                    // their class.
                    if (item.NyilvNemSzerepel == true)
                        ny["hatosag_nem_" + KW + "_0-4_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["hatosag_nem_" + KW + "_0-4_ho_" + negyedevHonapja.ToString("D2")].ValueD + 1;

                }
                else if (item.KornyVedelmiOsztaly >= 6 && item.KornyVedelmiOsztaly <= 10)
                {
                    ny["db_" + KW + "_6-10_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["db_" + KW + "_6-10_ho_" + negyedevHonapja.ToString("D2")].ValueD + 1;
                    ny["osszeg_" + KW + "_6-10_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["osszeg_" + KW + "_6-10_ho_" + negyedevHonapja.ToString("D2")].ValueD + CegautoAdoSzamitas.Szamitas(item, honap);

                    if (item.NyilvNemSzerepel == true)
                        ny["hatosag_nem_" + KW + "_6-10_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["hatosag_nem_" + KW + "_6-10_ho_" + negyedevHonapja.ToString("D2")].ValueD + 1;

                }
                else
                {
                    //ötös kategoria
                    ny["db_" + KW + "_5_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["db_" + KW + "_5_ho_" + negyedevHonapja.ToString("D2")].ValueD + 1;
                    // The class-5 branch adds to the count, amount and flag fields in the same way
                    // as the other classes.
                    ny["osszeg_" + KW + "_5_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["osszeg_" + KW + "_5_ho_" + negyedevHonapja.ToString("D2")].ValueD + CegautoAdoSzamitas.Szamitas(item, honap);

                    if (item.NyilvNemSzerepel == true)
                        ny["hatosag_nem_" + KW + "_5_ho_" + negyedevHonapja.ToString("D2")].ValueD = ny["hatosag_nem_" + KW + "_5_ho_" + negyedevHonapja.ToString("D2")].ValueD + 1;
                }
            }
        }



    }
}

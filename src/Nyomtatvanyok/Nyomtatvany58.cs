/*
 * Builds the data for the form whose identifier is the payroll year followed by "58", for records
 * of type Szamfejtes.Tipus.Vallalkozo of the current company. The constructor sets a first
 * reporting period from the arguments, clipped to the company's start and end dates. Letrehoz
 * checks the chosen record and may replace the period with a quarter or narrow it around
 * suspension absences. It then loads every matching record with its payroll results and fills the
 * header, the main page, the NY page, one 01 page and one 2 page per record, and pages 03 and 04
 * for self-revision types, all in one NyomtatvanyElemDictionary. KezdoDatum and VegDatum are
 * shared state that every page method reads, so the pages must run after Letrehoz has finished
 * adjusting them. Every method returns the current size of hibaLista, which collects the
 * user-facing error messages.
 */
using k = Ber.Konstans;
using BER = Ber;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using log4net;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    class Nyomtatvany58 : NyomtatvanyAlap
    {
        /// <summary>
        /// Company record read from Adatbazis.DB when the object is built; it may be null. Letrehoz
        /// stops early on null, and the header and page methods dereference it without a check, so
        /// they rely on that check having passed.
        /// </summary>
        private VALLAL vallalat;
        /// <summary>
        /// Start of the reporting period. It is set in the constructor and may be moved later by
        /// Letrehoz; every page writes dates derived from its current value.
        /// </summary>
        private DateTime KezdoDatum;
        /// <summary>
        /// End of the reporting period, with the same lifecycle as KezdoDatum.
        /// </summary>
        private DateTime VegDatum;
        /// <summary>
        /// Month of the ig argument, taken before any clipping. Letrehoz uses it to pick the
        /// quarter and LapNY uses it to test the higher-base quarter.
        /// </summary>
        private int Honap;
        /// <summary>
        /// Written to the "vonalkod" field by Lap58 only when it is non-empty.
        /// </summary>
        private string HibasVonalkod;

        /// <summary>
        /// Only sets the period and empty containers; nothing is validated here, and errors are
        /// reported later by Letrehoz.
        /// </summary>
        public Nyomtatvany58(DateTime tol, DateTime ig, BevallasTipus tipus, string hibasVonalkod = "")
        {
            vallalat = Adatbazis.DB.vallalat;

            // If the company's ALAKUL date falls within tol..ig, the period starts on that date
            // instead of tol. A null company, or a date outside the range, keeps tol.
            if (vallalat != null && vallalat.ALAKUL.In(tol, ig))
            {
                KezdoDatum = (DateTime)vallalat.ALAKUL;
            }
            else
            {
                KezdoDatum = tol;
            }

            // Likewise, a CEGVEGE date within tol..ig ends the period early.
            if (vallalat != null && vallalat.CEGVEGE.In(tol, ig))
            {
                VegDatum = (DateTime)vallalat.CEGVEGE;
            }
            else
            {
                VegDatum = ig;
            }

            // Taken from ig rather than VegDatum, so a company that ends partway through a month
            // still reports against the month that was asked for.
            Honap = ig.Month;

            Tipus = tipus;
            HibasVonalkod = hibasVonalkod;

            // Fresh containers for each instance; Letrehoz adds exactly one nyomtatvany to the
            // list.
            Nyomtatvanyok = new BER.nyomtatvanyok();

            nyomtatvanyLista = new List<BER.nyomtatvany>();
        }

        /// <summary>
        /// Fills the header block of ny. KellHiba controls whether a header with no name, tax
        /// number and tax ID adds an error; Letrehoz passes false, so that path adds nothing.
        /// </summary>
        private void FejlecKitoltes58(BER.nyomtatvany ny, Boolean KellHiba, JOGVISZONY jogviszony)
        {
            ny.nyomtatvanyinformacio = new BER.nyomtatvanyinformacio();
            // Same identifier string that Letrehoz uses as the dictionary key, which keeps the
            // header and the page fields for the same form together.
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.SzamfDatumEv + "58";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "3.0";
            ny.nyomtatvanyinformacio.adozo = new BER.adozo();
            ny.nyomtatvanyinformacio.adozo.nev = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani);
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            ny.nyomtatvanyinformacio.adozo.adoazonosito = jogviszony.SZEMELY.ADOAZON;
            ny.nyomtatvanyinformacio.idoszak = new BER.idoszak();
            // Reads the current period fields, so calling this before Letrehoz's quarter and
            // suspension adjustments would put the wrong dates in the header.
            ny.nyomtatvanyinformacio.idoszak.tol = datumforma(KezdoDatum, false);
            ny.nyomtatvanyinformacio.idoszak.ig = datumforma(VegDatum, false);

            // The test compares against "" only, so a null value in any of the three fields does
            // not count as empty and no message is added.
            if (ny.nyomtatvanyinformacio.adozo.nev == "" && ny.nyomtatvanyinformacio.adozo.adoszam == "" && ny.nyomtatvanyinformacio.adozo.adoazonosito == "" && KellHiba)
            {
                hibaLista.Add("Az adózó következő 3 paramétere közül legalább egyet meg kell adni: Név,adószám,adóazonosító!");
            }
        }

        /// <summary>
        /// Uses the first record of type Vallalkozo from the database. When there is none it passes
        /// null, and the overload reports that as an error.
        /// </summary>
        public override int Letrehoz()
        {
            var jogviszony = Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Vallalkozo).FirstOrDefault();

            return Letrehoz(jogviszony);
        }

        /// <summary>
        /// Runs the checks in order and returns at the first blocking one; the returned count is
        /// above zero whenever any message was added, including the non-blocking quarterly one.
        /// </summary>
        public int Letrehoz(JOGVISZONY jogviszony)
        {
            // A missing company must be caught first, because every later step reads vallalat.
            if (vallalat == null)
            {
                hibaLista.Add("Nincs cég megadva!");
                return hibaLista.Count();
            }

            if (jogviszony == null)
            {
                hibaLista.Add("Nincsen érvényes vállalkozói jogviszony az aktuális hónapban az egyéni vállalkozó cégben!");
                return hibaLista.Count();
            }

            // The flag is compared with true, so a null value does not block the form.
            if (jogviszony.MgOstJarulekfizNemKotelezett == true)
            {
                hibaLista.Add("Nem biztosított mezőgazdasági őstermelőnek nem kell 58-as bevallást benyújtania!");
                return hibaLista.Count();
            }

            if (jogviszony.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
            {
                hibaLista.Add("Nyugdíjas vállalkozónak nem kell 58-as bevallást benyújtania!");
                return hibaLista.Count();
            }

            // For a quarterly filer the period becomes the quarter containing Honap in the payroll
            // year, clipped to the record's BELEPES and KILEPES. A null entry date is replaced by
            // DateTime.MinValue and a null exit date by DateTime.MaxValue before the comparison.
            if (SzamfejtesVallakozo.NegyedevesBevallo(jogviszony))
            {
                Segedeszkoz.NegyedEv negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt, Honap, 1), true);
                KezdoDatum = Segedeszkoz.Kesobbi(negyedev.Kezdet, jogviszony.BELEPES ?? DateTime.MinValue);
                VegDatum = Segedeszkoz.Korabbi(negyedev.Veg, jogviszony.KILEPES ?? DateTime.MaxValue);

                // This message is added but the form is still built, so the caller receives both a
                // non-zero count and a filled form.
                if (negyedev.NegyedevUtolsoHonapja == false)
                {
                    hibaLista.Add("A vállalkozónak csak negyedévente kell bevallást készíteni!");
                }
            }

            // Set to true when a suspension starts inside the period; Lap58 then writes
            // bevallas_tipus "S".
            Boolean EgyediVallakozoSzuneteltetesKezdete = false;

            // Only absences with the suspension code are considered here; Lap2 excludes the same
            // code from its absence list.
            foreach (var szuneteltetes in jogviszony.HuzamosTavollet.Where(ht => ht.TAVOKAZ == Tav.Tk.EgyediVallSzuneteltetes))
            {
                if (Segedeszkoz.VanAtfedesazIdoszakokKozott(szuneteltetes.DATUMTOL, szuneteltetes.DATUMIG, KezdoDatum, VegDatum))
                {
                    // A null DATUMIG counts as TavoliJovo, so an open-ended suspension that began
                    // on or before KezdoDatum covers the whole period and no form is produced.
                    if (szuneteltetes.DATUMTOL <= KezdoDatum && (szuneteltetes.DATUMIG ?? Segedeszkoz.TavoliJovo) >= VegDatum)
                    {
                        hibaLista.Add("Az egyéni vállalkozás szüneteltetése alatt nem kell 58-as bevallást benyújtania!");
                        return hibaLista.Count();
                    }

                    // With a null DATUMIG the lifted comparison is false, so an open-ended
                    // suspension never reaches this error.
                    if (szuneteltetes.DATUMTOL > KezdoDatum && szuneteltetes.DATUMIG < VegDatum)
                    {
                        hibaLista.Add("Az egyéni vállalkozás szüneteltetése nem lehet rövidebb mint a bevallási periódus!");
                        return hibaLista.Count();
                    }

                    // Day after the suspension ends. If it lies after KezdoDatum and no later than
                    // VegDatum, the period restarts there. For example, a suspension ending on day
                    // 10 of the quarter's second month moves the start to day 11 of that month.
                    DateTime szuneteltetesUtolsoNapja = (szuneteltetes.DATUMIG ?? Segedeszkoz.TavoliJovo).AddDays(+1);
                    if (szuneteltetesUtolsoNapja > KezdoDatum && szuneteltetesUtolsoNapja <= VegDatum)
                    {
                        KezdoDatum = szuneteltetesUtolsoNapja;
                    }

                    // Day before the suspension starts. If it lies in the possibly already moved
                    // period, the period ends there and the suspension flag is set. The start test
                    // runs first, so this test sees the updated KezdoDatum.
                    DateTime szuneteltetesKorabbiNapja = szuneteltetes.DATUMTOL.AddDays(-1);
                    if (szuneteltetesKorabbiNapja >= KezdoDatum && szuneteltetesKorabbiNapja < VegDatum)
                    {
                        VegDatum = szuneteltetesKorabbiNapja;
                        EgyediVallakozoSzuneteltetesKezdete = true;
                    }
                }
            }

            // Every page method writes into this one dictionary under the same form identifier
            // that the header uses.
            NyomtatvanyElemDictionary ny = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "58", this);
            BER.nyomtatvany Ny58 = new BER.nyomtatvany();
            // Added to the list before it is filled; NyomtatvanybaFeltolt later fills it through
            // the ref parameter.
            nyomtatvanyLista.Add(Ny58);

            List<JOGVISZONY> osszesVallakozoiJogviszony = null;
            // Loads all Vallalkozo records for the months KezdoDatum.Month to VegDatum.Month, so
            // the per-record pages may cover more records than the one that was checked.
            osszesVallakozoiJogviszony = Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Vallalkozo, true, (short)KezdoDatum.Month, (short)VegDatum.Month).ToList();

            // Keeps only the payroll results of those records whose IDOSZAK month lies in the
            // period and that are AKTUALIS and not HOKOZI.
            var osszesVallakozoiSzamfejtes = osszesVallakozoiJogviszony.SelectMany(j => j.SZAMFEJT).Where(sz => sz.IDOSZAK >= KezdoDatum.Month && sz.IDOSZAK <= VegDatum.Month && sz.AKTUALIS && !sz.HOKOZI).ToList();

            // The header and the main page must follow the period adjustments above, because both
            // write KezdoDatum and VegDatum.
            FejlecKitoltes58(Ny58, false, jogviszony);   
            Lap58(ny, Ny58, jogviszony, EgyediVallakozoSzuneteltetesKezdete);
            LapNY(ny, Ny58, jogviszony, osszesVallakozoiJogviszony);

            // One-based sequence shared by the page number and the record sequence fields of pages
            // 01 and 2. For example, the second record gets "2" on both its pages.
            int sorszamlálo = 1;
            foreach (var item in osszesVallakozoiJogviszony)
            {
                // A record with no matching results gets an empty list; the page methods return at
                // once without writing anything.
                var szamfejtesek = osszesVallakozoiSzamfejtes.Where(sz => sz.JOGAZON == item.JOGAZON).ToList();

                // The choice between 0101 and 0102 tests the checked record jogviszony, not item,
                // so every record gets the same page type.
                if (!Szamfejtes.MgOstermelo(jogviszony))
                {
                    Lap0101(ny, Ny58, szamfejtesek, sorszamlálo);
                    Lap2(ny, Ny58, szamfejtesek, sorszamlálo);
                }
                else
                {
                    Lap0102(ny, Ny58, szamfejtesek, sorszamlálo);
                    Lap2(ny, Ny58, szamfejtesek, sorszamlálo);
                }
                sorszamlálo++;
            }

            // Pages 03 and 04 are written only for the two self-revision types; a plain correction
            // does not get them.
            if (Tipus == BevallasTipus.helyesbitesESOnellenorzes || Tipus == BevallasTipus.onellenorzes)
            {
                Lap03(ny, jogviszony);
                Lap04(ny, jogviszony);
            }

            // Moves the collected dictionary values into Ny58; it must come after every page
            // method, or later fields would be missing.
            NyomtatvanybaFeltolt(ref Ny58, ref ny, null, false);

            // Persists the database after the form is built. An early return above skips this
            // save.
            Adatbazis.DB.SaveDB(true);

            return hibaLista.Count();
        }

        /// <summary>
        /// Fills the main page: the submission kind, the person's identity and names, the company
        /// seat, the period, the frequency and the return type.
        /// </summary>
        public int Lap58(NyomtatvanyElemDictionary vallalkozas, BER.nyomtatvany ny58, JOGVISZONY jogviszonyFO, Boolean EgyediVallakozoSzuneteltetesKezdete)
        {
            vallalkozas["stat_bekuldes_modja"].Value = "2";

            // bevallas_jelleg gets "H" for a correction and "O" for both self-revision types; any
            // other type leaves the field unset.
            if (Tipus == BevallasTipus.helyesbites)
                vallalkozas["bevallas_jelleg"].Value = "H";
            else
                if (Tipus == BevallasTipus.onellenorzes)
                    vallalkozas["bevallas_jelleg"].Value = "O";
                else
                    if (Tipus == BevallasTipus.helyesbitesESOnellenorzes)
                        vallalkozas["bevallas_jelleg"].Value = "O";

            if (HibasVonalkod.NotNullOrEmpty())
            {
                vallalkozas["vonalkod"].Value = HibasVonalkod;
            }

            SZEMELY szemely = jogviszonyFO.SZEMELY;

            vallalkozas["adoszam"].Value = vallalat.ADOSZAM;
            vallalkozas["adoazonosito_jel"].Value = jogviszonyFO.SZEMELY.ADOAZON;
            // The NEBIH and family-farm fields are converted and written only for records where
            // MgOstermelo is true.
            if (Szamfejtes.MgOstermelo(jogviszonyFO))
            {
                vallalkozas["NEBIH_tev_azon"].Value = NEBIHAzonKonvertal(jogviszonyFO.NEBIHTevekenysegAzon);
                vallalkozas["csaladigazd_ig_szama"].Value = OStermeloNyilvSzamKonvertal(jogviszonyFO.CSALGAZD);
            }

            // Citizenship is looked up by OrszagAzon in CSVReader.Orszag and written as its
            // ISO3166 value; with no match the field stays unset.
            Ber.Konstans.Orszag allampolgarsag = CSVReader.Orszag.FirstOrDefault(o => o.OrszagAzon == jogviszonyFO.SZEMELY.ALLAMPOLG);
            if (allampolgarsag != null)
            {
                vallalkozas["allampolgarsag"].Value = allampolgarsag.ISO3166;
            }

            vallalkozas["csaladi_titulus"].Value = szemely.TITULUS;
            vallalkozas["csaladi_vnev"].Value = szemely.VEZNEV;
            vallalkozas["csaladi_knev"].Value = szemely.UTONEV;

            // Previous names are written only when NEVVALTDATUM falls inside the period. A null
            // date becomes MinValue, which fails the start test unless KezdoDatum is itself
            // MinValue.
            if ((szemely.NEVVALTDATUM ?? DateTime.MinValue) <= VegDatum && (szemely.NEVVALTDATUM ?? DateTime.MinValue) >= KezdoDatum)
            {
                vallalkozas["elozo_titulus"].Value = szemely.ETITULUS;
                vallalkozas["elozo_vnev"].Value = szemely.EVEZNEV;
                vallalkozas["elozo_knev"].Value = szemely.EUTONEV;
            }

            vallalkozas["szuletesi_vnev"].Value = szemely.LVEZNEV;
            vallalkozas["szuletesi_knev"].Value = szemely.LUTONEV;
            if (szemely.NEME != null)
            {
                // NEME true gives "1" and false gives "2"; null leaves the field unset because of
                // the outer check.
                vallalkozas["neme"].Value = (szemely.NEME ?? false) == true ? "1" : "2";
            }
            vallalkozas["anyja_szuletesi_vnev"].Value = szemely.AVEZNEV;
            vallalkozas["anyja_szuletesi_knev"].Value = szemely.AUTONEV;

            vallalkozas["szuletesi_hely"].Value = szemely.SZULHELY;
            // A null birth date is formatted as DateTime.MinValue rather than left empty.
            vallalkozas["szuletesi_ido"].Value = datumforma(szemely.SZULIDO ?? DateTime.MinValue, false);
            vallalkozas["tajszam"].Value = szemely.TAJ;

            vallalkozas["szekhely_iranyitoszam"].Value = vallalat.IRSZAM;
            vallalkozas["szekhely_varos"].Value = vallalat.HELYSEG;
            vallalkozas["szekhely_kozter_nev"].Value = vallalat.UTCA;
            vallalkozas["szekhely_kozter_jelleg"].Value = vallalat.KOZTER;
            vallalkozas["szekhely_hazszam"].Value = vallalat.HAZSZAM;
            vallalkozas["szekhely_epulet"].Value = vallalat.EPULET;
            vallalkozas["szekhely_lepcsohaz"].Value = vallalat.LEPCSO;
            vallalkozas["szekhely_emelet"].Value = vallalat.EMELET;
            vallalkozas["szekhely_ajto"].Value = vallalat.AJTO;
            vallalkozas["ugyintezo_telefonszama"].Value = vallalat.TELEFON;
            vallalkozas["ugyintezo_neve"].Value = vallalat.UGYINT;
            vallalkozas["kezdo_datum"].Value = datumforma(KezdoDatum, false);
            vallalkozas["veg_datum"].Value = datumforma(VegDatum, false);

            // A quarterly filer gets frequency "N", and for MgOstermelo records one of two X
            // flags. "mgosterm_elozoev_8millio_alatt" is set only when the record is neither over
            // the 8 million test nor on the higher base for AktualisHonapInt. A monthly filer gets
            // "H" and the egyeni_vallakozo flag.
            if (SzamfejtesVallakozo.NegyedevesBevallo(jogviszonyFO))
            {
                vallalkozas["bevallas_gyakorisag"].Value = "N";

                if (Szamfejtes.MgOstermelo(jogviszonyFO))
                {
                    if (!Szamfejtes.MgOstermelo8millFolott(jogviszonyFO) &&
                        !Szamfejtes.MgOstermeloMagasabbAlap(jogviszonyFO, Globalis.AktualisHonapInt))
                    {
                        vallalkozas["mgosterm_elozoev_8millio_alatt"].Value = "X";
                    }
                    else
                    {
                        vallalkozas["ostermelo"].Value = "X";
                    }
                }
            }
            else
            {
                vallalkozas["bevallas_gyakorisag"].Value = "H";
                vallalkozas["egyeni_vallakozo"].Value = "X";
            }

            // Priority order: the suspension flag from Letrehoz first, then the company's FELVEG
            // value A, E or S. Any other FELVEG leaves bevallas_tipus unset.
            if (EgyediVallakozoSzuneteltetesKezdete)
            {
                vallalkozas["bevallas_tipus"].Value = "S";
            }
            else
            if (vallalat.FELVEG == Allando.FelszamolasTipus.AtalakulasA)
            {
                vallalkozas["bevallas_tipus"].Value = "A";
            }
            else
            if (vallalat.FELVEG == Allando.FelszamolasTipus.EgyeniVallakozoTevMegszuneseE)
            {
                vallalkozas["bevallas_tipus"].Value = "E";
            }
            else
            if (vallalat.FELVEG == Allando.FelszamolasTipus.SzuneteltetesS)
            {
                vallalkozas["bevallas_tipus"].Value = "S";
            }

            return hibaLista.Count;
        }

        /// <summary>
        /// Fills the NY page with the identifiers, the flag for paying contributions elsewhere, and
        /// the chosen higher base.
        /// </summary>
        public int LapNY(NyomtatvanyElemDictionary vallalkozas, BER.nyomtatvany ny58, JOGVISZONY jogviszonyFO, List<JOGVISZONY> osszesVallakozoiJogviszony)
        {
            vallalkozas["adoazonositoNY"].Value = jogviszonyFO.SZEMELY.ADOAZON;
            vallalkozas["adoszamNY"].Value = vallalat.ADOSZAM;

            // Each record with MASHOLTAG true sets the flag and the tax number, so when several
            // qualify the last one in list order supplies MASHOLASZ.
            foreach (var item in osszesVallakozoiJogviszony)
            {
                if (item.MASHOLTAG ?? false)
                {
                    vallalkozas["jarulekfizetes_tarsas_vallakozokent"].Value = "X";
                    vallalkozas["tarsas_vallakozas_adoszama"].Value = item.MASHOLASZ;
                }             
            }

            if (Szamfejtes.MgOstermeloMagasabbAlap(jogviszonyFO, Globalis.AktualisHonapInt))
            {
                // A null OstermeloMagasJarNegyedev counts as quarter 1. Quarter q covers months
                // 3q-2 to 3q; for q = 2 that is months 4, 5 and 6. When Honap is one of them, the
                // quarterly base is OSTHAVI times 3, for example 200000 gives 600000.
                if ((jogviszonyFO.OstermeloMagasJarNegyedev ?? 1) * 3 == Honap ||
                    (jogviszonyFO.OstermeloMagasJarNegyedev ?? 1) * 3 - 1 == Honap ||
                    (jogviszonyFO.OstermeloMagasJarNegyedev ?? 1) * 3 - 2 == Honap)
                {
                    vallalkozas["mgosterm_magasab_alap_valaszt"].ValueD = (jogviszonyFO.OSTHAVI ?? 0) * 3;
                }
            }

            return hibaLista.Count();
        }

        /// <summary>
        /// Fills page 01/01 for one record. The first payroll result decides the record-level
        /// flags, and amounts are sums over all of its results, rounded with Kerekit.
        /// </summary>
        public int Lap0101(NyomtatvanyElemDictionary vallalkozas, BER.nyomtatvany ny58, List<SZAMFEJT> szamfejtesek, int sorszam)
        {
            SZAMFEJT szamfejtes = szamfejtesek.FirstOrDefault();
            if (szamfejtes == null)
            {
                return hibaLista.Count;
            }

            // A record whose first result is Nyugdijas gets no 01/01 page at all.
            if (Szamfejtes.Nyugdijas(szamfejtes, false))
            {
                return hibaLista.Count;
            }

            // Every per-record page method sets the sequence before writing any field, so the
            // dictionary holds this record's number while its fields are filled.
            vallalkozas.JogviszonySorszam = sorszam;

            vallalkozas["nyugdijas_kod_01"].Value = szamfejtes.AlkMinNyugdijKod;
            vallalkozas["adoazonosito_01"].Value = szamfejtes.JOGVISZONY.SZEMELY.ADOAZON;
            vallalkozas["adoszam_01"].Value = vallalat.ADOSZAM;
            vallalkozas["jogviszony_sorszáma_01"].Value = sorszam.ToString();
            vallalkozas["oldalszam_01"].Value = sorszam.ToString();
            vallalkozas["alk_minosege_azonosito_01"].Value = AlkalmazasMinosegeKod(szamfejtes);

            JOGVISZONY jogv = szamfejtesek.FirstOrDefault().JOGVISZONY;
            // The insured period is the later of KezdoDatum and BELEPES, and the earlier of
            // VegDatum and KILEPES.
            vallalkozas["bizt_tól_01_01"].Value = datumforma(IdoszakKezdoVagyJOGVKezdet(jogv), false);
            vallalkozas["bizt_ig_01_01"].Value = datumforma(IdoszakVegVagyJOGVVege(jogv), false);

            // "I" only when the minimum base is GarantaltMinimalberG; every other value gives "N".
            if (szamfejtes.MinimumJarulekAlap == Allando.MinJarulekAlap.GarantaltMinimalberG)
            {
                vallalkozas["vegzettseg_01"].Value = "I";
            }
            else
            {
                vallalkozas["vegzettseg_01"].Value = "N";
            }

            // The remaining family allowance is the sum over results of the maximum from
            // CsaladiKedvezmenyMaximuma minus EltartottKedvezmenyErteke. For example, a maximum of
            // 40000 with 25000 used leaves 15000.
            decimal csaladikedvezmeny = 0;
            foreach (var item in szamfejtesek)
            {
                decimal order = 0;
                Szamfejtes.CsaladiKedvezmenyMaximuma(out order, item);
                decimal citem = order - item.EltartottKedvezmenyErteke;
                csaladikedvezmeny += citem;
            }

            decimal vallalkozoKivet = 0;
            decimal? vallalkozoKivetAdomentes = null;
            // If any result uses Atalanyado2, the withdrawal is the flat-rate base plus its exempt
            // part, and the exempt part is also kept separately. Otherwise it is OsszevontAdoAlap
            // plus the two SZJA allowance amounts, and the exempt value stays null.
            if (szamfejtesek.Any(s => s.EgyeniVallalkozoSZJASzamitasiMod == Allando.EgyeniSZJAFizetesModja.Atalanyado2))
            {
                vallalkozoKivet = szamfejtesek.Sum(sz => sz.AtalanyAdoTargyhaviAdoalap + sz.AtalanyadozoTargyhaviAdomentesAlap).Kerekit();
                vallalkozoKivetAdomentes = szamfejtesek.Sum(sz => sz.AtalanyadozoTargyhaviAdomentesAlap).Kerekit();
            }
            else
            {
                vallalkozoKivet = szamfejtesek.Sum(sz => sz.OsszevontAdoAlap + sz.Anya4GyermekSZJAKedvOsszeg + sz.FiatalKedvezmenySZJAKedvOsszeg).Kerekit();
            }

            // The family contribution allowance needs the record flag, a positive remainder and a
            // non-zero withdrawal; if any one is missing the field is "N".
            if (szamfejtes.CsaladiKedvJarulekokbol && csaladikedvezmeny > 0 && vallalkozoKivet != 0)
            {
                vallalkozas["csalad_jarkedv_igenybevetele_01"].Value = "I";
            }
            else
            {
                vallalkozas["csalad_jarkedv_igenybevetele_01"].Value = "N";
            }

            // The anya field is written only when NEME is false; for true or null it stays unset.
            if (szamfejtes.JOGVISZONY.SZEMELY.NEME == false)
            {
                if (szamfejtesek.Any(sz => sz.Anya4GyermekSZJAKedvOsszeg > 0))
                {
                    vallalkozas["anya_kedv_01_01"].Value = "I";
                }
                else
                {
                    vallalkozas["anya_kedv_01_01"].Value = "N";
                }
            }

            // "I" requires both a positive young-person allowance and the family allowance field
            // already set to "I", so this must follow that decision.
            if (szamfejtesek.Any(sz => sz.FiatalKedvezmenySZJAKedvOsszeg > 0)
                && vallalkozas["csalad_jarkedv_igenybevetele_01"].Value == "I")
            {
                vallalkozas["fiatal_kedv_01_01"].Value = "I";
            }
            else
            {
                vallalkozas["fiatal_kedv_01_01"].Value = "";
            }

            vallalkozas["szocho_ado_alap_01"].ValueD = szamfejtesek.Sum(sz => sz.SzocHoAdoAlap).Kerekit();

            // The base times the percentage returned for KezdoDatum's month, divided by 100 and
            // rounded. For example, a base of 300000 at 13 gives 39000.
            vallalkozas["szamitott_szocho_01"].ValueD = (vallalkozas["szocho_ado_alap_01"].ValueD * Allando.SzocialHozzajarulasiAdoSzazalekH(KezdoDatum.Month) / 100).Kerekit();

            // The changed-work-capacity amounts are written only when the flag is set and its date
            // range overlaps the period; the written start and end are clipped to the insured
            // period.
            if (szamfejtes.MegvaltozottMunkakepesseg && Segedeszkoz.VanAtfedesazIdoszakokKozott(szamfejtes.MegvaltozottMunkakepessegDatumtol, szamfejtes.MegvaltozottMunkakepessegDatumig, KezdoDatum, VegDatum))
            {
                vallalkozas["szocho_kedv_osszeg_01"].ValueD_Ures = (szamfejtesek.Sum(sz => sz.MegvaltozottMunkakepessegKedvOsszeg) ?? 0).Kerekit();
                vallalkozas["szocho_kedv_alapja_01"].ValueD = (szamfejtesek.Sum(sz => sz.SzochoKedv000SzazAlap) ?? 0).Kerekit();
                vallalkozas["szocho_kedv_kezdet_01"].Value = datumforma(Segedeszkoz.Kesobbi(jogv.MegvaltozottMunkakepessegDatumtol ?? KezdoDatum, IdoszakKezdoVagyJOGVKezdet(jogv)), false);
                vallalkozas["szocho_kedv_veg_01"].Value = datumforma(Segedeszkoz.Korabbi(jogv.MegvaltozottMunkakepessegDatumig ?? VegDatum, IdoszakVegVagyJOGVVege(jogv)), false);
            }

            vallalkozas["szocho_ado_osszeg_01"].ValueD = szamfejtesek.Sum(sz => sz.SzocHoOsszeg).Kerekit();
            vallalkozas["tbjarulek_alapja_01"].ValueD = szamfejtesek.Sum(sz => sz.TbJarulekAlap).Kerekit();

            // The whole family-allowance block runs only with a positive TB base and "I";
            // otherwise none of its fields are written in this call.
            if (vallalkozas["tbjarulek_alapja_01"].ValueD > 0 && vallalkozas["csalad_jarkedv_igenybevetele_01"].Value == "I")
            {
                vallalkozas["szemelyi_kedv_osszeg_01"].ValueD = szamfejtesek.Sum(k => k.SzemelyiKedvErteke).Kerekit();
                vallalkozas["elsohazasok_nem_erv_osszeg_01"].ValueD = szamfejtesek.Sum(k => k.HazasKedvezmenyErteke).Kerekit();
                vallalkozas["vallalkozoi_kivet_01"].ValueD = vallalkozoKivet;
                if (vallalkozoKivetAdomentes.HasValue)
                {
                    vallalkozas["vallalkozoi_kivet_adomentes_01"].ValueD = vallalkozoKivetAdomentes.Value;
                }
                vallalkozas["fiatalok_kedvezmeny_01"].ValueD = szamfejtesek.Sum(k => k.FiatalKedvezmenySZJAKedvOsszeg).Kerekit();
                if (vallalkozas["csalad_jarkedv_igenybevetele_01"].Value == "I")
                {
                    vallalkozas["vallakozoi_kivet_havi_adoeloleg_01"].ValueD = 0;
                }
                else
                {
                    vallalkozas["vallakozoi_kivet_havi_adoeloleg_01"].ValueD = szamfejtesek.Sum(sz => sz.VallalkozoiSZJAEloleg).Kerekit();
                }

                vallalkozas["csaladi_jarkedv_alapja_01"].ValueD = csaladikedvezmeny;

                // With the anya allowance the remainder is the base minus the first-marriage
                // amount. Otherwise the withdrawal minus its exempt part is added, and the
                // young-person, personal and first-marriage amounts are subtracted.
                if (vallalkozas["anya_kedv_01_01"].Value == "I")
                {
                    vallalkozas["csaladi_kedvezmeny_meg_nem_erve_osszeg_01"].ValueD = vallalkozas["csaladi_jarkedv_alapja_01"].ValueD - vallalkozas["elsohazasok_nem_erv_osszeg_01"].ValueD;
                }
                else
                {
                    vallalkozas["csaladi_kedvezmeny_meg_nem_erve_osszeg_01"].ValueD = vallalkozas["csaladi_jarkedv_alapja_01"].ValueD
                        + vallalkozas["vallalkozoi_kivet_01"].ValueD - vallalkozas["vallalkozoi_kivet_adomentes_01"].ValueD - vallalkozas["fiatalok_kedvezmeny_01"].ValueD
                        - vallalkozas["szemelyi_kedv_osszeg_01"].ValueD
                        - vallalkozas["elsohazasok_nem_erv_osszeg_01"].ValueD;
                }

                // Fifteen percent of the allowance base, not rounded; for example 15000 gives
                // 2250.
                vallalkozas["csaladi_jarkedv_osszege_01"].ValueD = vallalkozas["csaladi_jarkedv_alapja_01"].ValueD * 15 / 100;

                vallalkozas["csaladi_jarkedv_ervenyesitheto_osszege_01"].ValueD = szamfejtesek.Sum(sz => sz.CsaladiKedvTbJarulekOsszeg).Kerekit();
                vallalkozas["tbjarulek_cskedv_osszeg_01"].ValueD = szamfejtesek.Sum(sz => sz.CsaladiKedvTbJarulekOsszeg).Kerekit();
            }

            vallalkozas["tbjarulek_befiz_osszeg_01"].ValueD = szamfejtesek.Sum(sz => sz.TbJarulekOsszeg).Kerekit();
            // The total is the family-allowance part plus the paid part; when the block above was
            // skipped, the family-allowance field was not written by this call.
            vallalkozas["tbjarulek_osszeg_01"].ValueD = vallalkozas["tbjarulek_cskedv_osszeg_01"].ValueD +
                vallalkozas["tbjarulek_befiz_osszeg_01"].ValueD;

            return hibaLista.Count();
        }

        /// <summary>
        /// The counterpart of Lap0101 for records where MgOstermelo is true. It has no pensioner
        /// skip and no withdrawal condition on the family allowance flag, and it computes the TB
        /// contribution from its base.
        /// </summary>
        public int Lap0102(NyomtatvanyElemDictionary vallalkozas, BER.nyomtatvany ny58, List<SZAMFEJT> szamfejtesek, int sorszam)
        {
            SZAMFEJT szamfejtes = szamfejtesek.FirstOrDefault();
            if (szamfejtes == null)
            {
                return hibaLista.Count;
            }

            vallalkozas.JogviszonySorszam = sorszam;

            vallalkozas["adoazonosito_02"].Value = szamfejtes.JOGVISZONY.SZEMELY.ADOAZON;
            vallalkozas["adoszam_02"].Value = vallalat.ADOSZAM;
            vallalkozas["jogviszony_sorszáma_02"].Value = sorszam.ToString();
            vallalkozas["oldalszam_02"].Value = sorszam.ToString();

            vallalkozas["nyugdijas_kod_02"].Value = szamfejtes.AlkMinNyugdijKod;
            vallalkozas["alk_minosege_azonosito_02"].Value = AlkalmazasMinosegeKod(szamfejtes);

            vallalkozas["bizt_tól_01_02"].Value = datumforma(IdoszakKezdoVagyJOGVKezdet(szamfejtes.JOGVISZONY), false);
            vallalkozas["bizt_ig_01_02"].Value = datumforma(IdoszakVegVagyJOGVVege(szamfejtes.JOGVISZONY), false);

            decimal csaladikedvezmeny = 0;
            foreach (var item in szamfejtesek)
            {
                decimal order = 0;
                Szamfejtes.CsaladiKedvezmenyMaximuma(out order, item);
                decimal citem = order - item.EltartottKedvezmenyErteke;
                csaladikedvezmeny += citem;
            }
            // Unlike page 01/01, a zero income does not turn this flag off.
            if (szamfejtes.CsaladiKedvJarulekokbol && csaladikedvezmeny > 0)
            {
                vallalkozas["csalad_jarkedv_igenybevetele_02"].Value = "I";
            }
            else
            {
                vallalkozas["csalad_jarkedv_igenybevetele_02"].Value = "N";
            }

            if (szamfejtes.JOGVISZONY.SZEMELY.NEME == false)
            {
                if (szamfejtesek.Any(sz => sz.Anya4GyermekSZJAKedvOsszeg > 0))
                {
                    vallalkozas["anya_kedv_01_02"].Value = "I";
                }
                else
                {
                    vallalkozas["anya_kedv_01_02"].Value = "N";
                }
            }

            // Here the young-person flag is "I" or "N" on its own, with no dependence on the
            // family allowance field.
            if (szamfejtesek.Any(sz => sz.FiatalKedvezmenySZJAKedvOsszeg > 0))
            {
                vallalkozas["fiatal_kedv_01_02"].Value = "I";
            }
            else
            {
                vallalkozas["fiatal_kedv_01_02"].Value = "N";
            }

            vallalkozas["tbjarulek_alapja_02"].ValueD = szamfejtesek.Sum(sz => sz.TbJarulekAlap).Kerekit();

            if (vallalkozas["tbjarulek_alapja_02"].ValueD > 0)
            {
                if (vallalkozas["csalad_jarkedv_igenybevetele_02"].Value == "I")
                {
                    vallalkozas["szemelyi_kedv_osszeg_02"].ValueD = szamfejtesek.Sum(k => k.SzemelyiKedvErteke).Kerekit();
                    vallalkozas["elsohazasok_nem_erv_osszeg_02"].ValueD = szamfejtesek.Sum(k => k.HazasKedvezmenyErteke).Kerekit();

                    vallalkozas["fiatalok_kedvezmeny_02"].ValueD = szamfejtesek.Sum(k => k.FiatalKedvezmenySZJAKedvOsszeg).Kerekit();

                    vallalkozas["mgostermelo_jovedelem_02"].ValueD = szamfejtesek.Sum(sz => sz.OsszevontAdoAlap + sz.Anya4GyermekSZJAKedvOsszeg + sz.FiatalKedvezmenySZJAKedvOsszeg).Kerekit();

                    vallalkozas["csaladi_jarkedv_alapja_02"].ValueD = csaladikedvezmeny;

                    // Same remainder formula as page 01/01, with the mgostermelo income in place
                    // of the withdrawal and no exempt part.
                    if (vallalkozas["anya_kedv_01_02"].Value == "I")
                    {
                        vallalkozas["csaladi_kedvezmeny_meg_nem_erve_osszeg_02"].ValueD = vallalkozas["csaladi_jarkedv_alapja_02"].ValueD - vallalkozas["elsohazasok_nem_erv_osszeg_02"].ValueD;
                    }
                    else
                    {
                        vallalkozas["csaladi_kedvezmeny_meg_nem_erve_osszeg_02"].ValueD = vallalkozas["csaladi_jarkedv_alapja_02"].ValueD + vallalkozas["mgostermelo_jovedelem_02"].ValueD
                            - vallalkozas["fiatalok_kedvezmeny_02"].ValueD
                            - vallalkozas["szemelyi_kedv_osszeg_02"].ValueD
                            - vallalkozas["elsohazasok_nem_erv_osszeg_02"].ValueD;
                    }

                    vallalkozas["csaladi_jarkedv_osszege_02"].ValueD = vallalkozas["csaladi_jarkedv_alapja_02"].ValueD * 15 / 100;
                    vallalkozas["tbjarulek_cskedv_osszeg_02"].ValueD = szamfejtesek.Sum(sz => sz.CsaladiKedvTbJarulekOsszeg).Kerekit();
                }

                // The contribution is 18.5 percent of the base, rounded, and the paid amount is
                // that minus the family-allowance part. For example, a base of 400000 gives 74000.
                vallalkozas["tbjarulek_osszeg_02"].ValueD = (vallalkozas["tbjarulek_alapja_02"].ValueD * 18.5m / 100).Kerekit();
                vallalkozas["tbjarulek_befiz_osszeg_02"].ValueD = vallalkozas["tbjarulek_osszeg_02"].ValueD - vallalkozas["tbjarulek_cskedv_osszeg_02"].ValueD;
            }

            return hibaLista.Count();
        }

        /// <summary>
        /// Returns the later of KezdoDatum and BELEPES; a null BELEPES leaves KezdoDatum.
        /// </summary>
        private DateTime IdoszakKezdoVagyJOGVKezdet(JOGVISZONY j)
        {
            if (KezdoDatum < (j.BELEPES ?? DateTime.MinValue))
            {
                return j.BELEPES ?? DateTime.MinValue;
            }

            return KezdoDatum;
        }

        /// <summary>
        /// Returns the earlier of VegDatum and KILEPES; a null KILEPES leaves VegDatum.
        /// </summary>
        private DateTime IdoszakVegVagyJOGVVege(JOGVISZONY j)
        {
            if (VegDatum > (j.KILEPES ?? DateTime.MaxValue))
            {
                return j.KILEPES ?? DateTime.MaxValue;
            }

            return VegDatum;
        }

        /// <summary>
        /// Fills page 2 for one record: up to 14 absence lines and the parental-benefit and Orokdij
        /// work ranges. The identifying fields are written only if at least one of these produced
        /// data.
        /// </summary>
        public int Lap2(NyomtatvanyElemDictionary vallalkozas, BER.nyomtatvany ny58, List<SZAMFEJT> szamfejtesek, int sorszam)
        {
            bool kitoltendo = false;

            SZAMFEJT szamfejtes = szamfejtesek.FirstOrDefault();
            if (szamfejtes == null)
            {
                return hibaLista.Count;
            }

            JOGVISZONY jogv = szamfejtes.JOGVISZONY;

            vallalkozas.JogviszonySorszam = sorszam;

            JOGVISZONY jogvOsszefuggo = szamfejtesek.FirstOrDefault().JOGVISZONY;

            // Absences from all results, excluding the suspension code, ordered by payroll month
            // and then start day. Only the first 14 are written, into slots numbered "01" to "14".
            List<SZTAVOL> tavollevolist = szamfejtesek.SelectMany(sz => sz.SZTAVOL).Where(t => t.TAVOKAZ != Tav.Tk.EgyediVallSzuneteltetes).OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t => t.TOL).ToList();
            int i;
            for (i = 0; i < tavollevolist.Count() && i < 14; i++)
            {
                kitoltendo = true;
                vallalkozas["biztszun_kod_" + (i + 1).ToString("D2")].Value = tavollevolist[i].TAVOK.JOGSZABALY;
                // Dates are built from the payroll year, the result's month and the TOL or IG day;
                // a null day becomes 1.
                vallalkozas["biztszun_tol_" + (i + 1).ToString("D2")].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, tavollevolist[i].SZAMFEJT.IDOSZAK, tavollevolist[i].TOL ?? 1), false);
                vallalkozas["biztszun_ig_" + (i + 1).ToString("D2")].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, tavollevolist[i].SZAMFEJT.IDOSZAK, (tavollevolist[i].IG ?? 1)), false);
            }

            if (jogv.GYEDMelletiMunkavegzes)
            {
                // Overlap test against the insured period, where a null start or end stands for
                // the period bound. The written range is clipped to the insured period, with the
                // year's first or last day used when a bound is null.
                if ((jogv.GYEDMelletiMunkavegzesDatumTol ?? IdoszakKezdoVagyJOGVKezdet(jogv)) <= IdoszakVegVagyJOGVVege(jogv) && (jogv.GYEDMelletiMunkavegzesDatumIg ?? IdoszakVegVagyJOGVVege(jogv)) >= IdoszakKezdoVagyJOGVKezdet(jogv))
                {
                    kitoltendo = true;
                    vallalkozas["GYED_melleti_munkavegezes_tol"].Value = datumforma(Segedeszkoz.Kesobbi(IdoszakKezdoVagyJOGVKezdet(jogv), jogv.GYEDMelletiMunkavegzesDatumTol ?? Allando.EvElsoNapja), false);
                    vallalkozas["GYED_melleti_munkavegezes_ig"].Value = datumforma(Segedeszkoz.Korabbi(IdoszakVegVagyJOGVVege(jogv), jogv.GYEDMelletiMunkavegzesDatumIg ?? Allando.EvUtolsoNapja), false);
                }
            }
            if (jogv.GYESMelletiMunkavegzes)
            {
                if ((jogv.GYESMelletiMunkavegzesDatumTol ?? IdoszakKezdoVagyJOGVKezdet(jogv)) <= IdoszakVegVagyJOGVVege(jogv) && (jogv.GYESMelletiMunkavegzesDatumIg ?? IdoszakVegVagyJOGVVege(jogv)) >= IdoszakKezdoVagyJOGVKezdet(jogv))
                {
                    kitoltendo = true;
                    vallalkozas["GYES_melleti_munkavegezes_tol"].Value = datumforma(Segedeszkoz.Kesobbi(IdoszakKezdoVagyJOGVKezdet(jogv), jogv.GYESMelletiMunkavegzesDatumTol ?? Allando.EvElsoNapja), false);
                    vallalkozas["GYES_melleti_munkavegezes_ig"].Value = datumforma(Segedeszkoz.Korabbi(IdoszakVegVagyJOGVVege(jogv), jogv.GYESMelletiMunkavegzesDatumIg ?? Allando.EvUtolsoNapja), false);
                }
            }
            if (jogv.OrokdijMelletiMunkavegzes == true)
            {
                if ((jogv.OrokdijMelletiMunkavegzesDatumTol ?? IdoszakKezdoVagyJOGVKezdet(jogv)) <= IdoszakVegVagyJOGVVege(jogv) && (jogv.OrokdijMelletiMunkavegzesDatumIg ?? IdoszakVegVagyJOGVVege(jogv)) >= IdoszakKezdoVagyJOGVKezdet(jogv))
                {
                    kitoltendo = true;
                    vallalkozas["Orokdij_melleti_munkavegezes_tol"].Value = datumforma(Segedeszkoz.Kesobbi(IdoszakKezdoVagyJOGVKezdet(jogv), jogv.OrokdijMelletiMunkavegzesDatumTol ?? Allando.EvElsoNapja), false);
                    vallalkozas["Orokdij_melleti_munkavegezes_ig"].Value = datumforma(Segedeszkoz.Korabbi(IdoszakVegVagyJOGVVege(jogv), jogv.OrokdijMelletiMunkavegzesDatumIg ?? Allando.EvUtolsoNapja), false);
                }
            }
            // Only when something was written above does the page get its identifiers, sequence
            // and insured period.
            if (kitoltendo == true)
            {                
                vallalkozas["adoazonositoL2"].Value = jogv.SZEMELY.ADOAZON;
                vallalkozas["adoszamL2"].Value = vallalat.ADOSZAM;
                vallalkozas["oldalszamL2"].Value = sorszam.ToString();
                vallalkozas["jogviszony_sorszáma_L2"].Value = sorszam.ToString();
                if (!Szamfejtes.Nyugdijas(szamfejtes, false))
                {
                    vallalkozas["nyugdijas_kod_L2"].Value = szamfejtes.AlkMinNyugdijKod;
                }
                else
                {
                    vallalkozas["nyugdijas_kod_L2"].Value = szamfejtes.AlkMinNyugdijKod;
                }

                vallalkozas["alk_minosege_azonosito_L2"].Value = AlkalmazasMinosegeKod(szamfejtes);

                vallalkozas["biztositas_tol"].Value = datumforma(IdoszakKezdoVagyJOGVKezdet(jogvOsszefuggo), false);
                vallalkozas["biztositas_ig"].Value = datumforma(IdoszakVegVagyJOGVVege(jogvOsszefuggo), false);
            }
            return hibaLista.Count;
        }

        /// <summary>
        /// Page 03 carries only the identifiers; Letrehoz calls it only for self-revision types.
        /// </summary>
        public int Lap03(NyomtatvanyElemDictionary vallalkozas, JOGVISZONY jogviszonyFO)
        {
            vallalkozas["adoazonosito03"].Value = jogviszonyFO.SZEMELY.ADOAZON;
            vallalkozas["adoszam03"].Value = vallalat.ADOSZAM;

            return hibaLista.Count;
        }

        public int Lap04(NyomtatvanyElemDictionary vallalkozas, JOGVISZONY jogviszonyFO)
        {
            // The page number is written as an empty string.
            vallalkozas["oldalszam04"].Value = "";
            vallalkozas["adoazonosito04"].Value = jogviszonyFO.SZEMELY.ADOAZON;
            vallalkozas["adoszam04"].Value = vallalat.ADOSZAM;
            vallalkozas["nev04"].Value = Segedeszkoz.TeljesNev(jogviszonyFO.SZEMELY, Segedeszkoz.NevTipus.Mostani);

            return hibaLista.Count;
        }

        /// <summary>
        /// Static logger named after the declaring type, resolved once when the class is first
        /// used.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}

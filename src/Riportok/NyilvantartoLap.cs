/*
 * Builds the two data sources of the RDLC income register sheet for one employment relation: one
 * header record with company and person details, and a list of preformatted monthly rows. The
 * constructor looks up the relation and stores the sheet type and month range. AdatForras
 * optionally refreshes payroll tables, assembles the header and calls ReszletesAdatokEloallitasa.
 * That method lays out the candidate rows as NyilvLapErtek objects in printed order and fills
 * their twelve monthly slots from the current payrolls, with helper methods inserting grouped
 * detail rows packed by Tomorit. RiportAdatokFelepitese then keeps the rows matching the sheet
 * type, formats the chosen months, adds totals and drops empty rows.
 */
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    /// <summary>
    /// Jövedelem-nyilvántartó lap legyártásáért felelős riport-leíró osztály
    /// </summary>
    public class NyilvantartoLap : RiportAlap
    {
        #region Public Properties

        /// <summary>
        /// Riport címe
        /// </summary>
        public string RiportNev { get; set; }
        /// <summary>
        /// A cég neve
        /// </summary>
        public string Cegnev { get; set; }
        /// <summary>
        /// Címe
        /// </summary>
        public string CegCim { get; set; }
        /// <summary>
        /// Adószáma
        /// </summary>
        public string Adoszam { get; set; }
        /// <summary>
        /// Dolgozó neve
        /// </summary>
        public string SzemelyNev { get; set; }
        /// <summary>
        /// Dolgozó születési neve
        /// </summary>
        public string SzuletesiNev { get; set; }
        /// <summary>
        /// Dolgozó anyja neve
        /// </summary>
        public string AnyjaNeve { get; set; }
        /// <summary>
        /// Lakcíme
        /// </summary>
        public string Cim { get; set; }
        /// <summary>
        /// Születési helye, ideje
        /// </summary>
        public string SzulHeylIdo { get; set; }
        /// <summary>
        /// Adóazonosító jele
        /// </summary>
        public string Adoazonosito { get; set; }
        /// <summary>
        /// TAJ száma
        /// </summary>
        public string TAJ { get; set; }
        /// <summary>
        /// Belépés
        /// </summary>
        public string Beleleps { get; set; }
        /// <summary>
        /// Kilépés
        /// </summary>
        public string Kilepes { get; set; }
        /// <summary>
        /// Hozott kilépő adatlap
        /// </summary>
        public string HozottKilepo { get; set; }
        /// <summary>
        /// Foglalkoztatás jellege
        /// </summary>
        public string FogJelleg { get; set; }
        /// <summary>
        /// Foglalkoztatás módja
        /// </summary>
        public string FogMod { get; set; }
        /// <summary>
        /// FEOR-száma
        /// </summary>
        public string FEOR { get; set; }

        #endregion Public Properties

        /// <summary>
        /// One printed line of the sheet as the report's "NyilvLapSor" data source sees it: every
        /// cell is already formatted text, so the report only lays out strings and does no number
        /// formatting of its own.
        /// </summary>
        public struct NyilvLapSor
        {
            /// <summary>
            /// Row label shown in the first column; detail rows carry the " -" indent prefix inside
            /// this text rather than in a separate field.
            /// </summary>
            public string Megnevezes { get; set; }
            /// <summary>
            /// Copied from NyilvLapErtek.KozepreRendez; it tells the report to centre the row's
            /// cells, which the text-valued absence rows and the payment-method row request.
            /// </summary>
            public bool Kozeprerendez { get; set; }
            /// <summary>
            /// Ho01 to Ho12 hold the January to December cells; a month outside the requested
            /// HonapTol..HonapIg range is left null.
            /// </summary>
            public string Ho01 { get; set; }
            public string Ho02 { get; set; }
            public string Ho03 { get; set; }
            public string Ho04 { get; set; }
            public string Ho05 { get; set; }
            public string Ho06 { get; set; }
            public string Ho07 { get; set; }
            public string Ho08 { get; set; }
            public string Ho09 { get; set; }
            public string Ho10 { get; set; }
            public string Ho11 { get; set; }
            public string Ho12 { get; set; }
            /// <summary>
            /// Formatted total of the months in the requested range; stays null when the row has no
            /// numeric value or its Osszesit flag is off.
            /// </summary>
            public string Osszes { get; set; }
        }

        /// <summary>
        /// Marks which sheet types a row belongs to; because each member is a separate bit, one row
        /// can appear on several sheet types and RiportAdatokFelepitese tests membership with
        /// HasFlag.
        /// </summary>
        [System.Flags]
        public enum Tipus : short
        {
            /// <summary>
            /// Values are distinct powers of two, so they combine with | and can be removed with
            /// &amp; ~ without overlapping.
            /// </summary>
            Alkalmazott = 1,
            Vallakozo = 2,
            Egyeb = 4,
            Egysz = 8
        }

        /// <summary>
        /// Number of monthly slots in every row; it sizes the ErtekD and ErtekS arrays and is the
        /// upper bound for any IDOSZAK used as an index, so periods above it are ignored by the
        /// helper lists.
        /// </summary>
        private const int HonapokSzama = 12;

        /// <summary>
        /// Union of all four sheet types; rows built from it, or from it minus a bit such as
        /// Mindenki &amp; ~Tipus.Egysz, appear on every sheet type except the removed ones.
        /// </summary>
        private const Tipus Mindenki = Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz;

        /// <summary>
        /// Working row used while collecting data: it holds twelve numeric and twelve text slots
        /// plus display flags, and it is a class so rows already added to the list can still be
        /// filled in by reference later.
        /// </summary>
        public class NyilvLapErtek
        {
            public string Megnevezes;
            public bool KozepreRendez;
            /// <summary>
            /// When true the row is printed even if all its cells are empty; spacer rows with an
            /// empty label use this to keep gaps in the layout.
            /// </summary>
            public bool MindigMutat;
            public Tipus Tipus;
            /// <summary>
            /// Numeric value per month, index 0 for January; null means no value, and
            /// RiportAdatokFelepitese prints ErtekS instead when the value is null or zero.
            /// </summary>
            public decimal?[] ErtekD;
            /// <summary>
            /// Text value per month, used for absence date ranges, the payment method and the
            /// explicit "0" placed on reduced-contribution rows.
            /// </summary>
            public string[] ErtekS;
            /// <summary>
            /// Parent label for sub-rows; Tomorit only merges rows whose Os also matches, so
            /// identically named sub-rows of different benefits stay under their own parent.
            /// </summary>
            public string Os;
            /// <summary>
            /// Number of decimals used when formatting the cells and the total; 0 also makes the
            /// total add each month through Kerekit.
            /// </summary>
            public int tizedesjegy;
            /// <summary>
            /// Whether a total is computed in the Osszes column; rows that hold cumulative figures
            /// or percentages are created with false so no sum is shown.
            /// </summary>
            public bool Osszesit;

            /// <summary>
            /// Defaults give a left-aligned, totalled, optional row with no parent and whole-number
            /// formatting; both value arrays start with all twelve slots null.
            /// </summary>
            public NyilvLapErtek(string megnevezes, Tipus tipus, bool mindigMutat = false, bool kozepreRendez = false, bool osszesit = true, string os = "")
            {
                this.Megnevezes = megnevezes;
                this.KozepreRendez = kozepreRendez;
                this.MindigMutat = mindigMutat;
                this.Tipus = tipus;
                this.tizedesjegy = 0;
                this.Osszesit = osszesit;
                this.Os = os;
                this.ErtekD = new decimal?[HonapokSzama];
                this.ErtekS = new string[HonapokSzama];
            }
        }

        /// <summary>
        /// Indent prefix put before detail row labels so they read as items under the preceding
        /// heading row.
        /// </summary>
        private const string Bekezdes = " -";

        /// <summary>
        /// Takes the relation id, the sheet type, whether the call comes from payroll processing,
        /// and an inclusive 1-based month range that defaults to the whole year.
        /// </summary>
        public NyilvantartoLap(int JogAzon, Tipus lapTipus, bool szamfejtesbolHiv, int honapTol = 1, int honapIg = HonapokSzama)
        {
            LapTipus = lapTipus;
            // FirstOrDefault leaves jogviszony null when no relation has this id; AdatForras then
            // returns an empty source list instead of building the sheet.
            jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => j.JOGAZON == JogAzon);
            HonapTol = honapTol;
            HonapIg = honapIg;
            SzamfejtesbolHiv = szamfejtesbolHiv;
            DefinicioNev = "NyilvantartoLap.rdlc";
            AdatForrasNev = "DataSet";
            ParameterHozzaad(new ReportParameter("KepFile", "file://" + Segedeszkoz.CegLogo()));
        }

        /// <summary>
        /// Returns two sources in a fixed order: the header record named by AdatForrasNev and the
        /// detail rows named "NyilvLapSor"; the report definition looks these up by name.
        /// </summary>
        public override List<ReportDataSource> AdatForras()
        {
            // Outside payroll processing the payroll base tables are refreshed first, so the sheet
            // reads up-to-date figures; when called from payroll the caller's data is used as it
            // stands.
            if (!SzamfejtesbolHiv)
            {
                Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            }

            // The refresh above still runs for an unknown relation; only the data building is
            // skipped and an empty list is returned.
            if (jogviszony == null)
            {
                return new List<ReportDataSource>();
            }

            var dataSource = new ReportDataSource();

            dataSource.Name = AdatForrasNev;

            var szemely = jogviszony.SZEMELY;

            var lista = new List<object>();
            var fogmodSablonok = new Allando.FoglalkoztatasModja();
            var fogjelSablonok = new Allando.FoglalkoztatasJellege();

            // The title follows the sheet type with an exact match for the first three values; any
            // other value, including a combination of flags, gets the simplified-employment title.
            string cim;
            if (LapTipus == Tipus.Alkalmazott)
            {
                cim = "ALKALMAZOTTI JÖVEDELEM-NYILVÁNTARTÓ LAP";
            }
            else if (LapTipus == Tipus.Vallakozo)
            {
                cim = "VÁLLALKOZÓI JÖVEDELEM-NYILVÁNTARTÓ LAP";
            }
            else if (LapTipus == Tipus.Egyeb)
            {
                cim = "EGYÉB KIFIZETÉSEK NYILVÁNTARTÓ LAP";
            }
            else
            {
                cim = "EGYSZERŰSÍTETT FOGLALKOZTATOTT NYILVÁNTARTÓ LAP";
            }
            string Mikortol = "";
            string Mikorig = "";
            string Hogyan = "";
            // For simplified employment the start date, end date and employment mode are left
            // empty in the header; every other relation shows them.
            if (jogviszony.FoglalkozasJellege != (string)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                Mikortol = jogviszony.BELEPES.toStringSpecHu(false);
                Mikorig = jogviszony.KILEPES.toStringSpecHu(false);
                Hogyan = fogmodSablonok.KeresSzoveg(jogviszony.FOGMOD);
            }
            var hozottKilepoAdatlap = "";
            // The header notes a brought-in leaving datasheet when leaving-sheet data exists or
            // either carried-over day count is non-null and non-zero; a carried-over count of 0
            // alone does not trigger the note.
            if (jogviszony.KilepoAdatlapAdat.Count > 0
                || (jogviszony.HozottElozolegKivettBetegszabadsagNapok != null && jogviszony.HozottElozolegKivettBetegszabadsagNapok != 0)
                || (jogviszony.HozottEddigiEgyszFoglNapok != null && jogviszony.HozottEddigiEgyszFoglNapok != 0))
            {
                hozottKilepoAdatlap = "Hozott kilépő adatlap feltöltve.";
            }
            // Anonymous header record; the RDLC binds its fields by property name, so renaming a
            // property here breaks the matching text box in the report.
            var adatok = new
            {
                Cim = cim,
                Cegnev = Segedeszkoz.Right(Adatbazis.DB.vallalat.VAzon, 3) + " " + Adatbazis.DB.vallalat.VNEV,
                Cegcim = Segedeszkoz.TeljesCim(Adatbazis.DB.vallalat),
                Adoszam = Segedeszkoz.AdoszamFormazasa(Adatbazis.DB.vallalat.ADOSZAM),
                Szemelynev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani),
                Szuletesinev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Szuletesi),
                Anyja = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Anyja),
                Szulhelyido = szemely.SZULHELY + ", " + szemely.SZULIDO.toStringSpecHu(false),
                Lakcim = Segedeszkoz.TeljesCim(szemely),
                Adoazon = szemely.ADOAZON,
                TAJ = Segedeszkoz.TAJFormazas(szemely.TAJ),
                Foglkoz = fogjelSablonok.KeresSzoveg(jogviszony.FoglalkozasJellege),
                Mikortol = Mikortol,
                Mikorig = Mikorig,
                Hogyan = Hogyan,
                Feor = Segedeszkoz.AktualisFEOR(jogviszony),
                Kilepoinfo = hozottKilepoAdatlap,
            };
            // The header source is a list with exactly this one object in it.
            lista.Add(adatok);

            dataSource.Value = lista;
            var ds0 = new ReportDataSource();
            ds0.Name = "NyilvLapSor";
            // The detail rows are produced here, after the header, so the header record is
            // complete even if the detail list comes back empty.
            ds0.Value = ReszletesAdatokEloallitasa();
            return new List<ReportDataSource> { dataSource, ds0 };
        }

        /// <summary>
        /// Two-phase build: RiportAdatokMeghatarozasa collects every candidate row with its monthly
        /// values, then RiportAdatokFelepitese filters and formats them into printable lines.
        /// </summary>
        public List<NyilvLapSor> ReszletesAdatokEloallitasa()
        {
            var sorok = new List<NyilvLapSor>();
            var ertekek = new List<NyilvLapErtek>();

            RiportAdatokMeghatarozasa(ref ertekek);
            RiportAdatokFelepitese(ref ertekek, ref sorok);

            return sorok;
        }

        /// <summary>
        /// Appends rows to ertekek in exactly the order they will print, then fills their monthly
        /// values in a loop at the end; since rows are referenced by local variables, values
        /// written in the loop reach the objects already placed in the list.
        /// </summary>
        private void RiportAdatokMeghatarozasa(ref List<NyilvLapErtek> ertekek)
        {
            IEnumerable<SZAMFEJT> osszesSzamfejtes = null;
            // Simplified employment gathers payrolls from every relation of the same person that
            // has the simplified-employment type; any other relation uses only its own payrolls.
            // Payrolls flagged HOKOZI are excluded in both cases.
            if (jogviszony.FoglalkozasJellege == (string)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                osszesSzamfejtes = jogviszony.SZEMELY.JOGVISZONY.Where(j => j.FoglalkozasJellege == (string)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6).SelectMany(j => j.SZAMFEJT).Where(sz => !sz.HOKOZI);
            }
            else
            {
                osszesSzamfejtes = jogviszony.SZAMFEJT.Where(sz => !sz.HOKOZI);
            }

            // Absence items are taken only from payrolls marked AKTUALIS; the helper lists below
            // filter on AKTUALIS themselves as well.
            var tavolletek = osszesSzamfejtes.Where(sz => sz.AKTUALIS).SelectMany(s => s.SZTAVOL).ToList();

            // Absence blocks print first: paid absence date ranges, paid day counts, unpaid date
            // ranges, then unpaid day counts, each with its own set of sheet types.
            FizetettTavolletek(ertekek, tavolletek);
            TavolletNapok(ertekek, tavolletek, true, Tipus.Alkalmazott | Tipus.Egysz);
            NemFizetettTavolletek(ertekek, tavolletek);
            TavolletNapok(ertekek, tavolletek, false, Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egysz);

            var ledNapszam = new NyilvLapErtek("Ledolgozott idő - nap", Tipus.Alkalmazott);
            ertekek.Add(ledNapszam);
            // Hours keep two decimals, while the day count above keeps the whole-number default.
            var ledOraszam = new NyilvLapErtek("                - óra", Tipus.Alkalmazott) { tizedesjegy = 2 };
            ertekek.Add(ledOraszam);

            var elszamoloOraszam = new NyilvLapErtek("Elszámolandó órák    ", Tipus.Alkalmazott);
            ertekek.Add(elszamoloOraszam);
            elszamoloOraszam.tizedesjegy = 2;

            var tulora = new NyilvLapErtek("Túlóra               ", Tipus.Alkalmazott);
            ertekek.Add(tulora);
            tulora.tizedesjegy = 2;

            // Empty labelled rows with MindigMutat set act as fixed blank spacer lines on the
            // sheet types they carry.
            ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott, true));
            var munkabér = new NyilvLapErtek("Munkabér", Tipus.Alkalmazott | Tipus.Egysz, true);
            ertekek.Add(munkabér);
            // Reusing munkabér.Tipus keeps the spacer on exactly the same sheet types as the
            // heading it follows.
            ertekek.Add(new NyilvLapErtek("", munkabér.Tipus, true));
            var alapźBér = new NyilvLapErtek("Havi alapbér", Tipus.Alkalmazott);
            ertekek.Add(alapźBér);
            var beosztasonkivuli = new NyilvLapErtek("-ebből beosztás nélküli időre járó bér", Tipus.Alkalmazott);
            ertekek.Add(beosztasonkivuli);
            var elszamolhatoIdoszakvegen = new NyilvLapErtek("-ebből időszak végén elsz.ledolg.időre járó", Tipus.Alkalmazott);
            ertekek.Add(elszamolhatoIdoszakvegen);

            var bruto = new NyilvLapErtek("Bruttó jövedelem", Tipus.Vallakozo, true);
            ertekek.Add(bruto);
            ertekek.Add(new NyilvLapErtek("", bruto.Tipus, true));
            // The halmozott, cost, loss and depreciation rows are built with osszesit false, so no
            // yearly total is printed for them.
            var vallArb = new NyilvLapErtek("Bevétel (halmozott)", Tipus.Vallakozo, false, false, false);
            ertekek.Add(vallArb);
            var vallKolts = new NyilvLapErtek("Költség/Költséghányad (%)", Tipus.Vallakozo, false, false, false);
            ertekek.Add(vallKolts);
            var athozottVesztes = new NyilvLapErtek("Áthozott veszteség", Tipus.Vallakozo, false, false, false);
            ertekek.Add(athozottVesztes);
            var vallErtekCsokkenes = new NyilvLapErtek("Értékcsökkenés", Tipus.Vallakozo, false, false, false);
            ertekek.Add(vallErtekCsokkenes);
            var atalanyadoAzHalmozott = new NyilvLapErtek("Átalányadó alapja (halmozott)", Tipus.Vallakozo, false, false, false);
            ertekek.Add(atalanyadoAzHalmozott);
            var atalanyadoAlap = new NyilvLapErtek("Átalányadó alapja (havi)", Tipus.Vallakozo);
            ertekek.Add(atalanyadoAlap);
            var vallAdó = new NyilvLapErtek("Vállalkozói SZJA-előleg", Tipus.Vallakozo);
            ertekek.Add(vallAdó);
            var vallUres = new NyilvLapErtek("", Tipus.Vallakozo);
            ertekek.Add(vallUres);
            var teljesitmenyBer = new NyilvLapErtek("Fiz. távollétekre járó bér", Tipus.Alkalmazott | Tipus.Egysz);
            ertekek.Add(teljesitmenyBer);
            // Paid absence amount details are inserted directly after their heading row so they
            // print under it.
            TavolletOszegLista(ertekek, tavolletek, osszesSzamfejtes);
            var betegszabkorrekcio = new NyilvLapErtek("Betegszab. korrekció", Tipus.Alkalmazott);
            ertekek.Add(betegszabkorrekcio);
            var teljesitmenybér = new NyilvLapErtek("Teljesítménybér", Tipus.Alkalmazott);
            ertekek.Add(teljesitmenybér);
            var berpotlek = new NyilvLapErtek("Bérpótlékok", Tipus.Alkalmazott);
            ertekek.Add(berpotlek);
            BepotlekokLista(ertekek, osszesSzamfejtes);
            var ujBer = new NyilvLapErtek("Nem rendszeres jövedelem", Tipus.Alkalmazott | Tipus.Egysz);
            ertekek.Add(ujBer);
            NemRendszeresLista(ertekek, osszesSzamfejtes);
            var berOsszesen = new NyilvLapErtek("Munkabér+N.rendsz.jöv.", Tipus.Alkalmazott, true);
            ertekek.Add(berOsszesen);
            ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott, true));

            // TB benefits are listed on every sheet type except simplified employment.
            var tbEllatasok = new NyilvLapErtek("TB-ellátások", Mindenki & ~Tipus.Egysz);
            ertekek.Add(tbEllatasok);
            TBEllatasokLista(ertekek, osszesSzamfejtes);
            EgyebJuttatasokLista(ertekek, osszesSzamfejtes);

            var napokSzama = new NyilvLapErtek("Napok száma", Tipus.Egysz, true);
            ertekek.Add(napokSzama);

            var levonasok = new NyilvLapErtek("Levonások", Mindenki);
            ertekek.Add(levonasok);
            LevonasokLista(ertekek, osszesSzamfejtes);

            var katAdo = new NyilvLapErtek("KATA", Tipus.Vallakozo);
            ertekek.Add(katAdo);

            // A heading row that is always shown on the three sheet types it carries; the
            // similarly labelled szja row further down holds the actual amounts.
            ertekek.Add(new NyilvLapErtek("SZJA", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb, true));
            var osszevonandoAd = new NyilvLapErtek("Összevonandó jövedelem", Tipus.Alkalmazott | Tipus.Vallakozo);
            ertekek.Add(osszevonandoAd);
            var osztondijasadomentesjov = new NyilvLapErtek("Ösztöndíjas fogl.adómentes jöv.", Tipus.Alkalmazott);
            ertekek.Add(osztondijasadomentesjov);
            var kulfoldonDolgozikAd = new NyilvLapErtek("Külföldön dolgozó adómentes jöv.", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(kulfoldonDolgozikAd);
            var anya4gyerm = new NyilvLapErtek("Négy v. több gyerm. anyák kedv.", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(anya4gyerm);
            var fiatal25 = new NyilvLapErtek("25 év alatti fiatalok kedv.", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(fiatal25);
            var szemelyDijKedv = new NyilvLapErtek("Személyi kedvemény", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(szemelyDijKedv);
            var hazasokKedv = new NyilvLapErtek("Első házasok kedvezménye", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(hazasokKedv);
            var csaladiKedv = new NyilvLapErtek("Családi kedvezmény", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(csaladiKedv);
            var osszevontAdoAlap = new NyilvLapErtek("Összevonandó adóalap", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(osszevontAdoAlap);
            var szja = new NyilvLapErtek("SZJA", Tipus.Alkalmazott | Tipus.Vallakozo);
            ertekek.Add(szja);
            var ossz_SZJA = new NyilvLapErtek("SZJA összevonandó", Tipus.Egyeb);
            ertekek.Add(ossz_SZJA);
            var nemossz_SZJA = new NyilvLapErtek("SZJA nem összevonandó", Tipus.Egyeb);
            ertekek.Add(nemossz_SZJA);
            var osztalekElolegAdoja = new NyilvLapErtek("- ebből osztalékelőleg adója", Tipus.Egyeb);
            ertekek.Add(osztalekElolegAdoja);
            ertekek.Add(new NyilvLapErtek("", Mindenki & ~Tipus.Egysz, true));

            ertekek.Add(new NyilvLapErtek("Egyéni járulékok", Mindenki & ~Tipus.Egysz, true));

            var tbjarulekAlap = new NyilvLapErtek("Tb-járulék alap", Mindenki & ~Tipus.Egysz);
            ertekek.Add(tbjarulekAlap);
            // Both the employee row here and szjaAlapjaEsAdoja carry the same label text; they
            // differ only in sheet types and in the values filled in the loop.
            var tbjarulek = new NyilvLapErtek("Tb-járulék " + RiportAlap.Sz(18.5m, 1), Mindenki & ~Tipus.Egysz);
            ertekek.Add(tbjarulek);
            var tbCsaladifele = new NyilvLapErtek("-járulékkedvezmény", Mindenki & ~Tipus.Egysz);
            ertekek.Add(tbCsaladifele);
            var csaladiKedvCsokkentes = new NyilvLapErtek("-Tb-járulék kedv. csökk.", Mindenki & ~Tipus.Egysz);
            ertekek.Add(csaladiKedvCsokkentes);
            var szjaAlapjaEsAdoja = new NyilvLapErtek("Tb-járulék " + RiportAlap.Sz(18.5m, 1), Tipus.Alkalmazott);
            ertekek.Add(szjaAlapjaEsAdoja);

            var nyjarulekAlap = new NyilvLapErtek("Nyugdíjjárulék alap", Mindenki & ~Tipus.Egysz);
            ertekek.Add(nyjarulekAlap);
            var nyjarulek = new NyilvLapErtek("Nyugdíjjárulék 10%", Mindenki & ~Tipus.Egysz);
            ertekek.Add(nyjarulek);
            var nyjKedvApa = new NyilvLapErtek("-járulékkedvezmény", Mindenki & ~Tipus.Egysz);
            ertekek.Add(nyjKedvApa);
            var nyjCsokkentes = new NyilvLapErtek("-nyugdíjjárulék kedv. csökk.", Mindenki & ~Tipus.Egysz);
            ertekek.Add(nyjCsokkentes);

            var munkaerpiacJarulekAlap = new NyilvLapErtek("Egészségbiztosítási és munkaerő-piaci járulék alap", Mindenki & ~Tipus.Egysz);
            ertekek.Add(munkaerpiacJarulekAlap);
            var munkaerpiacJarulek = new NyilvLapErtek("Egészségbiztosítási és munkaerő-piaci járulék", Mindenki & ~Tipus.Egysz);
            ertekek.Add(munkaerpiacJarulek);

            var egeszsegbiztositasiTerm = new NyilvLapErtek(" -természetbeni 4%", Mindenki & ~Tipus.Egysz);
            ertekek.Add(egeszsegbiztositasiTerm);
            var egesz_csaladifele = new NyilvLapErtek("   -járulékkedvezmény", Mindenki & ~Tipus.Egysz);
            ertekek.Add(egesz_csaladifele);
            var egesz_csokkentes = new NyilvLapErtek("   -természetbeni eg. bizt. kedv. csökk.", Mindenki & ~Tipus.Egysz);
            ertekek.Add(egesz_csokkentes);
            var egeszsegbiztositasiPenzbe = new NyilvLapErtek(" -pénzbeli 3%", Mindenki & ~Tipus.Egysz);
            ertekek.Add(egeszsegbiztositasiPenzbe);
            var penz_csaladifele = new NyilvLapErtek("   -járulékkedvezmény", Mindenki & ~Tipus.Egysz);
            ertekek.Add(penz_csaladifele);
            var penz_csokkentes = new NyilvLapErtek("   -pénzbeli eg. bizt. kedv. csökk.", Mindenki & ~Tipus.Egysz);
            ertekek.Add(penz_csokkentes);
            var munkaeroPiacraJarulek = new NyilvLapErtek(" -munkaerő-piaci jár.1,5%", Mindenki & ~Tipus.Egysz);
            ertekek.Add(munkaeroPiacraJarulek);

            var szochoAdo = new NyilvLapErtek("Levont szoc. hj. adó", Tipus.Egyeb);
            ertekek.Add(szochoAdo);

            var ekho = new NyilvLapErtek("EKHO", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(ekho);

            var ekho_economy = new NyilvLapErtek(" -9,5% EKHO", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(ekho_economy);
            var ekho_simplified = new NyilvLapErtek(Bekezdes + RiportAlap.Sz(5.5m, 1) + " EKHO", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(ekho_simplified);

            ertekek.Add(new NyilvLapErtek("", ekho.Tipus, true));

            ertekek.Add(new NyilvLapErtek("Kifizetőt terhelő adók, járulékok", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb, true));

            // Three rows share the same label but are filled from different employment modes; they
            // are not passed through Tomorit, so they stay three separate lines.
            var egysz_kozterh_ad = new NyilvLapErtek("Egysz. fogl. közterher", Tipus.Egysz);
            ertekek.Add(egysz_kozterh_ad);
            var egysz_kozterh_al = new NyilvLapErtek("Egysz. fogl. közterher", Tipus.Egysz);
            ertekek.Add(egysz_kozterh_al);
            var egysz_kozterh = new NyilvLapErtek("Egysz. fogl. közterher", Tipus.Egysz);
            ertekek.Add(egysz_kozterh);

            var egeszsegbiztositasiSzolgJarulek = new NyilvLapErtek("Egészségügyi szolgáltatási járulék", Tipus.Alkalmazott | Tipus.Vallakozo);
            ertekek.Add(egeszsegbiztositasiSzolgJarulek);
            // The label shows the rate returned for month 1, while the monthly amounts in the loop
            // use each month's own rate.
            var szochoKulcs = new NyilvLapErtek("Szociális hozzájárulási adó " + RiportAlap.Sz(Allando.SzocialHozzajarulasiAdoSzazalekH(1), 1), Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(szochoKulcs);
            SzochoKedvezmenyekLista(ertekek);

            var szochoFizendo = new NyilvLapErtek("Fizetendő szociális hozzájárulási adó", Tipus.Alkalmazott | Tipus.Vallakozo);
            ertekek.Add(szochoFizendo);

            // The KIVA rows are always created and filled in the loop whenever a payroll is taxed
            // under KIVA, but they reach the sheet only if the company's tax payment mode is
            // KIVA5.
            var kivaOsszeg = new NyilvLapErtek("Kiva összege", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            var kivaAlap = new NyilvLapErtek("Kiva alap", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            var kivaKedv = new NyilvLapErtek("Kiva kedvezmény", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            var kivaBerenKivuli = new NyilvLapErtek("béren kívüli juttatás után " + RiportAlap.Sz(10m, 1), Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            var kivaNemBerenKivuli = new NyilvLapErtek("egyes meghat. juttatás után " + RiportAlap.Sz(10m, 1), Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);

            if (Adatbazis.DB.vallalat.AdofizetesModja.ToString() == (string)Allando.AdofizetesModja.KIVA5)
            {
                ertekek.Add(kivaAlap);
                ertekek.Add(kivaOsszeg);
                ertekek.Add(kivaKedv);
                ertekek.Add(kivaBerenKivuli);
                ertekek.Add(kivaNemBerenKivuli);
            }

            var szoho = new NyilvLapErtek("Szoc. hj. adó", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
            ertekek.Add(szoho);
            var szocho_fiatalok = new NyilvLapErtek("szakmunkástanulók után " + RiportAlap.Sz(Allando.SzochjMunkaltatoSzakmunkasTanuloSzazalek(1), 1), Tipus.Alkalmazott);

            ertekek.Add(szocho_fiatalok);
            var szocho_beren_kivul = new NyilvLapErtek("béren kívüli juttatás után " + RiportAlap.Sz(Allando.SzochjMunkaltatoBerenKivuliAdokulcsSzazalek(1), 1), Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
            ertekek.Add(szocho_beren_kivul);
            var szocho_nem_beren_kivul = new NyilvLapErtek("egyes meghat. juttatás után " + RiportAlap.Sz(Allando.SzochjMunkaltatoNEMBerenKivuliAdokulcsSzazalek(1), 1), Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
            ertekek.Add(szocho_nem_beren_kivul);
            var szocho_jovedelmek = new NyilvLapErtek("egyéb jövedelmek után " + RiportAlap.Sz(Allando.SzochjMunkaltatoOsszevonando(1), 1), Tipus.Egyeb);
            ertekek.Add(szocho_jovedelmek);
            var jutalekSzja = new NyilvLapErtek("SZJA", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
            ertekek.Add(jutalekSzja);
            var szja_beren_kivul = new NyilvLapErtek("béren kívüli juttatás után", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
            ertekek.Add(szja_beren_kivul);
            var szja_nem_beren_kivul = new NyilvLapErtek("egyes meghat. juttatás után", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
            ertekek.Add(szja_nem_beren_kivul);
            var ekho_kifiztert = new NyilvLapErtek("EKHO kifizetőt terhelő" + RiportAlap.Sz(Allando.EKHOMunkaadotTerheloKulcsSzazalek(1), 1), Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb);
            ertekek.Add(ekho_kifiztert);
            var kifizterTerhelo = new NyilvLapErtek("Tb-járulék (kifizetőt terhelő) alap", Tipus.Alkalmazott);
            ertekek.Add(kifizterTerhelo);
            var tbkifizTerhelo = new NyilvLapErtek("Tb-járulék (kifizetőt terhelő)" + RiportAlap.Sz(18.5m, 1), Tipus.Alkalmazott);
            ertekek.Add(tbkifizTerhelo);
            var tbtablasTerhelo = new NyilvLapErtek("Tb-járulék (kifizetőt terhelő)" + RiportAlap.Sz(18.5m, 1), Tipus.Alkalmazott);
            ertekek.Add(tbtablasTerhelo);
            // Spacer before the closing net and payable block, shown on every sheet type.
            ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz, true));
            var netto = new NyilvLapErtek("Nettó összeg", Tipus.Alkalmazott | Tipus.Vallakozo);
            ertekek.Add(netto);
            var kifizetendo = new NyilvLapErtek("Kifizetendő", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz, true);
            ertekek.Add(kifizetendo);
            // Always shown and centred, because its cells carry text rather than numbers.
            var kifizmod = new NyilvLapErtek("Kifizetés módja", Tipus.Alkalmazott | Tipus.Vallakozo, true, true);
            ertekek.Add(kifizmod);
            var masutt = new NyilvLapErtek("Máshonnan hozott szoc. hj. adó", Tipus.Egyeb);
            ertekek.Add(masutt);

            // Running total of the monthly flat-rate tax base; it is declared outside the month
            // loop so each flat-rate month adds to it. Example: bases of 100,000 in January and
            // 150,000 in February give cumulative values 100,000 and 250,000.
            decimal elozoOsszeg = 0;

            // Month index i runs from 0 to 11 and is compared with IDOSZAK as i + 1; months
            // without a current payroll leave every slot null.
            for (int i = 0; i < HonapokSzama; i++)
            {
                var szamfejtesek = osszesSzamfejtes.Where(s => s.AKTUALIS && s.IDOSZAK == (i + 1)).ToList();

                // Some rows below read only this first payroll of the month, others sum over all
                // payrolls in szamfejtesek.
                var szamfejtes = szamfejtesek.FirstOrDefault();
                if (szamfejtes != null)
                {
                    // Simplified-employment charges are split into three rows by the payroll's
                    // employment mode and accumulated, treating a still-empty slot as 0; other
                    // modes add nothing.
                    foreach (var xsz in szamfejtesek)
                    {
                        if (xsz.FOGMOD == (string)Allando.FoglalkoztatasModja.MezogazdIdeny7 || xsz.FOGMOD == (string)Allando.FoglalkoztatasModja.TurisztIdeny8)
                        {
                            egysz_kozterh_ad.ErtekD[i] = (egysz_kozterh_ad.ErtekD[i] ?? 0) + xsz.EgyszerusitettKozteher;
                        }
                        else if (xsz.FOGMOD == (string)Allando.FoglalkoztatasModja.Alkalmi6)
                        {
                            egysz_kozterh_al.ErtekD[i] = (egysz_kozterh_al.ErtekD[i] ?? 0) + xsz.EgyszerusitettKozteher;
                        }
                        else if (xsz.FOGMOD == (string)Allando.FoglalkoztatasModja.FilmipariStatiszta9)
                        {
                            egysz_kozterh.ErtekD[i] = (egysz_kozterh.ErtekD[i] ?? 0) + xsz.EgyszerusitettKozteher;
                        }
                    }
                    // With several payrolls in the month these amounts are summed; with exactly
                    // one they are read directly from it. Manual day counts take precedence over
                    // the computed ones.
                    if (szamfejtesek.Count > 1)
                    {
                        napokSzama.ErtekD[i] = szamfejtesek.Sum(s => s.KeziLedolgozottNapokSzama ?? s.LedolgozottNapokSzama);
                        munkabér.ErtekD[i] = szamfejtesek.Sum(s => s.OsszesBer);
                        teljesitmenyBer.ErtekD[i] = szamfejtesek.Sum(s => s.FizTavolletBere + s.BetegSzabEllatasDija);
                        betegszabkorrekcio.ErtekD[i] = szamfejtesek.Sum(s => s.BetegszabadsagKorrekcioPenz);
                        berpotlek.ErtekD[i] = szamfejtesek.Sum(s => s.BerpotlekokBere);
                        ujBer.ErtekD[i] = szamfejtesek.Sum(s => s.NemRendszeresJovedelemDija);
                    }
                    else
                    {
                        napokSzama.ErtekD[i] = szamfejtes.KeziLedolgozottNapokSzama ?? szamfejtes.LedolgozottNapokSzama;
                        munkabér.ErtekD[i] = szamfejtes.OsszesBer;
                        teljesitmenyBer.ErtekD[i] = szamfejtes.FizTavolletBere + szamfejtes.BetegSzabEllatasDija;
                        betegszabkorrekcio.ErtekD[i] = szamfejtes.BetegszabadsagKorrekcioPenz;
                        berpotlek.ErtekD[i] = szamfejtes.BerpotlekokBere;
                        ujBer.ErtekD[i] = szamfejtes.NemRendszeresJovedelemDija;
                    }

                    // Worked days and hours come from the first payroll only, and a manual value
                    // again replaces the computed one when present.
                    ledNapszam.ErtekD[i] = szamfejtes.KeziLedolgozottNapokSzama ?? szamfejtes.LedolgozottNapokSzama;
                    ledOraszam.ErtekD[i] = szamfejtes.KeziLedolgozottOrakSzama ?? szamfejtes.LedolgozottOrakSzama;

                    decimal szabalyosOrak, elszamolandoOrak, tulorak;
                    // TulorakSzama returns regular, billable and overtime hours through out
                    // parameters for the payroll's period; only the first two are used here.
                    SzamfejtesAlkalmazott.TulorakSzama(szamfejtes.SzamfejtesKezdet, szamfejtes.SzamfejtesVeg, out szabalyosOrak, out elszamolandoOrak, out tulorak, false, szamfejtes);

                    // Billable hours are printed as the excess over regular hours. Example: 176
                    // billable and 168 regular hours give 8.
                    elszamoloOraszam.ErtekD[i] = elszamolandoOrak - szabalyosOrak;
                    // Overtime hours are the ORA values of supplements whose type is Tulora1; when
                    // there are none, the sum is 0 and prints as blank.
                    tulora.ErtekD[i] = szamfejtes.SZBERPOT.Where(b => b.POTLEK.POTLJELL == (string)Allando.BerpotlekJelleg.Tulora1).Sum(b => b.ORA) ?? 0;

                    // The monthly base pay, manual value first, goes into both the employee
                    // base-pay row and the contractor gross row, since a given sheet type shows
                    // only one of them.
                    alapźBér.ErtekD[i] = bruto.ErtekD[i] = szamfejtes.KeziAlapBer ?? szamfejtes.AlapBer;

                    // A positive schedule difference goes to the "without schedule" row, a zero or
                    // negative one to the period-end row; a zero value prints as blank there.
                    if (szamfejtes.ElteroBeosztasKulonbozet > 0)
                    {
                        beosztasonkivuli.ErtekD[i] = szamfejtes.ElteroBeosztasKulonbozet;
                    }
                    else
                    {
                        elszamolhatoIdoszakvegen.ErtekD[i] = szamfejtes.ElteroBeosztasKulonbozet;
                    }

                    // Contractor tax mode decides which fields feed the revenue and cost rows:
                    // itemised entrepreneurial tax fills revenue, cost, carried loss and
                    // depreciation, while flat-rate tax fills cumulative revenue, cost ratio and
                    // both flat-rate base rows. Either mode turns on the contractor spacer line.
                    if (szamfejtes.EgyeniVallalkozoSZJASzamitasiMod == (string)Allando.EgyeniSZJAFizetesModja.VallalSZJA1)
                    {
                        vallArb.ErtekD[i] = szamfejtes.VallalkozoiSZJAArbevetel;
                        vallKolts.ErtekD[i] = szamfejtes.VallalkozoiSZJAKoltseg;
                        athozottVesztes.ErtekD[i] = szamfejtes.VallalkozoiSZJAAthozottVeszteseg;
                        vallErtekCsokkenes.ErtekD[i] = szamfejtes.VallalkozoiSZJAErtekcsokkenes;
                        vallUres.MindigMutat = true;
                    }
                    else if (szamfejtes.EgyeniVallalkozoSZJASzamitasiMod == (string)Allando.EgyeniSZJAFizetesModja.Atalanyado2)
                    {
                        vallArb.ErtekD[i] = szamfejtes.AltalanyAdoHalmozottArbevetel;
                        vallKolts.ErtekD[i] = szamfejtes.AltalanyAdoKoltseghanyad;
                        // The cost ratio is a percentage, so it must not be summed into a yearly
                        // total.
                        vallKolts.Osszesit = false;
                        elozoOsszeg += szamfejtes.AtalanyAdoTargyhaviAdoalap;
                        atalanyadoAzHalmozott.ErtekD[i] = elozoOsszeg;
                        atalanyadoAlap.ErtekD[i] = szamfejtes.AtalanyAdoTargyhaviAdoalap;
                        vallUres.MindigMutat = true;
                    }
                    vallAdó.ErtekD[i] = szamfejtes.VallalkozoiSZJAEloleg;

                    teljesitmenybér.ErtekD[i] = szamfejtes.TeljesitmenyBer;

                    // Combined wage row adds the first payroll's total wage and its irregular
                    // income.
                    berOsszesen.ErtekD[i] = szamfejtes.OsszesBer + szamfejtes.NemRendszeresJovedelemDija;

                    // TB benefit amounts are collected from every payroll of the month, not only
                    // the first.
                    tbEllatasok.ErtekD[i] = szamfejtesek.SelectMany(sztb => sztb.SZTBEL).Sum(tb => (decimal?)tb.ELLATAS) ?? 0;
                    levonasok.ErtekD[i] = szamfejtesek.Sum(s => s.LevonasokDijaAdoAlap + s.LevonasokDijaNemAdoAlap);

                    katAdo.ErtekD[i] = szamfejtes.KATAOsszeg;

                    // Combined income adds the tax-exempt and allowance amounts back to the
                    // combined tax base of the first payroll; a null abroad-work amount counts as
                    // 0.
                    osszevonandoAd.ErtekD[i] = szamfejtes.OsszevontAdoAlap + szamfejtes.Anya4GyermekSZJAKedvOsszeg + szamfejtes.FiatalKedvezmenySZJAKedvOsszeg + szamfejtes.OsztondijasAdomentesOsszeg + (szamfejtes.KulfoldonDolgozikAdomentesOsszeg ?? 0);

                    anya4gyerm.ErtekD[i] = szamfejtesek.Sum(s => s.Anya4GyermekSZJAKedvOsszeg);
                    fiatal25.ErtekD[i] = szamfejtesek.Sum(s => s.FiatalKedvezmenySZJAKedvOsszeg);
                    osztondijasadomentesjov.ErtekD[i] = szamfejtesek.Sum(s => s.OsztondijasAdomentesOsszeg);
                    kulfoldonDolgozikAd.ErtekD[i] = szamfejtesek.Sum(s => s.KulfoldonDolgozikAdomentesOsszeg) ?? 0;

                    csaladiKedv.ErtekD[i] = szamfejtesek.Sum(s => s.EltartottKedvezmenyErteke);
                    hazasokKedv.ErtekD[i] = szamfejtesek.Sum(s => s.HazasKedvezmenyErteke);
                    szemelyDijKedv.ErtekD[i] = szamfejtesek.Sum(s => s.SzemelyiKedvErteke);

                    // Each payroll's combined base is reduced by the personal, marriage and family
                    // allowances, the results are summed, and the sum is passed through
                    // HaNegativLegyenNulla before storing.
                    osszevontAdoAlap.ErtekD[i] = (szamfejtesek.Sum(s => s.OsszevontAdoAlap - s.SzemelyiKedvErteke - s.HazasKedvezmenyErteke - s.EltartottKedvezmenyErteke)).HaNegativLegyenNulla();
                    szja.ErtekD[i] = szamfejtes.SZJAMerteke;
                    ossz_SZJA.ErtekD[i] = szamfejtesek.Sum(s => s.SZJAMerteke);
                    nemossz_SZJA.ErtekD[i] = szamfejtesek.Sum(s => s.NemOsszevonandoSZJA_);
                    osztalekElolegAdoja.ErtekD[i] = szamfejtesek.Sum(s => s.EgyebOsztalekElolegAdoja);

                    // Employee Tb contribution rows exclude the part charged to the employer,
                    // which is listed separately in the employer block.
                    tbjarulekAlap.ErtekD[i] = szamfejtesek.Sum(s => s.TbJarulekAlap - s.CegetTerheloTbJarulekAlap);
                    tbjarulek.ErtekD[i] = szamfejtesek.Sum(s => s.TbJarulekOsszeg + s.CsaladiKedvTbJarulekOsszeg - s.CegetTerheloTbJarulekOsszeg);
                    tbCsaladifele.ErtekD[i] = szamfejtesek.Sum(s => s.CsaladiKedvTbJarulekOsszeg);
                    csaladiKedvCsokkentes.ErtekD[i] = szamfejtesek.Sum(s => s.TbJarulekOsszeg - s.CegetTerheloTbJarulekOsszeg);

                    // A zero value would print as blank, so when a family discount exists but the
                    // reduced contribution is 0 the text "0" is set to show it explicitly.
                    // Example: contribution 0 after an 18,500 discount prints 18,500, 18,500 and 0
                    // on the three rows. The same rule follows for the pension and both health
                    // rows.
                    if (tbCsaladifele.ErtekD[i] != 0 && csaladiKedvCsokkentes.ErtekD[i] == 0)
                    {
                        csaladiKedvCsokkentes.ErtekS[i] = "0";
                    }

                    nyjarulekAlap.ErtekD[i] = szamfejtesek.Sum(s => s.NyugdijJarulekAlap);
                    nyjarulek.ErtekD[i] = szamfejtesek.Sum(s => s.NyugdijjJarulekOsszeg + s.CsaladiKedvNyugdijjarOsszeg);

                    nyjKedvApa.ErtekD[i] = szamfejtesek.Sum(s => s.CsaladiKedvNyugdijjarOsszeg);
                    nyjCsokkentes.ErtekD[i] = szamfejtesek.Sum(s => s.NyugdijjJarulekOsszeg);
                    if (nyjKedvApa.ErtekD[i] != 0 && nyjCsokkentes.ErtekD[i] == 0)
                    {
                        nyjCsokkentes.ErtekS[i] = "0";
                    }

                    munkaerpiacJarulekAlap.ErtekD[i] = szamfejtesek.Sum(s => s.TermEgeszsegBiztJarulekAlap);
                    // The combined health and labour-market row sums the in-kind, cash and
                    // labour-market parts actually charged, without adding back the family
                    // discount.
                    munkaerpiacJarulek.ErtekD[i] = szamfejtesek.Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);

                    egeszsegbiztositasiTerm.ErtekD[i] = szamfejtesek.Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.CsaladiKedvTermbenijarOsszeg);
                    egesz_csaladifele.ErtekD[i] = szamfejtesek.Sum(s => s.CsaladiKedvTermbenijarOsszeg);
                    egesz_csokkentes.ErtekD[i] = szamfejtesek.Sum(s => s.TermEgeszsegBiztJarulekOsszeg);
                    if (egesz_csaladifele.ErtekD[i] != 0 && egesz_csokkentes.ErtekD[i] == 0)
                    {
                        egesz_csokkentes.ErtekS[i] = "0";
                    }

                    egeszsegbiztositasiPenzbe.ErtekD[i] = szamfejtesek.Sum(s => s.PenzbeliEgeszsegBiztJarulekOsszeg + s.CsaladiKedvPenzbenijarOsszeg);
                    penz_csaladifele.ErtekD[i] = szamfejtesek.Sum(s => s.CsaladiKedvPenzbenijarOsszeg);
                    penz_csokkentes.ErtekD[i] = szamfejtesek.Sum(s => s.PenzbeliEgeszsegBiztJarulekOsszeg);
                    if (penz_csaladifele.ErtekD[i] != 0 && penz_csokkentes.ErtekD[i] == 0)
                    {
                        penz_csokkentes.ErtekS[i] = "0";
                    }

                    munkaeroPiacraJarulek.ErtekD[i] = szamfejtesek.Sum(s => s.MunkaeroPiaciJarulekOsszeg);

                    szochoAdo.ErtekD[i] = szamfejtesek.Sum(s => s.SzochjMaganszemelyOsszeg);

                    // Other-benefit items of the month's payrolls carry their own EKHO amounts,
                    // which are added to the payroll-level EKHO figures below.
                    var hozottekhok = szamfejtesek.SelectMany(s => s.SZEJUT).ToList();
                    ekho_economy.ErtekD[i] = szamfejtesek.Sum(s => s.EKHOEGTOsszeg + s.EKHOSZJAMaganszemelyOszeg + s.EKHONyugdijasOssszeg) + hozottekhok.Sum(e => e.EKHOEGTOsszeg) + hozottekhok.Sum(e => e.EKHOSZJAMaganszemelyOszeg) + hozottekhok.Sum(e => e.EKHONyugdijasOssszeg);
                    var ekho_economy_simpl_plafontuloez_hozottert = hozottekhok.Sum(e => e.EKHOTbJarulekMaganszemelyOsszeg);
                    ekho_simplified.ErtekD[i] = szamfejtesek.Sum(s => s.EKHOTbJarulekMaganszemelyOsszeg) + ekho_economy_simpl_plafontuloez_hozottert;

                    // The EKHO heading row shows the sum of its two sub-rows for the month.
                    ekho.ErtekD[i] = ekho_economy.ErtekD[i] + ekho_simplified.ErtekD[i];

                    egeszsegbiztositasiSzolgJarulek.ErtekD[i] = szamfejtes.EUSzolgaltatasiJarulekOsszeg;
                    // The social contribution tax is recomputed from the summed base and that
                    // month's rate. Example: a base of 400,000 at a rate of 10 gives 40,000.
                    szochoKulcs.ErtekD[i] = szamfejtesek.Sum(s => s.SzocHoAdoAlap) * Allando.SzocialHozzajarulasiAdoSzazalekH(i + 1) / 100;
                    if (szamfejtesek.Count > 0 && szamfejtesek.First().FOGJEL == (string)Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && szamfejtesek.First().SzakmTanJarulekFizMod != (string)Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
                    {
                        szochoKulcs.ErtekD[i] = szamfejtesek.Sum(s => s.SzocHoAdoAlap) * Allando.SzocialHozzajarulasiAdoSzazalekH(i + 1) / 100;
                    }
                    // The payable social contribution tax is the first payroll's stored amount,
                    // not a recalculation.
                    szochoFizendo.ErtekD[i] = szamfejtes.SzocHoOsszeg;

                    // KIVA figures are filled only when the first payroll is taxed under KIVA;
                    // each nullable discount component counts as 0 when missing.
                    if (Szamfejtes.KIVASzerintAdozik(szamfejtes))
                    {
                        kivaAlap.ErtekD[i] = szamfejtesek.Sum(s => s.KIVAAlap) ?? 0;
                        kivaKedv.ErtekD[i] = szamfejtesek.Sum(s => (s.KIVASzakkepzNemIgenyloMunkKedvOsszeg ?? 0) + (s.KIVAKutatokUtaniKedvOsszeg ?? 0) + (s.KIVAMunkaeroPiacraKedv1Osszeg ?? 0) + (s.KIVAMunkaeroPiacraKedv2Osszeg ?? 0) + (s.KIVAMunkaeroPiacra3Gyer2KedvOsszeg ?? 0) + (s.KIVAKutatasFejlTevKedvOsszeg ?? 0) + (s.KIVAMegvaltozottMunkakepessegKedvOsszeg ?? 0) + (s.KIVADoktorjeloltUtaniKedvOsszeg ?? 0) + (s.KIVAGyedetKoveto3GY3EvKedvOsszeg ?? 0) + (s.KIVAGyedetKoveto3GY2EvKedvOsszeg ?? 0));
                        kivaBerenKivuli.ErtekD[i] = szamfejtesek.Sum(s => (decimal?)s.KIVAMunkaltatoBerenKivuliOsszeg) ?? 0;
                        kivaNemBerenKivuli.ErtekD[i] = szamfejtesek.Sum(s => (decimal?)s.KIVAMunkaltatoNEMBerenKivuliOsszeg) ?? 0;
                        kivaOsszeg.ErtekD[i] = szamfejtesek.Sum(s => (s.KIVAAdoOsszeg ?? 0) + s.KIVAMunkaltatoBerenKivuliOsszeg + s.KIVAMunkaltatoNEMBerenKivuliOsszeg);
                    }

                    // The employer social contribution heading sums its four components across the
                    // month's payrolls; the apprentice sub-row below reads only the first payroll.
                    szoho.ErtekD[i] = szamfejtesek.Sum(s => s.SzochjMunkaltatoNEMBerenKivuliOsszeg + s.SzochjMunkaltatoBerenKivuliOsszeg + s.SzochjMunkaltatoOsszevonandoOsszeg + s.SzochjMunkaltatoSzakmunkasTanuloOsszeg);
                    szocho_fiatalok.ErtekD[i] = szamfejtes.SzochjMunkaltatoSzakmunkasTanuloOsszeg;
                    szocho_beren_kivul.ErtekD[i] = szamfejtesek.Sum(s => s.SzochjMunkaltatoBerenKivuliOsszeg);
                    szocho_nem_beren_kivul.ErtekD[i] = szamfejtesek.Sum(s => s.SzochjMunkaltatoNEMBerenKivuliOsszeg);
                    szocho_jovedelmek.ErtekD[i] = szamfejtesek.Sum(s => s.SzochjMunkaltatoOsszevonandoOsszeg);
                    jutalekSzja.ErtekD[i] = szamfejtesek.Sum(s => s.SZJAMunkaltatoBerenKivuli + s.SZJAMunkaltatoNemBerenKivuli);
                    szja_beren_kivul.ErtekD[i] = szamfejtesek.Sum(s => s.SZJAMunkaltatoBerenKivuli);
                    szja_nem_beren_kivul.ErtekD[i] = szamfejtesek.Sum(s => s.SZJAMunkaltatoNemBerenKivuli);

                    // Employer EKHO combines brought-in benefit amounts and payroll amounts.
                    ekho_kifiztert.ErtekD[i] = hozottekhok.Sum(e => e.EKHOMunkaadoOsszeg) + szamfejtesek.Sum(s => s.EKHOMunkaadoOsszeg);

                    kifizterTerhelo.ErtekD[i] = szamfejtesek.Sum(s => s.CegetTerheloTbJarulekAlap);

                    tbkifizTerhelo.ErtekD[i] = szamfejtesek.Sum(s => s.CegetTerheloTbJarulekOsszeg);

                    // Nullable amounts count as 0, so a payroll missing either field still
                    // contributes the other.
                    szjaAlapjaEsAdoja.ErtekD[i] = szamfejtesek.Sum(s => (s.TBJA56BiztFoglJarulekOsszeg ?? 0) - (s.INTCegetTerheloTbJarulekOsszeg ?? 0));

                    tbtablasTerhelo.ErtekD[i] = szamfejtesek.Sum(s => s.INTCegetTerheloTbJarulekOsszeg);
                    // Non-cash and tax-exempt other benefits that are included in the payable
                    // amount; manual amounts replace computed ones. They are subtracted below so
                    // net pay shows cash only.
                    var ejutfizetendo = szamfejtesek.SelectMany(s => s.SZEJUT).Where(ej => ej.KifizetendoOsszegben && (ej.SzamitasiMod == (string)(Allando.EgyebjutSzamitasiMod.NemPenzbeli3) || ej.SzamitasiMod == (string)(Allando.EgyebjutSzamitasiMod.Adomentes6))).Sum(ej => ej.KeziOsszeg ?? ej.OSSZEG);
                    // Net is payable plus deductions minus those included benefits. Example:
                    // payable 300,000, deductions 20,000 and included benefits 10,000 give
                    // 310,000.
                    netto.ErtekD[i] = szamfejtesek.Sum(s => (s.KifizetedoOsszeg ?? 0) + s.LevonasokDijaAdoAlap + s.LevonasokDijaNemAdoAlap) - ejutfizetendo;

                    // For cash payment the payable sum goes through Kerekites5Ft and the returned
                    // difference is discarded; other payment modes keep the exact sum. The choice
                    // follows the relation's payment mode.
                    if (jogviszony.BERFIZMOD == (string)Allando.BerfizetesModja.Keszpenz1)
                    {
                        decimal kerekitesKulonbozet;
                        kifizetendo.ErtekD[i] = Segedeszkoz.Kerekites5Ft(szamfejtesek.Sum(s => s.KifizetedoOsszeg) ?? 0, out kerekitesKulonbozet);
                    }
                    else
                    {
                        kifizetendo.ErtekD[i] = szamfejtesek.Sum(s => s.KifizetedoOsszeg) ?? 0;
                    }

                    // Payment method text comes from the first payroll's mode: anything other than
                    // Atutalas2 is shown as "készpénz".
                    kifizmod.ErtekS[i] = szamfejtes.BERFIZMOD == (string)Allando.BerfizetesModja.Atutalas2 ? "átutalás" : "készpénz";
                    masutt.ErtekD[i] = szamfejtesek.Sum(s => s.MashonnanHozottSzochjMaganszemelyOsszeg);
                }
            }
        }

        /// <summary>
        /// Adds the unpaid-absence heading, then one text row per unpaid absence giving its type
        /// code and day range in its month, packed with Tomorit so absences of different months
        /// share a line.
        /// </summary>
        private void NemFizetettTavolletek(List<NyilvLapErtek> ertekek, List<SZTAVOL> tavolletek)
        {
            // Sorting by period then start day keeps the ranges in date order inside each month
            // before compaction.
            var napoksorok = tavolletek.Where(t => t.FIZETETT == false).OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t => t.TOL);
            ertekek.Add(new NyilvLapErtek("Nem fizetett távollét", Tipus.Alkalmazott | Tipus.Vallakozo, true, true));
            // The simplified-employment heading appears only when at least one unpaid absence
            // exists, while the other heading is always shown.
            if (napoksorok.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("Távollét", Tipus.Egysz, true, true));
            }
            var napoktomoritett = new List<NyilvLapErtek>();
            foreach (var tav in napoksorok)
            {
                var napokSor = new NyilvLapErtek("ok: -tól -ig", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egysz, true, true);
                // Periods above twelve leave the row's texts empty; Tomorit then drops such a row
                // because it has no value.
                if (tav.SZAMFEJT.IDOSZAK <= napokSor.ErtekS.Count())
                {
                    // Cell text is the type code after FixHossz(4), then start and end day as two
                    // digits; a missing day prints as 00. Example: TOL 3 and IG 7 give "… 03-07".
                    napokSor.ErtekS[tav.SZAMFEJT.IDOSZAK - 1] = tav.TAVOK.RNEV.FixHossz(4) + " " + (tav.TOL ?? 0).ToString("D2") + "-" + (tav.IG ?? 0).ToString("D2");
                }
                napoktomoritett.Add(napokSor);
            }
            // Example: two absences in March and one in May compact into two lines, the first
            // holding one March range and the May range, the second holding the other March range.
            ertekek.AddRange(Tomorit(napoktomoritett, true));
        }

        /// <summary>
        /// Same as the unpaid variant, but for paid absences with a start day other than 0, and its
        /// detail rows appear only on the employee sheet.
        /// </summary>
        private void FizetettTavolletek(List<NyilvLapErtek> ertekek, List<SZTAVOL> tavolletek)
        {
            var napoksorok = tavolletek.Where(t => t.FIZETETT == true && t.TOL != 0).OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t => t.TOL);

            // The paid-absence heading is always shown on employee and simplified-employment
            // sheets, even when no detail follows.
            ertekek.Add(new NyilvLapErtek("Fizetett távollét", Tipus.Alkalmazott | Tipus.Egysz, true));
            var napoktomoritett = new List<NyilvLapErtek>();
            foreach (var tav in napoksorok)
            {
                var napokSor = new NyilvLapErtek("ok: -tól -ig", Tipus.Alkalmazott, false, true);
                if (tav.SZAMFEJT.IDOSZAK <= napokSor.ErtekS.Count())
                {
                    napokSor.ErtekS[tav.SZAMFEJT.IDOSZAK - 1] = tav.TAVOK.RNEV.FixHossz(4) + " " + (tav.TOL ?? 0).ToString("D2") + "-" + (tav.IG ?? 0).ToString("D2");
                }
                napoktomoritett.Add(napokSor);
            }
            ertekek.AddRange(Tomorit(napoktomoritett, true));
        }

        /// <summary>
        /// Lists day counts per absence type and month, with a heading row carrying the monthly
        /// total of all types; Fizetett selects paid or unpaid items, tipus decides which sheets
        /// show the rows.
        /// </summary>
        private void TavolletNapok(List<NyilvLapErtek> ertekek, List<SZTAVOL> tavolletek, bool Fizetett, Tipus tipus)
        {
            var napoktomoritett = new List<NyilvLapErtek>();
            // Items are grouped by month and absence type, with manual day counts taking
            // precedence, and ordered by type id so the compacted rows keep a stable order.
            var napokosszesen = tavolletek.Where(t => t.FIZETETT == Fizetett && t.TOL != 0).GroupBy(tav =>
                   new { IDOSZAK = tav.SZAMFEJT.IDOSZAK, tav.TAVOK })
                    .Select(group => new
                    {
                        IDOSZAK = group.Key.IDOSZAK,
                        tavok = group.Key.TAVOK,
                        Napok = group.Sum(tav => tav.KeziNapokSzama ?? tav.NapokSzama)
                    }).OrderBy(t => t.tavok.TAVOKAZ);

            // The heading row is added before the loop fills it; its slots are written afterwards
            // through the same reference.
            var napoksor = new NyilvLapErtek("Távollét napjainak száma ", tipus, true, true);
            if (napokosszesen.Count() > 0)
            {
                ertekek.Add(napoksor);
            }
            foreach (var tav in napokosszesen)
            {
                var napokSor = new NyilvLapErtek(tav.tavok.RNEV.FixHossz(4) + "-" + tav.tavok.NEV, tipus, true, true);

                if (tav.IDOSZAK <= HonapokSzama)
                {
                    // For these listed type ids the day values keep two decimals, and the heading
                    // row switches to two decimals as well once any of them occurs.
                    if (tav.tavok.TAVOKAZ == 17 || tav.tavok.TAVOKAZ == 49 || tav.tavok.TAVOKAZ == 16 || tav.tavok.TAVOKAZ == 22 || tav.tavok.TAVOKAZ == 50 || tav.tavok.TAVOKAZ == 23 || tav.tavok.TAVOKAZ == 21 || tav.tavok.TAVOKAZ == 19)
                    {
                        napokSor.tizedesjegy = 2;
                        napoksor.tizedesjegy = 2;
                    }

                    napokSor.ErtekD[tav.IDOSZAK - 1] = tav.Napok;
                    // The heading adds each type's days to its month slot. Example: 2 days of one
                    // type and 5 of another in March give 7 on the heading row.
                    napoksor.ErtekD[tav.IDOSZAK - 1] = (napoksor.ErtekD[tav.IDOSZAK - 1] ?? 0) + tav.Napok;
                }
                napoktomoritett.Add(napokSor);
            }
            ertekek.AddRange(Tomorit(napoktomoritett, false));
            // The employee blank line is added even when no absence was listed; the
            // simplified-employment blank line only when there was.
            ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott, true));
            if (napokosszesen.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("", Tipus.Egysz, true));
            }
        }

        /// <summary>
        /// Lists wage supplements from current payrolls summed per month and supplement, with
        /// manual amounts preferred; the compaction puts each supplement on a single line across
        /// the year.
        /// </summary>
        private void BepotlekokLista(List<NyilvLapErtek> ertekek, IEnumerable<SZAMFEJT> osszesSzamfejtes)
        {
            var tomorites = new List<NyilvLapErtek>();
            var berpotlakok = osszesSzamfejtes.Where(sz => sz.AKTUALIS).SelectMany(s => s.SZBERPOT).ToList()
               .GroupBy(ber =>
                   new { IDOSZAK = ber.SZAMFEJT.IDOSZAK, ber.POTLEK })
                   .Select(group => new
                   {
                       IDOSZAK = group.Key.IDOSZAK,
                       Potlek = group.Key.POTLEK,
                       Osszeg = group.Sum(ber => ber.KeziOsszeg ?? ber.Osszeg)
                   })
                   .OrderBy(b => b.Potlek.POTNEV);

            // Rows are ordered by supplement name, and Tomorit keeps the order of first
            // appearance.
            foreach (var ber in berpotlakok)
            {
                var berSor = new NyilvLapErtek(Bekezdes + ber.Potlek.POTNEV, Tipus.Alkalmazott);
                if (ber.IDOSZAK <= HonapokSzama)
                {
                    berSor.ErtekD[ber.IDOSZAK - 1] = ber.Osszeg;
                }
                tomorites.Add(berSor);
            }
            ertekek.AddRange(Tomorit(tomorites, false));
            // The trailing blank line is added only when at least one supplement exists.
            if (berpotlakok.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott, true));
            }
        }

        /// <summary>
        /// Lists paid-absence amounts per month and absence type, skipping groups that sum to zero;
        /// rows are always shown and go through Tomorit.
        /// </summary>
        private void TavolletOszegLista(List<NyilvLapErtek> ertekek, List<SZTAVOL> tavolletek, IEnumerable<SZAMFEJT> szamfejtesek)
        {
            var tomorites = new List<NyilvLapErtek>();
            var tavolletOsszegek = tavolletek.Where(t => t.FIZETETT == true).GroupBy(tav =>
                new { IDOSZAK = tav.SZAMFEJT.IDOSZAK, tav.TAVOK })
                 .Select(group => new
                 {
                     IDOSZAK = group.Key.IDOSZAK,
                     tavok = group.Key.TAVOK,
                     Osszeg = group.Sum(tav => tav.KeziOsszeg ?? tav.Osszeg) ?? 0
                 }).Where(t => t.Osszeg != 0).OrderBy(t => t.tavok.TAVOKAZ);

            foreach (var tavol in tavolletOsszegek)
            {
                var megnev = Bekezdes + tavol.tavok.NEV;
                var ber = new NyilvLapErtek(megnev, Tipus.Alkalmazott, true);
                if (tavol.IDOSZAK <= HonapokSzama)
                {
                    ber.ErtekD[tavol.IDOSZAK - 1] = tavol.Osszeg;
                }
                tomorites.Add(ber);
                // For absence type id 21 an extra charge row follows, with Os set to its own label
                // so compaction merges it only with other rows of that label.
                if (tavol.tavok.TAVOKAZ == 21)
                {
                    megnev = " -közterhe";
                    ber = new NyilvLapErtek(megnev, Tipus.Alkalmazott, true, false, true, megnev);
                    // The charge is the absence amount times the month's social contribution
                    // ratio, summed over payrolls with a non-zero base. Example: 52,000 on a
                    // 400,000 base gives 0.13, so an amount of 50,000 yields 6,500.
                    var kozterhFejt = szamfejtesek.Where(sz => sz.IDOSZAK == tavol.IDOSZAK && sz.SzocHoAdoAlap != 0).Sum(sz => sz.SzocHoOsszeg / sz.SzocHoAdoAlap) * tavol.Osszeg;
                    if (tavol.IDOSZAK <= HonapokSzama)
                    {
                        ber.ErtekD[tavol.IDOSZAK - 1] = kozterhFejt;
                    }
                    tomorites.Add(ber);
                }
            }
            ertekek.AddRange(Tomorit(tomorites, false));
        }

        /// <summary>
        /// Lists irregular income items of current payrolls summed per month and item type, ordered
        /// by name, with a blank line after them when any exist.
        /// </summary>
        private void NemRendszeresLista(List<NyilvLapErtek> ertekek, IEnumerable<SZAMFEJT> osszesSzamfejtes)
        {
            var tomorites = new List<NyilvLapErtek>();
            var nemRendszeresek = osszesSzamfejtes.Where(sz => sz.AKTUALIS).SelectMany(s => s.SZNEMREND).ToList()
               .GroupBy(nem => new { IDOSZAK = nem.SZAMFEJT.IDOSZAK, nem.NemRend })
               .Select(group => new
               {
                   IDOSZAK = group.Key.IDOSZAK,
                   Nemrend = group.Key.NemRend,
                   Osszeg = group.Sum(r => r.KeziOsszeg ?? r.OSSZEG)
               })
               .OrderBy(r => r.Nemrend.NEMRNEV);
            foreach (var ber in nemRendszeresek)
            {
                var berSor = new NyilvLapErtek(Bekezdes + ber.Nemrend.NEMRNEV, Tipus.Alkalmazott);
                if (ber.IDOSZAK <= HonapokSzama)
                {
                    berSor.ErtekD[ber.IDOSZAK - 1] = ber.Osszeg;
                }
                tomorites.Add(berSor);
            }
            ertekek.AddRange(Tomorit(tomorites, false));
            if (nemRendszeresek.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott, true));
            }
        }

        /// <summary>
        /// Lists TB benefit amounts of current payrolls summed per month and benefit type, shown on
        /// employee and contractor sheets; a blank line follows only when there is any.
        /// </summary>
        private void TBEllatasokLista(List<NyilvLapErtek> ertekek, IEnumerable<SZAMFEJT> osszesSzamfejtes)
        {
            var tomorites = new List<NyilvLapErtek>();
            var tbellatas = osszesSzamfejtes.Where(sz => sz.AKTUALIS).SelectMany(s => s.SZTBEL).ToList()
               .GroupBy(tb => new { IDOSZAK = tb.SZAMFEJT.IDOSZAK, tb.TBELLATAS })
               .Select(group => new
               {
                   IDOSZAK = group.Key.IDOSZAK,
                   TBEll = group.Key.TBELLATAS,
                   Osszeg = group.Sum(r => (decimal?)r.ELLATAS) ?? 0
               })
               .OrderBy(r => r.TBEll.ELLNEV);

            foreach (var ber in tbellatas)
            {
                var berSor = new NyilvLapErtek(Bekezdes + ber.TBEll.ELLNEV, Tipus.Alkalmazott | Tipus.Vallakozo);
                if (ber.IDOSZAK <= HonapokSzama)
                {
                    berSor.ErtekD[ber.IDOSZAK - 1] = ber.Osszeg;
                }
                tomorites.Add(berSor);
            }
            ertekek.AddRange(Tomorit(tomorites, false));
            if (tbellatas.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott | Tipus.Vallakozo, true));
            }
        }

        /// <summary>
        /// Lists other benefits per month and benefit type with their amount, non-wage and tax-base
        /// sums, adding sub-rows depending on the benefit's calculation mode.
        /// </summary>
        private void EgyebJuttatasokLista(List<NyilvLapErtek> ertekek, IEnumerable<SZAMFEJT> osszesSzamfejtes)
        {
            var tomorites = new List<NyilvLapErtek>();
            var egyebjuttatasok = osszesSzamfejtes.Where(sz => sz.AKTUALIS).SelectMany(s => s.SZEJUT).ToList()
                                                                  .GroupBy(
                   ber => new { ber.SZAMFEJT.IDOSZAK, ber.EGYEBJUT })
                                                              .Select(
                   group => new
                   {
                       IDOSZAK = group.Key.IDOSZAK,
                       jut = group.Key.EGYEBJUT,
                       Osszeg = group.Sum(r => r.KeziOsszeg ?? r.OSSZEG),
                       Berenkivul = group.Sum(r => r.KeziBerenKivuliOsszeg ?? r.BerenKivuliOsszeg),
                       Adoalap = group.Sum(r => r.KeziAdoAlap ?? r.AdoAlap)
                   })
                                                             .OrderBy(r => r.jut.EGYEBNEV);
            // Both headings are added only when some benefit exists; each shows on its own sheet
            // types.
            if (egyebjuttatasok.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("Jövedelem", Tipus.Egyeb, true));
                ertekek.Add(new NyilvLapErtek("Egyéb juttatások", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egysz, true));
            }
            foreach (var ber in egyebjuttatasok)
            {
                var berSor = new NyilvLapErtek(ber.jut.EGYEBNEV, Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
                if (ber.IDOSZAK <= HonapokSzama)
                {
                    berSor.ErtekD[ber.IDOSZAK - 1] = ber.Osszeg;
                }
                tomorites.Add(berSor);
                // The parent label is stored as Os on each sub-row so the compaction keeps
                // sub-rows with the parent they belong to, even when sub-row labels are identical.
                var ertek = berSor.Megnevezes;

                // Non-cash benefits get two sub-rows, the non-wage amount and the tax base;
                // combined-income benefits get one tax-base sub-row; other modes get none.
                if (ber.jut.SzamitasiMod == (string)Allando.EgyebjutSzamitasiMod.NemPenzbeli3)
                {
                    berSor = new NyilvLapErtek(" -béren kívüli juttatás", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
                    if (ber.IDOSZAK <= HonapokSzama)
                    {
                        berSor.ErtekD[ber.IDOSZAK - 1] = ber.Berenkivul;
                    }
                    berSor.Os = ertek;
                    tomorites.Add(berSor);

                    berSor = new NyilvLapErtek(" -egyes meghat. juttatás", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
                    if (ber.IDOSZAK <= HonapokSzama)
                    {
                        berSor.ErtekD[ber.IDOSZAK - 1] = ber.Adoalap;
                    }
                    berSor.Os = ertek;
                    tomorites.Add(berSor);
                }
                else if (ber.jut.SzamitasiMod == (string)Allando.EgyebjutSzamitasiMod.Osszevon1)
                {
                    // The tax-base sub-row label depends on whether the benefit has a non-zero
                    // LevonhatoEUR value.
                    if (ber.jut.LevonhatoEUR != null && ber.jut.LevonhatoEUR != 0)
                    {
                        berSor = new NyilvLapErtek(" -ebből adóalap", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
                    }
                    else
                    {
                        berSor = new NyilvLapErtek(" -ebből: összev.adóalap", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
                    }
                    if (ber.IDOSZAK <= HonapokSzama)
                    {
                        berSor.ErtekD[ber.IDOSZAK - 1] = ber.Adoalap;
                    }
                    berSor.Os = ertek;
                    tomorites.Add(berSor);
                }
            }
            ertekek.AddRange(Tomorit(tomorites, false));
            if (egyebjuttatasok.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz, true));
            }
        }

        /// <summary>
        /// Lists deductions of current payrolls summed per month, deduction and LEVAZON; the label
        /// includes LEVAZON in brackets so deductions sharing a name stay on separate lines.
        /// </summary>
        private void LevonasokLista(List<NyilvLapErtek> ertekek, IEnumerable<SZAMFEJT> osszesSzamfejtes)
        {
            var tomorites = new List<NyilvLapErtek>();
            var levonasok = osszesSzamfejtes.Where(sz => sz.AKTUALIS).SelectMany(s => s.SZLEVON).ToList().GroupBy(
                   ber => new { IDOSZAK = ber.SZAMFEJT.IDOSZAK, ber.Levonas, ber.LEVAZON })
                .Select(group => new { IDOSZAK = group.Key.IDOSZAK, lev = group.Key.Levonas, LEVAZON = group.Key.LEVAZON, Osszeg = group.Sum(r => r.TENYLEV) })
                .OrderBy(r => r.lev.LEVNEV);
            foreach (var ber in levonasok)
            {
                var berSor = new NyilvLapErtek(Bekezdes + ber.lev.LEVNEV + "(" + ber.lev.LEVAZON.ToString() + ")", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz);
                if (ber.IDOSZAK <= HonapokSzama)
                {
                    berSor.ErtekD[ber.IDOSZAK - 1] = ber.Osszeg;
                }
                tomorites.Add(berSor);
            }
            ertekek.AddRange(Tomorit(tomorites, false));
            if (levonasok.Count() > 0)
            {
                ertekek.Add(new NyilvLapErtek("", Tipus.Alkalmazott | Tipus.Vallakozo | Tipus.Egyeb | Tipus.Egysz, true));
            }
        }

        /// <summary>
        /// Walks the months and, when the relation's first current, non-HOKOZI payroll of that
        /// month carries any social contribution discount amount, builds a labelled row for it;
        /// rows go through Tomorit so a discount present in several months shares one line.
        /// </summary>
        private void SzochoKedvezmenyekLista(List<NyilvLapErtek> ertekek)
        {
            var tomorites = new List<NyilvLapErtek>();

            // Only this relation's own payrolls are read here, unlike the simplified-employment
            // case of the main method, which gathers payrolls from several relations.
            var hokozis = jogviszony.SZAMFEJT.Where(sz => sz.AKTUALIS && !sz.HOKOZI).ToList();

            for (int i = 0; i < HonapokSzama; i++)
            {
                var eskuvoszuletesi = hokozis.FirstOrDefault(s => s.IDOSZAK == (i + 1));
                if (eskuvoszuletesi != null)
                {
                    NyilvLapErtek egyhozasLista = null;
                    if (eskuvoszuletesi.SzakkepzNemIgenyloMunkKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szocho-kedv.-szakképz. nem ig. és mg-i", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.SzakkepzNemIgenyloMunkKedvOsszeg ?? 0;
                    }
                    if (eskuvoszuletesi.GyedetKoveto3GYKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szoc.hj.adókedv. - anyasági ell. (min.3 gyer.)", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.GyedetKoveto3GYKedvOsszeg ?? 0;
                    }
                    if (eskuvoszuletesi.KutatokUtaniKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szoc.hj.adókedv. - kutatók fogl.", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.KutatokUtaniKedvOsszeg ?? 0;
                    }
                    if (eskuvoszuletesi.DoktorjeloltUtaniKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szoc.hj.adókedv. - doktorjel.fogl.", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.DoktorjeloltUtaniKedvOsszeg ?? 0;
                    }
                    if (eskuvoszuletesi.MegvaltozottMunkakepessegKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szocho-kedv.-megvált. munkaképességű", Tipus.Alkalmazott | Tipus.Vallakozo);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.MegvaltozottMunkakepessegKedvOsszeg ?? 0;
                    }

                    if (eskuvoszuletesi.SzochoKedv_KozfoglalkoztatasiKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szoc.hj.adókedv. - közfoglalkoztatatás", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.SzochoKedv_KozfoglalkoztatasiKedvOsszeg ?? 0;
                    }
                    if (eskuvoszuletesi.MunkaeroPiacraKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szocho-kedv.-munkaerő-piacra lépők", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.MunkaeroPiacraKedvOsszeg ?? 0;
                    }
                    if (eskuvoszuletesi.MunkaeroPiacra3GyerKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szocho-kedv.-munkaerő-p. lépők, 3 v. több gy.", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.MunkaeroPiacra3GyerKedvOsszeg ?? 0;
                    }
                    if (eskuvoszuletesi.VedettKoruKedvOsszeg != null)
                    {
                        egyhozasLista = new NyilvLapErtek("Szocho-kedv.-védett korban elbocsátott közt.", Tipus.Alkalmazott);
                        egyhozasLista.ErtekD[i] = eskuvoszuletesi.VedettKoruKedvOsszeg ?? 0;
                    }
                    if (egyhozasLista != null)
                    {
                        tomorites.Add(egyhozasLista);
                    }
                }
            }
            ertekek.AddRange(Tomorit(tomorites, false));
        }

        /// <summary>
        /// Packs single-month rows into as few lines as possible: each monthly value goes to the
        /// first packed row with the same label and parent whose slot for that month is still
        /// empty, otherwise a new packed row is started. Rows with no value at all disappear.
        /// </summary>
        private List<NyilvLapErtek> Tomorit(List<NyilvLapErtek> ertekek, bool stringErtek)
        {
            var tomoritett = new List<NyilvLapErtek>();

            foreach (var ertek in ertekek)
            {
                // stringErtek selects whether text or numeric slots are packed; the other kind is
                // not copied to the packed rows.
                if (stringErtek)
                {
                    for (int i = 0; i < HonapokSzama; i++)
                    {
                        if (ertek.ErtekS[i] != null && ertek.ErtekS[i] != "")
                        {
                            // An empty string and null both count as a free slot.
                            var ttsor = tomoritett.FirstOrDefault(e => e.Megnevezes == ertek.Megnevezes && (e.ErtekS[i] == "" || e.ErtekS[i] == null) && (e.Os == ertek.Os || (e.Os == null && ertek.Os == null)));
                            if (ttsor == null)
                            {
                                // Packed rows are always created with totalling on, whatever the
                                // source row had; the text branch also does not copy tizedesjegy.
                                ttsor = new NyilvLapErtek(ertek.Megnevezes, ertek.Tipus, ertek.MindigMutat, ertek.KozepreRendez, true, ertek.Os);
                                tomoritett.Add(ttsor);
                            }
                            ttsor.ErtekS[i] = ertek.ErtekS[i];
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < HonapokSzama; i++)
                    {
                        if (ertek.ErtekD[i] != null)
                        {
                            // Example: a supplement with values in March and June packs into one
                            // row; a second March value of the same label opens a second row.
                            var ttsor = tomoritett.FirstOrDefault(e => e.Megnevezes == ertek.Megnevezes && e.ErtekD[i] == null && (e.Os == ertek.Os || (e.Os == null && ertek.Os == null)));
                            if (ttsor == null)
                            {
                                ttsor = new NyilvLapErtek(ertek.Megnevezes, ertek.Tipus, ertek.MindigMutat, ertek.KozepreRendez, true, ertek.Os) { tizedesjegy = ertek.tizedesjegy };
                                tomoritett.Add(ttsor);
                            }
                            ttsor.ErtekD[i] = ertek.ErtekD[i];
                        }
                    }
                }
            }
            return tomoritett;
        }

        /// <summary>
        /// Turns collected rows into printable lines: type filter, month formatting, total, then
        /// the visibility rule.
        /// </summary>
        private void RiportAdatokFelepitese(ref List<NyilvLapErtek> ertekek, ref List<NyilvLapSor> sorok)
        {
            foreach (var ertek in ertekek)
            {
                // A row passes when its flags include every bit of LapTipus. Example: a row for
                // Alkalmazott | Tipus.Egysz appears on employee and simplified-employment sheets.
                if (ertek.Tipus.HasFlag(LapTipus))
                {
                    NyilvLapSor sor = new NyilvLapSor();
                    sor.Megnevezes = ertek.Megnevezes;
                    sor.Kozeprerendez = ertek.KozepreRendez;
                    // Each month cell is filled only inside the inclusive HonapTol..HonapIg range.
                    // Example: a range of 4 to 6 fills Ho04 to Ho06 and leaves the rest null.
                    if (HonapTol <= 1 && HonapIg >= 1)
                    {
                        // A non-null, non-zero number is formatted with toStringHu at the row's
                        // decimals; zero or null falls back to the text slot, which is usually
                        // null, so zero prints blank unless text was set.
                        sor.Ho01 = (ertek.ErtekD[0] != null && ertek.ErtekD[0] != 0) ? ertek.ErtekD[0].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[0];
                    }
                    if (HonapTol <= 2 && HonapIg >= 2)
                    {
                        sor.Ho02 = (ertek.ErtekD[1] != null && ertek.ErtekD[1] != 0) ? ertek.ErtekD[1].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[1];
                    }
                    if (HonapTol <= 3 && HonapIg >= 3)
                    {
                        sor.Ho03 = (ertek.ErtekD[2] != null && ertek.ErtekD[2] != 0) ? ertek.ErtekD[2].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[2];
                    }
                    if (HonapTol <= 4 && HonapIg >= 4)
                    {
                        sor.Ho04 = (ertek.ErtekD[3] != null && ertek.ErtekD[3] != 0) ? ertek.ErtekD[3].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[3];
                    }
                    if (HonapTol <= 5 && HonapIg >= 5)
                    {
                        sor.Ho05 = (ertek.ErtekD[4] != null && ertek.ErtekD[4] != 0) ? ertek.ErtekD[4].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[4];
                    }
                    if (HonapTol <= 6 && HonapIg >= 6)
                    {
                        sor.Ho06 = (ertek.ErtekD[5] != null && ertek.ErtekD[5] != 0) ? ertek.ErtekD[5].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[5];
                    }
                    if (HonapTol <= 7 && HonapIg >= 7)
                    {
                        sor.Ho07 = (ertek.ErtekD[6] != null && ertek.ErtekD[6] != 0) ? ertek.ErtekD[6].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[6];
                    }
                    if (HonapTol <= 8 && HonapIg >= 8)
                    {
                        sor.Ho08 = (ertek.ErtekD[7] != null && ertek.ErtekD[7] != 0) ? ertek.ErtekD[7].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[7];
                    }
                    if (HonapTol <= 9 && HonapIg >= 9)
                    {
                        sor.Ho09 = (ertek.ErtekD[8] != null && ertek.ErtekD[8] != 0) ? ertek.ErtekD[8].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[8];
                    }
                    if (HonapTol <= 10 && HonapIg >= 10)
                    {
                        sor.Ho10 = (ertek.ErtekD[9] != null && ertek.ErtekD[9] != 0) ? ertek.ErtekD[9].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[9];
                    }
                    if (HonapTol <= 11 && HonapIg >= 11)
                    {
                        sor.Ho11 = (ertek.ErtekD[10] != null && ertek.ErtekD[10] != 0) ? ertek.ErtekD[10].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[10];
                    }
                    if (HonapTol <= HonapokSzama && HonapIg >= HonapokSzama)
                    {
                        sor.Ho12 = (ertek.ErtekD[11] != null && ertek.ErtekD[11] != 0) ? ertek.ErtekD[11].toStringHu(0, ertek.tizedesjegy) : ertek.ErtekS[11];
                    }

                    // Total appears only when some month, even one outside the range, has a number
                    // and the row allows totalling.
                    if (ertek.ErtekD.Any(e => e.HasValue) && ertek.Osszesit)
                    {
                        decimal oszlopFoglaltSzamok = 0;
                        // Only months in the range are summed; whole-number rows add each month
                        // through Kerekit, decimal rows add the raw value with null as 0.
                        for (int i = HonapTol; i <= HonapIg; i++)
                        {
                            if (ertek.tizedesjegy == 0)
                            {
                                oszlopFoglaltSzamok += ertek.ErtekD[i - 1].Kerekit();
                            }
                            else
                            {
                                oszlopFoglaltSzamok += ertek.ErtekD[i - 1] ?? 0;
                            }
                        }
                        sor.Osszes = oszlopFoglaltSzamok.toStringHu(0, ertek.tizedesjegy);
                    }

                    // A row is kept when it must always show or when at least one of its month
                    // cells has text; the Osszes cell alone does not keep a row, so a row whose
                    // only values lie outside the range is dropped.
                    if (ertek.MindigMutat || (
                       !string.IsNullOrEmpty(sor.Ho01) ||
                       !string.IsNullOrEmpty(sor.Ho02) ||
                       !string.IsNullOrEmpty(sor.Ho03) ||
                       !string.IsNullOrEmpty(sor.Ho04) ||
                       !string.IsNullOrEmpty(sor.Ho05) ||
                       !string.IsNullOrEmpty(sor.Ho06) ||
                       !string.IsNullOrEmpty(sor.Ho07) ||
                       !string.IsNullOrEmpty(sor.Ho08) ||
                       !string.IsNullOrEmpty(sor.Ho09) ||
                       !string.IsNullOrEmpty(sor.Ho10) ||
                       !string.IsNullOrEmpty(sor.Ho11) ||
                       !string.IsNullOrEmpty(sor.Ho12)))
                    {
                        sorok.Add(sor);
                    }
                }
            }
        }

        #region Private Fields

        /// <summary>
        /// The relation the sheet is built for; null when the id was not found, in which case
        /// AdatForras stops early.
        /// </summary>
        private JOGVISZONY jogviszony;

        /// <summary>
        /// Sheet type chosen by the caller; it selects the title and filters rows by their Tipus
        /// flags.
        /// </summary>
        private Tipus LapTipus;

        /// <summary>
        /// Inclusive 1-based month range printed on the sheet; it also bounds the months added into
        /// each total.
        /// </summary>
        private int HonapTol, HonapIg;

        /// <summary>
        /// True when called from payroll processing, which skips the table refresh in AdatForras.
        /// </summary>
        private bool SzamfejtesbolHiv;

        #endregion Private Fields
    }
}

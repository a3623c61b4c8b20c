/*
 * Builds the data for one payroll record's pay slip report (RDLC, Microsoft Reporting WinForms),
 * in Hungarian, English or German. The constructor keeps the record key, type, language and
 * display switches, and picks the report definition file by type. AdatForras loads and reloads the
 * record, then works out leave balance, cash rounding and the base-wage text. It builds one header
 * row plus named detail lists, with helper methods adding working-time frame text, absence pay,
 * tax details and employee and employer contributions. Every caption and master-data name passes
 * through f, which translates it or falls back to the Hungarian text; Nev builds the output file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Reporting.WinForms;
using Ber.Konstans;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// The public visibility flags and BerfizmodReszletesMegjelenites are read while AdatForras
    /// runs, so callers must set them before the report data is requested. The constructor only
    /// turns LatszikSzabadsag and LatszikLedolgIdo on; the other flags stay false unless set.
    /// </summary>
    public class BerlapRiport : RiportAlap
    {
        /// <summary>
        /// Language code compared against Allando.Nyelv values. Any value other than Magyar makes f
        /// translate. It also selects the date format in the DateTime overload of f and the
        /// month-range layout in MunkaidoKeretSzoveg.
        /// </summary>
        string BerlapNyelv;
        /// <summary>
        /// Row shape with the property names used by the "Reszletek" rows that
        /// ReszletekMunkavallaloi builds: a caption, a value and a remark.
        /// </summary>
        public struct Reszletek
        {
            public string Nev { get; set; }
            public int Ertek { get; set; }
            public String Megj { get; set; }
        }
        /// <summary>
        /// Element type of the "MunkaNapOra" list built by TavolletiDijakReszletezes. NapErtek is
        /// preformatted text, so a row can carry null days, as the code-50 row does, while hours
        /// and amount stay numeric.
        /// </summary>
        public struct MunkaNapOra
        {
            public string Nev { get; set; }
            public String NapErtek { get; set; }
            public decimal OraErtek { get; set; }
            public string ErtekNev { get; set; }
            public decimal Ertek { get; set; }
        }
        /// <summary>
        /// Row shape matching the "Tavollet" rows: absence name with start and end values, which
        /// AdatForras sets to 0 when null.
        /// </summary>
        public struct Tavollet
        {
            public string Nev { get; set; }
            public int Tol { get; set; }
            public int Ig { get; set; }
        }
        /// <summary>
        /// Row shape matching the "Berpotlek" rows: bonus name, hours, hourly rate and amount, with
        /// manual values already taking precedence.
        /// </summary>
        public struct Berpotlekok
        {
            public string Nev { get; set; }
            public decimal Ora { get; set; }
            public decimal Oraber { get; set; }
            public decimal Osszeg { get; set; }
        }
        /// <summary>
        /// Row shape matching the "Nemrendszeres" rows; AdatForras fills NapHonap with formatted
        /// text rather than an int.
        /// </summary>
        public struct NemRendszeres
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
            public int NapHonap { get; set; }
        }
        public struct TBEllatas
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
        }
        /// <summary>
        /// Row shape matching the "Egyebjuttatas" rows; Megjegyzes holds the day/hour and euro
        /// conversion note built in AdatForras.
        /// </summary>
        public struct EgyebJuttatas
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
            public decimal Alap { get; set; }
            public decimal Berenkivuli { get; set; }
            public string Megjegyzes { get; set; }
        }
        public struct Levonas
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
        }
        /// <summary>
        /// Row shape matching the "Egyenijarulek" rows: caption, rate label, base, amount and
        /// family-allowance reduction.
        /// </summary>
        public struct Egyenijarulek
        {
            public string Nev { get; set; }
            public string Megjegyzes { get; set; }
            public decimal Alap { get; set; }
            public decimal Osszeg { get; set; }
            public decimal Kedvezmeny { get; set; }
        }
        public struct Munkaltatoi
        {
            public string Nev { get; set; }
            public string Megjegyzes { get; set; }
            public decimal Alap { get; set; }
            public decimal Osszeg { get; set; }
        }
        /// <summary>
        /// Row shape matching the single "EgyebSpecialis" row, which is derived from the first
        /// other-benefit item of the record.
        /// </summary>
        public struct EgyebSpecialis
        {
            public string KifJogcim { get; set; }
            public string Megnevezes { get; set; }
            public decimal BruttoOsszeg { get; set; }
            public decimal Jovedelem { get; set; }
            public decimal SzerzoiDij { get; set; }
            public decimal FelhasznaloiDij { get; set; }
        }
        /// <summary>
        /// Row shape matching the "Egyszerusitett" row: employment-mode text, charge per day, days
        /// and total charge.
        /// </summary>
        public struct Egyszerusitett
        {
            public string Tipus { get; set; }
            public decimal FtNaponta { get; set; }
            public decimal Nap { get; set; }
            public decimal Osszeg { get; set; }
        }
        /// <summary>
        /// Row shape matching the "Felosztas" rows: cost centre text and split ratio text.
        /// </summary>
        public struct Felosztas
        {
            public string Koltseghely { get; set; }
            public decimal Arany { get; set; }
        }
        public string SzemelyNev { get; set; }

        public string KoltseghelyKod { get; set; }
        public string KoltseghelyNev { get; set; }
        public string Adoazonosito { get; set; }
        public string Alapber { get; set; }
        public string Teljesitmenyber { get; set; }
        public decimal LedolgozottNap { get; set; }
        public decimal LedolgozottOra { get; set; }
        public decimal LeodlgozottBer { get; set; }
        public decimal MunkaberBerOsszes { get; set; }
        public decimal Kifizetendo { get; set; }
        public decimal KorabbiOsztalekEAdo { get; set; }
        public decimal KorabbiOsztalekOsszeg { get; set; }
        public decimal KerekitesiKulonbozet { get; set; }
        public string Szamlaszam { get; set; }

        public int OsszesSzabadsag { get; set; }
        public decimal KivettSzabadsag { get; set; }
        public decimal KivehetoSzabadsag { get; set; }

        public string Datum { get; set; }
        /// <summary>
        /// Copied into the header row as-is; the constructor sets it to true.
        /// </summary>
        public bool LatszikSzabadsag { get; set; }
        /// <summary>
        /// When false, MunkaidoKeretSzoveg returns an empty string and the header row gets no
        /// working-time frame text.
        /// </summary>
        public bool LatszikMKeret { get; set; }
        /// <summary>
        /// When false, MunkaltatoiJarulekok leaves out the three social contribution tax rows (tax,
        /// reduction, payable). All later employer rows are still added.
        /// </summary>
        public bool LatszikSzocho { get; set; }
        /// <summary>
        /// Copied into the header row; it keeps the default false unless the caller sets it.
        /// </summary>
        public bool LatszikAtvettemSzoveg { get; set; }
        public string SzemelyCim { get; set; }
        public string Kelt { get; set; }
        public string SzamfejtesIdotartam { get; set; }
        public string JogivszonyIdotartam { get; set; }

        /// <summary>
        /// Copied into the header row; the constructor sets it to true.
        /// </summary>
        public bool LatszikLedolgIdo { get; set; }
        public string Munkaidokeretszoveg { get; set; }

        /// <summary>
        /// Bankszamla reads this flag. When true the payment text starts with the translated
        /// "készpénz" or "átutalás"; when false, cash gives an empty string and transfer gives only
        /// the formatted account number.
        /// </summary>
        public bool BerfizmodReszletesMegjelenites { get; set; }

        /// <summary>
        /// Key of the SZAMFEJT record that AdatForras loads.
        /// </summary>
        int SzamfAzon;
        /// <summary>
        /// Selects the report definition in the constructor. It adds the extra SZJA rows for Egyeb
        /// in EgyeniJarulekok and enables frame text only for Alkalmazott.
        /// </summary>
        Szamfejtes.Tipus Tipus;
        /// <summary>
        /// When true, the Kelt date is the record's KIFNAP, falling back to the current payroll
        /// date if KIFNAP is null.
        /// </summary>
        bool KifizetesDatummal;
        /// <summary>
        /// When true, the Kelt text omits the company town prefix. Otherwise the prefix is the town
        /// plus ", ", and it is skipped if the town is an empty string.
        /// </summary>
        bool TelepulesNelkul;
        /// <summary>
        /// Only when true does AdatForras fill the "Felosztas" list; otherwise that source is an
        /// empty list.
        /// </summary>
        bool Felosztassal;

/// <summary>
/// Caption properties named like the L-prefixed label fields. AdatForras puts those labels into the
/// header row already translated by f, so the report reads captions as data rather than fixed text.
/// </summary>
public string LNev { get; set; }
public string LAdoazonosito { get; set; }
public string LKoltseghely { get; set; }
public string LLedolgozottIdo { get; set; }
public string LNap { get; set; }
public string LOra { get; set; }
public string LBer { get; set; }
public string LTavolletIdoszak { get; set; }
public string LTavolletdijjazas { get; set; }
public string LDijazas { get; set; }
public string LNemRendszeresJov { get; set; }
public string LOsszeg { get; set; }
public string LNapHonap { get; set; }
public string LBerpotlekok { get; set; }
public string LOraber { get; set; }
public string LTBEllatasok { get; set; }
public string LOsszesen { get; set; }
public string LEgyebJuttatasok { get; set; }
public string LAlap { get; set; }
public string LBerenKivuli { get; set; }
public string LLevonasok { get; set; }
public string LEgyeniJarulekok { get; set; }
public string LCsjk { get; set; }
public string LKerekitesiKulonbozet { get; set; }
public string LKifizetendo { get; set; }
public string LKorabbiOsztalekEAdo { get; set; }
public string LKorabbiOsztalekOsszeg { get; set; }
public string LOsszesSzabadsag { get; set; }
public string LEbbolKivett { get; set; }
public string LKiadhato { get; set; }
public string LMunkaltatoiAdok { get; set; }
public string LOsszegetAtvwettem { get; set; }
public string LMunkavallalo { get; set; }
public string LLakcim { get; set; }
public string LKifizetesJogcime { get; set; }
public string LMegnevezes { get; set; }
public string LJogviszony { get; set; }
public string LBruttoOsszeg { get; set; }
public string LSzerzoidij { get; set; }
public string LFelhDij { get; set; }
public string LJovedelem { get; set; }
public string LKifizetotTerheloAdok { get; set; }
public string LMaganszamely { get; set; }
public string LBruttoJovedelem { get; set; }
public string LFoglalkoztatott { get; set; }
public string LIdoszak { get; set; }
public string LegyszFoglKoz { get; set; }
public string LKozteherFTNap { get; set; }
public string LTipus { get; set; }
public string LFelosztKoltseghely { get; set; }
public string LFelosztArany { get; set; }

        /// <summary>
        /// Stores the settings and picks the RDLC file name for the four known types. Any other
        /// type leaves DefinicioNev as the base class has it.
        /// </summary>
        public BerlapRiport(int szamfAzon, Szamfejtes.Tipus tipus, bool kifizetesDatummal, string berlapNyelv, bool telepulesNelkul, bool felosztassal)
        {
            this.SzamfAzon = szamfAzon;
            this.Tipus = tipus;
            this.KifizetesDatummal = kifizetesDatummal;
            this.BerlapNyelv = berlapNyelv;
            this.TelepulesNelkul = telepulesNelkul;
            this.Felosztassal = felosztassal;
            this.LatszikSzabadsag = true;
            this.LatszikLedolgIdo = true;
            if (Tipus == Szamfejtes.Tipus.Alkalmazott)
                DefinicioNev = "BerlapAlkalmazottakReport.rdlc";
            else if (Tipus == Szamfejtes.Tipus.Vallalkozo)
                DefinicioNev = "BerlapVallalkozokReport.rdlc";
            else if (Tipus == Szamfejtes.Tipus.Egyeb)
                DefinicioNev = "BerlapEgyebReport.rdlc";
            else if (Tipus == Szamfejtes.Tipus.Egyszerusitett)
                DefinicioNev = "BerlapEgyszerusitettReport.rdlc";
            // Matches the Name given to the header source d001 in AdatForras.
            AdatForrasNev = "DataSet";
        }

        /// <summary>
        /// Adatforrások 
        /// </summary>
        public override List<ReportDataSource> AdatForras()
        {
            // Looks up the record by key and passes it to Adatbazis.DB.Ujratolt before any value
            // is read from it. Every later step reads through sz and its navigation properties.
            SZAMFEJT sz = Adatbazis.DB.DbForintBer.SZAMFEJT.FirstOrDefault(s => s.SZAMFAZON == this.SzamfAzon);
            Adatbazis.DB.Ujratolt(sz);
            ReportDataSource d001 = new ReportDataSource();
            d001.Name = "DataSet";

            //Szabadság napjai
            decimal Szabadsag = 0, SzabadsagMegvalt = 0, SzabadsagKiadott = 0;
            // Leave taken is counted across all AKTUALIS records of the same employment up to and
            // including this period, not just this month. Absence codes 17 and 49 count, and a
            // manual day count overrides the computed one.
            foreach (SZTAVOL t in sz.JOGVISZONY.SZAMFEJT.Where(r => r.AKTUALIS && r.IDOSZAK <= sz.IDOSZAK).SelectMany(szt => szt.SZTAVOL).Where(t => t.TAVOKAZ == 17 || t.TAVOKAZ == 49))
                Szabadsag += t.KeziNapokSzama ?? t.NapokSzama;
            // Days of leave paid out (SzabadsagMegv5 items) over the same records, with a null
            // NAPOK counted as 0.
            foreach (SZNEMREND nr in sz.JOGVISZONY.SZAMFEJT.Where(r => r.AKTUALIS && r.IDOSZAK <= sz.IDOSZAK).SelectMany(szt => szt.SZNEMREND).Where(nr => nr.NEMRJELL == Allando.NemRendszJelleg.SzabadsagMegv5))
                SzabadsagMegvalt += nr.NAPOK ?? 0;
            // Days of TulvettSzabadsag7 items over the same records. They are subtracted from
            // leave taken and added back to leave available. Example: 25 entitled, 10 taken, 2
            // paid out, 1 of these gives taken 11 and available 14.
            foreach (SZNEMREND nr in sz.JOGVISZONY.SZAMFEJT.Where(r => r.AKTUALIS && r.IDOSZAK <= sz.IDOSZAK).SelectMany(szt => szt.SZNEMREND).Where(nr => nr.NEMRJELL == Allando.NemRendszJelleg.TulvettSzabadsag7))
                SzabadsagKiadott += nr.NAPOK ?? 0;

            //Egyeb eseten osztalekadó alap és levon
            decimal kifizetendoOsztElolegAdo = 0;
            // The earlier dividend-advance tax and base are shown only for FOGJEL Egyeb5; for
            // every other kind both stay 0.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
                kifizetendoOsztElolegAdo = sz.EgyebOsztalekElolegAdoja;
            decimal kifizetendoOsztElolegAlap = 0;
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
                kifizetendoOsztElolegAlap = sz.EgyebOsztalekElolegAlapja;

            //nyomtatni
            decimal o, KerekitesiKulonbozetNyomtatni = 0;
            // A null payable amount prints as 0.
            decimal kifizetendoNyomtatni = sz.KifizetedoOsszeg ?? 0;
            // Only cash payment is rounded through Kerekites5Ft, whose out value becomes the
            // printed rounding difference. For any other payment method the exact amount prints
            // and the difference stays 0.
            if (sz.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1)
            {
                kifizetendoNyomtatni = Segedeszkoz.Kerekites5Ft(sz.KifizetedoOsszeg ?? 0, out o);
                KerekitesiKulonbozetNyomtatni = o;
            }
            // Sum of all TB benefit amounts, or 0 when the sum is null. It is added into the
            // header's LeodlgozottBer.
            decimal TBEllatasokOsszege = sz.SZTBEL.Sum(tb => tb.ELLATAS) ?? 0;
            string Berezes = "";
            // Performance-pay text exists only for the two pay forms checked here. IdoesTelj2
            // shows the amount and the percentage; Teljesitmeny3 shows the amount only. Any other
            // form leaves it empty.
            if (sz.BerezesiForma == Allando.BerezesiForma.IdoesTelj2)
                Berezes = f("Teljesítménybér") + ": " + sz.TeljesitmenyBer.toStringHu(0) + " " + f("Ft") + " (" + sz.TeljesitmenySzazalek.toStringHu(0) + " %)";
            else if (sz.BerezesiForma == Allando.BerezesiForma.Teljesitmeny3)
                Berezes = f("Teljesítménybér") + ": " + sz.TeljesitmenyBer.toStringHu(0) + " " + f("Ft");
            string MKeretSzoveg = MunkaidoKeretSzoveg(sz);
            string AlapberSzoveg = "";
            // For a HOKOZI record the base-wage part stays empty, so the header gets only a space
            // followed by the performance text.
            if (!sz.HOKOZI)
            {
                // Pure performance pay shows the rate valid at the period end: hourly if the
                // employment is Oraberes, otherwise monthly.
                if (sz.BerezesiForma == Allando.BerezesiForma.Teljesitmeny3)
                {
                    if (sz.JOGVISZONY.Oraberes)
                        AlapberSzoveg = f("Alapbér") + ": " + sz.JOGVISZONY.OraberIdopontban(sz.SzamfejtesVeg).toStringHu(0) + " " + f("Ft/óra");
                    else AlapberSzoveg = f("Alapbér") + ": " + sz.JOGVISZONY.HaviberIdopontban(sz.SzamfejtesVeg).toStringHu(0) + " " + f("Ft/hó");
                }
                else
                {
                    // Wage history over the period, merged by Segedeszkoz.OsszefuzBer. With two or
                    // more entries, only the last two are shown: the earlier value up to its end
                    // date, then the latest. With three entries, bh[1] and bh[2] are used and
                    // bh[0] is ignored.
                    List<Segedeszkoz.OsszefuzottHistory> bh = Segedeszkoz.OsszefuzBer(sz.JOGVISZONY, sz.SzamfejtesKezdet, sz.SzamfejtesVeg, sz.JOGVISZONY.Oraberes);
                    if (bh.Count > 1)
                    {
                        var as1 = bh[bh.Count - 2];
                        var adf = bh[bh.Count - 1];
                        if (sz.JOGVISZONY.Oraberes)
                            AlapberSzoveg = f("Alapbér") + ": " + f(as1.Veg) + f("-ig ") + as1.Ertek.toStringHu(0) + " " + f("Ft/óra") + ", " + f("utána") + " " + adf.Ertek.toStringHu(0) + " " + f("Ft/óra");
                        else AlapberSzoveg = f("Alapbér") + ": " + f(as1.Veg) + f("-ig ") + as1.Ertek.toStringHu(0) + " " + f("Ft/hó") + ", " + f("utána") + " " + adf.Ertek.toStringHu(0) + " " + f("Ft/hó");
                    }
                    else AlapberSzoveg = f("Alapbér") + ": " + (sz.HaviBer != 0 ? sz.HaviBer.toStringHu(0) + " " + f("Ft/hó") : sz.OraBer.toStringHu(0) + " " + f("Ft/óra"));
                }
            }
            // Appended even when Berezes is empty, which leaves a trailing space.
            AlapberSzoveg += " " + Berezes;

            // Single header row for the "DataSet" source. Manual (Kezi) values override computed
            // ones. LeodlgozottBer adds total wage, non-regular income, sick-leave pay, sick-leave
            // correction and TB benefits. Kelt joins the optional town prefix with the payment or
            // payroll date, formatted with kellPont true. Labels pass null as the master type to
            // f, so they translate only through the CSV table.
            List<Object> source = new List<object> { new { Nev = Segedeszkoz.TeljesNev(sz), Adoazonosito = sz.Adoazonosito, Koltseghely = (sz.KTGHELY != null ? sz.KTGHELY.Kod : ""), KoltseghelyNev = (sz.KTGHELY != null ? sz.KTGHELY.KTGNEV : ""), Alapber = AlapberSzoveg, Teljesitmenyber = Berezes, LedolgozottNap = sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama, LedolgozottOra = sz.KeziLedolgozottOrakSzama ?? sz.LedolgozottOrakSzama, MunkaberBerOsszes = sz.KeziAlapBer ?? sz.AlapBer, LeodlgozottBer = sz.OsszesBer + sz.NemRendszeresJovedelemDija + sz.BetegSzabEllatasDija + sz.BetegszabadsagKorrekcioPenz + TBEllatasokOsszege, Kifizetendo = kifizetendoNyomtatni, KorabbiOsztalekEAdo = kifizetendoOsztElolegAdo, KorabbiOsztalekOsszeg = kifizetendoOsztElolegAlap, KerekitesiKulonbozet = KerekitesiKulonbozetNyomtatni, Szamlaszam = Bankszamla(sz), OsszesSzabadsag = sz.OsszesLehetsegesSzabadsag, KivettSzabadsag = (Szabadsag + SzabadsagMegvalt) - SzabadsagKiadott, KivehetoSzabadsag = sz.OsszesLehetsegesSzabadsag - Szabadsag - SzabadsagMegvalt + SzabadsagKiadott, LatszikSzabadsag = LatszikSzabadsag, LatszikLedolgIdo= LatszikLedolgIdo, LatszikAtvettemSzoveg = LatszikAtvettemSzoveg,
            Datum = f(Globalis.AktualisSzamfejtesiDatum),
            SzemelyCim = Segedeszkoz.TeljesCim(sz.JOGVISZONY.SZEMELY),
            Kelt = (TelepulesNelkul ? "" : (Adatbazis.DB.vallalat.HELYSEG != "" ? Adatbazis.DB.vallalat.HELYSEG + ", " : "")) + f(KifizetesDatummal ? sz.KIFNAP ?? Globalis.AktualisSzamfejtesiDatum : Globalis.AktualisSzamfejtesiDatum, true),
            SzamfejtesIdotartam = f(sz.SzamfejtesKezdet)+" - "+ f(sz.SzamfejtesVeg),
            JogivszonyIdotartam = f(sz.JOGVISZONY.BELEPES) + " - " + f(sz.JOGVISZONY.KILEPES),
            Munkaidokeretszoveg =  MKeretSzoveg,
            LNev = f("Név: ", null),
            LAdoazonosito = f("Adóazonosító:", null),
            LKoltseghely = f("Költséghely:", null),
            LLedolgozottIdo = f("Ledolgozott idő", null),
            LNap = f("nap", null),
            LOra = f("óra", null),
            LBer = f("bér:", null),
            LTavolletIdoszak = f("Távollét időszakok:", null),
            LTavolletdijjazas = f("Távollétre járó díjazás:", null),
            LDijazas = f("díjazás", null),
            LNemRendszeresJov = f("Nem rendszeres jövedelem:", null),
            LOsszeg = f("összeg", null),
            LNapHonap = f("nap/hónap", null),
            LBerpotlekok = f("Bérpótlékok:", null),
            LOraber = f("órabér", null),
            LTBEllatasok = f("TB ellátások:", null),
            LOsszesen = f("Összesen:", null),
            LEgyebJuttatasok = f("Egyéb juttatások:", null),
            LAlap = f("alap", null),
            LBerenKivuli = f("béren kívüli", null),
            LLevonasok = f("Levonások:", null),
            LEgyeniJarulekok = f("Egyéni járulékok:", null),
            LCsjk = f("csjk", null),
            LKerekitesiKulonbozet = f("Kerekítési különbözet: ", null),
            LKifizetendo = f("Kifizetendő: ", null),
            LKorabbiOsztalekEAdo = f("Korábbi osztalékelőleg adója: ", null),
            LKorabbiOsztalekOsszeg = f("Korábbi osztalékelőleg: ", null),
            LOsszesSzabadsag = f("Összes szabadság: ", null),
            LEbbolKivett = f("Ebből kivett: ", null),
            LKiadhato = f("Kiadható: ", null),
            LMunkaltatoiAdok = f("Munkáltatói adók, járulékok, kedvezmények:", null),
            LOsszegetAtvwettem = f(" Az összeget átvettem.", null),
            LMunkavallalo = f("munkavállaló", null),
            LLakcim = f("Lakcím:", null),
            LKifizetesJogcime = f("Kifizetés jogcíme:", null),
            LMegnevezes = f("Megnevezés:", null),
            LJogviszony = f("Jogviszony:", null),
            LBruttoOsszeg = f("Bruttó összeg:", null),
            LSzerzoidij = f("ebből: - szerzői díj", null),
            LFelhDij = f("           - felhasználói díj", null),
            LJovedelem = f("Jövedelem:", null),
            LKifizetotTerheloAdok = f("Kifizetőt terhelő adók és kedvezmények:", null),
            LMaganszamely = f("magánszemély", null),
            LBruttoJovedelem = f("Bruttó jövedelem:", null),
            LFoglalkoztatott = f("foglalkoztatott", null),
            LIdoszak = f("Időszak:", null),
            LegyszFoglKoz = f("Egyszerűsített foglalkoztatás közterhe:", null),
            LKozteherFTNap = f("közteher (Ft/nap)", null),
            LTipus = f("típus", null),
            LFelosztKoltseghely = f("Költséghely", null),
            LFelosztArany = f("Felosztási arány", null),
            }
            };
            d001.Value = source;
            // Absence pay summary built by TavolletiDijakReszletezes from paid absences.
            ReportDataSource d002 = TavolletiDijakReszletezes(sz);
            ReportDataSource d003 = new ReportDataSource() { Name = "Tavollet" };
            {
                List<Object> TAVOL = new List<object>();
                // Lists absence periods in start order. Code 50 and rows whose TOL is exactly 0
                // are dropped; a null TOL is not equal to 0, so such rows stay, sort first and
                // show 0.
                foreach (SZTAVOL t in sz.SZTAVOL.Where(t => t.TAVOKAZ != 50 && t.TOL != 0).OrderBy(t => t.TOL))
                    TAVOL.Add(new { Nev = f(t.TAVOK.NEV), Tol = t.TOL ?? 0, Ig = t.IG ?? 0 });

                d003.Value = TAVOL;
            }

            ReportDataSource d004 = new ReportDataSource() { Name = "Berpotlek" };
            {
                List<Object> Berpotlek = new List<object>();
                foreach (SZBERPOT sb in sz.SZBERPOT)
                {
                    // A bonus row is skipped only when amount, days, hours, rate and Mertek are
                    // all zero or null. A row with only days set still appears, showing 0 hours,
                    // rate and amount.
                    if ((sb.KeziOsszeg ?? sb.Osszeg ?? 0) == 0 && sb.Nap == 0 &&(sb.ORA??0) == 0 && (sb.KeziOraber ?? sb.ORABER ?? 0) == 0 && (sb.Mertek ?? 0) == 0)
                        continue;
                    Berpotlek.Add(new { Nev = f(sb.POTLEK.POTNEV, Allando.TorzsTipus.Berpotlek), Ora = sb.ORA ?? 0, Oraber = sb.KeziOraber ?? sb.ORABER ?? 0, Osszeg = sb.KeziOsszeg ?? sb.Osszeg ?? 0 });
                }
                d004.Value = Berpotlek;
            }

            ReportDataSource d005 = new ReportDataSource() { Name = "Nemrendszeres" };
            {
                List<Object> Nemrendszeres = new List<object>();
                // Every non-regular income item is listed without filtering. The days are passed
                // as formatted text, and a manual amount overrides the computed one.
                foreach (SZNEMREND sn in sz.SZNEMREND)
                    Nemrendszeres.Add(new { Nev = f(sn.NemRend.NEMRNEV, Allando.TorzsTipus.NemRendszeresJovedelem), Osszeg = sn.KeziOsszeg ?? sn.OSSZEG, NapHonap = sn.NAPOK.toStringHu(0, 2) });
                d005.Value = Nemrendszeres;
            }

            ReportDataSource d006 = new ReportDataSource() { Name = "TBellatas" };
            {
                List<Object> TBellatas = new List<object>();
                // Every TB benefit item is listed as stored, zero amounts included.
                foreach (SZTBEL sb in sz.SZTBEL)
                    TBellatas.Add(new { Nev = f(sb.TBELLATAS.ELLNEV, Allando.TorzsTipus.TBellatas), Osszeg = sb.ELLATAS });
                d006.Value = TBellatas;
            }

            ReportDataSource d007 = new ReportDataSource() { Name = "Egyebjuttatas" };
            {
                List<Object> EgyebJuttatasok = new List<object>();
                foreach (SZEJUT sj in sz.SZEJUT)
                {
                    // An other-benefit item is skipped only when days, hours, rate, euro amount,
                    // tax base, non-wage amount and total are all zero or null. Manual values take
                    // precedence in each test.
                    if ((sj.NAP ?? 0) == 0 && (sj.Oraszam ?? 0) == 0 && (sj.ARFOLYAM ?? 0) == 0 && (sj.EURO ?? 0) == 0 && (sj.KeziAdoAlap ?? sj.AdoAlap) == 0 && (sj.KeziBerenKivuliOsszeg ?? sj.BerenKivuliOsszeg) == 0 && (sj.KeziOsszeg ?? sj.OSSZEG) == 0)
                        continue;
                    string EuroValtas = "";
                    // With a nonzero euro amount the note shows days, euro amount and rate; euro
                    // and rate are formatted with F2 in the current culture. The number shown is
                    // always NAP; only the unit word switches to "óra" when Oraszam is not null.
                    // Without euros but with nonzero days, only the days note appears.
                    if (sj.EURO != null && sj.EURO != 0)
                        EuroValtas = "(" + (sj.NAP ?? 0).toStringHu(0, 2) + (sj.Oraszam == null ? " " + f("nap") + ",  " : " " + f("óra") + ",  ") + (sj.EURO ?? 0).ToString("F2") + " EUR  ,  " + (sj.ARFOLYAM ?? 0).ToString("F2") + " " + f("Ft") + "/EUR)";
                    else if (sj.NAP != null && sj.NAP != 0)
                        EuroValtas = "(" + (sj.NAP ?? 0).toStringHu(0, 2) + (sj.Oraszam == null ? " " + f("nap") + ")" : " " + f("óra") + ")");
                    EgyebJuttatasok.Add(new
                    {
                        Nev = f(sj.EGYEBJUT.EGYEBNEV, Allando.TorzsTipus.EgyebJuttatas),
                        Osszeg = sj.KeziOsszeg ?? sj.OSSZEG,
                        Alap = sj.KeziAdoAlap ?? sj.AdoAlap,
                        Berenkivuli = sj.KeziBerenKivuliOsszeg ?? sj.BerenKivuliOsszeg,
                        Megjegyzes = EuroValtas
                    });
                }
                d007.Value = EgyebJuttatasok;
            }

            ReportDataSource d008 = new ReportDataSource() { Name = "Levonas" };
            {
                List<Object> Levonas = new List<object>();
                // Deductions follow their Sorrend order, and only those with a nonzero actual
                // deduction (TENYLEV) are shown.
                foreach (SZLEVON sl in sz.SZLEVON.OrderBy(le => le.Sorrend))
                    if ((sl.TENYLEV ?? 0) != 0)
                        Levonas.Add(new { Nev = f(sl.Levonas.LEVNEV, Allando.TorzsTipus.Levonas), Osszeg = sl.TENYLEV ?? 0 });
                d008.Value = Levonas;
            }

            ReportDataSource d009 = new ReportDataSource() { Name = "Felosztas" };
            {
                List<Object> Felosztas = new List<object>();
                if (Felosztassal)
                {
                    // Rows are in ID order. The cost centre reads "code-name", or an empty string
                    // when the split row has no cost centre.
                    foreach (SzamfejtFelosztas f in sz.SzamfejtFelosztas.OrderBy(fel => fel.ID))
                        Felosztas.Add(new { Koltseghely = (f.KTGHELY1 == null ? "" : (string)(f.KTGHELY1.Kod + "-" + f.KTGHELY1.KTGNEV)), Arany = f.Mertek.toStringHu(0) });
                }
                d009.Value = Felosztas;
            }

            ReportDataSource d0010 = new ReportDataSource() { Name = "EgyebSpecialis" };
            {
                List<Object> EgyebSpecialis = new List<object>();
                // Only the first other-benefit item feeds this single row; with no items the list
                // stays empty.
                var f1 = sz.SZEJUT.FirstOrDefault();
                if (f1 != null)
                {
                    string KifJogcim = f(f1.EGYEBJUT.EGYEBNEV, Allando.TorzsTipus.EgyebJuttatas), Megnevezes = sz.EgyebJogviszonyMegnevezese;
                    decimal BruttoOsszeg = f1.KeziOsszeg ?? f1.OSSZEG, Jovedelem = f1.KeziAdoAlap ?? f1.AdoAlap, SzerzoiDij = 0, FelhasznaloiDij = 0;
                    // A null contract type becomes "0" before the string comparison with
                    // Felhasznalasi2. For usage contracts the gross is split by
                    // FelhasznalioSzerzodesDijarany percent: 100000 gross at 40 gives 40000 author
                    // fee and 60000 user fee. Other types show both as 0.
                    if ((sz.EgyebSzerzodesTipusa ?? 0).ToString() == Allando.SzerzodesTipusaEgyebSzamf.Felhasznalasi2)
                    {
                        SzerzoiDij = BruttoOsszeg * sz.FelhasznalioSzerzodesDijarany / 100;
                        FelhasznaloiDij = BruttoOsszeg - SzerzoiDij;
                    }
                    EgyebSpecialis.Add(new
                    {
                        KifJogcim = KifJogcim,
                        Megnevezes = Megnevezes,
                        BruttoOsszeg = BruttoOsszeg,
                        Jovedelem = Jovedelem,
                        SzerzoiDij = SzerzoiDij,
                        FelhasznaloiDij = FelhasznaloiDij,
                    });
                }
                d0010.Value = EgyebSpecialis;
            }

            ReportDataSource d0011 = new ReportDataSource() { Name = "Egyszerusitett" };
            {
                List<Object> Egyszerusitett = new List<object>();
                // Filled only for simplified employment. This block's local Tipus is the
                // employment-mode text and hides the class field of the same name.
                if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                {
                    Allando.FoglalkoztatasModja fm1 = new Allando.FoglalkoztatasModja();
                    string Tipus = f(fm1.KeresSzoveg(sz.FOGMOD));
                    // The charge per day is the total charge divided by days worked, with manual
                    // days taking precedence. 3000 over 3 days gives 1000, and zero days gives 0
                    // instead of dividing.
                    decimal FtNaponta = (sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama) != 0 ? sz.EgyszerusitettKozteher / (sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama) : 0;
                    decimal Nap = sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama;
                    decimal Osszeg = sz.EgyszerusitettKozteher;
                    Egyszerusitett.Add(new
                    {
                        Tipus = Tipus,
                        FtNaponta = FtNaponta,
                        Nap = Nap,
                        Osszeg = Osszeg,
                    });
                }
                d0011.Value = Egyszerusitett;
            }

            ReportDataSource d0012 = ReszletekMunkavallaloi(sz);
            ReportDataSource d0013 = EgyeniJarulekok(sz);
            ReportDataSource d0014 = MunkaltatoiJarulekok(sz);

            // All fourteen sources are returned every time, including those whose lists are empty.
            return new List<ReportDataSource> { d001, d0012, d002, d003, d004, d005, d007, d008, d0013, d0014, d0010, d0011, d006, d009 };
        }

        /// <summary>
        /// Munkaidőkeret szöveg
        /// </summary>
        private string MunkaidoKeretSzoveg(SZAMFEJT sz)
        {
            string MkeretSzoveg = "";
            if (this.Tipus == Szamfejtes.Tipus.Alkalmazott)
            {
                if (sz.KERETHO > 0)
                {
                    if (sz.ELTEROMUNK == true && LatszikMKeret && !sz.HOKOZI)
                    {
                        //Munkaidőkeret szöveg számítása
                        //Ha a munkavállaló a kereten belül kilépett, akkor a keret végét a kilépés napjával kell zárni.
                        decimal norma, ledolg, hatralevo;
                        // The frame starts at the computed frame start, or at the first day of the
                        // year if there is none. It ends one day before start plus KERETHO months:
                        // a January 1 start with 4 months ends on April 30.
                        DateTime kezd = SzamfejtesAlkalmazott.MunkaidokeretKezdete(sz) ?? Allando.EvElsoNapja;
                        DateTime vege = kezd.AddMonths(sz.KERETHO ?? 0);
                        vege = vege.AddDays(-1);
                        // If the exit date falls inside the frame, the frame is cut at that date
                        // so the hours cover only the employed part.
                        if (sz.Kilepes != null && (sz.Kilepes ?? Allando.EvUtolsoNapja).In(kezd, vege))
                            vege = (DateTime)sz.Kilepes;
                        // TulorakSzama returns the required and worked hours through out
                        // parameters. The remaining hours printed are required minus worked.
                        SzamfejtesAlkalmazott.TulorakSzama(kezd, vege, out norma, out ledolg, out hatralevo, false, sz);
                        string Idoszak = "";
                        // English gives MM/yyyy-MM/yyyy, German gives MM.yyyy-MM.yyyy, and
                        // Hungarian or any other code gives yyyy.MM-yyyy.MM.
                        if (BerlapNyelv == Allando.Nyelv.Angol)
                            Idoszak = kezd.Month.ToString("D2") + "/" + kezd.Year.ToString() + "-" + vege.Month.ToString("D2") + "/" + vege.Year.ToString();
                        else if (BerlapNyelv == Allando.Nyelv.Nemet)
                            Idoszak = kezd.Month.ToString("D2") + "." + kezd.Year.ToString() + "-" + vege.Month.ToString("D2") + "." + vege.Year.ToString();
                        else
                            Idoszak = kezd.Year.ToString() + "." + kezd.Month.ToString("D2") + "-" + vege.Year.ToString() + "." + vege.Month.ToString("D2");
                        MkeretSzoveg = f("Munkaidőkeret (") + Idoszak + f(". hó) órái: ") + f("összes teljesítendő ") + norma.toStringHu(0, 2) + f(", eddig teljesített ") + ledolg.toStringHu(0, 2) + f(", még teljesítendő ") + (norma - ledolg).toStringHu(0, 2) + ".";
                    }
                }
            }
            return MkeretSzoveg;
        }

        /// <summary>
        /// Bérlap munkáltatói járulék
        /// </summary>
        private ReportDataSource MunkaltatoiJarulekok(SZAMFEJT sz)
        {
            ReportDataSource Munkaltato = new ReportDataSource() { Name = "Munkaltatoi" };
            List<Object> Munkaltatoi = new List<object>();

            if (LatszikSzocho)
            {
                // Insured apprentices and the default case both use base × rate for the period ÷
                // 100, so 200000 at 13 gives 26000. Only a non-apprentice record with
                // BenzinkutKedvErvenyesit true gets the fixed 0.000001 amount instead.
                if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && sz.SzakmTanJarulekFizMod != Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
                    Munkaltatoi.Add(new { Nev = f("Szociális hozzájárulási adó:"), Megjegyzes = Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = sz.SzocHoAdoAlap, Osszeg = sz.SzocHoAdoAlap * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100 });
                else if (sz.BenzinkutKedvErvenyesit == true)
                    Munkaltatoi.Add(new { Nev = f("Szociális hozzájárulási adó:"), Megjegyzes = Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = sz.SzocHoAdoAlap, Osszeg = 0.000001M });
                else Munkaltatoi.Add(new { Nev = f("Szociális hozzájárulási adó:"), Megjegyzes = Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = sz.SzocHoAdoAlap, Osszeg = sz.SzocHoAdoAlap * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100 });

                // The reduction caption is chosen by testing each reduction amount in turn. When
                // several are non-null, the last one tested wins; when none is, the caption is
                // empty.
                string Szociho_Kedvezmeny_Neve = "";
                // The reduction row's base is the sum of the two reduction bases, with nulls
                // counted as 0.
                decimal KedvezmenyetNemVeve = (sz.SzochoKedv000SzazAlap ?? 0) + (sz.SzochoKedv050SzazAlap ?? 0);
                if (sz.SzakkepzNemIgenyloMunkKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (szakképz. nem igénylő és mg-i munkakör):");
                if (sz.GyedetKoveto3GYKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (GYED, GYES, GYET foly.köv.fogl. m.váll. min.3 gyermek):");
                if (sz.KutatokUtaniKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (kutatók foglalkoztatása után):");
                if (sz.DoktorjeloltUtaniKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (doktorjelöltek foglalkoztatása után):");
                if (sz.MegvaltozottMunkakepessegKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (megváltozott munkaképességű személy):");
                if (sz.SzochoKedv_KozfoglalkoztatasiKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (önkormányzati, országos közfoglalkoztatás):");
                if (sz.MunkaeroPiacraKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (munkaerő-piacra lépők):");
                if (sz.MunkaeroPiacra3GyerKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (munkaerő-piacra lépők, 3 vagy több gyermek):");
                if (sz.VedettKoruKedvOsszeg != null)
                    Szociho_Kedvezmeny_Neve = f("Szocho-kedvezmény (védett korban elbocsátott köztisztviselő):");
                Munkaltatoi.Add(new { Nev = Szociho_Kedvezmeny_Neve, Megjegyzes = "", Alap = KedvezmenyetNemVeve, Osszeg = sz.SzocHoKedvezmeny });
                Munkaltatoi.Add(new { Nev = f("Fizetendő szociális hozzájárulási adó:"), Megjegyzes = "", Alap = 0M, Osszeg = sz.SzocHoOsszeg });
            }
            // These rows are added whether or not LatszikSzocho is set.
            Munkaltatoi.Add(new { Nev = f("SZJA béren kívüli juttatás után"), Megjegyzes = "", Alap = 0M, Osszeg = sz.SZJAMunkaltatoBerenKivuli });
            Munkaltatoi.Add(new { Nev = f("SZJA béren kívülinek nem minősülő juttatás után"), Megjegyzes = "", Alap = 0M, Osszeg = sz.SZJAMunkaltatoNemBerenKivuli });
            Munkaltatoi.Add(new { Nev = f("Szocho béren kívüli juttatás után"), Megjegyzes = Allando.SzochjMunkaltatoBerenKivuliAdokulcsSzazalek(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = 0M, Osszeg = sz.SzochjMunkaltatoBerenKivuliOsszeg });
            Munkaltatoi.Add(new { Nev = f("Szocho béren kívülinek nem min. juttatás után"), Megjegyzes = Allando.SzochjMunkaltatoNEMBerenKivuliAdokulcsSzazalek(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = 0M, Osszeg = sz.SzochjMunkaltatoNEMBerenKivuliOsszeg });
            Munkaltatoi.Add(new { Nev = f("Szocho szakmunkástanuló után"), Megjegyzes = Allando.SzochjMunkaltatoSzakmunkasTanuloSzazalek(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = 0M, Osszeg = sz.SzochjMunkaltatoSzakmunkasTanuloOsszeg });
            Munkaltatoi.Add(new { Nev = f("Szocho (") + Allando.SzochjMunkaltatoOsszevonando(sz.IDOSZAK).toStringHu(0, 1) + ")", Megjegyzes = Allando.SzochjMunkaltatoOsszevonando(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = 0M, Osszeg = sz.SzochjMunkaltatoOsszevonandoOsszeg });
            // The rate label is the fixed 18.5, while base and amount come from the company-borne
            // contribution fields.
            Munkaltatoi.Add(new { Nev = f("Tb-járulék (kifizetőt terhelő):"), Megjegyzes = (18.5M).toStringHu(0, 1) + "%", Alap = sz.CegetTerheloTbJarulekAlap, Osszeg = sz.CegetTerheloTbJarulekOsszeg });
            // A second company-borne contribution row appears only when the INT base is set; a
            // null INT amount shows as 0.
            if (sz.INTCegetTerheloTbJarulekAlap != null)
                Munkaltatoi.Add(new { Nev = f("Tb-járulék (kifizetőt terhelő):"), Megjegyzes = (18.5M).toStringHu(0, 1) + "%", Alap = sz.INTCegetTerheloTbJarulekAlap.Value, Osszeg = sz.INTCegetTerheloTbJarulekOsszeg ?? 0 });
            Munkaltatoi.Add(new { Nev = f("KIVA béren kívüli juttatás után"), Megjegyzes = (10M).toStringHu(0, 1) + "%", Alap = 0M, Osszeg = sz.KIVAMunkaltatoBerenKivuliOsszeg });
            Munkaltatoi.Add(new { Nev = f("KIVA béren kívülinek nem min. juttatás után"), Megjegyzes = (10M).toStringHu(0, 1) + "%", Alap = 0M, Osszeg = sz.KIVAMunkaltatoNEMBerenKivuliOsszeg });
            // Each EKHO value is the record's own amount plus the sum over its other-benefit
            // items.
            decimal Jovedelem = sz.SZEJUT.Sum(j => j.EKHOsJovedelem) ?? 0, JovedelemMunkaado = sz.SZEJUT.Sum(j => j.EKHOMunkaadoOsszeg) ?? 0;
            Munkaltatoi.Add(new { Nev = f("EKHO"), Megjegyzes = Allando.EKHOMunkaadotTerheloKulcsSzazalek(sz.IDOSZAK).toStringHu(0, 1) + "%", Alap = sz.EKHOsJovedelem + Jovedelem, Osszeg = sz.EKHOMunkaadoOsszeg + JovedelemMunkaado });
            Munkaltatoi.Add(new { Nev = f("Egészségügyi szolgáltatási járulék"), Megjegyzes = "", Alap = 0M, Osszeg = sz.EUSzolgaltatasiJarulekOsszeg ?? 0 });
            // The KATA row appears only when Szamfejtes.KATASzerintAdozik returns true for the
            // record.
            if (Szamfejtes.KATASzerintAdozik(sz))
                Munkaltatoi.Add(new { Nev = f("Kisadózó vállalkozások tételes adója"), Megjegyzes = "", Alap = 0M, Osszeg = sz.KATAOsszeg });

            Munkaltato.Value = Munkaltatoi;
            return Munkaltato;
        }

        /// <summary>
        /// Bérlap egyéni járulék
        /// </summary>
        private ReportDataSource EgyeniJarulekok(SZAMFEJT sz)
        {
            ReportDataSource Egyeni = new ReportDataSource() { Name = "Egyenijarulek" };
            List<Object> Egyenijarulek = new List<object>();
            Egyenijarulek.Add(new { Nev = f("Nyugdíjjárulék:"), Megjegyzes = "10,0%", Alap = sz.NyugdijJarulekAlap, Osszeg = sz.NyugdijjJarulekOsszeg, Kedvezmeny = sz.CsaladiKedvNyugdijjarOsszeg });
            Egyenijarulek.Add(new { Nev = f("Term. egészségbizt. járulék:"), Megjegyzes = "4,0%", Alap = sz.TermEgeszsegBiztJarulekAlap, Osszeg = sz.TermEgeszsegBiztJarulekOsszeg, Kedvezmeny = sz.CsaladiKedvTermbenijarOsszeg });
            Egyenijarulek.Add(new { Nev = f("Pénzbeli egészségbizt. járulék:"), Megjegyzes = "3,0%", Alap = sz.PenzbeliEgeszsegBiztJarulekAlap, Osszeg = sz.PenzbeliEgeszsegBiztJarulekOsszeg, Kedvezmeny = sz.CsaladiKedvPenzbenijarOsszeg });
            Egyenijarulek.Add(new { Nev = f("Munkaerő-piaci járulék:"), Megjegyzes = "1,5%", Alap = sz.MunkaeroPiaciJarulekAlap, Osszeg = sz.MunkaeroPiaciJarulekOsszeg, Kedvezmeny = 0M });
            // Shows only the employee's share: total contribution base and amount minus the
            // company-borne parts. A 300000 base with 100000 borne by the company shows 200000.
            Egyenijarulek.Add(new { Nev = f("Tb-járulék:"), Megjegyzes = (18.5M).toStringHu(0, 1) + "%", Alap = sz.TbJarulekAlap - sz.CegetTerheloTbJarulekAlap, Osszeg = sz.TbJarulekOsszeg - sz.CegetTerheloTbJarulekOsszeg, Kedvezmeny = sz.CsaladiKedvTbJarulekOsszeg });
            Egyenijarulek.Add(new { Nev = f("Szociális hozzájárulási adó:"), Megjegyzes = Allando.SzochjMaganszemelyAdokulcsSzazalek(sz.IDOSZAK).toStringHu(0, 1) + " %", Alap = sz.SzochjMaganszemelyAlap, Osszeg = sz.SzochjMaganszemelyOsszeg, Kedvezmeny = 0M });
            // Egyeb records get this extra SZJA row for the aggregated base, before the
            // non-aggregated row that every type gets.
            if (Tipus == Szamfejtes.Tipus.Egyeb) Egyenijarulek.Add(new { Nev = f("SZJA:"), Megjegyzes = "15,0%", Alap = sz.SZJAAlap, Osszeg = sz.SZJAMerteke, Kedvezmeny = 0M });
            string kulcs = "15,0%";
            // For Egyeb the non-aggregated SZJA rate label comes from the first other-benefit
            // item's SZJAMerteke when it is set. Otherwise the label stays "15,0%".
            if (Tipus == Szamfejtes.Tipus.Egyeb)
            {
                var f1 = sz.SZEJUT.FirstOrDefault();
                if (f1 != null && f1.SZJAMerteke != null)
                    kulcs = f1.SZJAMerteke.toStringHu(4, 1) + "%";
            }
            Egyenijarulek.Add(new { Nev = f("SZJA:"), Megjegyzes = kulcs, Alap = sz.NemOsszevonandoAdoalap, Osszeg = sz.NemOsszevonandoSZJA_, Kedvezmeny = 0M });
            // Uncollected SZJA is listed only when nonzero, on the combined non-aggregated and
            // aggregated base.
            if (sz.SZJALenemvonhatoOsszeg != 0) Egyenijarulek.Add(new { Nev = f("Le nem vont SZJA:"), Megjegyzes = "15,0%", Alap = sz.NemOsszevonandoAdoalap + sz.SZJAAlap, Osszeg = sz.SZJALenemvonhatoOsszeg, Kedvezmeny = 0M });
            // All four EKHO rows share one base: the record's EKHO income plus its items' EKHO
            // income. Each amount likewise adds the items' share to the record's own.
            decimal Jovedelem = sz.SZEJUT.Sum(j => j.EKHOsJovedelem) ?? 0, JovedelemSZJA = sz.SZEJUT.Sum(j => j.EKHOSZJAMaganszemelyOszeg) ?? 0, JovedelemTb = sz.SZEJUT.Sum(j => j.EKHOTbJarulekMaganszemelyOsszeg) ?? 0, JovedelemEGT = sz.SZEJUT.Sum(j => j.EKHOEGTOsszeg) ?? 0, JovedelemNyug = sz.SZEJUT.Sum(j => j.EKHONyugdijasOssszeg) ?? 0;
            Egyenijarulek.Add(new { Nev = f("EKHO SZJA:"), Megjegyzes = "9,5%", Alap = sz.EKHOsJovedelem + Jovedelem, Osszeg = sz.EKHOSZJAMaganszemelyOszeg + JovedelemSZJA, Kedvezmeny = 0M });
            Egyenijarulek.Add(new { Nev = f("EKHO tb-járulék:"), Megjegyzes = (5.5M).toStringHu(0, 1) + "%", Alap = sz.EKHOsJovedelem + Jovedelem, Osszeg = sz.EKHOTbJarulekMaganszemelyOsszeg + JovedelemTb, Kedvezmeny = 0M });
            Egyenijarulek.Add(new { Nev = f("EKHO EGT tagállam:"), Megjegyzes = "9,5%", Alap = sz.EKHOsJovedelem + Jovedelem, Osszeg = sz.EKHOEGTOsszeg + JovedelemEGT, Kedvezmeny = 0M });
            Egyenijarulek.Add(new { Nev = f("EKHO nyugdíjas:"), Megjegyzes = Sz(Allando.EKHONyugdijasKulcsSzazalek(sz.IDOSZAK), 1), Alap = sz.EKHOsJovedelem + Jovedelem, Osszeg = sz.EKHONyugdijasOssszeg + JovedelemNyug, Kedvezmeny = 0M });
            // This extra contribution row appears only when the TBJA56 base is set. The INT
            // company-borne base and amount are subtracted, with nulls counted as 0.
            if (sz.TBJA56BiztFoglJarulekAlap != null)
                Egyenijarulek.Add(new { Nev = f("Tb-járulék:"), Megjegyzes = (18.5M).toStringHu(0, 1) + "%", Alap = sz.TBJA56BiztFoglJarulekAlap.Value - (sz.INTCegetTerheloTbJarulekAlap ?? 0), Osszeg = (sz.TBJA56BiztFoglJarulekOsszeg ?? 0) - (sz.INTCegetTerheloTbJarulekOsszeg ?? 0), Kedvezmeny = 0M });
            Egyeni.Value = Egyenijarulek;
            return Egyeni;
        }

        /// <summary>
        /// Bérlap munkavállaló
        /// </summary>
        private ReportDataSource ReszletekMunkavallaloi(SZAMFEJT sz)
        {
            ReportDataSource Reszletek = new ReportDataSource() { Name = "Reszletek" };
            List<Object> reszletek = new List<object>();
            // The two youth and mother reductions are added back onto the aggregated base, so the
            // first row shows the base before they were applied.
            reszletek.Add(new { Nev = f("Összevonandó adóalap:"), Ertek = sz.OsszevontAdoAlap + sz.Anya4GyermekSZJAKedvOsszeg + sz.FiatalKedvezmenySZJAKedvOsszeg, Megj = "" });
            reszletek.Add(new { Nev = f("  - Négy v. több gyerm. anyák kedv.:"), Ertek = sz.Anya4GyermekSZJAKedvOsszeg, Megj = "" });
            reszletek.Add(new { Nev = f("  - 25 év alatti fiatalok kedv.:"), Ertek = sz.FiatalKedvezmenySZJAKedvOsszeg, Megj = "" });
            reszletek.Add(new { Nev = f("  - Személyi kedvezmény:"), Ertek = sz.SzemelyiKedvErteke, Megj = "" });
            reszletek.Add(new { Nev = f("  - Első házasok kedvezménye:"), Ertek = sz.HazasKedvezmenyErteke, Megj = "" });
            reszletek.Add(new { Nev = f("  - Családi kedvezmény:"), Ertek = sz.EltartottKedvezmenyErteke, Megj = "" });
            reszletek.Add(new { Nev = f("SZJA alap:"), Ertek = sz.SZJAAlap, Megj = "" });
            // The computed tax is shown as 15 percent of the SZJA base, so 400000 gives 60000,
            // next to the amount actually withheld.
            reszletek.Add(new { Nev = f("Számított SZJA:"), Ertek = (sz.SZJAAlap * 15 / 100), Megj = "" });
            reszletek.Add(new { Nev = f("Levont SZJA:"), Ertek = sz.SZJAMerteke, Megj = "" });
            Reszletek.Value = reszletek;
            return Reszletek;
        }

        /// <summary>
        /// Bérlap távollét részletezése
        /// </summary>
        private ReportDataSource TavolletiDijakReszletezes(SZAMFEJT sz)
        {
            ReportDataSource MunkaNapOra = new ReportDataSource() { Name = "MunkaNapOra" };
            List<MunkaNapOra> TavolletiDijak = new List<MunkaNapOra>();
            // Groups the paid absences that have a nonzero start by absence code. Days, hours and
            // amount are summed per group, with manual values overriding computed ones and null
            // sums becoming 0 for hours and amount.
            var c1 = sz.SZTAVOL.Where(t => t.FIZETETT == true && (t.TOL ?? 0) != 0).GroupBy(tav => tav.TAVOKAZ, (TAVOKAZ, t) => new { Key = TAVOKAZ, Count = t.Count(), Napok = t.Sum(tav => tav.KeziNapokSzama ?? tav.NapokSzama), Orak = t.Sum(tav => tav.KeziOrakSzama ?? tav.OrakSzama) ?? 0, Osszeg = t.Sum(tav => tav.KeziOsszeg ?? tav.Osszeg) ?? 0 });
             var c1f = c1.FirstOrDefault(s => s.Key == 17);
            // Each known code gets a row only when its summed hours are nonzero, so a code with
            // days but zero hours is left out.
            if (c1f != null && c1f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Fizetett szabadság"), NapErtek = c1f.Napok.toStringHu(0, 2), OraErtek = c1f.Orak, ErtekNev = f("díj"), Ertek = c1f.Osszeg });
             var c2f = c1.FirstOrDefault(s => s.Key == 49);
            if (c2f != null && c2f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("SARS-CoV-2 pótszabadság"), NapErtek = c2f.Napok.toStringHu(0, 2), OraErtek = c2f.Orak, ErtekNev = f("díj"), Ertek = c2f.Osszeg });
             var c3f = c1.FirstOrDefault(s => s.Key == 16);
            if (c3f != null && c3f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Betegszabadság"), NapErtek = c3f.Napok.toStringHu(0, 2), OraErtek = c3f.Orak, ErtekNev = f("díj"), Ertek = c3f.Osszeg });
            // The sick-leave correction row depends only on its money amount. Its days use plain
            // ToString rather than the Hungarian formatting.
            if (sz.BetegszabadsagKorrekcioPenz != 0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Betegszabadság korrekció"), NapErtek = sz.BetegszabadsagKorrekcioNap.ToString(), OraErtek = 0, ErtekNev = f("összeg"), Ertek = sz.BetegszabadsagKorrekcioPenz });
             var c4f = c1.FirstOrDefault(s => s.Key == 18);
            // Codes 18 and 20 format days with toStringHu(0), while the other codes use
            // toStringHu(0, 2).
            if (c4f != null && c4f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Munkaszüneti nap"), NapErtek = c4f.Napok.toStringHu(0), OraErtek = c4f.Orak, ErtekNev = f("díj"), Ertek = c4f.Osszeg });
             var c5f = c1.FirstOrDefault(s => s.Key == 19);
            if (c5f != null && c5f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Igazolt távollét"), NapErtek = c5f.Napok.toStringHu(0, 2), OraErtek = c5f.Orak, ErtekNev = f("díj"), Ertek = c5f.Osszeg });
             var c6f = c1.FirstOrDefault(s => s.Key == 21);
            if (c6f != null && c6f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Apák munkaidő kedvezménye"), NapErtek = c6f.Napok.toStringHu(0, 2), OraErtek = c6f.Orak, ErtekNev = f("díj"), Ertek = c6f.Osszeg });
             var c7f = c1.FirstOrDefault(s => s.Key == 22);
            if (c7f != null && c7f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Állásidő"), NapErtek = c7f.Napok.toStringHu(0, 2), OraErtek = c7f.Orak, ErtekNev = f("díj"), Ertek = c7f.Osszeg });
             var c8f = c1.FirstOrDefault(s => s.Key == 50);
            // Code 50 is shown under the same "Állásidő" caption as code 22, but with no day
            // value.
            if (c8f != null && c8f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Állásidő"), NapErtek = null, OraErtek = c8f.Orak, ErtekNev = f("díj"), Ertek = c8f.Osszeg });
             var c9f = c1.FirstOrDefault(s => s.Key == 23);
            if (c9f != null && c9f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Keresőképt.munkaszüneti napon"), NapErtek = c9f.Napok.toStringHu(0, 2), OraErtek = c9f.Orak, ErtekNev = f("díj"), Ertek = c9f.Osszeg });
             var c10f = c1.FirstOrDefault(s => s.Key == 20);
            if (c10f != null && c10f.Orak !=0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Felmentési idő tárgyhó"), NapErtek = c10f.Napok.toStringHu(0), OraErtek = c10f.Orak, ErtekNev = "", Ertek = c10f.Osszeg });

            // Code-20 rows with a null or zero start are left out of the grouping above. Here they
            // are summed into one total release-time row.
            var t1 = sz.SZTAVOL.Where(szt => szt.TAVOKAZ == 20 && (szt.TOL ?? 0) == 0);
            if (t1.Count() > 0)
                TavolletiDijak.Add(new MunkaNapOra { Nev = f("Felmentési idő összesen"), NapErtek = t1.Sum(szt => szt.KeziNapokSzama ?? szt.NapokSzama).toStringHu(0), OraErtek = 0, ErtekNev = f("díj"), Ertek = t1.Sum(szt => szt.KeziOsszeg ?? szt.Osszeg) ?? 0 });
            MunkaNapOra.Value = TavolletiDijak;
            return MunkaNapOra;
        }

        /// <summary>
        /// Bankszámlaszám
        /// </summary>
        private string Bankszamla(SZAMFEJT sz)
        {
            if (BerfizmodReszletesMegjelenites)
            {
                if (sz.BERFIZMOD != Allando.BerfizetesModja.Atutalas2)
                    return f("készpénz");
                else return f("átutalás") + " " + Segedeszkoz.BankszamlaszamFormazas(sz.JOGVISZONY.SZEMELY.BANKSZ, false);
            }
            else
            {
                if (sz.BERFIZMOD != Allando.BerfizetesModja.Atutalas2)
                    return "";
                else return Segedeszkoz.BankszamlaszamFormazas(sz.JOGVISZONY.SZEMELY.BANKSZ, false);
            }
        }

        /// <summary>
        /// Bérlap fordítás, nyelv alapján
        /// </summary>
        private string f(string magyar, Allando.TorzsTipus? Tipus = null)
        {
            return f(magyar, BerlapNyelv, Tipus);
        }

        /// <summary>
        /// For Magyar the text is returned unchanged. Otherwise the matching master table is
        /// searched by Hungarian name, and a non-empty English or German name is used. Failing
        /// that, the CSV translation list is tried; a hit returns its Angol or Nemet column as
        /// stored, with no empty check. With no hit the Hungarian text is returned.
        /// </summary>
        public static string f(string magyar, string Nyelv, Allando.TorzsTipus? Tipus = null)
        {
            if (Nyelv != Allando.Nyelv.Magyar)
            {
                if (Tipus == Allando.TorzsTipus.NemRendszeresJovedelem)
                {
                    var nr = Adatbazis.DB.DbForintBer.NemRend.FirstOrDefault(f => f.NEMRNEV == magyar);
                    if (nr != null)
                    {
                        if (Nyelv == Allando.Nyelv.Angol)
                        {
                            if (nr.NevAngol.NotNullOrEmpty())
                                return nr.NevAngol;
                        }
                        else if (Nyelv == Allando.Nyelv.Nemet)
                        {
                            if (nr.NevNemet.NotNullOrEmpty())
                                return nr.NevNemet;
                        }
                    }
                }
                else if (Tipus == Allando.TorzsTipus.EgyebJuttatas)
                {
                    var nr = Adatbazis.DB.DbForintBer.EGYEBJUT.FirstOrDefault(f => f.EGYEBNEV == magyar);
                    if (nr != null)
                    {
                        if (Nyelv == Allando.Nyelv.Angol)
                        {
                            if (nr.NevAngol.NotNullOrEmpty())
                                return nr.NevAngol;
                        }
                        else if (Nyelv == Allando.Nyelv.Nemet)
                        {
                            if (nr.NevNemet.NotNullOrEmpty())
                                return nr.NevNemet;
                        }
                    }
                }
                else if (Tipus == Allando.TorzsTipus.Berpotlek)
                {
                    var nr = Adatbazis.DB.DbForintBer.POTLEK.FirstOrDefault(f => f.POTNEV == magyar);
                    if (nr != null)
                    {
                        if (Nyelv == Allando.Nyelv.Angol)
                        {
                            if (nr.NevAngol.NotNullOrEmpty())
                                return nr.NevAngol;
                        }
                        else if (Nyelv == Allando.Nyelv.Nemet)
                        {
                            if (nr.NevNemet.NotNullOrEmpty())
                                return nr.NevNemet;
                        }
                    }
                }
                else if (Tipus == Allando.TorzsTipus.Levonas)
                {
                    var nr = Adatbazis.DB.DbForintBer.Levonas.FirstOrDefault(f => f.LEVNEV == magyar);
                    if (nr != null)
                    {
                        if (Nyelv == Allando.Nyelv.Angol)
                        {
                            if (nr.NevAngol.NotNullOrEmpty())
                                return nr.NevAngol;
                        }
                        else if (Nyelv == Allando.Nyelv.Nemet)
                        {
                            if (nr.NevNemet.NotNullOrEmpty())
                                return nr.NevNemet;
                        }
                    }
                }
                else if (Tipus == Allando.TorzsTipus.TBellatas)
                {
                    var nr = Adatbazis.DB.DbForintBer.TBELLATAS.FirstOrDefault(f => f.ELLNEV == magyar);
                    if (nr != null)
                    {
                        if (Nyelv == Allando.Nyelv.Angol)
                        {
                            if (nr.NevAngol.NotNullOrEmpty())
                                return nr.NevAngol;
                        }
                        else if (Nyelv == Allando.Nyelv.Nemet)
                        {
                            if (nr.NevNemet.NotNullOrEmpty())
                                return nr.NevNemet;
                        }
                    }
                }
                // Reached when there is no master type, no matching master row, or the master row
                // has no name in the wanted language.
                var F = CSVReader.Forditas.FirstOrDefault(f => f.Magyar == magyar);
                if (F != null)
                {
                    if (Nyelv == Allando.Nyelv.Angol)
                        return F.Angol;
                    else if (Nyelv == Allando.Nyelv.Nemet)
                        return F.Nemet;
                    else return magyar;
                }
            }
            return magyar;
        }
        /// <summary>
        /// A null date gives an empty string. English and German both use dd.MM.yyyy; Hungarian
        /// uses toStringSpecHu, where kellPont is passed through.
        /// </summary>
        private string f(DateTime? magyar, bool kellPont = false)
        {
            if (!magyar.HasValue)
                return "";
            if (BerlapNyelv == Allando.Nyelv.Angol)
                return magyar.Value.ToString("dd.MM.yyyy");
            else if (BerlapNyelv == Allando.Nyelv.Nemet)
                return magyar.Value.ToString("dd.MM.yyyy");
            else return magyar.toStringSpecHu(kellPont);
        }

        /// <summary>
        /// Bérlap filename
        /// </summary>
        public static string Nev(Szamfejtes.Tipus Tipus, SZAMFEJT szamfejtes, int index)
        {
            if (Tipus == Szamfejtes.Tipus.Egyszerusitett)
                return "berlap_" + Segedeszkoz.TipusCimke(Tipus) + Segedeszkoz.TeljesNev(szamfejtes) + "_" + szamfejtes.Adoazonosito + "_" + szamfejtes.Belepes.ToString("yyyyMMdd") + "_" + (szamfejtes.Kilepes ?? Segedeszkoz.HonapVege(12, null)).ToString("yyyyMMdd");
            return "berlap_" + Segedeszkoz.TipusCimke(Tipus) + Segedeszkoz.TeljesNev(szamfejtes) + "_" + szamfejtes.Adoazonosito + "_" + Globalis.szamfejtesiEv + szamfejtes.IDOSZAK.ToString("D2") + "_ho" + (index == 0 ? "" : "_" + index.ToString());
        }
    }
}

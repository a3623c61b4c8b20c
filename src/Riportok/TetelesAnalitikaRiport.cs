/*
 * Builds the data sources for two RDLC reports. The itemized payroll report walks the payroll runs
 * of each month in a range and emits one Elem per employee, month and column. Hozzaad tags each
 * Elem with whichever payroll AktualisSzamfejtes holds at that moment, so that field must be set
 * before every batch of Hozzaad calls. An optional pass relabels rows by site. The family
 * allowance report makes one row per qualifying employment of a company and fills twelve monthly
 * column groups by reflection, using the same KellaRiportba filter that callers can query per
 * company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassExtensions;

namespace Ber
{
    public class TetelesAnalitikaRiport : RiportAlap
    {
        /// <summary>
        /// The payroll run whose rows are being added; both Hozzaad overloads read it, so
        /// AdatForras sets it at the top of each employee iteration.
        /// </summary>
        private SZAMFEJT AktualisSzamfejtes;
        private int TolHo;
        private int IgHo;
        private bool Osszesitve;
        private bool CsakAlkalmazottak;

        /// <summary>
        /// Long-form rows: one entry per payroll run and column name, appended in order of month,
        /// then employee, then column.
        /// </summary>
        private List<Ber.TetelesAnalitikaRiport.Elem> Elemek = new List<TetelesAnalitikaRiport.Elem>();

        public TetelesAnalitikaRiport(int tolHo, int igHo, bool osszesitve, bool csakAlkalmazottak)
        {
            DefinicioNev = "TetelesAnalitikaReport.rdlc";
            AdatForrasNev = "DataSet";
            FileNev = Segedeszkoz.CegDatumosString("teteles_lista");
            this.TolHo = tolHo;
            this.IgHo = igHo;
            this.Osszesitve = osszesitve;
            this.CsakAlkalmazottak = csakAlkalmazottak;
        }

        public override List<Microsoft.Reporting.WinForms.ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(true);
            // Cleared so that a second call rebuilds the list instead of appending to the previous
            // run's rows.
            Elemek.Clear();
            Microsoft.Reporting.WinForms.ReportDataSource S = new Microsoft.Reporting.WinForms.ReportDataSource();
            S.Name = AdatForrasNev;
            // Both ends are inclusive; if TolHo is greater than IgHo, no rows are produced. Each
            // month is queried on its own, so one employee can contribute one set of rows per
            // month.
            for (short H = (short)TolHo; H <= (short)IgHo; H++)
            {
                List<SZAMFEJT> szamfejtesek;
                if (CsakAlkalmazottak)
                    szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek(Szamfejtes.Tipus.Alkalmazott, H, H, false, false).ToList();
                else
                    szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek(H, H).ToList();

                // Column types are collected per month from all runs of that month. Only items
                // with a nonzero effective amount count, where a manual amount overrides the
                // computed one. Sorting by name before Distinct keeps name order, because Distinct
                // keeps the first occurrence. Two items are equal only when both id and name
                // match.
                var berpotlekTipusok = szamfejtesek.SelectMany<SZAMFEJT, SZBERPOT>(sz => sz.SZBERPOT)
                    .Where(b => (b.KeziOsszeg ?? b.Osszeg) != 0).OrderBy(b => b.POTLEK.POTNEV)
                    .Select(b => new { b.POTAZON, b.POTLEK.POTNEV })
                    .Distinct().ToList();

                var egyebjuttatasTipusok = szamfejtesek.SelectMany<SZAMFEJT, SZEJUT>(sz => sz.SZEJUT)
                    .Where(ej => (ej.KeziOsszeg ?? ej.OSSZEG) != 0).OrderBy(ej => ej.EGYEBJUT.EGYEBNEV)
                    .Select(ej => new { ej.EGYEBAZ, ej.EGYEBJUT.EGYEBNEV })
                    .Distinct().ToList();

                var nemrendszeresTipusok = szamfejtesek.SelectMany<SZAMFEJT, SZNEMREND>(sz => sz.SZNEMREND)
                    .Where(n => (n.KeziOsszeg ?? n.OSSZEG) != 0).OrderBy(n => n.NemRend.NEMRNEV)
                    .Select(n => new { n.NEMRAZ, n.NemRend.NEMRNEV })
                    .Distinct().ToList();

                // Every employee of the month gets a row for every column type found in that
                // month, with 0 where they have no such item, so the report's columns line up.
                foreach (var szamfejtes in szamfejtesek.OrderBy(s => s.NevVezeteknev))
                {
                    AktualisSzamfejtes = szamfejtes;

                    Hozzaad(_TORZSSZAM, szamfejtes.JOGVISZONY.Torzsszam);

                    Hozzaad(_FEOR, Segedeszkoz.AktualisFEOR(szamfejtes.JOGVISZONY));

                    // The base wage rate appears only in the last month of the range. For TolHo=1
                    // and IgHo=3, months 1 and 2 get 0, and month 3 gets the hourly or monthly
                    // rate valid at the end of month 3. A missing rate becomes 0.
                    if (H != IgHo)
                        Hozzaad("Bruttó alapbér", (decimal)0);
                    else if (szamfejtes.JOGVISZONY.Oraberes)
                        Hozzaad("Bruttó alapbér", szamfejtes.JOGVISZONY.OraberIdopontban(Segedeszkoz.HonapVege(H)) ?? 0);
                    else
                        Hozzaad("Bruttó alapbér", szamfejtes.JOGVISZONY.HaviberIdopontban(Segedeszkoz.HonapVege(H)) ?? 0);

                    // The manual base wage, when present, replaces the computed one, and
                    // performance pay is added on top.
                    Hozzaad("Törzsbér", (szamfejtes.KeziAlapBer ?? szamfejtes.AlapBer) + szamfejtes.TeljesitmenyBer);
                    Hozzaad("Teljesítménybér", szamfejtes.TeljesitmenyBer);

                    // Absences with code 16 are left out. Each remaining absence contributes its
                    // manual amount if set, else its computed amount.
                    Hozzaad("Fizetett távollétre járó díjazás", szamfejtes.SZTAVOL.Where(t => t.TAVOKAZ != 16).Sum(t => t.KeziOsszeg ?? t.Osszeg) ?? 0);

                    Hozzaad("Betegszabadság (munkavállalói)", szamfejtes.BetegSzabEllatasDija + szamfejtes.BetegszabadsagKorrekcioPenz);

                    Hozzaad("Efo közteher", szamfejtes.EgyszerusitettKozteher);

                    foreach (var berpotlekTipus in berpotlekTipusok)
                    {
                        // Sums all items of this type for the employee, so duplicates of one type
                        // are added together rather than listed twice.
                        decimal berpotlek = szamfejtes.SZBERPOT.Where(b => b.POTAZON == berpotlekTipus.POTAZON).Sum(b => b.KeziOsszeg ?? b.Osszeg) ?? 0;
                        Hozzaad(berpotlekTipus.POTNEV, berpotlek);
                    }

                    foreach (var egyebjuttatasTipus in egyebjuttatasTipusok)
                    {
                        decimal egyebjuttatas = szamfejtes.SZEJUT.Where(ej => ej.EGYEBAZ == egyebjuttatasTipus.EGYEBAZ).Sum(ej => ej.KeziOsszeg ?? ej.OSSZEG);
                        Hozzaad(egyebjuttatasTipus.EGYEBNEV, egyebjuttatas);
                    }

                    foreach (var nemrendszeresTipus in nemrendszeresTipusok)
                    {
                        decimal nemrendszeres = szamfejtes.SZNEMREND.Where(n => n.NEMRAZ == nemrendszeresTipus.NEMRAZ).Sum(n => n.KeziOsszeg ?? n.OSSZEG);
                        Hozzaad(nemrendszeresTipus.NEMRNEV, nemrendszeres);
                    }

                    // The effective amounts of all other benefits, whatever their type, are summed
                    // and fed into total income below.
                    var PTSordBevetel = szamfejtes.SZEJUT.Sum(s => s.KeziOsszeg ?? s.OSSZEG);

                    decimal jovedelemOsszesen = szamfejtes.OsszesBer + szamfejtes.BetegSzabEllatasDija + szamfejtes.BetegszabadsagKorrekcioPenz + szamfejtes.NemRendszeresJovedelemDija + PTSordBevetel;
                    Hozzaad("Jövedelem összesen", jovedelemOsszesen);

                    // Filled only when the pay method is Atutalas2; any other method reports 0
                    // even if a payable amount exists.
                    Hozzaad("Banki átutalás", szamfejtes.BERFIZMOD != Allando.BerfizetesModja.Atutalas2 ? 0 : (szamfejtes.KifizetedoOsszeg ?? 0));
                    Hozzaad(_TELEPHELY_KOD, szamfejtes.KTGHELY == null ? "" : szamfejtes.KTGHELY.Kod);
                    Hozzaad(_TELEPHELY, szamfejtes.KTGHELY == null ? "" : szamfejtes.KTGHELY.KTGNEV);

                    Hozzaad("Szocho adó", szamfejtes.SzocHoOsszeg + szamfejtes.SzochjMunkaltatoBerenKivuliOsszeg + szamfejtes.SzochjMunkaltatoNEMBerenKivuliOsszeg + szamfejtes.SzochjMunkaltatoSzakmunkasTanuloOsszeg);
                    Hozzaad("Személyi jövedelemadó (kifizetőt terhelő)", szamfejtes.SZJAMunkaltatoBerenKivuli + szamfejtes.SZJAMunkaltatoNemBerenKivuli);
                    Hozzaad("Nyugdíjjárulék", szamfejtes.NyugdijjJarulekOsszeg);
                    Hozzaad("Term.egészségbizt. járulék", szamfejtes.TermEgeszsegBiztJarulekOsszeg);
                    Hozzaad("Pénz.egészségbizt. járulék", szamfejtes.PenzbeliEgeszsegBiztJarulekOsszeg);
                    Hozzaad("Munkaerő - piaci járulék", szamfejtes.MunkaeroPiaciJarulekOsszeg);
                    // The total contribution minus the company-borne part, which is reported
                    // separately on the next line, so the two columns add back up to the total.
                    Hozzaad("Tb-járulék", szamfejtes.TbJarulekOsszeg - szamfejtes.CegetTerheloTbJarulekOsszeg);
                    Hozzaad("Céget terhelő tb-járulék", szamfejtes.CegetTerheloTbJarulekOsszeg);
                    Hozzaad("Levont SZJA", szamfejtes.SZJAMerteke + szamfejtes.NemOsszevonandoSZJA_ + (szamfejtes.VallalkozoiSZJAEloleg ?? 0) - szamfejtes.EgyebOsztalekElolegAdoja);
                    Hozzaad("Levont szocho", szamfejtes.SzochjMaganszemelyOsszeg);

                    // The EKHO employer amount is taken both from the run itself and from the sum
                    // over its benefit items; both enter the employer burden total.
                    decimal EKHOMunkaadoOsszeg = szamfejtes.SZEJUT.Sum(s => s.EKHOMunkaadoOsszeg) ?? 0;
                    decimal osszesMunkaltatoVagyKozterhesAdo =
                        szamfejtes.SzocHoOsszeg + szamfejtes.SZJAMunkaltatoBerenKivuli + szamfejtes.SZJAMunkaltatoNemBerenKivuli +
                        szamfejtes.SzochjMunkaltatoBerenKivuliOsszeg + szamfejtes.SzochjMunkaltatoNEMBerenKivuliOsszeg +
                        szamfejtes.SzochjMunkaltatoSzakmunkasTanuloOsszeg +
                        szamfejtes.EKHOMunkaadoOsszeg + EKHOMunkaadoOsszeg +
                        szamfejtes.EgyszerusitettKozteher;

                    // Benefits that are part of the payable amount but are computed as non-cash or
                    // tax-exempt. They are subtracted when deriving net pay.
                    decimal kifizetoiBevetel = szamfejtes.SZEJUT.Where(ej =>
                        ej.KifizetendoOsszegben &&
                        (ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3 ||
                         ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Adomentes6))
                        .Sum(ej => ej.KeziOsszeg ?? ej.OSSZEG);

                    // Net pay is the payable amount plus the deductions, minus those benefits.
                    // Example: payable 300000, taxable-base deductions 20000, other deductions
                    // 5000, such benefits 10000 gives 300000 + 20000 + 5000 - 10000 = 315000.
                    decimal netto = (szamfejtes.KifizetedoOsszeg ?? 0) + szamfejtes.LevonasokDijaAdoAlap + szamfejtes.LevonasokDijaNemAdoAlap - kifizetoiBevetel;
                    Hozzaad("Nettó bér/jövedelem", netto);

                    Hozzaad("Munkáltatói/Kifizetői közterhek összesen", osszesMunkaltatoVagyKozterhesAdo);
                    // Total company cost is the employer burden plus total income, so changing
                    // either formula above also changes this column.
                    Hozzaad("Cég költség összesen", osszesMunkaltatoVagyKozterhesAdo + jovedelemOsszesen);
                }
            }
            // In summary mode each numeric row is relabelled so that the tax id and employee name
            // both carry the site label. All employees of one site then share one identity in the
            // report. The four text columns are dropped because they describe individual
            // employees.
            if (Osszesitve)
            {
                List<Ber.TetelesAnalitikaRiport.Elem> osszesitettElemek = new List<TetelesAnalitikaRiport.Elem>();

                foreach (var elem in Elemek)
                {
                    if (elem.OszlopNev != _TELEPHELY &&
                        elem.OszlopNev != _TELEPHELY_KOD &&
                        elem.OszlopNev != _FEOR &&
                        elem.OszlopNev != _TORZSSZAM)
                    {
                        var osszesitettElem = new Elem
                        {
                            Adoazonosito = elem.Telephely,
                            Dolgozo = elem.Telephely,
                            Ertek = elem.Ertek,
                            SErtek = elem.SErtek,
                            OszlopNev = elem.OszlopNev
                        };

                        osszesitettElemek.Add(osszesitettElem);
                    }
                }

                S.Value = osszesitettElemek;
            }
            else
                S.Value = Elemek;

            return new List<Microsoft.Reporting.WinForms.ReportDataSource>() { S };
        }

        private const string _TELEPHELY = "Telephely";
        private const string _TELEPHELY_KOD = "Telephely kódja";
        private const string _FEOR = "FEOR";
        private const string _TORZSSZAM = "Törzsszám";

        /// <summary>
        /// The string overload stores the value in SErtek and leaves Ertek null, so text and
        /// numeric columns live in different fields of Elem.
        /// </summary>
        private void Hozzaad(string oszlopNev, string ertek)
        {
            Ber.TetelesAnalitikaRiport.Elem e = new Ber.TetelesAnalitikaRiport.Elem(AktualisSzamfejtes, oszlopNev, ertek);
            Elemek.Add(e);
        }

        private void Hozzaad(string oszlopNev, decimal ertek)
        {
            Ber.TetelesAnalitikaRiport.Elem e = new Ber.TetelesAnalitikaRiport.Elem(AktualisSzamfejtes, oszlopNev, ertek);
            Elemek.Add(e);
        }

        /// <summary>
        /// One cell of the report in long form: who (tax id, name, site), which column, and the
        /// value, held either as an integer or as text.
        /// </summary>
        public class Elem
        {
            public Elem(SZAMFEJT sz, string oszlopNev, string ertek)
            {
                Adoazonosito = sz.Adoazonosito;
                // The site is empty when the run has no cost centre; otherwise it is the code and
                // the name joined by a space.
                Telephely = sz.KTGHELY == null ? "" : sz.KTGHELY.Kod + " " + sz.KTGHELY.KTGNEV;
                Dolgozo = Segedeszkoz.TeljesNev(sz);
                OszlopNev = oszlopNev;
                Ertek = null;
                SErtek = ertek;
            }

            public Elem(SZAMFEJT sz, string oszlopNev, decimal ertek)
            {
                Adoazonosito = sz.Adoazonosito;
                Telephely = sz.KTGHELY == null ? "" : sz.KTGHELY.Kod + " " + sz.KTGHELY.KTGNEV;
                Dolgozo = Segedeszkoz.TeljesNev(sz);
                OszlopNev = oszlopNev;
                // The explicit decimal-to-int conversion drops the fractional part, for example
                // 1234.56 becomes 1234. A value outside the int range throws OverflowException.
                // SErtek stays null.
                Ertek = (int?)ertek;
            }

            /// <summary>
            /// Needed by the object initializer in the summary pass, which copies fields from an
            /// existing Elem.
            /// </summary>
            public Elem()
            {
            }

            public string Adoazonosito { get; set; }

            public string Telephely { get; set; }

            public string Dolgozo { get; set; }

            public string OszlopNev { get; set; }

            public int? Ertek { get; set; }

            public string SErtek { get; set; }
        }
    }

    /// <summary>
    /// Lists every employment of one company that has a dependent or expected child, with twelve
    /// monthly value groups per row.
    /// </summary>
    public class TobbcegesCsaladiKedvEllRiport : RiportAlap
    {
        VALLAL vallalat;
        public TobbcegesCsaladiKedvEllRiport(VALLAL Vallalat)
        {
            vallalat = Vallalat;
            DefinicioNev = "TobbcegesCsaladiKedvEllReport.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<Microsoft.Reporting.WinForms.ReportDataSource> AdatForras()
        {
            Microsoft.Reporting.WinForms.ReportDataSource S = new Microsoft.Reporting.WinForms.ReportDataSource();
            S.Name = AdatForrasNev;

            // Selects employments whose person belongs to the given company; the query runs when
            // it is enumerated below.
            var jvs = Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => j.SZEMELY.VAzon == vallalat.VAzon);

            var foglalkoztatasJellege = new Allando.FoglalkoztatasJellege();
            var foglalkoztatasModja = new Allando.FoglalkoztatasModja();

            List<CsaladiKedvezmenyEllSor> cks = new List<CsaladiKedvezmenyEllSor>();
            // Rows are ordered by surname, then by employment nature, then by employment mode, and
            // only employments that pass KellaRiportba are kept.
            foreach (var jv in jvs.OrderBy(o => o.SZEMELY.VEZNEV).ThenBy(o => o.FoglalkozasJellege).ThenBy(o => o.FOGMOD))
            {
                if (KellaRiportba(jv))
                {
                    // The struct is boxed into an object once, so each reflective SetValue below
                    // changes that single box rather than a temporary copy. The box is unboxed
                    // when added to the list.
                    object sor = new CsaladiKedvezmenyEllSor
                    {
                        Nev = Segedeszkoz.TeljesNev(jv.SZEMELY, Segedeszkoz.NevTipus.Mostani) + " " + jv.SZEMELY.ADOAZON + " (" + foglalkoztatasJellege.KeresSzoveg(jv.FoglalkozasJellege).ToLower() + " - " + foglalkoztatasModja.KeresSzoveg(jv.FOGMOD).ToLower() + ") Belépés: " + jv.BELEPES.toStringSpecHu(true) + (jv.KILEPES == null ? "" : " Kilépés: " + jv.KILEPES.toStringSpecHu(true))
                    };
                    // Property names are built from a prefix and a two-digit month, for example
                    // i=3 gives "EltartottFo03". Renaming a struct property breaks this, because
                    // GetProperty then returns null and the call throws.
                    for (int i = 1; i <= 12; i++)
                    {
                        sor.GetType().GetProperty("EltartottFo" + i.ToString("D2")).SetValue(sor, (decimal)jv.EltartottakSzamaH(i), null);
                        sor.GetType().GetProperty("KEdvEltartottFo" + i.ToString("D2")).SetValue(sor, jv.KedvezEltartottakSzamaH(i), null);
                        sor.GetType().GetProperty("EbbolMagzat" + i.ToString("D2")).SetValue(sor, (decimal)jv.MagzatSzam(i), null);
                        // The contribution allowance flag is stored as "I" or "N" for each month.
                        sor.GetType().GetProperty("JarulekKedvezmeny" + i.ToString("D2")).SetValue(sor, jv.CsaladiKedvJarulekokbolH(i) ? "I" : "N", null);
                        sor.GetType().GetProperty("Megosztas" + i.ToString("D2")).SetValue(sor, jv.EltartottKedvMegosztasModH(i), null);
                        // A missing shared-allowance value is reported as 0.
                        sor.GetType().GetProperty("AtvettKedvezmeny" + i.ToString("D2")).SetValue(sor, jv.EltartottKedvMegosztasErtekeH(i) ?? 0, null);
                    }
                    cks.Add((CsaladiKedvezmenyEllSor)sor);
                }
            }
            S.Value = cks;
            return new List<Microsoft.Reporting.WinForms.ReportDataSource>() { S };
        }

        /// <summary>
        /// Tells whether a company has at least one qualifying employment. It stops at the first
        /// match and returns false when the company has no employments.
        /// </summary>
        public static bool KellaRiportba(string VAzon)
        {
            bool visszaAd = false;
            var jvs = Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => j.SZEMELY.VAzon == VAzon);
            foreach (var jv in jvs)
            {
                if (KellaRiportba(jv))
                {
                    visszaAd = true;
                    break;
                }
            }
            return visszaAd;
        }

        /// <summary>
        /// Simplified employments are always excluded. Any other employment qualifies if some month
        /// has an expected child, or if it has a dependent whose type is Kedvezmenyezett1 or
        /// Felvaltva3.
        /// </summary>
        static bool KellaRiportba(JOGVISZONY j)
        {
            if (j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                return false;

            bool vanMagzat = false;
            for (int i = 1; i <= 12; i++)
            {
                if (j.MagzatSzam(i) > 0)
                    vanMagzat = true;
            }
            return vanMagzat || j.JOGEltartott.Any(e => e.Tipus == Allando.EltartottTipus.Kedvezmenyezett1 || e.Tipus == Allando.EltartottTipus.Felvaltva3);
        }

        /// <summary>
        /// Flat row shape for the report. The monthly property names must follow prefix plus 01 to
        /// 12, because AdatForras finds them by name.
        /// </summary>
        public struct CsaladiKedvezmenyEllSor
        {
            public string Nev { get; set; }
            public string Adoazon { get; set; }
            public string FoglMod { get; set; }
            public string FoglJelleg { get; set; }
            public decimal EltartottFo01 { get; set; }
            public decimal EltartottFo02 { get; set; }
            public decimal EltartottFo03 { get; set; }
            public decimal EltartottFo04 { get; set; }
            public decimal EltartottFo05 { get; set; }
            public decimal EltartottFo06 { get; set; }
            public decimal EltartottFo07 { get; set; }
            public decimal EltartottFo08 { get; set; }
            public decimal EltartottFo09 { get; set; }
            public decimal EltartottFo10 { get; set; }
            public decimal EltartottFo11 { get; set; }
            public decimal EltartottFo12 { get; set; }
            public decimal KEdvEltartottFo01 { get; set; }
            public decimal KEdvEltartottFo02 { get; set; }
            public decimal KEdvEltartottFo03 { get; set; }
            public decimal KEdvEltartottFo04 { get; set; }
            public decimal KEdvEltartottFo05 { get; set; }
            public decimal KEdvEltartottFo06 { get; set; }
            public decimal KEdvEltartottFo07 { get; set; }
            public decimal KEdvEltartottFo08 { get; set; }
            public decimal KEdvEltartottFo09 { get; set; }
            public decimal KEdvEltartottFo10 { get; set; }
            public decimal KEdvEltartottFo11 { get; set; }
            public decimal KEdvEltartottFo12 { get; set; }
            public decimal EbbolMagzat01 { get; set; }
            public decimal EbbolMagzat02 { get; set; }
            public decimal EbbolMagzat03 { get; set; }
            public decimal EbbolMagzat04 { get; set; }
            public decimal EbbolMagzat05 { get; set; }
            public decimal EbbolMagzat06 { get; set; }
            public decimal EbbolMagzat07 { get; set; }
            public decimal EbbolMagzat08 { get; set; }
            public decimal EbbolMagzat09 { get; set; }
            public decimal EbbolMagzat10 { get; set; }
            public decimal EbbolMagzat11 { get; set; }
            public decimal EbbolMagzat12 { get; set; }
            public string JarulekKedvezmeny01 { get; set; }
            public string JarulekKedvezmeny02 { get; set; }
            public string JarulekKedvezmeny03 { get; set; }
            public string JarulekKedvezmeny04 { get; set; }
            public string JarulekKedvezmeny05 { get; set; }
            public string JarulekKedvezmeny06 { get; set; }
            public string JarulekKedvezmeny07 { get; set; }
            public string JarulekKedvezmeny08 { get; set; }
            public string JarulekKedvezmeny09 { get; set; }
            public string JarulekKedvezmeny10 { get; set; }
            public string JarulekKedvezmeny11 { get; set; }
            public string JarulekKedvezmeny12 { get; set; }
            public string Megosztas01 { get; set; }
            public string Megosztas02 { get; set; }
            public string Megosztas03 { get; set; }
            public string Megosztas04 { get; set; }
            public string Megosztas05 { get; set; }
            public string Megosztas06 { get; set; }
            public string Megosztas07 { get; set; }
            public string Megosztas08 { get; set; }
            public string Megosztas09 { get; set; }
            public string Megosztas10 { get; set; }
            public string Megosztas11 { get; set; }
            public string Megosztas12 { get; set; }
            public decimal AtvettKedvezmeny01 { get; set; }
            public decimal AtvettKedvezmeny02 { get; set; }
            public decimal AtvettKedvezmeny03 { get; set; }
            public decimal AtvettKedvezmeny04 { get; set; }
            public decimal AtvettKedvezmeny05 { get; set; }
            public decimal AtvettKedvezmeny06 { get; set; }
            public decimal AtvettKedvezmeny07 { get; set; }
            public decimal AtvettKedvezmeny08 { get; set; }
            public decimal AtvettKedvezmeny09 { get; set; }
            public decimal AtvettKedvezmeny10 { get; set; }
            public decimal AtvettKedvezmeny11 { get; set; }
            public decimal AtvettKedvezmeny12 { get; set; }
        }
    }
}

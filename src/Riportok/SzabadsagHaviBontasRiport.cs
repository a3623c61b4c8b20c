/*
 * Builds the rows for a leave-usage report that shows, per employment relationship and per absence
 * type, the days taken in each of twelve periods, the year's total, the entitlement, the
 * cash-redeemed days and the remainder. The constructor picks one of three RDLC definitions and
 * stores the active-only flag and an optional list of allowed absence codes. The TavolletAzon
 * property is read only inside AdatForras, so it has to be set before that call; it decides which
 * absence types are listed and which of two branches runs. Code 17 also counts code 49 days, and
 * code 16 uses a sick-leave entitlement plus correction days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using System.Data;

namespace Ber
{
    /// <summary>
    /// Szabadság felhasználás kimutatás riport
    /// </summary>
    public class SzabadsagHaviBontasRiport : RiportAlap
    {
        /// <summary>
        /// Passed straight to Jogviszonyok in AdatForras to decide whether only active
        /// relationships are listed; set only by the constructor.
        /// </summary>
        bool csakAktivak;
        /// <summary>
        /// Optional list of allowed absence codes, checked only in the non-17 branch of AdatForras;
        /// null lets every code through.
        /// </summary>
        List<int> tavolletAzonok;

        /// <summary>
        /// Név
        /// </summary>
        public String SzemelyNev { get; set; }
        /// <summary>
        /// Költséghely kód
        /// </summary>
        public String KoltseghelyKod { get; set; }
        /// <summary>
        /// Költséghely név
        /// </summary>
        public String KoltseghelyNev { get; set; }
        /// <summary>
        /// Adóazonosító
        /// </summary>
        public String Adoazonosito { get; set; }
        /// <summary>
        /// Jogcím
        /// </summary>
        public String Jogcim { get; set; }
        /// <summary>
        /// Mennyi időarányos szabadság van a jogosultságon
        /// </summary>
        public decimal OsszesKiveheto { get; set; }
        /// <summary>
        /// 1. Hónap
        /// </summary>
        public decimal Honap1 { get; set; }
        /// <summary>
        /// 2. Hónap
        /// </summary>
        public decimal Honap2 { get; set; }
        /// <summary>
        /// 3. Hónap
        /// </summary>
        public decimal Honap3 { get; set; }
        /// <summary>
        /// 4. Hónap
        /// </summary>
        public decimal Honap4 { get; set; }
        /// <summary>
        /// 5. Hónap
        /// </summary>
        public decimal Honap5 { get; set; }
        /// <summary>
        /// 6. Hónap
        /// </summary>
        public decimal Honap6 { get; set; }
        /// <summary>
        /// 7. Hónap
        /// </summary>
        public decimal Honap7 { get; set; }
        /// <summary>
        /// 8. Hónap
        /// </summary>
        public decimal Honap8 { get; set; }
        /// <summary>
        /// 9. Hónap
        /// </summary>
        public decimal Honap9 { get; set; }
        /// <summary>
        /// 10. Hónap
        /// </summary>
        public decimal Honap10 { get; set; }
        /// <summary>
        /// 11. Hónap
        /// </summary>
        public decimal Honap11 { get; set; }
        /// <summary>
        /// 12. Hónap
        /// </summary>
        public decimal Honap12 { get; set; }
        /// <summary>
        /// Évközi kivétek
        /// </summary>
        public decimal Kivet { get; set; }
        /// <summary>
        /// Pénzben megváltott szabadság
        /// </summary>
        public decimal PenzbenMegvaltott { get; set; }
        /// <summary>
        /// Éven túl áthozott maradék szabadság
        /// </summary>
        public decimal Maradek { get; set; }
        /// <summary>
        /// Távollét azonosító
        /// </summary>
        public int TavolletAzon { get; set; }
        /// <summary>
        /// Jogviszony azonosító
        /// </summary>
        public int JogAzon { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="Koltseghelyenkent"></param>
        /// <param name="CsakAktivak"></param>
        /// <param name="UjLapra"></param>
        /// <param name="TavolletAzonok"></param>
        public SzabadsagHaviBontasRiport(bool Koltseghelyenkent, bool CsakAktivak, bool UjLapra, List<int> TavolletAzonok = null)
        {
            csakAktivak = CsakAktivak;
            tavolletAzonok = TavolletAzonok;
            // UjLapra is only looked at when Koltseghelyenkent is true, so the plain definition is
            // used for both values of UjLapra when it is false.
            if (Koltseghelyenkent)
            {
                if (UjLapra)
                {
                    DefinicioNev = "SzabadsagHaviBontasReportKoltsUjLap.rdlc";
                }
                else
                {
                    DefinicioNev = "SzabadsagHaviBontasReportKolts.rdlc";
                }
            }
            else
            {
                DefinicioNev = "SzabadsagHaviBontasReport.rdlc";
            }
            // ReportViewer matches a ReportDataSource to the report's dataset by name, so this
            // must agree with the dataset name in all three definitions.
            AdatForrasNev = "DataSet";
        }

        /// <summary>
        /// Adatforrás
        /// </summary>
        public override List<Microsoft.Reporting.WinForms.ReportDataSource> AdatForras()
        {
            // Runs before any relationship or payroll data is read, so every query below sees the
            // tables after this refresh.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            ReportDataSource rpd = new ReportDataSource();
            rpd.Name = AdatForrasNev;

            // Only relationships of the Alkalmazott payroll type are taken, further limited by the
            // active-only flag given to the constructor.
            var jogviszonyok = Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Alkalmazott, csakAktivak);
            
            List<object> adat = new List<object>();

            // Code 17 gets its own branch because its days are merged with code 49 and the
            // allowed-code list is not applied there.
            if (TavolletAzon == 17) // Szabadság kimutatásnak megfelelően
            {
                foreach (JOGVISZONY jv in jogviszonyok.OrderBy(jo => jo.SZEMELY.VEZNEV))
                {
                    // Sums days per (period, absence code) over the current (AKTUALIS) payroll
                    // calculations, preferring the manual day count when it is set, and relabels
                    // code 49 as 17.
                    var szamfejtesekSzabadsagok = jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZTAVOL).GroupBy(tav => new { tav.SZAMFEJT.IDOSZAK, tav.TAVOKAZ }, (key, group) => new { Idoszak = key.IDOSZAK, TavolletKod = key.TAVOKAZ == 49 ? 17 : key.TAVOKAZ, NapokSzama = group.Sum(tav => tav.KeziNapokSzama ?? tav.NapokSzama) }).ToList();
                    // The relabelling can leave two entries with the same key, which
                    // FirstOrDefault below would split; regrouping merges them. Example: period 3
                    // with 2 days of code 17 and 1 day of code 49 first gives (3,17,2) and
                    // (3,17,1), then one entry (3,17,3).
                    szamfejtesekSzabadsagok = szamfejtesekSzabadsagok.GroupBy(tav => new { tav.Idoszak, tav.TavolletKod }, (key, group) => new { Idoszak = key.Idoszak, TavolletKod = key.TavolletKod, NapokSzama = group.Sum(tav => tav.NapokSzama) }).ToList();

                    decimal osszesKiveheto = 0;
                    decimal maradek = 0;
                    decimal osszesKiveheto7= 0;
                    if (TavolletAzon == 16)
                    { 
                        osszesKiveheto = jv.OsszesAranyositottBetegszabadsag();
                    }
                    else
                    {
                        // Days from non-regular items of the SzabadsagMegv5 kind on current
                        // calculations; used below as the cash-redeemed amount before the
                        // over-taken days are netted off.
                        maradek = (decimal)jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == (string)Ber.Allando.NemRendszJelleg.SzabadsagMegv5).Sum(nr => nr.NAPOK);
                        // Days from non-regular items of the TulvettSzabadsag7 kind; subtracted
                        // from the cash-redeemed figure and added back to the remainder.
                        osszesKiveheto7 = (decimal)jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == (string)Ber.Allando.NemRendszJelleg.TulvettSzabadsag7).Sum(nr => nr.NAPOK);
                        // Pro-rated entitlement computed from the relationship's base, child,
                        // other, extra and carried-over leave fields between its entry and exit
                        // dates.
                        osszesKiveheto = Segedeszkoz.IdoaranyosSzabadsag(jv,jv.ALAPSZAB,jv.SZABGYER,jv.SzabadsagEgyebAranyositando,jv.SZABELEV,jv.SZABEGY, jv.BELEPES, jv.KILEPES);
                    }

                    // Lists the TAVOK row whose code equals TavolletAzon, sorted by name; a value
                    // of -1 would list every type.
                    foreach (TAVOK tavok in Adatbazis.DB.DbForintBer.TAVOK.Where(t => t.TAVOKAZ == TavolletAzon || TavolletAzon == -1).OrderBy(t => t.NEV))
                    {
                        // Total for the whole year across current calculations, counting code 49
                        // days under code 17; casting to decimal? and falling back with ?? 0 gives
                        // 0 when nothing matches.
                        decimal napokSzama = jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZTAVOL).Where(t => t.TAVOKAZ == tavok.TAVOKAZ || (tavok.TAVOKAZ == 17 && t.TAVOKAZ == 49)).Sum(t => (decimal?)(t.KeziNapokSzama ?? t.NapokSzama)) ?? 0;

                        // Each month's fallback must have the same property names, order and types
                        // (short, int, decimal) as the list elements, otherwise ?? would not
                        // compile; it yields 0 days for months with no entry. Example: entitlement
                        // 20, taken 12, maradek 3, osszesKiveheto7 1 gives PenzbenMegvaltott 3-1=2
                        // and Maradek 20-12-3+1=6, that is, entitlement minus taken minus
                        // cash-redeemed. A missing cost centre shows as "üres" here but as an
                        // empty string in the other branch.
                        var row = new
                        {
                            SzemelyNev = Segedeszkoz.TeljesNev(jv.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                            KoltseghelyKod = jv.KTGHELY1 != null ? jv.KTGHELY1.Kod : "",
                            KoltseghelyNev = jv.KTGHELY1 != null ? jv.KTGHELY1.KTGNEV : "üres",
                            Adoazonosito = jv.SZEMELY.ADOAZON,
                            OsszesKiveheto = osszesKiveheto,
                            Jogcim = tavok.NEV,
                            Honap1 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 1 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)1, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap2 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 2 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)2, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap3 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 3 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)3, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap4 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 4 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)4, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap5 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 5 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)5, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap6 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 6 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)6, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap7 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 7 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)7, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap8 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 8 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)8, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap9 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 9 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)9, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap10 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 10 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)10, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap11 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 11 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)11, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Honap12 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 12 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)12, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                            Kivet = napokSzama,
                            PenzbenMegvaltott = maradek - osszesKiveheto7,
                            Maradek = osszesKiveheto - napokSzama - maradek + osszesKiveheto7,
                            TavolletAzon = TavolletAzon,
                            JogAzon = jv.JOGAZON
                        };

                        // With a single code a row is kept even at zero days, so every
                        // relationship appears; with -1 only types that were actually used are
                        // kept.
                        if (TavolletAzon != -1 || napokSzama != 0)
                        {
                            adat.Add(row);
                        }
                    }
                }
            }
            else
            {
                // Same flow as the code 17 branch, but without merging code 49, with the
                // allowed-code list applied and with the sick-leave handling for code 16.
                foreach (JOGVISZONY jv in jogviszonyok.OrderBy(jo => jo.SZEMELY.VEZNEV))
                {
                    // Each (period, code) key appears at most once here, so one grouping is
                    // enough, unlike the code 17 branch.
                    var szamfejtesekSzabadsagok = jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZTAVOL).GroupBy(tav => new { tav.SZAMFEJT.IDOSZAK, tav.TAVOKAZ }, (key, group) => new { Idoszak = key.IDOSZAK, TavolletKod = key.TAVOKAZ, NapokSzama = group.Sum(tav => tav.KeziNapokSzama ?? tav.NapokSzama) }).ToList();

                    decimal osszesKiveheto = 0;
                    decimal maradek = 0;
                    decimal osszesKiveheto7 = 0;
                    // For code 16 the entitlement is the relationship's total pro-rated sick
                    // leave; maradek and osszesKiveheto7 stay 0, so PenzbenMegvaltott is 0 and
                    // Maradek is entitlement minus days taken.
                    if (TavolletAzon == 16)
                    {
                        osszesKiveheto = jv.OsszesAranyositottBetegszabadsag();
                    }
                    else
                    {
                        // Same cash-redeemed, over-taken and pro-rated entitlement figures as in
                        // the code 17 branch.
                        maradek = (decimal)jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == (string)Ber.Allando.NemRendszJelleg.SzabadsagMegv5).Sum(nr => nr.NAPOK);
                        osszesKiveheto7 = (decimal)jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == (string)Ber.Allando.NemRendszJelleg.TulvettSzabadsag7).Sum(nr => nr.NAPOK);
                        osszesKiveheto = Segedeszkoz.IdoaranyosSzabadsag(jv, jv.ALAPSZAB, jv.SZABGYER, jv.SzabadsagEgyebAranyositando, jv.SZABELEV, jv.SZABEGY,jv.BELEPES,jv.KILEPES);
                    }

                    // TavolletAzon -1 selects every absence type, sorted by name; any other value
                    // selects just that code.
                    foreach (TAVOK tavok in Adatbazis.DB.DbForintBer.TAVOK.Where(t => t.TAVOKAZ == TavolletAzon || TavolletAzon == -1).OrderBy(t => t.NEV))
                    {
                        // Skips types not in the allowed-code list when one was given to the
                        // constructor.
                        if (tavolletAzonok == null || tavolletAzonok.Contains(tavok.TAVOKAZ))
                        {
                            // Exact-code year total over current calculations, manual day count
                            // first, 0 when nothing matches.
                            decimal napokSzama = jv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZTAVOL).Where(t => t.TAVOKAZ == tavok.TAVOKAZ).Sum(t => (decimal?)(t.KeziNapokSzama ?? t.NapokSzama)) ?? 0;

                            // For sick leave, the correction days summed over the current
                            // calculations are added to Kivet only, so Kivet can differ from the
                            // sum of the twelve month columns.
                            if (TavolletAzon == 16)
                            {
                                decimal fb = napokSzama;    
                                napokSzama = fb + (decimal?)jv.SZAMFEJT.Where(sz => sz.AKTUALIS).Sum(t => (decimal?)t.BetegszabadsagKorrekcioNap) ?? 0;
                            }

                            // Same row shape and formulas as the code 17 branch, so both branches
                            // feed the same report fields.
                            var row = new
                            {
                                SzemelyNev = Segedeszkoz.TeljesNev(jv.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                                KoltseghelyKod = jv.KTGHELY1 != null ? jv.KTGHELY1.Kod : "",
                                KoltseghelyNev = jv.KTGHELY1 != null ? jv.KTGHELY1.KTGNEV : "",
                                Adoazonosito = jv.SZEMELY.ADOAZON,
                                OsszesKiveheto = osszesKiveheto,
                                Jogcim = tavok.NEV,
                                Honap1 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 1 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)1, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap2 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 2 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)2, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap3 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 3 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)3, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap4 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 4 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)4, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap5 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 5 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)5, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap6 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 6 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)6, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap7 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 7 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)7, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap8 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 8 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)8, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap9 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 9 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)9, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap10 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 10 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)10, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap11 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 11 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)11, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Honap12 = (szamfejtesekSzabadsagok.FirstOrDefault(h => h.Idoszak == 12 && h.TavolletKod == tavok.TAVOKAZ) ?? new { Idoszak = (short)12, TavolletKod = 0, NapokSzama = 0m }).NapokSzama,
                                Kivet = napokSzama,
                                PenzbenMegvaltott = maradek - osszesKiveheto7,
                                Maradek = osszesKiveheto - napokSzama - maradek + osszesKiveheto7,
                                TavolletAzon = TavolletAzon,
                                JogAzon = jv.JOGAZON
                            };

                            // Same rule as above: zero-day types are dropped only when all types
                            // are listed.
                            if (TavolletAzon != -1 || napokSzama != 0)
                            {
                                adat.Add(row);
                            }
                        }
                    }
                }
            }

            // ReportViewer reads each row's public properties by name, so renaming a property of
            // the anonymous rows changes what the report's fields bind to.
            rpd.Value = adat;
            // A single data source is returned, matching the one dataset name set in the
            // constructor.
            return new List<ReportDataSource> { rpd };
        }
    }
}

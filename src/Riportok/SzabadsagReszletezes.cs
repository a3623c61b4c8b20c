/*
 * Builds the two data sources for a leave-details RDLC report of one employment relationship.
 * AdatForras refreshes the payroll base tables and keeps the relationship's payroll runs that are
 * current and not flagged HOKOZI. From those runs and the relationship's leave fields it fills a
 * one-row summary source named "DataSet". It then lists the absences with code 17 or 49 from the
 * same runs as rows of the "Reszletek" source and appends a total row. The constructor sets the
 * definition file and main source names inherited from RiportAlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using ClassExtensions;

namespace Ber
{
    public class SzabadsagReszletezes : RiportAlap
    {
        /// <summary>
        /// One row of the details source; every value is preformatted as a string, so the report
        /// only displays it.
        /// </summary>
        public struct Reszletek
        {
            public string Idoszak { get; set; }
            public string Nap { get; set; }
            public string Ora { get; set; }
        }


        private JOGVISZONY jogviszony;
        public string Cegnev { get; set; }
        public string SzemelyNev { get; set; }
        public string Adoazonosito { get; set; }
        public string ElozoEvrol { get; set; }
        public string Alap { get; set; }
        public string Gyermek { get; set; }
        public string EgyebAranyositando { get; set; }
        public string Osszesen { get; set; }
        public string Idoaranyos { get; set; }
        public string Egyeb { get; set; }
        public string Osszes { get; set; }
        public string MegvaltasNap { get; set; }
        public string MegvaltasOra { get; set; }

        public SzabadsagReszletezes(JOGVISZONY Jogviszony)
        {
            jogviszony = Jogviszony;
            DefinicioNev = "SzabadsagReszletezes.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            ReportDataSource rds_0 = new ReportDataSource();
            rds_0.Name = "DataSet";

            // Both the leave summary sums and the absence list come from this same filtered set of
            // runs.
            List<SZAMFEJT> szamfejtesek = jogviszony.SZAMFEJT.Where(sz => sz.AKTUALIS && !sz.HOKOZI).ToList();
            // The two day sums are only used as a difference: 10 redeemed days and 2 days of the
            // other category give megvaltNap 8.
            decimal megvaltottNapok = szamfejtesek.SelectMany(sz => sz.SZNEMREND).Where(n => n.NEMRJELL == (string)Allando.NemRendszJelleg.SzabadsagMegv5).Sum(n => n.NAPOK) ?? 0;
            decimal tulvettNapok = szamfejtesek.SelectMany(sz => sz.SZNEMREND).Where(n => n.NEMRJELL == (string)Allando.NemRendszJelleg.TulvettSzabadsag7).Sum(n => n.NAPOK) ?? 0;
            // Missing leave fields count as zero, so a null value cannot void the totals computed
            // from them.
            decimal elozoEvrolAtvitt = jogviszony.SZABELEV ?? 0;
            decimal alapSzabadsag = jogviszony.ALAPSZAB ?? 0;
            decimal gyerekSzabadsag = jogviszony.SZABGYER ?? 0;
            decimal egyebAranyosithato = jogviszony.SzabadsagEgyebAranyositando ?? 0;
            decimal aranyositott = jogviszony.SZABTENYL ?? 0;
            decimal kivett = jogviszony.SZABEGY ?? 0;


            // Derived values: osszesen adds previous-year, base, child and other days (2.5 + 20 +
            // 2 + 0 = 24.5); idoAranyos is SZABTENYL minus SZABEGY (22 − 3 = 19).
            rds_0.Value = new List<object>() {
                new {
                    vallalatNeve = Segedeszkoz.VAzonMegjelenitFormara(Adatbazis.DB.vallalat.VAzon) + " " + Adatbazis.DB.vallalat.VNEV,
                    szemelyNev = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                    adoazon = jogviszony.SZEMELY.ADOAZON,
                    elozoevrol = elozoEvrolAtvitt.toStringHu(5, 2, false),
                    alap = alapSzabadsag.toStringHu(5, 0, false),
                    gyermek = gyerekSzabadsag.toStringHu(5, 0, false),
                    egyebOsszesitve = egyebAranyosithato.toStringHu(5, 0, false),
                    osszesen = (elozoEvrolAtvitt+alapSzabadsag+gyerekSzabadsag+egyebAranyosithato).toStringHu(5, 2, false),
                    idoAranyos = (aranyositott - kivett).toStringHu(5, 2, false),
                    egyeb = kivett.toStringHu(5, 0, false),
                    osszes = (aranyositott).toStringHu(5, 2, false),
                    megvaltNap = (megvaltottNapok-tulvettNapok).toStringHu(5, 2, false),
                    megvaltOra = ""
                }
            };

            ReportDataSource rds_1 = new ReportDataSource();
            rds_1.Name = "Reszletek";
            var reszletek = new List<object>();
            // Rows are sorted by payroll month and then by start day, so the list reads
            // chronologically across the year.
            List<SZTAVOL> tavollet = szamfejtesek.SelectMany(sz => sz.SZTAVOL)
                                                            .OrderBy(t => t.SZAMFEJT.IDOSZAK)
                                                            .ThenBy(t => t.TOL)
                                                            .Where(t => t.TAVOKAZ == 17 || t.TAVOKAZ == 49).ToList();
            decimal NapokOsszesitve = 0;
            decimal OrakOsszesitve = 0;
            foreach (var item in tavollet)
            {
                Reszletek r = new Reszletek();
                // IDOSZAK is used as the month and TOL/IG as days of the payroll year; a missing
                // day falls back to the 1st.
                r.Idoszak = new DateTime(Globalis.SzamfejtesiEvInt, item.SZAMFEJT.IDOSZAK, item.TOL ?? 1).toStringSpecHu(false) + "-";
                r.Idoszak += new DateTime(Globalis.SzamfejtesiEvInt, item.SZAMFEJT.IDOSZAK, item.IG ?? 1).toStringSpecHu(true);
                // A manually entered count wins over the calculated one, and missing hours show as
                // zero.
                r.Nap = (item.KeziNapokSzama ?? item.NapokSzama).toStringHu(5, 2, false);
                r.Ora = (item.KeziOrakSzama ?? item.OrakSzama ?? 0).toStringHu(5, 2, false);
                reszletek.Add(r);
                // The totals use the same fallbacks as the row values, so they match the sum of
                // the listed rows.
                NapokOsszesitve += item.KeziNapokSzama ?? item.NapokSzama;
                OrakOsszesitve += item.KeziOrakSzama ?? item.OrakSzama ?? 0;
            }

            // The total row is always added last, so with no matching absences the source holds
            // only a zero total.
            Reszletek o = new Reszletek();
            o.Idoszak = "Összesen";
            o.Nap = NapokOsszesitve.toStringHu(5, 2, false);
            o.Ora = OrakOsszesitve.toStringHu(5, 2, false);
            reszletek.Add(o);

            rds_1.Value = reszletek;
            return new List<ReportDataSource>() { rds_0, rds_1 };
        }
    }
}

/*
 * Builds the row data for a summary report of day counts per employment record. The constructor
 * picks one of three RDLC definitions from its flags and stores the active-only filter. AdatForras
 * first refreshes the base tables. It then loads employee-type employment records sorted by
 * surname and computes per-record totals from the current payroll entries. It returns those rows
 * as anonymous objects in a single ReportDataSource.
 */
using Ber;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;

namespace Ber
{
    public class SzabadsagOsszesitoRiport : RiportAlap
    {

        #region Mezők

        /// <summary>
        /// Set once in the constructor and passed to the Jogviszonyok query in AdatForras, so it
        /// fixes which records every later data load includes.
        /// </summary>
        bool csakAktivak;
        #endregion

        #region Tulajdonságok
        // Minden tulajdonságot itt kell megadni a jelentés sorához, aminek az értéket vissza akarunk adni
        public string SzemelyNev { get; set; }
        public string KoltseghelyKod { get; set; }        // A költséghely megjelenítése
        public string KoltseghelyNev { get; set; }
        public string Adoazonosito { get; set; }
        public decimal ElozoEvrol { get; set; }
        public decimal Alap { get; set; }
        public decimal GyermekUtan { get; set; }   // n-edik gyermek után járó
        public decimal Tanulmanyi { get; set; }
        public decimal Egyeb { get; set; }
        public decimal Idoaranyos { get; set; }
        public decimal Kivet { get; set; }
        public decimal PenzbenMegvaltott { get; set; }
        public decimal Maradek { get; set; }
        #endregion

        #region Konstruktort és utána következő metódusok

        /// <summary>
        /// UjLap only matters when Koltseghelyenkent is true; without per-cost-centre grouping the
        /// plain definition is used whatever UjLap holds.
        /// </summary>
        public SzabadsagOsszesitoRiport(bool Koltseghelyenkent, bool CsakAktivak, bool UjLap)
        {
            csakAktivak = CsakAktivak;
            if (Koltseghelyenkent)
            {
                if (UjLap)
                {
                    DefinicioNev = "SzabadsagOsszesitoReportKoltsUjLap.rdlc";
                }
                else
                {
                    DefinicioNev = "SzabadsagOsszesitoReportKolts.rdlc";
                }
            }
            else
            {
                DefinicioNev = "SzabadsagOsszesitoReport.rdlc";
            }

            // The ReportDataSource built in AdatForras takes this name, which must match the
            // dataset name inside the chosen RDLC for the report to bind its rows.
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Runs before any record is read, so the totals below are taken from the refreshed
            // tables.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            ReportDataSource rDS = new ReportDataSource();
               rDS.Name = AdatForrasNev;

               // Ordering uses only VEZNEV, so records sharing a surname keep no defined order
               // among themselves.
               var jogviszonyok1 = Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Alkalmazott, csakAktivak).OrderBy(jo => jo.SZEMELY.VEZNEV);
            List<object> JRiportTomb = new List<object>();
            foreach (var jogviszony1 in jogviszonyok1)
            {
                // Counts only absences on payroll entries flagged AKTUALIS whose type is
                // EvesRendes or EvesRendes + 32. A non-null KeziNapokSzama overrides NapokSzama
                // row by row.
                decimal ekJutott = jogviszony1.SZAMFEJT.Where(sz=>sz.AKTUALIS).SelectMany(sz => sz.SZTAVOL).Where(t => t.TAVOKAZ == (int)Tavollet.Tipus.EvesRendes || t.TAVOKAZ == ((int)Tavollet.Tipus.EvesRendes + 32)).Sum(t => t.KeziNapokSzama ?? t.NapokSzama);
                decimal penzbenMegvaltott = jogviszony1.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == Allando.NemRendszJelleg.SzabadsagMegv5).Sum(nr => nr.NAPOK) ?? 0;
                decimal maradek = jogviszony1.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == Allando.NemRendszJelleg.TulvettSzabadsag7).Sum(nr => nr.NAPOK) ?? 0;
                decimal idoaranyos = Segedeszkoz.IdoaranyosSzabadsag(jogviszony1, jogviszony1.ALAPSZAB, jogviszony1.SZABGYER, jogviszony1.SzabadsagEgyebAranyositando, jogviszony1.SZABELEV, jogviszony1.SZABEGY, jogviszony1.BELEPES, jogviszony1.KILEPES);

                // Member names match the properties declared above so the RDLC fields bind to
                // them. Example: Idoaranyos 20, Kivet 12, code-5 days 3, code-7 days 1 gives
                // PenzbenMegvaltott 3 - 1 = 2 and Maradek 20 - 12 - 3 + 1 = 6.
                JRiportTomb.Add(new
                {
                    SzemelyNev    = Segedeszkoz.TeljesNev(jogviszony1.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                    KoltseghelyKod = jogviszony1.KTGHELY1 != null ? jogviszony1.KTGHELY1.Kod : "",
                    KoltseghelyNev = jogviszony1.KTGHELY1 != null ? jogviszony1.KTGHELY1.KTGNEV : "üres",
                    Adoazonosito  = jogviszony1.SZEMELY.ADOAZON,
                    ElozoEvrol    = jogviszony1.SZABELEV ?? 0,
                    Alap          = jogviszony1.ALAPSZAB ?? 0,
                    GyermekUtan   = jogviszony1.SZABGYER ?? 0,
                    Tanulmanyi    = jogviszony1.SzabadsagEgyebAranyositando ?? 0,
                    Egyeb         = jogviszony1.SZABEGY ?? 0,
                    Idoaranyos    = idoaranyos,
                    Kivet         = ekJutott,
                    PenzbenMegvaltott = penzbenMegvaltott - maradek,
                    Maradek       = idoaranyos - ekJutott
                       - penzbenMegvaltott + maradek,
                });
            }
            rDS.Value = JRiportTomb;

            return new List<ReportDataSource>() { rDS };
        }

        #endregion
    }
    
}

/*
 * Prepares two data sources for the detail report of one deduction (JOGLEVON). The first is a
 * single header row under "DataSet"; the second is the item rows under "ReszletSor".
 * ReszletesAdatokEloallitasa walks the deduction's items in Sorszam order and writes each month's
 * paid amount into Ho01 to Ho12 by reflection. It also collects monthly commission into one
 * summary row, which is appended last only when any commission exists.
 */
using System.Collections.Generic;
using System.Linq;

using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public class LevonasReszletezesRiport : RiportAlap
    {
        private JOGLEVON levonas;

        public string Cegnev { get; set; }
        public string SzemelyNev { get; set; }
        public string VegrehajtoNeve { get; set; }
        public string HatarozatSzam { get; set; }
        public string HivatkozasiSzam { get; set; }
        public string Megjegyzes { get; set; }


        public LevonasReszletezesRiport(JOGLEVON Levonas)        
        {
            this.levonas = Levonas;
            this.DefinicioNev = "LevonasReszletezesReport.rdlc";
            this.AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            ReportDataSource REP = new ReportDataSource();
            REP.Name = AdatForrasNev;
            List<object> ADAT = new List<object>();
            var a = new { FOVALNEV = Adatbazis.DB.vallalat.VNEV
                          , ALKALMNEV = Segedeszkoz.TeljesNev(levonas.JOGVISZONY.SZEMELY, Segedeszkoz.NevTipus.Mostani)
                          , VEGREHAJTONEV = levonas.JutalekJogosult
                          , HATAROZATSZAM = levonas.LEVHAT
                          , HIVATKOZASISZAM = levonas.Megjegyzes 
                        };
            ADAT.Add(a);
            REP.Value = ADAT;


            ReportDataSource REPreszlet = new ReportDataSource();
            REPreszlet.Name = "ReszletSor";
            REPreszlet.Value = ReszletesAdatokEloallitasa();


            // The header source comes first; the detail source name must match "ReszletSor" as
            // used by the report definition.
            return new List<ReportDataSource>() { REP, REPreszlet };
        }

        public List<ReszletSor> ReszletesAdatokEloallitasa()
        {
            var ADAT = new List<ReszletSor>();
            // Held as object so that the ReszletSor struct stays boxed. Reflection SetValue then
            // changes this one box; with a ReszletSor-typed variable each call would change a
            // temporary copy, and the changes would be lost.
            object OsszJutalek = new ReszletSor()
            { Sorszam = ""
            , Megnevezes = "Behajtási jutalék"
            , JutalekAlapja = ""
            , Jogosult = levonas.JutalekJogosult
            , JogosultSzamlaszam = Segedeszkoz.BankszamlaszamFormazas(levonas.JutalekJogosultBankszamlaszam)
            };
            // The commission total starts from the previous years' commission of all items; an
            // empty or all-null sum becomes 0.
            decimal OsszesJutalek = levonas.JOGLevonasReszlet.Sum(r => r.ElozoEvekJutalekOsszeg) ?? 0;

            foreach (var R in levonas.JOGLevonasReszlet.OrderBy(r => r.Sorszam))
            {
                ReszletSor sor = new ReszletSor();
                // Sorszam 999 is shown blank; other numbers are formatted with toStringHu(3).
                sor.Sorszam = (R.Sorszam == 999 ? "" : R.Sorszam.toStringHu(3));
                sor.Megnevezes = R.Megnevezes;
                sor.JutalekAlapja = (R.BehajtasiJutalekAlapja ? "IGEN" : "NEM");
                sor.Jogosult = R.Jogosult;
                sor.JogosultSzamlaszam = Segedeszkoz.BankszamlaszamFormazas(R.Bankszamlaszam);
                // The amount to deduct includes what was paid in earlier years, and deducted
                // equals that minus arrears. For example, 120000 plus 30000 gives 150000; with
                // 50000 in arrears, 100000 counts as deducted.
                sor.OsszesLevonando = R.OsszesLevonandoOsszeg + (R.ElozoEvekKifizetettOsszeg ?? 0);
                sor.Hatralek = R.OsszesHatralek;
                sor.OsszesLevont = sor.OsszesLevonando - sor.Hatralek;
                sor.KellHaviReszletezes = R.CsakOlvashato ?? false;
                // Boxes a copy of sor so that the reflection writes below stick. That is why the
                // boxed o, not sor, is added to the list.
                object o = sor;
                for (int ho = 1; ho <= 12; ho++)
                {
                    // Builds the property name from the month, so ho 3 writes Ho03.
                    o.GetType().GetProperty("Ho" + ho.ToString("D2")).SetValue(o, R.KifizetettOsszeg(ho), null);
                    var j = R.Jutalek(ho);
                    // Only positive commission is counted. It goes both into the grand total and
                    // into the same month cell of the summary row.
                    if (j > 0)
                    {
                        OsszesJutalek += j;
                        decimal jo = (decimal)OsszJutalek.GetType().GetProperty("Ho" + ho.ToString("D2")).GetValue(OsszJutalek, null);
                            OsszJutalek.GetType().GetProperty("Ho" + ho.ToString("D2")).SetValue(OsszJutalek, j + jo, null);
                    }
                }
                ADAT.Add((ReszletSor)o);
            }
            // The summary row's OsszesLevont receives the grand total, which includes previous
            // years' commission.
            if (OsszesJutalek > 0)
            {
                OsszJutalek.GetType().GetProperty("OsszesLevont").SetValue(OsszJutalek, OsszesJutalek, null);
                ADAT.Add((ReszletSor)OsszJutalek);
            }
            return ADAT;
        }

        /// <summary>
        /// A struct, so copies are independent; any change through reflection must target a boxed
        /// instance.
        /// </summary>
        public struct ReszletSor
        {
            public string Sorszam { get; set; }
            public string JutalekAlapja { get; set; }
            public string Megnevezes { get; set; }
            public string Jogosult { get; set; }
            public string JogosultSzamlaszam { get; set; }
            public decimal OsszesLevonando { get; set; }
            public decimal OsszesLevont { get; set; }
            public decimal Hatralek { get; set; }
            public decimal Jutalek { get; set; }

            public decimal Ho01 { get; set; }
            public decimal Ho02 { get; set; }
            public decimal Ho03 { get; set; }
            public decimal Ho04 { get; set; }
            public decimal Ho05 { get; set; }
            public decimal Ho06 { get; set; }
            public decimal Ho07 { get; set; }
            public decimal Ho08 { get; set; }
            public decimal Ho09 { get; set; }
            public decimal Ho10 { get; set; }
            public decimal Ho11 { get; set; }
            public decimal Ho12 { get; set; }
            public bool KellHaviReszletezes { get; set; }
        }
    }
}

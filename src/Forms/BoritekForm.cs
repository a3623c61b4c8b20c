/*
 * Builds a pay envelope report for one person, inside the company report frame of ReportForm. The
 * month comes from Globalis.AktualisHonapInt when the form is constructed. BoritekRiport produces
 * one row for each valid settlement of the month across all of the person's employment
 * relationships. Each row carries the name, the address, the period (marked for mid-month
 * settlements), the relationship type, the payable amount and the payment day. When there are no
 * settlements, a single row with name, address and period still lets the envelope print.
 */
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    /// <summary>
    /// Bérboríték a személynek az aktuális hónapra: címzett, lakcím, időszak, és az aktuális hónap minden érvényes
    /// számfejtéséből a kifizetendő összeg (számfejtés nélkül üres összeggel); a vállalati keretben,
    /// a riportablak eszköztárával nyomtatható, menthető.
    /// </summary>
    public class BoritekForm : ReportForm
    {
        public BoritekForm(SZEMELY szemely) : base(new RiportKeretVallalati("BÉRBORÍTÉK"), new BoritekRiport(szemely, Globalis.AktualisHonapInt))
        {
        }

        /// <summary>A boríték sorai: a személy hónapbeli érvényes számfejtései.</summary>
        public class BoritekRiport : RiportAlap
        {
            private readonly SZEMELY szemely;
            private readonly int honap;

            public BoritekRiport(SZEMELY szemely, int honap)
            {
                this.szemely = szemely;
                this.honap = honap;
                DefinicioNev = "BoritekReport.rdlc";
                AdatForrasNev = "DataSet";
                // The file name is built by CegDatumosString from "boritek_" and the person's
                // current name, after CleanFileName has processed it.
                FileNev = Segedeszkoz.CegDatumosString("boritek_" + Segedeszkoz.CleanFileName(Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani)));
            }

            public override List<ReportDataSource> AdatForras()
            {
                Allando.FoglalkoztatasJellege jellegek = new Allando.FoglalkoztatasJellege();
                string nev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
                string cim = Segedeszkoz.TeljesCim(szemely);
                // The period is the processing year, ". ", and the month name in lower case.
                string idoszak = Globalis.szamfejtesiEv + ". " + Segedeszkoz.HonapNev(honap).ToLower();
                List<object> sorok = new List<object>();
                foreach (JOGVISZONY j in szemely.JOGVISZONY.ToList())
                {
                    // The same month is both the start and the end of the range, so only this
                    // month's settlements are returned, one row each.
                    foreach (SZAMFEJT sz in Adatbazis.DB.AktualisSzamfejtesekJogviszony(j.JOGAZON, honap, honap, true).ToList())
                    {
                        sorok.Add(new
                        {
                            Cimzett = nev, Cim = cim, Idoszak = idoszak + (sz.HOKOZI ? " (hóközi)" : ""),
                            Jogviszony = jellegek.KeresSzoveg(j.FoglalkozasJellege),
                            Kifizetendo = sz.KifizetedoOsszeg.toStringHu() + " Ft",
                            KifizetesNapja = sz.KifizetesNapjaString ?? ""
                        });
                    }
                }
                if (sorok.Count == 0)
                {
                    // The placeholder uses the same property names as the real rows, so the report
                    // definition binds it the same way.
                    sorok.Add(new { Cimzett = nev, Cim = cim, Idoszak = idoszak, Jogviszony = "", Kifizetendo = "", KifizetesNapja = "" });
                }
                return new List<ReportDataSource> { new ReportDataSource(AdatForrasNev, sorok) };
            }
        }
    }
}

/*
 * Builds the data for a report that lists employment relationships. The constructor sets the
 * report definition file, the data source name and a flag. AdatForras then calls
 * AlaptablakSzamfejtesekFrissitese(true) and collects the JOGVISZONY entries of every person,
 * sorted by VEZNEV. Unless the flag is set, it leaves out those whose FoglalkozasJellege is
 * EgyszerusitettFoglalkoztats6. Each relationship becomes one anonymous row with formatted
 * identity, address, dates and wage values, and all rows go into a single ReportDataSource.
 */
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public class SzemelyekRiport: RiportAlap
    {
        /// <summary>
        /// Chooses between the two queries in AdatForras: when true, no relationship is filtered
        /// out by its employment type.
        /// </summary>
        bool EgyszfoglIs;

        public string Azonosito { get; set; }
        public string SzemelyNev { get; set; }
        public string TAJ { get; set; }
        public string Adoazonosito { get; set; }
        public string Cim { get; set; }
        public string FoglJelleg { get; set; }
        public string Beleps { get; set; }
        public string Kilepes { get; set; }
        public decimal Haviber { get; set; }
        public decimal Oraber { get; set; }
        public SzemelyekRiport(bool egyszfoglIs)
        {
            DefinicioNev = "SzemelyekReport.rdlc";
            AdatForrasNev = "DataSet";
            EgyszfoglIs = egyszfoglIs;
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(true);
            ReportDataSource reportDataSource = new ReportDataSource();
            reportDataSource.Name = AdatForrasNev;
            Allando.FoglalkoztatasJellege fogljell = new Allando.FoglalkoztatasJellege();
            List<object> dok = new List<object>();
            List<JOGVISZONY> jogviszonyok;
            if (EgyszfoglIs)
                jogviszonyok = Adatbazis.DB.Szemelyek().SelectMany(sz => sz.JOGVISZONY).OrderBy(j => j.SZEMELY.VEZNEV).ToList();
            else
                jogviszonyok = Adatbazis.DB.Szemelyek().SelectMany(sz => sz.JOGVISZONY).Where(j => j.FoglalkozasJellege != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6).OrderBy(j => j.SZEMELY.VEZNEV).ToList();
            foreach (var joginfo in jogviszonyok)
            {
                // The row uses the same property names as the public properties above. Both wages
                // are read as of the end of the month in Globalis.AktualisHonapInt, and a null
                // wage is reported as 0.
                var row = new
                {
                    Azonosito = joginfo.SZEMELY.SZEMELYAZ.ToString(),
                    SzemelyNev = Segedeszkoz.TeljesNev(joginfo.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                    TAJ = Segedeszkoz.TAJFormazas(joginfo.SZEMELY.TAJ),
                    Adoazonosito = joginfo.SZEMELY.ADOAZON,
                    Cim = Segedeszkoz.TeljesCim(joginfo.SZEMELY),
                    FoglJelleg = fogljell.KeresSzoveg(joginfo.FoglalkozasJellege),
                    Beleps = joginfo.BELEPES.toStringSpecHu(false),
                    Kilepes = joginfo.KILEPES.toStringSpecHu(false),
                    Haviber = joginfo.HaviberIdopontban(Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)) ?? 0,
                    Oraber = joginfo.OraberIdopontban(Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)) ?? 0
                };
                dok.Add(row);
            }

            // The list holds one row per relationship; if there are none, it is empty and the data
            // source still comes back.
            reportDataSource.Value = dok;
            return new List<ReportDataSource> { reportDataSource };
        }
    }
}

using System.Collections.Generic;
using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    /// <summary>
    /// Az RDLC riportok alapja: a riport definíciója (DefinicioNev), az elsődleges adatforrás neve (AdatForrasNev),
    /// a mentéskor javasolt állománynév (FileNev), a riport paraméterei és az adatforrások (AdatForras()).
    /// </summary>
    public class RiportAlap
    {
        /// <summary>Az .rdlc definíció neve (pl. "SzemelyekReport.rdlc").</summary>
        public string DefinicioNev { get; set; }

        /// <summary>Az elsődleges adatforrás neve (rendszerint "DataSet").</summary>
        public string AdatForrasNev { get; set; }

        /// <summary>Mentéskor javasolt állománynév, kiterjesztés nélkül.</summary>
        public string FileNev { get; set; }

        /// <summary>A riport paraméterei, a hozzáadás sorrendjében; egy név egyszer szerepel.</summary>
        public List<ReportParameter> Parameterek { get; } = new List<ReportParameter>();

        /// <summary>Paraméter hozzáadása; az azonos nevű korábbi paraméter helyére kerül.</summary>
        public void ParameterHozzaad(ReportParameter parameter)
        {
            int index = Parameterek.FindIndex(p => p.Name == parameter.Name);
            if (index >= 0)
            {
                Parameterek[index] = parameter;
            }
            else
            {
                Parameterek.Add(parameter);
            }
        }

        /// <summary>A riport adatforrásai; az alap riportnak nincs adata.</summary>
        public virtual List<ReportDataSource> AdatForras()
        {
            return new List<ReportDataSource>();
        }

        /// <summary>Százalék szövegként: magyar számforma, adott tizedesjeggyel, "%" jellel (pl. 18,5%).</summary>
        public static string Sz(decimal szazalek, int tizedes)
        {
            return szazalek.toStringHu(0, tizedes) + "%";
        }
    }
}

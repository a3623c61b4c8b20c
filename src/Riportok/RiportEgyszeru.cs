/*
 * Wraps one ready-made collection as a report: the constructor stores the source name, definition
 * and rows, and AdatForras returns them as a single data source named by AdatForrasNev on every
 * call.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    /// <summary>
    /// Egyetlen kész adatforrásból álló riport: new RiportEgyszeru("DataSet", "AtutalasiMegbizasReport.rdlc", lista.AsQueryable()).
    /// </summary>
    public class RiportEgyszeru : RiportAlap
    {
        private readonly IEnumerable adatok;

        public RiportEgyszeru(string adatForrasNev, string definicioNev, IEnumerable adatok)
        {
            AdatForrasNev = adatForrasNev;
            DefinicioNev = definicioNev;
            this.adatok = adatok;
        }

        public override List<ReportDataSource> AdatForras()
        {
            return new List<ReportDataSource> { new ReportDataSource(AdatForrasNev, adatok) };
        }
    }
}

using System;
using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    /// <summary>
    /// Vállalati keret-riport: a fejléc (cím, a cég neve, címe, adószáma, a számfejtés dátuma, logó) egy al-riport köré,
    /// pl. new ReportForm(new RiportKeretVallalati("SZEMÉLYTÖRZS LISTA"), new SzemelyekRiport(...)).
    /// A hívó további paramétert is adhat hozzá (pl. "ExtraString").
    /// </summary>
    public class RiportKeretVallalati : RiportAlap
    {
        public string Cim { get; private set; }

        public RiportKeretVallalati(string cim)
        {
            Cim = cim;
            DefinicioNev = "RiportKeretVallalati.rdlc";
            AdatForrasNev = "DataSet";

            VALLAL vallalat = Adatbazis.DB.vallalat;
            ParameterHozzaad(new ReportParameter("Cim", cim));
            ParameterHozzaad(new ReportParameter("VallalatNev", vallalat?.VNEV ?? ""));
            ParameterHozzaad(new ReportParameter("VallalatCim", vallalat != null ? Segedeszkoz.TeljesCim(vallalat) : ""));
            ParameterHozzaad(new ReportParameter("VallalatAdoszam", vallalat != null ? Segedeszkoz.AdoszamFormazasa(vallalat.ADOSZAM) : ""));
            ParameterHozzaad(new ReportParameter("Datum", Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true)));
            ParameterHozzaad(new ReportParameter("KepFile", "file://" + Segedeszkoz.CegLogo()));
            FileNev = Segedeszkoz.CegDatumosString(Cim.ToLower().Replace(' ', '_'));
        }
    }
}

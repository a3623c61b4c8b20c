/*
 * Prepares the ÖSSZESÍTŐ KIMUTATÁS report. The constructor picks the report definition from the
 * month range; for a single month it also copies that month's column into Ho01 of every row. It
 * passes the company logo path as a report parameter. AdatForras then adds a one-row header with
 * company name, address, tax number, cost-centre label and date, and supplies the rows as the
 * "OsszesitoSor" source. The row list is held by reference, so the caller's list also carries the
 * rewritten Ho01 values.
 */
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;

namespace Ber
{
    public class OsszesitoKimutatasRiport : RiportAlap
    {
        private string _RiportNev;
        private string _Cegnev;
        private string _CegCim;
        private string _Adoszam;
        private string _Koltseghely;
        private string _EgyetlenHonap;
        private string _NapiDatum;


        public string RiportNev
        {
            get { return _RiportNev; }
            set { _RiportNev = value; }

        }


        public string Cegnev
        {
            get { return _Cegnev; }
            set { _Cegnev = value; }
        }

        public string CegCim
        {
            get { return _CegCim; }
            set { _CegCim = value; }
        }

        public string Adoszam
        {
            get { return _Adoszam; }
            set { _Adoszam = value; }
        }

        public string Koltseghely_
        {
            get { return _Koltseghely ; }
            set { _Koltseghely = value; }
        }

        public string EgyetlenHonap
        {
            get { return _EgyetlenHonap; }
            set { _EgyetlenHonap = value; }
        }
        
        public string NapiDatum
        {
            get { return _NapiDatum; }
            set { _NapiDatum = value; }
        }

        /// <summary>
        /// The constructor's rows and cost-centre name are kept here; the Koltseghely_ property has
        /// its own backing field and is not set from these.
        /// </summary>
        List<OsszesitoSor> OsszesitoSorok;
        string Koltseghely;

        /// <summary>
        /// Month values Ho01–Ho12 and the totals are pre-formatted text, so the report shows them
        /// as given.
        /// </summary>
        public struct OsszesitoSor
        {
            public string Megnevezes { get; set; }
            public Boolean Kozeprerendez { get; set; }

            public string Ho01 { get; set; }
            public string Ho02 { get; set; }
            public string Ho03 { get; set; }
            public string Ho04 { get; set; }
            public string Ho05 { get; set; }
            public string Ho06 { get; set; }
            public string Ho07 { get; set; }
            public string Ho08 { get; set; }
            public string Ho09 { get; set; }
            public string Ho10 { get; set; }
            public string Ho11 { get; set; }
            public string Ho12 { get; set; }
            public string Osszes { get; set; }
            public string Konyveles { get; set; }
            public Boolean Kiemelt { get; set; }
        }

        public OsszesitoKimutatasRiport(List<OsszesitoSor> osszesitoSorok, string koltseghely, int honapTol, int honapIg)
        {
            OsszesitoSorok = osszesitoSorok;
            Koltseghely = koltseghely;
            // Equal bounds choose the OsszesitoKimutatasAllo.rdlc layout and a month label, e.g. 5
            // gives "5.".
            if (honapTol == honapIg)
            {
                DefinicioNev = "OsszesitoKimutatasAllo.rdlc";
                EgyetlenHonap = honapTol.ToString() + ".";
                for (int i = 0; i < OsszesitoSorok.Count; i++)
                {
                    OsszesitoSor osz = OsszesitoSorok[i];
                    // Moves the chosen month into Ho01, e.g. honapTol 5 copies Ho05 over Ho01;
                    // month 1 already sits in Ho01, and values outside 2–12 leave Ho01 unchanged.
                    switch (honapTol)
                    {
                        case 2:
                            osz.Ho01 = OsszesitoSorok[i].Ho02;
                            break;
                        case 3:
                            osz.Ho01 = OsszesitoSorok[i].Ho03;
                            break;
                        case 4:
                            osz.Ho01 = OsszesitoSorok[i].Ho04;
                            break;
                        case 5:
                            osz.Ho01 = OsszesitoSorok[i].Ho05;
                            break;
                        case 6:
                            osz.Ho01 = OsszesitoSorok[i].Ho06;
                            break;
                        case 7:
                            osz.Ho01 = OsszesitoSorok[i].Ho07;
                            break;
                        case 8:
                            osz.Ho01 = OsszesitoSorok[i].Ho08;
                            break;
                        case 9:
                            osz.Ho01 = OsszesitoSorok[i].Ho09;
                            break;
                        case 10:
                            osz.Ho01 = OsszesitoSorok[i].Ho10;
                            break;
                        case 11:
                            osz.Ho01 = OsszesitoSorok[i].Ho11;
                            break;
                        case 12:
                            osz.Ho01 = OsszesitoSorok[i].Ho12;
                            break;
                    }
                    // Rows are structs, so the edited copy must be written back to the list.
                    OsszesitoSorok[i] = osz;
                }
            }
            else
            {
                DefinicioNev = "OsszesitoKimutatas.rdlc";
            }
           
            AdatForrasNev = "DataSet";

            ParameterHozzaad(new ReportParameter("KepFile", "file://" + Segedeszkoz.CegLogo()));
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese();

            ReportDataSource AdatForrasHozza = new ReportDataSource();
            AdatForrasHozza.Name = AdatForrasNev;
            List<object> aktAdatok = new List<object>();
            
            string hozzaadas = "Költséghely:" + Koltseghely;
            // The label reads "Költséghely:" plus the name, e.g. "Költséghely:A12", but "Cég
            // összesen" or an empty name is shown as it is.
            if (Koltseghely == "Cég összesen" || Koltseghely=="")
            {
                hozzaadas = Koltseghely;
            }
            var osszesito = new
            {
                RiportNev = "ÖSSZESÍTŐ KIMUTATÁS",
                Cegnev = Segedeszkoz.Right(Adatbazis.DB.vallalat.VAzon, 3) + " " + Adatbazis.DB.vallalat.VNEV,
                CegCim = Segedeszkoz.TeljesCim(Adatbazis.DB.vallalat),
                Adoszam = Segedeszkoz.AdoszamFormazasa(Adatbazis.DB.vallalat.ADOSZAM),
                Koltseghely_ = hozzaadas,
                EgyetlenHonap = EgyetlenHonap,
                NapiDatum = Globalis.AktualisSzamfejtesiDatum == DateTime.MinValue ? DateTime.Now.toStringSpecHu(): Globalis.AktualisSzamfejtesiDatum.toStringSpecHu()
            };

            aktAdatok.Add(osszesito);
            AdatForrasHozza.Value = aktAdatok;

            ReportDataSource hozza = new ReportDataSource();
            hozza.Name = "OsszesitoSor";
            hozza.Value = OsszesitoSorok;

            // Names must match the report's dataset names: the header under AdatForrasNev, then
            // the rows.
            List<ReportDataSource> visszaadando = new List<ReportDataSource>();
            visszaadando.Add(AdatForrasHozza);
            visszaadando.Add(hozza);

            return visszaadando;
        }

        /// <summary>
        /// Export row whose amount may be null, with separate Tartozik and Kovetel text.
        /// </summary>
        public struct OsszesitoExportSor
        {
            public string Megnevezes { get; set; }
            public decimal? Osszeg { get; set; }
            public string Tartozik { get; set; }
            public string Kovetel { get; set; }
        }
    }
}

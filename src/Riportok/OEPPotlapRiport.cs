/*
 * Supplies the OEPPotlapReport.rdlc report with two data sources. The first is a one-row header
 * holding the person's current name, formatted TAJ and the current payroll date, taken from the
 * JOGVISZONY with the stored id. The second is the NemRendsz rows given to the constructor, passed
 * on unchanged. AdatForras also sets VanNemRendszseres, so that flag is meaningful only after it
 * has run.
 */
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Ber
{
    public class OEPPotlapRiport : RiportAlap
    {
        private string _SzemelyNev;
        private string _TAJ;
        private string _datum;
        private bool _vanNemRendszseres= false;
        public string SzemelyNev
        {
            get { return _SzemelyNev; }
            set { _SzemelyNev = value; }
        }
        public string TAJ
        {
            get { return _TAJ; }
            set { _TAJ = value; }
        }
       
        
   
        public string Datum
        {
            get { return _datum; }
            set { _datum = value; }
        }

        /// <summary>
        /// Read-only; false until AdatForras runs, then true exactly when the row list has entries.
        /// </summary>
        public bool VanNemRendszseres
        {
            get { return _vanNemRendszseres; }
        }
        List<NemRendsz> _NemRendszJov;

        public List<NemRendsz> NemRendszJov
        {
            get { return _NemRendszJov; }
            set { _NemRendszJov = value; }
        }


        /// <summary>
        /// Row of the "NemRendsz" data source; this class only forwards these rows, so their values
        /// come from the caller.
        /// </summary>
        public struct NemRendsz
        {
            public string KifizetesDatum { get; set; }
            public string IdoszakKezdet { get; set; }

            public string IdoszakVeg { get; set; }

            public decimal Osszeg { get; set; }

            public string Jogcim { get; set; }
            public DateTime KifizetesDatumDatum { get; set; }
            public DateTime IdoszakKezdetDatum { get; set; }
            public DateTime IdoszakVegDatum { get; set; }

            public string OEPKod { get; set; }
        }

        private int JogAzon;
        public OEPPotlapRiport(int jogAzon, List<NemRendsz> nemRendszJov)
        {
            JogAzon = jogAzon;
            NemRendszJov=nemRendszJov;
            _vanNemRendszseres = false;
            DefinicioNev = "OEPPotlapReport.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {

            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese();

            ReportDataSource AdatForrasHozza = new ReportDataSource();
            AdatForrasHozza.Name = AdatForrasNev;
            // When no record matches, the header source gets an empty list and the rows are still
            // returned.
            JOGVISZONY jogviszony = Adatbazis.DB.Jogviszonyok(false,false).Where(j => j.JOGAZON == JogAzon).FirstOrDefault();
            
            List<object> Aktadatok = new List<object>();

            if (jogviszony != null)
            {
                var obpotlap = new
                {
                    SzemelyNev = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                    TAJ = Segedeszkoz.TAJFormazas(jogviszony.SZEMELY.TAJ),
                    Datum = Globalis.AktualisSzamfejtesiDatum.toStringSpecHu()
                };
                Aktadatok.Add(obpotlap);
            }
            AdatForrasHozza.Value = Aktadatok;

            ReportDataSource nemJobLett = new ReportDataSource();
            nemJobLett.Name = "NemRendsz";
            nemJobLett.Value = NemRendszJov;
            // Evaluated on each call, so the flag follows the list's current contents.
            if (NemRendszJov.Count > 0)
            { _vanNemRendszseres = true; } else { _vanNemRendszseres = false; }
            List<ReportDataSource> visszaadando = new List<ReportDataSource>();
            visszaadando.Add(AdatForrasHozza);
            visszaadando.Add(nemJobLett);

            return visszaadando;
        }

    }
}

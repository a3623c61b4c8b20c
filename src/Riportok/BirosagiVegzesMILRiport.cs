using System.Collections.Generic;
using System.Linq;
using static Ber.Adatbazis;
using Microsoft.Reporting.WinForms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Supplies the data for either the MIL sheet or the debt certificate report definition,
    /// depending on the constructor flag.
    /// </summary>
    public class BirosagiVegzesMILRiport : RiportAlap
    {
        /// <summary>
        /// A dolgozó jogId-je
        /// </summary>
        private int JogAzon;

        /// <summary>
        /// A bírósági határozatok
        /// </summary>
        private List<Hatarozat> Hatarozatok;

        /// <summary>
        /// A foglalkoztatott bérét terhelő tartozások darabszáma
        /// </summary>
        private int HatarozatDarabszam;

        /// <summary>
        /// A MIL riport alcíme megjelenik-e
        /// </summary>
        private bool AlcimMegjelenik;
        
        /// <summary>
        /// A MIL riport alcíme
        /// </summary>
        public string Alcim { get; set; }

        /// <summary>
        /// a hivatkozásban szerplő cég neve
        /// </summary>
        public string Cegnev { get; set; }

        /// <summary>
        /// a hivatkozásban szereplő cég címe
        /// </summary>
        public string CegCim { get; set; }

        /// <summary>
        /// a hivatkozásban szereplő cég adószáma
        /// </summary>
        public string CegAdoszam { get; set; }

        /// <summary>
        /// a munkavállaló neve
        /// </summary>
        public string SzemelyNev { get; set; }

        /// <summary>
        /// a munkavállaló születési neve
        /// </summary>
        public string SzuletesiNev { get; set; }

        /// <summary>
        /// a munkavállaló TAJ száma
        /// </summary>
        public string TAJ { get; set; }

        /// <summary>
        /// a munkavállaló címe
        /// </summary>
        public string SzemelyCim { get; set; }

        /// <summary>
        /// a munkavállaló anyja neve
        /// </summary>
        public string AnyjaNeve { get; set; }

        /// <summary>
        /// a munkavállaló adóazonosítója
        /// </summary>
        public string Adozaonosito { get; set; }

        /// <summary>
        /// a munkavállaló születési helye
        /// </summary>
        public string SzuletesiHely { get; set; }

        /// <summary>
        /// a munkavállaló születési ideje
        /// </summary>
        public string SzuletesiDatum { get; set; }

        /// <summary>
        /// a jogviszony időtartama
        /// </summary>
        public string JoviszonyIdotartam { get; set; }

        /// <summary>
        /// a tartozások összesítése
        /// </summary>
        public string TartozasokSzoveg { get; set; }

        /// <summary>
        /// a betegszabadság napjainak száma
        /// </summary>
        public string BetegszabNap { get; set; }

        public string Varos_Datum { get; set; }

        /// <summary>
        /// hatarozatDarabszam is printed as given. It is not derived from hataroztok.
        /// </summary>
        public BirosagiVegzesMILRiport(int jogAzon, List<Hatarozat> hataroztok, bool MILlap, int hatarozatDarabszam, bool alcimMegjelenik)
        {
            this.JogAzon = jogAzon;
            this.Hatarozatok = hataroztok;
            this.HatarozatDarabszam = hatarozatDarabszam;
            this.AlcimMegjelenik = alcimMegjelenik;
            // The file name selects the report layout. Both layouts read the same data sources.
            this.DefinicioNev = (MILlap) ? "MILReport.rdlc" : "TartozasIgazolasReport.rdlc";
            this.AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            DB.AlaptablakSzamfejtesekFrissitese(false);
            ReportDataSource Ad_altalanos = new ReportDataSource();
            Ad_altalanos.Name = AdatForrasNev;

            JOGVISZONY Sz = DB.Jogviszonyok(false, false).FirstOrDefault(j => j.JOGAZON == JogAzon);
            string alcim = ""; if (AlcimMegjelenik) { alcim = "(Adatlap a bírósági végzéssel meghatározott tartási kötelezettségekről)"; }
            string tartozasok;
            // The choice between the two texts depends on whether Hatarozatok is empty. The
            // printed count, however, is HatarozatDarabszam.
            if (Hatarozatok.Count == 0) { tartozasok = "A foglalkoztatott béréből jogerős határozat vagy jogszabály alapján levonandó tartozás nincs."; }
            else { tartozasok = "A foglalkoztatott bérét terhelő tartozások: " + HatarozatDarabszam.toStringOsszeg() + " db"; }
            // Sick days come only from current, non-interim settlements, with the manual count
            // replacing the computed one. If the jogviszony is not found, the null propagates and
            // the value falls back to 0.
            string betegszab = (Sz?.SZAMFEJT.Where(sz => sz.AKTUALIS && !sz.HOKOZI).SelectMany(s => s.SZTAVOL).Where(ek => ek.TAVOKAZ == 16).Sum(ek => (decimal?)(ek.KeziNapokSzama ?? ek.NapokSzama)) ?? 0).toStringHu(0, 0, false);

            List<object> list = new List<object>();
            // The general row is added only when the jogviszony exists. Otherwise the dataset is
            // empty, while the decisions are still supplied.
            if (Sz != null) list.Add(new { Alcim = alcim, Cegnev = DB.vallalat.VNEV, CegCim = Segedeszkoz.TeljesCim(DB.vallalat), CegAdoszam = Segedeszkoz.AdoszamFormazasa(DB.vallalat.ADOSZAM), SzemelyNev = Segedeszkoz.TeljesNev(Sz.SZEMELY, Segedeszkoz.NevTipus.Mostani), SzuletesiNev = Segedeszkoz.TeljesNev(Sz.SZEMELY, Segedeszkoz.NevTipus.Szuletesi), SzemelyCim = Segedeszkoz.TeljesCim(Sz.SZEMELY), Adozaonosito = Sz.SZEMELY.ADOAZON, TAJ = Segedeszkoz.TAJFormazas(Sz.SZEMELY.TAJ), AnyjaNeve = Segedeszkoz.TeljesNev(Sz.SZEMELY, Segedeszkoz.NevTipus.Anyja), SzuletesiHely = Sz.SZEMELY.SZULHELY, SzuletesiDatum = Sz.SZEMELY.SZULIDO.toStringSpecHu(true), JoviszonyIdotartam = Sz.BELEPES.toStringSpecHu(false) + "-tól  " + Sz.KILEPES.toStringSpecHu(false) + "-ig", BetegszabNap = betegszab, TartozasokSzoveg = tartozasok, Varos_Datum = Sz.SZEMELY.VALLAL.HELYSEG + ", " + Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true) });
            Ad_altalanos.Value = list;             

            ReportDataSource Ad_hatarozat = new ReportDataSource();
            // This name must match the dataset name in the report definition, or the table gets no
            // data.
            Ad_hatarozat.Name = "Hatarozat";
            Ad_hatarozat.Value = Hatarozatok;

            return new List<ReportDataSource>() { Ad_altalanos, Ad_hatarozat };
        }

        /// <summary>
        /// The report binds to these property names.
        /// </summary>
        public struct Hatarozat
        {
            public string HatarozatSzam { get; set; }

            public string Szoveg { get; set; }
        }
    }
}

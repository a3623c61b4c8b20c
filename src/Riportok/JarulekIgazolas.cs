/*
 * Builds the data source for a contribution certificate report, one row per employment record
 * (JOGVISZONY). The constructor fixes which records are included and how they are ordered.
 * AdatForras refreshes the settlement tables, queries the records, and totals each record's
 * current, non-interim SZAMFEJT rows. Each total can be topped up with carried-over amounts stored
 * on the record, then formatted as text and paired with flags that tell the report which boxes to
 * hide. The rows are returned as a single ReportDataSource named by AdatForrasNev.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;

using static Ber.Adatbazis;
using static Ber.Szamfejtes;
using ClassExtensions;
using static Ber.Segedeszkoz;

namespace Ber
{
    public class JarulekIgazolas : RiportAlap
    {
        /// <summary>
        /// Used to select records only when KodLista is null.
        /// </summary>
        private Tipus Tipus;
        /// <summary>
        /// Identifiers of the records to include. When null, selection falls back to Tipus, and an
        /// empty list yields no rows because Contains is false for every record.
        /// </summary>
        private List<int> KodLista;
        /// <summary>
        /// When true, rows are grouped by cost centre code before being sorted by family name.
        /// </summary>
        private bool Koltseghelyenkent;

        /// <summary>
        /// These properties share their names with the fields of each anonymous row built in
        /// AdatForras.
        /// </summary>
        public string Cegnev { get; set; }
        public string CegCim { get; set; }
        public string CegAdoszam { get; set; }
        public string IdoszakTol { get; set; }
        public string IdoszakIg { get; set; }
        public string SzemelyNev { get; set; }
        public string KoltseghelyKod { get; set; }
        public string KoltseghelyNev { get; set; }
        public string TAJ { get; set; }
        public string Cim { get; set; }
        public string SzuletesiNev { get; set; }
        public string AnyjaNeve { get; set; }
        public string SzuletesiHely { get; set; }
        public string SzuletesiDatum { get; set; }
        public string Beleps { get; set; }
        public string Kilepes { get; set; }
        public string NyugAlap { get; set; }
        public string CsKedvNyugJar { get; set; }
        public string NyugJar { get; set; }
        public string EgbiztAlap { get; set; }
        public string TermEgbiztJar { get; set; }
        public string CsKEdvTermEgbiztJar { get; set; }
        public string PenzEgbiztJar { get; set; }
        public string CsKEdvPenzEgbiztJar { get; set; }
        public string MunkaeroPiaciJar { get; set; }
        public string TbJarAlap { get; set; }
        public string CsKedvTbJar { get; set; }
        public string TbJArOsszeg { get; set; }
        public string FoglFizEgbiztMunkaAlap { get; set; }
        public string FoglFizEgbiztMunkaJar { get; set; }
        public string FoglEUSzolgJar { get; set; }
        public string FoglEUSzolgJarKedv { get; set; }
        public string SzochjMaganszemelyAlap { get; set; }
        public string SzochjMaganszemelyOsszeg { get; set; }

        public string CegTbJAlap { get; set; }
        public string CegTbJOsszeg { get; set; }
        /// <summary>
        /// Set when both company-borne Tb totals are zero. Those amounts are subtracted from
        /// TbJarAlap and TbJArOsszeg and shown only in this box.
        /// </summary>
        public bool Box_CegTb_Elrejt { get; set; }
        
        public string Datum { get; set; }
        /// <summary>
        /// Set when the EU service contribution and its allowance both total zero, with a null sum
        /// read as zero.
        /// </summary>
        public bool Box_VI_Elrejt { get; set; }
        /// <summary>
        /// Set when the SzochjMaganszemelyAlap total is zero. The field is summed as decimal? so
        /// that a null total becomes zero.
        /// </summary>
        public bool Box_VII_Elrejt { get; set; }
        /// <summary>
        /// Set only when no settlement is flagged RegiTbjSzerint, the pension and health insurance
        /// bases together sum to zero, and no carried-over data is to be certified.
        /// </summary>
        public bool Box_RegiTbj_Elrejt { get; set; }

        /// <summary>
        /// Tipus defaults to Vallalkozo and is ignored whenever kodLista is non-null. The data set
        /// name given here becomes the ReportDataSource name, which the report definition binds to.
        /// </summary>
        public JarulekIgazolas(List<int> kodLista, Tipus tipus = Tipus.Vallalkozo, bool koltseghelyenkent = false)
        {
            Tipus = tipus;
            KodLista = kodLista;
            Koltseghelyenkent = koltseghelyenkent;
            DefinicioNev = "JarulekIgazolas.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Runs before any query, so the totals below are read after the settlement tables are
            // refreshed.
            DB.AlaptablakSzamfejtesekFrissitese();
            var reportDataSource = new ReportDataSource();
            reportDataSource.Name = AdatForrasNev;

            IQueryable<JOGVISZONY> jogviszonyok;
            // A null list selects by Tipus. Otherwise records come from DB.Jogviszonyok(false,
            // false) and are filtered to the given identifiers.
            if (KodLista == null)
                jogviszonyok = DB.Jogviszonyok(Tipus, false);
            else
                jogviszonyok = DB.Jogviszonyok(false, false).Where(j => KodLista.Contains(j.JOGAZON));

            // Records without a cost centre sort under the empty string, so they come before
            // records that have one.
            if (Koltseghelyenkent)
                jogviszonyok = jogviszonyok.OrderBy(j => j.KTGHELY1 == null ? "" : j.KTGHELY1.Kod);

            var datas = new List<object>();
            // The cast to IOrderedQueryable is valid only because the branch above already applied
            // OrderBy, so family name becomes a secondary key there. Without cost centre grouping,
            // family name is the only sort key.
            foreach (JOGVISZONY j in (Koltseghelyenkent ? ((IOrderedQueryable<JOGVISZONY>)jogviszonyok).ThenBy(j => j.SZEMELY.VEZNEV) : jogviszonyok.OrderBy(j => j.SZEMELY.VEZNEV)))
            {
                // Pumps pending Windows messages between records so the user interface keeps
                // responding during a long loop.
                System.Windows.Forms.Application.DoEvents();

                // Only settlements with AKTUALIS true and HOKOZI false count. ToList loads them
                // once, so the many Sum calls below run in memory instead of as separate queries.
                var szf = DB.DbForintBer.SZAMFEJT.
                    Where(sz => sz.JOGAZON == j.JOGAZON && sz.AKTUALIS == true && sz.HOKOZI == false).ToList();

                // Each amount is the sum over szf plus, when HozottJarulekAdatokIgazolasra is set,
                // the matching carried-over field, with null counted as zero. For example, 300000
                // from settlements plus 200000 carried over gives 500000 before toStringHu
                // formatting. A missing entry date is replaced by HonapEleje(1, null) and a
                // missing exit date by TavoliJovo before they are combined with the period bounds.
                // The FoglFizEgbiztMunka fields are always zero.
                var data = new
                {
                    Cegnev = DB.vallalat.VNEV,
                    CegCim = DB.vallalat.TeljesCim(),
                    CegAdoszam = DB.vallalat.ADOSZAM.AdoszamFormazasa(),
                    IdoszakTol = Kesobbi(j.BELEPES ?? HonapEleje(1, null), HonapEleje(1, null)).toStringSpecHu(),
                    IdoszakIg = Korabbi(j.KILEPES ?? TavoliJovo, HonapVege(12, null)).toStringSpecHu(),
                    SzemelyNev = j.SZEMELY.TeljesNev(),
                    KoltseghelyKod = j.KTGHELY1 != null ? j.KTGHELY1.Kod : "",
                    KoltseghelyNev = j.KTGHELY1 != null ? j.KTGHELY1.KTGNEV : "",
                    TAJ = j.SZEMELY.TAJ.TAJFormazas(),
                    Cim = j.SZEMELY.TeljesCim(),
                    SzuletesiNev = j.SZEMELY.TeljesNev(Segedeszkoz.NevTipus.Szuletesi),
                    AnyjaNeve = j.SZEMELY.TeljesNev(Segedeszkoz.NevTipus.Anyja),
                    SzuletesiHely = j.SZEMELY.SZULHELY,
                    SzuletesiDatum = j.SZEMELY.SZULIDO.toStringSpecHu(true),
                    Beleps = j.BELEPES.toStringSpecHu(true),
                    Kilepes = j.KILEPES.toStringSpecHu(true),
                    NyugAlap = (szf.Sum(sz => sz.NyugdijJarulekAlap) + (j.HozottJarulekAdatokIgazolasra ? j.HozottElozoNyugdijJarulekAlap ?? 0 : 0)).toStringHu(10, 0, true),
                    CsKedvNyugJar = (szf.Sum(sz => sz.CsaladiKedvNyugdijjarOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottNyugdijJarulekKedv ?? 0 : 0)).toStringHu(10, 0, true),
                    NyugJar = (szf.Sum(sz => sz.NyugdijjJarulekOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottNyugdijJarulekLevont ?? 0 : 0)).toStringHu(10, 0, true),
                    EgbiztAlap = (szf.Sum(sz => sz.TermEgeszsegBiztJarulekAlap) + (j.HozottJarulekAdatokIgazolasra ? j.HozottElozoEgbiztJarulekAlap ?? 0 : 0)).toStringHu(10, 0, true),
                    TermEgbiztJar = (szf.Sum(sz => sz.CsaladiKedvTermbenijarOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottTermEgbiztJarulekKedv ?? 0 : 0)).toStringHu(10, 0, true),
                    CsKEdvTermEgbiztJar = (szf.Sum(sz => sz.TermEgeszsegBiztJarulekOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottTermEgbiztJarulekLevont ?? 0 : 0)).toStringHu(10, 0, true),
                    PenzEgbiztJar = (szf.Sum(sz => sz.CsaladiKedvPenzbenijarOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottPenzbEgbiztJarulekKedv ?? 0 : 0)).toStringHu(10, 0, true),
                    CsKEdvPenzEgbiztJar = (szf.Sum(sz => sz.PenzbeliEgeszsegBiztJarulekOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottPenzbEgbiztJarulekLevont ?? 0 : 0)).toStringHu(10, 0, true),
                    MunkaeroPiaciJar = (szf.Sum(sz => sz.MunkaeroPiaciJarulekOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottMunkaPiaciJarLevont ?? 0 : 0)).toStringHu(10, 0, true),
                    TbJarAlap = (szf.Sum(sz => sz.TbJarulekAlap - sz.CegetTerheloTbJarulekAlap) + (j.HozottJarulekAdatokIgazolasra ? j.HozottTbJarulekAlap ?? 0 : 0)).toStringHu(10, 0, true),
                    CsKedvTbJar = (szf.Sum(sz => sz.CsaladiKedvTbJarulekOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottTbJarulekKedv ?? 0 : 0)).toStringHu(10, 0, true),
                    TbJArOsszeg = (szf.Sum(sz => sz.TbJarulekOsszeg - sz.CegetTerheloTbJarulekOsszeg) + (j.HozottJarulekAdatokIgazolasra ? j.HozottTbJarulekLevont ?? 0 : 0)).toStringHu(10, 0, true),
                    
                    CegTbJAlap = szf.Sum(sz => sz.CegetTerheloTbJarulekAlap).toStringHu(10, 0, true),
                    CegTbJOsszeg = szf.Sum(sz => sz.CegetTerheloTbJarulekOsszeg).toStringHu(10, 0, true),
                    Box_CegTb_Elrejt = szf.Sum(sz => sz.CegetTerheloTbJarulekAlap) == 0 && szf.Sum(sz => sz.CegetTerheloTbJarulekOsszeg) == 0,

                    FoglFizEgbiztMunkaAlap = 0m.toStringHu(10, 0, true),
                    FoglFizEgbiztMunkaJar = 0m.toStringHu(10, 0, true),
                    FoglEUSzolgJar = (szf.Sum(sz => sz.EUSzolgaltatasiJarulekOsszeg) ?? 0).toStringHu(10, 0, true),
                    FoglEUSzolgJarKedv = (szf.Sum(sz => sz.EUSzolgaltatasiJarulekKedvezmeny) ?? 0).toStringHu(10, 0, true),

                    Box_VI_Elrejt =
                        (szf.Sum(sz => sz.EUSzolgaltatasiJarulekOsszeg) ?? 0) == 0 &&
                        (szf.Sum(sz => sz.EUSzolgaltatasiJarulekKedvezmeny) ?? 0) == 0,

                    SzochjMaganszemelyAlap = (szf.Sum(sz => (decimal?)sz.SzochjMaganszemelyAlap) ?? 0).toStringHu(10, 0, true),
                    SzochjMaganszemelyOsszeg = szf.Sum(sz => sz.SzochjMaganszemelyOsszeg).toStringHu(10, 0, true),

                    Box_VII_Elrejt =
                        (szf.Sum(sz => (decimal?)sz.SzochjMaganszemelyAlap) ?? 0) == 0,

                    Box_RegiTbj_Elrejt = !szf.Any(sz => sz.RegiTbjSzerint) &&
                    szf.Sum(sz => sz.NyugdijJarulekAlap + sz.TermEgeszsegBiztJarulekAlap) == 0 &&
                        !j.HozottJarulekAdatokIgazolasra,

                    Datum = Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true),
                };

                // Rows are stored as plain objects, and the report reads their fields by property
                // name.
                datas.Add(data);
            }
            // An empty selection still returns one data source, holding an empty list.
            reportDataSource.Value = datas;
            return new List<ReportDataSource>() { reportDataSource };
        }
    }
}

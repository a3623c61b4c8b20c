/*
 * Builds the data for an allowance report over a month range. It first refreshes the payroll base
 * tables, then reads the payroll rows for the range and drops one employment kind. Each remaining
 * row becomes a KIVAKedvElemek, with the allowance name and amount chosen by
 * KIVAKedvSzamfejtesbol. The rows are then grouped per person and allowance type, with the amounts
 * summed into anonymous objects. The constructor must set the month range before AdatForras runs,
 * because both the refresh and the query read it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;


namespace Ber
{
    public class KIVAKedvRiport : RiportAlap
    {
        /// <summary>
        /// First and last month of the reported range, used as short values in the payroll query.
        /// </summary>
        private int HonapTol;
        private int HonapIg;
        
        public KIVAKedvRiport(int honapTol, int honapIg)
        {
            HonapTol = honapTol;
            HonapIg = honapIg;
            DefinicioNev = "KIVAKedvRiport.rdlc";
            AdatForrasNev = "DataSet";
            // Months are zero-padded, and the second month is appended only for a real range: 3 to
            // 5 gives "KIVA_kedvezmenyek_03_05", while 3 to 3 gives "KIVA_kedvezmenyek_03".
            FileNev = "KIVA_kedvezmenyek_" + honapTol.ToString("D2") + (honapTol != honapIg ? "_" + honapIg.ToString("D2") : "");
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Passes whether a single month was requested. The refresh has to come before the
            // query so that it reads updated tables.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(HonapTol == HonapIg);
            ReportDataSource REP = new ReportDataSource();
            REP.Name = AdatForrasNev;
            var ADAT = new List<KIVAKedvElemek>();
            // Ordering by surname carries into the grouped output, because LINQ to Objects GroupBy
            // keeps groups in the order their keys first appear.
            foreach (SZAMFEJT SZsor in Adatbazis.DB.AktualisSzamfejtesek((short)HonapTol, (short)HonapIg, false, false).OrderBy(sz => sz.NevVezeteknev))
            {
                // Rows of this employment kind are left out of the report entirely.
                if (SZsor.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6) continue;
            
                // A missing allowance base counts as zero, so rows without an allowance keep their
                // whole base as unaffected.
                decimal EgyebKedvezmenyAlap = SZsor.KIVAKedvAlap ?? 0; 
                string KedvezmenyNev;
                decimal KedvezmenyOsszeg;
                KIVAKedvSzamfejtesbol(SZsor, out KedvezmenyNev, out KedvezmenyOsszeg);

                // Szazalek is 10% of the base, and the unaffected part is the base minus the
                // allowance base. For example, a base of 250000 with an allowance base of 100000
                // gives 25000 and 150000.
                var ADATsor = new KIVAKedvElemek()
                              {   JOGAZON = SZsor.JOGAZON
                                , SzemelyNev = Segedeszkoz.TeljesNev(SZsor)
                                , KoltseghelyKod = ""
                                , KoltseghelyNev = ""
                                , Adoazonosito = SZsor.Adoazonosito
                                , Adoalap = SZsor.KIVAAlap ?? 0
                                , Szazalek = (SZsor.KIVAAlap ?? 0) * 10 / 100
                                , KedvNemErintettAlap = (SZsor.KIVAAlap ?? 0) - EgyebKedvezmenyAlap
                                , KedvTipusa = KedvezmenyNev
                                , KedvAdoAlap = EgyebKedvezmenyAlap
                                , KedvOsszege = KedvezmenyOsszeg
                                , FizetendoAdo = SZsor.KIVAAdoOsszeg ?? 0
                                };

                ADAT.Add(ADATsor);
            }
        
            // JOGAZON is part of the key although it is not output, so one person with two
            // employments stays as two rows. Several payroll rows of the same employment and
            // allowance type collapse into one row with summed amounts. The property names are
            // what the report definition reads.
            var source = ADAT.GroupBy(g => new { g.JOGAZON, g.SzemelyNev, g.Adoazonosito, g.KedvTipusa },
                (key, group) => new
                {
                      FIRMA = key.SzemelyNev
                    , TELEP = ""
                    , KOLTSEGHELY = ""
                    , SZMSZAM = key.Adoazonosito
                    , ADOALAP = group.Sum(g => g.Adoalap)
                    , SZAZALEK = group.Sum(g => g.Szazalek)
                    , EGYEBKED = group.Sum(g => g.KedvNemErintettAlap)
                    , KEDVTIPUSA = key.KedvTipusa
                    , KEDVADOALAP = group.Sum(g => g.KedvAdoAlap)
                    , KEDVOSSZEGE = group.Sum(g => g.KedvOsszege)
                    , FIZETENDO = group.Sum(g => g.FizetendoAdo)
                });
        

            REP.Value = source;

            return new List<ReportDataSource>() { REP };
        }


        /// <summary>
        /// The checks run in a fixed order and each match overwrites the earlier ones, so the last
        /// non-null group wins. A row with both a research and a changed-work-capacity amount
        /// reports only the latter name and amount. When nothing matches, the name is empty and the
        /// amount is zero.
        /// </summary>
        private void KIVAKedvSzamfejtesbol(SZAMFEJT sz, out string KedvezmenyNev, out decimal KedvezmenyOsszeg)
        {
            KedvezmenyNev = "";
            KedvezmenyOsszeg = 0;
            // Either of the two year amounts is enough to select this type, and a missing one
            // counts as zero in the sum.
            if (sz.KIVAGyedetKoveto3GY2EvKedvOsszeg != null || sz.KIVAGyedetKoveto3GY3EvKedvOsszeg != null)
            {
                KedvezmenyNev = "Anyasági ell. (min.3 gyer.)";
                KedvezmenyOsszeg = (sz.KIVAGyedetKoveto3GY2EvKedvOsszeg ?? 0) + (sz.KIVAGyedetKoveto3GY3EvKedvOsszeg ?? 0);
            }
            if (sz.KIVAKutatokUtaniKedvOsszeg != null)
            {
                KedvezmenyNev = "Kutatók fogl.";
                KedvezmenyOsszeg = (sz.KIVAKutatokUtaniKedvOsszeg ?? 0);
            }
            if (sz.KIVAMunkaeroPiacraKedv1Osszeg != null || sz.KIVAMunkaeroPiacraKedv2Osszeg != null)
            {
                KedvezmenyNev = "Munkaerő-piacra lépők";
                KedvezmenyOsszeg = (sz.KIVAMunkaeroPiacraKedv1Osszeg ?? 0) + (sz.KIVAMunkaeroPiacraKedv2Osszeg ?? 0);
            }
            if (sz.KIVAMunkaeroPiacra3Gyer1KedvOsszeg != null || sz.KIVAMunkaeroPiacra3Gyer2KedvOsszeg != null)
            {
                KedvezmenyNev = "Munkaerő-p. lépők, 3 v. több";
                KedvezmenyOsszeg = (sz.KIVAMunkaeroPiacra3Gyer1KedvOsszeg ?? 0) + (sz.KIVAMunkaeroPiacra3Gyer2KedvOsszeg ?? 0);
            }
            if (sz.KIVASzakkepzNemIgenyloMunkKedvOsszeg != null)
            {
                KedvezmenyNev = "Szakképz. nem ig.,mg-i";
                KedvezmenyOsszeg = (sz.KIVASzakkepzNemIgenyloMunkKedvOsszeg ?? 0);
            }
            if (sz.KIVADoktorjeloltUtaniKedvOsszeg != null)
            {
                KedvezmenyNev = "Doktorjel.fogl.";
                KedvezmenyOsszeg = (sz.KIVADoktorjeloltUtaniKedvOsszeg ?? 0);
            }
            if (sz.KIVAMegvaltozottMunkakepessegKedvOsszeg != null)
            {
                KedvezmenyNev = "Megváltozott munkaképességű";
                KedvezmenyOsszeg = (sz.KIVAMegvaltozottMunkakepessegKedvOsszeg ?? 0);
            }
        }

        /// <summary>
        /// One flat row per payroll record, made before grouping; the cost-center fields are always
        /// set empty.
        /// </summary>
        public class KIVAKedvElemek
        {
              public int JOGAZON { get; set; }
              public string SzemelyNev { get; set; }
              public string KoltseghelyKod { get; set; }
              public string KoltseghelyNev { get; set; }
              public string Adoazonosito { get; set; }
              public decimal Adoalap { get; set; }
              public decimal Szazalek { get; set; }
              public decimal KedvNemErintettAlap { get; set; }
              public string KedvTipusa { get; set; }
              public decimal KedvAdoAlap { get; set; }
              public decimal KedvOsszege { get; set; }
              public decimal FizetendoAdo { get; set; }
        }        
    }
}

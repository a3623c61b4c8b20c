/*
 * Supplies the data source for an RDLC report of social contribution tax allowances over a month
 * range. AdatForras refreshes the base tables, walks the current payroll records ordered by
 * surname and skips simplified employment. For each remaining record it builds one
 * SzochoAdoKEdvElemek with the tax base, the tax at the period rate, the bases with and without an
 * allowance, and the allowance chosen by SzochoKedvSzamfejtesbol. These are grouped by employment
 * id, name, tax id and allowance type, then summed into anonymous rows bound under AdatForrasNev.
 */
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    public class SzochoAdoKedvRiport : RiportAlap
    {
        private int HonapTol;
        private int HonapIg;

        public SzochoAdoKedvRiport(int honapTol, int honapIg)
        {
            HonapTol = honapTol;
            HonapIg = honapIg;

            DefinicioNev = "SzochoAdoKedvRiport.rdlc";
            AdatForrasNev = "DataSet";

            // Months are two digits and the end month is added only when it differs: 3 to 3 gives
            // szocho_kedvezmenyek_03, 1 to 6 gives szocho_kedvezmenyek_01_06.
            FileNev = "szocho_kedvezmenyek_" + honapTol.ToString("D2")+ (honapTol != honapIg ? "_" + honapIg.ToString("D2") : "");
        }


        public override List<ReportDataSource> AdatForras()
        {
            // The argument is true only when the range is a single month.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(HonapTol == HonapIg);


            var adatok = new ReportDataSource();
            adatok.Name = AdatForrasNev;


            var GrupeltAdatok = new List<SzochoAdoKEdvElemek>();

            foreach (SZAMFEJT szamfejtes in Adatbazis.DB.AktualisSzamfejtesek((short)HonapTol, (short)HonapIg).OrderBy(sz => sz.NevVezeteknev))
            {
                if (szamfejtes.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                    continue;

                string KedvezmenyNev = "";
                decimal KedvezmenyOsszeg = 0;

                // The base affected by an allowance is the sum of the two nullable allowance
                // bases, with null taken as 0.
                decimal SZochotKedvezmenyesito = (szamfejtes.SzochoKedv000SzazAlap ?? 0) + (szamfejtes.SzochoKedv050SzazAlap ?? 0);

                SzochoKedvSzamfejtesbol(szamfejtes, out KedvezmenyNev, out KedvezmenyOsszeg);


                SzochoAdoKedvRiport.SzochoAdoKEdvElemek SZochoAdoKEdvElemek = new SzochoAdoKedvRiport.SzochoAdoKEdvElemek();
                SZochoAdoKEdvElemek.JOGAZON = szamfejtes.JOGAZON;
                SZochoAdoKEdvElemek.SzemelyNev =  Segedeszkoz.TeljesNev(szamfejtes);
                SZochoAdoKEdvElemek.KoltseghelyKod = szamfejtes.KTGHELY == null ? "" : szamfejtes.KTGHELY.Kod; 
                SZochoAdoKEdvElemek.KoltseghelyNev = szamfejtes.KTGHELY == null ? "" : szamfejtes.KTGHELY.KTGNEV;
                SZochoAdoKEdvElemek.Adoazonosito = szamfejtes.Adoazonosito;
                SZochoAdoKEdvElemek.Adoalap = szamfejtes.SzocHoAdoAlap + szamfejtes.SzochjMunkaltatoSzakmunkasTanuloAlap;
                // Tax on the full base at the rate for the record's period: a base of 200000 and a
                // rate of 13 give 26000.
                SZochoAdoKEdvElemek.SzazalekSZ1 = (szamfejtes.SzocHoAdoAlap + szamfejtes.SzochjMunkaltatoSzakmunkasTanuloAlap) * Allando.SzocialHozzajarulasiAdoSzazalekH(szamfejtes.IDOSZAK) / 100;

                if (szamfejtes.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && szamfejtes.SzakmTanJarulekFizMod != Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
                    SZochoAdoKEdvElemek.SzazalekSZ1 = (szamfejtes.SzocHoAdoAlap + szamfejtes.SzochjMunkaltatoSzakmunkasTanuloAlap) * Allando.SzocialHozzajarulasiAdoSzazalekH(szamfejtes.IDOSZAK) / 100;
                
                // The part of the base no allowance touches: a total of 300000 with 100000
                // affected gives 200000.
                SZochoAdoKEdvElemek.KedvNemErintettAlap = szamfejtes.SzocHoAdoAlap + szamfejtes.SzochjMunkaltatoSzakmunkasTanuloAlap - SZochotKedvezmenyesito;
                SZochoAdoKEdvElemek.KedvTipusa = KedvezmenyNev;
                SZochoAdoKEdvElemek.KedvAdoAlap = SZochotKedvezmenyesito;
                SZochoAdoKEdvElemek.KedvOsszege = KedvezmenyOsszeg;
                SZochoAdoKEdvElemek.FizetendoAdo = szamfejtes.SzocHoOsszeg + szamfejtes.SzochjMunkaltatoSzakmunkasTanuloOsszeg;

                GrupeltAdatok.Add(SZochoAdoKEdvElemek);
            }


            // Cost centre fields are not in the key and come out empty. A person whose records
            // carry different allowance types gets one row per type.
            var GrupeltAdatok2 = GrupeltAdatok.GroupBy(g => new { g.JOGAZON, g.SzemelyNev, g.Adoazonosito, g.KedvTipusa },
                (key, group) => new
                {
                    NEVVEZETEKNEV = key.SzemelyNev,
                    KOLTSEGHELYKOD = "",
                    KOLTSEGHELYNEV = "",
                    ADOAZONOSITO = key.Adoazonosito,
                    ADOALAP = group.Sum(g => g.Adoalap),
                    SZJASZ1ALATT = group.Sum(g => g.SzazalekSZ1),
                    SZOCHJALAPNEM = group.Sum(g => g.KedvNemErintettAlap),
                    SZOCHOKEDVEZMENYNEV = key.KedvTipusa,
                    SZOCHOADOKEDVEZMENY = group.Sum(g => g.KedvAdoAlap),
                    SZOCHOKEDVEZMENYOSSZEG = group.Sum(g => g.KedvOsszege),
                    SZOCHJMUNKALTORFETANDO = group.Sum(g => g.FizetendoAdo),
                });

            adatok.Value = GrupeltAdatok2;

            return new List<ReportDataSource> { adatok };
        }


        /// <summary>
        /// Checks the allowance fields in a fixed order, and each non-null one overwrites the
        /// earlier result, so the last one found wins. If all are null the name is empty and the
        /// amount 0.
        /// </summary>
        private void SzochoKedvSzamfejtesbol(SZAMFEJT sz, out string KedvezmenyNev, out decimal KedvezmenyOsszeg)
        {
            KedvezmenyNev = "";
            KedvezmenyOsszeg = 0;

            if( sz.SzakkepzNemIgenyloMunkKedvOsszeg != null)
            {
                KedvezmenyNev = "Szakképz. nem ig.,mg-i";
                KedvezmenyOsszeg = sz.SzakkepzNemIgenyloMunkKedvOsszeg ?? 0;
            }
            if (sz.GyedetKoveto3GYKedvOsszeg != null)
            {
                KedvezmenyNev = "Anyasági ell. (min.3 gyer.)";
                KedvezmenyOsszeg = sz.GyedetKoveto3GYKedvOsszeg ?? 0;
            }
            if (sz.KutatokUtaniKedvOsszeg != null)
            {
                KedvezmenyNev = "Kutatók fogl.";
                KedvezmenyOsszeg = sz.KutatokUtaniKedvOsszeg ?? 0;
            }
            if (sz.DoktorjeloltUtaniKedvOsszeg != null)
            {
                KedvezmenyNev = "Doktorjel.fogl.";
                KedvezmenyOsszeg = sz.DoktorjeloltUtaniKedvOsszeg ?? 0;
            }
            if (sz.MegvaltozottMunkakepessegKedvOsszeg != null)
            {
                KedvezmenyNev = "Megváltozott munkaképességű";
                KedvezmenyOsszeg = sz.MegvaltozottMunkakepessegKedvOsszeg ?? 0;
            }
            if (sz.SzochoKedv_KozfoglalkoztatasiKedvOsszeg != null)
            {
                KedvezmenyNev = "Közfoglalkoztatatás";
                KedvezmenyOsszeg = sz.SzochoKedv_KozfoglalkoztatasiKedvOsszeg ?? 0;
            }
            if (sz.MunkaeroPiacraKedvOsszeg != null)
            {
                KedvezmenyNev = "Munkaerő-p. lépők";
                KedvezmenyOsszeg = sz.MunkaeroPiacraKedvOsszeg ?? 0;
            }
            if (sz.MunkaeroPiacra3GyerKedvOsszeg != null)
            {
                KedvezmenyNev = "Munkaerő-p. lépők, 3 v. több";
                KedvezmenyOsszeg = sz.MunkaeroPiacra3GyerKedvOsszeg ?? 0;
            }
            if (sz.VedettKoruKedvOsszeg != null)
            {
                KedvezmenyNev = "Védett korban elbocs. közt.";
                KedvezmenyOsszeg = sz.VedettKoruKedvOsszeg ?? 0;
            }
        }

        /// <summary>
        /// One row per payroll record, before grouping; the grouping in AdatForras sums its decimal
        /// fields.
        /// </summary>
        public class SzochoAdoKEdvElemek
        {
            public int JOGAZON { get; set; }
            public string SzemelyNev { get; set; }
            public string KoltseghelyKod { get; set; }
            public string KoltseghelyNev { get; set; }
            public string Adoazonosito { get; set; }
            public decimal Adoalap { get; set; }
            public decimal SzazalekSZ1 { get; set; }
            public decimal KedvNemErintettAlap { get; set; }
            public string KedvTipusa { get; set; }
            public decimal KedvAdoAlap { get; set; }
            public decimal KedvOsszege { get; set; }
            public decimal FizetendoAdo { get; set; }
        }



    }

}

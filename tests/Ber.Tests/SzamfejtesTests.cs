using System;
using System.IO;
using System.Linq;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    public class SzamfejtesTests
    {
        // új adatbázis a példacéggel, egy alkalmazott jogviszonnyal, ahogy a törzsadat-képernyők felveszik
        private static JOGVISZONY UjAlkalmazott(decimal haviber, DateTime szuletes)
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = szuletes, ADOAZON = "8412345678", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = haviber, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            return jogviszony;
        }

        // új számfejtés a hónapra, ahogy a számfejtő képernyők indítják, kiszámolva és mentve
        private static SZAMFEJT Szamfejtes(JOGVISZONY jogviszony, short honap)
        {
            SZAMFEJT uj = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(uj);
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(uj, honap);
            Assert.True(szamfejtes.Szamol());
            Adatbazis.DB.SaveDB();
            return uj;
        }

        [Fact]
        public void TeljesHonapHaviberrel()
        {
            SZAMFEJT sz = Szamfejtes(UjAlkalmazott(400000, new DateTime(1980, 5, 5)), 3);
            Assert.Equal(400000, sz.OsszesBer);
            Assert.Equal(74000, sz.TbJarulekOsszeg);      // 18,5 %
            Assert.Equal(60000, sz.SZJAMerteke);          // 15 %
            Assert.Equal(266000, sz.KifizetedoOsszeg);
            Assert.Equal(52000, sz.SzocHoOsszeg);         // 13 %
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    public class AdatbazisTests
    {
        [Fact]
        public void UjAdatbazisbanElmentettSzamfejtesKapcsolataivalEgyuttVisszajon()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            Assert.Equal(Adatbazis.DB.PeldaCegVAzon, Globalis.AktualisVAzon);
            Assert.Equal("Példa Kft.", Adatbazis.DB.vallalat.VNEV);

            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna" };
            JOGVISZONY jogviszony = new JOGVISZONY();
            SZAMFEJT szamfejtes = new SZAMFEJT { IDOSZAK = 3, AKTUALIS = true, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            jogviszony.SZAMFEJT.Add(szamfejtes);
            Adatbazis.DB.SaveDB();

            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            SZAMFEJT visszaolvasott = Adatbazis.DB.AktualisSzamfejtesekSzemely(szemely.SZEMELYAZ, 1, 12).Single();
            Assert.True(szemely.SZEMELYAZ > 0);
            Assert.Equal("Kiss", visszaolvasott.JOGVISZONY.SZEMELY.VEZNEV);
            Assert.Same(Adatbazis.DB.vallalat, visszaolvasott.JOGVISZONY.SZEMELY.VALLAL);
            Assert.Empty(Adatbazis.DB.AktualisSzamfejtesek(4, 12));
        }
    }
}

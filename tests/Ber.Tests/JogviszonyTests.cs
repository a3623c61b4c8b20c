/*
 * Checks employment helpers: the monthly wage from the wage history at a given day, pro-rated sick
 * leave for an employment that starts mid-year, and counting of dependants in a month by dependant
 * type.
 */
using System;
using Ber;
using Xunit;

namespace Ber.Tests
{
    public class JogviszonyTests
    {
        [Fact]
        public void BerTortenetBetegszabadsagEsEltartottakHonapra()
        {
            JOGVISZONY j = new JOGVISZONY { HAVIBER = 400000, BELEPES = new DateTime(2022, 7, 1), FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2 };
            j.EHAVIBER.Add(new EHAVIBER { DATUM = new DateTime(2022, 8, 31), EBER = 350000 });
            // A history entry applies up to and including its DATUM; from the next day HAVIBER
            // applies.
            Assert.Equal(350000, j.HaviberIdopontban(new DateTime(2022, 8, 31)));
            Assert.Equal(400000, j.HaviberIdopontban(new DateTime(2022, 9, 1)));

            // július 1-jétől 184 nap: 15 * 184 / 365 = 7,56 -> 8 nap
            Assert.Equal(8, j.OsszesAranyositottBetegszabadsag());

            j.JOGEltartott.Add(new JOGEltartott { Honap = 9, Tipus = Allando.EltartottTipus.Kedvezmenyezett1 });
            j.JOGEltartott.Add(new JOGEltartott { Honap = 9, Tipus = Allando.EltartottTipus.Felvaltva3 });
            j.JOGEltartott.Add(new JOGEltartott { Honap = 9, Tipus = Allando.EltartottTipus.NemSzamit0 });
            Assert.Equal(2, j.EltartottakSzamaH(9));
            // The alternating type counts as half in the allowance count (1 + 0.5 = 1.5), while
            // NemSzamit0 counts in neither count.
            Assert.Equal(1.5m, j.KedvezEltartottakSzamaH(9));
            Assert.Equal(0, j.EltartottakSzamaH(10));
        }
    }
}

/*
 * Checks the identifier validators and the base leave calculation of Segedeszkoz with fixed
 * inputs. Each identifier that must pass is paired with one that differs in a single digit and
 * must fail.
 */
using Ber;
using Xunit;

namespace Ber.Tests
{
    public class SegedeszkozTests
    {
        [Fact]
        public void AzonositokEllenorzese()
        {
            Assert.True(Segedeszkoz.AdoszamEllenorzes("15789934244"));
            Assert.False(Segedeszkoz.AdoszamEllenorzes("15789935244"));
            Assert.True(Segedeszkoz.TajSzamEllenorzes("123456788"));
            Assert.False(Segedeszkoz.TajSzamEllenorzes("123456789"));
            Assert.True(Segedeszkoz.BankszamlaEllenorzes("1003200006056322"));
            Assert.False(Segedeszkoz.BankszamlaEllenorzes("1003200006056323"));
            // With only the string argument an empty input passes; passing false as the second
            // argument makes the same empty input fail.
            Assert.True(Segedeszkoz.AdoszamEllenorzes(""));
            Assert.False(Segedeszkoz.AdoszamEllenorzes("", false));
        }

        // az alapszabadság: alkalmazottnak az életkora szerint (42 évesen 28 nap), bedolgozónak életkortól függetlenül 20 nap
        [Fact]
        public void SzabadsagAlapja()
        {
            Assert.Equal(28, Segedeszkoz.SzabadsagSzamitas(new System.DateTime(1980, 5, 5), Allando.FoglalkoztatasJellege.Alkalmazott2, false));
            Assert.Equal(20, Segedeszkoz.SzabadsagSzamitas(new System.DateTime(1980, 5, 5), Allando.FoglalkoztatasJellege.Bedolgozo7, false));
        }
    }
}

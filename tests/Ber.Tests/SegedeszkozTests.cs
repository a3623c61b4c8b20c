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
            // Differs from the valid number in one digit only.
            Assert.False(Segedeszkoz.AdoszamEllenorzes("15789935244"));
            Assert.True(Segedeszkoz.TajSzamEllenorzes("123456788"));
            Assert.False(Segedeszkoz.TajSzamEllenorzes("123456789"));
            Assert.True(Segedeszkoz.BankszamlaEllenorzes("1003200006056322"));
            Assert.False(Segedeszkoz.BankszamlaEllenorzes("1003200006056323"));
            // An empty tax number passes by default and is rejected when the second argument is
            // false.
            Assert.True(Segedeszkoz.AdoszamEllenorzes(""));
            Assert.False(Segedeszkoz.AdoszamEllenorzes("", false));
        }
    }
}

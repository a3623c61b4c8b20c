using System.Linq;
using System.Windows.Forms;
using Ber;
using Xunit;

namespace Ber.Tests
{
    public class FoFormTests
    {
        [Fact]
        public void IndulaskorAFoAblakbanMenuAllapotsorEsProgressBarVan()
        {
            using (var foForm = new FoForm())
            {
                Assert.NotNull(foForm.MainMenuStrip);
                Assert.Contains(foForm.MainMenuStrip, foForm.Controls.Cast<Control>());
                Assert.Same(foForm.statusStrip, foForm.progressBar.Owner);
                foForm.InfoSav = "Mentés...";
                Assert.Equal("Mentés...", foForm.InfoSav);
            }
        }
    }
}

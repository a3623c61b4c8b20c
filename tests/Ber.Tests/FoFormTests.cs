/*
 * Checks that a newly opened database shows the main window with a menu, and that the progress bar
 * sits in the status strip. The first combo box in the tool strips starts on the first company,
 * and choosing the third entry of the second combo sets the global current month to 3 and updates
 * the info text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    public class FoFormTests
    {
        [Fact]
        public void FoAblakMenuvelAllapotsorralCegEsHonapValasztassal()
        {
            // Each run gets its own GUID-named folder under the temp path, so it never opens data
            // left by another run.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            using (var foForm = new FoForm())
            {
                Assert.NotNull(foForm.MainMenuStrip);
                Assert.Same(foForm.statusStrip, foForm.progressBar.Owner);
                ToolStripComboBox[] valasztok = foForm.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripComboBox>()).ToArray();
                Assert.Equal("0000 - Példa Kft.", valasztok[0].SelectedItem);

                // Index 2 is the third entry, which the asserts below expect to become month 3.
                valasztok[1].SelectedIndex = 2;
                Assert.Equal(3, Globalis.AktualisHonapInt);
                Assert.Equal("Példa Kft. - 2022. március", foForm.InfoSav);
            }
        }
    }
}

/*
 * Drives NyomtatvanyokForm on a fresh database. The first test calculates a single employee's
 * month, lets the form produce the default 08 return, and checks the saved file's folder, name and
 * sheet ids along with the message grid. The second opens the TB payer settlement window and
 * checks which buttons it shows. Both set the company id and month before opening the database,
 * and both create Program.foForm before the form and dispose it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    // A Nyomtatványok képernyő: a 08 bevallás a hónapra a cég személyeivel, az ÁNYK import mappába (2022. március, példacég).
    public class NyomtatvanyokFormTests
    {
        [Fact]
        public void Havi08BevallasAzImportMappaba()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            // The import folder lies inside the test's own data folder and is created up front,
            // because the return is expected to be saved there.
            Settings.Default.ImportSavePath = Path.Combine(Settings.Default.AdatKonyvtar, "import");
            Directory.CreateDirectory(Settings.Default.ImportSavePath);
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();

            // egy alkalmazott 400 000 Ft havibérrel, a márciusi számfejtésével
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345678", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = 400000, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            // The SZAMFEJT takes the relation's JOGAZON after the save above.
            SZAMFEJT sz = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(sz);
            Assert.True(new SzamfejtesAlkalmazott(sz, 3).Szamol());
            Adatbazis.DB.SaveDB();

            // The form is created only after the calculation is saved and the main form is in
            // place.
            Program.foForm = new FoForm();
            using (NyomtatvanyokForm form = new NyomtatvanyokForm())
            {
                form.Show();
                // alapból: a 08, a március, a cég minden személye kijelölve, normál bevallás
                NyomtatvanyAlap n = form.NyomtatvanyKeszites();

                Assert.Empty(n.HibaLista);
                Assert.Equal(Settings.Default.ImportSavePath, Path.GetDirectoryName(form.ElmentettFile));
                // The name is the form code 2208, month 03, 000 and the cleaned company name,
                // giving for example 2208_03_000_<name>.xml.
                Assert.Equal("2208_03_000_" + Segedeszkoz.CleanFileName(Adatbazis.DB.vallalat.VNEV) + ".xml", Path.GetFileName(form.ElmentettFile));
                XNamespace abev = "http://www.apeh.hu/abev/nyomtatvanyok/2005/01";
                XDocument xml = XDocument.Load(form.ElmentettFile);
                // The sheets appear in document order: the A sheet first, then one M sheet for the
                // single person.
                Assert.Equal(new[] { "2208A", "2208M" }, xml.Descendants(abev + "nyomtatvanyazonosito").Select(e => e.Value).ToArray());
                // az ÁNYK panel a generátor hibáit és figyelmeztetéseit mutatja
                DataGridView uzenetek = (DataGridView)form.Controls.Find("anykControl", true).Single().Controls.Find("GridView", false).Single();
                Assert.Equal(n.FigyelmeztetsLista.Count, uzenetek.Rows.Count);
                // The main form's progress bar is hidden again once generation ends.
                Assert.False(Program.foForm.progressBar.Visible);
            }
            Program.foForm.Dispose();
            Program.foForm = null;
        }

        [Fact]
        public void TBKifizetohelyiElszamolasVTSoftExportNelkul()
        {
            // No person or calculation is added; only an open database is set up.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            Program.foForm = new FoForm();
            using (NyomtatvanyokForm form = new NyomtatvanyokForm())
            {
                form.Show();
                // a megjelenéskor feldobott figyelmeztetést bezárja
                Timer figyelo = new Timer { Interval = 100 };
                // Each tick closes one modal window while the click handlers run and DoEvents
                // pumps the queue. The settlement window is still found in OpenForms afterwards,
                // so it was not opened as modal.
                figyelo.Tick += (s, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal)?.Close();
                figyelo.Start();
                ((Button)form.Controls.Find("tbKifizetohelyButton", true).Single()).PerformClick();
                Application.DoEvents();
                figyelo.Stop();

                // The settlement window must be open exactly once after the click.
                TBKifizetohelyiElszamolasForm tbk = Application.OpenForms.OfType<TBKifizetohelyiElszamolasForm>().Single();
                // a VT Soft export csak a felsorolt adószámú licenctulajdonosoknak látszik
                Assert.True(tbk.Controls.Find("NyomtatasButton", true).Single().Visible);
                // With the sample company's tax number, only printing is offered.
                Assert.False(tbk.Controls.Find("VTSoftExportButton", true).Single().Visible);
                tbk.Close();
            }
            Program.foForm.Dispose();
            Program.foForm = null;
        }
    }
}

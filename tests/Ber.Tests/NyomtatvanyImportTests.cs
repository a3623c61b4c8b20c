/*
 * Opens a saved 08 return in NyomtatvanyImportForm, takes one chosen person over into a new
 * company, and checks the created records field by field; it also checks that a file without an A
 * sheet is refused. Uzenetek runs an action while a WinForms timer records and closes the modal
 * windows that appear, so message boxes can be asserted on without blocking the test. Bevallas08
 * builds the file from the sample month of Nyomtatvany08Tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    // Cég átvétele 2208-as bevallásból a NyomtatvanyImportForm-mal.
    public class NyomtatvanyImportTests
    {
        /// <summary>
        /// Searches the whole control tree by name. Single throws unless exactly one control has
        /// that name, and the cast throws if the control is of another type.
        /// </summary>
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        // lefuttatja a műveletet; a közben feldobott üzenetablakok szövegét adja vissza (és bezárja őket)
        private static List<string> Uzenetek(Action muvelet)
        {
            List<string> uzenetek = new List<string>();
            // This is the WinForms timer, so Tick only runs while the UI thread pumps messages, as
            // it does inside a modal dialog opened by muvelet. Each tick closes at most one modal
            // form.
            Timer figyelo = new Timer { Interval = 100 };
            figyelo.Tick += (s, e) =>
            {
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (ablak == null) return;
                // For the message box form, the text is read by reflection from its private
                // msgbox_text field; any other modal window falls back to its caption.
                FieldInfo szoveg = ablak.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                uzenetek.Add(szoveg != null ? (string)szoveg.GetValue(ablak) : ablak.Text);
                ablak.Close();
            };
            figyelo.Start();
            muvelet();
            // Message boxes shown after muvelet returns are not captured.
            figyelo.Stop();
            return uzenetek;
        }

        // a 08-as bevallás (Nyomtatvany08Tests: a példacég kiszámolt márciusa, két személy) állománya
        private static string Bevallas08()
        {
            Nyomtatvany08Tests.KiszamoltHonap();
            // Program.foForm is left set here, and the import form and later steps run with it in
            // place.
            Program.foForm = new FoForm();
            Nyomtatvany08 bevallas = new Nyomtatvany08(Adatbazis.DB.vallalat.SZEMELY.ToList(), new DateTime(2022, 3, 1), new DateTime(2022, 3, 31), NyomtatvanyAlap.BevallasTipus.normal);
            Assert.Equal(0, bevallas.Letrehoz());
            string fileNev = Path.Combine(Settings.Default.AdatKonyvtar, "2208.xml");
            bevallas.LemezreMent(fileNev);
            return fileNev;
        }

        [Fact]
        public void KivalasztottSzemelyAtveteleUjCegbe()
        {
            string fileNev = Bevallas08();

            using (NyomtatvanyImportForm form = new NyomtatvanyImportForm())
            {
                form.Show();
                // Opening a valid file must raise no message box at all.
                Assert.Empty(Uzenetek(() => form.Megnyitas(fileNev)));
                DataGridView szemelyek = Mezo<DataGridView>(form, "szemelyekGrid");
                // Column 1 holds the full name and column 0 the selection checkbox. Unticking one
                // row leaves only the other person to be taken over.
                Assert.Equal(new[] { "Kiss Anna", "Nagy Anna" }, szemelyek.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).OrderBy(n => n));
                szemelyek.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "Nagy Anna").Cells[0].Value = false;
                // The new company id is typed as 12 and is read back below as 0012, padded to four
                // characters.
                Mezo<TextBox>(form, "vazonTextBox").Text = "12";
                Assert.Empty(Uzenetek(() => Mezo<Button>(form, "atvetelButton").PerformClick()));
            }

            // The context is re-created before reading back, so the checks see what the import
            // saved.
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            VALLAL ceg = Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == "0012");
            // The new company copies the name of company 0000 and gets as many calendar rows as
            // that company has.
            Assert.Equal(Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == "0000").VNEV, ceg.VNEV);
            Assert.Equal(Adatbazis.DB.DbForintBer.NAPTAR.Count(n => n.VAzon == "0000"), ceg.NAPTAR.Count);
            SZEMELY szemely = ceg.SZEMELY.Single();
            // The person and relation fields must come back exactly as
            // Nyomtatvany08Tests.Jogviszony created them before they went through the return file.
            Assert.Equal(new object[] { "8412345678", "Kiss", "Anna", "123456788", new DateTime(1980, 5, 5) },
                new object[] { szemely.ADOAZON, szemely.VEZNEV, szemely.UTONEV, szemely.TAJ, szemely.SZULIDO });
            JOGVISZONY jogviszony = szemely.JOGVISZONY.Single();
            Assert.Equal(new DateTime(2021, 1, 1), jogviszony.BELEPES);
            Assert.Equal(400000m, jogviszony.HAVIBER);
            Assert.Equal(Allando.FoglalkoztatasJellege.Alkalmazott2, jogviszony.FoglalkozasJellege);
            Assert.Equal("20", jogviszony.ALKMINAZON);
            Assert.Equal(40m, jogviszony.HETIMIDO);
        }

        [Fact]
        public void AsLapNelkuliAllomanyNemNyithatoMeg()
        {
            // Opens an empty database in a fresh folder without any calculation, then writes by
            // hand a file with one M sheet and no A sheet.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            string fileNev = Path.Combine(Settings.Default.AdatKonyvtar, "2208.xml");
            File.WriteAllText(fileNev, "<?xml version=\"1.0\" encoding=\"utf-8\"?><nyomtatvanyok xmlns=\"" + nyomtatvanyok.Nevter + "\"><nyomtatvany>"
                + "<nyomtatvanyinformacio><nyomtatvanyazonosito>2208M</nyomtatvanyazonosito><nyomtatvanyverzio>12.0</nyomtatvanyverzio></nyomtatvanyinformacio>"
                + "<mezok><mezo eazon=\"szemely_adoazon_jel\">8412345678</mezo></mezok></nyomtatvany></nyomtatvanyok>");

            using (NyomtatvanyImportForm form = new NyomtatvanyImportForm())
            {
                form.Show();
                List<string> uzenetek = Uzenetek(() => form.Megnyitas(fileNev));
                // Exactly one message box appears. The grid stays empty and the take-over button
                // stays disabled.
                Assert.Contains("Az állomány nem tartalmaz A-s lapot!", Assert.Single(uzenetek));
                Assert.Equal(0, Mezo<DataGridView>(form, "szemelyekGrid").Rows.Count);
                Assert.False(Mezo<Button>(form, "atvetelButton").Enabled);
            }
        }
    }
}

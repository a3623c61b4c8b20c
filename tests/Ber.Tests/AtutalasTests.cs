/*
 * Exercises bank transfer orders for the sample company: a single transfer entered on the form,
 * saved, reloaded and deleted; switching between saved transfers with unsaved edits; and a CSV
 * file for a group transfer. Form tests click buttons inside Uzenetek, which records and answers
 * the message boxes raised meanwhile. They read the saved rows through a separate context, so only
 * data written to the database file counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ber;
using Ber.CustomControls;
using Ber.Properties;
using Xunit;
using static Ber.CustomControls.AtutalasiMegbizasControl;

namespace Ber.Tests
{
    // Átutalási megbízások (2022. március, példacég): egyedi utalás a nyomtatványon át, csoportos utalás CSV-be.
    public class AtutalasTests
    {
        /// <summary>
        /// Searches all nested controls by name, and Single fails the test unless there is exactly
        /// one match.
        /// </summary>
        private static T Mezo<T>(Control szulo, string nev) where T : Control
        {
            return (T)szulo.Controls.Find(nev, true).Single();
        }

        // végrehajtja a műveletet; a közben feldobott üzenetablakok szövegét gyűjti és a valasz szerint zárja be őket
        private static List<string> Uzenetek(Action muvelet, DialogResult valasz = DialogResult.Yes)
        {
            // Returns an empty list when no message box appears during the action.
            List<string> uzenetek = new List<string>();
            Timer figyelo = new Timer { Interval = 100 };
            // Timer ticks arrive while a modal message box runs its own message loop, so they can
            // inspect the box even though the action has not returned.
            figyelo.Tick += (s, e) =>
            {
                // A modal form carrying a private msgbox_text field is treated as a message box;
                // other modal forms are ignored.
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null);
                if (ablak == null) return;
                uzenetek.Add((string)ablak.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ablak));
                // Setting DialogResult on a modal form closes it, and the chosen answer is what
                // the code under test receives.
                ablak.DialogResult = valasz;
            };
            figyelo.Start();
            muvelet();
            // Processes pending messages once more after the action returns, before the timer is
            // stopped.
            Application.DoEvents();
            figyelo.Stop();
            return uzenetek;
        }

        private static List<string> Gomb(Control szulo, string nev)
        {
            return Uzenetek(() => Mezo<Button>(szulo, nev).PerformClick());
        }

        private static void UjAdatbazis()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
        }

        // az adatbázis állományában (egy másik contexten át) az egyedi utalások
        private static List<Atutalas> EgyediUtalasokAzAllomanyban()
        {
            DBForintBerEntities masik = null;
            // A second context built on the same file path sees only rows already written, not
            // entities pending in the main context; it is disposed once the rows are read.
            Adatbazis.AdatbazisContextFelepiteseEF(ref masik, Globalis.kozoasApplikaciosAdatok.SQLCEDBEleresiUt);
            string egyedi = Allando.BankszamlaTipus.EgyediE;
            List<Atutalas> sorok = masik.Atutalas.Where(a => a.Tipus == egyedi).ToList();
            masik.Dispose();
            return sorok;
        }

        [Fact]
        public void EgyediUtalasMentesUtanUjraBetoltveTorolheto()
        {
            UjAdatbazis();
            using (AtutalasiMegbizasForm form = new AtutalasiMegbizasForm())
            {
                form.Show();
                AtutalasiMegbizasControl nyomtatvany = Mezo<AtutalasiMegbizasControl>(form, "atutalasiMegbizasControl");
                Mezo<MaskedTextBox>(nyomtatvany, "KevNevMTextBox").Text = "KISS ANNA";
                Mezo<MaskedTextBox>(nyomtatvany, "OsszegMTextBox").Text = "150000";
                Mezo<MaskedTextBox>(nyomtatvany, "KedvBSZ1MTextBox").Text = "11773012";
                Mezo<MaskedTextBox>(nyomtatvany, "KedvBSZ2MTextBox").Text = "99999999";
                Mezo<MaskedTextBox>(nyomtatvany, "Kozlemeny1MTBox").Text = "ELOLEG";

                Assert.Empty(Gomb(nyomtatvany, "MentesButton"));
                Atutalas sor = EgyediUtalasokAzAllomanyban().Single();
                Assert.Equal("KISS ANNA", sor.AdonemMegnevezes.Trim());
                Assert.Equal(150000, sor.Osszeg);
                // The two account-number parts typed separately are stored concatenated, without a
                // separator.
                Assert.Equal("1177301299999999", sor.Szamlaszam);
                Assert.Equal("ELOLEG", sor.Kozlemeny.Trim());

                // a lista újratöltődött, a mentett utalás kiválasztva és a nyomtatványon
                ListBox lista = Mezo<ListBox>(form, "utalasokListBox");
                Assert.Equal(new[] { 0 }, lista.SelectedIndices.Cast<int>());
                Assert.StartsWith("K I S S   A N N A", Mezo<MaskedTextBox>(nyomtatvany, "KevNevMTextBox").Text);

                // The delete confirmation is answered with the default Yes.
                Assert.Equal(new[] { "Valóban törölni akarja?" }, Gomb(nyomtatvany, "TorolButton"));
                Assert.Empty(EgyediUtalasokAzAllomanyban());
                Assert.Empty(lista.Items);
            }
        }

        // a "változtatások el fognak veszni" kérdésre Nem: a nyomtatványon maradt adat a korábbi utalásé marad
        [Fact]
        public void MasikUtalasraValtasNemValasszalAKorabbitHagyjaMeg()
        {
            UjAdatbazis();
            foreach (string nev in new[] { "ELSO", "MASODIK" })
            {
                // Two single transfers are written straight through the context, so the form lists
                // them when it opens.
                Adatbazis.DB.DbForintBer.Atutalas.AddObject(new Atutalas { Tipus = Allando.BankszamlaTipus.EgyediE, AdonemKod = "", AdonemMegnevezes = nev, Szamlaszam = "1177301299999999", Osszeg = 1000 });
            }
            Adatbazis.DB.SaveDB();
            using (AtutalasiMegbizasForm form = new AtutalasiMegbizasForm())
            {
                form.Show();
                ListBox lista = Mezo<ListBox>(form, "utalasokListBox");
                lista.SelectedIndex = 0;
                Mezo<MaskedTextBox>(form, "KevNevMTextBox").Text = "JAVITOTT";
                // Clearing the selection first makes the next selection the change that asks about
                // losing the edit.
                lista.ClearSelected();
                // Setting SelectedIndex inside Uzenetek lets the prompt raised by the selection
                // change be answered with No.
                Assert.Equal(new[] { "A változtatások el fognak veszi! Folytatja?" }, Uzenetek(() => lista.SelectedIndex = 1, DialogResult.No));

                Assert.Empty(Gomb(form, "MentesButton"));
                // Ordering by ID keeps insertion order, so the first row is the one that was
                // edited.
                Assert.Equal(new[] { "JAVITOTT", "MASODIK" }, EgyediUtalasokAzAllomanyban().OrderBy(a => a.ID).Select(a => a.AdonemMegnevezes.Trim()));
            }
        }

        [Fact]
        public void CsoportosUtalasSoronkentEgyUtalas()
        {
            UjAdatbazis();
            List<AtutalandoElem> utalasok = new[] { ("Kiss Anna", 150000m, "11773012-99999999"), ("Nagy Béla", 98765.4m, "10402142-00000000-12345678") }
                .Select(u => new AtutalandoElem
                {
                    FizetoSzamlaszamFormazott = "10918001-00000068-64440001", Kedvezmenyezett = u.Item1, Osszeg = u.Item2,
                    KedvSzamlaszamFormazott = u.Item3, MegbizasKelte = new DateTime(2022, 4, 5), Kozlemeny = "Munkabér 2022. március", tipus = AtutalandoElem.EgyediTipus
                }).ToList();

            // Elkeszit writes the file into the given folder and returns its full path.
            string fileNev = new TagoltUtalas(utalasok).Elkeszit(Settings.Default.AdatKonyvtar);

            // The name carries the company identifier, the company name and a date that is not the
            // April 5 order date.
            Assert.Equal("atutalas_0000_Példa_Kft_20220331.csv", Path.GetFileName(fileNev));
            // The expected accented texts match only when the file is read with the ISO-8859-2
            // encoding.
            string[] sorok = File.ReadAllLines(fileNev, Encoding.GetEncoding("ISO-8859-2"));
            // Two lines precede the transfers, followed by one line per transfer.
            Assert.Equal(2 + utalasok.Count, sorok.Length);
            Assert.Equal("10918001-00000068-64440001,11773012-99999999,\"Kiss Anna\",150000,2022.04.05,\"Munkabér 2022. március\",\"\",\"\"", sorok[2]);
            // The amount 98765.4 is written as 98765, with no fractional part.
            Assert.Equal("10918001-00000068-64440001,10402142-00000000-12345678,\"Nagy Béla\",98765,2022.04.05,\"Munkabér 2022. március\",\"\",\"\"", sorok[3]);
        }
    }
}

/*
 * Drives the person master form through its controls as a user would, then checks both the
 * messages it raises and what reaches the database. Gomb clicks a button while a Windows Forms
 * timer watches for modal windows, records each one's text and answers Yes. That way confirmations
 * and error boxes neither block the test nor go unchecked. UjSzemely opens an empty form and fills
 * the required fields, and Adoazonosito builds a tax id that passes the check-digit rule. The
 * single test first opens a fresh database in a temporary folder, then covers a rejected save,
 * saving with a dependent and a reminder, deleting an employment before cancelling, and a
 * duplicate tax id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    public class SzemelyTorzsFormTests
    {
        /// <summary>
        /// Searches the whole control tree by name; Single fails the test if the name is missing or
        /// appears twice.
        /// </summary>
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        // megnyomja a gombot; a közben feldobott üzenetablakok szövegét adja vissza (a kérdésekre Igen a válasz)
        private static List<string> Gomb(Form form, string nev)
        {
            List<string> uzenetek = new List<string>();
            // A Windows Forms timer ticks on the UI thread, including inside the message loop of a
            // modal box opened by the click, so the handler runs while PerformClick has not yet
            // returned.
            Timer figyelo = new Timer { Interval = 100 };
            figyelo.Tick += (s, e) =>
            {
                // Any modal window other than the form under test counts as the message box to
                // answer.
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                if (ablak == null) return;
                // a Mono üzenetablaka a szöveget a msgbox_text mezőben tartja
                var szoveg = ablak.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // Reflection reads the message field when it exists; otherwise only the window
                // title is recorded.
                uzenetek.Add(szoveg != null ? (string)szoveg.GetValue(ablak) : ablak.Text);
                // Setting DialogResult closes the modal window, so every question is answered Yes
                // and every error box is dismissed.
                ablak.DialogResult = DialogResult.Yes;
            };
            figyelo.Start();
            Mezo<Button>(form, nev).PerformClick();
            // Stopped once the click and every box it opened have finished, so the timer does not
            // answer boxes raised by later steps.
            figyelo.Stop();
            return uzenetek;
        }

        private static SzemelyTorzsForm UjSzemely(string vezeteknev, string adoazon)
        {
            // -1 opens the form for a new person; an existing person is opened by its SZEMELYAZ
            // further down.
            SzemelyTorzsForm form = new SzemelyTorzsForm { AktualisSzemelyAzon = -1 };
            form.Show(false);
            // Pending messages are processed so the form finishes loading before its fields are
            // filled.
            Application.DoEvents();
            Mezo<TextBox>(form, "vNevTextBox").Text = vezeteknev;
            Mezo<TextBox>(form, "kNevTextBox").Text = "Elek";
            Mezo<ListaUserControl>(form, "nemeListControl").KivalasztottAzon = "2";
            Mezo<MaskedTextBox>(form, "szulDatumTextBox").Text = "1980.05.15";
            Mezo<MaskedTextBox>(form, "adoTextBox").Text = adoazon;
            return form;
        }

        // 8 + a születésig eltelt napok 1867.01.01-től + sorszám + ellenőrző számjegy (a számjegyek helyiértékkel szorzott összege mod 11)
        private static string Adoazonosito(DateTime szuletes)
        {
            // The sequence number starts at 100 so it stays three digits, and the loop tries the
            // next one whenever the check digit would be 10.
            for (int sorszam = 100; ; sorszam++)
            {
                // The day count is written as five digits, so 1 + 5 + 3 = 9 digits come before the
                // check digit.
                string eleje = "8" + (szuletes - new DateTime(1867, 1, 1)).Days.ToString("00000") + sorszam;
                // Each digit is weighted by its position from 1 to 9, and the sum is taken mod 11.
                int ellenorzo = eleje.Select((c, i) => (c - '0') * (i + 1)).Sum() % 11;
                if (ellenorzo < 10) return eleje + ellenorzo;
            }
        }

        [Fact]
        public void UjSzemelyAdoazonositoEllenorzesselEltartottalEmlekeztetovel()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            string joAdoazon = Adoazonosito(new DateTime(1980, 5, 15));

            // hibás adóazonosító jellel nem ment
            SzemelyTorzsForm uj = UjSzemely("Teszt", "8123456789");
            // The save confirmation comes first and then the rejection; the form stays open and
            // nothing is stored.
            Assert.Equal(new[] { "Menti az személy adatait?", "Hibás adóazonosító jel!" }, Gomb(uj, "okButton"));
            Assert.True(uj.Visible);
            Assert.False(Adatbazis.DB.DbForintBer.SZEMELY.Any(s => s.ADOAZON == "8123456789"));

            // jó adóazonosítóval ment, az eltartottal és az emlékeztetővel együtt
            Mezo<MaskedTextBox>(uj, "adoTextBox").Text = joAdoazon;
            TabControl lapok = Mezo<TabControl>(uj, "tabControl");
            lapok.SelectedTab = Mezo<TabPage>(uj, "gyerekPage");
            Gomb(uj, "EltartottUjButton");
            Mezo<TextBox>(uj, "gyerVezNevTextBox").Text = "Teszt";
            Mezo<TextBox>(uj, "gyerKerNevTextBox").Text = "Panna";
            Mezo<MaskedTextBox>(uj, "eSzulIdoTextBox").Text = "2015.03.02";
            // Saving the dependent raises no message.
            Assert.Empty(Gomb(uj, "EltartottOKButton"));
            // a felvett végzettség törölhető egérrel is: a kattintás a Törlés gombra viszi a fókuszt
            lapok.SelectedTab = Mezo<TabPage>(uj, "nyugdijPage");
            Gomb(uj, "VegzettsegUjButton");
            GridViewControl vegzettsegek = Mezo<GridViewControl>(uj, "VegzettsegGridView");
            vegzettsegek.CurrentCell.Value = "Érettségi";
            vegzettsegek.EndEdit();
            // Focus is moved to the delete button before it is clicked, as a mouse click would do.
            Mezo<Button>(uj, "VegzettsegTorlesButton").Focus();
            Gomb(uj, "VegzettsegTorlesButton");
            // After the deletion only the grid's new-entry row remains.
            Assert.Equal(0, vegzettsegek.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            lapok.SelectedTab = Mezo<TabPage>(uj, "emlekezPage");
            Gomb(uj, "EmlekUjButton");
            Mezo<MaskedTextBox>(uj, "emlekDatumTextBox").Text = "2022.06.30";
            Mezo<RichTextBox>(uj, "emlekSzovTextBox").Text = "Orvosi vizsgálat";
            Assert.Empty(Gomb(uj, "EmlekElmentButton"));
            bool bezarva = false;
            uj.SzemelyTorzsBezarEvent += () => bezarva = true;
            Assert.Equal(new[] { "Menti az személy adatait?" }, Gomb(uj, "okButton"));
            Assert.True(bezarva);
            Assert.False(uj.Visible);

            // The context is reset before querying, so the checks go through a new context instead
            // of the objects the form edited.
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            SZEMELY szemely = Adatbazis.DB.DbForintBer.SZEMELY.Single(s => s.ADOAZON == joAdoazon);
            Assert.Equal("Teszt", szemely.VEZNEV);
            Assert.Equal(Globalis.AktualisVAzon, szemely.VAzon);
            Assert.Equal(new DateTime(1980, 5, 15), szemely.SZULIDO);
            Assert.Equal("Panna", szemely.ELTARTOTT.Single().KNEV);
            // The dependent gets the Kedvezmenyezett1 type even though the test never sets one.
            Assert.Equal(Allando.EltartottTipus.Kedvezmenyezett1.Azon, szemely.ELTARTOTT.Single().ELTKOD);
            Assert.Equal("Orvosi vizsgálat", szemely.EMLEKEZ.Single().EMLEKSZ);

            // a jogviszony törlése a személy többi, mentetlen változását nem menti: Mégse után a törölt emlékeztető megmarad
            szemely.JOGVISZONY.Add(new JOGVISZONY { FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2022, 1, 1), MODDATE = DateTime.Now });
            // The employment is stored directly, so the form opened next has one to delete.
            Adatbazis.DB.SaveDB();
            SzemelyTorzsForm meglevo = new SzemelyTorzsForm { AktualisSzemelyAzon = szemely.SZEMELYAZ };
            meglevo.Show(false);
            Application.DoEvents();
            lapok = Mezo<TabControl>(meglevo, "tabControl");
            lapok.SelectedTab = Mezo<TabPage>(meglevo, "emlekezPage");
            Assert.Equal(new[] { "Törli a kijelölt emlékeztetőt?" }, Gomb(meglevo, "EmlekTorlesButton"));
            lapok.SelectedTab = Mezo<TabPage>(meglevo, "jogviszonyPage");
            // Deleting the employment raises exactly one message, and its text is not checked.
            Assert.Single(Gomb(meglevo, "JogviszonyTorlesButton"));
            Assert.Equal(new[] { "Kilép mentés nélkül?" }, Gomb(meglevo, "MegseButton"));
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            // After Mégse the employment is gone from the database, yet the reminder deleted on
            // the form is still there.
            Assert.False(Adatbazis.DB.DbForintBer.JOGVISZONY.Any(j => j.SZEMELYAZ == szemely.SZEMELYAZ));
            Assert.Single(Adatbazis.DB.DbForintBer.SZEMELY.Single(s => s.SZEMELYAZ == szemely.SZEMELYAZ).EMLEKEZ);

            // ugyanazzal az adóazonosítóval a cégnél nem lehet még egy személy
            SzemelyTorzsForm masik = UjSzemely("Másik", joAdoazon);
            // The rejection names the person who already holds that tax id.
            Assert.Equal(new[] { "Menti az személy adatait?", "Ezzel az adóazonosító jellel már szerepel személy a cégnél: Teszt Elek!" }, Gomb(masik, "okButton"));
            Assert.True(masik.Visible);
            masik.Dispose();
            // Only one person with this tax id remains.
            Assert.Equal(1, Adatbazis.DB.DbForintBer.SZEMELY.Count(s => s.ADOAZON == joAdoazon));
        }
    }
}

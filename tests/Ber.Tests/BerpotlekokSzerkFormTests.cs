/*
 * Creates a new allowance through BerpotlekokSzerkForm, edits it, and then checks that a missing
 * or duplicate identifier is refused. Szerkeszto opens the form for an identifier, using -1 for a
 * new record. OkGomb presses OK while a timer captures and closes any modal message box, returning
 * its text, or null when none appeared. After each successful save, the context is reset so the
 * assertions read the stored row.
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
    public class BerpotlekokSzerkFormTests
    {
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        // megnyomja az OK gombot; a közben feldobott üzenetablak szövegét adja vissza (és bezárja), ha volt
        private static string OkGomb(Form form)
        {
            // Stays null unless a box is caught, which is how a clean save is detected.
            string uzenet = null;
            Timer figyelo = new Timer { Interval = 100 };
            figyelo.Tick += (s, e) =>
            {
                // Any modal form other than the one being edited is taken as the message box.
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                if (ablak == null) return;
                // a Mono üzenetablaka a szöveget a msgbox_text mezőben tartja
                var szoveg = ablak.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // Falls back to the window caption when the private field is absent.
                uzenet = szoveg != null ? (string)szoveg.GetValue(ablak) : ablak.Text;
                ablak.Close();
            };
            figyelo.Start();
            Mezo<Button>(form, "OKButton").PerformClick();
            // The click returns only after a raised box has been closed, so stopping the timer
            // here cannot miss it.
            figyelo.Stop();
            return uzenet;
        }

        private static BerpotlekokSzerkForm Szerkeszto(int azonosito)
        {
            BerpotlekokSzerkForm form = new BerpotlekokSzerkForm { AktualisBerpotlekAzonosito = azonosito };
            form.Show();
            // Lets pending messages run so the form has finished loading before its fields are
            // set.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void UjEsModositottPotlekMenteseHibasAzonositoElutasitasa()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();

            BerpotlekokSzerkForm uj = Szerkeszto(-1);
            // The code typed here becomes the POTAZON that the later queries look up as 20.
            Mezo<CalcBox>(uj, "kodTextBox").Text = "20";
            Mezo<TextBox>(uj, "megnevezesTextBox").Text = "Délutáni pótlék";
            Mezo<ListaUserControl>(uj, "cegSzuroLista").KivalasztottAzon = Globalis.AktualisVAzon;
            Mezo<ListaUserControl>(uj, "jellegListaControl").KivalasztottAzon = Allando.BerpotlekJelleg.Muszakpotlek2;
            Mezo<ListaUserControl>(uj, "tavdijTipusListaControl").KivalasztottAzon = Allando.BerpotlekTavolletTipus.MuszakEjszakai1;
            Mezo<ListaUserControl>(uj, "szamModListaControl").KivalasztottAzon = Allando.BerpotlekSzamitasModja.OrazberSzorzo4;
            Mezo<CalcBox>(uj, "szorzoTextBox").Text = "50";
            Assert.Null(OkGomb(uj));

            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            POTLEK potlek = Adatbazis.DB.DbForintBer.POTLEK.Single(p => p.POTAZON == 20);
            Assert.Equal("Délutáni pótlék", potlek.POTNEV);
            // POTSZORZO is a short, so the expected value is cast for the comparison to hold.
            Assert.Equal((short)50, potlek.POTSZORZO);
            Assert.Equal(Globalis.AktualisVAzon, potlek.VAzon);

            BerpotlekokSzerkForm modosito = Szerkeszto(20);
            Assert.Equal("Délutáni pótlék", Mezo<TextBox>(modosito, "megnevezesTextBox").Text);
            Mezo<TextBox>(modosito, "megnevezesTextBox").Text = "Délutáni műszakpótlék";
            Assert.Null(OkGomb(modosito));
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            Assert.Equal("Délutáni műszakpótlék", Adatbazis.DB.DbForintBer.POTLEK.Single(p => p.POTAZON == 20).POTNEV);

            // azonosító nélkül és már létező azonosítóval nem ment
            BerpotlekokSzerkForm hibas = Szerkeszto(-1);
            Assert.Equal("Azonosító megadása kötelező", OkGomb(hibas));
            Mezo<CalcBox>(hibas, "kodTextBox").Text = "20";
            Assert.Contains("20 azonosító már létezik!", OkGomb(hibas));
            // A refused save leaves the form open, so it is disposed here explicitly.
            Assert.True(hibas.Visible);
            hibas.Dispose();
            // The duplicate attempt added no second row with identifier 20.
            Assert.Equal(1, Adatbazis.DB.DbForintBer.POTLEK.Count(p => p.POTAZON == 20));
        }
    }
}

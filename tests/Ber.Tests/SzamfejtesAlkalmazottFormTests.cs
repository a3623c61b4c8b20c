/*
 * Drives the employee payroll screen through its buttons on a fresh database holding one employee
 * on 400 000 Ft a month. MarciusiSzamfejtes builds the data and opens the March screen the way the
 * payroll list does, and SzabadsagSor opens the paid-absence window and adds an empty holiday row.
 * Gomb clicks a button while a 100 ms timer answers every Mono message box that appears and
 * collects its text, so tests can assert on the questions asked. The tests then fill the row,
 * confirm, compute, and check both the shown and the saved amounts.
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
    public class SzamfejtesAlkalmazottFormTests
    {
        /// <summary>
        /// Finds a control by name anywhere in the form's control tree; exactly one match is
        /// required, and the cast fails on a wrong type.
        /// </summary>
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        // megnyomja a gombot; a közben feldobott üzenetablakok szövegét gyűjti és a valasz szerint zárja be őket
        private static List<string> Gomb(Button gomb, DialogResult valasz = DialogResult.OK)
        {
            List<string> uzenetek = new List<string>();
            Timer figyelo = new Timer { Interval = 100 };
            figyelo.Tick += (s, e) =>
            {
                // Only modal windows that have a msgbox_text field are handled, so other modal
                // dialogs are left alone.
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null);
                if (ablak == null) return;
                // a Mono üzenetablaka a szöveget a msgbox_text mezőben tartja
                uzenetek.Add((string)ablak.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ablak));
                // Setting DialogResult closes the box and hands valasz back to the code that
                // showed it, which is how the No and Yes answers to the save question are given.
                ablak.DialogResult = valasz;
            };
            figyelo.Start();
            gomb.PerformClick();
            // DoEvents processes whatever the click left queued before the timer is stopped.
            Application.DoEvents();
            figyelo.Stop();
            return uzenetek;
        }

        // új adatbázis, havi 400 000 Ft-os alkalmazott a megadott évi szabadsággal; a márciusi (még nem létező) számfejtése,
        // ahogy a számfejtések listájának képernyőválasztója nyitja
        private static SzamfejtesAlkalmazottForm MarciusiSzamfejtes(short alapSzabadsag)
        {
            // A new folder on every call keeps each test's database separate.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            Globalis.AktualisHonapInt = 3;
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345678", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = 400000, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, ALAPSZAB = alapSzabadsag, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            // No existing számfejtés is passed (null), so the screen starts a new one; the cast
            // requires the employee screen.
            SzamfejtesAlkalmazottForm form = (SzamfejtesAlkalmazottForm)SzamfejtesekListaForm.SzamfejtoKepernyo(jogviszony, null);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // a fizetett távollétek ablaka egy új szabadság sorral
        private static DataGridViewRow SzabadsagSor(SzamfejtesAlkalmazottForm form, out SzamfejtesAlkalmazottak_FizTavol tavollet)
        {
            // The click must raise no message box, and the absence window is then found among the
            // open forms.
            Assert.Empty(Gomb(Mezo<Button>(form, "FizetettTavolletButton")));
            tavollet = Application.OpenForms.OfType<SzamfejtesAlkalmazottak_FizTavol>().Single();
            tavollet.UjButton.PerformClick();
            // The row that UjButton added is the only one without a Tag.
            DataGridViewRow sor = tavollet.Grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == null);
            // Choosing the holiday code in KodLista sets the new row's type, shown as "Fizetett
            // szabadság" in the second test.
            tavollet.KodLista.KivalasztottAzon = Allando.SzabadsagAzon.ToString();
            return sor;
        }

        // új fizetett távolléti sor kézi órákkal az első Rendben előtt: a 3 nap szabadság 12 órája a sor napjaira oszlik
        [Fact]
        public void UjTavolletiSorKeziOraival()
        {
            SzamfejtesAlkalmazottForm form = MarciusiSzamfejtes(20);
            SzamfejtesAlkalmazottak_FizTavol tavollet;
            DataGridViewRow sor = SzabadsagSor(form, out tavollet);
            sor.Cells["Tol"].Value = "7";
            sor.Cells["Ig"].Value = "9";
            sor.Cells["KeziOrak"].Value = "12";
            // Rendben must close the window without any message.
            Assert.Empty(Gomb(tavollet.RendbenButton));
            Assert.True(tavollet.IsDisposed);

            Assert.Empty(Gomb(Mezo<Button>(form, "SzamolButton")));
            Assert.Equal("20", Mezo<TextBox>(form, "tavolletFOraTextBox").Text);   // a szabadság 12 órája és a március 15-i ünnep 8 órája
        }

        [Fact]
        public void UjSzamfejtesKetNapSzabadsaggalSzamolvaMentve()
        {
            // havi 400 000 Ft, évi 1 nap szabadság: a 2 nap szabadság túllépés
            SzamfejtesAlkalmazottForm form = MarciusiSzamfejtes(1);
            // The only employment in the fresh database.
            JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.Single();

            // fizetett távollét: 2022. március 7-8. (hétfő, kedd) szabadság
            SzamfejtesAlkalmazottak_FizTavol tavollet;
            DataGridViewRow sor = SzabadsagSor(form, out tavollet);
            Assert.Equal("Fizetett szabadság", sor.Cells["TipusNev"].Value);
            sor.Cells["Tol"].Value = "7";
            sor.Cells["Ig"].Value = "8";
            Assert.Empty(Gomb(tavollet.RendbenButton));
            Assert.True(tavollet.IsDisposed);
            // The payroll screen must be usable again once the absence window is closed.
            Assert.True(form.Enabled);
            // a 2 nap szabadság és a március 15-i ünnep (fizetett ünnepként)
            Assert.Equal("3", Mezo<TextBox>(form, "tavolletFTextBox").Text);

            Assert.Empty(Gomb(Mezo<Button>(form, "SzamolButton")));
            // 2022. március: 22 munkanap, T-módszer: 20 ledolgozott nap 400 000 * 20/22 = 363 636, 2 nap távolléti díj 2 * 18 181,82 = 36 364;
            // összesen 400 000, tb-járulék 18,5 % = 74 000, SZJA 15 % = 60 000, kifizetendő 266 000
            Assert.Equal(363636, Mezo<CalcBox>(form, "LedolgozotIdoreCalcBox").ValueDecimal);
            Assert.Equal(36364, Mezo<CalcBox>(form, "tavIdoCalcBox").ValueDecimal);
            Assert.Equal("266 000", Mezo<TextBox>(form, "kifizetendoTextBox").Text);

            // a túllépés kérdésére Nem: nem menti, az ablak nyitva marad
            List<string> uzenetek = Gomb(Mezo<Button>(form, "MentesButton"), DialogResult.No);
            // With ALAPSZAB 1 and 2 days taken, the question names the excess of 1,00 day.
            Assert.Equal(new[] { "A személy 1,00 nappal több szabadságot vett ki! Menti a számfejtést?" }, uzenetek);
            Assert.True(form.Visible);
            Assert.False(form.IsDisposed);

            // Igen: ment és bezárul
            Assert.Equal(uzenetek, Gomb(Mezo<Button>(form, "MentesButton"), DialogResult.Yes));
            Assert.True(form.IsDisposed);

            // The context is reset before querying, so the values below are read back from the
            // database rather than from objects the screen held.
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            SZAMFEJT sz = Adatbazis.DB.DbForintBer.SZAMFEJT.Single(s => s.JOGAZON == jogviszony.JOGAZON && s.IDOSZAK == 3);
            // The holiday rows sum to 2 days: 7 and 8 March.
            Assert.Equal(2, sz.SZTAVOL.Where(t => t.TAVOKAZ == Allando.SzabadsagAzon).Sum(t => t.NapokSzama));
            Assert.Equal(363636, sz.AlapBer);
            Assert.Equal(36364, sz.FizTavolletBere);
            Assert.Equal(400000, sz.OsszesBer);
            Assert.Equal(74000, sz.TbJarulekOsszeg);
            Assert.Equal(60000, sz.SZJAMerteke);
            Assert.Equal(266000, sz.KifizetedoOsszeg);
        }
    }
}

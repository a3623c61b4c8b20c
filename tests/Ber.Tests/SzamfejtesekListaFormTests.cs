/*
 * Tests payroll runs started from the payroll list screen, each on a fresh March database: an OLM
 * CSV import, a simplified employment, a commission contract with its payslip, and a self-employed
 * entrepreneur. Lista opens a new temporary database and creates the list, and Jogviszony adds an
 * employee without saving, so each test adjusts fields and saves itself. SzamfejtesMegnyitasa
 * selects the employment's grid row and clicks the számfejtés button. Gomb clicks a button while a
 * timer closes every modal window and records its text. Each test checks the amounts on screen,
 * then the saved SZAMFEJT, then that the list marks the row as számfejtett.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    // A számfejtések listája és a belőle nyíló képernyők, a gombjaikon át (2022. március, példacég).
    public class SzamfejtesekListaFormTests
    {
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        // megnyomja a gombot; a közben feldobott üzenetablakok szövegét adja vissza (és bezárja őket)
        private static List<string> Gomb(Form form, string nev)
        {
            List<string> uzenetek = new List<string>();
            Timer figyelo = new Timer { Interval = 100 };
            figyelo.Tick += (s, e) =>
            {
                // Any modal window is taken, not only message boxes; its text comes from
                // msgbox_text when that field exists, otherwise from the window title.
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (ablak == null) return;
                var szoveg = ablak.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                uzenetek.Add(szoveg != null ? (string)szoveg.GetValue(ablak) : ablak.Text);
                // Close dismisses the window without choosing a particular answer.
                ablak.Close();
            };
            figyelo.Start();
            Mezo<Button>(form, nev).PerformClick();
            Application.DoEvents();
            figyelo.Stop();
            return uzenetek;
        }

        private static SzamfejtesekListaForm Lista()
        {
            // A new folder per test keeps each database separate.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            return new SzamfejtesekListaForm();
        }

        /// <summary>
        /// The employee is attached to the company but not saved, so callers can set extra fields
        /// before saving; ALAPSZAB is left unset.
        /// </summary>
        private static JOGVISZONY Jogviszony(string adoazon, string veznev, string jelleg, string fogmod, decimal haviber)
        {
            SZEMELY szemely = new SZEMELY { VEZNEV = veznev, UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = adoazon, MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = jelleg, FOGMOD = fogmod, BELEPES = new DateTime(2021, 1, 1), HAVIBER = haviber, HETIMIDO = 40,
                MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            return jogviszony;
        }

        // a jogviszony sorát kiválasztja és megnyitja a számfejtését
        private static T SzamfejtesMegnyitasa<T>(SzamfejtesekListaForm lista, JOGVISZONY jogviszony) where T : Form
        {
            // Frissites reloads the rows so that a freshly saved employment appears in the grid.
            lista.Frissites();
            GridViewControl tabla = Mezo<GridViewControl>(lista, "GridView");
            // Rows are matched by the Sor object in their Tag, and setting CurrentCell selects
            // that row for the button.
            tabla.CurrentCell = tabla.Rows.Cast<DataGridViewRow>().Single(r => ((SzamfejtesekListaForm.Sor)r.Tag).Jogviszony == jogviszony).Cells[0];
            // An empty message list also shows the screen opened non-modally, because Gomb would
            // have closed and recorded a modal one.
            Assert.Empty(Gomb(lista, "SzamfejtesButton"));
            return Application.OpenForms.OfType<T>().Single();
        }

        private static SzamfejtesekListaForm.Sor ListaSor(SzamfejtesekListaForm lista, JOGVISZONY jogviszony)
        {
            return lista.Sorok.Single(s => s.Jogviszony == jogviszony);
        }

        [Fact]
        public void OLMImportEgyIsmertEsEgyIsmeretlenAdoazonositoval()
        {
            SzamfejtesekListaForm lista = Lista();
            JOGVISZONY kiss = Jogviszony("8412345678", "Kiss", Allando.FoglalkoztatasJellege.Alkalmazott2, Allando.FoglalkoztatasModja.FoFoglalkozas1, 400000);
            Adatbazis.DB.SaveDB();
            // Program.foForm is set for the import, then disposed and cleared at the end of the
            // test.
            Program.foForm = new FoForm();
            lista.Show();

            // a cég márciusi naptára szerint: munkanapon 8 óra, a többi napon csak a nap típusa, 31 nap után üres
            string naptar = NaptarForm.NaptarStringbe(Adatbazis.DB.vallalat.NAPTAR.First(n => n.HONAP == 3));
            // Each day becomes two CSV fields: "M;8" for a working day, two empty fields for '0',
            // and otherwise the day-type letter followed by an empty hours field.
            string napok = string.Join(";", naptar.Select(c => c == 'M' ? "M;8" : c == '0' ? ";" : c + ";"));
            string csv = Path.Combine(Settings.Default.AdatKonyvtar, "olm.csv");
            // The first tax id is Kiss's; the second belongs to no employment and should end up as
            // an error row.
            File.WriteAllLines(csv, new[] { "8412345678;Kiss Anna;;" + napok + ";;;;;;;", "8999999999;Nagy Béla;;" + napok + ";;;;;;;" }, Encoding.UTF8);

            Assert.Empty(Gomb(lista, "OLMImportButton"));
            OLMSzamfejtesForm olm = Application.OpenForms.OfType<OLMSzamfejtesForm>().Single();
            Mezo<TextBox>(olm, "eleresiUtTextBox").Text = csv;
            Assert.Empty(Gomb(olm, "UtvonalMegnyitButton"));
            // Only the known tax id reaches the import grid.
            Assert.Single(Mezo<GridViewControl>(olm, "GridView").Rows.Cast<DataGridViewRow>());
            // OK runs the import, and its message reports one finished számfejtés.
            Assert.Contains("1 jogviszony számfejtése készen van!", Gomb(olm, "OKButton"));
            string hiba = (string)Mezo<GridViewControl>(olm, "HibaGridView").Rows.Cast<DataGridViewRow>().Single().Cells[0].Value;
            Assert.StartsWith("Nincs az adott hónapban érvényes alkalmazott", hiba);
            Assert.Contains("törzsszám: 8999999999", hiba);

            SZAMFEJT sz = Adatbazis.DB.DbForintBer.SZAMFEJT.Single(s => s.JOGAZON == kiss.JOGAZON && s.IDOSZAK == 3);
            // 8 hours for each 'M' day of the company calendar; the manual value is used when set,
            // otherwise the computed one.
            Assert.Equal(8 * naptar.Count(c => c == 'M'), sz.KeziLedolgozottOrakSzama ?? sz.LedolgozottOrakSzama);
            Assert.Equal(400000, sz.AlapBer);
            // 400 000 − 74 000 TB (18.5 %) − 60 000 SZJA (15 %) = 266 000.
            Assert.Equal(266000, sz.KifizetedoOsszeg);
            // The unknown tax id produced no számfejtés.
            Assert.Single(Adatbazis.DB.DbForintBer.SZAMFEJT.Where(s => s.IDOSZAK == 3));

            // Closes the import window; its messages are not checked.
            Gomb(olm, "megseButton");
            Assert.True(ListaSor(lista, kiss).Szamfejtve);
            lista.Dispose();
            Program.foForm.Dispose();
            Program.foForm = null;
        }

        [Fact]
        public void EgyszerusitettFoglalkoztatasKozterheNaponta()
        {
            SzamfejtesekListaForm lista = Lista();
            // alkalmi munka 2022. március 10-12., 1 500 Ft órabér, napi 8 óra; a közteher naponta 1 000 Ft
            JOGVISZONY alkalmi = Jogviszony("8412345679", "Kovács", Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6, Allando.FoglalkoztatasModja.Alkalmi6, 0);
            alkalmi.ORABER = 1500;
            alkalmi.BELEPES = new DateTime(2022, 3, 10);
            alkalmi.KILEPES = new DateTime(2022, 3, 12);
            Adatbazis.DB.SaveDB();
            lista.Show();

            SzamfejtesEgyszerusitettForm kepernyo = SzamfejtesMegnyitasa<SzamfejtesEgyszerusitettForm>(lista, alkalmi);
            Gomb(kepernyo, "SzamolButton");
            // 3 days × 1 000 Ft = 3 000 Ft public charge.
            Assert.Equal("3 000", Mezo<Label>(kepernyo, "szochoKIVAAdoLabel").Text);
            Gomb(kepernyo, "MentesButton");

            SZAMFEJT sz = Adatbazis.DB.DbForintBer.SZAMFEJT.Single(s => s.JOGAZON == alkalmi.JOGAZON);
            Assert.NotNull(sz.MODDATE);
            Assert.Equal(3, sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama);
            Assert.Equal(3000, sz.EgyszerusitettKozteher);
            // 1 500 Ft × 8 hours × 3 days = 36 000 paid out.
            Assert.Equal(36000, sz.KifizetedoOsszeg);
            Assert.True(ListaSor(lista, alkalmi).Szamfejtve);
            lista.Dispose();
        }

        [Fact]
        public void MegbizasiDijKoltseghanyaddalEsBerlapja()
        {
            SzamfejtesekListaForm lista = Lista();
            // megbízás 100 000 Ft díjjal, 10 % költséghányaddal: 90 000 Ft adó- és járulékalap
            JOGVISZONY megbizas = Jogviszony("8412345670", "Szabó", Allando.FoglalkoztatasJellege.Egyeb5, Allando.FoglalkoztatasModja.FoFoglalkozas1, 0);
            megbizas.ONALLSZAZ = 10;
            Adatbazis.DB.SaveDB();
            lista.Show();

            SzamfejtesEgyebForm kepernyo = SzamfejtesMegnyitasa<SzamfejtesEgyebForm>(lista, megbizas);
            // A new screen starts with no payment type selected.
            Assert.Equal("", Mezo<ListaUserControl>(kepernyo, "EgyebJuttatasokListaControl").KivalasztottAzon);
            Mezo<ListaUserControl>(kepernyo, "EgyebJuttatasokListaControl").KivalasztottElem = "Megbízási díj";
            Mezo<CalcBox>(kepernyo, "BruttoJovedelemCalcBox").ValueDecimal_Kezi = 100000;
            Gomb(kepernyo, "SzamolButton");
            // The " Ft" suffix is removed before comparing.
            Assert.Equal("90 000", Mezo<CalcBox>(kepernyo, "AdoalapCalcBox").Text.Replace(" Ft", ""));
            Assert.Equal("13 500", Mezo<Label>(kepernyo, "szjaLabel").Text);
            Assert.Equal("16 650", Mezo<Label>(kepernyo, "TbJarLabel").Text);
            // 100 000 − 13 500 SZJA (15 % of 90 000) − 16 650 TB (18.5 % of 90 000) = 69 850;
            // Contains allows surrounding text.
            Assert.Contains("69 850", Mezo<TextBox>(kepernyo, "kifizetendoTextBox").Text);
            Assert.Empty(Gomb(kepernyo, "MentesButton"));

            SZAMFEJT sz = Adatbazis.DB.DbForintBer.SZAMFEJT.Single(s => s.JOGAZON == megbizas.JOGAZON);
            Assert.NotNull(sz.MODDATE);
            Assert.Equal(13500, sz.SZJAMerteke);
            Assert.Equal(16650, sz.TbJarulekOsszeg);
            Assert.Equal(69850, sz.KifizetedoOsszeg);
            SzamfejtesekListaForm.Sor sor = ListaSor(lista, megbizas);
            Assert.True(sor.Szamfejtve);
            // The grid's KIFIZETENDO cell shows the same amount with a space as the thousands
            // separator.
            Assert.Equal("69 850", Mezo<GridViewControl>(lista, "GridView").Rows.Cast<DataGridViewRow>().Single(r => r.Tag == sor).Cells["KIFIZETENDO"].Value);

            // a bérlap a listából, a munkáltató szochójával: a 90 000 Ft 13 %-a
            Mezo<CheckBox>(lista, "szochoCheckBox").Checked = true;
            Assert.Empty(Gomb(lista, "BerlapButton"));
            ReportForm berlap = Application.OpenForms.OfType<ReportForm>().Single();
            // The payslip's Munkaltatoi data source lists employer charges by name, and the social
            // contribution tax row is picked from it.
            object szocho = ((System.Collections.IEnumerable)Mezo<Ber.CustomControls.ReportViewerEx>(berlap, "reportViewer").FoRiport.AdatForras().Single(d => d.Name == "Munkaltatoi").Value)
                .Cast<object>().Single(m => (string)m.GetType().GetProperty("Nev").GetValue(m, null) == "Szociális hozzájárulási adó:");
            Assert.Equal(11700m, szocho.GetType().GetProperty("Osszeg").GetValue(szocho, null));
            berlap.Close();
            lista.Dispose();
        }
        [Fact]
        public void VallalkozoKivetjeEsVallalkozoiSZJA()
        {
            SzamfejtesekListaForm lista = Lista();
            // főfoglalkozású egyéni vállalkozó 300 000 Ft kivéttel, vállalkozói SZJA szerint (9 % a jövedelem után)
            Adatbazis.DB.vallalat.VTIPUS = Allando.VallalkozasTipusa.Egyeni2;
            JOGVISZONY vallalkozo = Jogviszony("8412345671", "Tóth", Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1, Allando.FoglalkoztatasModja.FoFoglalkozas1, 300000);
            vallalkozo.EVSZJAMOD = Allando.EgyeniSZJAFizetesModja.VallalSZJA1;
            vallalkozo.MinimumJarulekAlap = Allando.MinJarulekAlap.MinimalberM;
            Adatbazis.DB.SaveDB();
            lista.Show();

            // a Mégse az új számfejtést nem hagyja meg
            Gomb(SzamfejtesMegnyitasa<SzamfejtesVallalkozoForm>(lista, vallalkozo), "MegseButton");
            Assert.False(Adatbazis.DB.DbForintBer.SZAMFEJT.Any(s => s.JOGAZON == vallalkozo.JOGAZON));

            SzamfejtesVallalkozoForm kepernyo = SzamfejtesMegnyitasa<SzamfejtesVallalkozoForm>(lista, vallalkozo);
            Mezo<CalcBox>(kepernyo, "arbevetelCalcBox").ValueDecimal = 1000000;
            Mezo<CalcBox>(kepernyo, "koltsegCalcBox").ValueDecimal = 400000;
            // Revenue 1 000 000 minus costs 400 000 gives 600 000 of income; both values are set
            // before Szamol.
            Gomb(kepernyo, "SzamolButton");
            // 15 % of the 300 000 withdrawal = 45 000.
            Assert.Equal("45 000", Mezo<Label>(kepernyo, "szjaLabel").Text);
            // 18.5 % of 300 000 = 55 500.
            Assert.Equal("55 500", Mezo<Label>(kepernyo, "tbJarulekLabel").Text);
            // 9 % of the 600 000 income = 54 000.
            Assert.Equal("54 000", Mezo<Label>(kepernyo, "vallalkozoiSzjaLabel").Text);
            Assert.Empty(Gomb(kepernyo, "MentesButton"));

            SZAMFEJT sz = Adatbazis.DB.DbForintBer.SZAMFEJT.Single(s => s.JOGAZON == vallalkozo.JOGAZON);
            // 13 % of 300 000 = 39 000.
            Assert.Equal(39000, sz.SzocHoOsszeg);
            // 300 000 − 45 000 − 55 500 = 199 500.
            Assert.Equal(199500, sz.KifizetedoOsszeg);
            Assert.Equal(1000000, sz.VallalkozoiSZJAArbevetel);
            Assert.True(ListaSor(lista, vallalkozo).Szamfejtve);
            lista.Dispose();
        }
    }
}

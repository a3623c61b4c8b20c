/*
 * UI tests of the employment master form. A new employee is entered on screen, and rows are typed
 * into the deduction, wage supplement, TB benefit and other-benefit grids. The tests check what
 * reaches the database, what the month-2 payroll screen takes over, that closing never throws, and
 * the demo limit of one employment per type. Helpers open forms and pump messages with DoEvents,
 * fill grid rows through the cell editor, and press buttons while a timer closes any modal message
 * box and collects its text.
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
    public class JogviszonyTorzsFormTests
    {
        /// <summary>
        /// Searches the whole control tree by name; Single throws if the name is missing or appears
        /// more than once.
        /// </summary>
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        // megnyomja a gombot; a közben feldobott (modális) üzenetablak szövegét adja vissza (és bezárja), ha volt
        private static string Gomb(Form form, string nev)
        {
            // PerformClick runs synchronously, and a modal box shown from it runs its own message
            // loop, in which this WinForms Timer keeps ticking. Each tick closes the box so the
            // click can return. If several boxes appear, only the last text is kept; null means
            // none appeared.
            string uzenet = null;
            Timer figyelo = new Timer { Interval = 100 };
            figyelo.Tick += (s, e) =>
            {
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                if (ablak == null) return;
                // msgbox_text is a private field read by reflection when the box type has it;
                // otherwise the window title is taken.
                var szoveg = ablak.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                uzenet = szoveg != null ? (string)szoveg.GetValue(ablak) : ablak.Text;
                ablak.Close();
            };
            figyelo.Start();
            Mezo<Button>(form, nev).PerformClick();
            figyelo.Stop();
            return uzenet;
        }

        /// <summary>
        /// Callers pass a person with a null employment for a new entry, or an existing employment
        /// with a null person for editing. DoEvents lets the load handlers run before fields are
        /// read.
        /// </summary>
        private static JogviszonyTorzsForm Megnyit(JOGVISZONY jogviszony, SZEMELY szemely)
        {
            JogviszonyTorzsForm form = new JogviszonyTorzsForm(jogviszony, szemely);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // új alkalmazotti jogviszony a képernyőn: belépés, FEOR, havibér, heti 30 óra, négy gyermekes anyák kedvezménye
        private static string UjAlkalmazottFelvitele(SZEMELY szemely, out JogviszonyTorzsForm form, out bool bezarult)
        {
            form = Megnyit(null, szemely);
            bool zarva = false;
            // The flag is set only when the form raises this event; the tests expect it after a
            // successful save and not after the demo refusal.
            form.JogviszonyTorzsBezarEvent += () => zarva = true;
            // New entries default to the employee type.
            Assert.Equal(Allando.FoglalkoztatasJellege.Alkalmazott2.Azon, Mezo<ListaUserControl>(form, "foglJellListaControl").KivalasztottAzon);
            Mezo<MaskedTextBox>(form, "belepDatumTextBox").Text = "2022.02.01";
            Mezo<ListaUserControl>(form, "fEORListaControl").KivalasztottAzon = "2511";
            Mezo<CalcBox>(form, "haviberTextBox").Text = "450000";
            Mezo<ListaUserControl>(form, "munkaidoListaControl").KivalasztottAzon = Allando.MunkaidoTipus.ReszR;
            Mezo<CalcBox>(form, "hetiMunkaidoTextBox").Text = "30";
            Mezo<ChooseBox>(form, "Anya4GyermekChBox").Text = "I";
            Mezo<TextBox>(form, "Anya4GyermekKezdTextBox").Text = "2022.03.01";
            // The return value is the text of any message raised by OK; null means the save went
            // through without one.
            string uzenet = Gomb(form, "okButton");
            bezarult = zarva;
            return uzenet;
        }

        // új adatbázis egy személlyel, ahogy a személytörzs menti (üres telefon, e-mail)
        private static SZEMELY UjSzemely()
        {
            // Every call uses a new folder, so each test starts from its own database.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = new DateTime(1985, 4, 12), ADOAZON = "8412345673", TELEFON = "", EMAIL = "", MODDATE = DateTime.Now };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            Adatbazis.DB.SaveDB();
            return szemely;
        }

        // a rács új sora, ahogy a felhasználó kitölti: az első (kombó) cellában a megadott szövegű elem a szerkesztőben kiválasztva,
        // a többi cella beírva; a sorra lép
        private static void UjSor(GridViewControl racs, params object[] ertekek)
        {
            // ertekek[0] is the combo item text, and the cell values come from the second argument
            // onward; Rows.Add returns the new index, whose first cell becomes current.
            racs.CurrentCell = racs.Rows[racs.Rows.Add(new object[] { null }.Concat(ertekek.Skip(1)).ToArray())].Cells[0];
            racs.BeginEdit(false);
            ComboBox kombo = (ComboBox)racs.EditingControl;
            // Single requires exactly one combo item whose ToString equals the given text.
            kombo.SelectedItem = kombo.Items.Cast<object>().Single(e => e.ToString() == (string)ertekek[0]);
            racs.EndEdit();
        }

        // a képernyőn felvett új alkalmazotti jogviszony, újra megnyitva
        private static JogviszonyTorzsForm FelvettJogviszony(out JOGVISZONY jogviszony)
        {
            JogviszonyTorzsForm form;
            bool bezarult;
            // Null means the save raised no message.
            Assert.Null(UjAlkalmazottFelvitele(UjSzemely(), out form, out bezarult));
            // Single relies on the fresh database holding only this employment.
            jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.Single();
            return Megnyit(jogviszony, null);
        }

        // a jogviszony februári számfejtése, ahogy a számfejtések listája nyitja
        private static Form FebruariSzamfejtes(JOGVISZONY jogviszony)
        {
            // The payroll screen opens on the current month, so month 2 is set first.
            Globalis.AktualisHonapInt = 2;
            Form szamfejtes = SzamfejtesekListaForm.SzamfejtoKepernyo(jogviszony, null);
            szamfejtes.Show();
            Application.DoEvents();
            return szamfejtes;
        }

        [Fact]
        public void TetelracsokSoraiMentodnekEsASzamfejtesAtveszi()
        {
            JOGVISZONY jogviszony;
            JogviszonyTorzsForm form = FelvettJogviszony(out jogviszony);

            // sorváltáskor mentődik a sor; a betűs összegű nem
            GridViewControl levonas = Mezo<GridViewControl>(form, "levonasGridView");
            // Values follow the grid columns after the combo; by the asserts below, 30000 lands in
            // LEVFT, 300000 in Hatralek and 1 in Sorrend.
            UjSor(levonas, "Letiltás (bírósági végrehajtás)", "30000", null, null, "300000", null, "1");
            UjSor(levonas, "Szakszervezeti tagdíj", "20ab", null, null, null, null, "2");
            // Leaving row 1 tries to save it; the letters in its amount fail validation, so
            // JOGLEVON still holds only the first row.
            levonas.CurrentCell = levonas.Rows[0].Cells[0];
            Assert.Equal("Hibás szám!", levonas.Rows[1].Cells["LEVFT"].ErrorText);
            Assert.Single(jogviszony.JOGLEVON);
            levonas.Rows[1].Cells["LEVFT"].Value = "2000";
            // With the amount corrected, entering and leaving row 1 saves it.
            levonas.CurrentCell = levonas.Rows[1].Cells[0];
            levonas.CurrentCell = levonas.Rows[0].Cells[0];
            GridViewControl potlek = Mezo<GridViewControl>(form, "berpotlekGridView");
            UjSor(potlek, "Műszakpótlék 30 %", "20");
            // Moving to the new row saves the wage supplement row.
            potlek.CurrentCell = potlek.Rows[potlek.NewRowIndex].Cells[0];
            // a rács elhagyásakor (Rendben) is
            GridViewControl tbEllatas = Mezo<GridViewControl>(form, "tbEllatasGridView");
            UjSor(tbEllatas, "Táppénz", "15000");
            // The TB grid is left active, so OK has to save its pending row.
            form.ActiveControl = tbEllatas;
            Assert.Null(Gomb(form, "okButton"));

            // Resetting the context reloads from the database, so the asserts see stored values
            // and not objects still held in memory.
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.Single();
            Assert.Equal(2000m, jogviszony.JOGLEVON.Single(l => l.Sorrend == 2).LEVFT);
            JOGLEVON letiltas = jogviszony.JOGLEVON.Single(l => l.Sorrend == 1);
            Assert.Equal(30000m, letiltas.LEVFT);
            Assert.Equal(300000m, letiltas.Hatralek);
            Assert.Equal(20m, jogviszony.JOGPOTLEK.Single().POTMERT);
            Assert.Equal(15000m, jogviszony.JOGTBELL.Single().ELLATAS);

            // a februári számfejtés átveszi a levonást és a pótlékot
            Form szamfejtes = FebruariSzamfejtes(jogviszony);
            // 32000 = 30000 + 2000, both deductions taken over.
            Assert.Equal("32000", Mezo<TextBox>(szamfejtes, "levonasokOsszegTextBox").Text);
            Assert.Equal("20 690 Ft", Mezo<TextBox>(szamfejtes, "berpotlekTextBox").Text);   // a 450 000 Ft-os órabér 30 %-a 20 órára
        }

        // a levonás és az egyéb juttatás minden mezője a rácsban: a bírósági letiltás a nettó 33 %-áig vonható, a határozat és a
        // végrehajtó a levonás részletezésén; a '%' módú juttatás a bér százaléka
        [Fact]
        public void LevonasEsJuttatasMezoiASzamfejtesben()
        {
            JOGVISZONY jogviszony;
            JogviszonyTorzsForm form = FelvettJogviszony(out jogviszony);
            GridViewControl levonas = Mezo<GridViewControl>(form, "levonasGridView");
            // Among the values, 33 goes to LEVTILTMER, and the last two go to the decision number
            // and enforcer read from the details report below.
            UjSor(levonas, "Letiltás (bírósági végrehajtás)", "150000", null, "900000", "900000", null, "1", "20000", null, "33", "12.Vh.345/2021", "Dr. Végrehajtó Béla");
            levonas.CurrentCell = levonas.Rows[levonas.NewRowIndex].Cells[0];
            GridViewControl juttatas = Mezo<GridViewControl>(form, "egyebJutGridView");
            // The '%' mode makes 6 a rate of the wage rather than an amount: 450000 * 0.06 =
            // 27000.
            UjSor(juttatas, "Munkáltatói hozzájárulás önkéntes nyugdíjpénztárba", "6", null, "%");
            juttatas.CurrentCell = juttatas.Rows[juttatas.NewRowIndex].Cells[0];
            Assert.Null(Gomb(form, "okButton"));
            JOGLEVON letiltas = jogviszony.JOGLEVON.Single();
            Assert.Equal(33m, letiltas.LEVTILTMER);

            Form szamfejtes = FebruariSzamfejtes(jogviszony);
            Assert.Equal("27000", Mezo<TextBox>(szamfejtes, "egyebJuttOsszegTextBox").Text);   // a 450 000 Ft 6 %-a
            SZAMFEJT februar = Adatbazis.DB.DbForintBer.SZAMFEJT.Single();
            decimal netto = februar.OsszesBer - februar.TbJarulekOsszeg - februar.SZJAMerteke;
            // The employee keeps 67 % of net, rounded, and the rest is deducted; for example, a
            // net of 300000 keeps 201000, so 99000 is deducted instead of 150000.
            Assert.Equal(netto - Math.Round(netto * 0.67m), februar.SZLEVON.Single().TENYLEV);   // a 150 000 helyett a nettó 33 %-a
            // The details report's first data source holds a single header row whose properties
            // carry the decision data.
            object fej = ((System.Collections.IEnumerable)new LevonasReszletezesRiport(letiltas).AdatForras().First().Value).Cast<object>().Single();
            Assert.Equal("12.Vh.345/2021", fej.GetType().GetProperty("HATAROZATSZAM").GetValue(fej, null));
            Assert.Equal("Dr. Végrehajtó Béla", fej.GetType().GetProperty("VEGREHAJTONEV").GetValue(fej, null));
        }

        // az ablak bezárása (OK, Mégse; új és meglévő jogviszony; rácssorral és anélkül) nem áll le kivétellel: a megszűnő ablak
        // rácsai nem mentenek (a Mono táblája ilyenkor az oszlopait már törölte)
        [Fact]
        public void BezarasEsMegszunesKivetelNelkul()
        {
            JogviszonyTorzsForm form;
            bool bezarult;
            SZEMELY szemely = UjSzemely();
            form = Megnyit(null, szemely);
            // Cancel on a new, empty form closes and disposes it without any message.
            Assert.Null(Gomb(form, "megseButton"));
            Assert.True(form.IsDisposed);
            Assert.Null(UjAlkalmazottFelvitele(szemely, out form, out bezarult));
            Assert.True(form.IsDisposed);
            JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.Single();
            // OK is tried with a newly typed row and Cancel without one. Both move the current
            // cell to the new row and back before closing, so a grid row is current when the form
            // goes away.
            foreach (string gomb in new[] { "okButton", "megseButton" })
            {
                form = Megnyit(jogviszony, null);
                GridViewControl levonas = Mezo<GridViewControl>(form, "levonasGridView");
                if (gomb == "okButton") UjSor(levonas, "Szakszervezeti tagdíj", "2000", null, null, null, null, "1");
                levonas.CurrentCell = levonas.Rows[levonas.NewRowIndex].Cells[0];
                levonas.CurrentCell = levonas.Rows[0].Cells[0];
                Assert.Null(Gomb(form, gomb));
                Assert.True(form.IsDisposed);
            }
            // Only the row typed before OK is stored.
            Assert.Equal(2000m, jogviszony.JOGLEVON.Single().LEVFT);
        }

        [Fact]
        public void UjJogviszonyMenteseEsDemoKorlat()
        {
            JogviszonyTorzsForm form;
            bool bezarult;
            Assert.Null(UjAlkalmazottFelvitele(UjSzemely(), out form, out bezarult));
            Assert.True(bezarult);
            // A successful save closes the form with DialogResult.OK.
            Assert.Equal(DialogResult.OK, form.DialogResult);

            // újraolvasva az adatbázisból
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.Single();
            Assert.Equal(450000m, jogviszony.HAVIBER);
            Assert.Equal(30m, jogviszony.HETIMIDO);
            Assert.Equal(new DateTime(2022, 3, 1), jogviszony.Anya4GyermekKedvKezdete);
            Assert.Equal(true, jogviszony.JarAnya4GyermekKedvezmeny);
            Assert.Equal(new DateTime(2022, 2, 1), jogviszony.BELEPES);
            Assert.Equal("2511", jogviszony.FEORSZAM);
            Assert.Equal("20", jogviszony.ALKMINAZON);   // munkaviszony: a jellegből adódó biztosítási kód

            // a törzskarton a családi kedvezmény megosztását is kitölti: az új jogviszony megosztás nélküli
            TorzsKarton karton = new TorzsKarton(jogviszony);
            karton.Letrehoz();
            // A new employment has no family allowance sharing.
            Assert.Equal("nincs", karton.Mezok["CSKEDVMEG"]);

            // a módosító képernyő a mentett adatokkal nyílik
            JogviszonyTorzsForm modosito = Megnyit(jogviszony, null);
            Assert.Equal(450000m, Mezo<CalcBox>(modosito, "haviberTextBox").ValueDecimal);
            Assert.Equal("2022.03.01", Mezo<TextBox>(modosito, "Anya4GyermekKezdTextBox").Text);
            // The employment type cannot be changed once the employment is saved.
            Assert.False(Mezo<ListaUserControl>(modosito, "foglJellListaControl").Enabled);
            Gomb(modosito, "megseButton");

            // demó: minden jellegből egy jogviszony; a második alkalmazotti nem menthető, a képernyő nyitva marad
            SZEMELY masodik = Adatbazis.DB.DbForintBer.SZEMELY.Single();
            Assert.Equal("Demó verzióban minden jellegű jogviszonyból csak egyet lehet felvinni!", UjAlkalmazottFelvitele(masodik, out form, out bezarult));
            // The refused save does not raise the close event.
            Assert.False(bezarult);
            Assert.True(form.Visible);
            Gomb(form, "megseButton");
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
            // The save after Cancel and the reload confirm that nothing from the refused attempt
            // reached the database.
            Adatbazis.DB.SaveDB();
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            Assert.Equal(1, Adatbazis.DB.DbForintBer.JOGVISZONY.Count());
        }
    }
}

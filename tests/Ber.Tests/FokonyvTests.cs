/*
 * A shared xUnit class fixture builds one temp database for this class: a company with cost
 * centres and a TB payer setting, two employments (one on cost centre 01) and their computed
 * month-3 payrolls carrying TB benefits. Each test reopens that database through Megnyit in its
 * constructor, because the settings and globals it sets are static. The tests open the ledger
 * posting and custom list forms from the main window's menu. They also recompute the ledger
 * posting totals with and without the cost-centre split and check the per-code sums of the TB
 * payer report.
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
    /// <summary>
    /// A példacég költséghellyel és TB kifizetőhellyel, két kiszámolt márciusi számfejtéssel: Kissnél táppénz és
    /// gyermekápolási táppénz, Nagynál (a 01-es költséghelyen) táppénz.
    /// </summary>
    public class FokonyvAdatbazis
    {
        /// <summary>
        /// Each fixture instance gets its own GUID-named folder; tests also write their output and
        /// template files into it.
        /// </summary>
        public readonly string Konyvtar = Path.Combine(Path.GetTempPath(), "BerFokonyv" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The database is opened before the company's cost-centre settings are set, and the cost
        /// centre is saved before the employments are created, so muhely.KTGHELYAZON is read only
        /// after that save.
        /// </summary>
        public FokonyvAdatbazis()
        {
            Megnyit();
            VALLAL ceg = Adatbazis.DB.vallalat;
            ceg.KELLKTG = Allando.KoltseghelyTipusa.Van2;
            ceg.TBKIFHELY = Allando.TBKifizetoHely.AltalanosI;
            KTGHELY muhely = new KTGHELY { Kod = "01", KTGNEV = "Műhely", MODDATE = DateTime.Now };
            ceg.KTGHELY.Add(muhely);
            Adatbazis.DB.SaveDB();
            // The trailing arguments are ELLAZON and amount pairs: the first employment gets
            // benefit 1 with 45000 and benefit 2 with 12000, and the second gets benefit 1 with
            // 20000, which together give 77000.
            Szamfejtes(Alkalmazott("Kiss", "Anna", "8412345678", 400000, null), 1, 45000m, 2, 12000m);
            Szamfejtes(Alkalmazott("Nagy", "Béla", "8512345670", 312345, muhely.KTGHELYAZON), 1, 20000m);
        }

        /// <summary>
        /// Points the static settings at this fixture's folder, clears the current company id and
        /// sets month 3, then opens the database. It runs here and again before every test, because
        /// other tests in this document point the same static settings at other folders.
        /// </summary>
        public void Megnyit()
        {
            Settings.Default.AdatKonyvtar = Konyvtar;
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
        }

        /// <summary>
        /// Creates a person and a full-time, time-wage main employment with the given monthly wage
        /// and optional cost centre id. Both are saved before returning, so the caller can use the
        /// employment's JOGAZON.
        /// </summary>
        private static JOGVISZONY Alkalmazott(string vezeteknev, string utonev, string adoazon, decimal haviber, int? koltseghely)
        {
            SZEMELY szemely = new SZEMELY { VEZNEV = vezeteknev, UTONEV = utonev, SZULIDO = new DateTime(1980, 5, 5), ADOAZON = adoazon, TAJ = "123456788", TELEFON = "", EMAIL = "", BANKSZ = "", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = haviber, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, ALAPSZAB = 20, KTGHELY = koltseghely, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            return jogviszony;
        }

        // márciusi számfejtés a TB ellátásokkal (ELLAZON, összeg párok), ahogy a TB ellátások ablak rögzíti őket
        private static void Szamfejtes(JOGVISZONY jogviszony, params object[] ellatasok)
        {
            // The payroll row is added for the current company before SzamfejtesAlkalmazott wraps
            // it for month 3.
            SZAMFEJT uj = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(uj);
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(uj, 3);
            // Arguments are read two at a time, so the ids must be boxed ints and the amounts
            // boxed decimals (hence the m suffixes at the call sites), or the casts throw.
            for (int i = 0; i < ellatasok.Length; i += 2)
            {
                SZTBEL t = new SZTBEL();
                uj.SZTBEL.Add(t);
                // Copies the benefit type from the TBELLATAS catalogue into the row; First throws
                // if the ELLAZON is not in it. ELLATAS and EVHO are set after the copy, so the
                // copy cannot overwrite them.
                Ber.Szamfejtes.MasolTBEll2Szamf(Adatbazis.DB.DbForintBer.TBELLATAS.First(e => e.ELLAZON == (int)ellatasok[i]), ref t);
                t.ELLATAS = (decimal)ellatasok[i + 1];
                t.EVHO = "2203";
            }
            // Szamol runs only after all benefit rows are attached, so the computation includes
            // them, and the save then stores the result.
            szamfejtes.Szamol();
            Adatbazis.DB.SaveDB();
        }
    }

    /// <summary>
    /// xUnit builds the FokonyvAdatbazis once for all tests of this class and passes the same
    /// instance to each test's constructor.
    /// </summary>
    public class FokonyvTests : IClassFixture<FokonyvAdatbazis>
    {
        private readonly FokonyvAdatbazis adatok;

        public FokonyvTests(FokonyvAdatbazis adatok)
        {
            this.adatok = adatok;
            adatok.Megnyit();
        }

        /// <summary>
        /// Searches the whole control tree by name; Single throws if the name is missing or found
        /// more than once.
        /// </summary>
        private static T Vezerlo<T>(Control form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        /// <summary>
        /// Program.foForm must be created and shown before this is called. DoEvents lets the click
        /// open the form before OpenForms is searched, and Single fails if none or several forms of
        /// that type are open.
        /// </summary>
        private static T MenubolNyit<T>(string menuPont) where T : Form
        {
            ((ToolStripMenuItem)Program.foForm.MainMenuStrip.Items.Find(menuPont, true).Single()).PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void FokonyviFeladasAMenubolAzOleDbHibajaig()
        {
            string mappa = Path.Combine(adatok.Konyvtar, "feladas");
            Program.foForm = new FoForm();
            Program.foForm.Show();
            using (AtadasFokonyvbeForm form = MenubolNyit<AtadasFokonyvbeForm>("fokonyviFeladasMenuItem"))
            {
                // The form opens on the current month 3, with sequence number 000 and the save
                // target selected.
                Assert.Equal("2022.03", Vezerlo<Label>(form, "EvHonapLabel").Text);
                Assert.Equal("000", Vezerlo<MaskedTextBox>(form, "sorszamTextBox").Text);
                Assert.Equal("Mentés", Vezerlo<ListBox>(form, "HovaListBox").SelectedItem);
                Vezerlo<TextBox>(form, "programHelyeTextBox").Text = mappa;

                // a dBase táblák az OleDb Jet-en át készülnének, az Mono alatt nincs: a feladás a kapcsolatnál megáll, a FELAD.PAR nem készül el
                Assert.Throws<NotImplementedException>(() => Vezerlo<Button>(form, "OKButton").PerformClick());
                // The output folder is created before the export stops, and no file is written
                // into it.
                Assert.True(Directory.Exists(mappa));
                Assert.Empty(Directory.GetFiles(mappa));
            }
            // Program.foForm is static, so it is disposed and cleared so that later tests start
            // without it.
            Program.foForm.Dispose();
            Program.foForm = null;
        }

        /// <summary>
        /// A feladás tételei ugyanazokkal a hívásokkal, mint az AtadasFokonyvbeForm.Atad (ott az OleDb írással egy menetben):
        /// a nem bontott oldal a teljes összesítésből, a költséghelyenként bontott oldal a használt költséghelyek összesítéseiből.
        /// A tartozik és a követel oldal is minden tételnél az összesítő havi értéke.
        /// </summary>
        [Fact]
        public void FokonyviFeladasTartozikEsKovetelOsszegeAzOsszesitoe()
        {
            // Only posting items that have a journal, a credit account and a debit account take
            // part.
            var elemek = Adatbazis.DB.vallalat.KontirElemAdat.Where(
                k => !String.IsNullOrEmpty(k.KonyvNaplo) && !String.IsNullOrEmpty(k.KovetelSzamla) && !String.IsNullOrEmpty(k.TartozikSzamla)).ToList();
            var osszesites = new OsszesitoSzamitas();
            // The first pass without cost-centre split gives the full totals; a null result from
            // AdatLekerdez for month 3 counts as 0.
            osszesites.Szamol(false);
            Dictionary<int, decimal> osszesito = elemek.ToDictionary(k => k.ID, k => osszesites.AdatLekerdez(k, 3) ?? 0);
            // A side that is not split by cost centre takes the full total; a split side starts at
            // 0 and is summed per cost centre below.
            Dictionary<int, decimal> tartozik = elemek.ToDictionary(k => k.ID, k => k.TartozikKoltseghelyBontva == false ? osszesito[k.ID] : 0);
            Dictionary<int, decimal> kovetel = elemek.ToDictionary(k => k.ID, k => k.KovetelKoltseghelyBontva == false ? osszesito[k.ID] : 0);

            List<string> koltseghelyek = osszesites.HasznaltKoltseghelyKodok(true);
            // The used cost centres are expected to be the empty code and 01, matching the two
            // employments' settings.
            Assert.Equal(new[] { "", "01" }, koltseghelyek);
            foreach (string koltseghely in koltseghelyek)
            {
                // Each pass recomputes the summary for one cost centre code, so the AdatLekerdez
                // calls that follow return that cost centre's share.
                osszesites.Szamol(true, koltseghely, null, null, true);
                foreach (var k in elemek)
                {
                    if (k.TartozikKoltseghelyBontva == true) tartozik[k.ID] += osszesites.AdatLekerdez(k, 3) ?? 0;
                    if (k.KovetelKoltseghelyBontva == true) kovetel[k.ID] += osszesites.AdatLekerdez(k, 3) ?? 0;
                }
            }

            // For every item, both sides must add back up to the unsplit total.
            Assert.Equal(osszesito, tartozik);
            Assert.Equal(osszesito, kovetel);
            Assert.True(osszesito[elemek.Single(k => k.KontirAzon == "g_ber_bet").ID] > 0);
            // 77000 = 45000 + 12000 + 20000, all TB benefits of the fixture.
            Assert.Equal(77000m, osszesito[elemek.Single(k => k.KontirAzon == "g_tbellat").ID]);
        }

        [Fact]
        public void EgyediListaKetJogviszonyra()
        {
            string rtf = Path.Combine(adatok.Konyvtar, "igazolas.rtf");
            // The template has two [!#...] placeholders, which the form is expected to replace for
            // each selected employment.
            File.WriteAllText(rtf, @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs24 Igazol\'e1s\par N\'e9v: [!#SZEMELY_NEV]\par Ad\'f3azonos\'edt\'f3: [!#SZEMELY_ADOAZON]\par}");
            Adatbazis.DB.DbForintBer.AddToEgyediListak(new EgyediListak { Megnevezes = "igazolas", FileNev = rtf, Peldanyszam = 1 });
            // egy ki nem jelölt lista is (a jelölőoszlop kezdőértéke a rácsban)
            Adatbazis.DB.DbForintBer.AddToEgyediListak(new EgyediListak { Megnevezes = "masik", FileNev = rtf, Peldanyszam = 1 });
            Adatbazis.DB.SaveDB();
            Program.foForm = new FoForm();
            Program.foForm.Show();
            using (EgyediRTFRiportForm form = MenubolNyit<EgyediRTFRiportForm>("egyediListakMenuItem"))
            {
                DataGridView jogviszonyok = Vezerlo<DataGridView>(form, "JogviszonyGridView");
                DataGridView listak = Vezerlo<DataGridView>(form, "EgyediListaGridView");
                // Both fixture employments are listed, and every one is ticked.
                Assert.Equal(2, jogviszonyok.Rows.Count);
                foreach (DataGridViewRow sor in jogviszonyok.Rows) sor.Cells["KIVALASZT"].Value = true;
                // Only the list named igazolas is ticked, found through the EgyediListak object in
                // the row Tag; rows without a Tag are skipped.
                listak.Rows.Cast<DataGridViewRow>().Single(s => s.Tag != null && ((EgyediListak)s.Tag).Megnevezes == "igazolas").Cells[0].Value = true;

                TabControl fulek = Vezerlo<TabControl>(form, "tabControl");
                // Switching to the second tab fills the text control from the template for the
                // first ticked employment, and kovButton steps to the next one.
                fulek.SelectedIndex = 1;
                Control szoveg = Vezerlo<TXTextControl.TextControl>(form, "textControl");
                Assert.Contains("Név: Kiss Anna", szoveg.Text);
                Assert.Contains("Adóazonosító: 8412345678", szoveg.Text);
                Vezerlo<Button>(form, "kovButton").PerformClick();
                Assert.Contains("Név: Nagy Béla", szoveg.Text);
                Assert.Contains("Adóazonosító: 8512345670", szoveg.Text);
                // No placeholder may be left unreplaced.
                Assert.DoesNotContain("[!", szoveg.Text);
            }
            Program.foForm.Dispose();
            Program.foForm = null;
        }

        [Fact]
        public void TBKifizetohelyiElszamolasKodonkentiOsszegei()
        {
            TBKifizetohelyiElszamolasRiport riport = new TBKifizetohelyiElszamolasRiport();
            riport.Szamol();
            Assert.Equal(65000m, riport.MezoErtekek["601003"]);   // táppénz: Kiss 45 000 + Nagy 20 000
            Assert.Equal(12000m, riport.MezoErtekek["601013"]);   // gyermekápolási táppénz
            Assert.Equal(0m, riport.MezoErtekek["601001"]);
            // 770 is 1 % of 77000, the sum of all three benefits.
            Assert.Equal(770m, riport.MezoErtekek["601201"]);     // 1 % költségtérítés
            // 65000 / 3 = 21666.67, which rounds to 21667.
            Assert.Equal(21667m, riport.MezoErtekek["602001"]);   // a táppénz harmada (táppénz-hozzájárulás)
        }
    }
}

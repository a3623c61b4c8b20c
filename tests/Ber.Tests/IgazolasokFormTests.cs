/*
 * UI tests of the certificates form for employees, each starting from a fresh temp database. One
 * test types a garnishment into the debt-certificate grid and checks that the printed text carries
 * it. The other computes month 3 for an employee who leaves that month, is partly taxed under EKHO
 * and pays child support. It then checks that the report on each tab shows the payroll's figures.
 * Mezo finds controls by name, and Ertek reads a field of the single row in a report data source
 * by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber;
using Ber.CustomControls;
using Ber.Properties;
using ClassExtensions;
using Xunit;

namespace Ber.Tests
{
    public class IgazolasokFormTests
    {
        /// <summary>
        /// Searches the whole control tree by name; Single throws if the name is missing or appears
        /// more than once.
        /// </summary>
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        /// <summary>
        /// Expects the named data source to hold exactly one row. GetProperty returns null for an
        /// unknown field name, so GetValue then throws a NullReferenceException.
        /// </summary>
        private static object Ertek(RiportAlap riport, string nev, string adatForras = "DataSet")
        {
            object sor = ((IEnumerable)riport.AdatForras().Single(d => d.Name == adatForras).Value).Cast<object>().Single();
            return sor.GetType().GetProperty(nev).GetValue(sor, null);
        }

        // a tartozásigazolás rácsában a jogcím kombója a levonás jogcímével nyílik, és elhagyható: a beírt határozatszám,
        // hátralék és jogosult az igazoláson
        [Fact]
        public void TartozasigazolasRacsabaGepelve()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            Program.foForm = new FoForm();
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345678", TAJ = "123456788", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY { FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1), HAVIBER = 400000, MODDATE = DateTime.Now };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            // The deduction type is 2, which is the item the grid's JOGCIM combo is expected to
            // open on.
            jogviszony.JOGLEVON.Add(new JOGLEVON { LEVAZON = 2, LEVFT = 30000, LEVMAX = 300000, Hatralek = 300000, Sorrend = 1 });
            Adatbazis.DB.SaveDB();

            IgazolasokForm form = new IgazolasokForm(Szamfejtes.Tipus.Alkalmazott);
            form.Show();
            // N lists everyone, not only leavers, so the new person appears.
            Mezo<ChooseBox>(form, "CsakKilepettekChBox").Text = "N";
            TabControl fulek = Mezo<TabControl>(form, "tabControl");
            fulek.SelectedTab = fulek.TabPages["tartozasIgazolasTabPage"];
            GridViewControl racs = Mezo<GridViewControl>(form, "TartozasIgazolasGridView");
            racs.CurrentCell = racs.Rows[0].Cells["JOGCIM"];
            racs.BeginEdit(false);
            Assert.EndsWith("2 - Letiltás (bírósági végrehajtás)", racs.EditingControl.Text);
            foreach (var beiras in new[] { new[] { "HATSZAM", "12.Vh.345/2021" }, new[] { "HATRALEK", "250000" }, new[] { "NEV", "Dr. Végrehajtó Béla" } })
            {
                racs.CurrentCell = racs.Rows[0].Cells[beiras[0]];
                // Guards that setting CurrentCell really moved to the named column before typing
                // into it.
                Assert.Equal(beiras[0], racs.CurrentCell.OwningColumn.Name);
                racs.BeginEdit(true);
                racs.EditingControl.Text = beiras[1];
                racs.EndEdit();
            }
            // JOGCIM was only opened, never edited, and it still holds deduction type 2 after the
            // other cells were typed.
            Assert.Equal(2, racs.Rows[0].Cells["JOGCIM"].Value);

            Mezo<Button>(form, "tartozasIgazolasButton").PerformClick();
            // Szoveg is read from the Hatarozat data source of the report built by the button.
            string szoveg = (string)Ertek(Mezo<ReportViewerEx>(form, "MILReportViewer").FoRiport, "Szoveg", "Hatarozat");
            Assert.Contains("12.Vh.345/2021", szoveg);
            // The typed 250000 is printed with a space as the thousands separator.
            Assert.Contains("250 000", szoveg);
            Assert.Contains("Dr. Végrehajtó Béla", szoveg);
            form.Close();
        }

        // márciusban kilépő, részben EKHO szerint adózó, tartásdíjat fizető alkalmazott: a március számfejtése után
        // az igazolások a számfejtés összegeit, a tartozásigazolás a levonás határozatát hordják
        [Fact]
        public void KilepoIgazolasaiAKiszamoltHonapOsszegeivel()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            // Month 3 is set before the database is opened, because the payroll below is computed
            // for month 3.
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            Program.foForm = new FoForm();

            // The EKHO fields on the person and the employment give the payroll EKHO income, which
            // the assert after Szamol checks.
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kilépő", UTONEV = "Kata", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345678", TAJ = "123456788", EKHOMaximum = 60000000, MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1,
                BELEPES = new DateTime(2021, 1, 1), KILEPES = new DateTime(2022, 3, 31), KILEPOK = 1,
                HAVIBER = 400000, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI,
                BERFORM = Allando.BerezesiForma.Ido1, TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, ALAPSZAB = 20,
                EKHOValasztasa = true, NemEKHOSzerintAdozoOsszeg = 250000, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            // az előző évből átvett havi járulékalapok (az álláskeresési igazolás négy negyedéve: 2021)
            for (int ho = 1; ho <= 12; ho++)
                jogviszony.EGBiztJarulekElozoEv.Add(new EGBiztJarulekElozoEv { Ho = ho, RendszeresJarulekAlap = 380000, NemRendszeresJarulekAlap = ho == 12 ? 100000 : 0 });
            // Deduction type 3 with a decision number; the debt certificate below must show this
            // number and the child support title.
            jogviszony.JOGLEVON.Add(new JOGLEVON { LEVAZON = 3, LEVHAT = "12.P.123/2021", LEVSZMIN = 20000, LEVMAX = 500000, Hatralek = 150000, LEVKOZL = "", Megjegyzes = "" });
            Adatbazis.DB.SaveDB();
            SZAMFEJT marcius = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(marcius);
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(marcius, 3);
            // The calendar is refreshed with FizetettTavollet before Szamol, so the computation
            // works on a filled calendar.
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
            szamfejtes.Szamol();
            Adatbazis.DB.SaveDB();
            // Makes sure the compared figures are non-zero, so the equalities below cannot pass on
            // empty values.
            Assert.True(marcius.TbJarulekOsszeg > 0 && marcius.SZJAMerteke > 0 && marcius.EKHOsJovedelem > 0);

            IgazolasokForm form = new IgazolasokForm(Szamfejtes.Tipus.Alkalmazott);
            form.Show();
            // a nem csak kilépettekre újratöltött lista aktuális (egyetlen) személyével a jogviszonya is betöltődik, kiválasztva
            Mezo<ChooseBox>(form, "CsakKilepettekChBox").Text = "N";
            Assert.Equal(jogviszony.JOGAZON, Mezo<JogviszonyGrid>(form, "JogviszonyGridView").AktualisJogviszony());
            TabControl fulek = Mezo<TabControl>(form, "tabControl");

            fulek.SelectedTab = fulek.TabPages["jarulekTabPage"];
            RiportAlap jarulek = Mezo<ReportViewerEx>(form, "jarulekReportViewer").FoRiport;
            // This report holds strings, so the expected values are formatted with the same
            // toStringHu(10, 0, true) call.
            Assert.Equal(marcius.TbJarulekOsszeg.toStringHu(10, 0, true), Ertek(jarulek, "TbJArOsszeg"));
            Assert.Equal(marcius.TbJarulekAlap.toStringHu(10, 0, true), Ertek(jarulek, "TbJarAlap"));

            fulek.SelectedTab = fulek.TabPages["ekhoTabPage"];
            RiportAlap ekho = Mezo<ReportViewerEx>(form, "ekhoReportViewer").FoRiport;
            // The EKHO report holds decimals, compared directly; its 15 % field is the individual
            // EKHO tax plus the individual EKHO contribution.
            Assert.Equal(marcius.EKHOsJovedelem, Ertek(ekho, "Bevetel_3_1_b"));
            Assert.Equal(marcius.EKHOSZJAMaganszemelyOszeg + marcius.EKHOTbJarulekMaganszemelyOsszeg, Ertek(ekho, "EKHO15Szaz_3_1"));

            fulek.SelectedTab = fulek.TabPages["KilepoTabPage"];
            Dictionary<string, string> adatlap = Mezo<RTFViewer>(form, "AdatlapRTFViewer").Riport.Mezok;
            // Field 1-D is total pay minus EKHO income, the part taxed in the ordinary way.
            Assert.Equal((marcius.OsszesBer - marcius.EKHOsJovedelem).toStringHu(), adatlap["1-D"]);
            Assert.Equal(marcius.SZJAMerteke.toStringHu(), adatlap["65-B"]);
            Assert.Equal(marcius.TbJarulekOsszeg.toStringHu(), adatlap["IV_3-B"]);

            fulek.SelectedTab = fulek.TabPages["tartozasIgazolasTabPage"];
            Mezo<Button>(form, "tartozasIgazolasButton").PerformClick();
            Assert.Equal("12.P.123/2021", Ertek(Mezo<ReportViewerEx>(form, "MILReportViewer").FoRiport, "HatarozatSzam", "Hatarozat"));
            // a jogcím a kombó elemének szövegéből (a Mono cellája a ValueMember szerinti kódot tartja)
            Assert.StartsWith("1. tartozás:              Gyermektartásdíj", (string)Ertek(Mezo<ReportViewerEx>(form, "MILReportViewer").FoRiport, "Szoveg", "Hatarozat"));

            fulek.SelectedTab = fulek.TabPages["AllaskerTabPage"];
            // The job-seeker certificate fields are filled only when BetoltButton is pressed.
            Mezo<Button>(form, "BetoltButton").PerformClick();
            Dictionary<string, string> jaradek = Mezo<RTFViewer>(form, "JaradekRTFViewer").Riport.Mezok;
            Assert.Equal("2021.01.01", jaradek["15NEGYEDEV_KEZDET"]);
            // 12 * 380000 + 100000 = 4 660 000, the prior-year regular and non-regular bases added
            // up; 17_HONAPOK counts those 12 months.
            Assert.Equal("4 660 000", jaradek["16_MUNK_JAR"].Trim());
            Assert.Equal("12,00", jaradek["17_HONAPOK"].Trim());
            form.Close();
        }
    }
}

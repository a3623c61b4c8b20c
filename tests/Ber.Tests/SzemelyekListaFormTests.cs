/*
 * Drives the person list form end to end against a freshly opened database in a temporary folder.
 * Szemely seeds people with employment records, Mezo finds controls by name, and Gomb clicks a
 * button while a timer answers the message boxes it raises. The test checks the grid rows and the
 * personnel report from the list button. It then checks that deleting a person also removes their
 * employment records, dependants, dependant month rows, payroll runs and wage supplements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ber;
using Ber.CustomControls;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    public class SzemelyekListaFormTests
    {
        private static T Mezo<T>(Form form, string nev) where T : Control
        {
            // Searches the whole control tree, and Single throws when the name matches no control
            // or several.
            return (T)form.Controls.Find(nev, true).Single();
        }

        // megnyomja a gombot; a közben feldobott üzenetablakokra Igen-t mond, a szövegüket adja vissza
        private static List<string> Gomb(Form form, string gomb)
        {
            List<string> uzenetek = new List<string>();
            // A Windows Forms timer ticks on the UI thread even inside a message box's modal loop,
            // so it can answer dialogs while PerformClick is still blocked.
            Timer figyelo = new Timer { Interval = 100 };
            figyelo.Tick += (s, e) =>
            {
                Form ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                if (ablak == null) return;
                // a Mono üzenetablaka a szöveget a msgbox_text mezőben tartja
                FieldInfo szoveg = ablak.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                uzenetek.Add(szoveg != null ? (string)szoveg.GetValue(ablak) : ablak.Text);
                // Setting DialogResult closes the modal window with Yes; several boxes in a row
                // are each answered on a later tick.
                ablak.DialogResult = DialogResult.Yes;
            };
            figyelo.Start();
            Mezo<Button>(form, gomb).PerformClick();
            figyelo.Stop();
            return uzenetek;
        }

        private static SZEMELY Szemely(string vezeteknev, string utonev, string adoazon, params string[] jellegek)
        {
            // Only names, tax ID and employment kinds vary; TAJ, birth date and empty contact
            // fields are shared, and one employment record is added per given kind.
            SZEMELY szemely = new SZEMELY { VEZNEV = vezeteknev, UTONEV = utonev, ADOAZON = adoazon, TAJ = "123456788", SZULIDO = new DateTime(1980, 5, 5), TELEFON = "", EMAIL = "", BANKSZ = "", MODDATE = DateTime.Now };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            foreach (string jelleg in jellegek)
            {
                szemely.JOGVISZONY.Add(new JOGVISZONY
                {
                    FoglalkozasJellege = jelleg, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2022, 1, 1),
                    HAVIBER = 300000, HETIMIDO = 40, MUNKAKOR = "Könyvelő", MODDATE = DateTime.Now
                });
            }
            Adatbazis.DB.SaveDB();
            return szemely;
        }

        [Fact]
        public void SzemelyTorleseEsSzemelyekListaja()
        {
            // A new GUID folder per run opens an empty database, so the identifiers and counts
            // below come only from this test.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerSzemelyek" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            // Two employment records make Anna appear twice in the report.
            SZEMELY anna = Szemely("Kiss", "Anna", "8412345678", Allando.FoglalkoztatasJellege.Alkalmazott2, Allando.FoglalkoztatasJellege.Egyeb5);
            int kiss = anna.SZEMELYAZ;
            // eltartottja havi sorral, számfejtése bérpótlékkal: a törléssel ezek sem maradhatnak meg
            JOGVISZONY jogviszony = anna.JOGVISZONY.First();
            ELTARTOTT gyerek = new ELTARTOTT { VNEV = "Kiss", KNEV = "Dani", ELTKOD = Allando.EltartottTipus.Kedvezmenyezett1, MODDATE = DateTime.Now };
            anna.ELTARTOTT.Add(gyerek);
            jogviszony.JOGEltartott.Add(new JOGEltartott { ELTARTOTT = gyerek, Honap = 1, Tipus = Allando.EltartottTipus.Kedvezmenyezett1, MODDATE = DateTime.Now });
            SZAMFEJT szamfejtes = new SZAMFEJT { GyorsVAzon = Globalis.AktualisVAzon, IDOSZAK = 1 };
            jogviszony.SZAMFEJT.Add(szamfejtes);
            szamfejtes.SZBERPOT.Add(new SZBERPOT { POTAZON = 1, ORA = 10, MODDATE = DateTime.Now });
            Adatbazis.DB.SaveDB();
            int nagy = Szemely("Nagy", "Béla", "8512345670", Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6).SZEMELYAZ;
            // más cég személye: nincs a listán
            Adatbazis.DB.DbForintBer.AddToSZEMELY(new SZEMELY { VAzon = "9999", VEZNEV = "Idegen", UTONEV = "Ede", ADOAZON = "8000000000", MODDATE = DateTime.Now });
            Adatbazis.DB.SaveDB();

            SzemelyekListaForm lista = new SzemelyekListaForm();
            lista.Show();
            Application.DoEvents();
            SzemelyGrid grid = Mezo<SzemelyGrid>(lista, "GridView");
            // Row tags hold person identifiers, expected in the order Kiss, Nagy.
            Assert.Equal(new object[] { kiss, nagy }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).ToArray());
            Assert.False(Mezo<Button>(lista, "MindTorolButton").Visible);

            // személytörzs lista a Lista gombbal, az egyszerűsített foglalkoztatottakkal
            Assert.Equal(new[] { "Az egyszerűsített foglalkoztatottak is szerepeljenek a listán?" }, Gomb(lista, "listaButton"));
            ReportForm riport = Application.OpenForms.OfType<ReportForm>().Single();
            Application.DoEvents();
            ReportViewerEx megjelenito = (ReportViewerEx)typeof(ReportForm).GetField("reportViewer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(riport);
            Assert.IsType<SzemelyekRiport>(megjelenito.AlRiport);
            // Report rows are read by reflection because their element type is known only at run
            // time.
            List<object> sorok = ((IEnumerable)megjelenito.LocalReport.DataSources["DataSet"].Value).Cast<object>().ToList();
            Func<object, string, string> ertek = (sor, nev) => (string)sor.GetType().GetProperty(nev).GetValue(sor, null);
            Assert.Equal(new[] { "Kiss Anna", "Kiss Anna", "Nagy Béla" }, sorok.Select(s => ertek(s, "SzemelyNev").Trim()).OrderBy(n => n).ToArray());
            Assert.Equal("Egyszerűsített foglalkoztatás", ertek(sorok.Single(s => ertek(s, "Adoazonosito") == "8512345670"), "FoglJelleg"));
            riport.Close();
            Application.DoEvents();
            Assert.True(lista.Enabled);

            // Kiss Anna törlése a jogviszonyaival
            grid.CurrentCell = grid.FindRowTag(kiss).Cells[0];
            List<string> kerdesek = Gomb(lista, "torlesButton");
            // Deletion asks twice, first naming the person, then confirming, and Gomb answers both
            // with Yes.
            Assert.Equal(2, kerdesek.Count);
            Assert.Contains("Kiss Anna törlése", kerdesek[0]);
            Assert.Equal("Biztosan törli?", kerdesek[1]);
            Assert.Equal(new object[] { nagy }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).ToArray());

            // The assertions below query the context after this reset, not the one the form worked
            // with.
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            Assert.Null(Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(sz => sz.SZEMELYAZ == kiss));
            Assert.Empty(Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => j.SZEMELYAZ == kiss));
            Assert.Empty(Adatbazis.DB.DbForintBer.ELTARTOTT.Where(e => e.SZEMELYAZ == kiss));
            // These tables must be wholly empty because only Anna had dependant months, payroll
            // runs and supplements.
            Assert.Empty(Adatbazis.DB.DbForintBer.JOGEltartott);
            Assert.Empty(Adatbazis.DB.DbForintBer.SZAMFEJT);
            Assert.Empty(Adatbazis.DB.DbForintBer.SZBERPOT);
            Assert.Single(Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => j.SZEMELYAZ == nagy));
            lista.Close();
            lista.Dispose();
        }
    }
}

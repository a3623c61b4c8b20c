/*
 * Checks the payroll reports against one shared example database. A fixture builds a temporary
 * company with two employees: Kiss has two dependent children and five days of paid holiday in
 * March, and Nagy is under 25 with a four-month working-time frame. The fixture then computes both
 * March payrolls. Each test builds a report object, reads one of its named data sources through
 * reflection helpers, and compares single fields with values traced from that data. RTF reports
 * are checked through their Mezok dictionary after Letrehoz. Two tests drive the report and
 * print-settings forms through their controls, and the one test that adds deductions deletes them
 * at its end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber;
using Ber.Properties;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Ber.Tests
{
    /// <summary>A riportok közös adatbázisa: a példacég két alkalmazottal és kiszámolt márciussal.</summary>
    public class RiportAdatbazis
    {
        /// <summary>
        /// Each fixture instance gets a fresh folder under the temp path, so the database built
        /// here stays apart from other runs; the print test also writes its PDF into it.
        /// </summary>
        public readonly string Konyvtar = Path.Combine(Path.GetTempPath(), "BerRiport" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by the constructor and read by the tests to reach Kiss's and Nagy's employment and
        /// Kiss's March számfejtés.
        /// </summary>
        public int KissJogazon, NagyJogazon, KissSzamfazon;

        /// <summary>
        /// Runs in a fixed order: open the database, create both employees, attach Kiss's children
        /// and SZJA data, set Nagy's frame fields, save, and only then compute the payrolls, so the
        /// computations see every setting.
        /// </summary>
        public RiportAdatbazis()
        {
            Megnyit();
            JOGVISZONY kiss = Alkalmazott("Kiss", "Anna", "8412345678", new DateTime(1980, 5, 5), 400000);
            // Read after Alkalmazott has saved, so the id comes from the stored row.
            KissJogazon = kiss.JOGAZON;
            // két kedvezményezett gyermek márciusban
            foreach (string nev in new[] { "Kiss Bence", "Kiss Dóra" })
            {
                // KNEV takes the second word of the name, so "Kiss Bence" gives "Bence".
                ELTARTOTT gyerek = new ELTARTOTT { VNEV = "Kiss", KNEV = nev.Split(' ')[1], ELTKOD = Allando.EltartottTipus.Kedvezmenyezett1, MODDATE = DateTime.Now };
                kiss.SZEMELY.ELTARTOTT.Add(gyerek);
                // Honap = 3 makes the children count for March only, which is why the
                // multi-company family report expects 2 in EltartottFo03 and 0 in EltartottFo04.
                kiss.JOGEltartott.Add(new JOGEltartott { ELTARTOTT = gyerek, Honap = 3, Tipus = Allando.EltartottTipus.Kedvezmenyezett1, MODDATE = DateTime.Now });
            }
            // The SZJAM30 test reads this back and expects HOZOTT_ADAT to be "N".
            kiss.SZEMELY.SzemelySZJAAdat.Add(new SzemelySZJAAdat { VanHozottAdat = false });
            // 25 év alatti, négyhavi munkaidőkerettel
            JOGVISZONY nagy = Alkalmazott("Nagy", "Béla", "8512345670", new DateTime(2000, 1, 10), 312345);
            // A 4-month frame starting on 2022-01-01 gives January to April, which the
            // Munkaidokeret test expects as "2022.01-2022.04. hó".
            nagy.KERETHO = 4;
            nagy.MunkKeretKezdete = new DateTime(2022, 1, 1);
            nagy.ELTERO = true;
            nagy.FiatalKedvezmenyEnged = true;
            NagyJogazon = nagy.JOGAZON;
            // Saves Kiss's dependants and Nagy's frame settings before the payrolls are computed.
            Adatbazis.DB.SaveDB();
            // TOL 7 to IG 11 is Monday to Friday, 7–11 March 2022. That is 5 holiday days out of
            // 22 working days, leaving 17 worked days: base pay 400 000 × 17 / 22 ≈ 309 091 and
            // holiday pay 400 000 × 5 / 22 ≈ 90 909.
            KissSzamfazon = Szamfejtes(KissJogazon, new SZTAVOL { TAVOKAZ = Allando.SzabadsagAzon, TOL = 7, IG = 11, FIZETETT = true });
            // Nagy's számfejtés id is not kept; the tests reach it through the reports by tax id.
            Szamfejtes(NagyJogazon);
        }

        /// <summary>
        /// Points the static settings at this fixture's folder, clears AktualisVAzon and selects
        /// March before opening the database. The other test classes here change the same statics,
        /// so every test calls this again.
        /// </summary>
        public void Megnyit()
        {
            Settings.Default.AdatKonyvtar = Konyvtar;
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
        }

        /// <summary>
        /// Adds a full-time, 40-hour, time-wage employee with 20 days of base holiday and entry on
        /// 2021-01-01. The employee is linked to the company through its person and saved at once.
        /// </summary>
        private static JOGVISZONY Alkalmazott(string vezeteknev, string utonev, string adoazon, DateTime szuletes, decimal haviber)
        {
            SZEMELY szemely = new SZEMELY { VEZNEV = vezeteknev, UTONEV = utonev, SZULIDO = szuletes, ADOAZON = adoazon, TAJ = "123456788", TELEFON = "", EMAIL = "", BANKSZ = "", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = haviber, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, ALAPSZAB = 20, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            return jogviszony;
        }

        /// <summary>
        /// Creates the March (3) számfejtés for one employment and attaches the given absences
        /// before NaptarFrissit and Szamol, so the calendar and the computed pay include them. It
        /// then saves and returns the new SZAMFAZON.
        /// </summary>
        private static int Szamfejtes(int jogazon, params SZTAVOL[] tavolletek)
        {
            SZAMFEJT uj = new SZAMFEJT { JOGAZON = jogazon, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(uj);
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(uj, 3);
            foreach (SZTAVOL tavollet in tavolletek) uj.SZTAVOL.Add(tavollet);
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
            szamfejtes.Szamol();
            Adatbazis.DB.SaveDB();
            return uj.SZAMFAZON;
        }
    }

    public class RiportokTests : IClassFixture<RiportAdatbazis>
    {
        private readonly RiportAdatbazis adatok;

        /// <summary>
        /// xUnit passes the single fixture instance shared by every test of this class; Megnyit
        /// re-points the statics at its database before each test.
        /// </summary>
        public RiportokTests(RiportAdatbazis adatok)
        {
            this.adatok = adatok;
            adatok.Megnyit();
        }

        /// <summary>
        /// Takes the data source with the given name from AdatForras, which must occur exactly
        /// once, and copies its rows into a list; most reports use "DataSet".
        /// </summary>
        private static List<object> Sorok(RiportAlap riport, string adatForras = "DataSet")
        {
            return ((IEnumerable)riport.AdatForras().Single(d => d.Name == adatForras).Value).Cast<object>().ToList();
        }

        /// <summary>
        /// Rows are report-specific types, so the value is read by reflection: a property first,
        /// otherwise a field. If neither exists, GetField returns null and the call throws.
        /// </summary>
        private static object Ertek(object sor, string nev)
        {
            var tulajdonsag = sor.GetType().GetProperty(nev);
            return tulajdonsag != null ? tulajdonsag.GetValue(sor, null) : sor.GetType().GetField(nev).GetValue(sor);
        }

        private static object Sor(List<object> sorok, string mezo, object ertek)
        {
            // Exactly one row must match. object.Equals also compares the boxed type, so the
            // expected value must have the row's exact type, such as a string for tax ids.
            return sorok.Single(s => Equals(Ertek(s, mezo), ertek));
        }

        /// <summary>
        /// Letrehoz has to run before Mezok is read; the RTF tests check the named values in that
        /// dictionary.
        /// </summary>
        private static Dictionary<string, string> Mezok(RTFRiportAlap riport)
        {
            riport.Letrehoz();
            return riport.Mezok;
        }

        /// <summary>
        /// Looked up from the current context on every access rather than kept from the fixture.
        /// </summary>
        private JOGVISZONY Kiss { get { return Adatbazis.DB.DbForintBer.JOGVISZONY.Single(j => j.JOGAZON == adatok.KissJogazon); } }

        [Fact]
        public void Berlap()
        {
            // English payslip for Kiss's March számfejtés.
            BerlapRiport riport = new BerlapRiport(adatok.KissSzamfazon, Szamfejtes.Tipus.Alkalmazott, true, Allando.Nyelv.Angol, false, false);
            object fej = Sorok(riport).Single();
            Assert.Equal(309091m, Ertek(fej, "MunkaberBerOsszes"));   // 17 ledolgozott nap a 22-ből
            Assert.Equal(305999m, Ertek(fej, "Kifizetendo"));
            // The Reszletek labels include their leading spaces and dash, so the label has to
            // match character for character.
            Assert.Equal(266660m, Ertek(Sor(Sorok(riport, "Reszletek"), "Nev", "  - Family allowance:"), "Ertek"));
            // The paid holiday line is 400 000 × 5 / 22 ≈ 90 909.
            Assert.Equal(90909m, Ertek(Sor(Sorok(riport, "MunkaNapOra"), "Nev", "Paid holiday"), "Ertek"));

            // angolul és németül egy felirat (L... mező) sem marad magyar
            object magyar = Sorok(new BerlapRiport(adatok.KissSzamfazon, Szamfejtes.Tipus.Alkalmazott, true, Allando.Nyelv.Magyar, false, false)).Single();
            object nemet = Sorok(new BerlapRiport(adatok.KissSzamfazon, Szamfejtes.Tipus.Alkalmazott, true, Allando.Nyelv.Nemet, false, false)).Single();
            // fej supplies the English values and nemet the German ones; only string properties
            // whose names start with L are compared.
            foreach (var felirat in magyar.GetType().GetProperties().Where(p => p.Name.StartsWith("L") && p.PropertyType == typeof(string)))
            {
                Assert.NotEqual(felirat.GetValue(magyar, null), Ertek(fej, felirat.Name));
                Assert.NotEqual(felirat.GetValue(magyar, null), Ertek(nemet, felirat.Name));
            }
        }

        // a jogviszony két levonása közül a választott részletezése
        [Fact]
        public void LevonasReszletezeseAValasztottLevonasra()
        {
            // Sorrend 1 and 2 fix the order the combo index below relies on: index 0 for the "1."
            // decree and index 1 for the "2." decree.
            Kiss.JOGLEVON.Add(new JOGLEVON { LEVAZON = 2, LEVFT = 30000, LEVHAT = "1.Vh.1/2021", Sorrend = 1 });
            Kiss.JOGLEVON.Add(new JOGLEVON { LEVAZON = 3, LEVFT = 20000, LEVHAT = "2.P.2/2021", Sorrend = 2 });
            // The form is driven as a user would: shown, the report chosen in the list, the
            // deduction picked and Megjelenítés clicked, which leaves a ReportForm among its owned
            // forms.
            using (RiportokForm form = new RiportokForm())
            {
                form.Show();
                ListBox lista = form.Controls.OfType<ListBox>().Single();
                lista.SelectedItem = lista.Items.Cast<object>().Single(r => r.ToString() == "Levonás részletezése");
                // The combo is found by content rather than by name: exactly two items, the second
                // mentioning Gyermektartásdíj.
                ComboBox levonasok = OEPPotlapTests.Vezerlok<ComboBox>(form).Single(c => c.Items.Count == 2 && c.Items[1].ToString().Contains("Gyermektartásdíj"));
                foreach (string hatarozat in new[] { "1.Vh.1/2021", "2.P.2/2021" })
                {
                    levonasok.SelectedIndex = hatarozat.StartsWith("1") ? 0 : 1;
                    OEPPotlapTests.Vezerlok<Button>(form).Single(b => b.Text == "Megjelenítés").PerformClick();
                    // Last() picks the window from this click; the window from the previous pass
                    // was closed at the end of that pass.
                    ReportForm ablak = form.OwnedForms.OfType<ReportForm>().Last();
                    // FoRiport is the report behind the viewer, and its single DataSet row must
                    // carry the selected decree number.
                    Assert.Equal(hatarozat, Ertek(Sorok(((Ber.CustomControls.ReportViewerEx)ablak.Controls.Find("reportViewer", true).Single()).FoRiport).Single(), "HATAROZATSZAM"));
                    ablak.Close();
                }
            }
            // Deletes both deductions again, because the database is shared with the other tests
            // of the class.
            foreach (JOGLEVON levonas in Kiss.JOGLEVON.ToList()) Adatbazis.DB.DbForintBer.DeleteObject(levonas);
        }

        [Fact]
        public void NyilvantartoLap()
        {
            // Record sheet for Kiss over months 1 to 12, with rows in the NyilvLapSor source and
            // one column per month.
            List<object> sorok = Sorok(new NyilvantartoLap(adatok.KissJogazon, Ber.NyilvantartoLap.Tipus.Alkalmazott, false, 1, 12), "NyilvLapSor");
            // Five paid holiday days in March appear as "5,00" in Ho03.
            Assert.Equal("5,00", Ertek(Sor(sorok, "Megnevezes", "SZAB-Fizetett szabadság"), "Ho03"));
            // First throws when no row has this value, so this line checks that some March cell
            // lists the holiday as "SZAB 07-11".
            Assert.Equal("SZAB 07-11", Ertek(sorok.First(s => (string)Ertek(s, "Ho03") == "SZAB 07-11"), "Ho03"));
        }

        [Fact]
        public void SzabadsagHaviBontas()
        {
            // TavolletAzon limits the breakdown to paid holiday, and Kiss's row is found by tax
            // id.
            object sor = Sor(Sorok(new SzabadsagHaviBontasRiport(false, true, false) { TavolletAzon = Allando.SzabadsagAzon }), "Adoazonosito", "8412345678");
            Assert.Equal(5m, Ertek(sor, "Honap3"));
            // Remaining holiday is the 20 base days minus the 5 taken.
            Assert.Equal(15m, Ertek(sor, "Maradek"));
        }

        [Fact]
        public void SzabadsagOsszesito()
        {
            object sor = Sor(Sorok(new SzabadsagOsszesitoRiport(false, true, false)), "Adoazonosito", "8412345678");
            // Values are converted to decimal before comparing, so the check holds for any numeric
            // type the row uses: 20 − 5 = 15.
            Assert.Equal(20m, Convert.ToDecimal(Ertek(sor, "Alap")));
            Assert.Equal(5m, Convert.ToDecimal(Ertek(sor, "Kivet")));
            Assert.Equal(15m, Convert.ToDecimal(Ertek(sor, "Maradek")));
        }

        [Fact]
        public void SzabadsagReszletezes()
        {
            // The period is formatted from TOL 7 and IG 11 of March 2022.
            Assert.Equal("2022.03.07-2022.03.11.", Ertek(Sorok(new SzabadsagReszletezes(Kiss), "Reszletek").First(), "Idoszak"));
        }

        [Fact]
        public void Szemelyek()
        {
            // Nagy's HAVIBER, read from the persons report by tax id.
            Assert.Equal(312345m, Ertek(Sor(Sorok(new SzemelyekRiport(true)), "Adoazonosito", "8512345670"), "Haviber"));
        }

        [Fact]
        public void JarulekIgazolas()
        {
            object sor = Sorok(new JarulekIgazolas(new List<int> { adatok.KissJogazon }, Szamfejtes.Tipus.Alkalmazott, false)).Single();
            // Trim removes any padding around the name before comparing.
            Assert.Equal("Kiss Anna", ((string)Ertek(sor, "SzemelyNev")).Trim());
        }

        [Fact]
        public void SzochoAdoKedvezmeny()
        {
            // 13 % of Nagy's 312 345 wage is 40 604,85, rounded to 40 605.
            Assert.Equal(40605m, Ertek(Sor(Sorok(new SzochoAdoKedvRiport(1, 12)), "ADOAZONOSITO", "8512345670"), "SZOCHJMUNKALTORFETANDO"));
        }

        [Fact]
        public void TetelesAnalitika()
        {
            List<object> sorok = Sorok(new TetelesAnalitikaRiport(3, 3, false, false));
            // Kiss's paid-absence pay row: 400 000 × 5 / 22, rounded to 90 909.
            Assert.Equal(90909m, Convert.ToDecimal(Ertek(sorok.Single(s => (string)Ertek(s, "Adoazonosito") == "8412345678" && (string)Ertek(s, "OszlopNev") == "Fizetett távollétre járó díjazás"), "Ertek")));
        }

        [Fact]
        public void TobbcegesCsaladiKedvezmenyEllenorzes()
        {
            object sor = Sorok(new TobbcegesCsaladiKedvEllRiport(Adatbazis.DB.vallalat)).Single();
            Assert.Equal(2m, Ertek(sor, "EltartottFo03"));
            Assert.Equal(0m, Ertek(sor, "EltartottFo04"));
        }

        [Fact]
        public void KIVAKedvezmeny()
        {
            Assert.Equal(2, Sorok(new KIVAKedvRiport(1, 12)).Count);
        }

        [Fact]
        public void Munkaidokeret()
        {
            // Only Nagy has a working-time frame, so the report has a single row.
            object sor = Sorok(new MunkaidokeretRiport(false)).Single();
            Assert.Equal("8512345670", Ertek(sor, "Adoazonosito"));
            Assert.Equal("2022.01-2022.04. hó", Ertek(sor, "PERIODUS"));
        }

        [Fact]
        public void TobbcegesEgyebKedvezmeny()
        {
            // Contains allows other text around Nagy's name in the single row.
            Assert.Contains("Nagy Béla", (string)Ertek(Sorok(new TobbcegesEgyebKedvRiport(Adatbazis.DB.vallalat)).Single(), "Nev"));
        }

        [Fact]
        public void TobbcegesSzamfejtettLetszam()
        {
            // Counts employees with a számfejtés for the current company over months 1–12; both
            // fixture employees have one in March, giving 2.
            object sor = Sorok(new TobbcegesSzamfejtettLetszamRiport(new List<string> { Globalis.AktualisVAzon }, 1, 12)).Single();
            Assert.Equal(2, Convert.ToInt32(Ertek(sor, "Alkalmazott")));
        }

        [Fact]
        public void OEPPotlap()
        {
            Assert.Equal("Kiss Anna", ((string)Ertek(Sorok(new OEPPotlapRiport(adatok.KissJogazon, new List<OEPPotlapRiport.NemRendsz>())).Single(), "SzemelyNev")).Trim());
        }

        [Fact]
        public void OsszesitoKimutatas()
        {
            OsszesitoSzamitas osszesito = new OsszesitoSzamitas();
            // Szamol must run before the rows for the March–March range are taken.
            osszesito.Szamol();
            List<object> sorok = Sorok(new OsszesitoKimutatasRiport(osszesito.KimutatasSorok(3, 3), "", 3, 3), "OsszesitoSor");
            // Total wage 400 000 + 312 345 = 712 345, shown with a space as the thousands
            // separator.
            Assert.Equal("712 345", Ertek(Sor(sorok, "Megnevezes", "Alkalmazottak bére összesen"), "Ho01"));
        }

        [Fact]
        public void OEPIgazolas()
        {
            // HaviJovedelem equals Kiss's HAVIBER of 400 000.
            Assert.Equal(400000m, Ertek(Sorok(new OEPIgazolas(adatok.KissJogazon, new List<OEPIgazolas.JovEllatott>())).Single(), "HaviJovedelem"));
        }

        [Fact]
        public void EKHOIgazolas()
        {
            object sor = Sorok(new EKHOIgazolas(new List<int> { adatok.KissJogazon }, new List<int> { Kiss.SZEMELYAZ }, false)).Single();
            Assert.Equal("8412345678", Ertek(sor, "Adoazonosito"));
        }

        [Fact]
        public void BirosagiVegzesMIL()
        {
            object sor = Sorok(new BirosagiVegzesMILRiport(adatok.KissJogazon, new List<BirosagiVegzesMILRiport.Hatarozat>(), true, 0, false)).Single();
            // Entry on 2021-01-01 and no KILEPES leave the end date empty between "-tól" and
            // "-ig".
            Assert.Equal("2021.01.01-tól  -ig", Ertek(sor, "JoviszonyIdotartam"));
        }

        [Fact]
        public void EgyebKifizetesekIgazolas()
        {
            List<object> sorok = Sorok(new EgyebKifizetesekIgazolas(adatok.KissJogazon), "EgyebReszletek");
            // Kiss's deducted SZJA advance, 20 001, is the same amount the leaving-form test
            // expects in 65-B.
            Assert.Equal(20001m, Ertek(Sor(sorok, "Megnvezes", "Összes levont SZJA-előleg"), "Ertek"));
        }

        [Fact]
        public void TBKifizetohelyiLetszam()
        {
            // Both fixture employees are counted.
            Assert.Equal(2, Ertek(Sorok(new TBKifLetszamRiport()).First(), "AlkalmazottFo"));
        }

        [Fact]
        public void TorzsKarton()
        {
            Dictionary<string, string> mezok = Mezok(new TorzsKarton(Kiss));
            Assert.Equal("2", mezok["ELTARTOTT"]);
            Assert.Equal("I", mezok["ELLEVONMOD"]);
        }

        [Fact]
        public void KilepoAdatlap()
        {
            KilepoAdatlapRiport riport = new KilepoAdatlapRiport(new List<int> { adatok.KissJogazon });
            // Szamol(true) has to run before Letrehoz, which Mezok calls.
            riport.Szamol(true);
            Dictionary<string, string> mezok = Mezok(riport);
            Assert.Equal("400 000", mezok["1-D"]);
            Assert.Equal("20 001", mezok["65-B"]);
            // 74 000 is 18.5 % of the 400 000 wage.
            Assert.Equal("74 000", mezok["IV_3-B"]);
        }

        [Fact]
        public void AllaskeresesiJaradek()
        {
            // The expected text keeps two spaces before "Ft/hó", and the comparison is exact.
            Assert.Equal("400 000  Ft/hó", Mezok(new AllaskeresesiJaradekRiport { JogAzon = adatok.KissJogazon })["21_BEREZES"]);
        }

        [Fact]
        public void SZJAM30Igazolas()
        {
            Dictionary<string, string> mezok = Mezok(new SZJAM30IgazolasRiport(Kiss.SZEMELY, true));
            Assert.Equal("N", mezok["HOZOTT_ADAT"]);
            Assert.EndsWith("8412345678", mezok["FEJLEC"]);
        }
    
        [Fact]
        public void OsszefuzottJelszavasPDFANyomtatasiBeallitasokkal()
        {
            // PDF output, merging and a password are set through the form's own controls, as a
            // user would.
            NyomtatasBeallitasForm nyomtatas = new NyomtatasBeallitasForm(false, true);
            nyomtatas.Show();
            Func<string, System.Windows.Forms.Control> mezo = nev => nyomtatas.Controls.Find(nev, true).Single();
            ((System.Windows.Forms.RadioButton)mezo("PDFRadioButton")).Checked = true;
            ((System.Windows.Forms.CheckBox)mezo("PDFOsszefuzChBox")).Checked = true;
            ((System.Windows.Forms.CheckBox)mezo("PDFPasswordChBox")).Checked = true;
            mezo("JelszoTextBox").Text = mezo("JelszoUjraTextBox").Text = "titok";
            // a Nyomtat gomb átveszi a jelszót, a fájlnevet kérő ablakot a teszt bezárja
            System.Windows.Forms.Timer bezaro = new System.Windows.Forms.Timer { Interval = 100 };
            // The window list is copied with ToList before closing, because closing a form changes
            // Application.OpenForms.
            bezaro.Tick += (s, e) => { foreach (var ablak in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f != nyomtatas && f.Modal).ToList()) ablak.Close(); };
            bezaro.Start();
            ((System.Windows.Forms.Button)mezo("NyomtatButton")).PerformClick();
            // Stopped right after the click so that no later window is closed.
            bezaro.Stop();

            // The output name is then set directly inside the fixture's temp folder.
            nyomtatas.FileNev = Path.Combine(adatok.Konyvtar, "berlapok");
            // Two payslips are prepared, so the merged file should have at least two pages.
            for (int i = 0; i < 2; i++)
            {
                RiportNyomtatas riport = new RiportNyomtatas(new BerlapRiport(adatok.KissSzamfazon, Szamfejtes.Tipus.Alkalmazott, true, Allando.Nyelv.Magyar, false, false));
                nyomtatas.RiportNyomtatasElkeszit(ref riport, "berlap");
            }
            nyomtatas.OsszefuzesElkeszit();
            nyomtatas.Close();

            string file = nyomtatas.FileNev;
            // Opening without the password must fail.
            Assert.ThrowsAny<Exception>(() => UglyToad.PdfPig.PdfDocument.Open(file));
            using (var pdf = UglyToad.PdfPig.PdfDocument.Open(file, new UglyToad.PdfPig.ParsingOptions { Password = "titok" }))
            {
                string szoveg = string.Join("\n", pdf.GetPages().Select(o => o.Text));
                Assert.Contains("Kiss Anna", szoveg);
                // Only the leading digits of the 305 999 payable are searched, so the check does
                // not depend on how the extracted text separates thousands.
                Assert.Contains("305", szoveg);
                Assert.True(pdf.NumberOfPages >= 2);
            }
        }
    }
}

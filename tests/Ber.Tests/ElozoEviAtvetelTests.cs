/*
 * Builds a previous-year database with the current program code and places it where the previous
 * year's program keeps its file. It then takes a company over from that file through
 * AdatokAtveteleElozoEvForm into a new current-year database next to it. The test checks the
 * carried-over company, person and employment, the absence of payrolls and the remaining leave. It
 * also checks the previous-year absence, contribution-base and absence-pay rows built from the
 * twelve computed months.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ber;
using Ber.Properties;
using ClassExtensions;
using Xunit;

namespace Ber.Tests
{
    public class ElozoEviAtvetelTests
    {
        // az előző évi adatbázis a program kódjával: egy cég egy alkalmazottal és tizenkét kiszámolt hónappal (márciusban 5 nap szabadság),
        // az előző évi program mappájába és nevére másolva (...\Ber2021\Ber2021.sdf)
        private static string ElozoEviAdatbazis(string gyoker)
        {
            // The previous-year database is created under a Keszites folder inside the test root.
            Settings.Default.AdatKonyvtar = Path.Combine(gyoker, "Keszites");
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            var db = Adatbazis.DB.DbForintBer;
            VALLAL ceg = new VALLAL();
            // The new company starts as a copy of the sample company's values, then gets its own
            // identifier and name.
            ceg.CopyDifferentType(db.VALLAL.First(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon));
            ceg.VAzon = "0001";
            ceg.VNEV = "Előző Kft.";
            db.AddToVALLAL(ceg);
            // Gives the new company its own 12 calendar rows, cloned from the sample company's.
            Adatbazis.DB.SorokKlonozasa(db.NAPTAR.Where(n => n.VAzon == Adatbazis.DB.PeldaCegVAzon), ceg.VAzon, "VAzon");
            // Switching the current company makes the payrolls created below belong to the new
            // company.
            Globalis.AktualisVAzon = ceg.VAzon;
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345678", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = 400000, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, ALAPSZAB = 28, IALAPSZAB = true, MODDATE = DateTime.Now
            };
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            // One payroll per month, each computed and saved before the next month starts.
            for (short honap = 1; honap <= 12; honap++)
            {
                SZAMFEJT uj = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = ceg.VAzon };
                db.AddToSZAMFEJT(uj);
                SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(uj, honap);
                // Paid leave from the 7th to the 11th, five days, only in March.
                if (honap == 3) uj.SZTAVOL.Add(new SZTAVOL { TAVOKAZ = Allando.SzabadsagAzon, TOL = 7, IG = 11, FIZETETT = true });
                szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
                szamfejtes.NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet);
                Assert.True(szamfejtes.Szamol());
                Adatbazis.DB.SaveDB();
            }
            // The context is disposed before the database file is copied.
            db.Dispose();
            // The folder and the file both use the previous-year program name under the same root.
            string fajl = Path.Combine(gyoker, Allando.ElozoEvProgramNev, Allando.ElozoEvProgramNev + ".sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(fajl));
            File.Copy(Path.Combine(Settings.Default.AdatKonyvtar, Allando.ProgramNev + ".sdf"), fajl);
            return fajl;
        }

        private static T Vezerlo<T>(Form form, string nev) where T : Control
        {
            return (T)form.Controls.Find(nev, true).Single();
        }

        [Fact]
        public void CegAtveteleAzElozoEvbol()
        {
            string gyoker = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            string elozoFajl = ElozoEviAdatbazis(gyoker);

            // az idei adatbázis a szomszédos mappában: az ablak ott keresi az előző évit
            Settings.Default.AdatKonyvtar = Path.Combine(gyoker, Allando.ProgramNev);
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            Program.foForm = new FoForm();
            try
            {
                using (AdatokAtveteleElozoEvForm form = new AdatokAtveteleElozoEvForm())
                {
                    // The form finds the previous-year file by itself and shows its path.
                    Assert.Equal(elozoFajl, Vezerlo<TextBox>(form, "fajlTextBox").Text);
                    CheckedListBox cegek = Vezerlo<CheckedListBox>(form, "cegekListBox");
                    // Only the copied company is offered; the sample company of the previous-year
                    // database is not in the list.
                    Assert.Equal("0001", ((ListBoxDataSource)cegek.Items.Cast<object>().Single()).Azon);
                    form.Show();
                    cegek.SetItemChecked(0, true);
                    Vezerlo<Button>(form, "atvetelButton").PerformClick();
                    Assert.Equal("Az átvétel befejeződött.", Vezerlo<Label>(form, "allapotLabel").Text);
                }
            }
            finally
            {
                // Disposed and cleared in finally, so a failed assertion does not leave the main
                // form set for later tests.
                Program.foForm.Dispose();
                Program.foForm = null;
            }

            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            var db = Adatbazis.DB.DbForintBer;
            VALLAL ceg = db.VALLAL.Single(v => v.VAzon == "0001");
            Assert.Equal("Előző Kft.", ceg.VNEV);
            Assert.Equal(12, ceg.NAPTAR.Count);                               // a példacég idei naptára
            SZEMELY szemely = ceg.SZEMELY.Single();
            Assert.Equal("8412345678", szemely.ADOAZON);
            JOGVISZONY jogviszony = szemely.JOGVISZONY.Single();
            Assert.Equal(400000, jogviszony.HAVIBER);
            // Payrolls of the previous year are not carried over.
            Assert.Empty(jogviszony.SZAMFEJT);

            // szabadság: a tavalyi 28 napból (a számfejtés szerint) 5 napot vett ki, 23 nap jön át; az idei a 28 nap alapszabadság és az áthozott
            Assert.Equal(23, jogviszony.SZABELEV);
            // 28 days for this year plus the 23 carried over give 51.
            Assert.Equal(51, jogviszony.SZABTENYL);

            // az előző évi távollétek, járulékalapok és a távolléti díj alapjai
            ElozoTavollet szabadsag = jogviszony.ElozoTavollet.Single(t => t.TavolletOKAzonosito == Allando.SzabadsagAzon);
            // The March leave comes back as dates in 2021.
            Assert.Equal(new DateTime(2021, 3, 7), szabadsag.DatumTol);
            Assert.Equal(new DateTime(2021, 3, 11), szabadsag.DatumIg);
            Assert.Equal(Enumerable.Range(1, 12), jogviszony.EGBiztJarulekElozoEv.Select(e => e.Ho).OrderBy(h => h));
            // Each month's base equals the 400000 monthly wage.
            Assert.All(jogviszony.EGBiztJarulekElozoEv, e => Assert.Equal(400000, e.RendszeresJarulekAlap));
            Assert.Equal(4, jogviszony.MunkPJarulekNegyedevek.Count);
            // Each quarter's base is three months of 400000, that is 1200000.
            Assert.All(jogviszony.MunkPJarulekNegyedevek, n => Assert.Equal(1200000, n.JarulekAlap));
            Assert.Equal(12, jogviszony.TavolletAdatok.Count);
            // One absence-pay row per month, each with a net amount of 266000.
            Assert.All(jogviszony.TavolletAdatok, t => Assert.Equal(266000, t.NettoBerOsszeg));
            Assert.Empty(jogviszony.ElozoEvNemRend);
        }
    }
}

/*
 * Calculates one employee's month with a bonus and overtime, then opens the OEP supplement from
 * RiportokForm. It checks the supplement's relation and calculated flag, and the irregular income
 * rows of the generated report. The form is driven through its controls: the report is picked in
 * the list box and the Megjelenítés button is clicked, which opens an owned window holding an
 * OEPPotlap control. Vezerlok walks the control tree so that nested buttons are found by type.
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
using Xunit;

namespace Ber.Tests
{
    public class OEPPotlapTests
    {
        // márciusban 100 000 Ft prémium (tb-járulékköteles nem rendszeres jövedelem) a számfejtésben: a Riportok
        // "OEP pótlap"-ja a jogviszony pótlapját mutatja, és a riport nem rendszeres jövedelmei között ott a prémium,
        // a túlóra pedig a 4-es OEP kóddal
        [Fact]
        public void RiportokOEPPotlapjaASzamfejtettPremiummalEsTuloraval()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345678", TAJ = "123456788", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = 400000, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            // havi 10 óra túlóra 50 %-os pótlékkal: a számfejtés a jogviszony bérpótlékából veszi át
            jogviszony.JOGPOTLEK.Add(new JOGPOTLEK { POTAZON = 1, POTMERT = 10 });
            Adatbazis.DB.SaveDB();

            // a prémium sora, ahogy a nem rendszeres jövedelmek ablaka a törzsből kitölti
            SZAMFEJT marcius = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(marcius);
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(marcius, 3);
            // Single requires exactly one NemRend named Prémium in the freshly opened database.
            // Its character, sheet row and contribution flags are copied onto the calculation row,
            // with an amount of 100 000.
            NemRend premium = Adatbazis.DB.DbForintBer.NemRend.Single(n => n.NEMRNEV == "Prémium");
            marcius.SZNEMREND.Add(new SZNEMREND { NEMRAZ = premium.NEMRAZ, NEMRJELL = premium.NEMRJELL, AdatlapSor = premium.ADLAPSOR, NyugdijJarulekKoteles = premium.NYJKOT,
                TbJarulekKoteles = premium.TbJarulekKoteles, SzocHoKoteles = premium.SZOCHOKOT, OSSZEG = 100000 });
            // Only the paid-absence calendar is refreshed before Szamol, unlike the salaried setup
            // in Nyomtatvany08Tests, which also refreshes unpaid absence.
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
            Assert.True(szamfejtes.Szamol());
            Adatbazis.DB.SaveDB();
            // 400 000 / 174 gives 2 298.85 per hour; times 10 hours and 1.5 that is 34 482.76,
            // rounded to 34 483. 18.5 % of 534 483 is 98 879.36, expected as 98 879.
            Assert.Equal(98879, marcius.TbJarulekOsszeg);     // 18,5 % az 500 000 + 34 483 (10 óra x 400 000 / 174 x 150 %) Ft-ból

            using (RiportokForm form = new RiportokForm())
            {
                form.Show();
                ListBox lista = form.Controls.OfType<ListBox>().Single();
                // The report is chosen by its display text; Single throws if the list holds none
                // or several such items.
                lista.SelectedItem = lista.Items.Cast<object>().Single(r => r.ToString() == "OEP pótlap");
                Vezerlok<Button>(form).Single(b => b.Text == "Megjelenítés").PerformClick();

                // The report opens in a window owned by RiportokForm whose caption is the report
                // name.
                Form ablak = form.OwnedForms.Single(f => f.Text == "OEP pótlap");
                OEPPotlap potlap = ablak.Controls.OfType<OEPPotlap>().Single();
                Assert.Equal(jogviszony.JOGAZON, potlap.JogAzon);
                Assert.True(potlap.Kiszamolt);
                // RiportElkeszit builds the report. The data source named NemRendsz holds the
                // irregular income items as an untyped IEnumerable, which is cast back to
                // NemRendsz rows.
                List<OEPPotlapRiport.NemRendsz> tetelek = ((IEnumerable)potlap.RiportElkeszit().AdatForras().Single(d => d.Name == "NemRendsz").Value).Cast<OEPPotlapRiport.NemRendsz>().ToList();
                Assert.Equal("4", tetelek.Single(t => t.Jogcim == "túlóra").OEPKod);
                // Apart from overtime, exactly one item must exist: the bonus, with its full
                // amount, the first day of the month as its start, and its own OEP code.
                OEPPotlapRiport.NemRendsz tetel = tetelek.Single(t => t.Jogcim != "túlóra");
                Assert.Equal(100000, tetel.Osszeg);
                Assert.Equal("2022.03.01", tetel.IdoszakKezdet);
                Assert.Equal("prémium", tetel.OEPKod);
                ablak.Close();
            }
        }

        /// <summary>
        /// Yields every descendant control of type T depth first, each parent before its children.
        /// Unlike Controls.Find, it matches by type rather than by name.
        /// </summary>
        internal static IEnumerable<T> Vezerlok<T>(Control szulo) where T : Control
        {
            foreach (Control c in szulo.Controls)
            {
                if (c is T b) yield return b;
                foreach (T g in Vezerlok<T>(c)) yield return g;
            }
        }
    }
}

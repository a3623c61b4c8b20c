/*
 * Edits the payroll's SZNEMREND rows in a grid, with the code picked from the NemRend master list.
 * The base form validates every row before writing any of them, so SorBeirasa can read the amount
 * with .Value. The master's flags are copied into a row only when its code changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés nem rendszeres jövedelmei (SZNEMREND: jutalom, prémium, szabadságmegváltás …): jogcím, összeg, kézi összeg, napok.
    /// A jogcím jellegét és járulékkötelezettségét a törzsből veszi.
    /// </summary>
    public class Szamfejtes_NemRendszeres : SzamfejtesSorokForm<SZNEMREND>
    {
        public Szamfejtes_NemRendszeres(Szamfejtes szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Nem rendszeres jövedelmek", new Size(720, 340)) { }

        protected override void Oszlopok()
        {
            // Only master entries whose VAzon matches Globalis.AktualisVAzon, or is null or empty,
            // are offered. ToList runs the query before the projection, so the ListBoxDataSource
            // constructor is called in memory.
            KodOszlop("Jogcim", "Jogcím", 300, Adatbazis.DB.DbForintBer.NemRend.Where(n => n.VAzon == Globalis.AktualisVAzon || n.VAzon == null || n.VAzon == "")
                .OrderBy(n => n.NEMRAZ).ToList().Select(n => new ListBoxDataSource(n.NEMRAZ.ToString(), n.NEMRNEV)));
            SzovegOszlop("Osszeg", "Összeg", 110);
            SzovegOszlop("KeziOsszeg", "Kézi összeg", 110);
            SzovegOszlop("Napok", "Napok", 80);
        }

        protected override IEnumerable<SZNEMREND> Sorok()
        {
            return szamfejtes.szDB.SZNEMREND.OrderBy(n => n.ID).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SZNEMREND n)
        {
            sor.Cells["Jogcim"].Value = n.NEMRAZ.ToString();
            sor.Cells["Osszeg"].Value = SzamSzoveg(n.OSSZEG);
            sor.Cells["KeziOsszeg"].Value = SzamSzoveg(n.KeziOsszeg);
            sor.Cells["Napok"].Value = SzamSzoveg(n.NAPOK, 2);
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            if (!IsmertKod(sor)) return "Válassza ki a jogcímet!";
            if (Szam(sor, "Osszeg") == null) return "Adja meg az összeget!";
            // Both fields are optional. A blank cell passes, but non-blank text that Szam cannot
            // parse is rejected; for example, "abc" in Napok gives "Hibás szám: Napok".
            foreach (string oszlop in new[] { "KeziOsszeg", "Napok" })
                if (Convert.ToString(sor.Cells[oszlop].Value).Trim() != "" && Szam(sor, oszlop) == null) return "Hibás szám: " + Grid.Columns[oszlop].HeaderText;
            return "";
        }

        protected override SZNEMREND UjAdat()
        {
            SZNEMREND uj = new SZNEMREND();
            szamfejtes.szDB.SZNEMREND.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SZNEMREND n)
        {
            int azon = int.Parse(Kod(sor, "Jogcim"));
            // An unchanged code keeps the flags copied earlier, even if the master record was
            // edited since. SorHiba has already accepted only codes that appear in the list built
            // from this same table.
            if (n.NEMRAZ != azon)
            {
                NemRend torzs = Adatbazis.DB.DbForintBer.NemRend.First(t => t.NEMRAZ == azon);
                n.NEMRAZ = azon;
                n.NEMRJELL = torzs.NEMRJELL;
                n.AdatlapSor = torzs.ADLAPSOR;
                n.Anyak4GyermekNEMErvenyesitheto = torzs.Anyak4GyermekNEMErvenyesitheto;
                n.NyugdijJarulekKoteles = torzs.NYJKOT;
                n.TbJarulekKoteles = torzs.TbJarulekKoteles;
                n.SzocHoKoteles = torzs.SZOCHOKOT;
            }
            n.OSSZEG = Szam(sor, "Osszeg").Value;
            // Blank optional cells are stored as null.
            n.KeziOsszeg = Szam(sor, "KeziOsszeg");
            n.NAPOK = Szam(sor, "Napok");
        }
    }
}

/*
 * Grid editor for a payroll's deductions (SZLEVON rows), filling the row hooks of
 * SzamfejtesSorokForm. Rows are loaded in Sorrend order, and a new row takes its starting order
 * value from the payroll. The deduction type is locked on rows linked to JOGLEVON. When the type
 * changes, its flags are copied from the Levonas master row. Deleting a row first deletes its
 * installment payments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés levonásai (SZLEVON): jogcím, összeg vagy százalék, összesen levonandó, a sorrend; a ténylegesen levont összeget az újraszámolás adja.
    /// A jogviszonyból átvett (JOGLEVON) levonásoknál csak az összeg és a százalék írható át.
    /// </summary>
    public class Szamfejtes_Levonas : SzamfejtesSorokForm<SZLEVON>
    {
        public Szamfejtes_Levonas(Szamfejtes szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Levonások", new Size(820, 340)) { }

        protected override void Oszlopok()
        {
            // Entries with a null or empty VAzon are offered along with those of the current
            // VAzon.
            KodOszlop("Levonas", "Levonás", 300, Adatbazis.DB.DbForintBer.Levonas.Where(l => l.VAzon == Globalis.AktualisVAzon || l.VAzon == null || l.VAzon == "")
                .OrderBy(l => l.LEVAZON).ToList().Select(l => new ListBoxDataSource(l.LEVAZON.ToString(), l.LEVNEV)));
            SzovegOszlop("Ft", "Összeg", 95);
            SzovegOszlop("Szazalek", "Százalék", 80);
            SzovegOszlop("Osszesen", "Összesen levonandó", 120);
            SzovegOszlop("Levont", "Levont", 95, true);
            SzovegOszlop("Sorrend", "Sorrend", 70);
        }

        protected override IEnumerable<SZLEVON> Sorok()
        {
            return szamfejtes.szDB.SZLEVON.OrderBy(l => l.Sorrend).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SZLEVON l)
        {
            sor.Cells["Levonas"].Value = l.LEVAZON.ToString();
            sor.Cells["Ft"].Value = SzamSzoveg(l.LEVFT);
            sor.Cells["Szazalek"].Value = SzamSzoveg(l.LEVSZAZ, 2);
            sor.Cells["Osszesen"].Value = SzamSzoveg(l.OsszesenLevonando);
            sor.Cells["Levont"].Value = SzamSzoveg(l.TENYLEV);
            sor.Cells["Sorrend"].Value = l.Sorrend;
            // Only the type cell is locked on rows linked to JOGLEVON.
            if (l.JOGLEVON != null) sor.Cells["Levonas"].ReadOnly = true;
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            if (!IsmertKod(sor)) return "Válassza ki a levonást!";
            // Either an amount or a percentage is enough on its own.
            if (Szam(sor, "Ft") == null && Szam(sor, "Szazalek") == null) return "Adja meg az összeget vagy a százalékot!";
            // A number that is not empty must not be negative. Text that does not parse maps to -1
            // and fails, so both "abc" and -10 are rejected.
            foreach (string oszlop in new[] { "Ft", "Szazalek", "Osszesen", "Sorrend" })
                if (Convert.ToString(sor.Cells[oszlop].Value).Trim() != "" && (Szam(sor, oszlop) ?? -1) < 0) return "Hibás szám: " + Grid.Columns[oszlop].HeaderText;
            // This check runs after the number checks, so a value of 150 passes those checks and
            // fails here.
            if ((Szam(sor, "Szazalek") ?? 0) > 100) return "A százalék legfeljebb 100 lehet!";
            return "";
        }

        protected override SZLEVON UjAdat()
        {
            // The starting order value comes from KovetkezoSorrendErtek on the payroll when the
            // row is created.
            SZLEVON uj = new SZLEVON { Sorrend = szamfejtes.KovetkezoSorrendErtek() };
            szamfejtes.szDB.SZLEVON.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SZLEVON l)
        {
            int azon = int.Parse(Kod(sor, "Levonas"));
            if (l.LEVAZON != azon)
            {
                Levonas torzs = Adatbazis.DB.DbForintBer.Levonas.First(t => t.LEVAZON == azon);
                l.LEVAZON = azon;
                // Master flags that are null become false.
                l.AdoalapotCsokkenti = torzs.ADOACSOKK ?? false;
                l.NemKevesebbOregNyugdij = torzs.KIFKORLAT ?? false;
                l.BruttoNettoKifiz = torzs.BRUNET;
                l.AdatlapSor = torzs.ADLAPSOR;
            }
            l.LEVFT = Szam(sor, "Ft");
            l.LEVSZAZ = Szam(sor, "Szazalek");
            l.OsszesenLevonando = Szam(sor, "Osszesen");
            // An empty order cell leaves the stored Sorrend unchanged.
            if (Szam(sor, "Sorrend") != null) l.Sorrend = (int)Szam(sor, "Sorrend").Value;
            l.MODDATE = DateTime.Now;
            l.MODNEV = Globalis.Felhasznalo.Nev;
        }

        // a levonás részletfizetései is törlődnek
        protected override void Torles(SZLEVON adat)
        {
            // The loop runs over a ToList copy, so deleting payments does not change the
            // collection being iterated. The payments are deleted before the deduction itself.
            foreach (SZLEVONReszletFizetes fizetes in adat.SZLEVONReszletFizetes.ToList()) Adatbazis.DB.DbForintBer.DeleteObject(fizetes);
            base.Torles(adat);
        }
    }
}

/*
 * Grid editor for splitting a payroll among cost centres, filling the row hooks of
 * SzamfejtesSorokForm for SzamfejtFelosztas. Each row holds one cost centre, chosen by its string
 * code, and a positive weight. Rows are loaded in ID order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés felosztása költséghelyekre (SzamfejtFelosztas): költséghely és arányszám. Az összesítő ezek arányában osztja szét a számfejtést.
    /// </summary>
    public class Szamfejtes_Felosztas : SzamfejtesSorokForm<SzamfejtFelosztas>
    {
        public Szamfejtes_Felosztas(Szamfejtes szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Költséghely felosztás", new Size(520, 320)) { }

        protected override void Oszlopok()
        {
            KodOszlop("Koltseghely", "Költséghely", 300, Adatbazis.DB.vallalat.KTGHELY.OrderBy(k => k.Kod).ToList().Select(k => new ListBoxDataSource(k.Kod, k.KTGNEV)));
            SzovegOszlop("Mertek", "Arány", 100);
        }

        protected override IEnumerable<SzamfejtFelosztas> Sorok()
        {
            return szamfejtes.szDB.SzamfejtFelosztas.OrderBy(f => f.ID).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SzamfejtFelosztas f)
        {
            // A row with no linked cost centre shows an empty code cell.
            sor.Cells["Koltseghely"].Value = f.KTGHELY1 == null ? null : f.KTGHELY1.Kod;
            sor.Cells["Mertek"].Value = SzamSzoveg(f.Mertek, 2);
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            if (!IsmertKod(sor)) return "Válassza ki a költséghelyet!";
            // A null weight counts as 0, so empty, unparsable, zero and negative weights all fail.
            if ((Szam(sor, "Mertek") ?? 0) <= 0) return "Az arány pozitív szám legyen!";
            // Each cost centre may appear only once across all grid rows.
            if (minden.Any(m => m != sor && Kod(m, "Koltseghely") == Kod(sor, "Koltseghely"))) return "A költséghely kétszer szerepel!";
            return "";
        }

        protected override SzamfejtFelosztas UjAdat()
        {
            SzamfejtFelosztas uj = new SzamfejtFelosztas();
            szamfejtes.szDB.SzamfejtFelosztas.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SzamfejtFelosztas f)
        {
            // The cost centre is looked up again by its code, and First throws if the code is no
            // longer in KTGHELY.
            f.KTGHELY1 = Adatbazis.DB.vallalat.KTGHELY.First(k => k.Kod == Kod(sor, "Koltseghely"));
            // .Value relies on the weight having passed the positive check in SorHiba.
            f.Mertek = Szam(sor, "Mertek").Value;
            f.MODDATE = DateTime.Now;
            f.MODNEV = Globalis.Felhasznalo.Nev;
        }
    }
}

/*
 * Grid editor for a payroll's other benefits (SZEJUT rows), filling the row hooks of
 * SzamfejtesSorokForm. The benefit list offers the EGYEBJUT entries of the current VAzon together
 * with those that have no VAzon. Rows are loaded in ID order. The entered amount goes to
 * JogviszonyOsszeg, while the manual amount and manual tax base are stored as given. A changed
 * benefit code copies its settings from the master row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés egyéb juttatásai (SZEJUT): juttatás, összeg, kézi összeg és adóalap. A juttatás beállításait a törzsből veszi;
    /// a számított összeget és adóalapot az újraszámolás adja.
    /// </summary>
    public class Szamfejtes_EgyebJuttatas : SzamfejtesSorokForm<SZEJUT>
    {
        public Szamfejtes_EgyebJuttatas(Szamfejtes szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Egyéb juttatások", new Size(860, 340)) { }

        protected override void Oszlopok()
        {
            // Entries with a null or empty VAzon are offered for every VAzon.
            KodOszlop("Juttatas", "Juttatás", 300, Adatbazis.DB.DbForintBer.EGYEBJUT.Where(j => j.VAzon == Globalis.AktualisVAzon || j.VAzon == null || j.VAzon == "")
                .OrderBy(j => j.EGYEBAZ).ToList().Select(j => new ListBoxDataSource(j.EGYEBAZ.ToString(), j.EGYEBNEV)));
            SzovegOszlop("Alap", "Összeg", 95);
            SzovegOszlop("Osszeg", "Számított", 95, true);
            SzovegOszlop("KeziOsszeg", "Kézi összeg", 95);
            SzovegOszlop("AdoAlap", "Adóalap", 95, true);
            SzovegOszlop("KeziAdoAlap", "Kézi adóalap", 95);
        }

        protected override IEnumerable<SZEJUT> Sorok()
        {
            return szamfejtes.szDB.SZEJUT.OrderBy(j => j.ID).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SZEJUT j)
        {
            sor.Cells["Juttatas"].Value = j.EGYEBAZ.ToString();
            // The amount column shows JogviszonyOsszeg, or OSSZEG when JogviszonyOsszeg is null.
            sor.Cells["Alap"].Value = SzamSzoveg(j.JogviszonyOsszeg ?? j.OSSZEG);
            sor.Cells["Osszeg"].Value = SzamSzoveg(j.OSSZEG);
            sor.Cells["KeziOsszeg"].Value = SzamSzoveg(j.KeziOsszeg);
            sor.Cells["AdoAlap"].Value = SzamSzoveg(j.AdoAlap);
            sor.Cells["KeziAdoAlap"].Value = SzamSzoveg(j.KeziAdoAlap);
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            if (!IsmertKod(sor)) return "Válassza ki a juttatást!";
            // Either the amount or the manual amount is enough; the row fails only when both are
            // empty.
            if (Szam(sor, "Alap") == null && Szam(sor, "KeziOsszeg") == null) return "Adja meg az összeget!";
            // Negative manual values pass here, and only text that does not parse fails.
            foreach (string oszlop in new[] { "KeziOsszeg", "KeziAdoAlap" })
                if (Convert.ToString(sor.Cells[oszlop].Value).Trim() != "" && Szam(sor, oszlop) == null) return "Hibás szám: " + Grid.Columns[oszlop].HeaderText;
            return "";
        }

        protected override SZEJUT UjAdat()
        {
            SZEJUT uj = new SZEJUT();
            szamfejtes.szDB.SZEJUT.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SZEJUT j)
        {
            int azon = int.Parse(Kod(sor, "Juttatas"));
            // Settings are copied only when the code changes, so a row whose code is unchanged
            // keeps the settings it already has.
            if (j.EGYEBAZ != azon)
            {
                EGYEBJUT torzs = Adatbazis.DB.DbForintBer.EGYEBJUT.First(e => e.EGYEBAZ == azon);
                j.EGYEBAZ = azon;
                Szamfejtes.MasolEgyebJut2Szamf(torzs, ref j);
            }
            // An empty amount is stored as 0, and OSSZEG starts out equal to it. If only a manual
            // amount of 5000 is entered, both fields are 0.
            j.JogviszonyOsszeg = Szam(sor, "Alap") ?? 0;
            j.OSSZEG = j.JogviszonyOsszeg.Value;
            j.KeziOsszeg = Szam(sor, "KeziOsszeg");
            j.KeziAdoAlap = Szam(sor, "KeziAdoAlap");
            j.MODDATE = DateTime.Now;
            j.MODNEV = Globalis.Felhasznalo.Nev;
        }
    }
}

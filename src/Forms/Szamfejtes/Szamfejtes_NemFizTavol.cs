/*
 * Edits the unpaid absences among the payroll's SZTAVOL rows in a grid. The code list and the
 * loaded rows both keep only records whose FIZETETT is not true, and each grid row is linked to
 * its entity through the row's Tag. On Rendben the base form validates every row first. Then
 * SorBeirasa writes the type, the days and the computed day count, and Visszairva refreshes the
 * calendar once after all rows are stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés nem fizetett távollétei (táppénz, fizetés nélküli szabadság, igazolatlan távollét …): típus és a hónap napjai;
    /// a naptári napok számát a Rendben számolja.
    /// </summary>
    public class Szamfejtes_NemFizTavol : SzamfejtesSorokForm<SZTAVOL>
    {
        public Szamfejtes_NemFizTavol(Szamfejtes szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Nem fizetett távollétek", new Size(620, 360)) { }

        protected override void Oszlopok()
        {
            KodOszlop("Tipus", "Távollét", 330, Adatbazis.DB.DbForintBer.TAVOK.Where(t => t.FIZETETT != true).OrderBy(t => t.TAVOKAZ).ToList()
                .Select(t => new ListBoxDataSource(t.TAVOKAZ.ToString(), t.NEV)));
            SzovegOszlop("Tol", "Tól (nap)", 70);
            SzovegOszlop("Ig", "Ig (nap)", 70);
            SzovegOszlop("Napok", "Napok", 70, true);
        }

        protected override IEnumerable<SZTAVOL> Sorok()
        {
            // Paid and unpaid absences share the SZTAVOL collection. A null FIZETETT counts as
            // unpaid here, so such rows appear in this grid.
            return szamfejtes.szDB.SZTAVOL.Where(t => t.FIZETETT != true).OrderBy(t => t.TOL).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SZTAVOL t)
        {
            sor.Cells["Tipus"].Value = t.TAVOKAZ.ToString();
            sor.Cells["Tol"].Value = t.TOL;
            sor.Cells["Ig"].Value = t.IG;
            sor.Cells["Napok"].Value = SzamSzoveg(t.NapokSzama);
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            if (!IsmertKod(sor)) return "Válassza ki a távollét fajtáját!";
            // The code is checked first. The remaining checks go to TavolletSorHiba, which also
            // receives every grid row, so it can compare rows with each other.
            return SzamfejtesAlkalmazottak_FizTavol.TavolletSorHiba(szamfejtes, sor, minden, false);
        }

        protected override SZTAVOL UjAdat()
        {
            // FIZETETT is set to false so the new record passes the filter in Sorok the next time
            // the form opens.
            SZTAVOL uj = new SZTAVOL { FIZETETT = false };
            szamfejtes.szDB.SZTAVOL.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SZTAVOL t)
        {
            t.TAVOKAZ = int.Parse(Kod(sor, "Tipus"));
            t.TOL = (short)Szam(sor, "Tol").Value;
            t.IG = (short)Szam(sor, "Ig").Value;
            t.NapokSzama = szamfejtes.NapokSzamaNemFizetettTavollethez(t.TOL ?? 0, t.IG ?? 0);
            t.MODDATE = DateTime.Now;
            t.MODNEV = Globalis.Felhasznalo.Nev;
        }

        protected override void Visszairva()
        {
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet);
        }
    }
}

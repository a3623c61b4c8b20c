/*
 * Grid editor for the paid absences of a payroll, filling the row hooks of SzamfejtesSorokForm for
 * SZTAVOL. Only paid SZTAVOL rows are loaded, ordered by their start day. Each row is checked by
 * TavolletSorHiba, which takes a fizetett flag so that it can check either kind of absence. New
 * rows are marked as paid. After rows are written back, the calendar is refreshed and the absence
 * amounts are recomputed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés fizetett távollétei (szabadság, betegszabadság, fizetett ünnep …): típus, a hónap napjai, kézi napok, órák, összeg.
    /// A napokat, órákat és a távolléti díjat az újraszámolás adja.
    /// </summary>
    public class SzamfejtesAlkalmazottak_FizTavol : SzamfejtesSorokForm<SZTAVOL>
    {
        public SzamfejtesAlkalmazottak_FizTavol(SzamfejtesAlkalmazott szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Fizetett távollétek", new Size(900, 360)) { }

        protected override void Oszlopok()
        {
            // ToList runs the query before the ListBoxDataSource projection, so the projection
            // itself runs in memory.
            KodOszlop("Tipus", "Távollét", 260, Adatbazis.DB.DbForintBer.TAVOK.Where(t => t.FIZETETT == true).OrderBy(t => t.TAVOKAZ).ToList()
                .Select(t => new ListBoxDataSource(t.TAVOKAZ.ToString(), t.NEV)));
            SzovegOszlop("Tol", "Tól (nap)", 70);
            SzovegOszlop("Ig", "Ig (nap)", 70);
            SzovegOszlop("Napok", "Napok", 65, true);
            SzovegOszlop("KeziNapok", "Kézi napok", 75);
            SzovegOszlop("Orak", "Órák", 65, true);
            SzovegOszlop("KeziOrak", "Kézi órák", 75);
            SzovegOszlop("Osszeg", "Összeg", 90, true);
            SzovegOszlop("KeziOsszeg", "Kézi összeg", 90);
        }

        protected override IEnumerable<SZTAVOL> Sorok()
        {
            // Unpaid absences share the SZTAVOL collection and are left out here.
            return szamfejtes.szDB.SZTAVOL.Where(t => t.FIZETETT == true).OrderBy(t => t.TOL).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SZTAVOL t)
        {
            sor.Cells["Tipus"].Value = t.TAVOKAZ.ToString();
            sor.Cells["Tol"].Value = t.TOL;
            sor.Cells["Ig"].Value = t.IG;
            sor.Cells["Napok"].Value = SzamSzoveg(t.NapokSzama, 2);
            sor.Cells["KeziNapok"].Value = SzamSzoveg(t.KeziNapokSzama, 2);
            sor.Cells["Orak"].Value = SzamSzoveg(t.OrakSzama, 2);
            sor.Cells["KeziOrak"].Value = SzamSzoveg(t.KeziOrakSzama, 2);
            sor.Cells["Osszeg"].Value = SzamSzoveg(t.Osszeg);
            sor.Cells["KeziOsszeg"].Value = SzamSzoveg(t.KeziOsszeg);
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            // The type must be picked from the list before the day checks run.
            if (!IsmertKod(sor)) return "Válassza ki a távollét fajtáját!";
            return TavolletSorHiba(szamfejtes, sor, minden, true);
        }

        /// <summary>
        /// Egy távolléti sor ellenőrzése: a számfejtési időszakba eső napok, átfedés a többi (fizetett és nem fizetett) távolléttel.
        /// </summary>
        internal static string TavolletSorHiba(Szamfejtes szamfejtes, DataGridViewRow sor, List<DataGridViewRow> minden, bool fizetett)
        {
            decimal? tol = Szam(sor, "Tol"), ig = Szam(sor, "Ig");
            // A row with the FelmentesiIdoAzon type and both days set to 0 is accepted at once.
            // This skips the overlap checks and the number checks.
            if (tol == 0 && ig == 0 && Kod(sor, "Tipus") == Allando.FelmentesiIdoAzon.ToString()) return "";
            int elso = szamfejtes.SzamfejtesKezdet.Day, utolso = szamfejtes.SzamfejtesVeg.Day;
            // Both days must be whole numbers inside the period and in order. For a period of days
            // 1 to 30, the values 4.5 and 0 fail, and so does a start of 12 with an end of 10.
            if (tol == null || ig == null || tol != Math.Floor(tol.Value) || ig != Math.Floor(ig.Value) || tol < elso || ig > utolso || tol > ig)
                return "A tól-ig napoknak a számfejtési időszakba (" + elso + "-" + utolso + ". nap) kell esniük, a kezdő nem lehet a záró után!";
            foreach (DataGridViewRow masik in minden.Where(m => m != sor))
            {
                decimal? mtol = Szam(masik, "Tol"), mig = Szam(masik, "Ig");
                // Ranges include both ends, so 3–5 and 5–8 overlap on day 5. Another row whose
                // start is empty or 0 is ignored, because comparisons with null are false.
                if (mtol <= ig && mig >= tol && mtol > 0) return "A távollét átfedi a(z) " + (masik.Index + 1) + ". sorét!";
            }
            // Rows of the same kind were checked from the grid above. Rows of the other kind are
            // checked as they are stored in szDB.SZTAVOL.
            foreach (SZTAVOL masik in szamfejtes.szDB.SZTAVOL.Where(t => (t.FIZETETT == true) != fizetett))
            {
                if (masik.TOL <= ig && masik.IG >= tol && masik.TOL > 0)
                    return "A távollét átfedi a(z) " + masik.TOL + "-" + masik.IG + ". napi " + (fizetett ? "nem " : "") + "fizetett távollétet!";
            }
            foreach (string oszlop in new[] { "KeziNapok", "KeziOrak", "KeziOsszeg" })
            {
                // A manual value that is not empty must parse to a number that is not negative.
                // Text that does not parse becomes -1 and fails just like a negative number. The
                // Contains check lets grids without these columns pass.
                if (sor.DataGridView.Columns.Contains(oszlop) && Convert.ToString(sor.Cells[oszlop].Value).Trim() != "" && (Szam(sor, oszlop) ?? -1) < 0)
                    return "Hibás szám: " + sor.DataGridView.Columns[oszlop].HeaderText;
            }
            return "";
        }

        protected override SZTAVOL UjAdat()
        {
            SZTAVOL uj = new SZTAVOL { FIZETETT = true };
            // The new entity is added to the payroll's collection at once, before its fields are
            // filled.
            szamfejtes.szDB.SZTAVOL.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SZTAVOL t)
        {
            // int.Parse and .Value throw when the code or a day is missing, so this method expects
            // a row that has passed SorHiba.
            t.TAVOKAZ = int.Parse(Kod(sor, "Tipus"));
            t.TOL = (short)Szam(sor, "Tol").Value;
            t.IG = (short)Szam(sor, "Ig").Value;
            t.KeziNapokSzama = Szam(sor, "KeziNapok");
            t.KeziOrakSzama = Szam(sor, "KeziOrak");
            t.KeziOsszeg = Szam(sor, "KeziOsszeg");
            t.MODDATE = DateTime.Now;
            t.MODNEV = Globalis.Felhasznalo.Nev;
        }

        // a naptár és a sorok napjai, órái, díja (a számolás a napok összegét a sorokból veszi)
        protected override void Visszairva()
        {
            // The calendar is refreshed before the amounts are recomputed. The cast holds because
            // this form is always built with a SzamfejtesAlkalmazott.
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
            ((SzamfejtesAlkalmazott)szamfejtes).FizetettTavolletOsszegekSzamitasa();
        }
    }
}

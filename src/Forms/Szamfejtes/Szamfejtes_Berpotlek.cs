/*
 * Edits the payroll calculation's SZBERPOT rows in a grid and derives each row's amount. The grid
 * lists the rows ordered by ID. Each row is validated against its allowance's calculation mode
 * before it is written back. When an allowance is chosen or changed, its settings are copied from
 * the POTLEK master. Any grid value then overrides them, and the employee calculation object
 * computes the amount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés bérpótlékai (SZBERPOT): pótlék, órák (órabér x szorzó módnál) vagy mérték, kézi összeg.
    /// A pótlék beállításait (számítási mód, szorzó, túlórába, távolléti díjba számít) a törzsből veszi; az összeget a Rendben számolja.
    /// </summary>
    public class Szamfejtes_Berpotlek : SzamfejtesSorokForm<SZBERPOT>
    {
        public Szamfejtes_Berpotlek(SzamfejtesAlkalmazott szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Bérpótlékok", new Size(860, 340)) { }

        private SzamfejtesAlkalmazott Alkalmazott { get { return (SzamfejtesAlkalmazott)szamfejtes; } }

        protected override void Oszlopok()
        {
            // Offers allowances of the current company plus shared ones (VAzon null or empty),
            // ordered by code; ToList runs the query before the in-memory projection.
            KodOszlop("Potlek", "Bérpótlék", 280, Adatbazis.DB.DbForintBer.POTLEK.Where(p => p.VAzon == Globalis.AktualisVAzon || p.VAzon == null || p.VAzon == "")
                .OrderBy(p => p.POTAZON).ToList().Select(p => new ListBoxDataSource(p.POTAZON.ToString(), p.POTNEV)));
            SzovegOszlop("Ora", "Órák", 70);
            SzovegOszlop("Mertek", "Mérték", 90);
            SzovegOszlop("Szorzo", "Szorzó %", 70);
            SzovegOszlop("Oraber", "Órabér", 80, true);
            SzovegOszlop("Osszeg", "Összeg", 90, true);
            SzovegOszlop("KeziOsszeg", "Kézi összeg", 90);
        }

        protected override IEnumerable<SZBERPOT> Sorok()
        {
            return szamfejtes.szDB.SZBERPOT.OrderBy(p => p.ID).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SZBERPOT p)
        {
            sor.Cells["Potlek"].Value = p.POTAZON.ToString();
            sor.Cells["Ora"].Value = SzamSzoveg(p.ORA, 2);
            sor.Cells["Mertek"].Value = SzamSzoveg(p.Mertek, 2);
            sor.Cells["Szorzo"].Value = p.Szorzo;
            // A manually set hourly rate is shown in preference to the computed one.
            sor.Cells["Oraber"].Value = SzamSzoveg(p.KeziOraber ?? p.ORABER, 2);
            sor.Cells["Osszeg"].Value = SzamSzoveg(p.Osszeg);
            sor.Cells["KeziOsszeg"].Value = SzamSzoveg(p.KeziOsszeg);
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            if (!IsmertKod(sor)) return "Válassza ki a bérpótlékot!";
            int azon = int.Parse(Kod(sor, "Potlek"));
            // First throws if the code no longer exists in POTLEK.
            POTLEK potlek = Adatbazis.DB.DbForintBer.POTLEK.First(p => p.POTAZON == azon);
            // A missing hour value counts as -1, so blank fails while 0 hours is accepted.
            if (potlek.POTMOD == Allando.BerpotlekSzamitasModja.OrazberSzorzo4 && (Szam(sor, "Ora") ?? -1) < 0) return "Adja meg az órák számát!";
            if (potlek.POTMOD != Allando.BerpotlekSzamitasModja.OrazberSzorzo4 && Szam(sor, "Mertek") == null) return "Adja meg a pótlék mértékét!";
            // These fields are optional, but any non-blank text must parse as a number.
            foreach (string oszlop in new[] { "Szorzo", "KeziOsszeg" })
                if (Convert.ToString(sor.Cells[oszlop].Value).Trim() != "" && Szam(sor, oszlop) == null) return "Hibás szám: " + Grid.Columns[oszlop].HeaderText;
            // An empty string means the row is valid.
            return "";
        }

        protected override SZBERPOT UjAdat()
        {
            SZBERPOT uj = new SZBERPOT();
            // The new row joins the calculation's collection at once, before its fields are
            // written.
            szamfejtes.szDB.SZBERPOT.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SZBERPOT p)
        {
            int azon = int.Parse(Kod(sor, "Potlek"));
            POTLEK potlek = Adatbazis.DB.DbForintBer.POTLEK.First(t => t.POTAZON == azon);
            // Master settings are copied only when the allowance changes, so re-saving the same
            // allowance keeps earlier per-row values.
            if (p.POTAZON != potlek.POTAZON)
            {
                p.POTAZON = potlek.POTAZON;
                p.TulorabaSzamit = potlek.TULORABA;
                p.SzamitasoMod = potlek.POTMOD;
                p.TavolletiDijbaSzamit = potlek.TAVDIJBA ?? int.Parse(Allando.BerpotlekTavolletTipus.NemSzamit0);
                p.Tulora100AlattAltMunkarend = potlek.Tulora100AlattAltMunkarend;
                p.Szorzo = potlek.POTSZORZO;
            }
            // A grid multiplier overrides the master one; it is cast to short.
            if (Szam(sor, "Szorzo") != null) p.Szorzo = (short)Szam(sor, "Szorzo").Value;
            if (p.SzamitasoMod == Allando.BerpotlekSzamitasModja.OrazberSzorzo4)
            {
                p.ORA = Szam(sor, "Ora");
                // With no multiplier, 1 is passed to the hourly rate calculation.
                p.ORABER = Alkalmazott.OraberBerpotlekhoz(p.Szorzo ?? 1, p.Tulora100AlattAltMunkarend);
            }
            else p.Mertek = Szam(sor, "Mertek");
            p.KeziOsszeg = Szam(sor, "KeziOsszeg");
            // Runs last, so it sees every input set above.
            Alkalmazott.BerpotlekOsszegKiszamitas(p);
            p.MODDATE = DateTime.Now;
            p.MODNEV = Globalis.Felhasznalo.Nev;
        }
    }
}

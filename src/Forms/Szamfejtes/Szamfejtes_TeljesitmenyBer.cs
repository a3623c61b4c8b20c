/*
 * Shows the payroll record's percentage, amount and hour values in three CalcBox fields, loaded in
 * the constructor and written back by Visszairas. With CsakMegtekintes the fields are read-only,
 * and the base form's Rendben skips Visszairas, so nothing is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Teljesítménybér: a teljesítmény százaléka (a ledolgozott időre jutó bér ennyi %-a a teljes bér) vagy a teljesítménybér összege,
    /// és a teljesítménybérben töltött órák (a mentéskor a ledolgozott órákkal vetődik össze).
    /// </summary>
    public class Szamfejtes_TeljesitmenyBer : SzamfejtesReszletForm
    {
        public readonly CalcBox SzazalekCalcBox = new CalcBox { Name = "SzazalekCalcBox", Egyseg = CalcBox.Mertekegyseg.Szazalek, EgysegLathato = true, MaxTizedesJegy = 2, VanFormazas = true };
        public readonly CalcBox OsszegCalcBox = new CalcBox { Name = "OsszegCalcBox", EgysegLathato = true, VanFormazas = true };
        public readonly CalcBox OraCalcBox = new CalcBox { Name = "OraCalcBox", MaxTizedesJegy = 2 };

        public Szamfejtes_TeljesitmenyBer(Szamfejtes szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Teljesítménybér", new Size(440, 170))
        {
            // Two fixed-width columns, label then field. Sor adds the controls in order, so each
            // call fills one of the three rows.
            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Padding = new Padding(10) };
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250));
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            Sor(tabla, "Teljesítmény (%, 0: nincs):", SzazalekCalcBox);
            Sor(tabla, "vagy a teljesítménybér összege:", OsszegCalcBox);
            Sor(tabla, "Teljesítménybéres órák:", OraCalcBox);
            Controls.Add(tabla);
            // Brought to the front so that, in docking order, it fills the space left beside the
            // bottom button bar instead of lying under it.
            tabla.BringToFront();

            SzazalekCalcBox.ValueDecimal = szamfejtes.szDB.TeljesitmenySzazalek;
            OsszegCalcBox.ValueDecimal = szamfejtes.szDB.TeljesitmenyBer;
            OraCalcBox.ValueDecimal = szamfejtes.szDB.TeljesitemenyBeresOra;
            SzazalekCalcBox.ReadOnly = OsszegCalcBox.ReadOnly = OraCalcBox.ReadOnly = CsakMegtekintes;
        }

        private static void Sor(TableLayoutPanel tabla, string felirat, Control mezo)
        {
            tabla.Controls.Add(new Label { Text = felirat, AutoSize = true, Anchor = AnchorStyles.Left });
            mezo.Width = 140;
            tabla.Controls.Add(mezo);
        }

        protected override bool Visszairas()
        {
            // The percentage is always stored. A non-zero percentage leaves TeljesitmenyBer
            // untouched, so an amount typed beside it is ignored; for example, 110 % together with
            // an amount keeps the old amount.
            szamfejtes.szDB.TeljesitmenySzazalek = SzazalekCalcBox.ValueDecimal;
            // százalék mellett az összeget a számolás adja
            if (SzazalekCalcBox.ValueDecimal == 0) szamfejtes.szDB.TeljesitmenyBer = OsszegCalcBox.ValueDecimal;
            szamfejtes.szDB.TeljesitemenyBeresOra = OraCalcBox.ValueDecimal;
            // This method never fails, so Rendben always closes this form.
            return true;
        }
    }
}

/*
 * Edits the employee's personal calendar for the pay month, with one grid row per day showing the
 * company day type, the personal type letter and the working hours. Days outside the payroll
 * period are read-only and greyed. Changing a day's type letter refills that day's hours.
 * Visszairas checks every editable row first, then writes the letters into NAPTAR and, when
 * needed, writes the hours into a NORA record that has one N-field per day. Lezaras then closes
 * the form and raises NaptarFormBezar2Event.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A számfejtés egyéni (személyes) naptára: a hónap napjainak típusa (munkanap, pihenőnap, szabadnap, ünnepnap) a céges naptár mellett,
    /// és a napi munkaórák (NORA). A Rendben a számfejtésbe írja és jelez (NaptarFormBezar2Event), majd bezárul.
    /// </summary>
    public partial class NaptarForm : SzamfejtesReszletForm
    {
        public delegate void NaptarFormBezar2EventHandler();
        /// <summary>
        /// Raised by Lezaras after the form has closed, and only when something has subscribed.
        /// </summary>
        public event NaptarFormBezar2EventHandler NaptarFormBezar2Event;

        private static readonly string[] NapTipusok = { "M - munkanap", "P - pihenőnap", "S - szabadnap", "U - ünnepnap" };

        /// <summary>
        /// Only the first character of each label is compared, and the input letter is uppercased
        /// first: 'p' gives "P - pihenőnap", while the padding character '0' gives null.
        /// </summary>
        private static string NapTipus(char betu)
        {
            return NapTipusok.FirstOrDefault(t => t[0] == char.ToUpper(betu));
        }

        public readonly GridViewControl Grid = new GridViewControl
        {
            Name = "Grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false, ComboBoxLenyilik = true, UresCellabolEnterreKovetkezoCella = true
        };

        public NaptarForm(SzamfejtesAlkalmazott szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "Egyéni naptár", new Size(560, 640))
        {
            Controls.Add(Grid);
            // The grid uses DockStyle.Fill, so bringing it to the front makes it dock last. It
            // then fills only the space left over by any other docked controls.
            Grid.BringToFront();
            Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Nap", HeaderText = "Nap", Width = 150, ReadOnly = true });
            Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Ceges", HeaderText = "Céges naptár", Width = 110, ReadOnly = true });
            Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Tipus", HeaderText = "Egyéni (M/P/S/U)", Width = 140, MaxInputLength = 1 });
            Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Orak", HeaderText = "Munkaórák", Width = 90, DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight } });

            SZAMFEJT sz = szamfejtes.szDB;
            // First throws when the company has no calendar for this month.
            string ceges = NaptarStringbe(sz.JOGVISZONY.SZEMELY.VALLAL.NAPTAR.First(n => n.HONAP == sz.IDOSZAK));
            // Padding to 31 characters with '0' keeps egyeni[nap - 1] in range for every day, even
            // when NAPTAR is shorter or null.
            string egyeni = (sz.NAPTAR ?? "").PadRight(31, '0');
            for (int nap = 1; nap <= DateTime.DaysInMonth(Globalis.SzamfejtesiEvInt, sz.IDOSZAK); nap++)
            {
                DateTime datum = new DateTime(Globalis.SzamfejtesiEvInt, sz.IDOSZAK, nap);
                DataGridViewRow sor = Grid.Rows[Grid.Rows.Add()];
                sor.Cells["Nap"].Value = datum.ToString("yyyy.MM.dd. dddd", new CultureInfo("hu-HU"));
                sor.Cells["Ceges"].Value = NapTipus(ceges[nap - 1]);
                // Only the day numbers of the period's start and end are compared, so a period
                // from the 10th to the 20th makes days 10 to 20 editable.
                bool szamfejtett = nap >= szamfejtes.SzamfejtesKezdet.Day && nap <= szamfejtes.SzamfejtesVeg.Day;
                sor.Cells["Tipus"].Value = szamfejtett ? egyeni[nap - 1].ToString() : "";
                // egyéni órák híján a munkanap napi munkaideje
                decimal? orak = sz.NORA != null ? (decimal?)NoraMezo(nap).GetValue(sz.NORA, null)
                    : szamfejtett && egyeni[nap - 1] == 'M' ? szamfejtes.NapiMunkaido(datum) : (decimal?)null;
                sor.Cells["Orak"].Value = orak.HasValue ? orak.Value.toStringHu(0, 2) : "";
                // The hours text shown at load time is kept in Tag, so Visszairas can tell whether
                // any hours were changed.
                sor.Tag = sor.Cells["Orak"].Value;
                // a számfejtési időszakon kívüli nap nem írható
                sor.ReadOnly = !szamfejtett;
                if (!szamfejtett) sor.DefaultCellStyle.BackColor = SystemColors.Control;
            }
            // In view-only mode the whole grid is locked, on top of the per-row locks.
            Grid.ReadOnly = CsakMegtekintes;

            // a nap típusának változását az órák követik: munkanapon a napi munkaidő, más napon 0 (utána más óra is beírható)
            string elozoTipus = null;
            // Stores the type value from before the edit so that CellValueChanged can compare
            // against it.
            Grid.CellBeginEdit += (s, e) => elozoTipus = Convert.ToString(Grid.Rows[e.RowIndex].Cells["Tipus"].Value).Trim().ToUpper();
            Grid.CellValueChanged += (s, e) =>
            {
                string tipus = e.RowIndex < 0 ? "" : Convert.ToString(Grid.Rows[e.RowIndex].Cells["Tipus"].Value).Trim().ToUpper();
                bool valtozott = tipus != elozoTipus;
                // The comparison is made before this reset, so a value change that CellBeginEdit
                // did not precede always counts as a change.
                elozoTipus = null;
                // Writing the Orak cell below raises CellValueChanged again, and that call returns
                // here because the column is not Tipus. For example, changing 'M' to 'S' sets the
                // hours to 0, and typing 'm' sets them back to the day's working time.
                if (Grid.Columns[e.ColumnIndex].Name != "Tipus" || tipus.Length != 1 || NapTipus(tipus[0]) == null || !valtozott) return;
                // The row index plus one is the day of the month, because rows were added starting
                // from day 1.
                DateTime datum = new DateTime(Globalis.SzamfejtesiEvInt, sz.IDOSZAK, e.RowIndex + 1);
                Grid.Rows[e.RowIndex].Cells["Orak"].Value = (tipus == "M" ? szamfejtes.NapiMunkaido(datum) : 0m).toStringHu(0, 2);
            };
        }

        private static PropertyInfo NoraMezo(int nap)
        {
            // Day n maps to the NORA property named "N" + n, so day 7 maps to N7.
            return typeof(NORA).GetProperty("N" + nap);
        }

        protected override bool Visszairas()
        {
            // Commits the cell being edited, so its value is included in the checks.
            Grid.EndEdit();
            foreach (DataGridViewRow sor in Grid.Rows)
            {
                string orak = Convert.ToString(sor.Cells["Orak"].Value).Trim();
                decimal d;
                string tipus = Convert.ToString(sor.Cells["Tipus"].Value).Trim();
                // Read-only days are skipped. An editable day needs one valid type letter, and
                // hours that are either empty or, with spaces removed, a number from 0 to 24; a
                // value of 25 fails, for example.
                if (!sor.ReadOnly && (tipus.Length != 1 || NapTipus(tipus[0]) == null ||
                    (orak != "" && (!Segedeszkoz.tryToDecimal(orak.Replace(" ", ""), out d) || d < 0 || d > 24))))
                {
                    Grid.CurrentCell = sor.Cells["Tipus"];
                    MsgBox.Figyelmeztetes((sor.Index + 1) + ". nap: a nap típusa M, P, S vagy U lehet, a munkaórák 0 és 24 között!", "Hibás adat!");
                    // Stops at the first bad row and returns false, so nothing has been written to
                    // the record.
                    return false;
                }
            }

            SZAMFEJT sz = szamfejtes.szDB;
            // Starting from the stored string keeps the letters of the read-only days unchanged.
            char[] naptar = (sz.NAPTAR ?? "").PadRight(31, '0').ToCharArray();
            bool vanOra = false;     // a napi órák a betöltöttől eltérnek: egyéni órák (NORA) kellenek
            foreach (DataGridViewRow sor in Grid.Rows)
            {
                if (sor.ReadOnly) continue;
                naptar[sor.Index] = char.ToUpper(Convert.ToString(sor.Cells["Tipus"].Value).Trim()[0]);
                vanOra |= !Equals(sor.Cells["Orak"].Value, sor.Tag);
            }
            sz.NAPTAR = new string(naptar);

            // A NORA record is created only when some hours differ from the loaded ones. Without a
            // NORA record, the next load derives the hours again from NapiMunkaido.
            if (sz.NORA == null && vanOra)
            {
                NORA nora = new NORA { HONAP = sz.IDOSZAK };
                Adatbazis.DB.DbForintBer.AddToNORA(nora);
                sz.NORA = nora;
            }
            if (sz.NORA != null)
            {
                foreach (DataGridViewRow sor in Grid.Rows)
                {
                    string orak = Convert.ToString(sor.Cells["Orak"].Value).Trim().Replace(" ", "");
                    // Every grid day is written: days with empty hours and read-only days store 0.
                    NoraMezo(sor.Index + 1).SetValue(sz.NORA, orak == "" || sor.ReadOnly ? 0m : orak.toDecimal(), null);
                }
            }
            sz.MODDATE = DateTime.Now;
            sz.MODNEV = Globalis.Felhasznalo.Nev;
            return true;
        }

        // előbb bezárul, aztán jelez: a számfejtő ablak a jelzésre számol és figyelmeztet
        protected override void Lezaras()
        {
            Close();
            if (NaptarFormBezar2Event != null) NaptarFormBezar2Event();
        }
    }
}

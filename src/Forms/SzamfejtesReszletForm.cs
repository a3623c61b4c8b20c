/*
 * Base forms for the detail screens opened from the payroll window. Rendben, and also the window's
 * close box, run Visszairas, and only if it succeeds does Lezaras raise BezarEvent or close the
 * form. SzamfejtesSorokForm adds a grid whose rows carry their entity in Tag. Oszlopok builds the
 * columns in the constructor, and Sorok and SorKiirasa fill the rows on load. Visszairas validates
 * every row before it applies deletions, creates entities for new rows, writes all rows and calls
 * Visszairva.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A számfejtő ablak részadat-képernyőinek őse: a Rendben a beírtakat a számfejtésbe írja és jelez (BezarEvent),
    /// a számfejtő ablak erre újraszámol és bezárja. Csak megtekintésnél semmit nem ír.
    /// </summary>
    public abstract class SzamfejtesReszletForm : OsForm
    {
        public delegate void BezarEventHandler();
        public event BezarEventHandler BezarEvent;

        protected readonly Szamfejtes szamfejtes;
        protected readonly bool CsakMegtekintes;
        /// <summary>
        /// Buttons flow right to left, so Rendben, added first, sits rightmost, and buttons added
        /// later by derived forms line up to its left.
        /// </summary>
        protected readonly FlowLayoutPanel gombok = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
        public readonly Button RendbenButton = new Button { Name = "RendbenButton", Text = "Rendben", Width = 100, Height = 27 };
        /// <summary>
        /// Set once Visszairas has succeeded. It stops a second Rendben run and lets OnFormClosing
        /// pass the next close through.
        /// </summary>
        private bool lezarva;

        protected SzamfejtesReszletForm(Szamfejtes szamfejtes, bool csakMegtekintes, string cim, Size meret)
        {
            this.szamfejtes = szamfejtes;
            CsakMegtekintes = csakMegtekintes;
            Text = cim + " - " + SzamfejtesAlapForm.Alany(szamfejtes);
            ClientSize = meret;
            Font = new Font("Microsoft Sans Serif", 9.75f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            gombok.Controls.Add(RendbenButton);
            Controls.Add(gombok);
            RendbenButton.Click += RendbenButton_Click;
            BillentyukezelesOsFormon = true;
            EscGomb = CtrlEnterGomb = RendbenButton;
        }

        /// <summary>A beírtak ellenőrzése és a számfejtésbe írása; hibánál üzen és false.</summary>
        protected abstract bool Visszairas();

        /// <summary>A bezárás jelzése a számfejtő ablaknak (ez zárja be), ha nem figyeli senki: bezárás.</summary>
        protected virtual void Lezaras()
        {
            // With a listener, the payroll window takes over closing. Without one, the form closes
            // itself, and lezarva is already true so the close passes.
            if (BezarEvent != null) BezarEvent();
            else Close();
        }

        private void RendbenButton_Click(object sender, EventArgs e)
        {
            if (lezarva) return;
            // In view-only mode nothing is validated or written. A failed Visszairas leaves the
            // form open for correction.
            if (!CsakMegtekintes && !Visszairas()) return;
            lezarva = true;
            Lezaras();
        }

        // a keret bezáró gombja is a Rendben útját járja
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!lezarva && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                // The close is cancelled and the Rendben click is queued with BeginInvoke, so it
                // runs after the closing event has finished. If validation fails, the form stays
                // open.
                BeginInvoke((MethodInvoker)RendbenButton.PerformClick);
                return;
            }
            base.OnFormClosing(e);
        }

        #region Cellák

        protected static decimal? Szam(DataGridViewRow sor, string oszlop)
        {
            // Ordinary and non-breaking spaces are removed before parsing, so text such as "12
            // 500" is passed on as "12500".
            string szoveg = Convert.ToString(sor.Cells[oszlop].Value).Replace(" ", "").Replace("\u00A0", "");
            decimal d;
            // An empty cell and unparsable text both give null. Callers that must tell them apart
            // check the cell text themselves.
            return szoveg != "" && Segedeszkoz.tryToDecimal(szoveg, out d) ? d : (decimal?)null;
        }

        protected static string SzamSzoveg(decimal? ertek, int tizedes = 0)
        {
            return ertek.HasValue ? ertek.Value.toStringHu(0, tizedes) : "";
        }

        protected static string Kod(DataGridViewRow sor, string oszlop)
        {
            return Convert.ToString(sor.Cells[oszlop].Value).Trim();
        }

        #endregion
    }

    /// <summary>
    /// Részadat-képernyő egy táblázattal a számfejtés T típusú soraira: új sor, törlés, a Rendben ellenőriz és visszaír.
    /// </summary>
    public abstract class SzamfejtesSorokForm<T> : SzamfejtesReszletForm where T : EntityObject
    {
        public readonly GridViewControl Grid = new GridViewControl
        {
            Name = "Grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 24,
            SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false, UresCellabolEnterreKovetkezoCella = true
        };
        /// <summary>A kódoszlop (jogcím, távollét …) választólistája a táblázat fölött: az aktuális sor kódját mutatja és írja.</summary>
        public readonly ListaUserControl KodLista = new ListaUserControl { Name = "KodLista", Width = 420 };
        private readonly Label kodListaFelirat = new Label { AutoSize = true, Location = new Point(8, 9) };
        /// <summary>
        /// Name of the code column. It stays null when a derived form adds no code column, which
        /// turns off the code-list handlers.
        /// </summary>
        private string kodOszlop;
        private List<ListBoxDataSource> kodok;
        /// <summary>
        /// True while KodListaFrissites sets the list, so the selection change this causes is not
        /// written back into the cell.
        /// </summary>
        private bool kodFrissites;
        public readonly Button UjButton = new Button { Name = "UjButton", Text = "Új sor", Width = 100, Height = 27 };
        public readonly Button TorlesButton = new Button { Name = "TorlesButton", Text = "Törlés", Width = 100, Height = 27 };
        /// <summary>
        /// Entities of deleted rows. They are removed from the context only in Visszairas, after
        /// every remaining row has passed validation.
        /// </summary>
        private readonly List<T> torlendok = new List<T>();

        protected SzamfejtesSorokForm(Szamfejtes szamfejtes, bool csakMegtekintes, string cim, Size meret)
            : base(szamfejtes, csakMegtekintes, cim, meret)
        {
            gombok.Controls.Add(TorlesButton);
            gombok.Controls.Add(UjButton);
            Controls.Add(Grid);
            Grid.BringToFront();
            Grid.errorProvider = errorProviderAll;
            UjButton.Click += (s, e) => UjSor();
            TorlesButton.Click += (s, e) => SorTorlese();
            Grid.CellValueChanged += Grid_CellValueChanged;
            Grid.CurrentCellChanged += (s, e) => KodListaFrissites();
            KodLista.SelectedItemChangedEvent += KodLista_SelectedItemChangedEvent;
            FelvitelGomb = UjButton;
            CtrlTorlesGomb = TorlesButton;
            // Columns are built here so the width check below can sum them; rows are added later,
            // in OnLoad.
            Oszlopok();
            // az ablak legalább olyan széles, hogy minden oszlop látsszon
            int szelesseg = Grid.Columns.Cast<DataGridViewColumn>().Sum(o => o.Width) + Grid.RowHeadersWidth + SystemInformation.VerticalScrollBarWidth + 6;
            if (ClientSize.Width < szelesseg) ClientSize = new Size(szelesseg, ClientSize.Height);
            Grid.ReadOnly = CsakMegtekintes;
            UjButton.Enabled = TorlesButton.Enabled = !CsakMegtekintes;
        }

        // a sorok a megjelenéskor kerülnek a táblázatba (a Mono a létrejötte előtt beírt kombó értékeket elhagyja)
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Every loaded row gets its entity in Tag first, and the values are written in a
            // second pass.
            foreach (T sor in Sorok()) Grid.Rows[Grid.Rows.Add()].Tag = sor;
            foreach (DataGridViewRow sor in Grid.Rows) SorKiirasa(sor, (T)sor.Tag);
        }

        /// <summary>A táblázat oszlopai.</summary>
        protected abstract void Oszlopok();
        /// <summary>A számfejtés sorai.</summary>
        protected abstract IEnumerable<T> Sorok();
        /// <summary>A sor adatai a táblázatba.</summary>
        protected abstract void SorKiirasa(DataGridViewRow sor, T adat);
        /// <summary>A táblázat sorának hibája ("" ha jó); minden: a táblázat összes sora.</summary>
        protected abstract string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden);
        /// <summary>Új sor a számfejtésben.</summary>
        protected abstract T UjAdat();
        /// <summary>A táblázat sora az adatba.</summary>
        protected abstract void SorBeirasa(DataGridViewRow sor, T adat);
        /// <summary>A visszaírás utáni teendő.</summary>
        protected virtual void Visszairva() { }

        /// <summary>
        /// Text columns are not sortable. With szam the text is right-aligned, and read-only
        /// columns get the control background colour.
        /// </summary>
        protected DataGridViewTextBoxColumn SzovegOszlop(string nev, string fejlec, int szelesseg, bool csakOlvashato = false, bool szam = true)
        {
            DataGridViewTextBoxColumn oszlop = new DataGridViewTextBoxColumn { Name = nev, HeaderText = fejlec, Width = szelesseg, ReadOnly = csakOlvashato, SortMode = DataGridViewColumnSortMode.NotSortable };
            if (szam) oszlop.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (csakOlvashato) oszlop.DefaultCellStyle.BackColor = SystemColors.Control;
            Grid.Columns.Add(oszlop);
            return oszlop;
        }

        /// <summary>
        /// Kódoszlop (nev: a kód, beírható; nev+"Nev": a megnevezése) és fölötte a választólistája.
        /// (A Mono táblázatának kombó cellája nem szerkeszthető, ezért lista a táblázaton kívül.)
        /// </summary>
        protected void KodOszlop(string nev, string fejlec, int szelesseg, IEnumerable<ListBoxDataSource> elemek)
        {
            // Only one code column is tracked, so a second call would replace the first for
            // IsmertKod and for the list.
            kodOszlop = nev;
            kodok = elemek.ToList();
            // The code cell is editable, unaligned text. The name column beside it is read-only
            // and filled by Grid_CellValueChanged.
            SzovegOszlop(nev, "Kód", 50, false, false);
            SzovegOszlop(nev + "Nev", fejlec, szelesseg, true, false);
            kodListaFelirat.Text = fejlec + ":";
            KodLista.ListaMegadas(kodok);
            Panel felso = new Panel { Dock = DockStyle.Top, Height = 36 };
            KodLista.Location = new Point(kodListaFelirat.Left + TextRenderer.MeasureText(kodListaFelirat.Text, Font).Width + 12, 5);
            felso.Controls.Add(kodListaFelirat);
            felso.Controls.Add(KodLista);
            Controls.Add(felso);
            // Brought to the front again so that the grid, not the new top panel, takes the
            // remaining docked space.
            Grid.BringToFront();
        }

        /// <summary>Ismert-e a sor kódja.</summary>
        protected bool IsmertKod(DataGridViewRow sor)
        {
            // Compares the trimmed cell text with the Azon values, so a blank or mistyped code
            // counts as unknown.
            return kodok.Any(k => k.Azon == Kod(sor, kodOszlop));
        }

        // a kód megnevezése a mellette levő oszlopba
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (kodOszlop == null || e.RowIndex < 0 || Grid.Columns[e.ColumnIndex].Name != kodOszlop) return;
            DataGridViewRow sor = Grid.Rows[e.RowIndex];
            ListBoxDataSource elem = kodok.FirstOrDefault(k => k.Azon == Kod(sor, kodOszlop));
            // An unknown code clears the name. The list is resynced only when the edited row is
            // the current one.
            sor.Cells[kodOszlop + "Nev"].Value = elem == null ? "" : elem.Szoveg;
            if (sor == Grid.CurrentRow) KodListaFrissites();
        }

        private void KodListaFrissites()
        {
            if (kodOszlop == null) return;
            kodFrissites = true;
            KodLista.KivalasztottAzon = Grid.CurrentRow == null ? "" : Kod(Grid.CurrentRow, kodOszlop);
            // The list is disabled when there is no current row, when the grid is read-only, or
            // when the code cell is read-only.
            KodLista.Enabled = Grid.CurrentRow != null && !Grid.ReadOnly && !Grid.CurrentRow.Cells[kodOszlop].ReadOnly;
            kodFrissites = false;
        }

        private void KodLista_SelectedItemChangedEvent()
        {
            // Besides the refresh guard, the same read-only rules as in KodListaFrissites keep a
            // list change from writing into a locked cell.
            if (kodFrissites || Grid.CurrentRow == null || Grid.ReadOnly || Grid.CurrentRow.Cells[kodOszlop].ReadOnly) return;
            Grid.CurrentRow.Cells[kodOszlop].Value = KodLista.KivalasztottAzon;
        }

        private void UjSor()
        {
            int index = Grid.Rows.Add();
            // Focus goes to the first visible editable cell of the new row. The row has no Tag
            // until Visszairas creates its entity.
            Grid.CurrentCell = Grid.Rows[index].Cells.Cast<DataGridViewCell>().First(c => c.Visible && !c.ReadOnly);
            Grid.Focus();
        }

        private void SorTorlese()
        {
            if (Grid.CurrentRow == null) return;
            // A row without a Tag was never stored, so removing it from the grid is enough.
            if (Grid.CurrentRow.Tag != null) torlendok.Add((T)Grid.CurrentRow.Tag);
            Grid.Rows.Remove(Grid.CurrentRow);
        }

        protected override bool Visszairas()
        {
            // Commits a pending cell edit so that its value is validated and written.
            Grid.EndEdit();
            List<DataGridViewRow> sorok = Grid.Rows.Cast<DataGridViewRow>().ToList();
            // The first bad row is selected and reported by its 1-based number, and nothing is
            // written; for example, an error on the third row reads "3. sor: …".
            foreach (DataGridViewRow sor in sorok)
            {
                string hiba = SorHiba(sor, sorok);
                if (hiba == "") continue;
                Grid.CurrentCell = sor.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                MsgBox.Figyelmeztetes((sor.Index + 1) + ". sor: " + hiba, "Hibás adat!");
                return false;
            }
            // Deletions come before writes. Tag is set on new rows so that each grid row and its
            // entity stay linked.
            foreach (T torlendo in torlendok) Torles(torlendo);
            foreach (DataGridViewRow sor in sorok)
            {
                if (sor.Tag == null) sor.Tag = UjAdat();
                SorBeirasa(sor, (T)sor.Tag);
            }
            // Runs once, after every row is written, so an override such as the calendar refresh
            // sees the full set.
            Visszairva();
            return true;
        }

        /// <summary>Egy sor törlése a számfejtésből.</summary>
        protected virtual void Torles(T adat)
        {
            Adatbazis.DB.DbForintBer.DeleteObject(adat);
        }
    }
}

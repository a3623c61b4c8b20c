/*
 * Lets the user check and edit the monthly contribution bases, then fills the report from their
 * totals. GridBetolt builds the rows from the jogviszony, and RiportElkeszit sums the grid and
 * loads the report into the RTF viewer. Kiszamolt links the two: reloading or editing the grid
 * clears it, and building the report sets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber.CustomControls
{
    /// <summary>
    /// Igazolás az álláskeresési járadék megállapításához (AllaskeresesiJaradekRiport, "Allaskeresesi jaradek.rtf") egy jogviszonyra.
    /// A táblázat a megszűnést megelőző négy naptári negyedév hónapjai: a hónap járulékalapja (tárgyév: a számfejtések TB-járulékalapja,
    /// előző év: az átvett EGBiztJarulekElozoEv rendszeres és nem rendszeres járulékalapja) és a jogviszonyban töltött része
    /// (hónapban), javítható. Ezek összege az igazolás 16. és 17. sora.
    /// </summary>
    public class AllaskeresesiJaradekControl : UserControl
    {
        const int BecsukottGridMagassag = 60;
        const int KinyitottGridMagassag = 180;

        private IContainer components;
        private Panel alsoPanel;
        private Button BetoltButton;
        private SplitContainer splitContainer;
        private GridViewControl GridView;
        private DataGridViewTextBoxColumn EV;
        private DataGridViewTextBoxColumn HONAP;
        private DataGridViewTextBoxColumn JARULEKALAP;
        private DataGridViewTextBoxColumn HONAPOK;
        private RTFViewer JaradekRTFViewer;
        private ErrorProvider errorProvider;

        /// <summary>
        /// The constructor sets -1, so the caller must set the real value before GridBetolt;
        /// otherwise GridBetolt looks up JOGAZON -1.
        /// </summary>
        public int JogAzon { get; set; }

        /// <summary>Az igazolás a táblázat mostani adataival készült el.</summary>
        public bool Kiszamolt { get; set; }

        public AllaskeresesiJaradekControl()
        {
            InitializeComponent();
            GridView.errorProvider = errorProvider;
            JogAzon = -1;
            Kiszamolt = false;
        }

        /// <summary>A négy negyedév hónapjai a jogviszony adataiból (a jogviszonyon kívül eső hónapok nélkül).</summary>
        public void GridBetolt()
        {
            JaradekRTFViewer.Clear();
            GridView.Rows.Clear();

            JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => j.JOGAZON == JogAzon);
            if (jogviszony != null)
            {
                Segedeszkoz.NegyedEv ne = Segedeszkoz.NegyedEvKiszamol(-4, jogviszony.KILEPES);
                List<EGBiztJarulekElozoEv> elozoEv = Adatbazis.DB.DbForintBer.EGBiztJarulekElozoEv.Where(e => e.JOGAZON == JogAzon).ToList();
                // Builds twelve monthly rows starting at ne.Kezdet, with honap holding the first
                // day of each month.
                for (DateTime honap = ne.Kezdet; honap < ne.Kezdet.AddMonths(12); honap = honap.AddMonths(1))
                {
                    DateTime honapVege = honap.AddMonths(1).AddDays(-1);
                    DateTime tol = Segedeszkoz.Kesobbi(jogviszony.BELEPES ?? honap, honap);
                    DateTime ig = Segedeszkoz.Korabbi(jogviszony.KILEPES ?? honapVege, honapVege);
                    // tol and ig bound the part of the month inside the jogviszony, using the
                    // month's own start or end when BELEPES or KILEPES is null. A month that falls
                    // wholly outside is skipped.
                    if (ig < tol) continue;

                    decimal alap = 0;
                    // Only the SzamfejtesiEvInt year and the year before it have a source, so any
                    // earlier month gets a base of 0.
                    if (honap.Year == Globalis.SzamfejtesiEvInt)
                        alap = Adatbazis.DB.AktualisSzamfejtesekJogviszony(JogAzon, honap.Month, honap.Month).ToList().Sum(s => s.TbJarulekAlap);
                    else if (honap.Year == Globalis.SzamfejtesiEvInt - 1)
                        alap = elozoEv.Where(e => e.Ho == honap.Month).Sum(e => e.RendszeresJarulekAlap + e.NemRendszeresJarulekAlap);
                    // A month with a 0 base counts as 0 months. Otherwise the value is the covered
                    // days divided by the days in the month: for example, 10 to 31 March gives
                    // 22/31, about 0.71.
                    decimal honapok = alap == 0 ? 0 : ((ig - tol).Days + 1m) / DateTime.DaysInMonth(honap.Year, honap.Month);

                    GridView.Rows.Add(honap.Year.ToString("D4"), honap.Month.ToString("D2"), alap.toStringOsszeg(), honapok.toStringHu(0, 2));
                }
            }

            splitContainer.SplitterDistance = KinyitottGridMagassag;
            Kiszamolt = false;
        }

        /// <summary>Az igazolás a táblázat adataival (ha még nem készült el), RiportMegjelenit esetén megjelenítve.</summary>
        public RTFViewer RiportElkeszit(bool RiportMegjelenit = false)
        {
            // The report is rebuilt when the grid changed since the last build or when display is
            // requested. Otherwise the viewer from the last build is returned unchanged.
            if (!Kiszamolt || RiportMegjelenit)
            {
                decimal jarulekAlap = 0, honapok = 0;
                foreach (DataGridViewRow sor in GridView.Rows)
                {
                    if (sor.IsNewRow) continue;
                    // Sums the displayed text of each cell, so the totals use exactly what the
                    // user sees and edited.
                    jarulekAlap += sor.Cells["JARULEKALAP"].FormattedValue.ToString().toDecimal();
                    honapok += sor.Cells["HONAPOK"].FormattedValue.ToString().toDecimal();
                }
                JaradekRTFViewer.Riport = new AllaskeresesiJaradekRiport { JogAzon = JogAzon, OsszesJArulekAlap = jarulekAlap, HonapokOsszege = honapok };
                JaradekRTFViewer.Betolt(true, RiportMegjelenit);
                Kiszamolt = true;
            }
            return JaradekRTFViewer;
        }

        private void GridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = GridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.OwningRow.IsNewRow) return;
            if (cell.OwningColumn.Name == "JARULEKALAP" || cell.OwningColumn.Name == "HONAPOK")
            {
                decimal d;
                cell.ErrorText = Segedeszkoz.tryToDecimal(cell.FormattedValue.ToString(), out d) ? "" : "Hibás számformátum!";
            }
        }

        private void GridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Kiszamolt = false;
        }

        private void BetoltButton_Click(object sender, EventArgs e)
        {
            GridView.ValidateAllCell();
            // Stops if validation left an error on the grid, so no report is built from cells that
            // fail to parse.
            if (GridView.errorProvider.GetError(GridView) != "") return;
            splitContainer.SplitterDistance = BecsukottGridMagassag;
            RiportElkeszit(true);
            this.ActiveControl = JaradekRTFViewer;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys.F matches only a plain F with no modifier, and only while no cell is being
            // edited, so typing F into a cell still works.
            if (keyData == Keys.F && !GridView.IsCurrentCellInEditMode)
            {
                BetoltButton.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only JARULEKALAP and HONAPOK are editable, limited to 12 and 5 characters. Their column
        /// names are the keys that the cell lookups and validation use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle jobbraStilus = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight };
            this.alsoPanel = new Panel();
            this.BetoltButton = new Button();
            this.splitContainer = new SplitContainer();
            this.GridView = new GridViewControl();
            this.EV = new DataGridViewTextBoxColumn();
            this.HONAP = new DataGridViewTextBoxColumn();
            this.JARULEKALAP = new DataGridViewTextBoxColumn();
            this.HONAPOK = new DataGridViewTextBoxColumn();
            this.JaradekRTFViewer = new RTFViewer();
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.alsoPanel.SuspendLayout();
            ((ISupportInitialize)(this.GridView)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // alsoPanel
            // 
            this.alsoPanel.Controls.Add(this.BetoltButton);
            this.alsoPanel.Dock = DockStyle.Bottom;
            this.alsoPanel.Name = "alsoPanel";
            this.alsoPanel.Size = new Size(994, 33);
            // 
            // BetoltButton
            // 
            this.BetoltButton.AutoSize = true;
            this.BetoltButton.Dock = DockStyle.Right;
            this.BetoltButton.Name = "BetoltButton";
            this.BetoltButton.TabIndex = 1;
            this.BetoltButton.Text = "Riport kitöltése/frissítése (F)";
            this.BetoltButton.Click += new EventHandler(this.BetoltButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.GridView);
            this.splitContainer.Panel2.Controls.Add(this.JaradekRTFViewer);
            this.splitContainer.Size = new Size(994, 518);
            this.splitContainer.SplitterDistance = KinyitottGridMagassag;
            this.splitContainer.TabIndex = 0;
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView.Columns.AddRange(new DataGridViewColumn[] { this.EV, this.HONAP, this.JARULEKALAP, this.HONAPOK });
            this.GridView.Dock = DockStyle.Fill;
            this.GridView.Name = "GridView";
            this.GridView.RowHeadersWidth = 30;
            this.GridView.TabIndex = 0;
            this.GridView.CellValidated += new DataGridViewCellEventHandler(this.GridView_CellValidated);
            this.GridView.CellValueChanged += new DataGridViewCellEventHandler(this.GridView_CellValueChanged);
            // 
            // EV
            // 
            this.EV.HeaderText = "Év";
            this.EV.Name = "EV";
            this.EV.ReadOnly = true;
            // 
            // HONAP
            // 
            this.HONAP.HeaderText = "Hó";
            this.HONAP.Name = "HONAP";
            this.HONAP.ReadOnly = true;
            // 
            // JARULEKALAP
            // 
            this.JARULEKALAP.DefaultCellStyle = jobbraStilus;
            this.JARULEKALAP.HeaderText = "Járulékalap";
            this.JARULEKALAP.MaxInputLength = 12;
            this.JARULEKALAP.Name = "JARULEKALAP";
            // 
            // HONAPOK
            // 
            this.HONAPOK.DefaultCellStyle = jobbraStilus;
            this.HONAPOK.HeaderText = "Hónap";
            this.HONAPOK.MaxInputLength = 5;
            this.HONAPOK.Name = "HONAPOK";
            // 
            // JaradekRTFViewer
            // 
            this.JaradekRTFViewer.Dock = DockStyle.Fill;
            this.JaradekRTFViewer.Name = "JaradekRTFViewer";
            this.JaradekRTFViewer.ReadOnly = true;
            this.JaradekRTFViewer.TabIndex = 0;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AllaskeresesiJaradekControl
            // 
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.alsoPanel);
            this.Name = "AllaskeresesiJaradekControl";
            this.Size = new Size(994, 551);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.alsoPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.GridView)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

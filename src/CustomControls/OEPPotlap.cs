/*
 * A WinForms control that gathers one employment relationship's non-regular payments into an
 * editable grid and turns them into an OEPPotlapRiport shown in an embedded report viewer.
 * GridBetolt fills the grid from three sources: current-year SZNEMREND items, overtime bonus
 * SZBERPOT items, and previous-year data (saved ElozoEvNemRend rows, or EGBiztJarulekElozoEv
 * amounts if there are none). GridView_CellValidated checks each edited cell and sets its error
 * text. The button or the F key validates the grid, collapses it, and PotlapMegjelenites converts
 * the rows through GridAdatokFeldolgozasa into report items. JogAzon must be set before
 * GridBetolt, and Kiszamolt tells whether a report was built since the last grid load.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.Data.Objects;
using System.Linq;

using ClassExtensions;

using static Ber.Adatbazis;

using System.Reflection;
using log4net;
using Ber.CustomControls;

#endregion

namespace Ber.CustomControls
{
	public class OEPPotlap : UserControl
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Splitter positions in pixels: the grid shrinks to 60 while the report is shown and opens
        /// to 180 while the rows are edited.
        /// </summary>
        const int BecsukottGridMagassag = 60;
        const int KinyitottGridMagassag = 180;

        private IContainer components;
        private Button BetoltButton;
        private ReportViewerEx PotlapReportViewer;
        private SplitContainer splitContainer;
        private GridViewControl GridView;
        private DataGridViewTextBoxColumn EV;
        private DataGridViewTextBoxColumn HONAP;
        private DataGridViewTextBoxColumn KIFIZETES;
        private DataGridViewTextBoxColumn KEZDETE;
        private DataGridViewTextBoxColumn VEGE;
        private DataGridViewTextBoxColumn OSSZEG;
        private DataGridViewComboBoxColumn JOGCIM;
        private ErrorProvider errorProvider;

        /// <summary>
        /// Starts at -1; the caller sets it, and it is used as the filter in every query of
        /// GridBetolt and passed to each report.
        /// </summary>
        public int JogAzon { get; set; }
        /// <summary>
        /// Set to true whenever a report object is built from the grid, and reset to false by
        /// GridBetolt.
        /// </summary>
        public bool Kiszamolt { get; set; }

        /// <summary>
        /// Copied from the report object after each build.
        /// </summary>
        public List<OEPPotlapRiport.NemRendsz> NemRendszJov { get; set; }

        public OEPPotlap()
        {
            InitializeComponent();
            // InitializeComponent leaves the grid's errorProvider null, so it is linked here;
            // BetoltButton_Click reads errors through GridView.errorProvider.
            GridView.errorProvider = errorProvider;

            JogAzon = -1;

            Kiszamolt = false;
        }

        /// <summary>
        /// Builds the report from the current grid rows and renders it in the viewer.
        /// </summary>
        public  void PotlapMegjelenites()
        {
            List<OEPPotlapRiport.NemRendsz> nemRendsz =GridAdatokFeldolgozasa();

            OEPPotlapRiport riport = new OEPPotlapRiport(JogAzon, nemRendsz);
            PotlapReportViewer.FoRiport = riport;
            // Betolt renders the report; RiportElkeszit builds the same report object without this
            // call.
            PotlapReportViewer.Betolt();
            NemRendszJov = riport.NemRendszJov;

            Kiszamolt = true;
        }


        /// <summary>
        /// Turns every row except the new-row placeholder into a NemRendsz item. The displayed text
        /// of each date is kept alongside its parsed DateTime.
        /// </summary>
        public List<OEPPotlapRiport.NemRendsz> GridAdatokFeldolgozasa()
        {
            List<OEPPotlapRiport.NemRendsz> nemRendsz = new List<OEPPotlapRiport.NemRendsz>();
            // The NemRend table is read once per call and then searched in memory for each row.
            List<NemRend> nrLista = Adatbazis.DB.DbForintBer.NemRend.ToList();

            DateTime ConvertedDate;

            foreach (DataGridViewRow dgRow in GridView.Rows)
            {
                if (dgRow.IsNewRow == false)
                {
                    OEPPotlapRiport.NemRendsz tetel = new OEPPotlapRiport.NemRendsz();
                    

                    tetel.KifizetesDatum = dgRow.Cells["KIFIZETES"].FormattedValue.ToString();
                    // When TryParse fails, ConvertedDate becomes DateTime.MinValue, so an empty or
                    // unreadable date is stored as MinValue and no error is raised. Each call
                    // overwrites the variable, so one field's value never leaks into the next.
                    DateTime.TryParse(tetel.KifizetesDatum, out ConvertedDate);
                    tetel.KifizetesDatumDatum = ConvertedDate;

                    tetel.IdoszakKezdet = dgRow.Cells["KEZDETE"].FormattedValue.ToString();
                    DateTime.TryParse(tetel.IdoszakKezdet, out ConvertedDate);
                    tetel.IdoszakKezdetDatum = ConvertedDate;

                    tetel.IdoszakVeg = dgRow.Cells["VEGE"].FormattedValue.ToString();
                    DateTime.TryParse(tetel.IdoszakVeg, out ConvertedDate);
                    tetel.IdoszakVegDatum = ConvertedDate;

                    tetel.Jogcim = dgRow.Cells["JOGCIM"].FormattedValue.ToString();
                    // Overtime rows hold Tulora_Azon in the combo value. They get the fixed OEP
                    // code 4 instead of a NemRend lookup.
                    if (Convert.ToString(dgRow.Cells["JOGCIM"].Value) == Tulora_Azon.ToString())
                    {
                        tetel.OEPKod = Tulora_OEP_Kod.ToString();
                    }
                    else
                    {
                        // Otherwise NemRend is matched by NEMRAZ compared as strings. If there is
                        // no match, for example the blank item with value 0, OEPKod falls back to
                        // the displayed jogcím text.
                        string nemraz = Convert.ToString(dgRow.Cells["JOGCIM"].Value);
                        NemRend nr = nrLista.FirstOrDefault(n => n.NEMRAZ.ToString() == nemraz);
                        tetel.OEPKod = nr == null ? dgRow.Cells["JOGCIM"].FormattedValue.ToString() : nr.OEPKod;
                    }


                    decimal d;
                    // The success flag is ignored; whatever tryToDecimal leaves in d is stored as
                    // the amount.
                    Segedeszkoz.tryToDecimal(dgRow.Cells["OSSZEG"].FormattedValue.ToString(), out d);
                    tetel.Osszeg = d;

                    nemRendsz.Add(tetel);

                }
            }

            return nemRendsz;
        }

        public bool VanNemRendszseres()
        {
            // Returns false until a report has been assigned to the viewer.
            if (PotlapReportViewer == null || PotlapReportViewer.FoRiport == null) return false;   //Nem volt még megjelenítés

            // FoRiport is only ever set to an OEPPotlapRiport in this class, so the cast matches.
            OEPPotlapRiport riport = (OEPPotlapRiport)PotlapReportViewer.FoRiport;

            return riport.VanNemRendszseres;
        }

        /// <summary>
        /// Combo value that marks overtime rows; GridAdatokFeldolgozasa tests it to choose the OEP
        /// code.
        /// </summary>
        public const int Tulora_Azon = -4;
        const int Tulora_OEP_Kod = 4;
        const string Tulora_OEP_Nev = "túlóra";
        /// <summary>
        /// Rebuilds the grid for JogAzon and returns true if at least one row was added.
        /// </summary>
        public bool GridBetolt()
        {
            PotlapReportViewer.Clear();

            DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)GridView.Columns["JOGCIM"];
            // The combo list is filled only when it is empty. It starts with a blank (0, "") item
            // and then holds NemRend entries for the current company or for no company.
            if (combo.Items.Count == 0)
            {
                combo.Items.Clear();
                combo.ValueMember = "Azon";
                combo.DisplayMember = "Szoveg";
                combo.Items.Add(new q<int,string>(0, ""));
                foreach (NemRend n in Adatbazis.DB.DbForintBer.NemRend.Where(p=>p.VAzon==Adatbazis.DB.vallalat.VAzon || p.VAzon==null ))
                {
                    combo.Items.Add(new q<int, string>(n.NEMRAZ, n.NEMRNEV));
                }

            }

            combo.Items.Add(new q<int, string>(Tulora_Azon, Tulora_OEP_Nev));

            Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.SZEMELY.SelectMany(sz => sz.JOGVISZONY));
            Adatbazis.DB.Ujratolt(Adatbazis.DB.DbForintBer.SZNEMREND);

           // Rows are cleared so that repeated loads do not stack duplicates.
           GridView.Rows.Clear();
            bool van = false;
            int i;

            // Covers periods 1 to 12 of the current calculations for this relationship. It keeps
            // only items subject to TB contributions, ordered by period, and skips calculations
            // for which Nyugdijas returns true.
            foreach (SZNEMREND napidij in Adatbazis.DB.AktualisSzamfejtesekJogviszony(JogAzon, 1, 12, false).SelectMany(s => s.SZNEMREND).Where(n => n.TbJarulekKoteles == true).ToList().OrderBy(n => n.SZAMFEJT.IDOSZAK))
            {
                if (! Szamfejtes.Nyugdijas(napidij.SZAMFEJT, true))
                {
                    van = true;
                    i = GridView.Rows.Add();
                    GridView.Rows[i].Cells["EV"].Value = Globalis.szamfejtesiEv;
                    GridView.Rows[i].Cells["HONAP"].Value = napidij.SZAMFEJT.IDOSZAK.ToString("D2");
                    GridView.Rows[i].Cells["KIFIZETES"].Value = napidij.SZAMFEJT.KIFNAP.toStringSpecHu();

                    // For SzabadsagMegv5 items the period ends on the exit date. It starts on the
                    // entry date, or on HonapEleje(1) if the entry falls in an earlier year. Other
                    // items use the calculation's own period.
                    if (napidij.NEMRJELL == Allando.NemRendszJelleg.SzabadsagMegv5)
                    {
                        if (napidij.SZAMFEJT.Belepes.Year < Globalis.SzamfejtesiEvInt)
                        {
                            GridView.Rows[i].Cells["KEZDETE"].Value = Segedeszkoz.HonapEleje(1).toStringSpecHu();
                        }
                        else { GridView.Rows[i].Cells["KEZDETE"].Value = napidij.SZAMFEJT.Belepes.toStringSpecHu(); }
                        GridView.Rows[i].Cells["VEGE"].Value = napidij.SZAMFEJT.Kilepes.toStringSpecHu();
                    }
                    else
                    {
                        GridView.Rows[i].Cells["KEZDETE"].Value = napidij.SZAMFEJT.SzamfejtesKezdet.toStringSpecHu();
                        GridView.Rows[i].Cells["VEGE"].Value = napidij.SZAMFEJT.SzamfejtesVeg.toStringSpecHu();
                    }

                    // A manually entered amount takes precedence over the computed one.
                    GridView.Rows[i].Cells["OSSZEG"].Value = (napidij.KeziOsszeg ?? napidij.OSSZEG).toStringOsszeg();
                    GridView.Rows[i].Cells["JOGCIM"].Value = napidij.NEMRAZ;
                }


            }

            // Overtime bonuses of the Tulora1 type. The amount is KeziOsszeg, else Osszeg, else 0,
            // and zero amounts add no row.
            foreach (SZBERPOT sz in Adatbazis.DB.AktualisSzamfejtesekJogviszony(JogAzon, 1, 12, false).SelectMany(s => s.SZBERPOT).Where(n => n.POTLEK.POTLJELL == Allando.BerpotlekJelleg.Tulora1).ToList().OrderBy(n => n.SZAMFEJT.IDOSZAK))
            {
                decimal osszeg = sz.KeziOsszeg ?? sz.Osszeg ?? 0;
                if (osszeg != 0)
                {
                    van = true;
                    i = GridView.Rows.Add();
                    GridView.Rows[i].Cells["EV"].Value = Globalis.szamfejtesiEv;
                    GridView.Rows[i].Cells["HONAP"].Value = sz.SZAMFEJT.IDOSZAK.ToString("D2");
                    GridView.Rows[i].Cells["KIFIZETES"].Value = sz.SZAMFEJT.KIFNAP.toStringSpecHu();
                    GridView.Rows[i].Cells["KEZDETE"].Value = sz.SZAMFEJT.SzamfejtesKezdet.toStringSpecHu();
                    GridView.Rows[i].Cells["VEGE"].Value = sz.SZAMFEJT.SzamfejtesVeg.toStringSpecHu();

                    GridView.Rows[i].Cells["OSSZEG"].Value = osszeg.toStringOsszeg();
                    GridView.Rows[i].Cells["JOGCIM"].Value = Tulora_Azon;
                }
            }

            // Saved previous-year rows for this relationship come first, ordered by period start.
            // The fallback below runs only when none exist.
            List<ElozoEvNemRend> eenr = Adatbazis.DB.DbForintBer.ElozoEvNemRend.Where(j => j.JOGAZON == JogAzon).OrderBy(j=>j.IdoszakKezdete).ToList();
            if (eenr.Count > 0) {
                foreach (ElozoEvNemRend e in eenr)
                {
                    van = true;
                    i = GridView.Rows.Add();
                    GridView.Rows[i].Cells["EV"].Value = e.Ev.ToString("D4");
                    GridView.Rows[i].Cells["HONAP"].Value = e.Honap.ToString("D2");
                    GridView.Rows[i].Cells["KIFIZETES"].Value = e.KifizetesNapja.toStringSpecHu();
                    GridView.Rows[i].Cells["KEZDETE"].Value = e.IdoszakKezdete.toStringSpecHu();
                    GridView.Rows[i].Cells["VEGE"].Value = e.IdoszakVege.toStringSpecHu();
                    GridView.Rows[i].Cells["OSSZEG"].Value = e.Osszeg.toStringOsszeg();
                    GridView.Rows[i].Cells["JOGCIM"].Value = e.JogCim;
                }
            }
            else {  //ha nincs az előző évből, akkor most legyen mindig
                 // Each previous-year month with a non-zero base becomes a whole-month row.
                 // Example: Ho = 2 gives start Y-02-01; adding one month and subtracting one day
                 // gives the last day of February, which is used as both the payment date and the
                 // end date.
                 foreach (EGBiztJarulekElozoEv d in Adatbazis.DB.DbForintBer.EGBiztJarulekElozoEv.Where(j => j.JOGAZON == JogAzon).ToList())
                {
                    if (d.NemRendszeresJarulekAlap != 0)
                    {
                        van = true;
                        i = GridView.Rows.Add();
                        GridView.Rows[i].Cells["EV"].Value = (Globalis.SzamfejtesiEvInt - 1).ToString("D4");
                        GridView.Rows[i].Cells["HONAP"].Value = d.Ho.ToString("D2");
                        GridView.Rows[i].Cells["KIFIZETES"].Value = new DateTime(Globalis.SzamfejtesiEvInt - 1, d.Ho, 1).AddMonths(1).AddDays(-1).toStringSpecHu();
                        GridView.Rows[i].Cells["KEZDETE"].Value = new DateTime(Globalis.SzamfejtesiEvInt - 1, d.Ho, 1).toStringSpecHu();
                        GridView.Rows[i].Cells["VEGE"].Value = GridView.Rows[i].Cells["KIFIZETES"].Value;
                        GridView.Rows[i].Cells["OSSZEG"].Value = d.NemRendszeresJarulekAlap.toStringOsszeg();
                        // The jogcím is the first NemRend of the Jutalom1 type; the cell stays
                        // empty if there is none.
                        NemRend nr = Adatbazis.DB.DbForintBer.NemRend.FirstOrDefault(j => j.NEMRJELL == Allando.NemRendszJelleg.Jutalom1);
                        if (nr != null)
                        {
                            GridView.Rows[i].Cells["JOGCIM"].Value = nr.NEMRAZ;
                        }

                    }
                }
            }

            // The grid is opened for editing, and Kiszamolt is cleared because no report has been
            // built from these rows yet.
            splitContainer.SplitterDistance = KinyitottGridMagassag;
            Kiszamolt = false;
            GridView.CurrentCell = GridView.Rows[0].Cells[0];
            // Sorting on KEZDETE interleaves rows from all three sources by their start-date cell
            // value.
            GridView.Sort(KEZDETE, ListSortDirection.Ascending);
            return van;
        }


        /// <summary>
        /// Per-column checks after an edit; errors are shown through each cell's ErrorText and do
        /// not block the edit.
        /// </summary>
        private void GridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = GridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.OwningRow.IsNewRow) return;
            decimal d = 0;
            if (cell.OwningColumn.Name == "OSSZEG")
            {
            	if (Segedeszkoz.tryToDecimal(cell.FormattedValue.ToString(), out d))
            	{
            		cell.ErrorText="";
            	}
            	else
            	{
            		cell.ErrorText="Hibás számformátum!";
            	}

                // The amount cell is always rewritten with d rounded by Kerekit, even when parsing
                // failed.
                cell.Value = d.Kerekit().toStringNyomtatvany();
            }
            else if (cell.OwningColumn.Name == "EV")
        	{
            	int evnum;
            	// An empty year is accepted; otherwise it must lie between 2001 and the current
            	// calculation year, inclusive.
            	if ((cell.FormattedValue.ToString()=="") || ((int.TryParse(cell.FormattedValue.ToString(), out evnum)) && (evnum > 2000) && (evnum < Globalis.SzamfejtesiEvInt+1)))
            	{
            		cell.ErrorText="";
            	} else {
            		cell.ErrorText="Hibás évszám!";
            	}
        	}
            else if (cell.OwningColumn.Name == "HONAP")
        	{
            	int honapnum;
            	// An empty month is accepted; otherwise the value must be 1 to 12.
            	if ((cell.FormattedValue.ToString()=="") || ((int.TryParse(cell.FormattedValue.ToString(), out honapnum)) && (honapnum > 0) && (honapnum < 13)))
            	{
            		cell.ErrorText="";
            	} else {
            		cell.ErrorText="Hibás hónap!";
            	}
        	}
            else if (cell.OwningColumn.Name == "KIFIZETES" || cell.OwningColumn.Name=="KEZDETE" || cell.OwningColumn.Name=="VEGE")
        	{
            	if (!Segedeszkoz.DatumEllenorzes(cell.FormattedValue.ToString(),true))
            	{
            		cell.ErrorText="Hibás dátum!";
            	} else {
            		cell.ErrorText="";
            	}
        	}
            else if (cell.OwningColumn.Name == "JOGCIM" )
        	{
            	// Jogcím is required, so the blank combo item is rejected.
            	if (cell.FormattedValue.ToString()=="")
            	{
            		cell.ErrorText="Kötelező mező!";
            	} else {
            		cell.ErrorText="";
            	}
        	}

        }

        /// <summary>
        /// Validates every cell first; if the grid's ErrorProvider reports an error, nothing is
        /// built. Otherwise it collapses the grid, builds the report and moves focus to the viewer.
        /// </summary>
        private void BetoltButton_Click(object sender, EventArgs e)
        {
            GridView.ValidateAllCell();
            this.ValidateChildren();
            if (GridView.errorProvider.GetError(GridView) != "") return;
            splitContainer.SplitterDistance = BecsukottGridMagassag;
            PotlapMegjelenites();
            this.ActiveControl = PotlapReportViewer;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool ret = true;
            // Only a bare F with no modifiers matches. It triggers the button, and returning true
            // consumes the key so it does not reach the grid.
            if (keyData == Keys.F)
            {
                BetoltButton.PerformClick();
            }
            else
            {
                ret = base.ProcessCmdKey(ref msg, keyData);
            }
            return ret;
        }

        /// <summary>
        /// Returns a fresh report built from the grid without rendering it. With RiportMegjelenit
        /// set, the button click first validates and renders, and the report is then built once
        /// more here.
        /// </summary>
        public RiportAlap RiportElkeszit(bool RiportMegjelenit = false)
        {

            if (RiportMegjelenit)
            {
                BetoltButton.PerformClick();

            }

            List<OEPPotlapRiport.NemRendsz> nemRendsz = GridAdatokFeldolgozasa();

            OEPPotlapRiport riport = new OEPPotlapRiport(JogAzon, nemRendsz);
            PotlapReportViewer.FoRiport = riport;
            NemRendszJov = riport.NemRendszJov;

            Kiszamolt = true;
            return PotlapReportViewer.FoRiport;
        }


        /// <summary>
        /// Handling DataError at all suppresses the grid's default error dialog for bad cell
        /// values.
        /// </summary>
        private void GridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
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
        /// Designer layout code; the grid's errorProvider is linked later in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle gridStilus = new DataGridViewCellStyle();
            DataGridViewCellStyle evStilus = new DataGridViewCellStyle();
            DataGridViewCellStyle honapStilus = new DataGridViewCellStyle();
            DataGridViewCellStyle kifizetesStilus = new DataGridViewCellStyle();
            DataGridViewCellStyle kezdeteStilus = new DataGridViewCellStyle();
            DataGridViewCellStyle vegeStilus = new DataGridViewCellStyle();
            DataGridViewCellStyle osszegStilus = new DataGridViewCellStyle();
            DataGridViewCellStyle jogcimStilus = new DataGridViewCellStyle();
            this.BetoltButton = new Button();
            this.splitContainer = new SplitContainer();
            this.GridView = new GridViewControl();
            this.EV = new DataGridViewTextBoxColumn();
            this.HONAP = new DataGridViewTextBoxColumn();
            this.KIFIZETES = new DataGridViewTextBoxColumn();
            this.KEZDETE = new DataGridViewTextBoxColumn();
            this.VEGE = new DataGridViewTextBoxColumn();
            this.OSSZEG = new DataGridViewTextBoxColumn();
            this.JOGCIM = new DataGridViewComboBoxColumn();
            this.PotlapReportViewer = new ReportViewerEx(this.components);
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((ISupportInitialize)(this.GridView)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // BetoltButton
            // 
            this.BetoltButton.BackColor = Color.Transparent;
            this.BetoltButton.Location = new Point(719, 516);
            this.BetoltButton.Margin = new Padding(4);
            this.BetoltButton.Name = "BetoltButton";
            this.BetoltButton.Size = new Size(267, 25);
            this.BetoltButton.TabIndex = 5;
            this.BetoltButton.Text = "Riport kitöltése/frissítése (F)";
            this.BetoltButton.UseVisualStyleBackColor = false;
            this.BetoltButton.Click += new EventHandler(this.BetoltButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Location = new Point(4, 4);
            this.splitContainer.Margin = new Padding(4);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.GridView);
            this.splitContainer.Panel2.Controls.Add(this.PotlapReportViewer);
            this.splitContainer.Size = new Size(982, 504);
            this.splitContainer.SplitterDistance = KinyitottGridMagassag;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.TabIndex = 4;
            this.splitContainer.Tag = "Ber.ControlTulajdonsagok";
            // 
            // GridView
            // 
            this.GridView.AtugorjaNemolvashatoCellakat = true;
            this.GridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.GridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.Columns.AddRange(new DataGridViewColumn[] {
            this.EV,
            this.HONAP,
            this.KIFIZETES,
            this.KEZDETE,
            this.VEGE,
            this.OSSZEG,
            this.JOGCIM});
            this.GridView.ComboBoxLenyilik = true;
            this.GridView.CsakSzamTipusuMezok = false;
            gridStilus.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridStilus.BackColor = SystemColors.Window;
            gridStilus.Font = new Font("Verdana", 9.75F);
            gridStilus.ForeColor = SystemColors.ControlText;
            gridStilus.SelectionBackColor = SystemColors.GradientInactiveCaption;
            gridStilus.SelectionForeColor = SystemColors.ControlText;
            gridStilus.WrapMode = DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = gridStilus;
            this.GridView.Dock = DockStyle.Fill;
            this.GridView.DynamicBackGround = true;
            this.GridView.errorProvider = null;
            this.GridView.KeresesEngedelyezett = true;
            this.GridView.Location = new Point(0, 0);
            this.GridView.Margin = new Padding(4);
            this.GridView.Name = "GridView";
            this.GridView.NemKellCombotNyitniLegkozelebb = false;
            this.GridView.RowHeadersWidth = 30;
            this.GridView.Size = new Size(982, KinyitottGridMagassag);
            this.GridView.TabIndex = 0;
            this.GridView.UresCellabolEnterreKovetkezoCella = false;
            this.GridView.CellValidated += new DataGridViewCellEventHandler(this.GridView_CellValidated);
            this.GridView.DataError += new DataGridViewDataErrorEventHandler(this.GridView_DataError);
            // 
            // EV
            // 
            this.EV.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            evStilus.Alignment = DataGridViewContentAlignment.MiddleRight;
            evStilus.Format = "N0";
            this.EV.DefaultCellStyle = evStilus;
            this.EV.FillWeight = 279.8962F;
            this.EV.HeaderText = "Év";
            this.EV.MaxInputLength = 4;
            this.EV.MinimumWidth = 50;
            this.EV.Name = "EV";
            this.EV.Width = 50;
            // 
            // HONAP
            // 
            this.HONAP.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            honapStilus.Alignment = DataGridViewContentAlignment.MiddleRight;
            honapStilus.Format = "N0";
            this.HONAP.DefaultCellStyle = honapStilus;
            this.HONAP.FillWeight = 328.934F;
            this.HONAP.HeaderText = "Hó";
            this.HONAP.MaxInputLength = 2;
            this.HONAP.MinimumWidth = 30;
            this.HONAP.Name = "HONAP";
            this.HONAP.Width = 50;
            // 
            // KIFIZETES
            // 
            this.KIFIZETES.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            kifizetesStilus.Alignment = DataGridViewContentAlignment.MiddleLeft;
            kifizetesStilus.NullValue = null;
            this.KIFIZETES.DefaultCellStyle = kifizetesStilus;
            this.KIFIZETES.FillWeight = 41.59568F;
            this.KIFIZETES.HeaderText = "Kifizetés dátuma";
            this.KIFIZETES.MaxInputLength = 11;
            this.KIFIZETES.MinimumWidth = 120;
            this.KIFIZETES.Name = "KIFIZETES";
            this.KIFIZETES.Width = 130;
            // 
            // KEZDETE
            // 
            this.KEZDETE.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            kezdeteStilus.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.KEZDETE.DefaultCellStyle = kezdeteStilus;
            this.KEZDETE.FillWeight = 41.59568F;
            this.KEZDETE.HeaderText = "Időszak kezdete";
            this.KEZDETE.MaxInputLength = 11;
            this.KEZDETE.MinimumWidth = 120;
            this.KEZDETE.Name = "KEZDETE";
            this.KEZDETE.Width = 128;
            // 
            // VEGE
            // 
            this.VEGE.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            vegeStilus.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.VEGE.DefaultCellStyle = vegeStilus;
            this.VEGE.FillWeight = 41.59568F;
            this.VEGE.HeaderText = "Időszak vége";
            this.VEGE.MaxInputLength = 11;
            this.VEGE.MinimumWidth = 120;
            this.VEGE.Name = "VEGE";
            this.VEGE.Width = 120;
            // 
            // OSSZEG
            // 
            this.OSSZEG.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            osszegStilus.Alignment = DataGridViewContentAlignment.MiddleRight;
            osszegStilus.Format = "N0";
            osszegStilus.NullValue = null;
            this.OSSZEG.DefaultCellStyle = osszegStilus;
            this.OSSZEG.FillWeight = 41.59568F;
            this.OSSZEG.HeaderText = "Összeg";
            this.OSSZEG.MaxInputLength = 10;
            this.OSSZEG.MinimumWidth = 100;
            this.OSSZEG.Name = "OSSZEG";
            // 
            // JOGCIM
            // 
            this.JOGCIM.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            jogcimStilus.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.JOGCIM.DefaultCellStyle = jogcimStilus;
            this.JOGCIM.FillWeight = 41.59568F;
            this.JOGCIM.FlatStyle = FlatStyle.Flat;
            this.JOGCIM.HeaderText = "Jogcím";
            this.JOGCIM.MinimumWidth = 150;
            this.JOGCIM.Name = "JOGCIM";
            this.JOGCIM.Resizable = DataGridViewTriState.True;
            this.JOGCIM.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // PotlapReportViewer
            // 
            this.PotlapReportViewer.AlRiport = null;
            this.PotlapReportViewer.Dock = DockStyle.Fill;
            this.PotlapReportViewer.FoRiport = null;
            this.PotlapReportViewer.Location = new Point(0, 0);
            this.PotlapReportViewer.Margin = new Padding(0);
            this.PotlapReportViewer.Name = "PotlapReportViewer";
            this.PotlapReportViewer.ShowCredentialPrompts = false;
            this.PotlapReportViewer.ShowDocumentMapButton = false;
            this.PotlapReportViewer.ShowProgress = false;
            this.PotlapReportViewer.Size = new Size(982, 319);
            this.PotlapReportViewer.TabIndex = 1;
            this.PotlapReportViewer.Tag = "Ber.ControlTulajdonsagok";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // OEPPotlap
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.BetoltButton);
            this.Font = new Font("Verdana", 9.75F);
            this.Location = new Point(1, 0);
            this.Margin = new Padding(0);
            this.Name = "OEPPotlap";
            this.Size = new Size(994, 551);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.GridView)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
	}
}

/*
 * Exports the month's payroll accounting entries (KontirElemAdat records) into two dBase IV
 * tables, FELNF (one header per entry) and FELNT (debit and credit lines), in a folder the user
 * picks, using the Jet OLE DB provider. The constructor reloads the data, offers three destination
 * choices, restores the folder last saved for the current VAzon, and fills a grid with one row per
 * entry that has a journal code and a default month-end date. OKButton_Click checks or prepares
 * the folder and then calls Atad. Atad builds the lines, sorts them and writes them through
 * DBaseTablakLetrehozasa, FELNFSor and FELNTSor. For the "Mentés" choice it also appends a
 * FELAD.PAR line. Kilép writes the folder back to the settings, keyed by VAzon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Adatátadás a főkönyvbe  form
    /// </summary>
    public class AtadasFokonyvbeForm : OsForm
    {
        /// <summary>
        /// BezarEventHandler
        /// </summary>
        public delegate void BezarEventHandler();

        #region private const elemek
        /// <summary>
        /// Mentés
        /// </summary>
        private const string Mentes = "Mentés";
        /// <summary>
        /// DOS-os 
        /// </summary>
        private const string DOS = "Közvetlenül a DOS-os könyvelőprogramnak";
        /// <summary>
        /// Windows
        /// </summary>
        private const string Windows = "Közvetlenül a WINDOWS-os könyvelőprogramnak";
        /// <summary>
        /// T
        /// </summary>
        private const string Tartozik = "T";
        /// <summary>
        /// K
        /// </summary>
        private const string Kovetel = "K";
        /// <summary>
        /// FELAD_FILE
        /// </summary>
        private const string FELAD_FILE = "FELAD.PAR";
        #endregion

        /// <summary>
        /// log
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Windows Form Designer generated code


        /// <summary>
        /// Container for designer components; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelFH1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label EvHonapLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button MegseButton;
        private System.Windows.Forms.Button progTallozButton;
        private System.Windows.Forms.TextBox programHelyeTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.MaskedTextBox sorszamTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        
        /// <summary>
        /// Grid of journal code and posting date per entry. Each row's Tag holds its
        /// KontirElemAdat, which Atad matches by ID to find the date. It is created hidden.
        /// </summary>
        private GridViewControl GridView;
        private GroupBoxControl groupBoxControl1;
        private GroupBoxControl ProgbaGroupBox;

        private System.Windows.Forms.ListBox HovaListBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn NAPLO;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATUM;
        private Label label1;
        /// <summary>
        /// Choice box whose text "I" (the designer default) turns on proportional cost-center
        /// splitting in Atad; any other text uses the main cost center.
        /// </summary>
        private ChooseBox KoltseghelyFelosztasChBox;


        /// <summary>
        /// Standard designer disposal: releases the component container only on an explicit
        /// dispose, then lets the base form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Note the event hookups: HovaListBox and sorszamTextBox both recompute
        /// the target folder, OK starts the export, and DATUM cells are validated after editing.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelFH1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.EvHonapLabel = new System.Windows.Forms.Label();
            this.GridView = new Ber.GridViewControl();
            this.NAPLO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MegseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.sorszamTextBox = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.progTallozButton = new System.Windows.Forms.Button();
            this.programHelyeTextBox = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxControl1 = new Ber.GroupBoxControl();
            this.KoltseghelyFelosztasChBox = new Ber.ChooseBox();
            this.label1 = new System.Windows.Forms.Label();
            this.HovaListBox = new System.Windows.Forms.ListBox();
            this.ProgbaGroupBox = new Ber.GroupBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            this.groupBoxControl1.SuspendLayout();
            this.ProgbaGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFH1
            // 
            this.labelFH1.BackColor = System.Drawing.Color.Transparent;
            this.labelFH1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFH1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFH1.Location = new System.Drawing.Point(0, 0);
            this.labelFH1.Name = "labelFH1";
            this.labelFH1.Size = new System.Drawing.Size(484, 35);
            this.labelFH1.TabIndex = 0;
            this.labelFH1.Text = "Adatátadás a főkönyvbe";
            this.labelFH1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(4, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(475, 244);
            this.panel1.TabIndex = 12;
            // 
            // EvHonapLabel
            // 
            this.EvHonapLabel.AutoSize = true;
            this.EvHonapLabel.BackColor = System.Drawing.Color.Transparent;
            this.EvHonapLabel.Location = new System.Drawing.Point(6, 24);
            this.EvHonapLabel.Name = "EvHonapLabel";
            this.EvHonapLabel.Size = new System.Drawing.Size(75, 16);
            this.EvHonapLabel.TabIndex = 0;
            this.EvHonapLabel.Text = "ÉV HÓNAP";
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.AtugorjaNemolvashatoCellakat = false;
            this.GridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.GridView.CheckBoxbolKiugrik = true;
            this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NAPLO,
            this.DATUM});
            this.GridView.ComboBoxLenyilik = false;
            this.GridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.GridView.DuplaKattGomb = null;
            this.GridView.DynamicBackGround = true;
            this.GridView.errorProvider = null;
            this.GridView.KeresesEngedelyezett = true;
            this.GridView.Location = new System.Drawing.Point(171, 225);
            this.GridView.Name = "GridView";
            this.GridView.NemKellCombotNyitniLegkozelebb = false;
            this.GridView.RowHeadersVisible = false;
            this.GridView.Size = new System.Drawing.Size(148, 41);
            this.GridView.TabIndex = 3;
            this.GridView.UresCellabolEnterreKovetkezoCella = false;
            this.GridView.Visible = false;
            this.GridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_CellValidated);
            // 
            // NAPLO
            // 
            this.NAPLO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NAPLO.HeaderText = "Napló";
            this.NAPLO.Name = "NAPLO";
            this.NAPLO.ReadOnly = true;
            this.NAPLO.Width = 69;
            // 
            // DATUM
            // 
            this.DATUM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DATUM.HeaderText = "Dátum";
            this.DATUM.MaxInputLength = 11;
            this.DATUM.Name = "DATUM";
            // 
            // MegseButton
            // 
            this.MegseButton.BackColor = System.Drawing.Color.Transparent;
            this.MegseButton.Location = new System.Drawing.Point(13, 229);
            this.MegseButton.Name = "MegseButton";
            this.MegseButton.Size = new System.Drawing.Size(117, 27);
            this.MegseButton.TabIndex = 5;
            this.MegseButton.Text = "Kilép (Esc)";
            this.MegseButton.UseVisualStyleBackColor = false;
            this.MegseButton.Click += new System.EventHandler(this.MegseButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.BackColor = System.Drawing.Color.Transparent;
            this.OKButton.Location = new System.Drawing.Point(342, 229);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(117, 27);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "OK (Ctrl-Ent)";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // sorszamTextBox
            // 
            this.sorszamTextBox.Location = new System.Drawing.Point(237, 58);
            this.sorszamTextBox.Mask = "999";
            this.sorszamTextBox.Name = "sorszamTextBox";
            this.sorszamTextBox.PromptChar = ' ';
            this.sorszamTextBox.Size = new System.Drawing.Size(49, 23);
            this.sorszamTextBox.TabIndex = 1;
            this.sorszamTextBox.TextChanged += new System.EventHandler(this.sorszamTextBox_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(3, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(228, 16);
            this.label6.TabIndex = 29;
            this.label6.Text = "Ügyfél sorszáma a könyvelésben:";
            // 
            // progTallozButton
            // 
            this.progTallozButton.BackColor = System.Drawing.Color.Transparent;
            this.progTallozButton.Location = new System.Drawing.Point(335, 56);
            this.progTallozButton.Name = "progTallozButton";
            this.progTallozButton.Size = new System.Drawing.Size(117, 27);
            this.progTallozButton.TabIndex = 2;
            this.progTallozButton.Text = "Tallózás (T)";
            this.progTallozButton.UseVisualStyleBackColor = false;
            this.progTallozButton.Click += new System.EventHandler(this.progTallozButton_Click);
            // 
            // programHelyeTextBox
            // 
            this.programHelyeTextBox.Location = new System.Drawing.Point(6, 27);
            this.programHelyeTextBox.Name = "programHelyeTextBox";
            this.programHelyeTextBox.Size = new System.Drawing.Size(446, 23);
            this.programHelyeTextBox.TabIndex = 0;
            // 
            // groupBoxControl1
            // 
            this.groupBoxControl1.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.Controls.Add(this.KoltseghelyFelosztasChBox);
            this.groupBoxControl1.Controls.Add(this.label1);
            this.groupBoxControl1.Controls.Add(this.GridView);
            this.groupBoxControl1.Controls.Add(this.MegseButton);
            this.groupBoxControl1.Controls.Add(this.EvHonapLabel);
            this.groupBoxControl1.Controls.Add(this.HovaListBox);
            this.groupBoxControl1.Controls.Add(this.OKButton);
            this.groupBoxControl1.Controls.Add(this.ProgbaGroupBox);
            this.groupBoxControl1.GradientEndColor = System.Drawing.Color.White;
            this.groupBoxControl1.GradientStartColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.HeaderBoxFill = false;
            this.groupBoxControl1.HeaderColor = System.Drawing.Color.LightCoral;
            this.groupBoxControl1.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxControl1.HeaderMargin = new System.Drawing.Size(0, 0);
            this.groupBoxControl1.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
            this.groupBoxControl1.HeaderText = "Könyvelési tételek a könyvelőprogramnak";
            this.groupBoxControl1.Image = null;
            this.groupBoxControl1.ImageLocation = new System.Drawing.Point(4, 4);
            this.groupBoxControl1.IsInfoBox = false;
            this.groupBoxControl1.Location = new System.Drawing.Point(4, 38);
            this.groupBoxControl1.MinimumSize = new System.Drawing.Size(303, 2);
            this.groupBoxControl1.ModernStyle = true;
            this.groupBoxControl1.Name = "groupBoxControl1";
            this.groupBoxControl1.Size = new System.Drawing.Size(475, 279);
            this.groupBoxControl1.TabIndex = 1;
            // 
            // KoltseghelyFelosztasChBox
            // 
            this.KoltseghelyFelosztasChBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.KoltseghelyFelosztasChBox.Erteke = Ber.ChooseBox.Ertekek.IN;
            this.KoltseghelyFelosztasChBox.Location = new System.Drawing.Point(168, 99);
            this.KoltseghelyFelosztasChBox.MaxLength = 1;
            this.KoltseghelyFelosztasChBox.Name = "KoltseghelyFelosztasChBox";
            this.KoltseghelyFelosztasChBox.Size = new System.Drawing.Size(19, 23);
            this.KoltseghelyFelosztasChBox.TabIndex = 1;
            this.KoltseghelyFelosztasChBox.Text = "I";
            this.KoltseghelyFelosztasChBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KoltseghelyFelosztasChBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Fent;
            this.KoltseghelyFelosztasChBox.ToolTipString = "I - a számfejtés összegei az egyes számfejtésekben rögzített arányok szerint felo" +
    "sztva\\nN- a számfejtés összegei a \"fő\" költséghelyre kerülnek";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(6, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 16);
            this.label1.TabIndex = 30;
            this.label1.Text = "Költséghely-felosztás:";
            // 
            // HovaListBox
            // 
            this.HovaListBox.FormattingEnabled = true;
            this.HovaListBox.ItemHeight = 16;
            this.HovaListBox.Location = new System.Drawing.Point(6, 43);
            this.HovaListBox.Name = "HovaListBox";
            this.HovaListBox.Size = new System.Drawing.Size(462, 52);
            this.HovaListBox.TabIndex = 0;
            this.HovaListBox.SelectedIndexChanged += new System.EventHandler(this.HovaListBox_SelectedIndexChanged);
            // 
            // ProgbaGroupBox
            // 
            this.ProgbaGroupBox.BorderColor = System.Drawing.Color.Gray;
            this.ProgbaGroupBox.Controls.Add(this.sorszamTextBox);
            this.ProgbaGroupBox.Controls.Add(this.label6);
            this.ProgbaGroupBox.Controls.Add(this.programHelyeTextBox);
            this.ProgbaGroupBox.Controls.Add(this.progTallozButton);
            this.ProgbaGroupBox.GradientEndColor = System.Drawing.SystemColors.Control;
            this.ProgbaGroupBox.GradientStartColor = System.Drawing.Color.White;
            this.ProgbaGroupBox.HeaderBoxFill = false;
            this.ProgbaGroupBox.HeaderColor = System.Drawing.Color.LightCoral;
            this.ProgbaGroupBox.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ProgbaGroupBox.HeaderMargin = new System.Drawing.Size(0, 0);
            this.ProgbaGroupBox.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
            this.ProgbaGroupBox.HeaderText = "Az export helye:";
            this.ProgbaGroupBox.Image = null;
            this.ProgbaGroupBox.ImageLocation = new System.Drawing.Point(4, 4);
            this.ProgbaGroupBox.IsInfoBox = false;
            this.ProgbaGroupBox.Location = new System.Drawing.Point(7, 129);
            this.ProgbaGroupBox.MinimumSize = new System.Drawing.Size(132, 2);
            this.ProgbaGroupBox.ModernStyle = true;
            this.ProgbaGroupBox.Name = "ProgbaGroupBox";
            this.ProgbaGroupBox.Size = new System.Drawing.Size(461, 90);
            this.ProgbaGroupBox.TabIndex = 2;
            // 
            // AtadasFokonyvbeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 329);
            this.Controls.Add(this.labelFH1);
            this.Controls.Add(this.groupBoxControl1);
            this.Controls.Add(this.panel1);
            this.Megjelenites = Ber.OsForm.MegjelenitesiMod.Jobbrol;
            this.Name = "AtadasFokonyvbeForm";
            this.Text = " ";
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            this.groupBoxControl1.ResumeLayout(false);
            this.groupBoxControl1.PerformLayout();
            this.ProgbaGroupBox.ResumeLayout(false);
            this.ProgbaGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor
        /// <summary>
        /// AtadasFokonyvbeForm constructor
        /// </summary>
        public AtadasFokonyvbeForm()
        {
            // Controls must exist before the key bindings and list items below can refer to them.
            InitializeComponent();
            this.BillentyukezelesOsFormon = true;
            // Esc triggers Kilép and Ctrl-Enter triggers OK through the base form's keyboard
            // handling; progTallozButton is assigned as the base form's TorlesGomb.
            this.EscGomb = MegseButton;
            CtrlEnterGomb = OKButton;
            TorlesGomb = progTallozButton;
            // Reloads the entries, every person's employment pay calculations, and the cost
            // centers, so that the summaries computed in Atad see current data.
            Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.KontirElemAdat);
            Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.SZEMELY.SelectMany(sz => sz.JOGVISZONY).SelectMany(j => j.SZAMFEJT));
            Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.KTGHELY);
            HovaListBox.Items.Add(Mentes);
            HovaListBox.Items.Add(DOS);
            HovaListBox.Items.Add(Windows);
            // Selecting index 0 ("Mentés") raises SelectedIndexChanged, and CelFileBeallit then
            // clears the folder text box.
            HovaListBox.SelectedIndex = 0;
            // Setting the number raises TextChanged, which runs CelFileBeallit again and clears
            // the folder once more. The saved folder is therefore restored only after this line;
            // moving the restore earlier would let these events wipe it.
            sorszamTextBox.Text = Adatbazis.DB.vallalat.VAzon.VAzonMegjelenitFormara();
            ActiveControl = HovaListBox;
            // Settings entries have the form "VAzon#folder". The first entry for the current VAzon
            // supplies the folder, and it is removed here so that Kilép can add it back with the
            // possibly edited value, leaving one entry per VAzon.
            foreach (string pathString in Properties.Settings.Default.FokonyvAtadMentesiUtvonalTomb)
            {
                var Tomb = pathString.Split('#');
                if (Tomb.Count() > 1 && Tomb[0] == Globalis.AktualisVAzon)
                {
                    programHelyeTextBox.Text = Tomb[1];
                    // The collection is modified during its own foreach, so the break that follows
                    // is required; continuing the enumeration after Remove would throw.
                    Properties.Settings.Default.FokonyvAtadMentesiUtvonalTomb.Remove(pathString);
                    break;
                }
            }
            // Only entries with a journal code get a date row; Atad exports an entry only if it
            // also has both a debit and a credit account.
            var tetelek = Adatbazis.DB.vallalat.KontirElemAdat.Where(k => k.KonyvNaplo != "");
            foreach (var kontirElem in tetelek)
            {
                // Rows.Add returns the new row's index, which is used to attach the entry as the
                // row's Tag for the ID lookup in Atad.
                int i = GridView.Rows.Add(new object[] { kontirElem.KonyvNaplo, Segedeszkoz.HonapVege().toStringSpecHu()});
                GridView.Rows[i].Tag = kontirElem;
            }
            EvHonapLabel.Text = Globalis.szamfejtesiEv + "." + Globalis.AktualisHonap;
            GridView.errorProvider = errorProviderAll;
        }
        #endregion

        #region Form viselkedések


        /// <summary>
        /// Esemény hívja meg a hívó ablakban
        /// </summary>
        public event BezarEventHandler BezarEvent;
        private void MegseButton_Click(object sender, EventArgs e)
        {
            
            // Stores the folder under the current VAzon and persists it, pairing with the removal
            // done in the constructor; an empty folder is stored as well.
            Properties.Settings.Default.FokonyvAtadMentesiUtvonalTomb.Add(Globalis.AktualisVAzon + "#" + programHelyeTextBox.Text);
            Properties.Settings.Default.Save();
            // Notifies the caller before the form closes.
            if (BezarEvent != null) BezarEvent();
            Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Stops when any child control fails validation.
            if(!ValidateChildren()) return;
            string utvonal = programHelyeTextBox.Text;
            try
            {
                // Creates the target folder if it is missing, so the OLE DB data source below
                // points at an existing directory.
                if (!Directory.Exists(utvonal))
                    Directory.CreateDirectory(utvonal);
                // Output from an earlier run is detected by any of the three files. The question
                // defaults to No (Button2), and only a Yes deletes all three, so the Create Table
                // statements start without existing DBF files and FELAD.PAR, which is opened in
                // append mode, starts fresh.
                if (File.Exists(Path.Combine(utvonal, FELAD_FILE))
                    || File.Exists(Path.Combine(utvonal, "FELNF.DBF"))
                    || File.Exists(Path.Combine(utvonal, "FELNT.DBF")))
                {
                    if(MsgBox.Kerdes("Felül kívánja írni a korábbi feladást?", "Kérdés",
                                    MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
                        return;
                    File.Delete(Path.Combine(utvonal, FELAD_FILE));
                    File.Delete(Path.Combine(utvonal, "FELNF.DBF"));
                    File.Delete(Path.Combine(utvonal, "FELNT.DBF"));
                }
            }
            catch (Exception ex)
            {
                // Failures while creating the folder or deleting files are logged and shown, and
                // the export is not started.
                log.Error("Hiba a feladás közben!", ex);
                MsgBox.Show(string.Format("Hiba a feladás közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""),
                    "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                return;
            }
            // Atad's success flag is not used here; Atad reports both success and failure to the
            // user itself.
            Atad(utvonal);
        }

        #endregion

        #region Export
        /// <summary>
        /// Export ellenőrzése.
        /// </summary>
        /// <param name="utvonal"></param>
        private bool Atad(string utvonal)
        {

            // With the dBase IV extended property the Data Source is a folder, and each table is a
            // .DBF file inside it, for example FELNF.DBF.
            OleDbConnection dBaseConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + utvonal +
                                                                  ";Extended Properties=dBase IV");
            try
            {
                Cursor = Cursors.WaitCursor;
                // Lets the wait cursor be drawn before the long export blocks the UI thread.
                Application.DoEvents();
                dBaseConnection.Open();
                // If table creation fails, the method exits with false; finally still restores the
                // cursor and closes the connection.
                if (!DBaseTablakLetrehozasa(dBaseConnection)) return false;
                var osszesites = new OsszesitoSzamitas();
                // The LINQ query is deferred, so it is re-evaluated on every enumeration,
                // including once per cost center in the loop below.
                var konyveltelemek = Adatbazis.DB.vallalat.KontirElemAdat.Where(
                    k => !String.IsNullOrEmpty(k.KonyvNaplo) && !String.IsNullOrEmpty(k.KovetelSzamla) && !String.IsNullOrEmpty(k.TartozikSzamla));
                var fokonyviTetelek = new List<FokonyviTetel>();

                // The first summary pass is computed with false before the lines for unsplit sides
                // are read through AdatLekerdez.
                osszesites.Szamol(false);
                //legelso lépésben, külön rögzítve a főôsszegeket.
                foreach (var kontirElem in konyveltelemek)
                {
                    //Tartozik
                    if(kontirElem.TartozikKoltseghelyBontva == false)
                    {
                        var fotetel = new FokonyviTetel
                                         {ID = kontirElem.ID,
                                          Naplo = kontirElem.KonyvNaplo,
                                          TetelSzamla = kontirElem.TartozikSzamla, 
                                          TK = Tartozik, 
                                          Ertek = osszesites.AdatLekerdez(kontirElem, Globalis.AktualisHonapInt),
                                          Szoveg = kontirElem.Szoveg == "" 
                                                        ? osszesites.MegnevezesLekerdez(kontirElem) 
                                                        : kontirElem.Szoveg,
                                          Osszesitosorrend = kontirElem.KontirElem.RiportSorrend + kontirElem.DinamukisAzon
                                         };
                        // Lines with a zero amount are dropped. A null amount passes this test,
                        // because the lifted null != 0 is true, and FELNTSor later writes it as 0.
                        if (fotetel.Ertek != 0)
                        {
                            fokonyviTetelek.Add(fotetel);
                        }
                    }
                    //Követel
                    if (kontirElem.KovetelKoltseghelyBontva == false)
                    {
                        var fotetel = new FokonyviTetel
                        {
                            ID = kontirElem.ID,
                            Naplo = kontirElem.KonyvNaplo,
                            TetelSzamla = kontirElem.KovetelSzamla,
                            TK = Kovetel,
                            Ertek = osszesites.AdatLekerdez(kontirElem, Globalis.AktualisHonapInt),
                            Szoveg = kontirElem.Szoveg == ""
                                          ? osszesites.MegnevezesLekerdez(kontirElem) 
                                          : kontirElem.Szoveg,
                            Osszesitosorrend = kontirElem.KontirElem.RiportSorrend + kontirElem.DinamukisAzon
                        };
                        if (fotetel.Ertek != 0)
                        {
                            fokonyviTetelek.Add(fotetel);
                        }
                    }
                }
                // Second pass: the summary is recomputed for each cost-center code that is in use,
                // with the "I" choice passed both to the code list and to Szamol. Only sides
                // flagged as split are emitted, each tagged with that code. An entry whose debit
                // is split but whose credit is not therefore gets one credit line plus one debit
                // line per cost center with a nonzero amount.
                foreach (string koltsHely in osszesites.HasznaltKoltseghelyKodok(KoltseghelyFelosztasChBox.Text == "I"))
                {
                    osszesites.Szamol(true, koltsHely,null,null,KoltseghelyFelosztasChBox.Text == "I");
                    foreach (var kontirElem in konyveltelemek)
                    {
                        //Tartozik
                        if (kontirElem.TartozikKoltseghelyBontva == true)
                        {
                            var fotetel = new FokonyviTetel()
                                          {
                                              ID = kontirElem.ID,
                                              Naplo = kontirElem.KonyvNaplo,
                                              TetelSzamla = kontirElem.TartozikSzamla, 
                                              TK = Tartozik, 
                                              Ertek = osszesites.AdatLekerdez(kontirElem, Globalis.AktualisHonapInt),
                                              Koltseghely = koltsHely,
                                              Szoveg = kontirElem.Szoveg == "" 
                                                             ? osszesites.MegnevezesLekerdez(kontirElem)
                                                             : kontirElem.Szoveg,
                                              Osszesitosorrend = kontirElem.KontirElem.RiportSorrend + kontirElem.DinamukisAzon
                                          };
                            if (fotetel.Ertek != 0)
                            {
                                fokonyviTetelek.Add(fotetel);
                            }
                        }
                        //Követel
                        if (kontirElem.KovetelKoltseghelyBontva == true)
                        {
                            var fotetel = new FokonyviTetel()
                                          {
                                              ID = kontirElem.ID,
                                              Naplo = kontirElem.KonyvNaplo,
                                              TetelSzamla = kontirElem.KovetelSzamla, 
                                              TK = Kovetel, 
                                              Ertek = osszesites.AdatLekerdez(kontirElem, Globalis.AktualisHonapInt),
                                              Koltseghely = koltsHely,
                                              Szoveg = kontirElem.Szoveg == "" 
                                                             ? osszesites.MegnevezesLekerdez(kontirElem) 
                                                             : kontirElem.Szoveg,
                                              Osszesitosorrend = kontirElem.KontirElem.RiportSorrend + kontirElem.DinamukisAzon
                                          };
                            if (fotetel.Ertek != 0)
                            {
                                fokonyviTetelek.Add(fotetel);
                            }
                        }
                   }
                }
                // FelDarabSzam counts the written headers and is shown to the user at the end.
                // FelSorszam numbers the headers within one journal.
                int FelDarabSzam = 0;
                int FelSorszam = 0;
                string jelenlegiNaplo = "";
                int jelenlegiID = -1;
                // The sort groups lines by journal, then by report order, text and cost center,
                // with the larger amount first and T before K on ties.
                foreach (var tetel in fokonyviTetelek.OrderBy(t => t.Naplo).ThenBy(t => t.Osszesitosorrend)
                                                     .ThenBy(t => t.Szoveg).ThenBy(t => t.Koltseghely)
                                                     .ThenByDescending(t => t.Ertek).ThenBy(t => t.TK))
                {
                    // Numbering restarts for each journal. Example: journal A has IDs 5 and 7,
                    // giving header numbers 1 and 2; journal B with ID 9 gets 1 again.
                    if (jelenlegiNaplo != tetel.Naplo)
                    {
                        FelSorszam = 0;
                        jelenlegiNaplo = tetel.Naplo;
                    }
                    // A header is written whenever the ID differs from the previous line's, so the
                    // sort must keep one entry's lines adjacent for them to share a header.
                    if (jelenlegiID != tetel.ID)
                    {
                        jelenlegiID = tetel.ID;
                        FelSorszam++;
                        // The date defaults to the end of the month and is replaced by the DATUM
                        // cell of the grid row whose Tag has this ID. If the text does not parse
                        // to a date, the month end is used again.
                        var datum = Segedeszkoz.HonapVege();
                        foreach (DataGridViewRow row in GridView.Rows)
                        {
                            if (row.Tag != null && ((KontirElemAdat)row.Tag).ID == tetel.ID)
                            {
                                datum = row.Cells["DATUM"].FormattedValue.ToString().DatumStringbol() ?? Segedeszkoz.HonapVege();
                                break;
                            }
                        }
                        // The voucher number is "Bérfelad" followed by the month. If a header
                        // insert fails, the export stops; rows already inserted stay in the files.
                        if (!FELNFSor(dBaseConnection, tetel.Naplo, FelSorszam, datum, "Bérfelad" + Globalis.AktualisHonap, tetel.Szoveg))
                        {
                            return false;
                        }
                        FelDarabSzam++;
                    }
                    //FELNT
                    if (!FELNTSor(dBaseConnection, tetel.Naplo, FelSorszam, tetel.TetelSzamla, tetel.TK, tetel.Ertek, tetel.Koltseghely))
                    {
                        return false;
                    }
                }
                // Only the "Mentés" destination writes FELAD.PAR.
                if (HovaListBox.SelectedItem.ToString() == Mentes)
                {
                    using (var Outfile = new StreamWriter(Path.Combine(utvonal, FELAD_FILE), true))
                    {
                        // The line is the displayed VAzon, the last two digits of the year, the
                        // month, then the pay date as four-digit year plus zero-padded month and
                        // day. For example, month 3 becomes "03".
                        var sorA = Adatbazis.DB.vallalat.VAzon.VAzonMegjelenitFormara() + Segedeszkoz.Right(Globalis.szamfejtesiEv,2) + Globalis.AktualisHonap +
                               Globalis.AktualisSzamfejtesiDatum.Year +
                               Globalis.AktualisSzamfejtesiDatum.Month.ToString("D2") +
                               Globalis.AktualisSzamfejtesiDatum.Day.ToString("D2");
                        Outfile.Write(sorA);
                        // Character 26 (Ctrl-Z) is appended after the text as the end-of-file
                        // marker used by DOS text files.
                        Outfile.Write((char)26);
                        Outfile.Close();
                    }
                }
                Cursor = Cursors.Default;
                MsgBox.Informacio(FelDarabSzam + " könyvelési tétel átadása elkészült!", "Információ");
            }
            catch (Exception ex)
            {
                log.Error("Hiba a feladás közben!", ex);
                MsgBox.Show(string.Format("Hiba a feladás közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""),
                  "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                return false;
            }
            finally
            {
                // Runs on every path, including the early false returns, so the cursor is reset
                // and the dBase connection is released.
                Cursor = Cursors.Default;
                dBaseConnection.Close();
            }
            return true;
        }

        /// <summary>
        /// Writes one FELNF header. Each value is cut to the width of its char column in
        /// DBaseTablakLetrehozasa.
        /// </summary>
        private bool FELNFSor(OleDbConnection dBaseConnection, string naplo, int sorszam, DateTime datum, string bizonylatSzam, string szoveg)
        {
            try
            {
                var sorA = naplo.Left(1); 
                // Right keeps the last four characters; for example, sequence 12345 is written as
                // "2345".
                var sorB = Segedeszkoz.Right(sorszam.ToString(),4);
                // Year, month and day go into three separate two-character columns. BIZDAT
                // receives only the day, and TELJDAT is left empty.
                var sorC = Segedeszkoz.Right(datum.Year.ToString(),2); 
                var sorD = datum.Month.ToString("D2"); 
                var sorE = datum.Day.ToString("D2"); 
                var sorF = bizonylatSzam.Left(10); 
                var sorG = szoveg.Left(25);

                // OLE DB binds "?" placeholders by position, not by name, so the AddWithValue
                // calls must follow the column order in the statement.
                var dBCommand = new OleDbCommand(
                                @"Insert INTO FELNF (NAPLO, SORSZAM, BIZEV, HONAP, BIZDAT, BIZSZAM, SZOVEG) Values  (?,?,?,?,?,?,?); ",
                    dBaseConnection);
                dBCommand.Parameters.AddWithValue("@NAPLO", sorA);
                dBCommand.Parameters.AddWithValue("@SORSZAM", sorB);
                dBCommand.Parameters.AddWithValue("@BIZEV", sorC);
                dBCommand.Parameters.AddWithValue("@HONAP", sorD);
                dBCommand.Parameters.AddWithValue("@BIZDAT", sorE);
                dBCommand.Parameters.AddWithValue("@BIZSZAM", sorF);
                dBCommand.Parameters.AddWithValue("@SZOVEG", sorG);
                dBCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                log.Error("Hiba az adatok feladás közben!", ex);
                MsgBox.Show(string.Format("Hiba az adatok feladás közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""),
                 "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                // Logs and shows the error itself; the false result makes Atad stop.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one FELNT line. Parameters are bound by position, in the order of the column
        /// list.
        /// </summary>
        private bool FELNTSor(OleDbConnection dBaseConnection, string naplo, int sorszam, string fokszam, string TK, decimal? osszeg, string gyujto)
        {
            try
            {
                var sorA = naplo.Left(1);
                // Left keeps the first four digits of the sequence number.
                var sorB = sorszam.ToString().Left(4);
                var sorC = fokszam.Left(8);
                // Lines from unsplit sides carry no cost center and get an empty GYUJTO.
                var sorD = gyujto != null ? gyujto.Left(8) : "";

                var dBCommand = new OleDbCommand(
                                @"Insert INTO FELNT (NAPLO, SORSZAM, TK, FOKSZAM, OSSZ, GYUJTO) Values  (?,?,?,?,?,?); ", dBaseConnection);
                dBCommand.Parameters.AddWithValue("@NAPLO", sorA);
                dBCommand.Parameters.AddWithValue("@SORSZAM", sorB);
                dBCommand.Parameters.AddWithValue("@TK", TK);
                dBCommand.Parameters.AddWithValue("@FOKSZAM", sorC);
                // A null amount is written as 0 into the decimal(12,2) column.
                dBCommand.Parameters.AddWithValue("@OSSZ", osszeg ?? 0);
                dBCommand.Parameters.AddWithValue("@GYUJTO", sorD);
                dBCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                log.Error("Hiba az adatok feladás közben!", ex);
                MsgBox.Show(string.Format("Hiba az adatok feladás közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""),
                    "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the two output tables in the connection's folder. This fails when a table file
        /// already exists, which is why OKButton_Click deletes old files first.
        /// </summary>
        private bool DBaseTablakLetrehozasa(OleDbConnection dBaseConnection)
        {
            try
            {
                // Column widths here set the truncation lengths used in FELNFSor and FELNTSor;
                // change them together.
                var dBCommand = new OleDbCommand("Create Table FELNF (NAPLO char(1), SORSZAM char(4), BIZEV char(2), " +
                                                 "HONAP char(2), BIZDAT char(2)," +
                                                 "BIZSZAM char(10),SZOVEG char(25),TELJDAT date)", dBaseConnection);
                dBCommand.ExecuteNonQuery();

                // ALAPAFA, AFAGYKOD and AFAKOD are not listed in the inserts and remain empty.
                dBCommand = new OleDbCommand("Create Table FELNT (NAPLO char(1), SORSZAM char(4), TK char(1), " +
                                             "FOKSZAM char(8), OSSZ decimal(12,2), ALAPAFA char(2), AFAGYKOD char(2)," +
                                             "\tAFAKOD char(2)," +
                                             "\tGYUJTO char(8))", dBaseConnection);
                dBCommand.ExecuteNonQuery();
                }
            catch (Exception ex)
            {
                log.Error("Hiba a feladás táblák létrehozása közben!", ex);
                MsgBox.Show(string.Format("Hiba a feladás táblák létrehozása közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""),
                 "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The dialog opens at the current folder. Its result is not checked, so the text box
        /// always takes SelectedPath afterwards.
        /// </summary>
        private void progTallozButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = programHelyeTextBox.Text;
            folderBrowserDialog.ShowDialog();
            programHelyeTextBox.Text = folderBrowserDialog.SelectedPath;
        }

        private void HovaListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CelFileBeallit();
        }

        /// <summary>
        /// Proposes a target folder from the selected destination and the client number. "Mentés"
        /// clears the folder. For the other two choices, an existing non-empty folder is kept, so
        /// switching directly between them or typing a new number does not change it; passing
        /// through "Mentés" first clears it and forces a new proposal.
        /// </summary>
        private void CelFileBeallit()
        {
            string azon = sorszamTextBox.Text;
            if (HovaListBox.SelectedItem.ToString() == Mentes)
            {
                programHelyeTextBox.Text = "";
            }
            else
            if (HovaListBox.SelectedItem.ToString() == Windows)
            {
                if (programHelyeTextBox.Text.NotNullOrEmpty()) return;
                // For the Windows program, the folder is the client number followed by the full
                // payroll year, placed under the first drive root that has a WUJEGYKE directory.
                string c = @"\" + azon + (Globalis.szamfejtesiEv);
                foreach (
                    string pDrive in
                        from drive in DriveInfo.GetDrives()
                        where Directory.Exists(Path.Combine(drive.RootDirectory.ToString(), "WUJEGYKE"))
                        select Path.Combine(drive.RootDirectory.ToString(), "WUJEGYKE"))
                {
                    programHelyeTextBox.Text = pDrive + c;
                    return;
                }
                // If no drive has WUJEGYKE, a path relative to the current drive's root is used.
                programHelyeTextBox.Text = @"\WUJEGYKE" + c;
            }
            else
            if (HovaListBox.SelectedItem.ToString() == DOS)
            {
                if (programHelyeTextBox.Text.NotNullOrEmpty()) return;
                // For the DOS program, the folder is the number, a dot and the last two year
                // digits; for example, number 15 gives "\15.xx", where xx is the two-digit year,
                // under UJEGYKE.
                string c = @"\" + azon + "." + Segedeszkoz.Right(Globalis.szamfejtesiEv, 2);
                foreach (
                    string pDrive in
                        from drive in DriveInfo.GetDrives()
                        where Directory.Exists(Path.Combine(drive.RootDirectory.ToString(), "UJEGYKE"))
                        select Path.Combine(drive.RootDirectory.ToString(), "UJEGYKE"))
                {
                    programHelyeTextBox.Text = pDrive + c;
                    return;
                }
                programHelyeTextBox.Text = @"\UJEGYKE" + c;
            }
        }
        #endregion
    
        #region GridView viselkedések
        /// <summary>
        /// Only DATUM cells are checked. An invalid date gets an error mark, and a valid one clears
        /// it.
        /// </summary>
        private void GridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            var aktualisCella = GridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (aktualisCella.OwningColumn.Name == "DATUM")
            {
                if (!Segedeszkoz.DatumEllenorzes(aktualisCella.FormattedValue.ToString()))
                {
                    aktualisCella.ErrorText = "Hibás dátum!";
                }
                else aktualisCella.ErrorText = "";
            }
        }
        #endregion

        private void sorszamTextBox_TextChanged(object sender, EventArgs e)
        {
            CelFileBeallit();
        }

        /// <summary>
        /// One debit or credit line built in Atad. ID links the line to its KontirElemAdat and its
        /// header. TK is "T" or "K". Koltseghely is null for unsplit sides. Osszesitosorrend is the
        /// report order combined with the dynamic ID and serves as a sort key.
        /// </summary>
        private struct FokonyviTetel
        {
            public int ID;
            public string Naplo;
            public string TK;
            public string TetelSzamla;
            public decimal? Ertek;
            public string Koltseghely;
            public string Szoveg;
            public string Osszesitosorrend;
        }
    }
}

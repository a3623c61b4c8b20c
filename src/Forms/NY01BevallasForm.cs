/*
 * Builds one of two return documents for a selected month range and filing frequency, saves it as
 * XML into the embedded control's import folder, and gives that file to the control. A radio
 * button picks which document type is built. The constructor fills the frequency list and
 * preselects quarterly. The frequency handler and the month validation handlers keep the from/to
 * boxes within 1 to 12, with from never above to. Pressing the submit button builds the document
 * with Letrehoz, lists its errors and warnings, then writes it with LemezreMent. Letter keys press
 * the embedded control's buttons unless a text-like control has focus.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Ber
{
    public class NY01BevallasForm : Ber.OsForm
    {
        /// <summary>
        /// Full path of the most recently saved XML; only bevallButton_Click sets it.
        /// </summary>
        string elmentettFile;

        public NY01BevallasForm()
        {
            InitializeComponent();

            BillentyukezelesOsFormon = true;  //ezt használjuk
            CtrlEnterGomb = bevallButton;
            EscGomb = megseButton;
            TorlesGomb = anykControl.tallozButton;
            // The designer creates this button disabled, so it becomes usable only after the setup
            // above has run.
            bevallButton.Enabled = true;


            IdoszakListaControl.ListaMegadas(new Allando.BevallasGyakorisaga());
            IdoszakListaControl.KivalasztottAzon = Allando.BevallasGyakorisaga.Negyedeves_N;

            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
        }

        
        #region Események

        public delegate void BezarEventHandler();
        public event BezarEventHandler BezarEvent;
        /// <summary>
        /// The form closes only when BezarEvent has a subscriber; with none, the click does
        /// nothing.
        /// </summary>
        private void megseButton_Click(object sender, EventArgs e)
        {
            if (BezarEvent != null)
            {
                BezarEvent();
                this.Close();
            }
        }

        private void bevallButton_Click(object sender, EventArgs e)
        {
            // A demo owner is stopped before the progress bar or any document work is touched.
            if (Globalis.Tulajdonos.Demo)
            {
                MsgBox.Informacio("Demó verzióban bevallás készítése nem lehetséges!", "Információ");
                return;
            }

            Program.foForm.progressBar.Minimum = 0;
            Program.foForm.progressBar.Value = 0;
            Program.foForm.progressBar.Visible = true;


            NyomtatvanyAlap n;

            if (radioButton01.Checked)
            {
                // The month boxes are cast to short; the Validated handler keeps entered values
                // within 1 to 12.
                n = 
                    new Nyomtatvany01(
                    (short)TolCalcBox.ValueDecimal,
                    (short)IgCalcBox.ValueDecimal,
                    IdoszakListaControl.KivalasztottAzon);
            }
            else
            {
                n = 
                    new NyomtatvanyNY(
                    (short)TolCalcBox.ValueDecimal,
                    (short)IgCalcBox.ValueDecimal,
                    IdoszakListaControl.KivalasztottAzon);
            }

            this.Cursor = Cursors.WaitCursor;
            // DoEvents lets the wait cursor paint before the blocking Letrehoz call.
            Application.DoEvents();

            n.Letrehoz();

            this.Cursor = Cursors.Default;

            // Errors and warnings are shown first, but the file is saved whether or not any were
            // reported.
            anykControl.HibaLista(n.HibaLista, n.FigyelmeztetsLista, true);

            if (radioButton01.Checked)
            {
                // The month in the file name comes from Globalis.AktualisHonapInt, not from the
                // selected range, and D2 pads it, so 3 becomes "03". This branch prefixes the name
                // with SzamfDatumEv plus "01_"; the NY branch below uses "NY_" with no year.
                elmentettFile = anykControl.ImportMappa() + "\\" + Segedeszkoz.SzamfDatumEv + "01_" +
                    Globalis.AktualisHonapInt.ToString("D2") + "_" +
                    Segedeszkoz.VAzonMegjelenitFormara(Adatbazis.DB.vallalat.VAzon) + "_" + Segedeszkoz.CleanFileName(Adatbazis.DB.vallalat.VNEV) + ".xml";
                n.LemezreMent(elmentettFile);
            }
            else
            {
                elmentettFile = anykControl.ImportMappa() + "\\NY_" +
                    Globalis.AktualisHonapInt.ToString("D2") + "_" +
                    Segedeszkoz.VAzonMegjelenitFormara(Adatbazis.DB.vallalat.VAzon) + "_" + Segedeszkoz.CleanFileName(Adatbazis.DB.vallalat.VNEV) + ".xml";
                n.LemezreMent(elmentettFile);
            }

            // Passing the path on lets the embedded control's open, check and import buttons act
            // on the new file.
            anykControl.FileNev = elmentettFile;


            Program.foForm.progressBar.Visible = false;
        }

        private void NY01BevallasForm_KeyDown(object sender, KeyEventArgs e)
        {
            // A key that another handler has already consumed is left alone.
            if (e.Handled)
            {
                return;
            }


            // Letters typed into text-like controls must reach that control, so the shortcuts are
            // off there.
            if (EzTextBoxJellegu(this.ActiveControl))
            {
                return;
            }

            // The key is marked handled up front, and the final else clears the flag so unmatched
            // keys pass on.
            e.Handled = true;
            if (e.KeyCode == Keys.O)
            {
                anykControl.ANYImportButton.PerformClick();
            }
            else if (e.KeyCode == Keys.M)
            {
                anykControl.ANYMegnyitButton.PerformClick();
            }
            else if (e.KeyCode == Keys.E)
            {
                anykControl.ANYEllenorizButton.PerformClick();
            }
            else if (e.KeyCode == Keys.Z)
            {
                anykControl.tallozButton.PerformClick();
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Both month boxes share this handler. It clamps whichever box lost focus to 1 to 12, then
        /// lowers from to match to if needed. Only the from box is ever pulled down: from 9 and to
        /// 4 gives from 4.
        /// </summary>
        private void TolIgCalcBox_Validated(object sender, EventArgs e)
        {
            if (sender is CalcBox)
            {
                if (((CalcBox)sender).Name == "TolCalcBox")
                {
                    if (TolCalcBox.ValueDecimal < 1)
                    {
                        TolCalcBox.ValueDecimal = 1;
                    }
                    if (TolCalcBox.ValueDecimal > 12)
                    {
                        TolCalcBox.ValueDecimal = 12;
                    }
                }
                else
                {
                    if (IgCalcBox.ValueDecimal < 1)
                    {
                        IgCalcBox.ValueDecimal = 1;
                    }
                    if (IgCalcBox.ValueDecimal > 12)
                    {
                        IgCalcBox.ValueDecimal = 12;
                    }
                }

                if (TolCalcBox.ValueDecimal > IgCalcBox.ValueDecimal)
                {
                    TolCalcBox.ValueDecimal = IgCalcBox.ValueDecimal;
                }
            }
        }

        /// <summary>
        /// Monthly sets both boxes to the current month and yearly sets 1 to 12. Any other
        /// frequency is treated as quarterly, using the months of the quarter that NegyedEvKiszamol
        /// returns.
        /// </summary>
        private void IdoszakListaControl_SelectedItemChangedEvent()
        {
            //havi bevalláshoz idő:
            if (IdoszakListaControl.KivalasztottAzon == Allando.BevallasGyakorisaga.Havi_H)
            {
                TolCalcBox.ValueDecimal = Globalis.AktualisHonapInt;
                IgCalcBox.ValueDecimal = Globalis.AktualisHonapInt;
                return;
            }
            //éves bevalláshoz idő:
            if (IdoszakListaControl.KivalasztottAzon == Allando.BevallasGyakorisaga.Eves_E)
            {
                TolCalcBox.ValueDecimal = 1;
                IgCalcBox.ValueDecimal = 12;
                return;
            }
            //negyedéves bevalláshoz idő:
            Segedeszkoz.NegyedEv negyedev = Segedeszkoz.NegyedEvKiszamol(0, null, false);
            TolCalcBox.ValueDecimal = negyedev.Kezdet.Month;
            IgCalcBox.ValueDecimal = negyedev.Veg.Month;

        }

        #endregion

        #region ÁLTAlÁNOS
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: radioButton01 starts checked, so the 01 document is the default, and
        /// the months default to 1 and 12.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFH90 = new System.Windows.Forms.Label();
            this.bevallButton = new System.Windows.Forms.Button();
            this.megseButton = new System.Windows.Forms.Button();
            this.groupBoxControl1 = new GroupBoxControl();
            this.label4 = new System.Windows.Forms.Label();
            this.IdoszakListaControl = new ListaUserControl();
            this.IgCalcBox = new CalcBox();
            this.TolCalcBox = new CalcBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonNY = new System.Windows.Forms.RadioButton();
            this.radioButton01 = new System.Windows.Forms.RadioButton();
            this.anykControl = new Ber.CustomControls.ANYKControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.groupBoxControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFH90
            // 
            this.labelFH90.BackColor = System.Drawing.Color.Transparent;
            this.labelFH90.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFH90.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFH90.Location = new System.Drawing.Point(0, 0);
            this.labelFH90.Name = "labelFH90";
            this.labelFH90.Size = new System.Drawing.Size(658, 35);
            this.labelFH90.TabIndex = 0;
            this.labelFH90.Text = "01/NY bevallás";
            this.labelFH90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bevallButton
            // 
            this.bevallButton.BackColor = System.Drawing.Color.Transparent;
            this.bevallButton.Enabled = false;
            this.bevallButton.Location = new System.Drawing.Point(501, 459);
            this.bevallButton.Name = "bevallButton";
            this.bevallButton.Size = new System.Drawing.Size(147, 27);
            this.bevallButton.TabIndex = 2;
            this.bevallButton.TabStop = false;
            this.bevallButton.Text = "Bevallás (Ctrl-Ent)";
            this.bevallButton.UseVisualStyleBackColor = false;
            this.bevallButton.Click += new System.EventHandler(this.bevallButton_Click);
            // 
            // megseButton
            // 
            this.megseButton.BackColor = System.Drawing.Color.Transparent;
            this.megseButton.Location = new System.Drawing.Point(3, 459);
            this.megseButton.Name = "megseButton";
            this.megseButton.Size = new System.Drawing.Size(135, 27);
            this.megseButton.TabIndex = 3;
            this.megseButton.TabStop = false;
            this.megseButton.Text = "Kilép (Esc)";
            this.megseButton.UseVisualStyleBackColor = false;
            this.megseButton.Click += new System.EventHandler(this.megseButton_Click);
            // 
            // groupBoxControl1
            // 
            this.groupBoxControl1.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.Controls.Add(this.label4);
            this.groupBoxControl1.Controls.Add(this.IdoszakListaControl);
            this.groupBoxControl1.Controls.Add(this.IgCalcBox);
            this.groupBoxControl1.Controls.Add(this.TolCalcBox);
            this.groupBoxControl1.Controls.Add(this.label2);
            this.groupBoxControl1.Controls.Add(this.label1);
            this.groupBoxControl1.Controls.Add(this.label3);
            this.groupBoxControl1.Controls.Add(this.radioButtonNY);
            this.groupBoxControl1.Controls.Add(this.radioButton01);
            this.groupBoxControl1.GradientEndColor = System.Drawing.Color.White;
            this.groupBoxControl1.GradientStartColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.HeaderBoxFill = false;
            this.groupBoxControl1.HeaderColor = System.Drawing.Color.LightCoral;
            this.groupBoxControl1.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxControl1.HeaderMargin = new System.Drawing.Size(0, 0);
            this.groupBoxControl1.HeaderPosition = GroupBoxControl.HeaderPositioning.Left;
            this.groupBoxControl1.HeaderText = "Bevalláshoz tartozó adatok";
            this.groupBoxControl1.Image = null;
            this.groupBoxControl1.ImageLocation = new System.Drawing.Point(4, 4);
            this.groupBoxControl1.IsInfoBox = false;
            this.groupBoxControl1.Location = new System.Drawing.Point(4, 42);
            this.groupBoxControl1.MinimumSize = new System.Drawing.Size(203, 2);
            this.groupBoxControl1.ModernStyle = true;
            this.groupBoxControl1.Name = "groupBoxControl1";
            this.groupBoxControl1.Size = new System.Drawing.Size(645, 102);
            this.groupBoxControl1.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(24, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 16);
            this.label4.TabIndex = 32;
            this.label4.Tag = "";
            this.label4.Text = "Hónap:";
            // 
            // IdoszakListaControl
            // 
            this.IdoszakListaControl.AlapErtek = null;
            this.IdoszakListaControl.AzonositoLatszik = true;
            this.IdoszakListaControl.BackColor = System.Drawing.Color.Transparent;
            this.IdoszakListaControl.ElobbErtek = false;
            this.IdoszakListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.IdoszakListaControl.KivalasztottAzon = "";
            this.IdoszakListaControl.KivalasztottElem = "";
            this.IdoszakListaControl.LehetUres = false;
            this.IdoszakListaControl.Location = new System.Drawing.Point(88, 56);
            this.IdoszakListaControl.Margin = new System.Windows.Forms.Padding(4);
            this.IdoszakListaControl.Name = "IdoszakListaControl";
            this.IdoszakListaControl.Size = new System.Drawing.Size(120, 25);
            this.IdoszakListaControl.SorokSzama = 6;
            this.IdoszakListaControl.TabIndex = 2;
            this.IdoszakListaControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
            this.IdoszakListaControl.SelectedItemChangedEvent += new ListaUserControl.SelectedItemChangedEventHandler(this.IdoszakListaControl_SelectedItemChangedEvent);
            // 
            // IgCalcBox
            // 
            this.IgCalcBox.BackColor = System.Drawing.SystemColors.Window;
            this.IgCalcBox.Egyseg = CalcBox.Mertekegyseg.Forint;
            this.IgCalcBox.EgysegLathato = false;
            this.IgCalcBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.IgCalcBox.KeziModEngedelyezett = false;
            this.IgCalcBox.LehetNegativ = false;
            this.IgCalcBox.LehetNulla = false;
            this.IgCalcBox.LehetUres = false;
            this.IgCalcBox.Location = new System.Drawing.Point(344, 60);
            this.IgCalcBox.MaxErtek = null;
            this.IgCalcBox.MaxTizedesJegy = 0;
            this.IgCalcBox.MindigEgeszetKijeloli = false;
            this.IgCalcBox.MinErtek = null;
            this.IgCalcBox.Name = "IgCalcBox";
            this.IgCalcBox.Size = new System.Drawing.Size(25, 23);
            this.IgCalcBox.Szamologep = false;
            this.IgCalcBox.TabIndex = 4;
            this.IgCalcBox.Text = "12";
            this.IgCalcBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.IgCalcBox.Value = "12";
            this.IgCalcBox.ValueDecimal = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.IgCalcBox.ValueDecimal_Kezi = null;
            this.IgCalcBox.VanFormazas = false;
            this.IgCalcBox.Validated += new System.EventHandler(this.TolIgCalcBox_Validated);
            // 
            // TolCalcBox
            // 
            this.TolCalcBox.BackColor = System.Drawing.SystemColors.Window;
            this.TolCalcBox.Egyseg = CalcBox.Mertekegyseg.Forint;
            this.TolCalcBox.EgysegLathato = false;
            this.TolCalcBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TolCalcBox.KeziModEngedelyezett = false;
            this.TolCalcBox.LehetNegativ = false;
            this.TolCalcBox.LehetNulla = false;
            this.TolCalcBox.LehetUres = false;
            this.TolCalcBox.Location = new System.Drawing.Point(282, 60);
            this.TolCalcBox.MaxErtek = null;
            this.TolCalcBox.MaxTizedesJegy = 0;
            this.TolCalcBox.MindigEgeszetKijeloli = false;
            this.TolCalcBox.MinErtek = null;
            this.TolCalcBox.Name = "TolCalcBox";
            this.TolCalcBox.Size = new System.Drawing.Size(25, 23);
            this.TolCalcBox.Szamologep = false;
            this.TolCalcBox.TabIndex = 3;
            this.TolCalcBox.Text = "1";
            this.TolCalcBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TolCalcBox.Value = "1";
            this.TolCalcBox.ValueDecimal = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TolCalcBox.ValueDecimal_Kezi = null;
            this.TolCalcBox.VanFormazas = false;
            this.TolCalcBox.Validated += new System.EventHandler(this.TolIgCalcBox_Validated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(372, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 16);
            this.label2.TabIndex = 29;
            this.label2.Tag = "";
            this.label2.Text = "-ig";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(310, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 16);
            this.label1.TabIndex = 28;
            this.label1.Tag = "";
            this.label1.Text = "-tól";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(228, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 16);
            this.label3.TabIndex = 30;
            this.label3.Tag = "";
            this.label3.Text = "Hónap:";
            // 
            // radioButtonNY
            // 
            this.radioButtonNY.AutoSize = true;
            this.radioButtonNY.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonNY.Location = new System.Drawing.Point(126, 29);
            this.radioButtonNY.Name = "radioButtonNY";
            this.radioButtonNY.Size = new System.Drawing.Size(44, 20);
            this.radioButtonNY.TabIndex = 1;
            this.radioButtonNY.Text = "NY";
            this.radioButtonNY.UseVisualStyleBackColor = false;
            // 
            // radioButton01
            // 
            this.radioButton01.AutoSize = true;
            this.radioButton01.BackColor = System.Drawing.Color.Transparent;
            this.radioButton01.Checked = true;
            this.radioButton01.Location = new System.Drawing.Point(22, 29);
            this.radioButton01.Name = "radioButton01";
            this.radioButton01.Size = new System.Drawing.Size(58, 20);
            this.radioButton01.TabIndex = 0;
            this.radioButton01.TabStop = true;
            this.radioButton01.Text = "2201";
            this.radioButton01.UseVisualStyleBackColor = false;
            // 
            // anykControl
            // 
            this.anykControl.FileNev = null;
            this.anykControl.Font = new System.Drawing.Font("Verdana", 9.75f);
            this.anykControl.Location = new System.Drawing.Point(3, 151);
            this.anykControl.Margin = new System.Windows.Forms.Padding(4);
            this.anykControl.Name = "anykControl";
            this.anykControl.Size = new System.Drawing.Size(645, 301);
            this.anykControl.TabIndex = 1;
            // 
            // NY01BevallasForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 492);
            this.Controls.Add(this.anykControl);
            this.Controls.Add(this.groupBoxControl1);
            this.Controls.Add(this.megseButton);
            this.Controls.Add(this.bevallButton);
            this.Controls.Add(this.labelFH90);
            this.Megjelenites = Ber.OsForm.MegjelenitesiMod.Fentrol;
            this.Name = "NY01BevallasForm";
            this.Text = "NY01BevallasForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NY01BevallasForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.groupBoxControl1.ResumeLayout(false);
            this.groupBoxControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelFH90;
        private System.Windows.Forms.Button bevallButton;
        private System.Windows.Forms.Button megseButton;
        private GroupBoxControl groupBoxControl1;
        private System.Windows.Forms.RadioButton radioButtonNY;
        private System.Windows.Forms.RadioButton radioButton01;
        private Ber.CustomControls.ANYKControl anykControl;
        private CalcBox IgCalcBox;
        private CalcBox TolCalcBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private ListaUserControl IdoszakListaControl;

        #endregion
    }
}

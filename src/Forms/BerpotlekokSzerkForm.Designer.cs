namespace Ber
{
    partial class BerpotlekokSzerkForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tavdijTipusListaControl = new ListaUserControl();
            this.szorzoTextBox = new CalcBox();
            this.euTulTextBox = new ChooseBox();
            this.tulTextBox = new ChooseBox();
            this.kodTextBox = new CalcBox();
            this.SzorzoLabel = new System.Windows.Forms.Label();
            this.MegseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.szamModListaControl = new ListaUserControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.jellegListaControl = new ListaUserControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.megnevezesTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabForwardTextBox = new TabForwardTextBox();
            this.tuloramodLabel = new System.Windows.Forms.Label();
            this.tulorModChBox = new ChooseBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cegSzuroLista = new ListaUserControl();
            this.megnevezesNemetTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.megnevezesAngolTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.SuspendLayout();
            // 
            // tavdijTipusListaControl
            // 
            this.tavdijTipusListaControl.AlapErtek = null;
            this.tavdijTipusListaControl.AzonositoLatszik = true;
            this.tavdijTipusListaControl.BackColor = System.Drawing.Color.Transparent;
            this.tavdijTipusListaControl.ElobbErtek = false;
            this.tavdijTipusListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tavdijTipusListaControl.KivalasztottAzon = "";
            this.tavdijTipusListaControl.KivalasztottElem = "";
            this.tavdijTipusListaControl.LehetUres = false;
            this.tavdijTipusListaControl.Location = new System.Drawing.Point(187, 168);
            this.tavdijTipusListaControl.Margin = new System.Windows.Forms.Padding(5);
            this.tavdijTipusListaControl.Name = "tavdijTipusListaControl";
            this.tavdijTipusListaControl.Size = new System.Drawing.Size(229, 25);
            this.tavdijTipusListaControl.SorokSzama = 6;
            this.tavdijTipusListaControl.TabIndex = 4;
            this.tavdijTipusListaControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(245, 241, 163);
            // 
            // szorzoTextBox
            // 
            this.szorzoTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.szorzoTextBox.Egyseg = CalcBox.Mertekegyseg.Szazalek;
            this.szorzoTextBox.EgysegLathato = true;
            this.szorzoTextBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.szorzoTextBox.KeziModEngedelyezett = false;
            this.szorzoTextBox.LehetNegativ = false;
            this.szorzoTextBox.LehetNulla = true;
            this.szorzoTextBox.LehetUres = false;
            this.szorzoTextBox.Location = new System.Drawing.Point(571, 266);
            this.szorzoTextBox.MaxErtek = null;
            this.szorzoTextBox.MaxLength = 23;
            this.szorzoTextBox.MaxTizedesJegy = 0;
            this.szorzoTextBox.MindigEgeszetKijeloli = false;
            this.szorzoTextBox.MinErtek = null;
            this.szorzoTextBox.Name = "szorzoTextBox";
            this.szorzoTextBox.Size = new System.Drawing.Size(69, 23);
            this.szorzoTextBox.Szamologep = false;
            this.szorzoTextBox.TabIndex = 9;
            this.szorzoTextBox.Text = "0 %";
            this.szorzoTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.szorzoTextBox.Value = "0";
            this.szorzoTextBox.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.szorzoTextBox.ValueDecimal_Kezi = null;
            this.szorzoTextBox.VanFormazas = true;
            this.szorzoTextBox.Visible = false;
            // 
            // euTulTextBox
            // 
            this.euTulTextBox.BackColor = System.Drawing.Color.FromArgb(234, 255, 205);
            this.euTulTextBox.Erteke = ChooseBox.Ertekek.IN;
            this.euTulTextBox.Location = new System.Drawing.Point(397, 229);
            this.euTulTextBox.MaxLength = 1;
            this.euTulTextBox.Name = "euTulTextBox";
            this.euTulTextBox.Size = new System.Drawing.Size(19, 23);
            this.euTulTextBox.TabIndex = 6;
            this.euTulTextBox.Text = "N";
            this.euTulTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.euTulTextBox.ToolTipPosition = ChooseBox.TooltipElhelyzese.Jobb;
            this.euTulTextBox.ToolTipString = "I - Igen\nN - Nem";
            // 
            // tulTextBox
            // 
            this.tulTextBox.BackColor = System.Drawing.Color.FromArgb(234, 255, 205);
            this.tulTextBox.Erteke = ChooseBox.Ertekek.IN;
            this.tulTextBox.Location = new System.Drawing.Point(397, 200);
            this.tulTextBox.MaxLength = 1;
            this.tulTextBox.Name = "tulTextBox";
            this.tulTextBox.Size = new System.Drawing.Size(19, 23);
            this.tulTextBox.TabIndex = 5;
            this.tulTextBox.Text = "N";
            this.tulTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tulTextBox.ToolTipPosition = ChooseBox.TooltipElhelyzese.Jobb;
            this.tulTextBox.ToolTipString = "I - Igen\nN - Nem";
            // 
            // kodTextBox
            // 
            this.kodTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.kodTextBox.Egyseg = CalcBox.Mertekegyseg.Forint;
            this.kodTextBox.EgysegLathato = false;
            this.kodTextBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kodTextBox.KeziModEngedelyezett = false;
            this.kodTextBox.LehetNegativ = false;
            this.kodTextBox.LehetNulla = true;
            this.kodTextBox.LehetUres = true;
            this.kodTextBox.Location = new System.Drawing.Point(116, 11);
            this.kodTextBox.MaxErtek = null;
            this.kodTextBox.MaxLength = 3;
            this.kodTextBox.MaxTizedesJegy = 0;
            this.kodTextBox.MindigEgeszetKijeloli = false;
            this.kodTextBox.MinErtek = null;
            this.kodTextBox.Name = "kodTextBox";
            this.kodTextBox.Size = new System.Drawing.Size(50, 23);
            this.kodTextBox.Szamologep = false;
            this.kodTextBox.TabIndex = 0;
            this.kodTextBox.Text = "0";
            this.kodTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.kodTextBox.Value = "0";
            this.kodTextBox.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.kodTextBox.ValueDecimal_Kezi = null;
            this.kodTextBox.VanFormazas = false;
            this.kodTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.kodTextBox_Validating);
            // 
            // SzorzoLabel
            // 
            this.SzorzoLabel.AutoSize = true;
            this.SzorzoLabel.BackColor = System.Drawing.Color.Transparent;
            this.SzorzoLabel.Location = new System.Drawing.Point(492, 269);
            this.SzorzoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SzorzoLabel.Name = "SzorzoLabel";
            this.SzorzoLabel.Size = new System.Drawing.Size(77, 16);
            this.SzorzoLabel.TabIndex = 16;
            this.SzorzoLabel.Text = "-> szorzó:";
            this.SzorzoLabel.Visible = false;
            // 
            // MegseButton
            // 
            this.MegseButton.BackColor = System.Drawing.Color.Transparent;
            this.MegseButton.Location = new System.Drawing.Point(529, 43);
            this.MegseButton.Margin = new System.Windows.Forms.Padding(4);
            this.MegseButton.Name = "MegseButton";
            this.MegseButton.Size = new System.Drawing.Size(111, 27);
            this.MegseButton.TabIndex = 12;
            this.MegseButton.TabStop = false;
            this.MegseButton.Text = "Mégse (Esc)";
            this.MegseButton.UseVisualStyleBackColor = false;
            this.MegseButton.Click += new System.EventHandler(this.megseButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.BackColor = System.Drawing.Color.Transparent;
            this.OKButton.Location = new System.Drawing.Point(529, 9);
            this.OKButton.Margin = new System.Windows.Forms.Padding(4);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(111, 27);
            this.OKButton.TabIndex = 11;
            this.OKButton.TabStop = false;
            this.OKButton.Text = "OK (Ctrl-Ent)";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // szamModListaControl
            // 
            this.szamModListaControl.AlapErtek = null;
            this.szamModListaControl.AzonositoLatszik = true;
            this.szamModListaControl.BackColor = System.Drawing.Color.Transparent;
            this.szamModListaControl.ElobbErtek = false;
            this.szamModListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.szamModListaControl.KivalasztottAzon = "";
            this.szamModListaControl.KivalasztottElem = "";
            this.szamModListaControl.LehetUres = false;
            this.szamModListaControl.Location = new System.Drawing.Point(130, 265);
            this.szamModListaControl.Margin = new System.Windows.Forms.Padding(5);
            this.szamModListaControl.Name = "szamModListaControl";
            this.szamModListaControl.Size = new System.Drawing.Size(348, 25);
            this.szamModListaControl.SorokSzama = 6;
            this.szamModListaControl.TabIndex = 7;
            this.szamModListaControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(245, 241, 163);
            this.szamModListaControl.Validating += new System.ComponentModel.CancelEventHandler(this.szamModListaControl_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(13, 269);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 16);
            this.label7.TabIndex = 14;
            this.label7.Text = "Számítási mód:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(70, 232);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(322, 16);
            this.label8.TabIndex = 12;
            this.label8.Text = "Eü. dolgozók 48 óra feletti túlórájába beszámít:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(214, 203);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(178, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "Túlóra alapjába beszámít:";
            // 
            // jellegListaControl
            // 
            this.jellegListaControl.AlapErtek = null;
            this.jellegListaControl.AzonositoLatszik = true;
            this.jellegListaControl.BackColor = System.Drawing.Color.Transparent;
            this.jellegListaControl.ElobbErtek = false;
            this.jellegListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.jellegListaControl.KivalasztottAzon = "";
            this.jellegListaControl.KivalasztottElem = "";
            this.jellegListaControl.LehetUres = false;
            this.jellegListaControl.Location = new System.Drawing.Point(116, 133);
            this.jellegListaControl.Margin = new System.Windows.Forms.Padding(5);
            this.jellegListaControl.Name = "jellegListaControl";
            this.jellegListaControl.Size = new System.Drawing.Size(300, 25);
            this.jellegListaControl.SorokSzama = 6;
            this.jellegListaControl.TabIndex = 3;
            this.jellegListaControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(245, 241, 163);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(58, 138);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "Jelleg:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(13, 172);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(169, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Távolléti díjba beszámít:";
            // 
            // megnevezesTextBox
            // 
            this.megnevezesTextBox.Location = new System.Drawing.Point(116, 38);
            this.megnevezesTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.megnevezesTextBox.MaxLength = 30;
            this.megnevezesTextBox.Name = "megnevezesTextBox";
            this.megnevezesTextBox.Size = new System.Drawing.Size(390, 23);
            this.megnevezesTextBox.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(13, 41);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Megnevezés:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(70, 14);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kód:";
            // 
            // tabForwardTextBox
            // 
            this.tabForwardTextBox.BackColor = System.Drawing.Color.Transparent;
            this.tabForwardTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabForwardTextBox.ForeColor = System.Drawing.SystemColors.Window;
            this.tabForwardTextBox.Location = new System.Drawing.Point(471, 270);
            this.tabForwardTextBox.Name = "tabForwardTextBox";
            this.tabForwardTextBox.ReadOnly = true;
            this.tabForwardTextBox.Size = new System.Drawing.Size(15, 16);
            this.tabForwardTextBox.TabIndex = 8;
            // 
            // tuloramodLabel
            // 
            this.tuloramodLabel.AutoSize = true;
            this.tuloramodLabel.BackColor = System.Drawing.Color.Transparent;
            this.tuloramodLabel.Location = new System.Drawing.Point(16, 299);
            this.tuloramodLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tuloramodLabel.Name = "tuloramodLabel";
            this.tuloramodLabel.Size = new System.Drawing.Size(376, 16);
            this.tuloramodLabel.TabIndex = 17;
            this.tuloramodLabel.Text = "Túlórapótlék számítása alapbérrel havibéres dolgozónál:";
            // 
            // tulorModChBox
            // 
            this.tulorModChBox.BackColor = System.Drawing.Color.FromArgb(234, 255, 205);
            this.tulorModChBox.Erteke = ChooseBox.Ertekek.X;
            this.tulorModChBox.Location = new System.Drawing.Point(397, 296);
            this.tulorModChBox.MaxLength = 1;
            this.tulorModChBox.Name = "tulorModChBox";
            this.tulorModChBox.Size = new System.Drawing.Size(19, 23);
            this.tulorModChBox.TabIndex = 10;
            this.tulorModChBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tulorModChBox.ToolTipPosition = ChooseBox.TooltipElhelyzese.Jobb;
            this.tulorModChBox.ToolTipString = "Ha a mezöbe X-et tesz, akkor a 100%-ig alapbért számol,\\n a 100% feletti részre havibér/174 óra, \\nkülönben az egész pótlékra havibér/174 óra.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(172, 14);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 16);
            this.label5.TabIndex = 18;
            this.label5.Text = "Hozzárendelés:";
            // 
            // cegSzuroLista
            // 
            this.cegSzuroLista.AlapErtek = null;
            this.cegSzuroLista.AzonositoLatszik = false;
            this.cegSzuroLista.BackColor = System.Drawing.Color.Transparent;
            this.cegSzuroLista.ElobbErtek = false;
            this.cegSzuroLista.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cegSzuroLista.KivalasztottAzon = "";
            this.cegSzuroLista.KivalasztottElem = "";
            this.cegSzuroLista.LehetUres = false;
            this.cegSzuroLista.Location = new System.Drawing.Point(283, 9);
            this.cegSzuroLista.Margin = new System.Windows.Forms.Padding(5);
            this.cegSzuroLista.Name = "cegSzuroLista";
            this.cegSzuroLista.Size = new System.Drawing.Size(223, 25);
            this.cegSzuroLista.SorokSzama = 6;
            this.cegSzuroLista.TabIndex = 1;
            this.cegSzuroLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(245, 241, 163);
            this.cegSzuroLista.Validated += new System.EventHandler(this.cegSzuroLista_Validated);
            // 
            // megnevezesNemetTextBox
            // 
            this.megnevezesNemetTextBox.Location = new System.Drawing.Point(116, 94);
            this.megnevezesNemetTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.megnevezesNemetTextBox.MaxLength = 30;
            this.megnevezesNemetTextBox.Name = "megnevezesNemetTextBox";
            this.megnevezesNemetTextBox.Size = new System.Drawing.Size(390, 23);
            this.megnevezesNemetTextBox.TabIndex = 83;
            this.megnevezesNemetTextBox.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(46, 97);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 16);
            this.label9.TabIndex = 84;
            this.label9.Text = "-német:";
            // 
            // megnevezesAngolTextBox
            // 
            this.megnevezesAngolTextBox.Location = new System.Drawing.Point(116, 66);
            this.megnevezesAngolTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.megnevezesAngolTextBox.MaxLength = 30;
            this.megnevezesAngolTextBox.Name = "megnevezesAngolTextBox";
            this.megnevezesAngolTextBox.Size = new System.Drawing.Size(390, 23);
            this.megnevezesAngolTextBox.TabIndex = 81;
            this.megnevezesAngolTextBox.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(52, 69);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 16);
            this.label10.TabIndex = 82;
            this.label10.Text = "-angol:";
            // 
            // BerpotlekokSzerkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderColor = System.Drawing.Color.Black;
            this.BorderWidth = 4;
            this.ClientSize = new System.Drawing.Size(648, 338);
            this.Controls.Add(this.megnevezesNemetTextBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.megnevezesAngolTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cegSzuroLista);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tulorModChBox);
            this.Controls.Add(this.tuloramodLabel);
            this.Controls.Add(this.tavdijTipusListaControl);
            this.Controls.Add(this.szorzoTextBox);
            this.Controls.Add(this.euTulTextBox);
            this.Controls.Add(this.tulTextBox);
            this.Controls.Add(this.kodTextBox);
            this.Controls.Add(this.SzorzoLabel);
            this.Controls.Add(this.MegseButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.szamModListaControl);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.jellegListaControl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.megnevezesTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabForwardTextBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "BerpotlekokSzerkForm";
            this.Text = "Szerkesztés";
            this.Load += new System.EventHandler(this.BerpotlekokSzerkForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox megnevezesTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private ListaUserControl jellegListaControl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private ListaUserControl szamModListaControl;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button MegseButton;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label SzorzoLabel;
        private CalcBox kodTextBox;
        private ChooseBox euTulTextBox;
        private ChooseBox tulTextBox;
        private CalcBox szorzoTextBox;
        private ListaUserControl tavdijTipusListaControl;
        private TabForwardTextBox tabForwardTextBox;
        private System.Windows.Forms.Label tuloramodLabel;
        private ChooseBox tulorModChBox;
        private System.Windows.Forms.Label label5;
        private ListaUserControl cegSzuroLista;
        private System.Windows.Forms.TextBox megnevezesNemetTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox megnevezesAngolTextBox;
        private System.Windows.Forms.Label label10;
    }
}

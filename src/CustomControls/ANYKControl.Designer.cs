namespace Ber.CustomControls
{
    partial class ANYKControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.dirPathTextBox = new System.Windows.Forms.TextBox();
            this.tallozButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ANYImportButton = new System.Windows.Forms.Button();
            this.ANYEllenorizButton = new System.Windows.Forms.Button();
            this.ANYMegnyitButton = new System.Windows.Forms.Button();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ANYKHelyLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.GridView = new Ber.GridViewControl();
            this.TIPUS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UZENET = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Az elkészült import fájl mentésének helye";
            // 
            // dirPathTextBox
            // 
            this.dirPathTextBox.BackColor = System.Drawing.Color.White;
            this.dirPathTextBox.Location = new System.Drawing.Point(0, 20);
            this.dirPathTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.dirPathTextBox.Name = "dirPathTextBox";
            this.dirPathTextBox.Size = new System.Drawing.Size(518, 23);
            this.dirPathTextBox.TabIndex = 0;
            this.dirPathTextBox.Leave += new System.EventHandler(this.dirPathTextBox_Leave);
            // 
            // tallozButton
            // 
            this.tallozButton.BackColor = System.Drawing.Color.Transparent;
            this.tallozButton.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.tallozButton.Location = new System.Drawing.Point(527, 20);
            this.tallozButton.Margin = new System.Windows.Forms.Padding(4);
            this.tallozButton.Name = "tallozButton";
            this.tallozButton.Size = new System.Drawing.Size(112, 28);
            this.tallozButton.TabIndex = 1;
            this.tallozButton.Text = "Tallóz (Z)";
            this.tallozButton.UseVisualStyleBackColor = false;
            this.tallozButton.Click += new System.EventHandler(this.tallozButton_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::Ber.Properties.Settings.Default, "InfoTextColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
            this.label2.ForeColor = global::Ber.Properties.Settings.Default.InfoTextColor;
            this.label2.Location = new System.Drawing.Point(3, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(632, 18);
            this.label2.TabIndex = 60;
            this.label2.Text = "* ha üresen marad, a program megpróbálja megkeresni az abev import könyvtárat";
            // 
            // ANYImportButton
            // 
            this.ANYImportButton.Location = new System.Drawing.Point(215, 69);
            this.ANYImportButton.Name = "ANYImportButton";
            this.ANYImportButton.Size = new System.Drawing.Size(209, 27);
            this.ANYImportButton.TabIndex = 63;
            this.ANYImportButton.Text = "Importálás ÁNYK-val (O)";
            this.ANYImportButton.UseVisualStyleBackColor = true;
            this.ANYImportButton.Visible = false;
            this.ANYImportButton.Click += new System.EventHandler(this.ANYImportButton_Click);
            // 
            // ANYEllenorizButton
            // 
            this.ANYEllenorizButton.Location = new System.Drawing.Point(430, 69);
            this.ANYEllenorizButton.Name = "ANYEllenorizButton";
            this.ANYEllenorizButton.Size = new System.Drawing.Size(209, 27);
            this.ANYEllenorizButton.TabIndex = 64;
            this.ANYEllenorizButton.Text = "Ellenőrzés ÁNYK-val (E)";
            this.ANYEllenorizButton.UseVisualStyleBackColor = true;
            this.ANYEllenorizButton.Visible = false;
            this.ANYEllenorizButton.Click += new System.EventHandler(this.ANYEllenorizButton_Click);
            // 
            // ANYMegnyitButton
            // 
            this.ANYMegnyitButton.Location = new System.Drawing.Point(3, 69);
            this.ANYMegnyitButton.Name = "ANYMegnyitButton";
            this.ANYMegnyitButton.Size = new System.Drawing.Size(209, 27);
            this.ANYMegnyitButton.TabIndex = 61;
            this.ANYMegnyitButton.Text = "Megnyitás ÁNYK-val (M)";
            this.ANYMegnyitButton.UseVisualStyleBackColor = true;
            this.ANYMegnyitButton.Visible = false;
            this.ANYMegnyitButton.Click += new System.EventHandler(this.ANYMegnyitButton_Click);
            // 
            // richTextBox
            // 
            this.richTextBox.Location = new System.Drawing.Point(7, 102);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(632, 170);
            this.richTextBox.TabIndex = 65;
            this.richTextBox.Text = "";
            this.richTextBox.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(-3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(239, 16);
            this.label1.TabIndex = 66;
            this.label1.Text = "A nyomtatvány mentésének helye:";
            // 
            // ANYKHelyLabel
            // 
            this.ANYKHelyLabel.BackColor = System.Drawing.Color.Transparent;
            this.ANYKHelyLabel.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::Ber.Properties.Settings.Default, "InfoTextColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ANYKHelyLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
            this.ANYKHelyLabel.ForeColor = global::Ber.Properties.Settings.Default.InfoTextColor;
            this.ANYKHelyLabel.Location = new System.Drawing.Point(3, 73);
            this.ANYKHelyLabel.Name = "ANYKHelyLabel";
            this.ANYKHelyLabel.Size = new System.Drawing.Size(632, 22);
            this.ANYKHelyLabel.TabIndex = 67;
            this.ANYKHelyLabel.Text = "* adja meg az ÁNYK helyét a beállítások menüben,ha használni akarja az ÁNYK funkciókat";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::Ber.Properties.Settings.Default, "InfoTextColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
            this.label3.ForeColor = global::Ber.Properties.Settings.Default.InfoTextColor;
            this.label3.Location = new System.Drawing.Point(4, 274);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(632, 18);
            this.label3.TabIndex = 68;
            this.label3.Text = "Importálás előtt javasoljuk, hogy futtassa az Ellenőrzés ÁNYK-val funkciót!";
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.AtugorjaNemolvashatoCellakat = false;
            this.GridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TIPUS,
            this.UZENET});
            this.GridView.ComboBoxLenyilik = false;
            this.GridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.GridView.DynamicBackGround = true;
            this.GridView.errorProvider = null;
            this.GridView.KeresesEngedelyezett = true;
            this.GridView.Location = new System.Drawing.Point(6, 106);
            this.GridView.Name = "GridView";
            this.GridView.NemKellCombotNyitniLegkozelebb = false;
            this.GridView.ReadOnly = true;
            this.GridView.RowHeadersVisible = false;
            this.GridView.Size = new System.Drawing.Size(629, 170);
            this.GridView.TabIndex = 62;
            this.GridView.TabStop = false;
            this.GridView.UresCellabolEnterreKovetkezoCella = false;
            // 
            // TIPUS
            // 
            this.TIPUS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.TIPUS.HeaderText = "Típus";
            this.TIPUS.Name = "TIPUS";
            this.TIPUS.ReadOnly = true;
            this.TIPUS.Width = 68;
            // 
            // UZENET
            // 
            this.UZENET.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UZENET.HeaderText = "Üzenet";
            this.UZENET.MinimumWidth = 550;
            this.UZENET.Name = "UZENET";
            this.UZENET.ReadOnly = true;
            // 
            // ANYKControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ANYKHelyLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ANYMegnyitButton);
            this.Controls.Add(this.ANYEllenorizButton);
            this.Controls.Add(this.ANYImportButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tallozButton);
            this.Controls.Add(this.dirPathTextBox);
            this.Controls.Add(this.GridView);
            this.Controls.Add(this.richTextBox);
            this.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ANYKControl";
            this.Size = new System.Drawing.Size(645, 297);
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox dirPathTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label label2;
        private GridViewControl GridView;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button tallozButton;
        public System.Windows.Forms.Button ANYImportButton;
        public System.Windows.Forms.Button ANYEllenorizButton;
        public System.Windows.Forms.Button ANYMegnyitButton;
        private System.Windows.Forms.Label ANYKHelyLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn TIPUS;
        private System.Windows.Forms.DataGridViewTextBoxColumn UZENET;
        private System.Windows.Forms.Label label3;
    }
}

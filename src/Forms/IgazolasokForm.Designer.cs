namespace Ber
{
    partial class IgazolasokForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelFH90 = new System.Windows.Forms.Label();
            this.ekhoTabPage = new System.Windows.Forms.TabPage();
            this.ekhoReportViewer = new Ber.CustomControls.ReportViewerEx( this.components );
            this.beallitasokTabPage = new System.Windows.Forms.TabPage();
            this.groupBoxControl1 = new GroupBoxControl();
            this.KilepettSzemelyLabel = new System.Windows.Forms.Label();
            this.CsakKilepettekChBox = new ChooseBox();
            this.szemelyGridView = new Ber.CustomControls.SzemelyGrid( this.components );
            this.SzemelyekgroupBox = new GroupBoxControl();
            this.label14 = new System.Windows.Forms.Label();
            this.JogviszonyGridView = new Ber.CustomControls.JogviszonyGrid( this.components );
            this.UpDown = new System.Windows.Forms.NumericUpDown();
            this.peldanyszamLabel = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.jarulekTabPage = new System.Windows.Forms.TabPage();
            this.jarulekReportViewer = new Ber.CustomControls.ReportViewerEx( this.components );
            this.KilepoTabPage = new System.Windows.Forms.TabPage();
            this.AdatlapRTFViewer = new Ber.CustomControls.RTFViewer();
            this.tartozasIgazolasTabPage = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.TartozasAlcimChBox = new ChooseBox();
            this.tartozasIgazolasButton = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.TartozasIgazolasGridView = new GridViewControl();
            this.JOGCIM = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.HATSZAM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TARTOSSZEG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HAVIMIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SZAZALEK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HATRALEK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BANKSZAMLA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NEV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CIM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BirosagTabControl = new System.Windows.Forms.TabControl();
            this.TartIgBelsoTabPage = new System.Windows.Forms.TabPage();
            this.tartozasIgazolasReportViewer = new Ber.CustomControls.ReportViewerEx( this.components );
            this.MILTabPage = new System.Windows.Forms.TabPage();
            this.MILReportViewer = new Ber.CustomControls.ReportViewerEx( this.components );
            this.AllaskerTabPage = new System.Windows.Forms.TabPage();
            this.allaskeresesiJaradekControl = new Ber.CustomControls.AllaskeresesiJaradekControl();
            this.SZJATabPage = new System.Windows.Forms.TabPage();
            this.SZJAReportViewer = new Ber.CustomControls.ReportViewerEx( this.components );
            this.nyomtatButton = new System.Windows.Forms.Button();
            this.megseButton = new System.Windows.Forms.Button();
            this.mindentNyomtatButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.ekhoTabPage.SuspendLayout();
            this.beallitasokTabPage.SuspendLayout();
            this.groupBoxControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.szemelyGridView)).BeginInit();
            this.SzemelyekgroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.JogviszonyGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDown)).BeginInit();
            this.tabControl.SuspendLayout();
            this.jarulekTabPage.SuspendLayout();
            this.KilepoTabPage.SuspendLayout();
            this.tartozasIgazolasTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TartozasIgazolasGridView)).BeginInit();
            this.BirosagTabControl.SuspendLayout();
            this.TartIgBelsoTabPage.SuspendLayout();
            this.MILTabPage.SuspendLayout();
            this.AllaskerTabPage.SuspendLayout();
            this.SZJATabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFH90
            // 
            this.labelFH90.BackColor = System.Drawing.Color.Transparent;
            this.labelFH90.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFH90.Font = new System.Drawing.Font( "Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)) );
            this.labelFH90.Location = new System.Drawing.Point( 0, 0 );
            this.labelFH90.Name = "labelFH90";
            this.labelFH90.Size = new System.Drawing.Size( 1003, 35 );
            this.labelFH90.TabIndex = 8;
            this.labelFH90.Text = "Igazolások nyomtatása";
            this.labelFH90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ekhoTabPage
            // 
            this.ekhoTabPage.Controls.Add( this.ekhoReportViewer );
            this.ekhoTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.ekhoTabPage.Name = "ekhoTabPage";
            this.ekhoTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.ekhoTabPage.Size = new System.Drawing.Size( 995, 551 );
            this.ekhoTabPage.TabIndex = 3;
            this.ekhoTabPage.Text = "EKHO";
            this.ekhoTabPage.UseVisualStyleBackColor = true;
            // 
            // ekhoReportViewer
            // 
            this.ekhoReportViewer.AlRiport = null;
            this.ekhoReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ekhoReportViewer.FoRiport = null;
            this.ekhoReportViewer.Location = new System.Drawing.Point( 3, 3 );
            this.ekhoReportViewer.Name = "ekhoReportViewer";
            this.ekhoReportViewer.ServerReport.BearerToken = null;
            this.ekhoReportViewer.ShowCredentialPrompts = false;
            this.ekhoReportViewer.ShowDocumentMapButton = false;
            this.ekhoReportViewer.ShowProgress = false;
            this.ekhoReportViewer.Size = new System.Drawing.Size( 989, 545 );
            this.ekhoReportViewer.TabIndex = 0;
            // 
            // beallitasokTabPage
            // 
            this.beallitasokTabPage.Controls.Add( this.groupBoxControl1 );
            this.beallitasokTabPage.Controls.Add( this.SzemelyekgroupBox );
            this.beallitasokTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.beallitasokTabPage.Name = "beallitasokTabPage";
            this.beallitasokTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.beallitasokTabPage.Size = new System.Drawing.Size( 995, 551 );
            this.beallitasokTabPage.TabIndex = 0;
            this.beallitasokTabPage.Text = "Beállítások";
            this.beallitasokTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBoxControl1
            // 
            this.groupBoxControl1.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.Controls.Add( this.KilepettSzemelyLabel );
            this.groupBoxControl1.Controls.Add( this.CsakKilepettekChBox );
            this.groupBoxControl1.Controls.Add( this.szemelyGridView );
            this.groupBoxControl1.GradientEndColor = System.Drawing.SystemColors.Control;
            this.groupBoxControl1.GradientStartColor = System.Drawing.Color.White;
            this.groupBoxControl1.HeaderBoxFill = false;
            this.groupBoxControl1.HeaderColor = System.Drawing.Color.LightCoral;
            this.groupBoxControl1.HeaderFont = new System.Drawing.Font( "Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)) );
            this.groupBoxControl1.HeaderMargin = new System.Drawing.Size( 0, 0 );
            this.groupBoxControl1.HeaderPosition = GroupBoxControl.HeaderPositioning.Left;
            this.groupBoxControl1.HeaderText = "Válassza ki a személyt";
            this.groupBoxControl1.Image = null;
            this.groupBoxControl1.ImageLocation = new System.Drawing.Point( 4, 4 );
            this.groupBoxControl1.IsInfoBox = false;
            this.groupBoxControl1.Location = new System.Drawing.Point( 5, 3 );
            this.groupBoxControl1.MinimumSize = new System.Drawing.Size( 173, 2 );
            this.groupBoxControl1.ModernStyle = true;
            this.groupBoxControl1.Name = "groupBoxControl1";
            this.groupBoxControl1.Size = new System.Drawing.Size( 982, 316 );
            this.groupBoxControl1.TabIndex = 1;
            // 
            // KilepettSzemelyLabel
            // 
            this.KilepettSzemelyLabel.AutoSize = true;
            this.KilepettSzemelyLabel.BackColor = System.Drawing.Color.Transparent;
            this.KilepettSzemelyLabel.Location = new System.Drawing.Point( 9, 294 );
            this.KilepettSzemelyLabel.Name = "KilepettSzemelyLabel";
            this.KilepettSzemelyLabel.Size = new System.Drawing.Size( 223, 16 );
            this.KilepettSzemelyLabel.TabIndex = 12;
            this.KilepettSzemelyLabel.Text = "Csak kilépett személyek (Ctrl-I):";
            // 
            // CsakKilepettekChBox
            // 
            this.CsakKilepettekChBox.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))) );
            this.CsakKilepettekChBox.Erteke = ChooseBox.Ertekek.IN;
            this.CsakKilepettekChBox.Location = new System.Drawing.Point( 235, 291 );
            this.CsakKilepettekChBox.MaxLength = 1;
            this.CsakKilepettekChBox.Name = "CsakKilepettekChBox";
            this.CsakKilepettekChBox.Size = new System.Drawing.Size( 19, 23 );
            this.CsakKilepettekChBox.TabIndex = 11;
            this.CsakKilepettekChBox.TabStop = false;
            this.CsakKilepettekChBox.Text = "I";
            this.CsakKilepettekChBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CsakKilepettekChBox.ToolTipPosition = ChooseBox.TooltipElhelyzese.Jobb;
            this.CsakKilepettekChBox.ToolTipString = "I - Csak olyan személyek látszanak, akiknek a kilépés a releváns jogviszonyában kitöltött\nN - Minden személy látszik";
            this.CsakKilepettekChBox.TextChanged += new System.EventHandler( this.CsakKilepettekChBox_TextChanged );
            // 
            // szemelyGridView
            // 
            this.szemelyGridView.AtugorjaNemolvashatoCellakat = false;
            this.szemelyGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.szemelyGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.szemelyGridView.CheckBoxbolKiugrik = true;
            this.szemelyGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.szemelyGridView.ComboBoxLenyilik = false;
            this.szemelyGridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font( "Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)) );
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.szemelyGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.szemelyGridView.DuplaKattGomb = null;
            this.szemelyGridView.DynamicBackGround = true;
            this.szemelyGridView.errorProvider = null;
            this.szemelyGridView.KeresesEngedelyezett = true;
            this.szemelyGridView.Kivalasztas = false;
            this.szemelyGridView.Location = new System.Drawing.Point( 6, 20 );
            this.szemelyGridView.Name = "szemelyGridView";
            this.szemelyGridView.NemKellCombotNyitniLegkozelebb = false;
            this.szemelyGridView.Size = new System.Drawing.Size( 970, 265 );
            this.szemelyGridView.TabIndex = 0;
            this.szemelyGridView.Tipus = null;
            this.szemelyGridView.UresCellabolEnterreKovetkezoCella = false;
            this.szemelyGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler( this.szemelyGridView_RowEnter );
            // 
            // SzemelyekgroupBox
            // 
            this.SzemelyekgroupBox.BorderColor = System.Drawing.Color.Gray;
            this.SzemelyekgroupBox.Controls.Add( this.label14 );
            this.SzemelyekgroupBox.Controls.Add( this.JogviszonyGridView );
            this.SzemelyekgroupBox.GradientEndColor = System.Drawing.SystemColors.Control;
            this.SzemelyekgroupBox.GradientStartColor = System.Drawing.Color.White;
            this.SzemelyekgroupBox.HeaderBoxFill = false;
            this.SzemelyekgroupBox.HeaderColor = System.Drawing.Color.LightCoral;
            this.SzemelyekgroupBox.HeaderFont = new System.Drawing.Font( "Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)) );
            this.SzemelyekgroupBox.HeaderMargin = new System.Drawing.Size( 0, 0 );
            this.SzemelyekgroupBox.HeaderPosition = GroupBoxControl.HeaderPositioning.Left;
            this.SzemelyekgroupBox.HeaderText = "Válassza ki a jogviszonyokat";
            this.SzemelyekgroupBox.Image = null;
            this.SzemelyekgroupBox.ImageLocation = new System.Drawing.Point( 4, 4 );
            this.SzemelyekgroupBox.IsInfoBox = false;
            this.SzemelyekgroupBox.Location = new System.Drawing.Point( 3, 325 );
            this.SzemelyekgroupBox.MinimumSize = new System.Drawing.Size( 214, 2 );
            this.SzemelyekgroupBox.ModernStyle = true;
            this.SzemelyekgroupBox.Name = "SzemelyekgroupBox";
            this.SzemelyekgroupBox.Size = new System.Drawing.Size( 982, 220 );
            this.SzemelyekgroupBox.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.DataBindings.Add( new System.Windows.Forms.Binding( "ForeColor", global::Ber.Properties.Settings.Default, "InfoTextColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.label14.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Italic );
            this.label14.ForeColor = global::Ber.Properties.Settings.Default.InfoTextColor;
            this.label14.Location = new System.Drawing.Point( 5, 204 );
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size( 973, 15 );
            this.label14.TabIndex = 63;
            this.label14.Text = "*Csak az EKHO-s igazolás és a Kilépő Adatlap összesítik több jogviszony adatait, a többi esetén a kiválasztott jogviszony használt!";
            // 
            // JogviszonyGridView
            // 
            this.JogviszonyGridView.AtugorjaNemolvashatoCellakat = false;
            this.JogviszonyGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.JogviszonyGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.JogviszonyGridView.CheckBoxbolKiugrik = true;
            this.JogviszonyGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.JogviszonyGridView.ComboBoxLenyilik = false;
            this.JogviszonyGridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font( "Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)) );
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.JogviszonyGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.JogviszonyGridView.DuplaKattGomb = null;
            this.JogviszonyGridView.DynamicBackGround = true;
            this.JogviszonyGridView.errorProvider = null;
            this.JogviszonyGridView.KeresesEngedelyezett = true;
            this.JogviszonyGridView.Kivalasztas = false;
            this.JogviszonyGridView.Location = new System.Drawing.Point( 4, 23 );
            this.JogviszonyGridView.Megjegyzes = false;
            this.JogviszonyGridView.Name = "JogviszonyGridView";
            this.JogviszonyGridView.NemKellCombotNyitniLegkozelebb = false;
            this.JogviszonyGridView.Size = new System.Drawing.Size( 975, 179 );
            this.JogviszonyGridView.SzemelyFilter = null;
            this.JogviszonyGridView.TabIndex = 0;
            this.JogviszonyGridView.Tipus = null;
            this.JogviszonyGridView.UresCellabolEnterreKovetkezoCella = false;
            // 
            // UpDown
            // 
            this.UpDown.Location = new System.Drawing.Point( 560, 629 );
            this.UpDown.Maximum = new decimal( new int[] { 5, 0, 0, 0 } );
            this.UpDown.Name = "UpDown";
            this.UpDown.Size = new System.Drawing.Size( 40, 23 );
            this.UpDown.TabIndex = 1;
            this.UpDown.Value = new decimal( new int[] { 2, 0, 0, 0 } );
            // 
            // peldanyszamLabel
            // 
            this.peldanyszamLabel.AutoSize = true;
            this.peldanyszamLabel.BackColor = System.Drawing.Color.Transparent;
            this.peldanyszamLabel.Location = new System.Drawing.Point( 456, 632 );
            this.peldanyszamLabel.Name = "peldanyszamLabel";
            this.peldanyszamLabel.Size = new System.Drawing.Size( 98, 16 );
            this.peldanyszamLabel.TabIndex = 2;
            this.peldanyszamLabel.Text = "példányszám:";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add( this.beallitasokTabPage );
            this.tabControl.Controls.Add( this.jarulekTabPage );
            this.tabControl.Controls.Add( this.ekhoTabPage );
            this.tabControl.Controls.Add( this.KilepoTabPage );
            this.tabControl.Controls.Add( this.tartozasIgazolasTabPage );
            this.tabControl.Controls.Add( this.AllaskerTabPage );
            this.tabControl.Controls.Add( this.SZJATabPage );
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point( 0, 35 );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size( 1003, 580 );
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler( this.tabControl_SelectedIndexChanged );
            // 
            // jarulekTabPage
            // 
            this.jarulekTabPage.Controls.Add( this.jarulekReportViewer );
            this.jarulekTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.jarulekTabPage.Name = "jarulekTabPage";
            this.jarulekTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.jarulekTabPage.Size = new System.Drawing.Size( 995, 551 );
            this.jarulekTabPage.TabIndex = 4;
            this.jarulekTabPage.Text = "Járulék";
            this.jarulekTabPage.UseVisualStyleBackColor = true;
            // 
            // jarulekReportViewer
            // 
            this.jarulekReportViewer.AlRiport = null;
            this.jarulekReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jarulekReportViewer.FoRiport = null;
            this.jarulekReportViewer.Location = new System.Drawing.Point( 3, 3 );
            this.jarulekReportViewer.Name = "jarulekReportViewer";
            this.jarulekReportViewer.ServerReport.BearerToken = null;
            this.jarulekReportViewer.ShowCredentialPrompts = false;
            this.jarulekReportViewer.ShowDocumentMapButton = false;
            this.jarulekReportViewer.ShowProgress = false;
            this.jarulekReportViewer.Size = new System.Drawing.Size( 989, 545 );
            this.jarulekReportViewer.TabIndex = 0;
            // 
            // KilepoTabPage
            // 
            this.KilepoTabPage.Controls.Add( this.AdatlapRTFViewer );
            this.KilepoTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.KilepoTabPage.Name = "KilepoTabPage";
            this.KilepoTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.KilepoTabPage.Size = new System.Drawing.Size( 995, 551 );
            this.KilepoTabPage.TabIndex = 5;
            this.KilepoTabPage.Text = "Kilépő Adatlap";
            this.KilepoTabPage.UseVisualStyleBackColor = true;
            // 
            // AdatlapRTFViewer
            // 
            this.AdatlapRTFViewer.BackColor = System.Drawing.Color.White;
            this.AdatlapRTFViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AdatlapRTFViewer.DokumentumNev = "ElviTo Ber dokumentum";
            this.AdatlapRTFViewer.Font = new System.Drawing.Font( "Verdana", 9.75F );
            this.AdatlapRTFViewer.jogviszony = null;
            this.AdatlapRTFViewer.KulsoFiletHasznal = false;
            this.AdatlapRTFViewer.Location = new System.Drawing.Point( 3, 3 );
            this.AdatlapRTFViewer.Margin = new System.Windows.Forms.Padding( 4 );
            this.AdatlapRTFViewer.Name = "AdatlapRTFViewer";
            this.AdatlapRTFViewer.ReadOnly = true;
            this.AdatlapRTFViewer.Riport = null;
            this.AdatlapRTFViewer.RiportFileNev = null;
            this.AdatlapRTFViewer.Size = new System.Drawing.Size( 989, 545 );
            this.AdatlapRTFViewer.szamfejt = null;
            this.AdatlapRTFViewer.szemely = null;
            this.AdatlapRTFViewer.TabIndex = 0;
            this.AdatlapRTFViewer.vallalat = null;
            this.AdatlapRTFViewer.ZoomPercent = 100;
            // 
            // tartozasIgazolasTabPage
            // 
            this.tartozasIgazolasTabPage.Controls.Add( this.label1 );
            this.tartozasIgazolasTabPage.Controls.Add( this.TartozasAlcimChBox );
            this.tartozasIgazolasTabPage.Controls.Add( this.tartozasIgazolasButton );
            this.tartozasIgazolasTabPage.Controls.Add( this.splitContainer );
            this.tartozasIgazolasTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.tartozasIgazolasTabPage.Name = "tartozasIgazolasTabPage";
            this.tartozasIgazolasTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.tartozasIgazolasTabPage.Size = new System.Drawing.Size( 995, 551 );
            this.tartozasIgazolasTabPage.TabIndex = 6;
            this.tartozasIgazolasTabPage.Text = "Tartozásigazolás/MIL";
            this.tartozasIgazolasTabPage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point( 481, 526 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 199, 16 );
            this.label1.TabIndex = 14;
            this.label1.Text = "Alcím megjelenítése (Ctrl-A):";
            // 
            // TartozasAlcimChBox
            // 
            this.TartozasAlcimChBox.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))) );
            this.TartozasAlcimChBox.Erteke = ChooseBox.Ertekek.IN;
            this.TartozasAlcimChBox.Location = new System.Drawing.Point( 687, 523 );
            this.TartozasAlcimChBox.MaxLength = 1;
            this.TartozasAlcimChBox.Name = "TartozasAlcimChBox";
            this.TartozasAlcimChBox.Size = new System.Drawing.Size( 19, 23 );
            this.TartozasAlcimChBox.TabIndex = 3;
            this.TartozasAlcimChBox.Text = "I";
            this.TartozasAlcimChBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TartozasAlcimChBox.ToolTipPosition = ChooseBox.TooltipElhelyzese.Fent;
            this.TartozasAlcimChBox.ToolTipString = "I - Adatlap a bírósági végzéssel... szöveg is megjelenik\\nN - csak Tartozásigazolás szöveg";
            // 
            // tartozasIgazolasButton
            // 
            this.tartozasIgazolasButton.Location = new System.Drawing.Point( 721, 522 );
            this.tartozasIgazolasButton.Name = "tartozasIgazolasButton";
            this.tartozasIgazolasButton.Size = new System.Drawing.Size( 270, 25 );
            this.tartozasIgazolasButton.TabIndex = 4;
            this.tartozasIgazolasButton.Text = "Riport kitöltése/frissítése (Ctrl-F)";
            this.tartozasIgazolasButton.UseVisualStyleBackColor = true;
            this.tartozasIgazolasButton.Click += new System.EventHandler( this.tartozasIgazolasButton_Click );
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer.Location = new System.Drawing.Point( 3, 3 );
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add( this.TartozasIgazolasGridView );
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add( this.BirosagTabControl );
            this.splitContainer.Size = new System.Drawing.Size( 989, 515 );
            this.splitContainer.SplitterDistance = 188;
            this.splitContainer.TabIndex = 2;
            // 
            // TartozasIgazolasGridView
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            this.TartozasIgazolasGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.TartozasIgazolasGridView.AtugorjaNemolvashatoCellakat = false;
            this.TartozasIgazolasGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.TartozasIgazolasGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.TartozasIgazolasGridView.CheckBoxbolKiugrik = true;
            this.TartozasIgazolasGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TartozasIgazolasGridView.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.JOGCIM,
            this.HATSZAM,
            this.TARTOSSZEG,
            this.HAVIMIN,
            this.SZAZALEK,
            this.HATRALEK,
            this.BANKSZAMLA,
            this.NEV,
            this.CIM} );
            this.TartozasIgazolasGridView.ComboBoxLenyilik = true;
            this.TartozasIgazolasGridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font( "Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)) );
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.TartozasIgazolasGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.TartozasIgazolasGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TartozasIgazolasGridView.DuplaKattGomb = null;
            this.TartozasIgazolasGridView.DynamicBackGround = true;
            this.TartozasIgazolasGridView.errorProvider = null;
            this.TartozasIgazolasGridView.KeresesEngedelyezett = true;
            this.TartozasIgazolasGridView.Location = new System.Drawing.Point( 0, 0 );
            this.TartozasIgazolasGridView.Name = "TartozasIgazolasGridView";
            this.TartozasIgazolasGridView.NemKellCombotNyitniLegkozelebb = false;
            this.TartozasIgazolasGridView.RowHeadersWidth = 30;
            this.TartozasIgazolasGridView.Size = new System.Drawing.Size( 989, 188 );
            this.TartozasIgazolasGridView.TabIndex = 0;
            this.TartozasIgazolasGridView.UresCellabolEnterreKovetkezoCella = false;
            this.TartozasIgazolasGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler( this.TartozasIgazolasGridView_CellValidated );
            // 
            // JOGCIM
            // 
            this.JOGCIM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.JOGCIM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.JOGCIM.HeaderText = "Jogcím";
            this.JOGCIM.Name = "JOGCIM";
            this.JOGCIM.Width = 58;
            // 
            // HATSZAM
            // 
            this.HATSZAM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.HATSZAM.DefaultCellStyle = dataGridViewCellStyle5;
            this.HATSZAM.FillWeight = 279.8962F;
            this.HATSZAM.HeaderText = "Határozat száma";
            this.HATSZAM.MaxInputLength = 30;
            this.HATSZAM.MinimumWidth = 130;
            this.HATSZAM.Name = "HATSZAM";
            this.HATSZAM.Width = 132;
            // 
            // TARTOSSZEG
            // 
            this.TARTOSSZEG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N0";
            this.TARTOSSZEG.DefaultCellStyle = dataGridViewCellStyle6;
            this.TARTOSSZEG.FillWeight = 328.934F;
            this.TARTOSSZEG.HeaderText = "Tartozás teljes összege";
            this.TARTOSSZEG.MaxInputLength = 9;
            this.TARTOSSZEG.MinimumWidth = 80;
            this.TARTOSSZEG.Name = "TARTOSSZEG";
            this.TARTOSSZEG.Visible = false;
            // 
            // HAVIMIN
            // 
            this.HAVIMIN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = null;
            this.HAVIMIN.DefaultCellStyle = dataGridViewCellStyle7;
            this.HAVIMIN.FillWeight = 41.59568F;
            this.HAVIMIN.HeaderText = "Havi minimum";
            this.HAVIMIN.MaxInputLength = 9;
            this.HAVIMIN.MinimumWidth = 70;
            this.HAVIMIN.Name = "HAVIMIN";
            this.HAVIMIN.Width = 111;
            // 
            // SZAZALEK
            // 
            this.SZAZALEK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N0";
            this.SZAZALEK.DefaultCellStyle = dataGridViewCellStyle8;
            this.SZAZALEK.FillWeight = 41.59568F;
            this.SZAZALEK.HeaderText = "%";
            this.SZAZALEK.MaxInputLength = 3;
            this.SZAZALEK.MinimumWidth = 40;
            this.SZAZALEK.Name = "SZAZALEK";
            this.SZAZALEK.Width = 46;
            // 
            // HATRALEK
            // 
            this.HATRALEK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N0";
            this.HATRALEK.DefaultCellStyle = dataGridViewCellStyle9;
            this.HATRALEK.FillWeight = 41.59568F;
            this.HATRALEK.HeaderText = "Hátralék";
            this.HATRALEK.MaxInputLength = 9;
            this.HATRALEK.MinimumWidth = 80;
            this.HATRALEK.Name = "HATRALEK";
            this.HATRALEK.Width = 87;
            // 
            // BANKSZAMLA
            // 
            this.BANKSZAMLA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.NullValue = null;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.BANKSZAMLA.DefaultCellStyle = dataGridViewCellStyle10;
            this.BANKSZAMLA.FillWeight = 41.59568F;
            this.BANKSZAMLA.HeaderText = "Bankszámla";
            this.BANKSZAMLA.MaxInputLength = 26;
            this.BANKSZAMLA.MinimumWidth = 140;
            this.BANKSZAMLA.Name = "BANKSZAMLA";
            this.BANKSZAMLA.Width = 140;
            // 
            // NEV
            // 
            this.NEV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NEV.DefaultCellStyle = dataGridViewCellStyle11;
            this.NEV.FillWeight = 41.59568F;
            this.NEV.HeaderText = "Címzett neve";
            this.NEV.MaxInputLength = 30;
            this.NEV.MinimumWidth = 120;
            this.NEV.Name = "NEV";
            this.NEV.Width = 120;
            // 
            // CIM
            // 
            this.CIM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CIM.DefaultCellStyle = dataGridViewCellStyle12;
            this.CIM.FillWeight = 41.59568F;
            this.CIM.HeaderText = "Címzett címe";
            this.CIM.MaxInputLength = 50;
            this.CIM.Name = "CIM";
            this.CIM.Width = 108;
            // 
            // BirosagTabControl
            // 
            this.BirosagTabControl.Controls.Add( this.TartIgBelsoTabPage );
            this.BirosagTabControl.Controls.Add( this.MILTabPage );
            this.BirosagTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BirosagTabControl.Location = new System.Drawing.Point( 0, 0 );
            this.BirosagTabControl.Name = "BirosagTabControl";
            this.BirosagTabControl.SelectedIndex = 0;
            this.BirosagTabControl.Size = new System.Drawing.Size( 989, 323 );
            this.BirosagTabControl.TabIndex = 2;
            // 
            // TartIgBelsoTabPage
            // 
            this.TartIgBelsoTabPage.Controls.Add( this.tartozasIgazolasReportViewer );
            this.TartIgBelsoTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.TartIgBelsoTabPage.Name = "TartIgBelsoTabPage";
            this.TartIgBelsoTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.TartIgBelsoTabPage.Size = new System.Drawing.Size( 981, 294 );
            this.TartIgBelsoTabPage.TabIndex = 0;
            this.TartIgBelsoTabPage.Text = "Tartozásigazolás";
            this.TartIgBelsoTabPage.UseVisualStyleBackColor = true;
            // 
            // tartozasIgazolasReportViewer
            // 
            this.tartozasIgazolasReportViewer.AlRiport = null;
            this.tartozasIgazolasReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tartozasIgazolasReportViewer.FoRiport = null;
            this.tartozasIgazolasReportViewer.Location = new System.Drawing.Point( 3, 3 );
            this.tartozasIgazolasReportViewer.Name = "tartozasIgazolasReportViewer";
            this.tartozasIgazolasReportViewer.ServerReport.BearerToken = null;
            this.tartozasIgazolasReportViewer.ShowCredentialPrompts = false;
            this.tartozasIgazolasReportViewer.ShowDocumentMapButton = false;
            this.tartozasIgazolasReportViewer.ShowProgress = false;
            this.tartozasIgazolasReportViewer.Size = new System.Drawing.Size( 975, 288 );
            this.tartozasIgazolasReportViewer.TabIndex = 1;
            // 
            // MILTabPage
            // 
            this.MILTabPage.Controls.Add( this.MILReportViewer );
            this.MILTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.MILTabPage.Name = "MILTabPage";
            this.MILTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.MILTabPage.Size = new System.Drawing.Size( 981, 294 );
            this.MILTabPage.TabIndex = 1;
            this.MILTabPage.Text = "MIL lap";
            this.MILTabPage.UseVisualStyleBackColor = true;
            // 
            // MILReportViewer
            // 
            this.MILReportViewer.AlRiport = null;
            this.MILReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MILReportViewer.FoRiport = null;
            this.MILReportViewer.Location = new System.Drawing.Point( 3, 3 );
            this.MILReportViewer.Name = "MILReportViewer";
            this.MILReportViewer.ServerReport.BearerToken = null;
            this.MILReportViewer.ShowCredentialPrompts = false;
            this.MILReportViewer.ShowDocumentMapButton = false;
            this.MILReportViewer.ShowProgress = false;
            this.MILReportViewer.Size = new System.Drawing.Size( 975, 288 );
            this.MILReportViewer.TabIndex = 2;
            // 
            // AllaskerTabPage
            // 
            this.AllaskerTabPage.Controls.Add( this.allaskeresesiJaradekControl );
            this.AllaskerTabPage.Location = new System.Drawing.Point( 4, 25 );
            this.AllaskerTabPage.Name = "AllaskerTabPage";
            this.AllaskerTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.AllaskerTabPage.Size = new System.Drawing.Size( 995, 551 );
            this.AllaskerTabPage.TabIndex = 9;
            this.AllaskerTabPage.Text = "Álláskeresési járadék";
            this.AllaskerTabPage.UseVisualStyleBackColor = true;
            // 
            // allaskeresesiJaradekControl
            // 
            this.allaskeresesiJaradekControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allaskeresesiJaradekControl.Font = new System.Drawing.Font( "Verdana", 9.75F );
            this.allaskeresesiJaradekControl.JogAzon = 0;
            this.allaskeresesiJaradekControl.Kiszamolt = false;
            this.allaskeresesiJaradekControl.Location = new System.Drawing.Point( 3, 3 );
            this.allaskeresesiJaradekControl.Margin = new System.Windows.Forms.Padding( 4 );
            this.allaskeresesiJaradekControl.Name = "allaskeresesiJaradekControl";
            this.allaskeresesiJaradekControl.Size = new System.Drawing.Size( 989, 545 );
            this.allaskeresesiJaradekControl.TabIndex = 0;
            // 
            // SZJATabPage
            // 
            this.SZJATabPage.Controls.Add( this.SZJAReportViewer );
            this.SZJATabPage.Location = new System.Drawing.Point( 4, 25 );
            this.SZJATabPage.Name = "SZJATabPage";
            this.SZJATabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.SZJATabPage.Size = new System.Drawing.Size( 995, 551 );
            this.SZJATabPage.TabIndex = 10;
            this.SZJATabPage.Text = "SZJA igazolás";
            this.SZJATabPage.UseVisualStyleBackColor = true;
            // 
            // SZJAReportViewer
            // 
            this.SZJAReportViewer.AlRiport = null;
            this.SZJAReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SZJAReportViewer.FoRiport = null;
            this.SZJAReportViewer.Location = new System.Drawing.Point( 3, 3 );
            this.SZJAReportViewer.Name = "SZJAReportViewer";
            this.SZJAReportViewer.ServerReport.BearerToken = null;
            this.SZJAReportViewer.ShowCredentialPrompts = false;
            this.SZJAReportViewer.ShowDocumentMapButton = false;
            this.SZJAReportViewer.ShowProgress = false;
            this.SZJAReportViewer.Size = new System.Drawing.Size( 989, 545 );
            this.SZJAReportViewer.TabIndex = 1;
            // 
            // nyomtatButton
            // 
            this.nyomtatButton.BackColor = System.Drawing.Color.Transparent;
            this.nyomtatButton.Location = new System.Drawing.Point( 612, 627 );
            this.nyomtatButton.Name = "nyomtatButton";
            this.nyomtatButton.Size = new System.Drawing.Size( 148, 27 );
            this.nyomtatButton.TabIndex = 2;
            this.nyomtatButton.Text = "Nyomtat (Ctrl-Ent)";
            this.nyomtatButton.UseVisualStyleBackColor = false;
            this.nyomtatButton.Visible = false;
            this.nyomtatButton.Click += new System.EventHandler( this.NyomtatButton_Click );
            // 
            // megseButton
            // 
            this.megseButton.BackColor = System.Drawing.Color.Transparent;
            this.megseButton.Location = new System.Drawing.Point( 8, 627 );
            this.megseButton.Name = "megseButton";
            this.megseButton.Size = new System.Drawing.Size( 139, 27 );
            this.megseButton.TabIndex = 2;
            this.megseButton.Text = "Bezár (Esc)";
            this.megseButton.UseVisualStyleBackColor = false;
            this.megseButton.Click += new System.EventHandler( this.megseButton_Click );
            // 
            // mindentNyomtatButton
            // 
            this.mindentNyomtatButton.BackColor = System.Drawing.Color.Transparent;
            this.mindentNyomtatButton.Location = new System.Drawing.Point( 766, 627 );
            this.mindentNyomtatButton.Name = "mindentNyomtatButton";
            this.mindentNyomtatButton.Size = new System.Drawing.Size( 225, 27 );
            this.mindentNyomtatButton.TabIndex = 3;
            this.mindentNyomtatButton.Text = "Összes nyomtatása (Ctrl-N)";
            this.mindentNyomtatButton.UseVisualStyleBackColor = false;
            this.mindentNyomtatButton.Click += new System.EventHandler( this.mindentNyomtatButton_Click );
            // 
            // IgazolasokForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1003, 663 );
            this.Controls.Add( this.mindentNyomtatButton );
            this.Controls.Add( this.nyomtatButton );
            this.Controls.Add( this.peldanyszamLabel );
            this.Controls.Add( this.UpDown );
            this.Controls.Add( this.megseButton );
            this.Controls.Add( this.tabControl );
            this.Controls.Add( this.labelFH90 );
            this.GyorsTabValtas = true;
            this.Megjelenites = OsForm.MegjelenitesiMod.Jobbrol;
            this.Name = "IgazolasokForm";
            this.Text = "IgazolasokForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.IgazolasokForm_KeyDown );
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ekhoTabPage.ResumeLayout( false );
            this.beallitasokTabPage.ResumeLayout( false );
            this.groupBoxControl1.ResumeLayout( false );
            this.groupBoxControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.szemelyGridView)).EndInit();
            this.SzemelyekgroupBox.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.JogviszonyGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDown)).EndInit();
            this.tabControl.ResumeLayout( false );
            this.jarulekTabPage.ResumeLayout( false );
            this.KilepoTabPage.ResumeLayout( false );
            this.tartozasIgazolasTabPage.ResumeLayout( false );
            this.tartozasIgazolasTabPage.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout( false );
            this.splitContainer.Panel2.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.TartozasIgazolasGridView)).EndInit();
            this.BirosagTabControl.ResumeLayout( false );
            this.TartIgBelsoTabPage.ResumeLayout( false );
            this.MILTabPage.ResumeLayout( false );
            this.AllaskerTabPage.ResumeLayout( false );
            this.SZJATabPage.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFH90;
        private System.Windows.Forms.TabPage ekhoTabPage;
        private System.Windows.Forms.TabPage beallitasokTabPage;
        private GroupBoxControl SzemelyekgroupBox;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Label peldanyszamLabel;
        private System.Windows.Forms.NumericUpDown UpDown;
        private System.Windows.Forms.Button megseButton;
        private Ber.CustomControls.ReportViewerEx ekhoReportViewer;
        private Ber.CustomControls.JogviszonyGrid JogviszonyGridView;
        private System.Windows.Forms.TabPage jarulekTabPage;
        private Ber.CustomControls.ReportViewerEx jarulekReportViewer;
        private System.Windows.Forms.TabPage KilepoTabPage;
        private Ber.CustomControls.RTFViewer AdatlapRTFViewer;
        private GroupBoxControl groupBoxControl1;
        private Ber.CustomControls.SzemelyGrid szemelyGridView;
        private System.Windows.Forms.TabPage tartozasIgazolasTabPage;
        private Ber.CustomControls.ReportViewerEx tartozasIgazolasReportViewer;
        private GridViewControl TartozasIgazolasGridView;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Button tartozasIgazolasButton;
        private System.Windows.Forms.TabPage AllaskerTabPage;
        private Ber.CustomControls.AllaskeresesiJaradekControl allaskeresesiJaradekControl;
        private System.Windows.Forms.TabPage SZJATabPage;
        private Ber.CustomControls.ReportViewerEx SZJAReportViewer;
        private System.Windows.Forms.Button nyomtatButton;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button mindentNyomtatButton;
        private System.Windows.Forms.TabControl BirosagTabControl;
        private System.Windows.Forms.TabPage TartIgBelsoTabPage;
        private System.Windows.Forms.TabPage MILTabPage;
        private Ber.CustomControls.ReportViewerEx MILReportViewer;
        private System.Windows.Forms.Label KilepettSzemelyLabel;
        private ChooseBox CsakKilepettekChBox;
        private System.Windows.Forms.DataGridViewComboBoxColumn JOGCIM;
        private System.Windows.Forms.DataGridViewTextBoxColumn HATSZAM;
        private System.Windows.Forms.DataGridViewTextBoxColumn TARTOSSZEG;
        private System.Windows.Forms.DataGridViewTextBoxColumn HAVIMIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SZAZALEK;
        private System.Windows.Forms.DataGridViewTextBoxColumn HATRALEK;
        private System.Windows.Forms.DataGridViewTextBoxColumn BANKSZAMLA;
        private System.Windows.Forms.DataGridViewTextBoxColumn NEV;
        private System.Windows.Forms.DataGridViewTextBoxColumn CIM;
        private System.Windows.Forms.Label label1;
        private ChooseBox TartozasAlcimChBox;
    }
}

namespace Ber.CustomControls
{
    partial class AtutalasiMegbizasControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtutalasiMegbizasControl));
            this.AtutalasPanel = new System.Windows.Forms.Panel();
            this.CegNevMTBox = new System.Windows.Forms.MaskedTextBox();
            this.BankNevMTBox = new System.Windows.Forms.MaskedTextBox();
            this.KeltMTBox = new System.Windows.Forms.MaskedTextBox();
            this.Kozlemeny2MTBox = new System.Windows.Forms.MaskedTextBox();
            this.Kozlemeny1MTBox = new System.Windows.Forms.MaskedTextBox();
            this.JelMTBox = new System.Windows.Forms.MaskedTextBox();
            this.FizetesiRendszerMTextBox = new System.Windows.Forms.MaskedTextBox();
            this.BizonylatSzamMTextBox = new System.Windows.Forms.MaskedTextBox();
            this.DatumMTextBox = new System.Windows.Forms.MaskedTextBox();
            this.KedvBSZ3MTextBox = new System.Windows.Forms.MaskedTextBox();
            this.KedvBSZ2MTextBox = new System.Windows.Forms.MaskedTextBox();
            this.KedvBSZ1MTextBox = new System.Windows.Forms.MaskedTextBox();
            this.OsszegMTextBox = new System.Windows.Forms.MaskedTextBox();
            this.KevNevFolytMTextBox = new System.Windows.Forms.MaskedTextBox();
            this.KevNevMTextBox = new System.Windows.Forms.MaskedTextBox();
            this.FizetoBSZ3MTextBox = new System.Windows.Forms.MaskedTextBox();
            this.FizetoBSZ2MTextBox = new System.Windows.Forms.MaskedTextBox();
            this.FizetoBSZ1MTextBox = new System.Windows.Forms.MaskedTextBox();
            this.FizNevMTextBox = new System.Windows.Forms.MaskedTextBox();
            this.atutalasPictureBox = new System.Windows.Forms.PictureBox();
            this.WPrintButton = new System.Windows.Forms.Button();
            this.DPrintButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.InformacioLabel = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.UjButton = new System.Windows.Forms.Button();
            this.MentesButton = new System.Windows.Forms.Button();
            this.TorolButton = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.pictureBoxSegitseg = new System.Windows.Forms.PictureBox();
            this.toolTipSegitseg = new System.Windows.Forms.ToolTip(this.components);
            this.XEltolas = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.YEltolas = new System.Windows.Forms.NumericUpDown();
            this.FizetoFelChBox = new System.Windows.Forms.CheckBox();
            this.MegbizasKelteChBox = new System.Windows.Forms.CheckBox();
            this.LPTLista = new Ber.ListaUserControl();
            this.LaptipusLista = new Ber.ListaUserControl();
            this.CsakEzACegChBox = new System.Windows.Forms.CheckBox();
            this.AtutalasPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.atutalasPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSegitseg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XEltolas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YEltolas)).BeginInit();
            this.SuspendLayout();
            // 
            // AtutalasPanel
            // 
            this.AtutalasPanel.BackColor = System.Drawing.Color.Transparent;
            this.AtutalasPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.AtutalasPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AtutalasPanel.Controls.Add(this.CegNevMTBox);
            this.AtutalasPanel.Controls.Add(this.BankNevMTBox);
            this.AtutalasPanel.Controls.Add(this.KeltMTBox);
            this.AtutalasPanel.Controls.Add(this.Kozlemeny2MTBox);
            this.AtutalasPanel.Controls.Add(this.Kozlemeny1MTBox);
            this.AtutalasPanel.Controls.Add(this.JelMTBox);
            this.AtutalasPanel.Controls.Add(this.FizetesiRendszerMTextBox);
            this.AtutalasPanel.Controls.Add(this.BizonylatSzamMTextBox);
            this.AtutalasPanel.Controls.Add(this.DatumMTextBox);
            this.AtutalasPanel.Controls.Add(this.KedvBSZ3MTextBox);
            this.AtutalasPanel.Controls.Add(this.KedvBSZ2MTextBox);
            this.AtutalasPanel.Controls.Add(this.KedvBSZ1MTextBox);
            this.AtutalasPanel.Controls.Add(this.OsszegMTextBox);
            this.AtutalasPanel.Controls.Add(this.KevNevFolytMTextBox);
            this.AtutalasPanel.Controls.Add(this.KevNevMTextBox);
            this.AtutalasPanel.Controls.Add(this.FizetoBSZ3MTextBox);
            this.AtutalasPanel.Controls.Add(this.FizetoBSZ2MTextBox);
            this.AtutalasPanel.Controls.Add(this.FizetoBSZ1MTextBox);
            this.AtutalasPanel.Controls.Add(this.FizNevMTextBox);
            this.AtutalasPanel.Controls.Add(this.atutalasPictureBox);
            this.AtutalasPanel.Location = new System.Drawing.Point(3, -12);
            this.AtutalasPanel.Name = "AtutalasPanel";
            this.AtutalasPanel.Size = new System.Drawing.Size(685, 455);
            this.AtutalasPanel.TabIndex = 0;
            // 
            // CegNevMTBox
            // 
            this.CegNevMTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CegNevMTBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.cimFontMeret, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.CegNevMTBox.ForeColor = System.Drawing.Color.Black;
            this.CegNevMTBox.Location = new System.Drawing.Point(13, 21);
            this.CegNevMTBox.Mask = "CCCCCCCCCCCCCCCCCCCCCCCCCCCCCC";
            this.CegNevMTBox.Name = "CegNevMTBox";
            this.CegNevMTBox.PromptChar = ' ';
            this.CegNevMTBox.Size = new System.Drawing.Size(261, 15);
            this.CegNevMTBox.TabIndex = 0;
            // 
            // BankNevMTBox
            // 
            this.BankNevMTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BankNevMTBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.cimFontMeret, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BankNevMTBox.ForeColor = System.Drawing.Color.Black;
            this.BankNevMTBox.Location = new System.Drawing.Point(399, 19);
            this.BankNevMTBox.Mask = "CCCCCCCCCCCCCCCCCCCCCCCCCCCCCC";
            this.BankNevMTBox.Name = "BankNevMTBox";
            this.BankNevMTBox.PromptChar = ' ';
            this.BankNevMTBox.Size = new System.Drawing.Size(261, 15);
            this.BankNevMTBox.TabIndex = 2;
            // 
            // KeltMTBox
            // 
            this.KeltMTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KeltMTBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.cimFontMeret, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.KeltMTBox.ForeColor = System.Drawing.Color.Black;
            this.KeltMTBox.Location = new System.Drawing.Point(280, 21);
            this.KeltMTBox.Name = "KeltMTBox";
            this.KeltMTBox.PromptChar = ' ';
            this.KeltMTBox.Size = new System.Drawing.Size(109, 15);
            this.KeltMTBox.TabIndex = 1;
            this.KeltMTBox.ValidatingType = typeof(System.DateTime);
            this.KeltMTBox.Validated += new System.EventHandler(this.KeltMTBox_Validated);
            // 
            // Kozlemeny2MTBox
            // 
            this.Kozlemeny2MTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Kozlemeny2MTBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.Kozlemeny2MTBox.ForeColor = System.Drawing.Color.Black;
            this.Kozlemeny2MTBox.HidePromptOnLeave = true;
            this.Kozlemeny2MTBox.Location = new System.Drawing.Point(19, 359);
            this.Kozlemeny2MTBox.Mask = "C C C C C C C C C C C C C C C C C C C C C C C C C C C";
            this.Kozlemeny2MTBox.Name = "Kozlemeny2MTBox";
            this.Kozlemeny2MTBox.Size = new System.Drawing.Size(635, 23);
            this.Kozlemeny2MTBox.SkipLiterals = false;
            this.Kozlemeny2MTBox.TabIndex = 18;
            this.Kozlemeny2MTBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // Kozlemeny1MTBox
            // 
            this.Kozlemeny1MTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Kozlemeny1MTBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.Kozlemeny1MTBox.ForeColor = System.Drawing.Color.Black;
            this.Kozlemeny1MTBox.HidePromptOnLeave = true;
            this.Kozlemeny1MTBox.Location = new System.Drawing.Point(68, 320);
            this.Kozlemeny1MTBox.Mask = "C C C C C C C C C C C C C C C C C C C C C C C C C";
            this.Kozlemeny1MTBox.Name = "Kozlemeny1MTBox";
            this.Kozlemeny1MTBox.Size = new System.Drawing.Size(587, 23);
            this.Kozlemeny1MTBox.SkipLiterals = false;
            this.Kozlemeny1MTBox.TabIndex = 17;
            this.Kozlemeny1MTBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // JelMTBox
            // 
            this.JelMTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.JelMTBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.JelMTBox.ForeColor = System.Drawing.Color.Black;
            this.JelMTBox.Location = new System.Drawing.Point(21, 320);
            this.JelMTBox.Mask = "C";
            this.JelMTBox.Name = "JelMTBox";
            this.JelMTBox.PromptChar = ' ';
            this.JelMTBox.Size = new System.Drawing.Size(18, 23);
            this.JelMTBox.SkipLiterals = false;
            this.JelMTBox.TabIndex = 16;
            this.JelMTBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            this.JelMTBox.Validated += new System.EventHandler(this.JelMTBox_Validated);
            // 
            // FizetesiRendszerMTextBox
            // 
            this.FizetesiRendszerMTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FizetesiRendszerMTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.FizetesiRendszerMTextBox.ForeColor = System.Drawing.Color.Black;
            this.FizetesiRendszerMTextBox.HidePromptOnLeave = true;
            this.FizetesiRendszerMTextBox.Location = new System.Drawing.Point(474, 279);
            this.FizetesiRendszerMTextBox.Mask = "C C C C C";
            this.FizetesiRendszerMTextBox.Name = "FizetesiRendszerMTextBox";
            this.FizetesiRendszerMTextBox.Size = new System.Drawing.Size(110, 23);
            this.FizetesiRendszerMTextBox.SkipLiterals = false;
            this.FizetesiRendszerMTextBox.TabIndex = 15;
            this.FizetesiRendszerMTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // BizonylatSzamMTextBox
            // 
            this.BizonylatSzamMTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BizonylatSzamMTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.BizonylatSzamMTextBox.ForeColor = System.Drawing.Color.Black;
            this.BizonylatSzamMTextBox.HidePromptOnLeave = true;
            this.BizonylatSzamMTextBox.Location = new System.Drawing.Point(207, 279);
            this.BizonylatSzamMTextBox.Mask = "0 0 0 0 0 0";
            this.BizonylatSzamMTextBox.Name = "BizonylatSzamMTextBox";
            this.BizonylatSzamMTextBox.Size = new System.Drawing.Size(138, 23);
            this.BizonylatSzamMTextBox.SkipLiterals = false;
            this.BizonylatSzamMTextBox.TabIndex = 14;
            this.BizonylatSzamMTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // DatumMTextBox
            // 
            this.DatumMTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DatumMTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.DatumMTextBox.ForeColor = System.Drawing.Color.Black;
            this.DatumMTextBox.HidePromptOnLeave = true;
            this.DatumMTextBox.Location = new System.Drawing.Point(20, 279);
            this.DatumMTextBox.Mask = "0 0 0 0 0 0 0 0";
            this.DatumMTextBox.Name = "DatumMTextBox";
            this.DatumMTextBox.Size = new System.Drawing.Size(181, 23);
            this.DatumMTextBox.SkipLiterals = false;
            this.DatumMTextBox.TabIndex = 13;
            this.DatumMTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            this.DatumMTextBox.Validated += new System.EventHandler(this.DatumMTextBox_Validated);
            // 
            // KedvBSZ3MTextBox
            // 
            this.KedvBSZ3MTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KedvBSZ3MTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.KedvBSZ3MTextBox.ForeColor = System.Drawing.Color.Black;
            this.KedvBSZ3MTextBox.HidePromptOnLeave = true;
            this.KedvBSZ3MTextBox.Location = new System.Drawing.Point(450, 239);
            this.KedvBSZ3MTextBox.Mask = "0 0 0 0 0 0 0 0";
            this.KedvBSZ3MTextBox.Name = "KedvBSZ3MTextBox";
            this.KedvBSZ3MTextBox.Size = new System.Drawing.Size(181, 23);
            this.KedvBSZ3MTextBox.SkipLiterals = false;
            this.KedvBSZ3MTextBox.TabIndex = 12;
            this.KedvBSZ3MTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // KedvBSZ2MTextBox
            // 
            this.KedvBSZ2MTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KedvBSZ2MTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.KedvBSZ2MTextBox.ForeColor = System.Drawing.Color.Black;
            this.KedvBSZ2MTextBox.HidePromptOnLeave = true;
            this.KedvBSZ2MTextBox.Location = new System.Drawing.Point(233, 239);
            this.KedvBSZ2MTextBox.Mask = "0 0 0 0 0 0 0 0";
            this.KedvBSZ2MTextBox.Name = "KedvBSZ2MTextBox";
            this.KedvBSZ2MTextBox.Size = new System.Drawing.Size(181, 23);
            this.KedvBSZ2MTextBox.SkipLiterals = false;
            this.KedvBSZ2MTextBox.TabIndex = 11;
            this.KedvBSZ2MTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // KedvBSZ1MTextBox
            // 
            this.KedvBSZ1MTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KedvBSZ1MTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.KedvBSZ1MTextBox.ForeColor = System.Drawing.Color.Black;
            this.KedvBSZ1MTextBox.HidePromptOnLeave = true;
            this.KedvBSZ1MTextBox.Location = new System.Drawing.Point(20, 239);
            this.KedvBSZ1MTextBox.Mask = "0 0 0 0 0 0 0 0";
            this.KedvBSZ1MTextBox.Name = "KedvBSZ1MTextBox";
            this.KedvBSZ1MTextBox.Size = new System.Drawing.Size(181, 23);
            this.KedvBSZ1MTextBox.SkipLiterals = false;
            this.KedvBSZ1MTextBox.TabIndex = 10;
            this.KedvBSZ1MTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // OsszegMTextBox
            // 
            this.OsszegMTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OsszegMTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.OsszegMTextBox.ForeColor = System.Drawing.Color.Black;
            this.OsszegMTextBox.HidePromptOnLeave = true;
            this.OsszegMTextBox.Location = new System.Drawing.Point(301, 197);
            this.OsszegMTextBox.Mask = "# # # # # # # # # # # #";
            this.OsszegMTextBox.Name = "OsszegMTextBox";
            this.OsszegMTextBox.Size = new System.Drawing.Size(284, 23);
            this.OsszegMTextBox.SkipLiterals = false;
            this.OsszegMTextBox.TabIndex = 9;
            this.OsszegMTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // KevNevFolytMTextBox
            // 
            this.KevNevFolytMTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KevNevFolytMTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.KevNevFolytMTextBox.ForeColor = System.Drawing.Color.Black;
            this.KevNevFolytMTextBox.HidePromptOnLeave = true;
            this.KevNevFolytMTextBox.Location = new System.Drawing.Point(20, 199);
            this.KevNevFolytMTextBox.Mask = "C C C C C ";
            this.KevNevFolytMTextBox.Name = "KevNevFolytMTextBox";
            this.KevNevFolytMTextBox.Size = new System.Drawing.Size(109, 23);
            this.KevNevFolytMTextBox.SkipLiterals = false;
            this.KevNevFolytMTextBox.TabIndex = 8;
            this.KevNevFolytMTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // KevNevMTextBox
            // 
            this.KevNevMTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KevNevMTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.KevNevMTextBox.ForeColor = System.Drawing.Color.Black;
            this.KevNevMTextBox.Location = new System.Drawing.Point(20, 159);
            this.KevNevMTextBox.Mask = "C C C C C C C C C C C C C C C C C C C C C C C C C C C";
            this.KevNevMTextBox.Name = "KevNevMTextBox";
            this.KevNevMTextBox.PromptChar = ' ';
            this.KevNevMTextBox.Size = new System.Drawing.Size(635, 23);
            this.KevNevMTextBox.SkipLiterals = false;
            this.KevNevMTextBox.TabIndex = 7;
            this.KevNevMTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // FizetoBSZ3MTextBox
            // 
            this.FizetoBSZ3MTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FizetoBSZ3MTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.FizetoBSZ3MTextBox.ForeColor = System.Drawing.Color.Black;
            this.FizetoBSZ3MTextBox.HidePromptOnLeave = true;
            this.FizetoBSZ3MTextBox.Location = new System.Drawing.Point(450, 119);
            this.FizetoBSZ3MTextBox.Mask = "0 0 0 0 0 0 0 0";
            this.FizetoBSZ3MTextBox.Name = "FizetoBSZ3MTextBox";
            this.FizetoBSZ3MTextBox.Size = new System.Drawing.Size(181, 23);
            this.FizetoBSZ3MTextBox.SkipLiterals = false;
            this.FizetoBSZ3MTextBox.TabIndex = 6;
            this.FizetoBSZ3MTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // FizetoBSZ2MTextBox
            // 
            this.FizetoBSZ2MTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FizetoBSZ2MTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.FizetoBSZ2MTextBox.ForeColor = System.Drawing.Color.Black;
            this.FizetoBSZ2MTextBox.HidePromptOnLeave = true;
            this.FizetoBSZ2MTextBox.Location = new System.Drawing.Point(233, 119);
            this.FizetoBSZ2MTextBox.Mask = "0 0 0 0 0 0 0 0";
            this.FizetoBSZ2MTextBox.Name = "FizetoBSZ2MTextBox";
            this.FizetoBSZ2MTextBox.Size = new System.Drawing.Size(181, 23);
            this.FizetoBSZ2MTextBox.SkipLiterals = false;
            this.FizetoBSZ2MTextBox.TabIndex = 5;
            this.FizetoBSZ2MTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // FizetoBSZ1MTextBox
            // 
            this.FizetoBSZ1MTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FizetoBSZ1MTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.FizetoBSZ1MTextBox.ForeColor = System.Drawing.Color.Black;
            this.FizetoBSZ1MTextBox.HidePromptOnLeave = true;
            this.FizetoBSZ1MTextBox.Location = new System.Drawing.Point(19, 119);
            this.FizetoBSZ1MTextBox.Mask = "0 0 0 0 0 0 0 0";
            this.FizetoBSZ1MTextBox.Name = "FizetoBSZ1MTextBox";
            this.FizetoBSZ1MTextBox.Size = new System.Drawing.Size(181, 23);
            this.FizetoBSZ1MTextBox.SkipLiterals = false;
            this.FizetoBSZ1MTextBox.TabIndex = 4;
            this.FizetoBSZ1MTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // FizNevMTextBox
            // 
            this.FizNevMTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FizNevMTextBox.Font = new System.Drawing.Font("Courier New", AtutalasiMegbizasControl.sorFontMeret);
            this.FizNevMTextBox.ForeColor = System.Drawing.Color.Black;
            this.FizNevMTextBox.HidePromptOnLeave = true;
            this.FizNevMTextBox.Location = new System.Drawing.Point(20, 78);
            this.FizNevMTextBox.Mask = "C C C C C C C C C C C C C C C C C C C C C C C C C C C";
            this.FizNevMTextBox.Name = "FizNevMTextBox";
            this.FizNevMTextBox.Size = new System.Drawing.Size(635, 23);
            this.FizNevMTextBox.SkipLiterals = false;
            this.FizNevMTextBox.TabIndex = 3;
            this.FizNevMTextBox.TextChanged += new System.EventHandler(this.FizNevMTextBox_TextChanged);
            // 
            // atutalasPictureBox
            // 
            this.atutalasPictureBox.Image = global::Ber.Properties.Resources.atutalasi_megbizas;
            this.atutalasPictureBox.Location = new System.Drawing.Point(1, -1);
            this.atutalasPictureBox.Name = "atutalasPictureBox";
            this.atutalasPictureBox.Size = new System.Drawing.Size(680, 452);
            this.atutalasPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.atutalasPictureBox.TabIndex = 19;
            this.atutalasPictureBox.TabStop = false;
            // 
            // WPrintButton
            // 
            this.WPrintButton.BackColor = System.Drawing.Color.Transparent;
            this.WPrintButton.Location = new System.Drawing.Point(13, 443);
            this.WPrintButton.Name = "WPrintButton";
            this.WPrintButton.Size = new System.Drawing.Size(260, 23);
            this.WPrintButton.TabIndex = 1;
            this.WPrintButton.TabStop = false;
            this.WPrintButton.Text = "Window nyomtatás (Ctrl-W)";
            this.WPrintButton.UseVisualStyleBackColor = false;
            this.WPrintButton.Click += new System.EventHandler(this.WPrintButton_Click);
            // 
            // DPrintButton
            // 
            this.DPrintButton.BackColor = System.Drawing.Color.Transparent;
            this.DPrintButton.Location = new System.Drawing.Point(13, 493);
            this.DPrintButton.Name = "DPrintButton";
            this.DPrintButton.Size = new System.Drawing.Size(260, 23);
            this.DPrintButton.TabIndex = 4;
            this.DPrintButton.TabStop = false;
            this.DPrintButton.Text = "Direkt nyomtatás (Ctrl-D)";
            this.DPrintButton.UseVisualStyleBackColor = false;
            this.DPrintButton.Click += new System.EventHandler(this.DPrintButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(133, 522);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Lap:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 521);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 16);
            this.label2.TabIndex = 23;
            this.label2.Text = "Port:";
            // 
            // InformacioLabel
            // 
            this.InformacioLabel.BackColor = System.Drawing.Color.Transparent;
            this.InformacioLabel.Font = new System.Drawing.Font("Verdana", 9.25F, System.Drawing.FontStyle.Italic);
            this.InformacioLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.InformacioLabel.Location = new System.Drawing.Point(284, 512);
            this.InformacioLabel.Name = "InformacioLabel";
            this.InformacioLabel.Size = new System.Drawing.Size(404, 30);
            this.InformacioLabel.TabIndex = 0;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // UjButton
            // 
            this.UjButton.BackColor = System.Drawing.Color.Transparent;
            this.UjButton.Location = new System.Drawing.Point(417, 512);
            this.UjButton.Name = "UjButton";
            this.UjButton.Size = new System.Drawing.Size(125, 25);
            this.UjButton.TabIndex = 11;
            this.UjButton.TabStop = false;
            this.UjButton.Text = "Új (Ctrl-U)";
            this.UjButton.UseVisualStyleBackColor = false;
            this.UjButton.Click += new System.EventHandler(this.UjButton_Click);
            // 
            // MentesButton
            // 
            this.MentesButton.BackColor = System.Drawing.Color.Transparent;
            this.MentesButton.Location = new System.Drawing.Point(550, 512);
            this.MentesButton.Name = "MentesButton";
            this.MentesButton.Size = new System.Drawing.Size(138, 25);
            this.MentesButton.TabIndex = 12;
            this.MentesButton.TabStop = false;
            this.MentesButton.Text = "Mentés (Ctrl-Ent)";
            this.MentesButton.UseVisualStyleBackColor = false;
            this.MentesButton.Click += new System.EventHandler(this.MentesButton_Click);
            // 
            // TorolButton
            // 
            this.TorolButton.BackColor = System.Drawing.Color.Transparent;
            this.TorolButton.Location = new System.Drawing.Point(289, 512);
            this.TorolButton.Name = "TorolButton";
            this.TorolButton.Size = new System.Drawing.Size(116, 25);
            this.TorolButton.TabIndex = 10;
            this.TorolButton.TabStop = false;
            this.TorolButton.Text = "Törlés (Ctrl-T)";
            this.TorolButton.UseVisualStyleBackColor = false;
            this.TorolButton.Click += new System.EventHandler(this.TorolButton_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // pictureBoxSegitseg
            // 
            this.pictureBoxSegitseg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSegitseg.Image")));
            this.pictureBoxSegitseg.Location = new System.Drawing.Point(634, 449);
            this.pictureBoxSegitseg.Name = "pictureBoxSegitseg";
            this.pictureBoxSegitseg.Size = new System.Drawing.Size(51, 40);
            this.pictureBoxSegitseg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSegitseg.TabIndex = 24;
            this.pictureBoxSegitseg.TabStop = false;
            this.pictureBoxSegitseg.MouseHover += new System.EventHandler(this.pictureBoxSegitseg_MouseHover);
            // 
            // XEltolas
            // 
            this.XEltolas.Location = new System.Drawing.Point(127, 468);
            this.XEltolas.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.XEltolas.Name = "XEltolas";
            this.XEltolas.Size = new System.Drawing.Size(47, 23);
            this.XEltolas.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 471);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 16);
            this.label3.TabIndex = 26;
            this.label3.Text = "Eltolás: -jobbra";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(176, 472);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 16);
            this.label4.TabIndex = 27;
            this.label4.Text = "-lefelé";
            // 
            // YEltolas
            // 
            this.YEltolas.Location = new System.Drawing.Point(225, 468);
            this.YEltolas.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.YEltolas.Name = "YEltolas";
            this.YEltolas.Size = new System.Drawing.Size(47, 23);
            this.YEltolas.TabIndex = 3;
            // 
            // FizetoFelChBox
            // 
            this.FizetoFelChBox.AutoSize = true;
            this.FizetoFelChBox.Checked = true;
            this.FizetoFelChBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FizetoFelChBox.Location = new System.Drawing.Point(296, 446);
            this.FizetoFelChBox.Name = "FizetoFelChBox";
            this.FizetoFelChBox.Size = new System.Drawing.Size(272, 20);
            this.FizetoFelChBox.TabIndex = 7;
            this.FizetoFelChBox.Text = "A fizető fél aláírásának megjelenítése";
            this.FizetoFelChBox.UseVisualStyleBackColor = true;
            this.FizetoFelChBox.CheckStateChanged += new System.EventHandler(this.FizetoFelChBox_CheckStateChanged);
            // 
            // MegbizasKelteChBox
            // 
            this.MegbizasKelteChBox.AutoSize = true;
            this.MegbizasKelteChBox.Checked = true;
            this.MegbizasKelteChBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MegbizasKelteChBox.Location = new System.Drawing.Point(296, 466);
            this.MegbizasKelteChBox.Name = "MegbizasKelteChBox";
            this.MegbizasKelteChBox.Size = new System.Drawing.Size(242, 20);
            this.MegbizasKelteChBox.TabIndex = 8;
            this.MegbizasKelteChBox.Text = "Megbízás keltének megjelenítése";
            this.MegbizasKelteChBox.UseVisualStyleBackColor = true;
            this.MegbizasKelteChBox.CheckedChanged += new System.EventHandler(this.MegbizasKelteChBox_CheckedChanged);
            // 
            // LPTLista
            // 
            this.LPTLista.AlapErtek = null;
            this.LPTLista.AzonositoLatszik = false;
            this.LPTLista.ElobbErtek = false;
            this.LPTLista.Font = new System.Drawing.Font("Verdana", AtutalasiMegbizasControl.cimFontMeret, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LPTLista.KivalasztottAzon = "";
            this.LPTLista.KivalasztottElem = "";
            this.LPTLista.LehetUres = false;
            this.LPTLista.Location = new System.Drawing.Point(64, 517);
            this.LPTLista.Margin = new System.Windows.Forms.Padding(4);
            this.LPTLista.Name = "LPTLista";
            this.LPTLista.Size = new System.Drawing.Size(66, 25);
            this.LPTLista.SorokSzama = 6;
            this.LPTLista.TabIndex = 5;
            this.LPTLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(245, 241, 163);
            // 
            // LaptipusLista
            // 
            this.LaptipusLista.AlapErtek = null;
            this.LaptipusLista.AzonositoLatszik = false;
            this.LaptipusLista.ElobbErtek = false;
            this.LaptipusLista.Font = new System.Drawing.Font("Verdana", AtutalasiMegbizasControl.cimFontMeret, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LaptipusLista.KivalasztottAzon = "";
            this.LaptipusLista.KivalasztottElem = "";
            this.LaptipusLista.LehetUres = false;
            this.LaptipusLista.Location = new System.Drawing.Point(176, 517);
            this.LaptipusLista.Margin = new System.Windows.Forms.Padding(4);
            this.LaptipusLista.Name = "LaptipusLista";
            this.LaptipusLista.Size = new System.Drawing.Size(97, 25);
            this.LaptipusLista.SorokSzama = 2;
            this.LaptipusLista.TabIndex = 6;
            this.LaptipusLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(245, 241, 163);
            // 
            // CsakEzACegChBox
            // 
            this.CsakEzACegChBox.AutoSize = true;
            this.CsakEzACegChBox.Checked = true;
            this.CsakEzACegChBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CsakEzACegChBox.Location = new System.Drawing.Point(296, 487);
            this.CsakEzACegChBox.Name = "CsakEzACegChBox";
            this.CsakEzACegChBox.Size = new System.Drawing.Size(316, 20);
            this.CsakEzACegChBox.TabIndex = 9;
            this.CsakEzACegChBox.Text = "Az egyedi utalást rögzítése ehhez a céghez";
            this.CsakEzACegChBox.UseVisualStyleBackColor = true;
            // 
            // AtutalasiMegbizasControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.CsakEzACegChBox);
            this.Controls.Add(this.MegbizasKelteChBox);
            this.Controls.Add(this.FizetoFelChBox);
            this.Controls.Add(this.YEltolas);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.XEltolas);
            this.Controls.Add(this.pictureBoxSegitseg);
            this.Controls.Add(this.LPTLista);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DPrintButton);
            this.Controls.Add(this.TorolButton);
            this.Controls.Add(this.MentesButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LaptipusLista);
            this.Controls.Add(this.UjButton);
            this.Controls.Add(this.InformacioLabel);
            this.Controls.Add(this.WPrintButton);
            this.Controls.Add(this.AtutalasPanel);
            this.Font = new System.Drawing.Font("Verdana", AtutalasiMegbizasControl.cimFontMeret);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AtutalasiMegbizasControl";
            this.Size = new System.Drawing.Size(695, 551);
            this.Leave += new System.EventHandler(this.AtutalasiMegbizasControl_Leave);
            this.AtutalasPanel.ResumeLayout(false);
            this.AtutalasPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.atutalasPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSegitseg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XEltolas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YEltolas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.MaskedTextBox FizNevMTextBox;
        private System.Windows.Forms.MaskedTextBox FizetoBSZ1MTextBox;
        private System.Windows.Forms.MaskedTextBox KevNevMTextBox;
        private System.Windows.Forms.MaskedTextBox FizetoBSZ3MTextBox;
        private System.Windows.Forms.MaskedTextBox FizetoBSZ2MTextBox;
        private System.Windows.Forms.MaskedTextBox BizonylatSzamMTextBox;
        private System.Windows.Forms.MaskedTextBox DatumMTextBox;
        private System.Windows.Forms.MaskedTextBox KedvBSZ3MTextBox;
        private System.Windows.Forms.MaskedTextBox KedvBSZ2MTextBox;
        private System.Windows.Forms.MaskedTextBox KedvBSZ1MTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox OsszegMTextBox;
        private System.Windows.Forms.Label InformacioLabel;
        private System.Windows.Forms.MaskedTextBox KevNevFolytMTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.MaskedTextBox KeltMTBox;
        private System.Windows.Forms.MaskedTextBox Kozlemeny2MTBox;
        private System.Windows.Forms.MaskedTextBox Kozlemeny1MTBox;
        private System.Windows.Forms.MaskedTextBox JelMTBox;
        private System.Windows.Forms.MaskedTextBox FizetesiRendszerMTextBox;
        private System.Windows.Forms.MaskedTextBox BankNevMTBox;
        private System.Windows.Forms.MaskedTextBox CegNevMTBox;
        private ListaUserControl LaptipusLista;
        private ListaUserControl LPTLista;
        public System.Windows.Forms.Button TorolButton;
        public System.Windows.Forms.Button WPrintButton;
        public System.Windows.Forms.Button DPrintButton;
        public System.Windows.Forms.Button MentesButton;
        public System.Windows.Forms.Button UjButton;
        private System.Windows.Forms.PictureBox atutalasPictureBox;
        internal System.Windows.Forms.Panel AtutalasPanel;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.PictureBox pictureBoxSegitseg;
        private System.Windows.Forms.ToolTip toolTipSegitseg;
        private System.Windows.Forms.NumericUpDown YEltolas;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown XEltolas;
        private System.Windows.Forms.CheckBox FizetoFelChBox;
        private System.Windows.Forms.CheckBox MegbizasKelteChBox;
        private System.Windows.Forms.CheckBox CsakEzACegChBox;
    }
}

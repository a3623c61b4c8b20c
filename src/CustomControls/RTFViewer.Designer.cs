using System.Windows.Forms;
namespace Ber.CustomControls
{
    partial class RTFViewer: UserControl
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
            this.buttonBar = new TXTextControl.ButtonBar();
            this.statusBar = new TXTextControl.StatusBar();
            this.nyomtatButton = new System.Windows.Forms.Button();
            this.nyomtatasiKepButton = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.textControl = new TXTextControl.TextControl();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonBar
            // 
            this.buttonBar.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBar.ButtonOffsets = new int[] {
        43,
        10,
        10,
        0,
        0,
        10,
        0,
        0,
        0,
        10,
        0,
        0,
        10,
        10,
        10,
        0,
        0,
        0,
        0,
        0,
        0,
        0};
            this.buttonBar.ButtonPositions = ((TXTextControl.Button[])(new TXTextControl.Button[] {
        TXTextControl.Button.CutToClipboard,
        TXTextControl.Button.CopyToClipboard,
        TXTextControl.Button.PasteFromClipboard,
        TXTextControl.Button.Bold,
        TXTextControl.Button.Italic,
        TXTextControl.Button.Underline,
        TXTextControl.Button.Superscript,
        TXTextControl.Button.Subscript,
        TXTextControl.Button.AlignLeft,
        TXTextControl.Button.AlignRight,
        TXTextControl.Button.AlignCenter,
        TXTextControl.Button.ApplyBulletList,
        TXTextControl.Button.ApplyNumberList,
        default(TXTextControl.Button),
        default(TXTextControl.Button),
        default(TXTextControl.Button),
        default(TXTextControl.Button),
        default(TXTextControl.Button),
        default(TXTextControl.Button),
        default(TXTextControl.Button),
        default(TXTextControl.Button),
        default(TXTextControl.Button)}));
            this.buttonBar.ButtonSeparators = new bool[] {
        false,
        false,
        true,
        false,
        false,
        true,
        false,
        false,
        false,
        true,
        false,
        false,
        true,
        true,
        true,
        false,
        false,
        false,
        false,
        false,
        false,
        false};
            this.buttonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonBar.Location = new System.Drawing.Point(0, 0);
            this.buttonBar.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBar.Name = "buttonBar";
            this.buttonBar.Size = new System.Drawing.Size(880, 28);
            this.buttonBar.TabIndex = 3;
            // 
            // statusBar
            // 
            this.statusBar.BackColor = System.Drawing.SystemColors.Control;
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.Location = new System.Drawing.Point(0, 578);
            this.statusBar.Margin = new System.Windows.Forms.Padding(4);
            this.statusBar.Name = "statusBar";
            this.statusBar.ShowColumn = false;
            this.statusBar.ShowKeyStates = false;
            this.statusBar.Size = new System.Drawing.Size(880, 22);
            this.statusBar.TabIndex = 2;
            // 
            // nyomtatButton
            // 
            this.nyomtatButton.Location = new System.Drawing.Point(556, -1);
            this.nyomtatButton.Margin = new System.Windows.Forms.Padding(4);
            this.nyomtatButton.Name = "nyomtatButton";
            this.nyomtatButton.Size = new System.Drawing.Size(88, 23);
            this.nyomtatButton.TabIndex = 4;
            this.nyomtatButton.Text = "Nyomtat";
            this.nyomtatButton.UseVisualStyleBackColor = true;
            this.nyomtatButton.Visible = false;
            this.nyomtatButton.Click += new System.EventHandler(this.nyomtatButton_Click);
            // 
            // nyomtatasiKepButton
            // 
            this.nyomtatasiKepButton.Location = new System.Drawing.Point(652, -1);
            this.nyomtatasiKepButton.Margin = new System.Windows.Forms.Padding(4);
            this.nyomtatasiKepButton.Name = "nyomtatasiKepButton";
            this.nyomtatasiKepButton.Size = new System.Drawing.Size(128, 23);
            this.nyomtatasiKepButton.TabIndex = 5;
            this.nyomtatasiKepButton.Text = "Nyomtatási kép";
            this.nyomtatasiKepButton.UseVisualStyleBackColor = true;
            this.nyomtatasiKepButton.Visible = false;
            this.nyomtatasiKepButton.Click += new System.EventHandler(this.nyomtatasiKepButton_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // textControl
            // 
            this.textControl.ButtonBar = this.buttonBar;
            this.textControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl.Location = new System.Drawing.Point(0, 28);
            this.textControl.Margin = new System.Windows.Forms.Padding(4);
            this.textControl.Name = "textControl";
            this.textControl.PageMargins.Bottom = 40D;
            this.textControl.PageMargins.Left = 40D;
            this.textControl.PageMargins.Right = 40D;
            this.textControl.PageMargins.Top = 40D;
            this.textControl.PageSize.Height = 1100D;
            this.textControl.PageSize.Width = 840D;
            this.textControl.Size = new System.Drawing.Size(880, 550);
            this.textControl.StatusBar = this.statusBar;
            this.textControl.TabIndex = 0;
            this.textControl.TextContextMenuOpening += new TXTextControl.TextContextMenuEventHandler(this.textControl_TextContextMenuOpening);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(1, 1);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(202, 24);
            this.menuStrip.TabIndex = 10;
            this.menuStrip.Visible = false;
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.AutoToolTip = true;
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wordToolStripMenuItem,
            this.pdfToolStripMenuItem});
            this.exportToolStripMenuItem.Image = global::Ber.Properties.Resources.report_export;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(28, 20);
            this.exportToolStripMenuItem.ToolTipText = "Export";
            this.exportToolStripMenuItem.Visible = false;
            // 
            // wordToolStripMenuItem
            // 
            this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            this.wordToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.wordToolStripMenuItem.Text = "Word";
            this.wordToolStripMenuItem.Click += new System.EventHandler(this.wordToolStripMenuItem_Click);
            // 
            // pdfToolStripMenuItem
            // 
            this.pdfToolStripMenuItem.Name = "pdfToolStripMenuItem";
            this.pdfToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.pdfToolStripMenuItem.Text = "PDF";
            this.pdfToolStripMenuItem.Click += new System.EventHandler(this.pdfToolStripMenuItem_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.White;
            this.pictureBox.Image = global::Ber.Properties.Resources.loader;
            this.pictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox.InitialImage = global::Ber.Properties.Resources.loader;
            this.pictureBox.Location = new System.Drawing.Point(291, 158);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(300, 300);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox.TabIndex = 8;
            this.pictureBox.TabStop = false;
            // 
            // RTFViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.textControl);
            this.Controls.Add(this.nyomtatasiKepButton);
            this.Controls.Add(this.nyomtatButton);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.buttonBar);
            this.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "RTFViewer";
            this.Size = new System.Drawing.Size(880, 600);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TXTextControl.StatusBar statusBar;
        private TXTextControl.ButtonBar buttonBar;
        private TXTextControl.TextControl textControl;
        private System.Windows.Forms.Button nyomtatButton;
        private System.Windows.Forms.Button nyomtatasiKepButton;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private MenuStrip menuStrip;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem wordToolStripMenuItem;
        private ToolStripMenuItem pdfToolStripMenuItem;
    }
}

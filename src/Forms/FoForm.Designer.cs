namespace Ber
{
    partial class FoForm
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.torzsadatokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szemelyekMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.berpotlekokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cegAtveteleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adatokArchivalasaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dosAtveteleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elozoEviAtvetelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szamfejtesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.riportokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.igazolasokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nyomtatvanyokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atutalasiMegbizasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.egyediListakMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fokonyviFeladasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.valasztoStrip = new System.Windows.Forms.ToolStrip();
            this.cegLabel = new System.Windows.Forms.ToolStripLabel();
            this.cegValaszto = new System.Windows.Forms.ToolStripComboBox();
            this.honapLabel = new System.Windows.Forms.ToolStripLabel();
            this.honapValaszto = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.infoSavLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.torzsadatokMenuItem,
            this.szamfejtesMenuItem,
            this.riportokMenuItem,
            this.igazolasokMenuItem,
            this.egyediListakMenuItem,
            this.fokonyviFeladasMenuItem,
            this.nyomtatvanyokMenuItem,
            this.atutalasiMegbizasMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1024, 24);
            // 
            // torzsadatokMenuItem
            // 
            this.torzsadatokMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.szemelyekMenuItem,
            this.berpotlekokMenuItem,
            this.cegAtveteleMenuItem,
            this.adatokArchivalasaMenuItem,
            this.dosAtveteleMenuItem,
            this.elozoEviAtvetelMenuItem});
            this.torzsadatokMenuItem.Name = "torzsadatokMenuItem";
            this.torzsadatokMenuItem.Text = "Törzsadatok";
            // 
            // szemelyekMenuItem
            // 
            this.szemelyekMenuItem.Name = "szemelyekMenuItem";
            this.szemelyekMenuItem.Text = "Személyek";
            this.szemelyekMenuItem.Click += new System.EventHandler(this.SzemelyekMenuItem_Click);
            // 
            // berpotlekokMenuItem
            // 
            this.berpotlekokMenuItem.Name = "berpotlekokMenuItem";
            this.berpotlekokMenuItem.Text = "Bérpótlékok";
            this.berpotlekokMenuItem.Click += new System.EventHandler(this.BerpotlekokMenuItem_Click);
            // 
            // cegAtveteleMenuItem
            // 
            this.cegAtveteleMenuItem.Name = "cegAtveteleMenuItem";
            this.cegAtveteleMenuItem.Text = "Cég átvétele 08-as bevallásból";
            this.cegAtveteleMenuItem.Click += new System.EventHandler(this.CegAtveteleMenuItem_Click);
            // 
            // adatokArchivalasaMenuItem
            // 
            this.adatokArchivalasaMenuItem.Name = "adatokArchivalasaMenuItem";
            this.adatokArchivalasaMenuItem.Text = "Adatok archiválása / visszatöltése";
            this.adatokArchivalasaMenuItem.Click += new System.EventHandler(this.AdatokArchivalasaMenuItem_Click);
            // 
            // dosAtveteleMenuItem
            // 
            this.dosAtveteleMenuItem.Name = "dosAtveteleMenuItem";
            this.dosAtveteleMenuItem.Text = "Ügyfelek átvétele a DOS-os programból";
            this.dosAtveteleMenuItem.Click += new System.EventHandler(this.DosAtveteleMenuItem_Click);
            // 
            // elozoEviAtvetelMenuItem
            // 
            this.elozoEviAtvetelMenuItem.Name = "elozoEviAtvetelMenuItem";
            this.elozoEviAtvetelMenuItem.Text = "Előző évi adatok átvétele";
            this.elozoEviAtvetelMenuItem.Click += new System.EventHandler(this.ElozoEviAtvetelMenuItem_Click);
            // 
            // szamfejtesMenuItem
            // 
            this.szamfejtesMenuItem.Name = "szamfejtesMenuItem";
            this.szamfejtesMenuItem.Text = "Számfejtés";
            this.szamfejtesMenuItem.Click += new System.EventHandler(this.SzamfejtesMenuItem_Click);
            // 
            // riportokMenuItem
            // 
            this.riportokMenuItem.Name = "riportokMenuItem";
            this.riportokMenuItem.Text = "Riportok";
            this.riportokMenuItem.Click += new System.EventHandler(this.RiportokMenuItem_Click);
            // 
            // egyediListakMenuItem
            // 
            this.egyediListakMenuItem.Name = "egyediListakMenuItem";
            this.egyediListakMenuItem.Text = "Egyedi listák";
            this.egyediListakMenuItem.Click += new System.EventHandler(this.EgyediListakMenuItem_Click);
            // 
            // fokonyviFeladasMenuItem
            // 
            this.fokonyviFeladasMenuItem.Name = "fokonyviFeladasMenuItem";
            this.fokonyviFeladasMenuItem.Text = "Főkönyvi feladás";
            this.fokonyviFeladasMenuItem.Click += new System.EventHandler(this.FokonyviFeladasMenuItem_Click);
            // 
            // igazolasokMenuItem
            // 
            this.igazolasokMenuItem.Name = "igazolasokMenuItem";
            this.igazolasokMenuItem.Text = "Igazolások";
            this.igazolasokMenuItem.Click += new System.EventHandler(this.IgazolasokMenuItem_Click);
            // 
            // nyomtatvanyokMenuItem
            // 
            this.nyomtatvanyokMenuItem.Name = "nyomtatvanyokMenuItem";
            this.nyomtatvanyokMenuItem.Text = "Nyomtatványok";
            this.nyomtatvanyokMenuItem.Click += new System.EventHandler(this.NyomtatvanyokMenuItem_Click);
            // 
            // atutalasiMegbizasMenuItem
            // 
            this.atutalasiMegbizasMenuItem.Name = "atutalasiMegbizasMenuItem";
            this.atutalasiMegbizasMenuItem.Text = "Átutalási megbízások";
            this.atutalasiMegbizasMenuItem.Click += new System.EventHandler(this.AtutalasiMegbizasMenuItem_Click);
            // 
            // valasztoStrip
            // 
            this.valasztoStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cegLabel,
            this.cegValaszto,
            this.honapLabel,
            this.honapValaszto});
            this.valasztoStrip.Name = "valasztoStrip";
            // 
            // cegLabel
            // 
            this.cegLabel.Name = "cegLabel";
            this.cegLabel.Text = "Cég:";
            // 
            // cegValaszto
            // 
            this.cegValaszto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cegValaszto.Name = "cegValaszto";
            this.cegValaszto.Size = new System.Drawing.Size(300, 23);
            // 
            // honapLabel
            // 
            this.honapLabel.Name = "honapLabel";
            this.honapLabel.Text = "Hónap:";
            // 
            // honapValaszto
            // 
            this.honapValaszto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.honapValaszto.Name = "honapValaszto";
            this.honapValaszto.Size = new System.Drawing.Size(120, 23);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoSavLabel,
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 706);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1024, 22);
            // 
            // infoSavLabel
            // 
            this.infoSavLabel.Name = "infoSavLabel";
            this.infoSavLabel.Spring = true;
            this.infoSavLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 16);
            this.progressBar.Visible = false;
            // 
            // FoForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 728);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.valasztoStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.MenuStrip menuStrip;
        public System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel infoSavLabel;
        public System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripMenuItem torzsadatokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szemelyekMenuItem;
        private System.Windows.Forms.ToolStripMenuItem berpotlekokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cegAtveteleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adatokArchivalasaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dosAtveteleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem elozoEviAtvetelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szamfejtesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem riportokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem igazolasokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nyomtatvanyokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atutalasiMegbizasMenuItem;
        private System.Windows.Forms.ToolStripMenuItem egyediListakMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fokonyviFeladasMenuItem;
        private System.Windows.Forms.ToolStrip valasztoStrip;
        private System.Windows.Forms.ToolStripLabel cegLabel;
        private System.Windows.Forms.ToolStripComboBox cegValaszto;
        private System.Windows.Forms.ToolStripLabel honapLabel;
        private System.Windows.Forms.ToolStripComboBox honapValaszto;
    }
}

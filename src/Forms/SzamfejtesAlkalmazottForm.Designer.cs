namespace Ber
{
    partial class SzamfejtesAlkalmazottForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected System.Windows.Forms.Label labelFH90;
        protected System.Windows.Forms.Label nevLabel;
        protected System.Windows.Forms.Label adoLabel;
        protected System.Windows.Forms.Label fogjelLabel;
        protected System.Windows.Forms.Label fogmodLabel;
        protected System.Windows.Forms.Label idoszakLabel;
        protected System.Windows.Forms.PictureBox ModositottPicture;
        protected System.Windows.Forms.TabControl tabControl;
        protected System.Windows.Forms.TabPage adatokTabPage;
        protected System.Windows.Forms.TabPage ModositottTabPage;
        protected Ber.AdatokModositasaControl adatokModositasaControl;
        protected System.Windows.Forms.Label kifizetendoLabelStatikus;
        protected System.Windows.Forms.TextBox kifizetendoTextBox;
        protected System.Windows.Forms.Button SzamolButton;
        protected System.Windows.Forms.Button MentesButton;
        protected System.Windows.Forms.Button MegseButton;
        protected System.Windows.Forms.ToolTip toolTip_auto;
        protected System.Windows.Forms.Label kifnapLabel;
        protected System.Windows.Forms.MaskedTextBox kifnapTextBox;
        protected System.Windows.Forms.Label NaptarLabel;
        protected System.Windows.Forms.Button NaptarButton;
        protected System.Windows.Forms.Button JogviszonyButton;
        protected System.Windows.Forms.Label FizTavolNapLabel;
        protected System.Windows.Forms.TextBox tavolletFTextBox;
        protected System.Windows.Forms.Label FizTavoOraLabel;
        protected System.Windows.Forms.TextBox tavolletFOraTextBox;
        protected System.Windows.Forms.Button FizetettTavolletButton;
        protected System.Windows.Forms.Label NemFizTavolNapLabel;
        protected System.Windows.Forms.TextBox tavolletNFTextBox;
        protected System.Windows.Forms.Button NemFizetettTavolletButton;
        protected System.Windows.Forms.Label LedolgozottNapokLabel;
        protected Ber.CalcBox LedolgozottNapokCalcBox;
        protected System.Windows.Forms.Label LedolgozottOrakLabel;
        protected Ber.CalcBox LedolgozottOrakCalcBox;
        protected System.Windows.Forms.Label LedolgozotIdoreLabel;
        protected Ber.CalcBox LedolgozotIdoreCalcBox;
        protected System.Windows.Forms.Label elteroBeosztasKulonbozetLabel;
        protected Ber.CalcBox elteroBeosztasKulonbozetTextBox;
        protected System.Windows.Forms.Label tavIdoLabel;
        protected Ber.CalcBox tavIdoCalcBox;
        protected System.Windows.Forms.Label TeljesitmenyBerLabel;
        protected Ber.CalcBox teljBerOCalcBox;
        protected System.Windows.Forms.Button TeljesitmenyBerButton;
        protected System.Windows.Forms.Label berpotlekokLabel;
        protected Ber.CalcBox berpotlekTextBox;
        protected System.Windows.Forms.Button BerPotlekButton;
        protected System.Windows.Forms.Label OsszesenLabel;
        protected Ber.CalcBox osszesJovedelemCalcBox;
        protected System.Windows.Forms.Label BetegszabadsagraJaroDijLabel;
        protected Ber.CalcBox BetegszabadsagraJaroDijCalcBox;
        protected System.Windows.Forms.Label betSzabKorrLabel;
        protected Ber.CalcBox betSzabKorrCalcBox;
        protected System.Windows.Forms.Label betSzabKorrNapLabel;
        protected Ber.CalcBox betSzabKorrNapCalcBox;
        protected System.Windows.Forms.Label nemRendszLabel;
        protected System.Windows.Forms.TextBox nemRendszTextBox;
        protected System.Windows.Forms.Button NemRendszeresJovedelmekButton;
        protected System.Windows.Forms.Label label15;
        protected System.Windows.Forms.TextBox egyebJuttOsszegTextBox;
        protected System.Windows.Forms.Button EgyebJuttatasokButton;
        protected System.Windows.Forms.Label tbEllatasokLabel;
        protected System.Windows.Forms.TextBox tbEllatasokTextBox;
        protected System.Windows.Forms.Button TBEllatasokButton;
        protected System.Windows.Forms.Label LevonasokOszesenLabel;
        protected System.Windows.Forms.TextBox levonasokOsszegTextBox;
        protected System.Windows.Forms.Button LevonasokButton;
        protected System.Windows.Forms.Label KoltseghelyLabel;
        protected Ber.ListaUserControl kltsHelyListaControl;
        protected System.Windows.Forms.Button FelosztasButton;
        protected System.Windows.Forms.Label berElolegLevonasJogcimLabel;
        protected Ber.ListaUserControl berElolegLevonasJogcimListaControl;
        protected System.Windows.Forms.GroupBox MaganszamelyGroupBox;
        protected System.Windows.Forms.Label szjaLabelStatikus;
        protected System.Windows.Forms.Label szjaLabel;
        protected System.Windows.Forms.Label csalKedvLabelStatikus;
        protected System.Windows.Forms.Label csalKedvLabel;
        protected System.Windows.Forms.Label csalJarKedvLabelStatikus;
        protected System.Windows.Forms.Label csalJarKedvLabel;
        protected System.Windows.Forms.Label hazasKedvLabelStatikus;
        protected System.Windows.Forms.Label hazasKedvLabel;
        protected System.Windows.Forms.Label fogyKedvLabelStatikus;
        protected System.Windows.Forms.Label fogyKedvLabel;
        protected System.Windows.Forms.Label adomentesLabelStatikus;
        protected System.Windows.Forms.Label adomentesLabel;
        protected System.Windows.Forms.Label ekhoLabelOsszStatikus;
        protected System.Windows.Forms.Label ekhoLabelOssz;
        protected System.Windows.Forms.Label TbJarLabelStatikus;
        protected System.Windows.Forms.Label TbJarLabel;
        protected System.Windows.Forms.Label nyugdJarLabelStatikus;
        protected System.Windows.Forms.Label nyugdJarLabel;
        protected System.Windows.Forms.Label termEBjarLabelStatikus;
        protected System.Windows.Forms.Label termEBjarLabel;
        protected System.Windows.Forms.Label penzEBjarLabelStatikus;
        protected System.Windows.Forms.Label penzEBjarLabel;
        protected System.Windows.Forms.Label munkPiaciJarLabelStatikus;
        protected System.Windows.Forms.Label munkPiaciJarLabel;
        protected System.Windows.Forms.Label SzochjMaganszemelyOsszegLabelStatikus;
        protected System.Windows.Forms.Label SzochjMaganszemelyOsszegLabel;
        protected System.Windows.Forms.GroupBox munkaltatoGroupBox;
        protected System.Windows.Forms.Label szochoKIVAAdoLabelStatikus;
        protected System.Windows.Forms.Label szochoKIVAAdoLabel;
        protected System.Windows.Forms.Label SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus;
        protected System.Windows.Forms.Label SzochjKIVAMunkaltatoBerenkivuliOsszegLabel;
        protected System.Windows.Forms.Label SzochjKIVANEMBerenkivuliOsszegStatikus;
        protected System.Windows.Forms.Label SzochjKIVANEMBerenkivuliOsszeg;
        protected System.Windows.Forms.Label szjaCegLabelStatikus;
        protected System.Windows.Forms.Label szjaCegLabel;
        protected System.Windows.Forms.Label ekhoCegesLabelStatikus;
        protected System.Windows.Forms.Label ekhoCegesLabel;
        protected System.Windows.Forms.Label CegetTerheloTbJarLabelStatikus;
        protected System.Windows.Forms.Label CegetTerheloTbJarLabel;
        protected System.Windows.Forms.Label EUSzolgJarulekLabelStatikus;
        protected System.Windows.Forms.Label EUSzolgJarulekLabel;
        protected System.Windows.Forms.Label AdokotelesOsszegLabel;
        protected Ber.CalcBox AdokotelesOsszegCalcBox;
        protected System.Windows.Forms.Label KulfoldonDolgozikJarulekAlapLabel;
        protected Ber.CalcBox KulfoldonDolgozikJarulekAlapCalcBox;
        protected System.Windows.Forms.Label AdomentesOsszegLabel;
        protected Ber.CalcBox AdomentesOsszegCalcBox;
        protected System.Windows.Forms.Label SzakkepzesiSzerzodesMtSzerintBereLabel;
        protected Ber.CalcBox SzakkepzesiSzerzodesMtSzerintBereCalcBox;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelFH90 = new System.Windows.Forms.Label();
            this.nevLabel = new System.Windows.Forms.Label();
            this.adoLabel = new System.Windows.Forms.Label();
            this.fogjelLabel = new System.Windows.Forms.Label();
            this.fogmodLabel = new System.Windows.Forms.Label();
            this.idoszakLabel = new System.Windows.Forms.Label();
            this.ModositottPicture = new System.Windows.Forms.PictureBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.adatokTabPage = new System.Windows.Forms.TabPage();
            this.ModositottTabPage = new System.Windows.Forms.TabPage();
            this.adatokModositasaControl = new Ber.AdatokModositasaControl();
            this.kifizetendoLabelStatikus = new System.Windows.Forms.Label();
            this.kifizetendoTextBox = new System.Windows.Forms.TextBox();
            this.SzamolButton = new System.Windows.Forms.Button();
            this.MentesButton = new System.Windows.Forms.Button();
            this.MegseButton = new System.Windows.Forms.Button();
            this.toolTip_auto = new System.Windows.Forms.ToolTip(this.components);
            this.kifnapLabel = new System.Windows.Forms.Label();
            this.kifnapTextBox = new System.Windows.Forms.MaskedTextBox();
            this.NaptarLabel = new System.Windows.Forms.Label();
            this.NaptarButton = new System.Windows.Forms.Button();
            this.JogviszonyButton = new System.Windows.Forms.Button();
            this.FizTavolNapLabel = new System.Windows.Forms.Label();
            this.tavolletFTextBox = new System.Windows.Forms.TextBox();
            this.FizTavoOraLabel = new System.Windows.Forms.Label();
            this.tavolletFOraTextBox = new System.Windows.Forms.TextBox();
            this.FizetettTavolletButton = new System.Windows.Forms.Button();
            this.NemFizTavolNapLabel = new System.Windows.Forms.Label();
            this.tavolletNFTextBox = new System.Windows.Forms.TextBox();
            this.NemFizetettTavolletButton = new System.Windows.Forms.Button();
            this.LedolgozottNapokLabel = new System.Windows.Forms.Label();
            this.LedolgozottNapokCalcBox = new Ber.CalcBox();
            this.LedolgozottOrakLabel = new System.Windows.Forms.Label();
            this.LedolgozottOrakCalcBox = new Ber.CalcBox();
            this.LedolgozotIdoreLabel = new System.Windows.Forms.Label();
            this.LedolgozotIdoreCalcBox = new Ber.CalcBox();
            this.elteroBeosztasKulonbozetLabel = new System.Windows.Forms.Label();
            this.elteroBeosztasKulonbozetTextBox = new Ber.CalcBox();
            this.tavIdoLabel = new System.Windows.Forms.Label();
            this.tavIdoCalcBox = new Ber.CalcBox();
            this.TeljesitmenyBerLabel = new System.Windows.Forms.Label();
            this.teljBerOCalcBox = new Ber.CalcBox();
            this.TeljesitmenyBerButton = new System.Windows.Forms.Button();
            this.berpotlekokLabel = new System.Windows.Forms.Label();
            this.berpotlekTextBox = new Ber.CalcBox();
            this.BerPotlekButton = new System.Windows.Forms.Button();
            this.OsszesenLabel = new System.Windows.Forms.Label();
            this.osszesJovedelemCalcBox = new Ber.CalcBox();
            this.BetegszabadsagraJaroDijLabel = new System.Windows.Forms.Label();
            this.BetegszabadsagraJaroDijCalcBox = new Ber.CalcBox();
            this.betSzabKorrLabel = new System.Windows.Forms.Label();
            this.betSzabKorrCalcBox = new Ber.CalcBox();
            this.betSzabKorrNapLabel = new System.Windows.Forms.Label();
            this.betSzabKorrNapCalcBox = new Ber.CalcBox();
            this.nemRendszLabel = new System.Windows.Forms.Label();
            this.nemRendszTextBox = new System.Windows.Forms.TextBox();
            this.NemRendszeresJovedelmekButton = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.egyebJuttOsszegTextBox = new System.Windows.Forms.TextBox();
            this.EgyebJuttatasokButton = new System.Windows.Forms.Button();
            this.tbEllatasokLabel = new System.Windows.Forms.Label();
            this.tbEllatasokTextBox = new System.Windows.Forms.TextBox();
            this.TBEllatasokButton = new System.Windows.Forms.Button();
            this.LevonasokOszesenLabel = new System.Windows.Forms.Label();
            this.levonasokOsszegTextBox = new System.Windows.Forms.TextBox();
            this.LevonasokButton = new System.Windows.Forms.Button();
            this.KoltseghelyLabel = new System.Windows.Forms.Label();
            this.kltsHelyListaControl = new Ber.ListaUserControl();
            this.FelosztasButton = new System.Windows.Forms.Button();
            this.berElolegLevonasJogcimLabel = new System.Windows.Forms.Label();
            this.berElolegLevonasJogcimListaControl = new Ber.ListaUserControl();
            this.MaganszamelyGroupBox = new System.Windows.Forms.GroupBox();
            this.szjaLabelStatikus = new System.Windows.Forms.Label();
            this.szjaLabel = new System.Windows.Forms.Label();
            this.csalKedvLabelStatikus = new System.Windows.Forms.Label();
            this.csalKedvLabel = new System.Windows.Forms.Label();
            this.csalJarKedvLabelStatikus = new System.Windows.Forms.Label();
            this.csalJarKedvLabel = new System.Windows.Forms.Label();
            this.hazasKedvLabelStatikus = new System.Windows.Forms.Label();
            this.hazasKedvLabel = new System.Windows.Forms.Label();
            this.fogyKedvLabelStatikus = new System.Windows.Forms.Label();
            this.fogyKedvLabel = new System.Windows.Forms.Label();
            this.adomentesLabelStatikus = new System.Windows.Forms.Label();
            this.adomentesLabel = new System.Windows.Forms.Label();
            this.ekhoLabelOsszStatikus = new System.Windows.Forms.Label();
            this.ekhoLabelOssz = new System.Windows.Forms.Label();
            this.TbJarLabelStatikus = new System.Windows.Forms.Label();
            this.TbJarLabel = new System.Windows.Forms.Label();
            this.nyugdJarLabelStatikus = new System.Windows.Forms.Label();
            this.nyugdJarLabel = new System.Windows.Forms.Label();
            this.termEBjarLabelStatikus = new System.Windows.Forms.Label();
            this.termEBjarLabel = new System.Windows.Forms.Label();
            this.penzEBjarLabelStatikus = new System.Windows.Forms.Label();
            this.penzEBjarLabel = new System.Windows.Forms.Label();
            this.munkPiaciJarLabelStatikus = new System.Windows.Forms.Label();
            this.munkPiaciJarLabel = new System.Windows.Forms.Label();
            this.SzochjMaganszemelyOsszegLabelStatikus = new System.Windows.Forms.Label();
            this.SzochjMaganszemelyOsszegLabel = new System.Windows.Forms.Label();
            this.munkaltatoGroupBox = new System.Windows.Forms.GroupBox();
            this.szochoKIVAAdoLabelStatikus = new System.Windows.Forms.Label();
            this.szochoKIVAAdoLabel = new System.Windows.Forms.Label();
            this.SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus = new System.Windows.Forms.Label();
            this.SzochjKIVAMunkaltatoBerenkivuliOsszegLabel = new System.Windows.Forms.Label();
            this.SzochjKIVANEMBerenkivuliOsszegStatikus = new System.Windows.Forms.Label();
            this.SzochjKIVANEMBerenkivuliOsszeg = new System.Windows.Forms.Label();
            this.szjaCegLabelStatikus = new System.Windows.Forms.Label();
            this.szjaCegLabel = new System.Windows.Forms.Label();
            this.ekhoCegesLabelStatikus = new System.Windows.Forms.Label();
            this.ekhoCegesLabel = new System.Windows.Forms.Label();
            this.CegetTerheloTbJarLabelStatikus = new System.Windows.Forms.Label();
            this.CegetTerheloTbJarLabel = new System.Windows.Forms.Label();
            this.EUSzolgJarulekLabelStatikus = new System.Windows.Forms.Label();
            this.EUSzolgJarulekLabel = new System.Windows.Forms.Label();
            this.AdokotelesOsszegLabel = new System.Windows.Forms.Label();
            this.AdokotelesOsszegCalcBox = new Ber.CalcBox();
            this.KulfoldonDolgozikJarulekAlapLabel = new System.Windows.Forms.Label();
            this.KulfoldonDolgozikJarulekAlapCalcBox = new Ber.CalcBox();
            this.AdomentesOsszegLabel = new System.Windows.Forms.Label();
            this.AdomentesOsszegCalcBox = new Ber.CalcBox();
            this.SzakkepzesiSzerzodesMtSzerintBereLabel = new System.Windows.Forms.Label();
            this.SzakkepzesiSzerzodesMtSzerintBereCalcBox = new Ber.CalcBox();
            this.tabControl.SuspendLayout();
            this.adatokTabPage.SuspendLayout();
            this.MaganszamelyGroupBox.SuspendLayout();
            this.munkaltatoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModositottPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // fejléc: cím, a számfejtett személy és jogviszony, az időszak
            // 
            this.labelFH90.AutoSize = true;
            this.labelFH90.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelFH90.Location = new System.Drawing.Point(8, 6);
            this.labelFH90.Name = "labelFH90";
            this.labelFH90.Text = "Alkalmazott számfejtése";
            this.nevLabel.AutoSize = true;
            this.nevLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.nevLabel.Location = new System.Drawing.Point(8, 32);
            this.nevLabel.Name = "nevLabel";
            this.adoLabel.AutoSize = true;
            this.adoLabel.Location = new System.Drawing.Point(300, 32);
            this.adoLabel.Name = "adoLabel";
            this.fogjelLabel.AutoSize = true;
            this.fogjelLabel.Location = new System.Drawing.Point(420, 32);
            this.fogjelLabel.Name = "fogjelLabel";
            this.fogmodLabel.AutoSize = true;
            this.fogmodLabel.Location = new System.Drawing.Point(640, 32);
            this.fogmodLabel.Name = "fogmodLabel";
            this.idoszakLabel.AutoSize = true;
            this.idoszakLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.idoszakLabel.Location = new System.Drawing.Point(860, 6);
            this.idoszakLabel.Name = "idoszakLabel";
            this.ModositottPicture.BackColor = System.Drawing.Color.Orange;
            this.ModositottPicture.Location = new System.Drawing.Point(960, 30);
            this.ModositottPicture.Name = "ModositottPicture";
            this.ModositottPicture.Size = new System.Drawing.Size(20, 20);
            this.ModositottPicture.Visible = false;
            this.toolTip_auto.SetToolTip(this.ModositottPicture, "A számfejtés adatait utólag módosították.");
            // 
            // tabControl: Adatok, Módosított adatok
            // 
            this.tabControl.Controls.Add(this.adatokTabPage);
            this.tabControl.Controls.Add(this.ModositottTabPage);
            this.tabControl.Location = new System.Drawing.Point(4, 54);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(995, 560);
            this.adatokTabPage.Name = "adatokTabPage";
            this.adatokTabPage.Text = "Adatok";
            this.adatokTabPage.UseVisualStyleBackColor = true;
            this.ModositottTabPage.Controls.Add(this.adatokModositasaControl);
            this.ModositottTabPage.Name = "ModositottTabPage";
            this.ModositottTabPage.Text = "Módosított adatok";
            this.ModositottTabPage.UseVisualStyleBackColor = true;
            this.adatokModositasaControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adatokModositasaControl.Name = "adatokModositasaControl";
            // 
            // az Adatok fül: balra a munkaidő és a bér elemei a részadatok gombjaival, jobbra a terhek
            // 
            Felirat(this.kifnapLabel, "kifnapLabel", "Kifizetés napja:", 123, 10, 113, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            this.kifnapTextBox.Name = "kifnapTextBox";
            this.kifnapTextBox.Mask = "0000\\.00\\.00";
            this.kifnapTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.kifnapTextBox.Location = new System.Drawing.Point(242, 7);
            this.kifnapTextBox.Size = new System.Drawing.Size(100, 23);
            this.kifnapTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.kifnapTextBox_Validating);
            this.adatokTabPage.Controls.Add(this.kifnapTextBox);
            Felirat(this.NaptarLabel, "NaptarLabel", "Egyéni naptár:", 8, 39, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Gomb(this.NaptarButton, "NaptarButton", "Naptár", 242, 36, 100, 25, this.adatokTabPage, new System.EventHandler(this.NaptarButton_Click));
            Gomb(this.JogviszonyButton, "JogviszonyButton", "Jogviszony", 376, 36, 100, 25, this.adatokTabPage, new System.EventHandler(this.JogviszonyButton_Click));
            Felirat(this.FizTavolNapLabel, "FizTavolNapLabel", "Fizetett távollét napjai:", 83, 68, 153, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Kijelzo(this.tavolletFTextBox, "tavolletFTextBox", 242, 65, 45, this.adatokTabPage);
            Felirat(this.FizTavoOraLabel, "FizTavoOraLabel", "óra:", 289, 68, 35, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Kijelzo(this.tavolletFOraTextBox, "tavolletFOraTextBox", 326, 65, 45, this.adatokTabPage);
            Gomb(this.FizetettTavolletButton, "FizetettTavolletButton", "Távollétek", 376, 65, 100, 25, this.adatokTabPage, new System.EventHandler(this.FizetettTavolletButton_Click));
            Felirat(this.NemFizTavolNapLabel, "NemFizTavolNapLabel", "Nem fizetett távollét napjai:", 53, 97, 183, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Kijelzo(this.tavolletNFTextBox, "tavolletNFTextBox", 242, 94, 45, this.adatokTabPage);
            Gomb(this.NemFizetettTavolletButton, "NemFizetettTavolletButton", "Távollétek", 291, 94, 100, 25, this.adatokTabPage, new System.EventHandler(this.NemFizetettTavolletButton_Click));
            Felirat(this.LedolgozottNapokLabel, "LedolgozottNapokLabel", "Ledolgozott napok:", 8, 126, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.LedolgozottNapokCalcBox, "LedolgozottNapokCalcBox", 242, 123, 60, true, false, false, 2, this.adatokTabPage);
            Felirat(this.LedolgozottOrakLabel, "LedolgozottOrakLabel", "órák:", 306, 126, 82, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.LedolgozottOrakCalcBox, "LedolgozottOrakCalcBox", 392, 123, 70, true, false, false, 2, this.adatokTabPage);
            Felirat(this.LedolgozotIdoreLabel, "LedolgozotIdoreLabel", "- ledolgozott időre:", 8, 155, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.LedolgozotIdoreCalcBox, "LedolgozotIdoreCalcBox", 242, 152, 110, true, false, true, 0, this.adatokTabPage);
            Felirat(this.elteroBeosztasKulonbozetLabel, "elteroBeosztasKulonbozetLabel", "-ebből beosztás nélküli időre:", 8, 184, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.elteroBeosztasKulonbozetTextBox, "elteroBeosztasKulonbozetTextBox", 242, 181, 110, false, true, true, 0, this.adatokTabPage);
            Felirat(this.tavIdoLabel, "tavIdoLabel", "- távolléti díj:", 8, 213, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.tavIdoCalcBox, "tavIdoCalcBox", 242, 210, 110, false, true, true, 0, this.adatokTabPage);
            Felirat(this.TeljesitmenyBerLabel, "TeljesitmenyBerLabel", "- teljesítménybér:", 8, 242, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.teljBerOCalcBox, "teljBerOCalcBox", 242, 239, 110, false, false, true, 0, this.adatokTabPage);
            Gomb(this.TeljesitmenyBerButton, "TeljesitmenyBerButton", "Teljesítmény", 376, 239, 100, 25, this.adatokTabPage, new System.EventHandler(this.TeljesitmenyBerButton_Click));
            Felirat(this.berpotlekokLabel, "berpotlekokLabel", "- bérpótlékok:", 8, 271, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.berpotlekTextBox, "berpotlekTextBox", 242, 268, 110, false, true, true, 0, this.adatokTabPage);
            Gomb(this.BerPotlekButton, "BerPotlekButton", "Bérpótlékok", 376, 268, 100, 25, this.adatokTabPage, new System.EventHandler(this.BerPotlekButton_Click));
            Felirat(this.OsszesenLabel, "OsszesenLabel", "Összesen:", 8, 300, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.osszesJovedelemCalcBox, "osszesJovedelemCalcBox", 242, 297, 110, false, true, true, 0, this.adatokTabPage);
            Felirat(this.BetegszabadsagraJaroDijLabel, "BetegszabadsagraJaroDijLabel", "Betegszabadságra járó díj:", 8, 329, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.BetegszabadsagraJaroDijCalcBox, "BetegszabadsagraJaroDijCalcBox", 242, 326, 110, false, true, true, 0, this.adatokTabPage);
            Felirat(this.betSzabKorrLabel, "betSzabKorrLabel", "Betegszabadság korrekció:", 8, 358, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.betSzabKorrCalcBox, "betSzabKorrCalcBox", 242, 355, 110, false, false, true, 0, this.adatokTabPage);
            this.betSzabKorrCalcBox.LehetNegativ = true;
            Felirat(this.betSzabKorrNapLabel, "betSzabKorrNapLabel", "nap:", 356, 358, 46, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Szammezo(this.betSzabKorrNapCalcBox, "betSzabKorrNapCalcBox", 406, 355, 50, false, false, false, 0, this.adatokTabPage);
            this.betSzabKorrNapCalcBox.LehetNegativ = true;
            Felirat(this.nemRendszLabel, "nemRendszLabel", "Nem rendszeres jövedelmek:", 8, 387, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Kijelzo(this.nemRendszTextBox, "nemRendszTextBox", 242, 384, 110, this.adatokTabPage);
            Gomb(this.NemRendszeresJovedelmekButton, "NemRendszeresJovedelmekButton", "Nem rendsz.", 376, 384, 100, 25, this.adatokTabPage, new System.EventHandler(this.NemRendszeresJovedelmekButton_Click));
            Felirat(this.label15, "label15", "Egyéb juttatások:", 8, 416, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Kijelzo(this.egyebJuttOsszegTextBox, "egyebJuttOsszegTextBox", 242, 413, 110, this.adatokTabPage);
            Gomb(this.EgyebJuttatasokButton, "EgyebJuttatasokButton", "Juttatások", 376, 413, 100, 25, this.adatokTabPage, new System.EventHandler(this.EgyebJuttatasokButton_Click));
            Felirat(this.tbEllatasokLabel, "tbEllatasokLabel", "TB ellátások:", 8, 445, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Kijelzo(this.tbEllatasokTextBox, "tbEllatasokTextBox", 242, 442, 110, this.adatokTabPage);
            Gomb(this.TBEllatasokButton, "TBEllatasokButton", "TB ellátások", 376, 442, 100, 25, this.adatokTabPage, new System.EventHandler(this.TBEllatasokButton_Click));
            Felirat(this.LevonasokOszesenLabel, "LevonasokOszesenLabel", "Levonások összesen:", 8, 474, 228, System.Drawing.ContentAlignment.MiddleRight, this.adatokTabPage);
            Kijelzo(this.levonasokOsszegTextBox, "levonasokOsszegTextBox", 242, 471, 110, this.adatokTabPage);
            Gomb(this.LevonasokButton, "LevonasokButton", "Levonások", 376, 471, 100, 25, this.adatokTabPage, new System.EventHandler(this.LevonasokButton_Click));
            Felirat(this.KoltseghelyLabel, "KoltseghelyLabel", "Költséghely:", 546, 10, 90, System.Drawing.ContentAlignment.MiddleLeft, this.adatokTabPage);
            Lista(this.kltsHelyListaControl, "kltsHelyListaControl", 640, 7, 230, this.adatokTabPage);
            Gomb(this.FelosztasButton, "FelosztasButton", "Felosztás", 880, 6, 95, 25, this.adatokTabPage, new System.EventHandler(this.FelosztasButton_Click));
            this.FelosztasButton.Enabled = false;
            Felirat(this.berElolegLevonasJogcimLabel, "berElolegLevonasJogcimLabel", "Levonás jogcíme:", 546, 39, 130, System.Drawing.ContentAlignment.MiddleLeft, this.adatokTabPage);
            Lista(this.berElolegLevonasJogcimListaControl, "berElolegLevonasJogcimListaControl", 680, 36, 295, this.adatokTabPage);
            this.berElolegLevonasJogcimLabel.Visible = this.berElolegLevonasJogcimListaControl.Visible = false;
            Csoport(this.MaganszamelyGroupBox, "MaganszamelyGroupBox", "Munkavállalót terhelő adó, járulékok, kedvezmények", 546, 64, 436, 185, this.adatokTabPage);
            this.MaganszamelyGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Felirat(this.szjaLabelStatikus, "szjaLabelStatikus", "SZJA:", 8, 22, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.szjaLabel, "szjaLabel", "", 166, 22, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.csalKedvLabelStatikus, "csalKedvLabelStatikus", "Családi kedvezmény:", 8, 44, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.csalKedvLabel, "csalKedvLabel", "", 166, 44, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.csalJarKedvLabelStatikus, "csalJarKedvLabelStatikus", "Családi járulékkedv.:", 8, 66, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.csalJarKedvLabel, "csalJarKedvLabel", "", 166, 66, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.hazasKedvLabelStatikus, "hazasKedvLabelStatikus", "Első házasok kedvezménye:", 8, 88, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.hazasKedvLabel, "hazasKedvLabel", "", 166, 88, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.fogyKedvLabelStatikus, "fogyKedvLabelStatikus", "Személyi kedvezmény:", 8, 110, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.fogyKedvLabel, "fogyKedvLabel", "", 166, 110, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.adomentesLabelStatikus, "adomentesLabelStatikus", "Adómentes:", 8, 132, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.adomentesLabel, "adomentesLabel", "", 166, 132, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.ekhoLabelOsszStatikus, "ekhoLabelOsszStatikus", "EKHO:", 8, 154, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.ekhoLabelOssz, "ekhoLabelOssz", "", 166, 154, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.TbJarLabelStatikus, "TbJarLabelStatikus", "TB járulék:", 222, 22, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.TbJarLabel, "TbJarLabel", "", 380, 22, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.nyugdJarLabelStatikus, "nyugdJarLabelStatikus", "Nyugdíjjárulék:", 222, 44, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.nyugdJarLabel, "nyugdJarLabel", "", 380, 44, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.termEBjarLabelStatikus, "termEBjarLabelStatikus", "Termbeni eb. járulék:", 222, 66, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.termEBjarLabel, "termEBjarLabel", "", 380, 66, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.penzEBjarLabelStatikus, "penzEBjarLabelStatikus", "Pénzbeli eb. járulék:", 222, 88, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.penzEBjarLabel, "penzEBjarLabel", "", 380, 88, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.munkPiaciJarLabelStatikus, "munkPiaciJarLabelStatikus", "Munkaerőpiaci járulék:", 222, 110, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.munkPiaciJarLabel, "munkPiaciJarLabel", "", 380, 110, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Felirat(this.SzochjMaganszemelyOsszegLabelStatikus, "SzochjMaganszemelyOsszegLabelStatikus", "Szocho (magánszemély):", 222, 132, 158, System.Drawing.ContentAlignment.MiddleLeft, this.MaganszamelyGroupBox);
            Felirat(this.SzochjMaganszemelyOsszegLabel, "SzochjMaganszemelyOsszegLabel", "", 380, 132, 52, System.Drawing.ContentAlignment.MiddleRight, this.MaganszamelyGroupBox);
            Csoport(this.munkaltatoGroupBox, "munkaltatoGroupBox", "Munkáltatót terhelő", 546, 290, 436, 118, this.adatokTabPage);
            this.munkaltatoGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Felirat(this.szochoKIVAAdoLabelStatikus, "szochoKIVAAdoLabelStatikus", "Szocho/kedvezmény:", 8, 22, 158, System.Drawing.ContentAlignment.MiddleLeft, this.munkaltatoGroupBox);
            Felirat(this.szochoKIVAAdoLabel, "szochoKIVAAdoLabel", "", 166, 22, 52, System.Drawing.ContentAlignment.MiddleRight, this.munkaltatoGroupBox);
            Felirat(this.SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus, "SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus", "Szocho (bk. jutt.):", 8, 44, 158, System.Drawing.ContentAlignment.MiddleLeft, this.munkaltatoGroupBox);
            Felirat(this.SzochjKIVAMunkaltatoBerenkivuliOsszegLabel, "SzochjKIVAMunkaltatoBerenkivuliOsszegLabel", "", 166, 44, 52, System.Drawing.ContentAlignment.MiddleRight, this.munkaltatoGroupBox);
            Felirat(this.SzochjKIVANEMBerenkivuliOsszegStatikus, "SzochjKIVANEMBerenkivuliOsszegStatikus", "Szocho (egyes m. jutt.):", 8, 66, 158, System.Drawing.ContentAlignment.MiddleLeft, this.munkaltatoGroupBox);
            Felirat(this.SzochjKIVANEMBerenkivuliOsszeg, "SzochjKIVANEMBerenkivuliOsszeg", "", 166, 66, 52, System.Drawing.ContentAlignment.MiddleRight, this.munkaltatoGroupBox);
            Felirat(this.szjaCegLabelStatikus, "szjaCegLabelStatikus", "SZJA (munkáltató):", 8, 88, 158, System.Drawing.ContentAlignment.MiddleLeft, this.munkaltatoGroupBox);
            Felirat(this.szjaCegLabel, "szjaCegLabel", "", 166, 88, 52, System.Drawing.ContentAlignment.MiddleRight, this.munkaltatoGroupBox);
            Felirat(this.ekhoCegesLabelStatikus, "ekhoCegesLabelStatikus", "EKHO (munkáltató):", 222, 22, 158, System.Drawing.ContentAlignment.MiddleLeft, this.munkaltatoGroupBox);
            Felirat(this.ekhoCegesLabel, "ekhoCegesLabel", "", 380, 22, 52, System.Drawing.ContentAlignment.MiddleRight, this.munkaltatoGroupBox);
            Felirat(this.CegetTerheloTbJarLabelStatikus, "CegetTerheloTbJarLabelStatikus", "Céget terhelő TB jár.:", 222, 44, 158, System.Drawing.ContentAlignment.MiddleLeft, this.munkaltatoGroupBox);
            Felirat(this.CegetTerheloTbJarLabel, "CegetTerheloTbJarLabel", "", 380, 44, 52, System.Drawing.ContentAlignment.MiddleRight, this.munkaltatoGroupBox);
            Felirat(this.EUSzolgJarulekLabelStatikus, "EUSzolgJarulekLabelStatikus", "EU szolg. járulék:", 222, 66, 158, System.Drawing.ContentAlignment.MiddleLeft, this.munkaltatoGroupBox);
            Felirat(this.EUSzolgJarulekLabel, "EUSzolgJarulekLabel", "", 380, 66, 52, System.Drawing.ContentAlignment.MiddleRight, this.munkaltatoGroupBox);
            Felirat(this.AdokotelesOsszegLabel, "AdokotelesOsszegLabel", "Külföldi munka adóköteles:", 546, 417, 210, System.Drawing.ContentAlignment.MiddleLeft, this.adatokTabPage);
            Szammezo(this.AdokotelesOsszegCalcBox, "AdokotelesOsszegCalcBox", 760, 414, 110, false, true, true, 0, this.adatokTabPage);
            Felirat(this.KulfoldonDolgozikJarulekAlapLabel, "KulfoldonDolgozikJarulekAlapLabel", "Külföldi munka járulékalap:", 546, 444, 210, System.Drawing.ContentAlignment.MiddleLeft, this.adatokTabPage);
            Szammezo(this.KulfoldonDolgozikJarulekAlapCalcBox, "KulfoldonDolgozikJarulekAlapCalcBox", 760, 441, 110, true, false, true, 0, this.adatokTabPage);
            Felirat(this.AdomentesOsszegLabel, "AdomentesOsszegLabel", "Adómentes összeg:", 546, 471, 210, System.Drawing.ContentAlignment.MiddleLeft, this.adatokTabPage);
            Szammezo(this.AdomentesOsszegCalcBox, "AdomentesOsszegCalcBox", 760, 468, 110, true, false, true, 0, this.adatokTabPage);
            Felirat(this.SzakkepzesiSzerzodesMtSzerintBereLabel, "SzakkepzesiSzerzodesMtSzerintBereLabel", "Szakképzési szerz. Mt. szerinti bére:", 546, 498, 210, System.Drawing.ContentAlignment.MiddleLeft, this.adatokTabPage);
            Szammezo(this.SzakkepzesiSzerzodesMtSzerintBereCalcBox, "SzakkepzesiSzerzodesMtSzerintBereCalcBox", 760, 495, 110, true, false, true, 0, this.adatokTabPage);
            this.SzakkepzesiSzerzodesMtSzerintBereLabel.Visible = this.SzakkepzesiSzerzodesMtSzerintBereCalcBox.Visible = false;
            // 
            // alul: kifizetendő, Számol, Mentés, Mégse
            // 
            this.kifizetendoLabelStatikus.AutoSize = true;
            this.kifizetendoLabelStatikus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.kifizetendoLabelStatikus.Location = new System.Drawing.Point(12, 627);
            this.kifizetendoLabelStatikus.Name = "kifizetendoLabelStatikus";
            this.kifizetendoLabelStatikus.Text = "Kifizetendő:";
            this.kifizetendoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.kifizetendoTextBox.Location = new System.Drawing.Point(110, 624);
            this.kifizetendoTextBox.Name = "kifizetendoTextBox";
            this.kifizetendoTextBox.ReadOnly = true;
            this.kifizetendoTextBox.Size = new System.Drawing.Size(130, 23);
            this.kifizetendoTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            Gomb(this.SzamolButton, "SzamolButton", "Számol", 560, 621, 110, 30, this, new System.EventHandler(this.SzamolButton_Click));
            Gomb(this.MentesButton, "MentesButton", "Mentés", 770, 621, 110, 30, this, new System.EventHandler(this.MentesButton_Click));
            Gomb(this.MegseButton, "MegseButton", "Mégse", 885, 621, 110, 30, this, new System.EventHandler(this.MegseButton_Click));
            this.MentesButton.Enabled = false;
            this.MegseButton.Enabled = false;
            // 
            // SzamfejtesAlkalmazottForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1003, 663);
            this.Controls.Add(this.labelFH90);
            this.Controls.Add(this.nevLabel);
            this.Controls.Add(this.adoLabel);
            this.Controls.Add(this.fogjelLabel);
            this.Controls.Add(this.fogmodLabel);
            this.Controls.Add(this.idoszakLabel);
            this.Controls.Add(this.ModositottPicture);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.kifizetendoLabelStatikus);
            this.Controls.Add(this.kifizetendoTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SzamfejtesAlkalmazottForm";
            this.Text = "Számfejtés";
            this.BillentyukezelesOsFormon = true;
            this.CtrlEnterGomb = this.MentesButton;
            this.EscGomb = this.MegseButton;
            this.Load += new System.EventHandler(this.SzamfejtesAlkalmazottForm_Load);
            this.MegjelentEvent += new Ber.OsForm.MegjelentEventHandler(this.SzamfejtesAlkalmazottForm_MegjelentEvent);
            this.tabControl.ResumeLayout(false);
            this.adatokTabPage.ResumeLayout(false);
            this.adatokTabPage.PerformLayout();
            this.MaganszamelyGroupBox.ResumeLayout(false);
            this.munkaltatoGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModositottPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // jobbra igazított (vagy balra igazított) felirat a szülőn
        private static void Felirat(System.Windows.Forms.Label felirat, string nev, string szoveg, int x, int y, int szelesseg,
            System.Drawing.ContentAlignment igazitas, System.Windows.Forms.Control szulo)
        {
            felirat.Name = nev;
            felirat.Text = szoveg;
            felirat.AutoSize = false;
            felirat.BackColor = System.Drawing.Color.Transparent;
            felirat.TextAlign = igazitas;
            felirat.Location = new System.Drawing.Point(x, y);
            felirat.Size = new System.Drawing.Size(szelesseg, 18);
            szulo.Controls.Add(felirat);
        }

        // számmező: kézi felülírással (keziMod) vagy csak olvasható (szamitott); Ft-ban vagy mértékegység nélkül
        private static void Szammezo(Ber.CalcBox mezo, string nev, int x, int y, int szelesseg, bool keziMod, bool szamitott, bool forint, int tizedes,
            System.Windows.Forms.Control szulo)
        {
            mezo.Name = nev;
            mezo.Location = new System.Drawing.Point(x, y);
            mezo.Size = new System.Drawing.Size(szelesseg, 23);
            mezo.VanFormazas = true;
            mezo.MaxTizedesJegy = tizedes;
            mezo.KeziModEngedelyezett = keziMod;
            mezo.LehetUres = keziMod;
            mezo.Szamologep = !szamitott;
            mezo.MindigEgeszetKijeloli = true;
            mezo.EgysegLathato = forint;
            mezo.ReadOnly = szamitott;
            mezo.TabStop = !szamitott;
            szulo.Controls.Add(mezo);
        }

        // csak olvasható kijelző mező (összegek, napok)
        private static void Kijelzo(System.Windows.Forms.TextBox mezo, string nev, int x, int y, int szelesseg, System.Windows.Forms.Control szulo)
        {
            mezo.Name = nev;
            mezo.Location = new System.Drawing.Point(x, y);
            mezo.Size = new System.Drawing.Size(szelesseg, 23);
            mezo.ReadOnly = true;
            mezo.TabStop = false;
            mezo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            szulo.Controls.Add(mezo);
        }

        private static void Gomb(System.Windows.Forms.Button gomb, string nev, string szoveg, int x, int y, int szelesseg, int magassag,
            System.Windows.Forms.Control szulo, System.EventHandler kattintas)
        {
            gomb.Name = nev;
            gomb.Text = szoveg;
            gomb.Location = new System.Drawing.Point(x, y);
            gomb.Size = new System.Drawing.Size(szelesseg, magassag);
            gomb.UseVisualStyleBackColor = true;
            gomb.Click += kattintas;
            szulo.Controls.Add(gomb);
        }

        private static void Lista(Ber.ListaUserControl lista, string nev, int x, int y, int szelesseg, System.Windows.Forms.Control szulo)
        {
            lista.Name = nev;
            lista.Location = new System.Drawing.Point(x, y);
            lista.Size = new System.Drawing.Size(szelesseg, 25);
            szulo.Controls.Add(lista);
        }

        private static void Csoport(System.Windows.Forms.GroupBox csoport, string nev, string szoveg, int x, int y, int szelesseg, int magassag, System.Windows.Forms.Control szulo)
        {
            csoport.Name = nev;
            csoport.Text = szoveg;
            csoport.Location = new System.Drawing.Point(x, y);
            csoport.Size = new System.Drawing.Size(szelesseg, magassag);
            szulo.Controls.Add(csoport);
        }
    }
}

namespace Ber {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class SzemelyTorzsForm : Ber.OsForm
	{

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SzemelyTorzsForm));
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.button27 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label110 = new System.Windows.Forms.Label();
			this.label109 = new System.Windows.Forms.Label();
			this.label108 = new System.Windows.Forms.Label();
			this.labelFH56 = new System.Windows.Forms.Label();
			this.elozoNyPenztDataGridView = new Ber.GridViewControl();
			this.jogviszonyPage = new System.Windows.Forms.TabPage();
			this.EgyszFoglNapokEvLabel = new System.Windows.Forms.Label();
			this.EgyszFoglNapokHoLabel = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.jogViszDataGridView = new global::Ber.CustomControls.JogviszonyGrid(this.components);
			this.JogviszonyTorlesButton = new System.Windows.Forms.Button();
			this.JogviszonyModositasButton = new System.Windows.Forms.Button();
			this.FelvitelJogviszonyButton = new System.Windows.Forms.Button();
			this.csatolPage = new System.Windows.Forms.TabPage();
			this.CsatUjButton = new System.Windows.Forms.Button();
			this.CsatTorlesButton = new System.Windows.Forms.Button();
			this.label25 = new System.Windows.Forms.Label();
			this.csatolmanyokPageNextButton = new System.Windows.Forms.Button();
			this.CsatMegnyitButton = new System.Windows.Forms.Button();
			this.CsatolmanyokDataGridView = new Ber.GridViewControl();
			this.FILENEV = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BROWSEGOMB = new System.Windows.Forms.DataGridViewButtonColumn();
			this.MEGJEGYZES = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label116 = new System.Windows.Forms.Label();
			this.emlekezPage = new System.Windows.Forms.TabPage();
			this.EmlekSzovegGroupBox = new Ber.GroupBoxControl();
			this.emlekDatumTextBox = new System.Windows.Forms.MaskedTextBox();
			this.label89 = new System.Windows.Forms.Label();
			this.EmlekElvetButton = new System.Windows.Forms.Button();
			this.EmlekElmentButton = new System.Windows.Forms.Button();
			this.label99 = new System.Windows.Forms.Label();
			this.emlekSzovTextBox = new System.Windows.Forms.RichTextBox();
			this.label90 = new System.Windows.Forms.Label();
			this.groupBox7 = new Ber.GroupBoxControl();
			this.emlekListaPageNextButton = new System.Windows.Forms.Button();
			this.emlekztDataGridView = new Ber.GridViewControl();
			this.EmlekTorlesButton = new System.Windows.Forms.Button();
			this.EmlekModositButton = new System.Windows.Forms.Button();
			this.EmlekUjButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.MegseButton = new System.Windows.Forms.Button();
			this.ElozoButton = new System.Windows.Forms.Button();
			this.KovetkezoMentesButton = new System.Windows.Forms.Button();
			this.gyerekPage = new System.Windows.Forms.TabPage();
			this.HazastarsGroupBoxControl = new Ber.GroupBoxControl();
			this.tabForwardTextBox2 = new Ber.TabForwardTextBox();
			this.haztValtDatumTextBox = new System.Windows.Forms.MaskedTextBox();
			this.haztValtDatumLabel = new System.Windows.Forms.Label();
			this.haztTipusLista = new Ber.ListaUserControl();
			this.label23 = new System.Windows.Forms.Label();
			this.haztAdoTextBox = new System.Windows.Forms.MaskedTextBox();
			this.haztVezNevLabel = new System.Windows.Forms.Label();
			this.haztVezNevTextBox = new System.Windows.Forms.TextBox();
			this.haztKerNevLabel = new System.Windows.Forms.Label();
			this.haztKerNevTextBox = new System.Windows.Forms.TextBox();
			this.haztAdoLabel = new System.Windows.Forms.Label();
			this.EltartottgroupBox = new Ber.GroupBoxControl();
			this.FogyatekkalEloChBox = new Ber.ChooseBox();
			this.label54 = new System.Windows.Forms.Label();
			this.Anyak4ChBox = new Ber.ChooseBox();
			this.label52 = new System.Windows.Forms.Label();
			this.jogcimLista = new Ber.ListaUserControl();
			this.label27 = new System.Windows.Forms.Label();
			this.eKodListaControl = new Ber.ListaUserControl();
			this.label5 = new System.Windows.Forms.Label();
			this.labelGH114 = new System.Windows.Forms.Label();
			this.eAdoTextBox = new System.Windows.Forms.MaskedTextBox();
			this.EltartottOKButton = new System.Windows.Forms.Button();
			this.eKoztJellListaControl = new Ber.ListaUserControl();
			this.EltartottElvetButton = new System.Windows.Forms.Button();
			this.eIrszamTextBox = new System.Windows.Forms.MaskedTextBox();
			this.eTajTextBox = new System.Windows.Forms.MaskedTextBox();
			this.label80 = new System.Windows.Forms.Label();
			this.eEpuletTextBox = new System.Windows.Forms.TextBox();
			this.eLepcsoTextBox = new System.Windows.Forms.TextBox();
			this.eAjtoTextBox = new System.Windows.Forms.MaskedTextBox();
			this.eSzulHelyTextBox = new System.Windows.Forms.TextBox();
			this.label75 = new System.Windows.Forms.Label();
			this.eEmeletTextBox = new System.Windows.Forms.TextBox();
			this.label78 = new System.Windows.Forms.Label();
			this.label69 = new System.Windows.Forms.Label();
			this.eKozterulTextBox = new System.Windows.Forms.TextBox();
			this.label79 = new System.Windows.Forms.Label();
			this.label87 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.gyerVezNevTextBox = new System.Windows.Forms.TextBox();
			this.label84 = new System.Windows.Forms.Label();
			this.eHSzTextBox = new System.Windows.Forms.TextBox();
			this.label107 = new System.Windows.Forms.Label();
			this.eSzulIdoTextBox = new System.Windows.Forms.MaskedTextBox();
			this.label77 = new System.Windows.Forms.Label();
			this.gyerKerNevTextBox = new System.Windows.Forms.TextBox();
			this.eHelysegTextBox = new System.Windows.Forms.TextBox();
			this.label83 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.aUto2TextBox = new System.Windows.Forms.TextBox();
			this.label74 = new System.Windows.Forms.Label();
			this.label86 = new System.Windows.Forms.Label();
			this.aCsNevTextBox = new System.Windows.Forms.TextBox();
			this.label82 = new System.Windows.Forms.Label();
			this.aUto1TextBox = new System.Windows.Forms.TextBox();
			this.label81 = new System.Windows.Forms.Label();
			this.label88 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.groupBox3 = new Ber.GroupBoxControl();
			this.eltartottListaPageNextButton = new System.Windows.Forms.Button();
			this.EltartottTorolButton = new System.Windows.Forms.Button();
			this.EltartottModositButton = new System.Windows.Forms.Button();
			this.eltartottDataGridView = new Ber.GridViewControl();
			this.EltartottUjButton = new System.Windows.Forms.Button();
			this.nyugdijPage = new System.Windows.Forms.TabPage();
			this.VegzettsegGroupBoxControl = new Ber.GroupBoxControl();
			this.OMAzonositoTextBox = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.DiakIgSzamaTextBox = new System.Windows.Forms.TextBox();
			this.DiakIgSzamaLabel = new System.Windows.Forms.Label();
			this.tabForwardTextBox3 = new Ber.TabForwardTextBox();
			this.VegzettsegUjButton = new System.Windows.Forms.Button();
			this.hallgatoeTextBox = new Ber.ChooseBox();
			this.label53 = new System.Windows.Forms.Label();
			this.iskVegzListaControl = new Ber.ListaUserControl();
			this.label65 = new System.Windows.Forms.Label();
			this.VegzettsegTorlesButton = new System.Windows.Forms.Button();
			this.VegzettsegGridView = new Ber.GridViewControl();
			this.VEGMEGNEVEZES = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.VEGINTEZMENY = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.VEGOKIRATSZAM = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nyugdijPageNextButton = new System.Windows.Forms.Button();
			this.tabForwardTextBox1 = new Ber.TabForwardTextBox();
			this.nyugSzunVegTextBox = new System.Windows.Forms.MaskedTextBox();
			this.nyugSzunKezdTextBox = new System.Windows.Forms.MaskedTextBox();
			this.nySzunTextBox = new Ber.ChooseBox();
			this.nyKezdTextBox = new System.Windows.Forms.MaskedTextBox();
			this.nyVegTextBox = new System.Windows.Forms.MaskedTextBox();
			this.nyKodListaControl = new Ber.ListaUserControl();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.NyugSzunVegLabel = new System.Windows.Forms.Label();
			this.NyugSzunKezdLabel = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.nyTszamTextBox = new System.Windows.Forms.MaskedTextBox();
			this.szemelyAdatokPage = new System.Windows.Forms.TabPage();
			this.bankNevTextBox = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.szemelyiAdatokPageNextButton = new System.Windows.Forms.Button();
			this.EKHOGroupBox = new Ber.GroupBoxControl();
			this.egyebEGTLabel = new System.Windows.Forms.Label();
			this.egyebEGTTextBox = new Ber.ChooseBox();
			this.ekhoMaxLista = new Ber.ListaUserControl();
			this.label4 = new System.Windows.Forms.Label();
			this.HozottEKHOCalcBox = new Ber.CalcBox();
			this.HozottEKHOLabel = new System.Windows.Forms.Label();
			this.label117 = new System.Windows.Forms.Label();
			this.nevValtDatumMTextBox = new System.Windows.Forms.MaskedTextBox();
			this.telefonTextBox = new System.Windows.Forms.TextBox();
			this.tajTextBox = new System.Windows.Forms.MaskedTextBox();
			this.adoTextBox = new System.Windows.Forms.MaskedTextBox();
			this.vNevTextBox = new System.Windows.Forms.TextBox();
			this.emailTextBox = new System.Windows.Forms.TextBox();
			this.kNevTextBox = new System.Windows.Forms.TextBox();
			this.aVnevTextBox = new System.Windows.Forms.TextBox();
			this.aKnevTextBox = new System.Windows.Forms.TextBox();
			this.szulHelyTextBox = new System.Windows.Forms.TextBox();
			this.eVnevTextBox = new System.Windows.Forms.TextBox();
			this.szVezNevTextBox = new System.Windows.Forms.TextBox();
			this.eKnevTextBox = new System.Windows.Forms.TextBox();
			this.szKerNevTextBox = new System.Windows.Forms.TextBox();
			this.szamalaszamTextBox = new System.Windows.Forms.MaskedTextBox();
			this.SzamalaszamLabel = new System.Windows.Forms.Label();
			this.EmailLabel = new System.Windows.Forms.Label();
			this.TelefonLabel = new System.Windows.Forms.Label();
			this.allamPolgListaControl = new Ber.ListaUserControl();
			this.eTitulusListaControl = new Ber.ListaUserControl();
			this.titulusListaControl = new Ber.ListaUserControl();
			this.nemeListControl = new Ber.ListaUserControl();
			this.label29 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label64 = new System.Windows.Forms.Label();
			this.label114 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.szulDatumTextBox = new System.Windows.Forms.MaskedTextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label96 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label95 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new Ber.GroupBoxControl();
			this.vaneLevCimTextBox = new Ber.ChooseBox();
			this.label18 = new System.Windows.Forms.Label();
			this.lCimEpuletTextBox = new System.Windows.Forms.TextBox();
			this.cimEpuletTextBox = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.cimIrszamTextBox = new System.Windows.Forms.MaskedTextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cimLepcsohazTextBox = new System.Windows.Forms.TextBox();
			this.lKoztJellListaControl = new Ber.ListaUserControl();
			this.lCimHszTextBox = new System.Windows.Forms.TextBox();
			this.lCimLepcsohazTextBox = new System.Windows.Forms.TextBox();
			this.lCimKoztTextBox = new System.Windows.Forms.TextBox();
			this.cimHszTextBox = new System.Windows.Forms.TextBox();
			this.lCimIrszamTextBox = new System.Windows.Forms.MaskedTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.cimEmeletTextBox = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.koztJellListaControl = new Ber.ListaUserControl();
			this.lCimEmeletTextBox = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.cimKoztTextBox = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.cimHelysegTextBox = new System.Windows.Forms.TextBox();
			this.label43 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.lCimAjtoTextBox = new System.Windows.Forms.MaskedTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.cimAjtoTextBox = new System.Windows.Forms.MaskedTextBox();
			this.lCimHelysegTextBox = new System.Windows.Forms.TextBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.errorProviderSzulDatum = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elozoNyPenztDataGridView)).BeginInit();
			this.jogviszonyPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.jogViszDataGridView)).BeginInit();
			this.csatolPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CsatolmanyokDataGridView)).BeginInit();
			this.emlekezPage.SuspendLayout();
			this.EmlekSzovegGroupBox.SuspendLayout();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.emlekztDataGridView)).BeginInit();
			this.gyerekPage.SuspendLayout();
			this.HazastarsGroupBoxControl.SuspendLayout();
			this.EltartottgroupBox.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eltartottDataGridView)).BeginInit();
			this.nyugdijPage.SuspendLayout();
			this.VegzettsegGroupBoxControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.VegzettsegGridView)).BeginInit();
			this.szemelyAdatokPage.SuspendLayout();
			this.EKHOGroupBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderSzulDatum)).BeginInit();
			this.SuspendLayout();
			// 
			// openFileDialog
			// 
			this.openFileDialog.Title = "Állomány kiválasztása...";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(156, 24);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(100, 20);
			this.textBox2.TabIndex = 0;
			this.textBox2.Visible = false;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.BackColor = System.Drawing.Color.Transparent;
			this.label33.Location = new System.Drawing.Point(574, 119);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(259, 16);
			this.label33.TabIndex = 14;
			this.label33.Visible = false;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.BackColor = System.Drawing.Color.Transparent;
			this.label31.Location = new System.Drawing.Point(774, 88);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(59, 16);
			this.label31.TabIndex = 10;
			this.label31.Visible = false;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.BackColor = System.Drawing.Color.Transparent;
			this.label34.Location = new System.Drawing.Point(226, 58);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(152, 16);
			this.label34.TabIndex = 5;
			// 
			// label72
			// 
			this.label72.AutoSize = true;
			this.label72.BackColor = System.Drawing.Color.Transparent;
			this.label72.Location = new System.Drawing.Point(166, 88);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(56, 16);
			this.label72.TabIndex = 9;
			this.label72.Visible = false;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.Location = new System.Drawing.Point(10, 119);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(147, 16);
			this.label28.TabIndex = 12;
			this.label28.Visible = false;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.BackColor = System.Drawing.Color.Transparent;
			this.label32.Location = new System.Drawing.Point(10, 88);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(64, 16);
			this.label32.TabIndex = 7;
			this.label32.Visible = false;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.BackColor = System.Drawing.Color.Transparent;
			this.label35.Location = new System.Drawing.Point(10, 58);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(133, 16);
			this.label35.TabIndex = 3;
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.BackColor = System.Drawing.Color.Transparent;
			this.label50.Location = new System.Drawing.Point(10, 27);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(140, 16);
			this.label50.TabIndex = 1;
			// 
			// button27
			// 
			this.button27.BackColor = System.Drawing.Color.Transparent;
			this.button27.Location = new System.Drawing.Point(852, 22);
			this.button27.Name = "button27";
			this.button27.Size = new System.Drawing.Size(85, 27);
			this.button27.TabIndex = 3;
			this.button27.TabStop = false;
			this.button27.Text = "&Részletek";
			this.button27.UseVisualStyleBackColor = false;
			this.button27.Visible = false;
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.Red;
			this.button3.Location = new System.Drawing.Point(852, 22);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(85, 27);
			this.button3.TabIndex = 1;
			this.button3.TabStop = false;
			this.button3.Text = "&Új";
			this.button3.UseVisualStyleBackColor = false;
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.Transparent;
			this.button4.Location = new System.Drawing.Point(852, 88);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(85, 27);
			this.button4.TabIndex = 3;
			this.button4.TabStop = false;
			this.button4.Text = "&Törlés";
			this.button4.UseVisualStyleBackColor = false;
			// 
			// button5
			// 
			this.button5.BackColor = System.Drawing.Color.Transparent;
			this.button5.Location = new System.Drawing.Point(852, 55);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(85, 27);
			this.button5.TabIndex = 2;
			this.button5.TabStop = false;
			this.button5.Text = "&Módosítás";
			this.button5.UseVisualStyleBackColor = false;
			// 
			// label110
			// 
			this.label110.AutoSize = true;
			this.label110.BackColor = System.Drawing.Color.Transparent;
			this.label110.Location = new System.Drawing.Point(941, 60);
			this.label110.Name = "label110";
			this.label110.Size = new System.Drawing.Size(31, 16);
			this.label110.TabIndex = 29;
			// 
			// label109
			// 
			this.label109.AutoSize = true;
			this.label109.BackColor = System.Drawing.Color.Transparent;
			this.label109.Location = new System.Drawing.Point(941, 93);
			this.label109.Name = "label109";
			this.label109.Size = new System.Drawing.Size(29, 16);
			this.label109.TabIndex = 30;
			// 
			// label108
			// 
			this.label108.AutoSize = true;
			this.label108.BackColor = System.Drawing.Color.Transparent;
			this.label108.Location = new System.Drawing.Point(941, 27);
			this.label108.Name = "label108";
			this.label108.Size = new System.Drawing.Size(29, 16);
			this.label108.TabIndex = 31;
			// 
			// labelFH56
			// 
			this.labelFH56.BackColor = System.Drawing.Color.Transparent;
			this.labelFH56.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFH56.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelFH56.Location = new System.Drawing.Point(0, 0);
			this.labelFH56.Name = "labelFH56";
			this.labelFH56.Size = new System.Drawing.Size(1003, 35);
			this.labelFH56.TabIndex = 0;
			this.labelFH56.Text = "Személytörzs";
			this.labelFH56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// elozoNyPenztDataGridView
			// 
			this.elozoNyPenztDataGridView.AllowUserToAddRows = false;
			this.elozoNyPenztDataGridView.AllowUserToDeleteRows = false;
			this.elozoNyPenztDataGridView.AtugorjaNemolvashatoCellakat = false;
			this.elozoNyPenztDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.elozoNyPenztDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.elozoNyPenztDataGridView.CheckBoxbolKiugrik = true;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.elozoNyPenztDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.elozoNyPenztDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.elozoNyPenztDataGridView.ComboBoxLenyilik = false;
			this.elozoNyPenztDataGridView.CsakSzamTipusuMezok = false;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.elozoNyPenztDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.elozoNyPenztDataGridView.DuplaKattGomb = null;
			this.elozoNyPenztDataGridView.DynamicBackGround = true;
			this.elozoNyPenztDataGridView.errorProvider = null;
			this.elozoNyPenztDataGridView.KeresesEngedelyezett = true;
			this.elozoNyPenztDataGridView.Location = new System.Drawing.Point(6, 20);
			this.elozoNyPenztDataGridView.MultiSelect = false;
			this.elozoNyPenztDataGridView.Name = "elozoNyPenztDataGridView";
			this.elozoNyPenztDataGridView.NemKellCombotNyitniLegkozelebb = false;
			this.elozoNyPenztDataGridView.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.elozoNyPenztDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.elozoNyPenztDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.elozoNyPenztDataGridView.Size = new System.Drawing.Size(840, 178);
			this.elozoNyPenztDataGridView.TabIndex = 32;
			this.elozoNyPenztDataGridView.UresCellabolEnterreKovetkezoCella = false;
			// 
			// jogviszonyPage
			// 
			this.jogviszonyPage.Controls.Add(this.EgyszFoglNapokEvLabel);
			this.jogviszonyPage.Controls.Add(this.EgyszFoglNapokHoLabel);
			this.jogviszonyPage.Controls.Add(this.label51);
			this.jogviszonyPage.Controls.Add(this.label38);
			this.jogviszonyPage.Controls.Add(this.jogViszDataGridView);
			this.jogviszonyPage.Controls.Add(this.JogviszonyTorlesButton);
			this.jogviszonyPage.Controls.Add(this.JogviszonyModositasButton);
			this.jogviszonyPage.Controls.Add(this.FelvitelJogviszonyButton);
			this.jogviszonyPage.Location = new System.Drawing.Point(4, 25);
			this.jogviszonyPage.Name = "jogviszonyPage";
			this.jogviszonyPage.Padding = new System.Windows.Forms.Padding(3);
			this.jogviszonyPage.Size = new System.Drawing.Size(995, 554);
			this.jogviszonyPage.TabIndex = 7;
			this.jogviszonyPage.Text = "Jogviszony";
			this.jogviszonyPage.UseVisualStyleBackColor = true;
			// 
			// EgyszFoglNapokEvLabel
			// 
			this.EgyszFoglNapokEvLabel.Location = new System.Drawing.Point(369, 524);
			this.EgyszFoglNapokEvLabel.Name = "EgyszFoglNapokEvLabel";
			this.EgyszFoglNapokEvLabel.Size = new System.Drawing.Size(73, 16);
			this.EgyszFoglNapokEvLabel.TabIndex = 12;
			this.EgyszFoglNapokEvLabel.Text = "0 nap";
			this.EgyszFoglNapokEvLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// EgyszFoglNapokHoLabel
			// 
			this.EgyszFoglNapokHoLabel.Location = new System.Drawing.Point(369, 506);
			this.EgyszFoglNapokHoLabel.Name = "EgyszFoglNapokHoLabel";
			this.EgyszFoglNapokHoLabel.Size = new System.Drawing.Size(73, 18);
			this.EgyszFoglNapokHoLabel.TabIndex = 11;
			this.EgyszFoglNapokHoLabel.Text = "0 nap";
			this.EgyszFoglNapokHoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(301, 524);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(57, 16);
			this.label51.TabIndex = 10;
			this.label51.Text = "- éves:";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(8, 506);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(350, 16);
			this.label38.TabIndex = 9;
			this.label38.Text = "Az egyszerűsített foglalkoztatás napjai:  - tárgyhó:";
			// 
			// jogViszDataGridView
			// 
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			this.jogViszDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
			this.jogViszDataGridView.AtugorjaNemolvashatoCellakat = false;
			this.jogViszDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.jogViszDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.jogViszDataGridView.CheckBoxbolKiugrik = true;
			this.jogViszDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.jogViszDataGridView.ComboBoxLenyilik = false;
			this.jogViszDataGridView.CsakSzamTipusuMezok = false;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.jogViszDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
			this.jogViszDataGridView.DuplaKattGomb = null;
			this.jogViszDataGridView.DynamicBackGround = true;
			this.jogViszDataGridView.errorProvider = null;
			this.jogViszDataGridView.KeresesEngedelyezett = true;
			this.jogViszDataGridView.Kivalasztas = false;
			this.jogViszDataGridView.Location = new System.Drawing.Point(6, 6);
			this.jogViszDataGridView.Megjegyzes = false;
			this.jogViszDataGridView.Name = "jogViszDataGridView";
			this.jogViszDataGridView.NemKellCombotNyitniLegkozelebb = false;
			this.jogViszDataGridView.Size = new System.Drawing.Size(857, 497);
			this.jogViszDataGridView.SzemelyFilter = null;
			this.jogViszDataGridView.TabIndex = 4;
			this.jogViszDataGridView.Tipus = null;
			this.jogViszDataGridView.UresCellabolEnterreKovetkezoCella = false;
			// 
			// JogviszonyTorlesButton
			// 
			this.JogviszonyTorlesButton.Location = new System.Drawing.Point(869, 82);
			this.JogviszonyTorlesButton.Name = "JogviszonyTorlesButton";
			this.JogviszonyTorlesButton.Size = new System.Drawing.Size(114, 27);
			this.JogviszonyTorlesButton.TabIndex = 3;
			this.JogviszonyTorlesButton.TabStop = false;
			this.JogviszonyTorlesButton.Text = "Törlés (T)";
			this.JogviszonyTorlesButton.UseVisualStyleBackColor = true;
			this.JogviszonyTorlesButton.Click += new System.EventHandler(this.JogviszonyTorlesButton_Click);
			// 
			// JogviszonyModositasButton
			// 
			this.JogviszonyModositasButton.Location = new System.Drawing.Point(869, 49);
			this.JogviszonyModositasButton.Name = "JogviszonyModositasButton";
			this.JogviszonyModositasButton.Size = new System.Drawing.Size(114, 27);
			this.JogviszonyModositasButton.TabIndex = 2;
			this.JogviszonyModositasButton.TabStop = false;
			this.JogviszonyModositasButton.Text = "Módosítás (M)";
			this.JogviszonyModositasButton.UseVisualStyleBackColor = true;
			this.JogviszonyModositasButton.Click += new System.EventHandler(this.JogviszonyModositasButton_Click);
			// 
			// FelvitelJogviszonyButton
			// 
			this.FelvitelJogviszonyButton.Location = new System.Drawing.Point(869, 16);
			this.FelvitelJogviszonyButton.Name = "FelvitelJogviszonyButton";
			this.FelvitelJogviszonyButton.Size = new System.Drawing.Size(114, 27);
			this.FelvitelJogviszonyButton.TabIndex = 1;
			this.FelvitelJogviszonyButton.TabStop = false;
			this.FelvitelJogviszonyButton.Text = "Felvitel (F)";
			this.FelvitelJogviszonyButton.UseVisualStyleBackColor = true;
			this.FelvitelJogviszonyButton.Click += new System.EventHandler(this.FelvitelJogviszonyButton_Click);
			// 
			// csatolPage
			// 
			this.csatolPage.Controls.Add(this.CsatUjButton);
			this.csatolPage.Controls.Add(this.CsatTorlesButton);
			this.csatolPage.Controls.Add(this.label25);
			this.csatolPage.Controls.Add(this.csatolmanyokPageNextButton);
			this.csatolPage.Controls.Add(this.CsatMegnyitButton);
			this.csatolPage.Controls.Add(this.CsatolmanyokDataGridView);
			this.csatolPage.Controls.Add(this.label116);
			this.csatolPage.Location = new System.Drawing.Point(4, 25);
			this.csatolPage.Name = "csatolPage";
			this.csatolPage.Padding = new System.Windows.Forms.Padding(3);
			this.csatolPage.Size = new System.Drawing.Size(995, 554);
			this.csatolPage.TabIndex = 6;
			this.csatolPage.Text = "Csatolmányok";
			this.csatolPage.UseVisualStyleBackColor = true;
			// 
			// CsatUjButton
			// 
			this.CsatUjButton.Location = new System.Drawing.Point(11, 506);
			this.CsatUjButton.Name = "CsatUjButton";
			this.CsatUjButton.Size = new System.Drawing.Size(155, 27);
			this.CsatUjButton.TabIndex = 1;
			this.CsatUjButton.Text = "Új (Ctrl-U)";
			this.CsatUjButton.UseVisualStyleBackColor = true;
			this.CsatUjButton.Click += new System.EventHandler(this.CsatUjButton_Click);
			// 
			// CsatTorlesButton
			// 
			this.CsatTorlesButton.Location = new System.Drawing.Point(331, 506);
			this.CsatTorlesButton.Name = "CsatTorlesButton";
			this.CsatTorlesButton.Size = new System.Drawing.Size(155, 27);
			this.CsatTorlesButton.TabIndex = 3;
			this.CsatTorlesButton.TabStop = false;
			this.CsatTorlesButton.Text = "Törlés (Ctrl-T)";
			this.CsatTorlesButton.UseVisualStyleBackColor = true;
			this.CsatTorlesButton.Click += new System.EventHandler(this.CsatTorlesButton_Click);
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::Ber.Properties.Settings.Default, "InfoTextColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.label25.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
			this.label25.ForeColor = global::Ber.Properties.Settings.Default.InfoTextColor;
			this.label25.Location = new System.Drawing.Point(8, 474);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(975, 27);
			this.label25.TabIndex = 61;
			this.label25.Text = "* A program a fájlok elérési útvonalát tárolja, ezért azokat az eredeti helyéről " +
	"ne törölje, ne nevezze át, ne helyezze át máshová!";
			// 
			// csatolmanyokPageNextButton
			// 
			this.csatolmanyokPageNextButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.csatolmanyokPageNextButton.Location = new System.Drawing.Point(952, 527);
			this.csatolmanyokPageNextButton.Name = "csatolmanyokPageNextButton";
			this.csatolmanyokPageNextButton.Size = new System.Drawing.Size(31, 21);
			this.csatolmanyokPageNextButton.TabIndex = 4;
			this.csatolmanyokPageNextButton.Text = ">>";
			this.csatolmanyokPageNextButton.UseVisualStyleBackColor = true;
			this.csatolmanyokPageNextButton.Click += new System.EventHandler(this.KovetkezoButton_Click);
			// 
			// CsatMegnyitButton
			// 
			this.CsatMegnyitButton.Location = new System.Drawing.Point(172, 506);
			this.CsatMegnyitButton.Name = "CsatMegnyitButton";
			this.CsatMegnyitButton.Size = new System.Drawing.Size(155, 27);
			this.CsatMegnyitButton.TabIndex = 2;
			this.CsatMegnyitButton.TabStop = false;
			this.CsatMegnyitButton.Text = "Megnyitás (Ctrl-M)";
			this.CsatMegnyitButton.UseVisualStyleBackColor = true;
			this.CsatMegnyitButton.Click += new System.EventHandler(this.CsatMegnyitButton_Click);
			// 
			// CsatolmanyokDataGridView
			// 
			this.CsatolmanyokDataGridView.AllowUserToAddRows = false;
			this.CsatolmanyokDataGridView.AllowUserToDeleteRows = false;
			this.CsatolmanyokDataGridView.AllowUserToResizeRows = false;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
			this.CsatolmanyokDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
			this.CsatolmanyokDataGridView.AtugorjaNemolvashatoCellakat = false;
			this.CsatolmanyokDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.CsatolmanyokDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.CsatolmanyokDataGridView.CheckBoxbolKiugrik = true;
			this.CsatolmanyokDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.CsatolmanyokDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FILENEV,
            this.BROWSEGOMB,
            this.MEGJEGYZES});
			this.CsatolmanyokDataGridView.ComboBoxLenyilik = false;
			this.CsatolmanyokDataGridView.CsakSzamTipusuMezok = false;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.CsatolmanyokDataGridView.DefaultCellStyle = dataGridViewCellStyle7;
			this.CsatolmanyokDataGridView.DuplaKattGomb = null;
			this.CsatolmanyokDataGridView.DynamicBackGround = true;
			this.CsatolmanyokDataGridView.errorProvider = null;
			this.CsatolmanyokDataGridView.KeresesEngedelyezett = true;
			this.CsatolmanyokDataGridView.Location = new System.Drawing.Point(6, 6);
			this.CsatolmanyokDataGridView.MultiSelect = false;
			this.CsatolmanyokDataGridView.Name = "CsatolmanyokDataGridView";
			this.CsatolmanyokDataGridView.NemKellCombotNyitniLegkozelebb = false;
			this.CsatolmanyokDataGridView.RowHeadersVisible = false;
			this.CsatolmanyokDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.CsatolmanyokDataGridView.Size = new System.Drawing.Size(983, 464);
			this.CsatolmanyokDataGridView.TabIndex = 0;
			this.CsatolmanyokDataGridView.UresCellabolEnterreKovetkezoCella = false;
			this.CsatolmanyokDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CsatolmanyokDataGridView_CellContentClick);
			// 
			// FILENEV
			// 
			this.FILENEV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.FILENEV.FillWeight = 80F;
			this.FILENEV.HeaderText = "Állomány teljes elérési útvonala";
			this.FILENEV.MaxInputLength = 2048;
			this.FILENEV.Name = "FILENEV";
			// 
			// BROWSEGOMB
			// 
			this.BROWSEGOMB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.BROWSEGOMB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BROWSEGOMB.HeaderText = "Tallóz";
			this.BROWSEGOMB.Name = "BROWSEGOMB";
			this.BROWSEGOMB.Text = "...";
			this.BROWSEGOMB.UseColumnTextForButtonValue = true;
			this.BROWSEGOMB.Width = 50;
			// 
			// MEGJEGYZES
			// 
			this.MEGJEGYZES.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.MEGJEGYZES.FillWeight = 30F;
			this.MEGJEGYZES.HeaderText = "Megjegyzés";
			this.MEGJEGYZES.MaxInputLength = 50;
			this.MEGJEGYZES.Name = "MEGJEGYZES";
			this.MEGJEGYZES.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.MEGJEGYZES.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// label116
			// 
			this.label116.AutoSize = true;
			this.label116.Location = new System.Drawing.Point(-105, 536);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(31, 16);
			this.label116.TabIndex = 3;
			this.label116.Text = "asd";
			// 
			// emlekezPage
			// 
			this.emlekezPage.Controls.Add(this.EmlekSzovegGroupBox);
			this.emlekezPage.Controls.Add(this.groupBox7);
			this.emlekezPage.Location = new System.Drawing.Point(4, 25);
			this.emlekezPage.Name = "emlekezPage";
			this.emlekezPage.Padding = new System.Windows.Forms.Padding(3);
			this.emlekezPage.Size = new System.Drawing.Size(995, 554);
			this.emlekezPage.TabIndex = 5;
			this.emlekezPage.Text = "Emlékeztetők";
			this.emlekezPage.UseVisualStyleBackColor = true;
			// 
			// EmlekSzovegGroupBox
			// 
			this.EmlekSzovegGroupBox.BorderColor = System.Drawing.Color.Gray;
			this.EmlekSzovegGroupBox.Controls.Add(this.emlekDatumTextBox);
			this.EmlekSzovegGroupBox.Controls.Add(this.label89);
			this.EmlekSzovegGroupBox.Controls.Add(this.EmlekElvetButton);
			this.EmlekSzovegGroupBox.Controls.Add(this.EmlekElmentButton);
			this.EmlekSzovegGroupBox.Controls.Add(this.label99);
			this.EmlekSzovegGroupBox.Controls.Add(this.emlekSzovTextBox);
			this.EmlekSzovegGroupBox.Controls.Add(this.label90);
			this.EmlekSzovegGroupBox.Enabled = false;
			this.EmlekSzovegGroupBox.GradientEndColor = System.Drawing.SystemColors.Control;
			this.EmlekSzovegGroupBox.GradientStartColor = System.Drawing.Color.White;
			this.EmlekSzovegGroupBox.HeaderBoxFill = false;
			this.EmlekSzovegGroupBox.HeaderColor = System.Drawing.Color.LightCoral;
			this.EmlekSzovegGroupBox.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.EmlekSzovegGroupBox.HeaderMargin = new System.Drawing.Size(0, 0);
			this.EmlekSzovegGroupBox.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.EmlekSzovegGroupBox.HeaderText = "Emlékeztető";
			this.EmlekSzovegGroupBox.Image = null;
			this.EmlekSzovegGroupBox.ImageLocation = new System.Drawing.Point(4, 4);
			this.EmlekSzovegGroupBox.IsInfoBox = false;
			this.EmlekSzovegGroupBox.Location = new System.Drawing.Point(8, 280);
			this.EmlekSzovegGroupBox.MinimumSize = new System.Drawing.Size(104, 2);
			this.EmlekSzovegGroupBox.ModernStyle = true;
			this.EmlekSzovegGroupBox.Name = "EmlekSzovegGroupBox";
			this.EmlekSzovegGroupBox.Size = new System.Drawing.Size(979, 268);
			this.EmlekSzovegGroupBox.TabIndex = 1;
			this.EmlekSzovegGroupBox.Visible = false;
			// 
			// emlekDatumTextBox
			// 
			this.emlekDatumTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.emlekDatumTextBox.Location = new System.Drawing.Point(758, 217);
			this.emlekDatumTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.emlekDatumTextBox.Mask = "0000\\.00\\.00";
			this.emlekDatumTextBox.Name = "emlekDatumTextBox";
			this.emlekDatumTextBox.Size = new System.Drawing.Size(90, 23);
			this.emlekDatumTextBox.TabIndex = 2;
			this.emlekDatumTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.emlekDatumTextBox_Validating);
			// 
			// label89
			// 
			this.label89.AutoSize = true;
			this.label89.BackColor = System.Drawing.Color.Transparent;
			this.label89.Location = new System.Drawing.Point(599, 220);
			this.label89.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(155, 16);
			this.label89.TabIndex = 4;
			this.label89.Text = "Emlékeztetés dátuma:";
			// 
			// EmlekElvetButton
			// 
			this.EmlekElvetButton.BackColor = System.Drawing.Color.Transparent;
			this.EmlekElvetButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.EmlekElvetButton.Location = new System.Drawing.Point(856, 76);
			this.EmlekElvetButton.Margin = new System.Windows.Forms.Padding(4);
			this.EmlekElvetButton.Name = "EmlekElvetButton";
			this.EmlekElvetButton.Size = new System.Drawing.Size(103, 28);
			this.EmlekElvetButton.TabIndex = 4;
			this.EmlekElvetButton.TabStop = false;
			this.EmlekElvetButton.Text = "El&vet(Alt V)";
			this.EmlekElvetButton.UseVisualStyleBackColor = false;
			this.EmlekElvetButton.Click += new System.EventHandler(this.EmlekElvetButton_Click);
			// 
			// EmlekElmentButton
			// 
			this.EmlekElmentButton.BackColor = System.Drawing.Color.Transparent;
			this.EmlekElmentButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.EmlekElmentButton.Location = new System.Drawing.Point(856, 40);
			this.EmlekElmentButton.Margin = new System.Windows.Forms.Padding(4);
			this.EmlekElmentButton.Name = "EmlekElmentButton";
			this.EmlekElmentButton.Size = new System.Drawing.Size(103, 28);
			this.EmlekElmentButton.TabIndex = 3;
			this.EmlekElmentButton.TabStop = false;
			this.EmlekElmentButton.Text = "&Elment(Alt E)";
			this.EmlekElmentButton.UseVisualStyleBackColor = false;
			this.EmlekElmentButton.Click += new System.EventHandler(this.EmlekElmentButton_Click);
			// 
			// label99
			// 
			this.label99.AutoSize = true;
			this.label99.BackColor = System.Drawing.Color.Transparent;
			this.label99.Location = new System.Drawing.Point(4, 252);
			this.label99.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(658, 16);
			this.label99.TabIndex = 6;
			this.label99.Text = "Emlékeztető állítható be például határozott munkaszerződés lejárata, orvosi vizsgá" +
	"lat stb. esetén.";
			// 
			// emlekSzovTextBox
			// 
			this.emlekSzovTextBox.Location = new System.Drawing.Point(7, 39);
			this.emlekSzovTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.emlekSzovTextBox.MaxLength = 3500;
			this.emlekSzovTextBox.Name = "emlekSzovTextBox";
			this.emlekSzovTextBox.Size = new System.Drawing.Size(841, 169);
			this.emlekSzovTextBox.TabIndex = 1;
			this.emlekSzovTextBox.Text = "";
			// 
			// label90
			// 
			this.label90.AutoSize = true;
			this.label90.BackColor = System.Drawing.Color.Transparent;
			this.label90.Location = new System.Drawing.Point(5, 19);
			this.label90.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label90.Name = "label90";
			this.label90.Size = new System.Drawing.Size(153, 16);
			this.label90.TabIndex = 0;
			this.label90.Text = "Emlékeztető szövege:";
			// 
			// groupBox7
			// 
			this.groupBox7.BorderColor = System.Drawing.Color.Gray;
			this.groupBox7.Controls.Add(this.emlekListaPageNextButton);
			this.groupBox7.Controls.Add(this.emlekztDataGridView);
			this.groupBox7.Controls.Add(this.EmlekTorlesButton);
			this.groupBox7.Controls.Add(this.EmlekModositButton);
			this.groupBox7.Controls.Add(this.EmlekUjButton);
			this.groupBox7.GradientEndColor = System.Drawing.SystemColors.Control;
			this.groupBox7.GradientStartColor = System.Drawing.Color.White;
			this.groupBox7.HeaderBoxFill = false;
			this.groupBox7.HeaderColor = System.Drawing.Color.LightCoral;
			this.groupBox7.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.groupBox7.HeaderMargin = new System.Drawing.Size(0, 0);
			this.groupBox7.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.groupBox7.HeaderText = "Emlékeztetők";
			this.groupBox7.Image = null;
			this.groupBox7.ImageLocation = new System.Drawing.Point(4, 4);
			this.groupBox7.IsInfoBox = false;
			this.groupBox7.Location = new System.Drawing.Point(8, 15);
			this.groupBox7.MinimumSize = new System.Drawing.Size(112, 2);
			this.groupBox7.ModernStyle = true;
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(979, 259);
			this.groupBox7.TabIndex = 0;
			// 
			// emlekListaPageNextButton
			// 
			this.emlekListaPageNextButton.BackColor = System.Drawing.Color.Transparent;
			this.emlekListaPageNextButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.emlekListaPageNextButton.Location = new System.Drawing.Point(944, 232);
			this.emlekListaPageNextButton.Name = "emlekListaPageNextButton";
			this.emlekListaPageNextButton.Size = new System.Drawing.Size(31, 21);
			this.emlekListaPageNextButton.TabIndex = 500;
			this.emlekListaPageNextButton.Text = ">>";
			this.emlekListaPageNextButton.UseVisualStyleBackColor = false;
			this.emlekListaPageNextButton.Click += new System.EventHandler(this.KovetkezoButton_Click);
			// 
			// emlekztDataGridView
			// 
			this.emlekztDataGridView.AllowUserToAddRows = false;
			this.emlekztDataGridView.AllowUserToDeleteRows = false;
			this.emlekztDataGridView.AtugorjaNemolvashatoCellakat = false;
			this.emlekztDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.emlekztDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.emlekztDataGridView.CheckBoxbolKiugrik = true;
			this.emlekztDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.emlekztDataGridView.ComboBoxLenyilik = false;
			this.emlekztDataGridView.CsakSzamTipusuMezok = false;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.emlekztDataGridView.DefaultCellStyle = dataGridViewCellStyle8;
			this.emlekztDataGridView.DuplaKattGomb = null;
			this.emlekztDataGridView.DynamicBackGround = true;
			this.emlekztDataGridView.errorProvider = null;
			this.emlekztDataGridView.KeresesEngedelyezett = true;
			this.emlekztDataGridView.Location = new System.Drawing.Point(6, 19);
			this.emlekztDataGridView.MultiSelect = false;
			this.emlekztDataGridView.Name = "emlekztDataGridView";
			this.emlekztDataGridView.NemKellCombotNyitniLegkozelebb = false;
			this.emlekztDataGridView.ReadOnly = true;
			this.emlekztDataGridView.RowHeadersVisible = false;
			this.emlekztDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.emlekztDataGridView.Size = new System.Drawing.Size(819, 234);
			this.emlekztDataGridView.TabIndex = 0;
			this.emlekztDataGridView.UresCellabolEnterreKovetkezoCella = false;
			this.emlekztDataGridView.Enter += new System.EventHandler(this.emlekztDataGridView_Enter);
			// 
			// EmlekTorlesButton
			// 
			this.EmlekTorlesButton.BackColor = System.Drawing.Color.Transparent;
			this.EmlekTorlesButton.Location = new System.Drawing.Point(831, 85);
			this.EmlekTorlesButton.Name = "EmlekTorlesButton";
			this.EmlekTorlesButton.Size = new System.Drawing.Size(144, 27);
			this.EmlekTorlesButton.TabIndex = 3;
			this.EmlekTorlesButton.TabStop = false;
			this.EmlekTorlesButton.Text = "Törlés (Ctrl-T)";
			this.EmlekTorlesButton.UseVisualStyleBackColor = false;
			this.EmlekTorlesButton.Click += new System.EventHandler(this.EmlekTorlesButton_Click);
			// 
			// EmlekModositButton
			// 
			this.EmlekModositButton.BackColor = System.Drawing.Color.Transparent;
			this.EmlekModositButton.Location = new System.Drawing.Point(831, 52);
			this.EmlekModositButton.Name = "EmlekModositButton";
			this.EmlekModositButton.Size = new System.Drawing.Size(144, 27);
			this.EmlekModositButton.TabIndex = 2;
			this.EmlekModositButton.TabStop = false;
			this.EmlekModositButton.Text = "Módosítás (Ctrl-M)";
			this.EmlekModositButton.UseVisualStyleBackColor = false;
			this.EmlekModositButton.Click += new System.EventHandler(this.EmlekModositButton_Click);
			// 
			// EmlekUjButton
			// 
			this.EmlekUjButton.BackColor = System.Drawing.Color.Transparent;
			this.EmlekUjButton.Location = new System.Drawing.Point(831, 19);
			this.EmlekUjButton.Name = "EmlekUjButton";
			this.EmlekUjButton.Size = new System.Drawing.Size(144, 27);
			this.EmlekUjButton.TabIndex = 1;
			this.EmlekUjButton.Text = "Új(Ctrl-U)";
			this.EmlekUjButton.UseVisualStyleBackColor = false;
			this.EmlekUjButton.Click += new System.EventHandler(this.EmlekUjButton_Click);
			// 
			// okButton
			// 
			this.okButton.BackColor = System.Drawing.Color.Transparent;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(843, 624);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(144, 27);
			this.okButton.TabIndex = 4;
			this.okButton.TabStop = false;
			this.okButton.Text = "Mentés (Ctrl+Ent)";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// MegseButton
			// 
			this.MegseButton.BackColor = System.Drawing.Color.Transparent;
			this.MegseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MegseButton.Location = new System.Drawing.Point(680, 624);
			this.MegseButton.Name = "MegseButton";
			this.MegseButton.Size = new System.Drawing.Size(102, 27);
			this.MegseButton.TabIndex = 6;
			this.MegseButton.TabStop = false;
			this.MegseButton.Text = "Mégse (Esc)";
			this.MegseButton.UseVisualStyleBackColor = false;
			this.MegseButton.Click += new System.EventHandler(this.megseButton_Click);
			// 
			// ElozoButton
			// 
			this.ElozoButton.BackColor = System.Drawing.Color.Transparent;
			this.ElozoButton.Location = new System.Drawing.Point(310, 624);
			this.ElozoButton.Name = "ElozoButton";
			this.ElozoButton.Size = new System.Drawing.Size(122, 27);
			this.ElozoButton.TabIndex = 3;
			this.ElozoButton.TabStop = false;
			this.ElozoButton.Text = "< Előző (PgUp)";
			this.ElozoButton.UseVisualStyleBackColor = false;
			this.ElozoButton.Visible = false;
			this.ElozoButton.Click += new System.EventHandler(this.ElozoButton_Click);
			// 
			// KovetkezoMentesButton
			// 
			this.KovetkezoMentesButton.BackColor = System.Drawing.Color.Transparent;
			this.KovetkezoMentesButton.Location = new System.Drawing.Point(440, 624);
			this.KovetkezoMentesButton.Name = "KovetkezoMentesButton";
			this.KovetkezoMentesButton.Size = new System.Drawing.Size(167, 27);
			this.KovetkezoMentesButton.TabIndex = 2;
			this.KovetkezoMentesButton.TabStop = false;
			this.KovetkezoMentesButton.Text = "Következő (PgDown) >";
			this.KovetkezoMentesButton.UseVisualStyleBackColor = false;
			this.KovetkezoMentesButton.Click += new System.EventHandler(this.KovetkezoButton_Click);
			// 
			// gyerekPage
			// 
			this.gyerekPage.Controls.Add(this.HazastarsGroupBoxControl);
			this.gyerekPage.Controls.Add(this.EltartottgroupBox);
			this.gyerekPage.Controls.Add(this.groupBox3);
			this.gyerekPage.Location = new System.Drawing.Point(4, 25);
			this.gyerekPage.Name = "gyerekPage";
			this.gyerekPage.Padding = new System.Windows.Forms.Padding(3);
			this.gyerekPage.Size = new System.Drawing.Size(995, 554);
			this.gyerekPage.TabIndex = 3;
			this.gyerekPage.Text = "Gyermek, házastárs";
			this.gyerekPage.UseVisualStyleBackColor = true;
			// 
			// HazastarsGroupBoxControl
			// 
			this.HazastarsGroupBoxControl.BorderColor = System.Drawing.Color.Gray;
			this.HazastarsGroupBoxControl.Controls.Add(this.tabForwardTextBox2);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztValtDatumTextBox);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztValtDatumLabel);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztTipusLista);
			this.HazastarsGroupBoxControl.Controls.Add(this.label23);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztAdoTextBox);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztVezNevLabel);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztVezNevTextBox);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztKerNevLabel);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztKerNevTextBox);
			this.HazastarsGroupBoxControl.Controls.Add(this.haztAdoLabel);
			this.HazastarsGroupBoxControl.GradientEndColor = System.Drawing.Color.White;
			this.HazastarsGroupBoxControl.GradientStartColor = System.Drawing.Color.Gray;
			this.HazastarsGroupBoxControl.HeaderBoxFill = false;
			this.HazastarsGroupBoxControl.HeaderColor = System.Drawing.Color.LightCoral;
			this.HazastarsGroupBoxControl.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.HazastarsGroupBoxControl.HeaderMargin = new System.Drawing.Size(0, 0);
			this.HazastarsGroupBoxControl.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.HazastarsGroupBoxControl.HeaderText = "Házastárs, élettárs";
			this.HazastarsGroupBoxControl.Image = null;
			this.HazastarsGroupBoxControl.ImageLocation = new System.Drawing.Point(4, 4);
			this.HazastarsGroupBoxControl.IsInfoBox = false;
			this.HazastarsGroupBoxControl.Location = new System.Drawing.Point(8, 6);
			this.HazastarsGroupBoxControl.MinimumSize = new System.Drawing.Size(148, 2);
			this.HazastarsGroupBoxControl.ModernStyle = true;
			this.HazastarsGroupBoxControl.Name = "HazastarsGroupBoxControl";
			this.HazastarsGroupBoxControl.Size = new System.Drawing.Size(979, 104);
			this.HazastarsGroupBoxControl.TabIndex = 0;
			// 
			// tabForwardTextBox2
			// 
			this.tabForwardTextBox2.BackColor = System.Drawing.Color.Transparent;
			this.tabForwardTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tabForwardTextBox2.ForeColor = System.Drawing.SystemColors.Window;
			this.tabForwardTextBox2.Location = new System.Drawing.Point(235, 28);
			this.tabForwardTextBox2.Name = "tabForwardTextBox2";
			this.tabForwardTextBox2.ReadOnly = true;
			this.tabForwardTextBox2.Size = new System.Drawing.Size(15, 16);
			this.tabForwardTextBox2.TabIndex = 1;
			// 
			// haztValtDatumTextBox
			// 
			this.haztValtDatumTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.haztValtDatumTextBox.Location = new System.Drawing.Point(142, 63);
			this.haztValtDatumTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.haztValtDatumTextBox.Mask = "0000\\.00\\.00";
			this.haztValtDatumTextBox.Name = "haztValtDatumTextBox";
			this.haztValtDatumTextBox.Size = new System.Drawing.Size(90, 23);
			this.haztValtDatumTextBox.TabIndex = 5;
			this.haztValtDatumTextBox.Visible = false;
			this.haztValtDatumTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.haztValtDatumTextBox_Validating);
			// 
			// haztValtDatumLabel
			// 
			this.haztValtDatumLabel.AutoSize = true;
			this.haztValtDatumLabel.BackColor = System.Drawing.Color.Transparent;
			this.haztValtDatumLabel.Location = new System.Drawing.Point(16, 66);
			this.haztValtDatumLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.haztValtDatumLabel.Name = "haztValtDatumLabel";
			this.haztValtDatumLabel.Size = new System.Drawing.Size(124, 16);
			this.haztValtDatumLabel.TabIndex = 54;
			this.haztValtDatumLabel.Text = "Változás dátuma:";
			this.haztValtDatumLabel.Visible = false;
			// 
			// haztTipusLista
			// 
			this.haztTipusLista.AlapErtek = null;
			this.haztTipusLista.AzonositoLatszik = false;
			this.haztTipusLista.BackColor = System.Drawing.Color.Transparent;
			this.haztTipusLista.ElobbErtek = false;
			this.haztTipusLista.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.haztTipusLista.KivalasztottAzon = "";
			this.haztTipusLista.KivalasztottElem = "";
			this.haztTipusLista.LehetUres = false;
			this.haztTipusLista.Location = new System.Drawing.Point(68, 24);
			this.haztTipusLista.Margin = new System.Windows.Forms.Padding(4);
			this.haztTipusLista.Name = "haztTipusLista";
			this.haztTipusLista.Size = new System.Drawing.Size(160, 25);
			this.haztTipusLista.SorokSzama = 3;
			this.haztTipusLista.TabIndex = 0;
			this.haztTipusLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			this.haztTipusLista.Validated += new System.EventHandler(this.haztTipusLista_Validated);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(16, 28);
			this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(49, 16);
			this.label23.TabIndex = 55;
			this.label23.Text = "Típus:";
			// 
			// haztAdoTextBox
			// 
			this.haztAdoTextBox.BackColor = global::Ber.Properties.Settings.Default.KotelezoHatterSzin;
			this.haztAdoTextBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.haztAdoTextBox.Location = new System.Drawing.Point(847, 25);
			this.haztAdoTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.haztAdoTextBox.Mask = "0000000000";
			this.haztAdoTextBox.Name = "haztAdoTextBox";
			this.haztAdoTextBox.PromptChar = ' ';
			this.haztAdoTextBox.Size = new System.Drawing.Size(114, 23);
			this.haztAdoTextBox.TabIndex = 4;
			this.haztAdoTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.haztAdoTextBox.Visible = false;
			this.haztAdoTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.haztAdoTextBox_Validating);
			// 
			// haztVezNevLabel
			// 
			this.haztVezNevLabel.AutoSize = true;
			this.haztVezNevLabel.BackColor = System.Drawing.Color.Transparent;
			this.haztVezNevLabel.Location = new System.Drawing.Point(251, 28);
			this.haztVezNevLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.haztVezNevLabel.Name = "haztVezNevLabel";
			this.haztVezNevLabel.Size = new System.Drawing.Size(90, 16);
			this.haztVezNevLabel.TabIndex = 10;
			this.haztVezNevLabel.Text = "Vezetéknév:";
			this.haztVezNevLabel.Visible = false;
			// 
			// haztVezNevTextBox
			// 
			this.haztVezNevTextBox.BackColor = global::Ber.Properties.Settings.Default.KotelezoHatterSzin;
			this.haztVezNevTextBox.Location = new System.Drawing.Point(347, 25);
			this.haztVezNevTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.haztVezNevTextBox.MaxLength = 30;
			this.haztVezNevTextBox.Name = "haztVezNevTextBox";
			this.haztVezNevTextBox.Size = new System.Drawing.Size(162, 23);
			this.haztVezNevTextBox.TabIndex = 2;
			this.haztVezNevTextBox.Visible = false;
			this.haztVezNevTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.vNevTextBox_Validating);
			// 
			// haztKerNevLabel
			// 
			this.haztKerNevLabel.AutoSize = true;
			this.haztKerNevLabel.BackColor = System.Drawing.Color.Transparent;
			this.haztKerNevLabel.Location = new System.Drawing.Point(513, 28);
			this.haztKerNevLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.haztKerNevLabel.Name = "haztKerNevLabel";
			this.haztKerNevLabel.Size = new System.Drawing.Size(87, 16);
			this.haztKerNevLabel.TabIndex = 12;
			this.haztKerNevLabel.Text = "Keresztnév:";
			this.haztKerNevLabel.Visible = false;
			// 
			// haztKerNevTextBox
			// 
			this.haztKerNevTextBox.BackColor = global::Ber.Properties.Settings.Default.KotelezoHatterSzin;
			this.haztKerNevTextBox.Location = new System.Drawing.Point(601, 25);
			this.haztKerNevTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.haztKerNevTextBox.MaxLength = 30;
			this.haztKerNevTextBox.Name = "haztKerNevTextBox";
			this.haztKerNevTextBox.Size = new System.Drawing.Size(122, 23);
			this.haztKerNevTextBox.TabIndex = 3;
			this.haztKerNevTextBox.Visible = false;
			this.haztKerNevTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.kNevTextBox_Validating);
			// 
			// haztAdoLabel
			// 
			this.haztAdoLabel.AutoSize = true;
			this.haztAdoLabel.BackColor = System.Drawing.Color.Transparent;
			this.haztAdoLabel.Location = new System.Drawing.Point(737, 28);
			this.haztAdoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.haztAdoLabel.Name = "haztAdoLabel";
			this.haztAdoLabel.Size = new System.Drawing.Size(102, 16);
			this.haztAdoLabel.TabIndex = 24;
			this.haztAdoLabel.Text = "Adóazonosító:";
			this.haztAdoLabel.Visible = false;
			// 
			// EltartottgroupBox
			// 
			this.EltartottgroupBox.BorderColor = System.Drawing.Color.Gray;
			this.EltartottgroupBox.Controls.Add(this.FogyatekkalEloChBox);
			this.EltartottgroupBox.Controls.Add(this.label54);
			this.EltartottgroupBox.Controls.Add(this.Anyak4ChBox);
			this.EltartottgroupBox.Controls.Add(this.label52);
			this.EltartottgroupBox.Controls.Add(this.jogcimLista);
			this.EltartottgroupBox.Controls.Add(this.label27);
			this.EltartottgroupBox.Controls.Add(this.eKodListaControl);
			this.EltartottgroupBox.Controls.Add(this.label5);
			this.EltartottgroupBox.Controls.Add(this.labelGH114);
			this.EltartottgroupBox.Controls.Add(this.eAdoTextBox);
			this.EltartottgroupBox.Controls.Add(this.EltartottOKButton);
			this.EltartottgroupBox.Controls.Add(this.eKoztJellListaControl);
			this.EltartottgroupBox.Controls.Add(this.EltartottElvetButton);
			this.EltartottgroupBox.Controls.Add(this.eIrszamTextBox);
			this.EltartottgroupBox.Controls.Add(this.eTajTextBox);
			this.EltartottgroupBox.Controls.Add(this.label80);
			this.EltartottgroupBox.Controls.Add(this.eEpuletTextBox);
			this.EltartottgroupBox.Controls.Add(this.eLepcsoTextBox);
			this.EltartottgroupBox.Controls.Add(this.eAjtoTextBox);
			this.EltartottgroupBox.Controls.Add(this.eSzulHelyTextBox);
			this.EltartottgroupBox.Controls.Add(this.label75);
			this.EltartottgroupBox.Controls.Add(this.eEmeletTextBox);
			this.EltartottgroupBox.Controls.Add(this.label78);
			this.EltartottgroupBox.Controls.Add(this.label69);
			this.EltartottgroupBox.Controls.Add(this.eKozterulTextBox);
			this.EltartottgroupBox.Controls.Add(this.label79);
			this.EltartottgroupBox.Controls.Add(this.label87);
			this.EltartottgroupBox.Controls.Add(this.label73);
			this.EltartottgroupBox.Controls.Add(this.gyerVezNevTextBox);
			this.EltartottgroupBox.Controls.Add(this.label84);
			this.EltartottgroupBox.Controls.Add(this.eHSzTextBox);
			this.EltartottgroupBox.Controls.Add(this.label107);
			this.EltartottgroupBox.Controls.Add(this.eSzulIdoTextBox);
			this.EltartottgroupBox.Controls.Add(this.label77);
			this.EltartottgroupBox.Controls.Add(this.gyerKerNevTextBox);
			this.EltartottgroupBox.Controls.Add(this.eHelysegTextBox);
			this.EltartottgroupBox.Controls.Add(this.label83);
			this.EltartottgroupBox.Controls.Add(this.label76);
			this.EltartottgroupBox.Controls.Add(this.aUto2TextBox);
			this.EltartottgroupBox.Controls.Add(this.label74);
			this.EltartottgroupBox.Controls.Add(this.label86);
			this.EltartottgroupBox.Controls.Add(this.aCsNevTextBox);
			this.EltartottgroupBox.Controls.Add(this.label82);
			this.EltartottgroupBox.Controls.Add(this.aUto1TextBox);
			this.EltartottgroupBox.Controls.Add(this.label81);
			this.EltartottgroupBox.Controls.Add(this.label88);
			this.EltartottgroupBox.Controls.Add(this.label85);
			this.EltartottgroupBox.Enabled = false;
			this.EltartottgroupBox.GradientEndColor = System.Drawing.Color.White;
			this.EltartottgroupBox.GradientStartColor = System.Drawing.Color.Gray;
			this.EltartottgroupBox.HeaderBoxFill = false;
			this.EltartottgroupBox.HeaderColor = System.Drawing.Color.LightCoral;
			this.EltartottgroupBox.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.EltartottgroupBox.HeaderMargin = new System.Drawing.Size(0, 0);
			this.EltartottgroupBox.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.EltartottgroupBox.HeaderText = "Eltartott";
			this.EltartottgroupBox.Image = null;
			this.EltartottgroupBox.ImageLocation = new System.Drawing.Point(4, 4);
			this.EltartottgroupBox.IsInfoBox = false;
			this.EltartottgroupBox.Location = new System.Drawing.Point(8, 298);
			this.EltartottgroupBox.MinimumSize = new System.Drawing.Size(76, 2);
			this.EltartottgroupBox.ModernStyle = true;
			this.EltartottgroupBox.Name = "EltartottgroupBox";
			this.EltartottgroupBox.Size = new System.Drawing.Size(979, 250);
			this.EltartottgroupBox.TabIndex = 2;
			this.EltartottgroupBox.Visible = false;
			// 
			// FogyatekkalEloChBox
			// 
			this.FogyatekkalEloChBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(255)))), ((int)(((byte)(205)))));
			this.FogyatekkalEloChBox.Erteke = Ber.ChooseBox.Ertekek.IN;
			this.FogyatekkalEloChBox.Location = new System.Drawing.Point(583, 83);
			this.FogyatekkalEloChBox.MaxLength = 1;
			this.FogyatekkalEloChBox.Name = "FogyatekkalEloChBox";
			this.FogyatekkalEloChBox.Size = new System.Drawing.Size(19, 23);
			this.FogyatekkalEloChBox.TabIndex = 5;
			this.FogyatekkalEloChBox.Text = "N";
			this.FogyatekkalEloChBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.FogyatekkalEloChBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Jobb;
			this.FogyatekkalEloChBox.ToolTipString = "Pótszabadságra való jogosultság";
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.BackColor = System.Drawing.Color.Transparent;
			this.label54.Location = new System.Drawing.Point(462, 86);
			this.label54.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(117, 16);
			this.label54.TabIndex = 58;
			this.label54.Text = "Fogyatékkal élő:";
			// 
			// Anyak4ChBox
			// 
			this.Anyak4ChBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
			this.Anyak4ChBox.Erteke = Ber.ChooseBox.Ertekek.X;
			this.Anyak4ChBox.Location = new System.Drawing.Point(436, 83);
			this.Anyak4ChBox.MaxLength = 1;
			this.Anyak4ChBox.Name = "Anyak4ChBox";
			this.Anyak4ChBox.Size = new System.Drawing.Size(19, 23);
			this.Anyak4ChBox.TabIndex = 4;
			this.Anyak4ChBox.Text = "X";
			this.Anyak4ChBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Anyak4ChBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Jobb;
			this.Anyak4ChBox.ToolTipString = "X-ha beszámít\\nüres - ha nem számít be";
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.BackColor = System.Drawing.Color.Transparent;
			this.label52.Location = new System.Drawing.Point(9, 86);
			this.label52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(419, 16);
			this.label52.TabIndex = 56;
			this.label52.Text = "A 4 v. több gyermeket nevelő anyák kedvezménybe beszámít:";
			// 
			// jogcimLista
			// 
			this.jogcimLista.AlapErtek = null;
			this.jogcimLista.AzonositoLatszik = true;
			this.jogcimLista.BackColor = System.Drawing.Color.Transparent;
			this.jogcimLista.ElobbErtek = false;
			this.jogcimLista.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.jogcimLista.KivalasztottAzon = "";
			this.jogcimLista.KivalasztottElem = "";
			this.jogcimLista.LehetUres = false;
			this.jogcimLista.Location = new System.Drawing.Point(523, 53);
			this.jogcimLista.Margin = new System.Windows.Forms.Padding(4);
			this.jogcimLista.Name = "jogcimLista";
			this.jogcimLista.Size = new System.Drawing.Size(310, 25);
			this.jogcimLista.SorokSzama = 6;
			this.jogcimLista.TabIndex = 3;
			this.jogcimLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Location = new System.Drawing.Point(376, 57);
			this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(146, 16);
			this.label27.TabIndex = 55;
			this.label27.Text = "Jogosultság jogcíme:";
			// 
			// eKodListaControl
			// 
			this.eKodListaControl.AlapErtek = null;
			this.eKodListaControl.AzonositoLatszik = true;
			this.eKodListaControl.BackColor = System.Drawing.Color.Transparent;
			this.eKodListaControl.ElobbErtek = false;
			this.eKodListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.eKodListaControl.KivalasztottAzon = "";
			this.eKodListaControl.KivalasztottElem = "";
			this.eKodListaControl.LehetUres = true;
			this.eKodListaControl.Location = new System.Drawing.Point(107, 53);
			this.eKodListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.eKodListaControl.Name = "eKodListaControl";
			this.eKodListaControl.Size = new System.Drawing.Size(264, 25);
			this.eKodListaControl.SorokSzama = 6;
			this.eKodListaControl.TabIndex = 2;
			this.eKodListaControl.TextBoxHatterszin = System.Drawing.SystemColors.Window;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(8, 57);
			this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(98, 16);
			this.label5.TabIndex = 53;
			this.label5.Text = "Eltartott kód:";
			// 
			// labelGH114
			// 
			this.labelGH114.AutoSize = true;
			this.labelGH114.BackColor = System.Drawing.Color.Transparent;
			this.labelGH114.ForeColor = System.Drawing.Color.Maroon;
			this.labelGH114.Location = new System.Drawing.Point(12, 173);
			this.labelGH114.Name = "labelGH114";
			this.labelGH114.Size = new System.Drawing.Size(58, 16);
			this.labelGH114.TabIndex = 52;
			this.labelGH114.Text = "Lakcím:";
			// 
			// eAdoTextBox
			// 
			this.eAdoTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.eAdoTextBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.eAdoTextBox.Location = new System.Drawing.Point(123, 147);
			this.eAdoTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.eAdoTextBox.Mask = "0000000000";
			this.eAdoTextBox.Name = "eAdoTextBox";
			this.eAdoTextBox.PromptChar = ' ';
			this.eAdoTextBox.Size = new System.Drawing.Size(114, 23);
			this.eAdoTextBox.TabIndex = 18;
			this.eAdoTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.eAdoTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.eAdoTextBox_Validating);
			// 
			// EltartottOKButton
			// 
			this.EltartottOKButton.BackColor = System.Drawing.Color.Transparent;
			this.EltartottOKButton.Location = new System.Drawing.Point(844, 22);
			this.EltartottOKButton.Margin = new System.Windows.Forms.Padding(4);
			this.EltartottOKButton.Name = "EltartottOKButton";
			this.EltartottOKButton.Size = new System.Drawing.Size(130, 28);
			this.EltartottOKButton.TabIndex = 98;
			this.EltartottOKButton.TabStop = false;
			this.EltartottOKButton.Text = "Mentés (Ctrl-S)";
			this.EltartottOKButton.UseVisualStyleBackColor = false;
			this.EltartottOKButton.Click += new System.EventHandler(this.EltartottElmentButton_Click);
			// 
			// eKoztJellListaControl
			// 
			this.eKoztJellListaControl.AlapErtek = "utca";
			this.eKoztJellListaControl.AzonositoLatszik = true;
			this.eKoztJellListaControl.BackColor = System.Drawing.Color.Transparent;
			this.eKoztJellListaControl.ElobbErtek = false;
			this.eKoztJellListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.eKoztJellListaControl.KivalasztottAzon = "";
			this.eKoztJellListaControl.KivalasztottElem = "";
			this.eKoztJellListaControl.LehetUres = true;
			this.eKoztJellListaControl.Location = new System.Drawing.Point(254, 212);
			this.eKoztJellListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.eKoztJellListaControl.Name = "eKoztJellListaControl";
			this.eKoztJellListaControl.Size = new System.Drawing.Size(159, 25);
			this.eKoztJellListaControl.SorokSzama = 5;
			this.eKoztJellListaControl.TabIndex = 25;
			this.eKoztJellListaControl.TextBoxHatterszin = System.Drawing.SystemColors.Window;
			this.eKoztJellListaControl.Leave += new System.EventHandler(this.ErvenytelenDBErtek_Leave);
			// 
			// EltartottElvetButton
			// 
			this.EltartottElvetButton.BackColor = System.Drawing.Color.Transparent;
			this.EltartottElvetButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.EltartottElvetButton.Location = new System.Drawing.Point(844, 54);
			this.EltartottElvetButton.Margin = new System.Windows.Forms.Padding(4);
			this.EltartottElvetButton.Name = "EltartottElvetButton";
			this.EltartottElvetButton.Size = new System.Drawing.Size(130, 28);
			this.EltartottElvetButton.TabIndex = 99;
			this.EltartottElvetButton.TabStop = false;
			this.EltartottElvetButton.Text = "Mégse (Esc)";
			this.EltartottElvetButton.UseVisualStyleBackColor = false;
			this.EltartottElvetButton.Click += new System.EventHandler(this.EltartottElvetButton_Click);
			// 
			// eIrszamTextBox
			// 
			this.eIrszamTextBox.Location = new System.Drawing.Point(93, 186);
			this.eIrszamTextBox.Mask = "000000";
			this.eIrszamTextBox.Name = "eIrszamTextBox";
			this.eIrszamTextBox.PromptChar = ' ';
			this.eIrszamTextBox.Size = new System.Drawing.Size(60, 23);
			this.eIrszamTextBox.TabIndex = 22;
			this.eIrszamTextBox.Validated += new System.EventHandler(this.eIrszamTextBox_Validated);
			// 
			// eTajTextBox
			// 
			this.eTajTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.eTajTextBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.eTajTextBox.Location = new System.Drawing.Point(338, 147);
			this.eTajTextBox.Mask = "000 000 000";
			this.eTajTextBox.Name = "eTajTextBox";
			this.eTajTextBox.Size = new System.Drawing.Size(99, 23);
			this.eTajTextBox.TabIndex = 19;
			this.eTajTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.eTajTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.eTajTextBox.Leave += new System.EventHandler(this.TextBox_Leave);
			this.eTajTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.tajTextBox_Validating);
			// 
			// label80
			// 
			this.label80.AutoSize = true;
			this.label80.BackColor = System.Drawing.Color.Transparent;
			this.label80.Location = new System.Drawing.Point(629, 215);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(79, 16);
			this.label80.TabIndex = 42;
			this.label80.Text = "lépcsőház:";
			// 
			// eEpuletTextBox
			// 
			this.eEpuletTextBox.Location = new System.Drawing.Point(594, 212);
			this.eEpuletTextBox.MaxLength = 10;
			this.eEpuletTextBox.Name = "eEpuletTextBox";
			this.eEpuletTextBox.Size = new System.Drawing.Size(29, 23);
			this.eEpuletTextBox.TabIndex = 28;
			// 
			// eLepcsoTextBox
			// 
			this.eLepcsoTextBox.Location = new System.Drawing.Point(714, 212);
			this.eLepcsoTextBox.MaxLength = 10;
			this.eLepcsoTextBox.Name = "eLepcsoTextBox";
			this.eLepcsoTextBox.Size = new System.Drawing.Size(31, 23);
			this.eLepcsoTextBox.TabIndex = 29;
			// 
			// eAjtoTextBox
			// 
			this.eAjtoTextBox.Location = new System.Drawing.Point(905, 212);
			this.eAjtoTextBox.Mask = "&&&&&&";
			this.eAjtoTextBox.Name = "eAjtoTextBox";
			this.eAjtoTextBox.PromptChar = ' ';
			this.eAjtoTextBox.Size = new System.Drawing.Size(59, 23);
			this.eAjtoTextBox.TabIndex = 31;
			// 
			// eSzulHelyTextBox
			// 
			this.eSzulHelyTextBox.Location = new System.Drawing.Point(770, 147);
			this.eSzulHelyTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.eSzulHelyTextBox.MaxLength = 30;
			this.eSzulHelyTextBox.Name = "eSzulHelyTextBox";
			this.eSzulHelyTextBox.Size = new System.Drawing.Size(123, 23);
			this.eSzulHelyTextBox.TabIndex = 21;
			// 
			// label75
			// 
			this.label75.AutoSize = true;
			this.label75.BackColor = System.Drawing.Color.Transparent;
			this.label75.Location = new System.Drawing.Point(859, 215);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(40, 16);
			this.label75.TabIndex = 46;
			this.label75.Text = "ajtó:";
			// 
			// eEmeletTextBox
			// 
			this.eEmeletTextBox.Location = new System.Drawing.Point(815, 212);
			this.eEmeletTextBox.MaxLength = 10;
			this.eEmeletTextBox.Name = "eEmeletTextBox";
			this.eEmeletTextBox.Size = new System.Drawing.Size(38, 23);
			this.eEmeletTextBox.TabIndex = 30;
			// 
			// label78
			// 
			this.label78.AutoSize = true;
			this.label78.BackColor = System.Drawing.Color.Transparent;
			this.label78.Location = new System.Drawing.Point(751, 215);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(58, 16);
			this.label78.TabIndex = 44;
			this.label78.Text = "emelet:";
			// 
			// label69
			// 
			this.label69.AutoSize = true;
			this.label69.BackColor = System.Drawing.Color.Transparent;
			this.label69.Location = new System.Drawing.Point(22, 189);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(63, 16);
			this.label69.TabIndex = 30;
			this.label69.Text = "ir. szám:";
			// 
			// eKozterulTextBox
			// 
			this.eKozterulTextBox.Location = new System.Drawing.Point(696, 186);
			this.eKozterulTextBox.MaxLength = 30;
			this.eKozterulTextBox.Name = "eKozterulTextBox";
			this.eKozterulTextBox.Size = new System.Drawing.Size(206, 23);
			this.eKozterulTextBox.TabIndex = 24;
			// 
			// label79
			// 
			this.label79.AutoSize = true;
			this.label79.BackColor = System.Drawing.Color.Transparent;
			this.label79.Location = new System.Drawing.Point(533, 215);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(55, 16);
			this.label79.TabIndex = 40;
			this.label79.Text = "épület:";
			// 
			// label87
			// 
			this.label87.AutoSize = true;
			this.label87.BackColor = System.Drawing.Color.Transparent;
			this.label87.Location = new System.Drawing.Point(15, 25);
			this.label87.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(90, 16);
			this.label87.TabIndex = 10;
			this.label87.Text = "Vezetéknév:";
			// 
			// label73
			// 
			this.label73.AutoSize = true;
			this.label73.BackColor = System.Drawing.Color.Transparent;
			this.label73.Location = new System.Drawing.Point(184, 189);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(64, 16);
			this.label73.TabIndex = 32;
			this.label73.Text = "helység:";
			// 
			// gyerVezNevTextBox
			// 
			this.gyerVezNevTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			this.gyerVezNevTextBox.Location = new System.Drawing.Point(107, 22);
			this.gyerVezNevTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.gyerVezNevTextBox.MaxLength = 30;
			this.gyerVezNevTextBox.Name = "gyerVezNevTextBox";
			this.gyerVezNevTextBox.Size = new System.Drawing.Size(180, 23);
			this.gyerVezNevTextBox.TabIndex = 0;
			this.gyerVezNevTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.gyerVezNevTextBox_Validating);
			// 
			// label84
			// 
			this.label84.AutoSize = true;
			this.label84.BackColor = System.Drawing.Color.Transparent;
			this.label84.Location = new System.Drawing.Point(657, 150);
			this.label84.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(105, 16);
			this.label84.TabIndex = 28;
			this.label84.Text = "Születési hely:";
			// 
			// eHSzTextBox
			// 
			this.eHSzTextBox.Location = new System.Drawing.Point(497, 212);
			this.eHSzTextBox.MaxLength = 10;
			this.eHSzTextBox.Name = "eHSzTextBox";
			this.eHSzTextBox.Size = new System.Drawing.Size(30, 23);
			this.eHSzTextBox.TabIndex = 27;
			// 
			// label107
			// 
			this.label107.AutoSize = true;
			this.label107.BackColor = System.Drawing.Color.Transparent;
			this.label107.Location = new System.Drawing.Point(296, 25);
			this.label107.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label107.Name = "label107";
			this.label107.Size = new System.Drawing.Size(87, 16);
			this.label107.TabIndex = 12;
			this.label107.Text = "Keresztnév:";
			// 
			// eSzulIdoTextBox
			// 
			this.eSzulIdoTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.eSzulIdoTextBox.Location = new System.Drawing.Point(555, 147);
			this.eSzulIdoTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.eSzulIdoTextBox.Mask = "0000\\.00\\.00";
			this.eSzulIdoTextBox.Name = "eSzulIdoTextBox";
			this.eSzulIdoTextBox.Size = new System.Drawing.Size(90, 23);
			this.eSzulIdoTextBox.TabIndex = 20;
			this.eSzulIdoTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.eSzulIdoTextBox_Validating);
			// 
			// label77
			// 
			this.label77.AutoSize = true;
			this.label77.BackColor = System.Drawing.Color.Transparent;
			this.label77.Location = new System.Drawing.Point(421, 215);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(70, 16);
			this.label77.TabIndex = 38;
			this.label77.Text = "házszám:";
			// 
			// gyerKerNevTextBox
			// 
			this.gyerKerNevTextBox.Location = new System.Drawing.Point(385, 22);
			this.gyerKerNevTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.gyerKerNevTextBox.MaxLength = 30;
			this.gyerKerNevTextBox.Name = "gyerKerNevTextBox";
			this.gyerKerNevTextBox.Size = new System.Drawing.Size(143, 23);
			this.gyerKerNevTextBox.TabIndex = 1;
			// 
			// eHelysegTextBox
			// 
			this.eHelysegTextBox.Location = new System.Drawing.Point(254, 186);
			this.eHelysegTextBox.MaxLength = 30;
			this.eHelysegTextBox.Name = "eHelysegTextBox";
			this.eHelysegTextBox.Size = new System.Drawing.Size(204, 23);
			this.eHelysegTextBox.TabIndex = 23;
			// 
			// label83
			// 
			this.label83.AutoSize = true;
			this.label83.BackColor = System.Drawing.Color.Transparent;
			this.label83.Location = new System.Drawing.Point(11, 115);
			this.label83.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(138, 16);
			this.label83.TabIndex = 16;
			this.label83.Text = "Anyja családi neve:";
			// 
			// label76
			// 
			this.label76.AutoSize = true;
			this.label76.BackColor = System.Drawing.Color.Transparent;
			this.label76.Location = new System.Drawing.Point(18, 215);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(229, 16);
			this.label76.TabIndex = 36;
			this.label76.Text = "közterület jellege (út, utca stb.):";
			// 
			// aUto2TextBox
			// 
			this.aUto2TextBox.Location = new System.Drawing.Point(693, 112);
			this.aUto2TextBox.Margin = new System.Windows.Forms.Padding(4);
			this.aUto2TextBox.MaxLength = 30;
			this.aUto2TextBox.Name = "aUto2TextBox";
			this.aUto2TextBox.Size = new System.Drawing.Size(140, 23);
			this.aUto2TextBox.TabIndex = 17;
			// 
			// label74
			// 
			this.label74.AutoSize = true;
			this.label74.BackColor = System.Drawing.Color.Transparent;
			this.label74.Location = new System.Drawing.Point(466, 189);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(224, 16);
			this.label74.TabIndex = 34;
			this.label74.Text = "közterület (utca, tér stb.) neve:";
			// 
			// label86
			// 
			this.label86.AutoSize = true;
			this.label86.BackColor = System.Drawing.Color.Transparent;
			this.label86.Location = new System.Drawing.Point(450, 150);
			this.label86.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(97, 16);
			this.label86.TabIndex = 26;
			this.label86.Text = "Születési idő:";
			// 
			// aCsNevTextBox
			// 
			this.aCsNevTextBox.Location = new System.Drawing.Point(149, 112);
			this.aCsNevTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.aCsNevTextBox.MaxLength = 30;
			this.aCsNevTextBox.Name = "aCsNevTextBox";
			this.aCsNevTextBox.Size = new System.Drawing.Size(170, 23);
			this.aCsNevTextBox.TabIndex = 15;
			// 
			// label82
			// 
			this.label82.AutoSize = true;
			this.label82.BackColor = System.Drawing.Color.Transparent;
			this.label82.Location = new System.Drawing.Point(322, 115);
			this.label82.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(110, 16);
			this.label82.TabIndex = 18;
			this.label82.Text = "Anyja utónév1:";
			// 
			// aUto1TextBox
			// 
			this.aUto1TextBox.Location = new System.Drawing.Point(433, 112);
			this.aUto1TextBox.Margin = new System.Windows.Forms.Padding(4);
			this.aUto1TextBox.MaxLength = 30;
			this.aUto1TextBox.Name = "aUto1TextBox";
			this.aUto1TextBox.Size = new System.Drawing.Size(135, 23);
			this.aUto1TextBox.TabIndex = 16;
			// 
			// label81
			// 
			this.label81.AutoSize = true;
			this.label81.BackColor = System.Drawing.Color.Transparent;
			this.label81.Location = new System.Drawing.Point(575, 115);
			this.label81.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(110, 16);
			this.label81.TabIndex = 20;
			this.label81.Text = "Anyja utónév2:";
			// 
			// label88
			// 
			this.label88.AutoSize = true;
			this.label88.BackColor = System.Drawing.Color.Transparent;
			this.label88.Location = new System.Drawing.Point(255, 150);
			this.label88.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(75, 16);
			this.label88.TabIndex = 22;
			this.label88.Text = "TAJ szám:";
			// 
			// label85
			// 
			this.label85.AutoSize = true;
			this.label85.BackColor = System.Drawing.Color.Transparent;
			this.label85.Location = new System.Drawing.Point(13, 150);
			this.label85.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(102, 16);
			this.label85.TabIndex = 24;
			this.label85.Text = "Adóazonosító:";
			// 
			// groupBox3
			// 
			this.groupBox3.BorderColor = System.Drawing.Color.Gray;
			this.groupBox3.Controls.Add(this.eltartottListaPageNextButton);
			this.groupBox3.Controls.Add(this.EltartottTorolButton);
			this.groupBox3.Controls.Add(this.EltartottModositButton);
			this.groupBox3.Controls.Add(this.eltartottDataGridView);
			this.groupBox3.Controls.Add(this.EltartottUjButton);
			this.groupBox3.GradientEndColor = System.Drawing.SystemColors.Control;
			this.groupBox3.GradientStartColor = System.Drawing.Color.White;
			this.groupBox3.HeaderBoxFill = false;
			this.groupBox3.HeaderColor = System.Drawing.Color.LightCoral;
			this.groupBox3.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.groupBox3.HeaderMargin = new System.Drawing.Size(0, 0);
			this.groupBox3.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.groupBox3.HeaderText = "Eltartott gyermekek";
			this.groupBox3.Image = null;
			this.groupBox3.ImageLocation = new System.Drawing.Point(4, 4);
			this.groupBox3.IsInfoBox = false;
			this.groupBox3.Location = new System.Drawing.Point(8, 115);
			this.groupBox3.MinimumSize = new System.Drawing.Size(156, 2);
			this.groupBox3.ModernStyle = true;
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(979, 177);
			this.groupBox3.TabIndex = 1;
			// 
			// eltartottListaPageNextButton
			// 
			this.eltartottListaPageNextButton.BackColor = System.Drawing.Color.Transparent;
			this.eltartottListaPageNextButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.eltartottListaPageNextButton.Location = new System.Drawing.Point(945, 153);
			this.eltartottListaPageNextButton.Name = "eltartottListaPageNextButton";
			this.eltartottListaPageNextButton.Size = new System.Drawing.Size(31, 21);
			this.eltartottListaPageNextButton.TabIndex = 500;
			this.eltartottListaPageNextButton.Text = ">>";
			this.eltartottListaPageNextButton.UseVisualStyleBackColor = false;
			this.eltartottListaPageNextButton.Click += new System.EventHandler(this.KovetkezoButton_Click);
			// 
			// EltartottTorolButton
			// 
			this.EltartottTorolButton.BackColor = System.Drawing.Color.Transparent;
			this.EltartottTorolButton.Location = new System.Drawing.Point(831, 85);
			this.EltartottTorolButton.Name = "EltartottTorolButton";
			this.EltartottTorolButton.Size = new System.Drawing.Size(140, 27);
			this.EltartottTorolButton.TabIndex = 3;
			this.EltartottTorolButton.TabStop = false;
			this.EltartottTorolButton.Text = "Törlés (Ctrl-T)";
			this.EltartottTorolButton.UseVisualStyleBackColor = false;
			this.EltartottTorolButton.Click += new System.EventHandler(this.EltartottTorolButton_Click);
			// 
			// EltartottModositButton
			// 
			this.EltartottModositButton.BackColor = System.Drawing.Color.Transparent;
			this.EltartottModositButton.Location = new System.Drawing.Point(831, 52);
			this.EltartottModositButton.Name = "EltartottModositButton";
			this.EltartottModositButton.Size = new System.Drawing.Size(140, 27);
			this.EltartottModositButton.TabIndex = 2;
			this.EltartottModositButton.TabStop = false;
			this.EltartottModositButton.Text = "Módosítás (Ctrl-M)";
			this.EltartottModositButton.UseVisualStyleBackColor = false;
			this.EltartottModositButton.Click += new System.EventHandler(this.EltartottModositButton_Click);
			// 
			// eltartottDataGridView
			// 
			this.eltartottDataGridView.AllowUserToAddRows = false;
			this.eltartottDataGridView.AllowUserToDeleteRows = false;
			this.eltartottDataGridView.AllowUserToResizeRows = false;
			this.eltartottDataGridView.AtugorjaNemolvashatoCellakat = false;
			this.eltartottDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.eltartottDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.eltartottDataGridView.CheckBoxbolKiugrik = true;
			this.eltartottDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.eltartottDataGridView.ComboBoxLenyilik = false;
			this.eltartottDataGridView.CsakSzamTipusuMezok = false;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.eltartottDataGridView.DefaultCellStyle = dataGridViewCellStyle9;
			this.eltartottDataGridView.DuplaKattGomb = null;
			this.eltartottDataGridView.DynamicBackGround = true;
			this.eltartottDataGridView.errorProvider = null;
			this.eltartottDataGridView.KeresesEngedelyezett = true;
			this.eltartottDataGridView.Location = new System.Drawing.Point(6, 19);
			this.eltartottDataGridView.MultiSelect = false;
			this.eltartottDataGridView.Name = "eltartottDataGridView";
			this.eltartottDataGridView.NemKellCombotNyitniLegkozelebb = false;
			this.eltartottDataGridView.ReadOnly = true;
			this.eltartottDataGridView.RowHeadersVisible = false;
			this.eltartottDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.eltartottDataGridView.Size = new System.Drawing.Size(819, 146);
			this.eltartottDataGridView.TabIndex = 0;
			this.eltartottDataGridView.UresCellabolEnterreKovetkezoCella = false;
			this.eltartottDataGridView.Enter += new System.EventHandler(this.eltartottDataGridView_Enter);
			// 
			// EltartottUjButton
			// 
			this.EltartottUjButton.BackColor = System.Drawing.Color.Transparent;
			this.EltartottUjButton.Location = new System.Drawing.Point(831, 19);
			this.EltartottUjButton.Name = "EltartottUjButton";
			this.EltartottUjButton.Size = new System.Drawing.Size(140, 27);
			this.EltartottUjButton.TabIndex = 1;
			this.EltartottUjButton.Text = "Új (Ctrl-U)";
			this.EltartottUjButton.UseVisualStyleBackColor = false;
			this.EltartottUjButton.Click += new System.EventHandler(this.EltartottUjButton_Click);
			// 
			// nyugdijPage
			// 
			this.nyugdijPage.Controls.Add(this.VegzettsegGroupBoxControl);
			this.nyugdijPage.Controls.Add(this.nyugdijPageNextButton);
			this.nyugdijPage.Controls.Add(this.tabForwardTextBox1);
			this.nyugdijPage.Controls.Add(this.nyugSzunVegTextBox);
			this.nyugdijPage.Controls.Add(this.nyugSzunKezdTextBox);
			this.nyugdijPage.Controls.Add(this.nySzunTextBox);
			this.nyugdijPage.Controls.Add(this.nyKezdTextBox);
			this.nyugdijPage.Controls.Add(this.nyVegTextBox);
			this.nyugdijPage.Controls.Add(this.nyKodListaControl);
			this.nyugdijPage.Controls.Add(this.label39);
			this.nyugdijPage.Controls.Add(this.label40);
			this.nyugdijPage.Controls.Add(this.label58);
			this.nyugdijPage.Controls.Add(this.label37);
			this.nyugdijPage.Controls.Add(this.NyugSzunVegLabel);
			this.nyugdijPage.Controls.Add(this.NyugSzunKezdLabel);
			this.nyugdijPage.Controls.Add(this.label21);
			this.nyugdijPage.Controls.Add(this.nyTszamTextBox);
			this.nyugdijPage.Location = new System.Drawing.Point(4, 25);
			this.nyugdijPage.Name = "nyugdijPage";
			this.nyugdijPage.Padding = new System.Windows.Forms.Padding(3);
			this.nyugdijPage.Size = new System.Drawing.Size(995, 554);
			this.nyugdijPage.TabIndex = 2;
			this.nyugdijPage.Text = "Nyugdíj, végzettség";
			this.nyugdijPage.UseVisualStyleBackColor = true;
			// 
			// VegzettsegGroupBoxControl
			// 
			this.VegzettsegGroupBoxControl.BorderColor = System.Drawing.Color.Gray;
			this.VegzettsegGroupBoxControl.Controls.Add(this.OMAzonositoTextBox);
			this.VegzettsegGroupBoxControl.Controls.Add(this.label30);
			this.VegzettsegGroupBoxControl.Controls.Add(this.DiakIgSzamaTextBox);
			this.VegzettsegGroupBoxControl.Controls.Add(this.DiakIgSzamaLabel);
			this.VegzettsegGroupBoxControl.Controls.Add(this.tabForwardTextBox3);
			this.VegzettsegGroupBoxControl.Controls.Add(this.VegzettsegUjButton);
			this.VegzettsegGroupBoxControl.Controls.Add(this.hallgatoeTextBox);
			this.VegzettsegGroupBoxControl.Controls.Add(this.label53);
			this.VegzettsegGroupBoxControl.Controls.Add(this.iskVegzListaControl);
			this.VegzettsegGroupBoxControl.Controls.Add(this.label65);
			this.VegzettsegGroupBoxControl.Controls.Add(this.VegzettsegTorlesButton);
			this.VegzettsegGroupBoxControl.Controls.Add(this.VegzettsegGridView);
			this.VegzettsegGroupBoxControl.GradientEndColor = System.Drawing.SystemColors.Control;
			this.VegzettsegGroupBoxControl.GradientStartColor = System.Drawing.Color.White;
			this.VegzettsegGroupBoxControl.HeaderBoxFill = false;
			this.VegzettsegGroupBoxControl.HeaderColor = System.Drawing.Color.LightCoral;
			this.VegzettsegGroupBoxControl.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.VegzettsegGroupBoxControl.HeaderMargin = new System.Drawing.Size(0, 0);
			this.VegzettsegGroupBoxControl.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.VegzettsegGroupBoxControl.HeaderText = "Végzettség, szakképesítés, szakképzettség";
			this.VegzettsegGroupBoxControl.Image = null;
			this.VegzettsegGroupBoxControl.ImageLocation = new System.Drawing.Point(4, 4);
			this.VegzettsegGroupBoxControl.IsInfoBox = false;
			this.VegzettsegGroupBoxControl.Location = new System.Drawing.Point(6, 151);
			this.VegzettsegGroupBoxControl.MinimumSize = new System.Drawing.Size(311, 2);
			this.VegzettsegGroupBoxControl.ModernStyle = true;
			this.VegzettsegGroupBoxControl.Name = "VegzettsegGroupBoxControl";
			this.VegzettsegGroupBoxControl.Size = new System.Drawing.Size(979, 249);
			this.VegzettsegGroupBoxControl.TabIndex = 9;
			// 
			// OMAzonositoTextBox
			// 
			this.OMAzonositoTextBox.Location = new System.Drawing.Point(809, 58);
			this.OMAzonositoTextBox.MaxLength = 11;
			this.OMAzonositoTextBox.Name = "OMAzonositoTextBox";
			this.OMAzonositoTextBox.Size = new System.Drawing.Size(161, 23);
			this.OMAzonositoTextBox.TabIndex = 4;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Location = new System.Drawing.Point(699, 61);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(103, 16);
			this.label30.TabIndex = 12;
			this.label30.Text = "OM azonosító:";
			// 
			// DiakIgSzamaTextBox
			// 
			this.DiakIgSzamaTextBox.Location = new System.Drawing.Point(438, 58);
			this.DiakIgSzamaTextBox.MaxLength = 30;
			this.DiakIgSzamaTextBox.Name = "DiakIgSzamaTextBox";
			this.DiakIgSzamaTextBox.Size = new System.Drawing.Size(257, 23);
			this.DiakIgSzamaTextBox.TabIndex = 3;
			this.DiakIgSzamaTextBox.Visible = false;
			// 
			// DiakIgSzamaLabel
			// 
			this.DiakIgSzamaLabel.AutoSize = true;
			this.DiakIgSzamaLabel.BackColor = System.Drawing.Color.Transparent;
			this.DiakIgSzamaLabel.Location = new System.Drawing.Point(279, 61);
			this.DiakIgSzamaLabel.Name = "DiakIgSzamaLabel";
			this.DiakIgSzamaLabel.Size = new System.Drawing.Size(156, 16);
			this.DiakIgSzamaLabel.TabIndex = 55;
			this.DiakIgSzamaLabel.Text = "Diákigazolvány száma:";
			this.DiakIgSzamaLabel.Visible = false;
			// 
			// tabForwardTextBox3
			// 
			this.tabForwardTextBox3.BackColor = System.Drawing.Color.Transparent;
			this.tabForwardTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tabForwardTextBox3.ForeColor = System.Drawing.SystemColors.Window;
			this.tabForwardTextBox3.Location = new System.Drawing.Point(260, 61);
			this.tabForwardTextBox3.Name = "tabForwardTextBox3";
			this.tabForwardTextBox3.ReadOnly = true;
			this.tabForwardTextBox3.Size = new System.Drawing.Size(15, 16);
			this.tabForwardTextBox3.TabIndex = 2;
			// 
			// VegzettsegUjButton
			// 
			this.VegzettsegUjButton.BackColor = System.Drawing.Color.Transparent;
			this.VegzettsegUjButton.Location = new System.Drawing.Point(856, 92);
			this.VegzettsegUjButton.Name = "VegzettsegUjButton";
			this.VegzettsegUjButton.Size = new System.Drawing.Size(115, 27);
			this.VegzettsegUjButton.TabIndex = 6;
			this.VegzettsegUjButton.Text = "Új (Ctrl-U)";
			this.VegzettsegUjButton.UseVisualStyleBackColor = false;
			this.VegzettsegUjButton.Click += new System.EventHandler(this.VegzettsegUjButton_Click);
			// 
			// hallgatoeTextBox
			// 
			this.hallgatoeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(255)))), ((int)(((byte)(205)))));
			this.hallgatoeTextBox.Erteke = Ber.ChooseBox.Ertekek.IN;
			this.hallgatoeTextBox.Location = new System.Drawing.Point(238, 58);
			this.hallgatoeTextBox.MaxLength = 1;
			this.hallgatoeTextBox.Name = "hallgatoeTextBox";
			this.hallgatoeTextBox.Size = new System.Drawing.Size(19, 23);
			this.hallgatoeTextBox.TabIndex = 1;
			this.hallgatoeTextBox.Text = "N";
			this.hallgatoeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hallgatoeTextBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Jobb;
			this.hallgatoeTextBox.ToolTipString = "I - Igen\nN - Nem";
			this.hallgatoeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.hallgatoeTextBox_Validating);
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.BackColor = System.Drawing.Color.Transparent;
			this.label53.Location = new System.Drawing.Point(12, 61);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(219, 16);
			this.label53.TabIndex = 54;
			this.label53.Text = "Középiskolai, egyetemi hallgató:";
			// 
			// iskVegzListaControl
			// 
			this.iskVegzListaControl.AlapErtek = "Ismeretlen";
			this.iskVegzListaControl.AzonositoLatszik = true;
			this.iskVegzListaControl.BackColor = System.Drawing.Color.Transparent;
			this.iskVegzListaControl.ElobbErtek = false;
			this.iskVegzListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.iskVegzListaControl.KivalasztottAzon = "";
			this.iskVegzListaControl.KivalasztottElem = "";
			this.iskVegzListaControl.LehetUres = false;
			this.iskVegzListaControl.Location = new System.Drawing.Point(238, 21);
			this.iskVegzListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.iskVegzListaControl.Name = "iskVegzListaControl";
			this.iskVegzListaControl.Size = new System.Drawing.Size(732, 25);
			this.iskVegzListaControl.SorokSzama = 6;
			this.iskVegzListaControl.TabIndex = 0;
			this.iskVegzListaControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			// 
			// label65
			// 
			this.label65.AutoSize = true;
			this.label65.BackColor = System.Drawing.Color.Transparent;
			this.label65.Location = new System.Drawing.Point(12, 24);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(226, 16);
			this.label65.TabIndex = 51;
			this.label65.Text = "Legmagasabb iskolai végzettség:";
			// 
			// VegzettsegTorlesButton
			// 
			this.VegzettsegTorlesButton.BackColor = System.Drawing.Color.Transparent;
			this.VegzettsegTorlesButton.Location = new System.Drawing.Point(856, 125);
			this.VegzettsegTorlesButton.Name = "VegzettsegTorlesButton";
			this.VegzettsegTorlesButton.Size = new System.Drawing.Size(115, 27);
			this.VegzettsegTorlesButton.TabIndex = 7;
			this.VegzettsegTorlesButton.TabStop = false;
			this.VegzettsegTorlesButton.Text = "Törlés (Ctrl-T)";
			this.VegzettsegTorlesButton.UseVisualStyleBackColor = false;
			this.VegzettsegTorlesButton.Click += new System.EventHandler(this.VegzettsegTorlesButton_Click);
			// 
			// VegzettsegGridView
			// 
			this.VegzettsegGridView.AllowUserToAddRows = false;
			this.VegzettsegGridView.AllowUserToDeleteRows = false;
			this.VegzettsegGridView.AllowUserToResizeRows = false;
			this.VegzettsegGridView.AtugorjaNemolvashatoCellakat = false;
			this.VegzettsegGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.VegzettsegGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.VegzettsegGridView.CheckBoxbolKiugrik = true;
			this.VegzettsegGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.VegzettsegGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VEGMEGNEVEZES,
            this.VEGINTEZMENY,
            this.VEGOKIRATSZAM});
			this.VegzettsegGridView.ComboBoxLenyilik = false;
			this.VegzettsegGridView.CsakSzamTipusuMezok = false;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.VegzettsegGridView.DefaultCellStyle = dataGridViewCellStyle10;
			this.VegzettsegGridView.DuplaKattGomb = null;
			this.VegzettsegGridView.DynamicBackGround = true;
			this.VegzettsegGridView.errorProvider = null;
			this.VegzettsegGridView.KeresesEngedelyezett = true;
			this.VegzettsegGridView.Location = new System.Drawing.Point(6, 92);
			this.VegzettsegGridView.MultiSelect = false;
			this.VegzettsegGridView.Name = "VegzettsegGridView";
			this.VegzettsegGridView.NemKellCombotNyitniLegkozelebb = false;
			this.VegzettsegGridView.RowHeadersVisible = false;
			this.VegzettsegGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.VegzettsegGridView.Size = new System.Drawing.Size(844, 146);
			this.VegzettsegGridView.TabIndex = 5;
			this.VegzettsegGridView.UresCellabolEnterreKovetkezoCella = false;
			// 
			// VEGMEGNEVEZES
			// 
			this.VEGMEGNEVEZES.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.VEGMEGNEVEZES.FillWeight = 30F;
			this.VEGMEGNEVEZES.HeaderText = "Végzettség, szakképzettség, szakképesítés megnevezése";
			this.VEGMEGNEVEZES.MaxInputLength = 99;
			this.VEGMEGNEVEZES.Name = "VEGMEGNEVEZES";
			// 
			// VEGINTEZMENY
			// 
			this.VEGINTEZMENY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.VEGINTEZMENY.FillWeight = 50F;
			this.VEGINTEZMENY.HeaderText = "Okiratot kibocsátó intézmény neve";
			this.VEGINTEZMENY.MaxInputLength = 99;
			this.VEGINTEZMENY.Name = "VEGINTEZMENY";
			// 
			// VEGOKIRATSZAM
			// 
			this.VEGOKIRATSZAM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.VEGOKIRATSZAM.FillWeight = 20F;
			this.VEGOKIRATSZAM.HeaderText = "Okirat száma";
			this.VEGOKIRATSZAM.MaxInputLength = 24;
			this.VEGOKIRATSZAM.Name = "VEGOKIRATSZAM";
			// 
			// nyugdijPageNextButton
			// 
			this.nyugdijPageNextButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.nyugdijPageNextButton.Location = new System.Drawing.Point(952, 527);
			this.nyugdijPageNextButton.Name = "nyugdijPageNextButton";
			this.nyugdijPageNextButton.Size = new System.Drawing.Size(31, 21);
			this.nyugdijPageNextButton.TabIndex = 10;
			this.nyugdijPageNextButton.Text = ">>";
			this.nyugdijPageNextButton.UseVisualStyleBackColor = true;
			this.nyugdijPageNextButton.Click += new System.EventHandler(this.KovetkezoButton_Click);
			// 
			// tabForwardTextBox1
			// 
			this.tabForwardTextBox1.BackColor = System.Drawing.Color.Transparent;
			this.tabForwardTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tabForwardTextBox1.ForeColor = System.Drawing.SystemColors.Window;
			this.tabForwardTextBox1.Location = new System.Drawing.Point(236, 86);
			this.tabForwardTextBox1.Name = "tabForwardTextBox1";
			this.tabForwardTextBox1.ReadOnly = true;
			this.tabForwardTextBox1.Size = new System.Drawing.Size(15, 16);
			this.tabForwardTextBox1.TabIndex = 4;
			// 
			// nyugSzunVegTextBox
			// 
			this.nyugSzunVegTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.nyugSzunVegTextBox.Location = new System.Drawing.Point(588, 83);
			this.nyugSzunVegTextBox.Mask = "0000\\.00\\.00";
			this.nyugSzunVegTextBox.Name = "nyugSzunVegTextBox";
			this.nyugSzunVegTextBox.Size = new System.Drawing.Size(90, 23);
			this.nyugSzunVegTextBox.TabIndex = 7;
			this.nyugSzunVegTextBox.Visible = false;
			this.nyugSzunVegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nyugSzunVegTextBox_Validating);
			// 
			// nyugSzunKezdTextBox
			// 
			this.nyugSzunKezdTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.nyugSzunKezdTextBox.Location = new System.Drawing.Point(422, 83);
			this.nyugSzunKezdTextBox.Mask = "0000\\.00\\.00";
			this.nyugSzunKezdTextBox.Name = "nyugSzunKezdTextBox";
			this.nyugSzunKezdTextBox.Size = new System.Drawing.Size(90, 23);
			this.nyugSzunKezdTextBox.TabIndex = 6;
			this.nyugSzunKezdTextBox.Visible = false;
			this.nyugSzunKezdTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nyugSzunKezdTextBox_Validating);
			// 
			// nySzunTextBox
			// 
			this.nySzunTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(255)))), ((int)(((byte)(205)))));
			this.nySzunTextBox.Erteke = Ber.ChooseBox.Ertekek.IN;
			this.nySzunTextBox.Location = new System.Drawing.Point(212, 83);
			this.nySzunTextBox.MaxLength = 1;
			this.nySzunTextBox.Name = "nySzunTextBox";
			this.nySzunTextBox.Size = new System.Drawing.Size(19, 23);
			this.nySzunTextBox.TabIndex = 3;
			this.nySzunTextBox.Text = "N";
			this.nySzunTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nySzunTextBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Jobb;
			this.nySzunTextBox.ToolTipString = "I - Igen\nN - Nem";
			this.nySzunTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nySzunTextBox_Validating);
			// 
			// nyKezdTextBox
			// 
			this.nyKezdTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.nyKezdTextBox.Location = new System.Drawing.Point(211, 21);
			this.nyKezdTextBox.Mask = "0000\\.00\\.00";
			this.nyKezdTextBox.Name = "nyKezdTextBox";
			this.nyKezdTextBox.Size = new System.Drawing.Size(90, 23);
			this.nyKezdTextBox.TabIndex = 0;
			this.nyKezdTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nyKezdTextBox_Validating);
			// 
			// nyVegTextBox
			// 
			this.nyVegTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.nyVegTextBox.Location = new System.Drawing.Point(372, 21);
			this.nyVegTextBox.Mask = "0000\\.00\\.00";
			this.nyVegTextBox.Name = "nyVegTextBox";
			this.nyVegTextBox.Size = new System.Drawing.Size(90, 23);
			this.nyVegTextBox.TabIndex = 1;
			this.nyVegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nyVegTextBox_Validating);
			// 
			// nyKodListaControl
			// 
			this.nyKodListaControl.AlapErtek = null;
			this.nyKodListaControl.AzonositoLatszik = true;
			this.nyKodListaControl.ElobbErtek = false;
			this.nyKodListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.nyKodListaControl.KivalasztottAzon = "";
			this.nyKodListaControl.KivalasztottElem = "";
			this.nyKodListaControl.LehetUres = false;
			this.nyKodListaControl.Location = new System.Drawing.Point(212, 113);
			this.nyKodListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.nyKodListaControl.Name = "nyKodListaControl";
			this.nyKodListaControl.Size = new System.Drawing.Size(771, 25);
			this.nyKodListaControl.SorokSzama = 12;
			this.nyKodListaControl.TabIndex = 8;
			this.nyKodListaControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			this.nyKodListaControl.Leave += new System.EventHandler(this.ErvenytelenDBErtek_Leave);
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(27, 116);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(178, 16);
			this.label39.TabIndex = 8;
			this.label39.Text = "Kód a \'08-as bevalláshoz:";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(99, 86);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(106, 16);
			this.label40.TabIndex = 10;
			this.label40.Text = "Szüneteltetés:";
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(313, 24);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(53, 16);
			this.label58.TabIndex = 2;
			this.label58.Text = "-vége:";
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(18, 24);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(187, 16);
			this.label37.TabIndex = 0;
			this.label37.Text = "Nyugdíjas időszak kezdete:";
			// 
			// NyugSzunVegLabel
			// 
			this.NyugSzunVegLabel.AutoSize = true;
			this.NyugSzunVegLabel.Location = new System.Drawing.Point(535, 86);
			this.NyugSzunVegLabel.Name = "NyugSzunVegLabel";
			this.NyugSzunVegLabel.Size = new System.Drawing.Size(46, 16);
			this.NyugSzunVegLabel.TabIndex = 6;
			this.NyugSzunVegLabel.Text = "vége:";
			this.NyugSzunVegLabel.Visible = false;
			// 
			// NyugSzunKezdLabel
			// 
			this.NyugSzunKezdLabel.AutoSize = true;
			this.NyugSzunKezdLabel.Location = new System.Drawing.Point(253, 86);
			this.NyugSzunKezdLabel.Name = "NyugSzunKezdLabel";
			this.NyugSzunKezdLabel.Size = new System.Drawing.Size(163, 16);
			this.NyugSzunKezdLabel.TabIndex = 5;
			this.NyugSzunKezdLabel.Text = "Szüneteltetés kezdete:";
			this.NyugSzunKezdLabel.Visible = false;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(57, 53);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(148, 16);
			this.label21.TabIndex = 4;
			this.label21.Text = "Nyugdíjas törzsszám:";
			// 
			// nyTszamTextBox
			// 
			this.nyTszamTextBox.Location = new System.Drawing.Point(211, 50);
			this.nyTszamTextBox.Mask = "aaaaaaaaaaaaaaaaaaaa";
			this.nyTszamTextBox.Name = "nyTszamTextBox";
			this.nyTszamTextBox.PromptChar = ' ';
			this.nyTszamTextBox.Size = new System.Drawing.Size(172, 23);
			this.nyTszamTextBox.TabIndex = 2;
			// 
			// szemelyAdatokPage
			// 
			this.szemelyAdatokPage.Controls.Add(this.bankNevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.label22);
			this.szemelyAdatokPage.Controls.Add(this.szemelyiAdatokPageNextButton);
			this.szemelyAdatokPage.Controls.Add(this.EKHOGroupBox);
			this.szemelyAdatokPage.Controls.Add(this.label117);
			this.szemelyAdatokPage.Controls.Add(this.nevValtDatumMTextBox);
			this.szemelyAdatokPage.Controls.Add(this.telefonTextBox);
			this.szemelyAdatokPage.Controls.Add(this.tajTextBox);
			this.szemelyAdatokPage.Controls.Add(this.adoTextBox);
			this.szemelyAdatokPage.Controls.Add(this.vNevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.emailTextBox);
			this.szemelyAdatokPage.Controls.Add(this.kNevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.aVnevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.aKnevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.szulHelyTextBox);
			this.szemelyAdatokPage.Controls.Add(this.eVnevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.szVezNevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.eKnevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.szKerNevTextBox);
			this.szemelyAdatokPage.Controls.Add(this.szamalaszamTextBox);
			this.szemelyAdatokPage.Controls.Add(this.SzamalaszamLabel);
			this.szemelyAdatokPage.Controls.Add(this.EmailLabel);
			this.szemelyAdatokPage.Controls.Add(this.TelefonLabel);
			this.szemelyAdatokPage.Controls.Add(this.allamPolgListaControl);
			this.szemelyAdatokPage.Controls.Add(this.eTitulusListaControl);
			this.szemelyAdatokPage.Controls.Add(this.titulusListaControl);
			this.szemelyAdatokPage.Controls.Add(this.nemeListControl);
			this.szemelyAdatokPage.Controls.Add(this.label29);
			this.szemelyAdatokPage.Controls.Add(this.label26);
			this.szemelyAdatokPage.Controls.Add(this.label64);
			this.szemelyAdatokPage.Controls.Add(this.label114);
			this.szemelyAdatokPage.Controls.Add(this.label36);
			this.szemelyAdatokPage.Controls.Add(this.label24);
			this.szemelyAdatokPage.Controls.Add(this.label20);
			this.szemelyAdatokPage.Controls.Add(this.szulDatumTextBox);
			this.szemelyAdatokPage.Controls.Add(this.label19);
			this.szemelyAdatokPage.Controls.Add(this.label8);
			this.szemelyAdatokPage.Controls.Add(this.label96);
			this.szemelyAdatokPage.Controls.Add(this.label7);
			this.szemelyAdatokPage.Controls.Add(this.label95);
			this.szemelyAdatokPage.Controls.Add(this.label6);
			this.szemelyAdatokPage.Controls.Add(this.label3);
			this.szemelyAdatokPage.Controls.Add(this.label2);
			this.szemelyAdatokPage.Controls.Add(this.label1);
			this.szemelyAdatokPage.Controls.Add(this.groupBox1);
			this.szemelyAdatokPage.Location = new System.Drawing.Point(4, 25);
			this.szemelyAdatokPage.Name = "szemelyAdatokPage";
			this.szemelyAdatokPage.Padding = new System.Windows.Forms.Padding(3);
			this.szemelyAdatokPage.Size = new System.Drawing.Size(995, 554);
			this.szemelyAdatokPage.TabIndex = 0;
			this.szemelyAdatokPage.Text = "Személyi adatok";
			this.szemelyAdatokPage.UseVisualStyleBackColor = true;
			// 
			// bankNevTextBox
			// 
			this.bankNevTextBox.Location = new System.Drawing.Point(159, 396);
			this.bankNevTextBox.MaxLength = 80;
			this.bankNevTextBox.Name = "bankNevTextBox";
			this.bankNevTextBox.Size = new System.Drawing.Size(228, 23);
			this.bankNevTextBox.TabIndex = 36;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(70, 399);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(82, 16);
			this.label22.TabIndex = 501;
			this.label22.Text = "Bank neve:";
			// 
			// szemelyiAdatokPageNextButton
			// 
			this.szemelyiAdatokPageNextButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.szemelyiAdatokPageNextButton.Location = new System.Drawing.Point(951, 527);
			this.szemelyiAdatokPageNextButton.Name = "szemelyiAdatokPageNextButton";
			this.szemelyiAdatokPageNextButton.Size = new System.Drawing.Size(31, 21);
			this.szemelyiAdatokPageNextButton.TabIndex = 500;
			this.szemelyiAdatokPageNextButton.Text = ">>";
			this.szemelyiAdatokPageNextButton.UseVisualStyleBackColor = true;
			this.szemelyiAdatokPageNextButton.Click += new System.EventHandler(this.KovetkezoButton_Click);
			// 
			// EKHOGroupBox
			// 
			this.EKHOGroupBox.BorderColor = System.Drawing.Color.Gray;
			this.EKHOGroupBox.Controls.Add(this.egyebEGTLabel);
			this.EKHOGroupBox.Controls.Add(this.egyebEGTTextBox);
			this.EKHOGroupBox.Controls.Add(this.ekhoMaxLista);
			this.EKHOGroupBox.Controls.Add(this.label4);
			this.EKHOGroupBox.Controls.Add(this.HozottEKHOCalcBox);
			this.EKHOGroupBox.Controls.Add(this.HozottEKHOLabel);
			this.EKHOGroupBox.GradientEndColor = System.Drawing.SystemColors.Control;
			this.EKHOGroupBox.GradientStartColor = System.Drawing.Color.White;
			this.EKHOGroupBox.HeaderBoxFill = false;
			this.EKHOGroupBox.HeaderColor = System.Drawing.Color.LightCoral;
			this.EKHOGroupBox.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.EKHOGroupBox.HeaderMargin = new System.Drawing.Size(0, 0);
			this.EKHOGroupBox.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.EKHOGroupBox.HeaderText = "EKHO szerinti adózás";
			this.EKHOGroupBox.Image = null;
			this.EKHOGroupBox.ImageLocation = new System.Drawing.Point(4, 4);
			this.EKHOGroupBox.IsInfoBox = false;
			this.EKHOGroupBox.Location = new System.Drawing.Point(566, 388);
			this.EKHOGroupBox.MinimumSize = new System.Drawing.Size(164, 2);
			this.EKHOGroupBox.ModernStyle = true;
			this.EKHOGroupBox.Name = "EKHOGroupBox";
			this.EKHOGroupBox.Size = new System.Drawing.Size(416, 130);
			this.EKHOGroupBox.TabIndex = 47;
			// 
			// egyebEGTLabel
			// 
			this.egyebEGTLabel.AutoSize = true;
			this.egyebEGTLabel.BackColor = System.Drawing.Color.Transparent;
			this.egyebEGTLabel.Location = new System.Drawing.Point(31, 85);
			this.egyebEGTLabel.Name = "egyebEGTLabel";
			this.egyebEGTLabel.Size = new System.Drawing.Size(175, 16);
			this.egyebEGTLabel.TabIndex = 82;
			this.egyebEGTLabel.Tag = "Jelleg=[Alkalmazott,Bedolgozo, Egyeb]";
			this.egyebEGTLabel.Text = "EGT államban biztosított:";
			// 
			// egyebEGTTextBox
			// 
			this.egyebEGTTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(255)))), ((int)(((byte)(205)))));
			this.egyebEGTTextBox.Erteke = Ber.ChooseBox.Ertekek.IN;
			this.egyebEGTTextBox.Location = new System.Drawing.Point(208, 82);
			this.egyebEGTTextBox.MaxLength = 1;
			this.egyebEGTTextBox.Name = "egyebEGTTextBox";
			this.egyebEGTTextBox.Size = new System.Drawing.Size(19, 23);
			this.egyebEGTTextBox.TabIndex = 2;
			this.egyebEGTTextBox.Tag = "Jelleg=[Alkalmazott,Bedolgozo, Egyeb]";
			this.egyebEGTTextBox.Text = "N";
			this.egyebEGTTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.egyebEGTTextBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Fent;
			this.egyebEGTTextBox.ToolTipString = "Csak 9.5% ekho";
			// 
			// ekhoMaxLista
			// 
			this.ekhoMaxLista.AlapErtek = null;
			this.ekhoMaxLista.AzonositoLatszik = true;
			this.ekhoMaxLista.ElobbErtek = false;
			this.ekhoMaxLista.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.ekhoMaxLista.KivalasztottAzon = "";
			this.ekhoMaxLista.KivalasztottElem = "";
			this.ekhoMaxLista.LehetUres = false;
			this.ekhoMaxLista.Location = new System.Drawing.Point(208, 17);
			this.ekhoMaxLista.Margin = new System.Windows.Forms.Padding(4);
			this.ekhoMaxLista.Name = "ekhoMaxLista";
			this.ekhoMaxLista.Size = new System.Drawing.Size(195, 25);
			this.ekhoMaxLista.SorokSzama = 6;
			this.ekhoMaxLista.TabIndex = 0;
			this.ekhoMaxLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			this.ekhoMaxLista.Validating += new System.ComponentModel.CancelEventHandler(this.ekhoMaxLista_Validating);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(73, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(133, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "EKHO felső határa:";
			// 
			// HozottEKHOCalcBox
			// 
			this.HozottEKHOCalcBox.BackColor = System.Drawing.Color.LightCyan;
			this.HozottEKHOCalcBox.Egyseg = Ber.CalcBox.Mertekegyseg.Forint;
			this.HozottEKHOCalcBox.EgysegLathato = true;
			this.HozottEKHOCalcBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.HozottEKHOCalcBox.KeziModEngedelyezett = false;
			this.HozottEKHOCalcBox.LehetNegativ = false;
			this.HozottEKHOCalcBox.LehetNulla = true;
			this.HozottEKHOCalcBox.LehetUres = false;
			this.HozottEKHOCalcBox.Location = new System.Drawing.Point(208, 51);
			this.HozottEKHOCalcBox.MaxErtek = null;
			this.HozottEKHOCalcBox.MaxLength = 262;
			this.HozottEKHOCalcBox.MaxTizedesJegy = 0;
			this.HozottEKHOCalcBox.MindigEgeszetKijeloli = false;
			this.HozottEKHOCalcBox.MinErtek = null;
			this.HozottEKHOCalcBox.Name = "HozottEKHOCalcBox";
			this.HozottEKHOCalcBox.Size = new System.Drawing.Size(107, 23);
			this.HozottEKHOCalcBox.Szamologep = true;
			this.HozottEKHOCalcBox.TabIndex = 1;
			this.HozottEKHOCalcBox.Tag = "DefNonVisible;Jelleg=[Alkalmazott]";
			this.HozottEKHOCalcBox.Text = "0 Ft";
			this.HozottEKHOCalcBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.HozottEKHOCalcBox.Value = "0";
			this.HozottEKHOCalcBox.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.HozottEKHOCalcBox.ValueDecimal_Kezi = null;
			this.HozottEKHOCalcBox.VanFormazas = true;
			// 
			// HozottEKHOLabel
			// 
			this.HozottEKHOLabel.AutoSize = true;
			this.HozottEKHOLabel.BackColor = System.Drawing.Color.Transparent;
			this.HozottEKHOLabel.Location = new System.Drawing.Point(108, 54);
			this.HozottEKHOLabel.Name = "HozottEKHOLabel";
			this.HozottEKHOLabel.Size = new System.Drawing.Size(98, 16);
			this.HozottEKHOLabel.TabIndex = 80;
			this.HozottEKHOLabel.Tag = "DefNonVisible;Jelleg=[Alkalmazott]";
			this.HozottEKHOLabel.Text = "Hozott EKHO:";
			// 
			// label117
			// 
			this.label117.AutoSize = true;
			this.label117.Location = new System.Drawing.Point(758, 151);
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size(133, 16);
			this.label117.TabIndex = 49;
			this.label117.Text = "Névváltás dátuma:";
			// 
			// nevValtDatumMTextBox
			// 
			this.nevValtDatumMTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.nevValtDatumMTextBox.Location = new System.Drawing.Point(896, 148);
			this.nevValtDatumMTextBox.Mask = "0000\\.00\\.00";
			this.nevValtDatumMTextBox.Name = "nevValtDatumMTextBox";
			this.nevValtDatumMTextBox.Size = new System.Drawing.Size(90, 23);
			this.nevValtDatumMTextBox.TabIndex = 26;
			this.nevValtDatumMTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nevValtDatumMTextBox_Validating);
			// 
			// telefonTextBox
			// 
			this.telefonTextBox.Location = new System.Drawing.Point(159, 485);
			this.telefonTextBox.MaxLength = 15;
			this.telefonTextBox.Name = "telefonTextBox";
			this.telefonTextBox.Size = new System.Drawing.Size(189, 23);
			this.telefonTextBox.TabIndex = 46;
			// 
			// tajTextBox
			// 
			this.tajTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.tajTextBox.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tajTextBox.Location = new System.Drawing.Point(346, 47);
			this.tajTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.tajTextBox.Mask = "000 000 000";
			this.tajTextBox.Name = "tajTextBox";
			this.tajTextBox.Size = new System.Drawing.Size(107, 23);
			this.tajTextBox.TabIndex = 11;
			this.tajTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tajTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.tajTextBox.Leave += new System.EventHandler(this.TextBox_Leave);
			this.tajTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.tajTextBox_Validating);
			// 
			// adoTextBox
			// 
			this.adoTextBox.BackColor = global::Ber.Properties.Settings.Default.KotelezoHatterSzin;
			this.adoTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.adoTextBox.Location = new System.Drawing.Point(126, 47);
			this.adoTextBox.Mask = "0000000000";
			this.adoTextBox.Name = "adoTextBox";
			this.adoTextBox.PromptChar = ' ';
			this.adoTextBox.Size = new System.Drawing.Size(120, 23);
			this.adoTextBox.TabIndex = 9;
			this.adoTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.adoTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.adoTextBox_Validating);
			// 
			// vNevTextBox
			// 
			this.vNevTextBox.BackColor = global::Ber.Properties.Settings.Default.KotelezoHatterSzin;
			this.vNevTextBox.Location = new System.Drawing.Point(126, 18);
			this.vNevTextBox.MaxLength = 30;
			this.vNevTextBox.Name = "vNevTextBox";
			this.vNevTextBox.Size = new System.Drawing.Size(188, 23);
			this.vNevTextBox.TabIndex = 1;
			this.vNevTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.vNevTextBox_Validating);
			// 
			// emailTextBox
			// 
			this.emailTextBox.Location = new System.Drawing.Point(159, 455);
			this.emailTextBox.MaxLength = 60;
			this.emailTextBox.Name = "emailTextBox";
			this.emailTextBox.Size = new System.Drawing.Size(228, 23);
			this.emailTextBox.TabIndex = 44;
			this.emailTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.emailTextBox_Validating);
			// 
			// kNevTextBox
			// 
			this.kNevTextBox.BackColor = global::Ber.Properties.Settings.Default.KotelezoHatterSzin;
			this.kNevTextBox.Location = new System.Drawing.Point(413, 18);
			this.kNevTextBox.MaxLength = 30;
			this.kNevTextBox.Name = "kNevTextBox";
			this.kNevTextBox.Size = new System.Drawing.Size(176, 23);
			this.kNevTextBox.TabIndex = 3;
			this.kNevTextBox.Leave += new System.EventHandler(this.kNevTextBox_Leave);
			this.kNevTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.kNevTextBox_Validating);
			// 
			// aVnevTextBox
			// 
			this.aVnevTextBox.Location = new System.Drawing.Point(171, 148);
			this.aVnevTextBox.MaxLength = 30;
			this.aVnevTextBox.Name = "aVnevTextBox";
			this.aVnevTextBox.Size = new System.Drawing.Size(200, 23);
			this.aVnevTextBox.TabIndex = 27;
			// 
			// aKnevTextBox
			// 
			this.aKnevTextBox.Location = new System.Drawing.Point(566, 148);
			this.aKnevTextBox.MaxLength = 30;
			this.aKnevTextBox.Name = "aKnevTextBox";
			this.aKnevTextBox.Size = new System.Drawing.Size(170, 23);
			this.aKnevTextBox.TabIndex = 29;
			// 
			// szulHelyTextBox
			// 
			this.szulHelyTextBox.Location = new System.Drawing.Point(588, 47);
			this.szulHelyTextBox.MaxLength = 30;
			this.szulHelyTextBox.Name = "szulHelyTextBox";
			this.szulHelyTextBox.Size = new System.Drawing.Size(160, 23);
			this.szulHelyTextBox.TabIndex = 13;
			// 
			// eVnevTextBox
			// 
			this.eVnevTextBox.Location = new System.Drawing.Point(171, 119);
			this.eVnevTextBox.MaxLength = 30;
			this.eVnevTextBox.Name = "eVnevTextBox";
			this.eVnevTextBox.Size = new System.Drawing.Size(200, 23);
			this.eVnevTextBox.TabIndex = 21;
			// 
			// szVezNevTextBox
			// 
			this.szVezNevTextBox.Location = new System.Drawing.Point(171, 90);
			this.szVezNevTextBox.MaxLength = 30;
			this.szVezNevTextBox.Name = "szVezNevTextBox";
			this.szVezNevTextBox.Size = new System.Drawing.Size(200, 23);
			this.szVezNevTextBox.TabIndex = 17;
			// 
			// eKnevTextBox
			// 
			this.eKnevTextBox.Location = new System.Drawing.Point(566, 119);
			this.eKnevTextBox.MaxLength = 30;
			this.eKnevTextBox.Name = "eKnevTextBox";
			this.eKnevTextBox.Size = new System.Drawing.Size(203, 23);
			this.eKnevTextBox.TabIndex = 23;
			this.eKnevTextBox.Leave += new System.EventHandler(this.eKnevTextBox_Leave);
			// 
			// szKerNevTextBox
			// 
			this.szKerNevTextBox.Location = new System.Drawing.Point(566, 90);
			this.szKerNevTextBox.MaxLength = 30;
			this.szKerNevTextBox.Name = "szKerNevTextBox";
			this.szKerNevTextBox.Size = new System.Drawing.Size(203, 23);
			this.szKerNevTextBox.TabIndex = 19;
			// 
			// szamalaszamTextBox
			// 
			this.szamalaszamTextBox.Location = new System.Drawing.Point(159, 425);
			this.szamalaszamTextBox.Mask = "00000000-00000000-00000000";
			this.szamalaszamTextBox.Name = "szamalaszamTextBox";
			this.szamalaszamTextBox.Size = new System.Drawing.Size(228, 23);
			this.szamalaszamTextBox.TabIndex = 42;
			this.szamalaszamTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.szamalaszamTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.szamalaszamTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.szamalaszamTextBox_Validating);
			// 
			// SzamalaszamLabel
			// 
			this.SzamalaszamLabel.AutoSize = true;
			this.SzamalaszamLabel.Location = new System.Drawing.Point(30, 428);
			this.SzamalaszamLabel.Name = "SzamalaszamLabel";
			this.SzamalaszamLabel.Size = new System.Drawing.Size(122, 16);
			this.SzamalaszamLabel.TabIndex = 41;
			this.SzamalaszamLabel.Text = "Bankszámlaszám:";
			// 
			// EmailLabel
			// 
			this.EmailLabel.AutoSize = true;
			this.EmailLabel.Location = new System.Drawing.Point(98, 458);
			this.EmailLabel.Name = "EmailLabel";
			this.EmailLabel.Size = new System.Drawing.Size(54, 16);
			this.EmailLabel.TabIndex = 43;
			this.EmailLabel.Text = "E-mail:";
			// 
			// TelefonLabel
			// 
			this.TelefonLabel.AutoSize = true;
			this.TelefonLabel.Location = new System.Drawing.Point(89, 488);
			this.TelefonLabel.Name = "TelefonLabel";
			this.TelefonLabel.Size = new System.Drawing.Size(62, 16);
			this.TelefonLabel.TabIndex = 45;
			this.TelefonLabel.Text = "Telefon:";
			// 
			// allamPolgListaControl
			// 
			this.allamPolgListaControl.AlapErtek = null;
			this.allamPolgListaControl.AzonositoLatszik = true;
			this.allamPolgListaControl.ElobbErtek = false;
			this.allamPolgListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.allamPolgListaControl.KivalasztottAzon = "";
			this.allamPolgListaControl.KivalasztottElem = "";
			this.allamPolgListaControl.LehetUres = true;
			this.allamPolgListaControl.Location = new System.Drawing.Point(171, 175);
			this.allamPolgListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.allamPolgListaControl.Name = "allamPolgListaControl";
			this.allamPolgListaControl.Size = new System.Drawing.Size(255, 25);
			this.allamPolgListaControl.SorokSzama = 6;
			this.allamPolgListaControl.TabIndex = 31;
			this.allamPolgListaControl.TextBoxHatterszin = System.Drawing.SystemColors.Window;
			// 
			// eTitulusListaControl
			// 
			this.eTitulusListaControl.AlapErtek = null;
			this.eTitulusListaControl.AzonositoLatszik = true;
			this.eTitulusListaControl.ElobbErtek = false;
			this.eTitulusListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.eTitulusListaControl.KivalasztottAzon = "";
			this.eTitulusListaControl.KivalasztottElem = "";
			this.eTitulusListaControl.LehetUres = true;
			this.eTitulusListaControl.Location = new System.Drawing.Point(896, 118);
			this.eTitulusListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.eTitulusListaControl.Name = "eTitulusListaControl";
			this.eTitulusListaControl.Size = new System.Drawing.Size(64, 25);
			this.eTitulusListaControl.SorokSzama = 6;
			this.eTitulusListaControl.TabIndex = 25;
			this.eTitulusListaControl.TextBoxHatterszin = System.Drawing.SystemColors.Window;
			this.eTitulusListaControl.Leave += new System.EventHandler(this.ErvenytelenDBErtek_Leave);
			// 
			// titulusListaControl
			// 
			this.titulusListaControl.AlapErtek = null;
			this.titulusListaControl.AzonositoLatszik = true;
			this.titulusListaControl.ElobbErtek = false;
			this.titulusListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.titulusListaControl.KivalasztottAzon = "";
			this.titulusListaControl.KivalasztottElem = "";
			this.titulusListaControl.LehetUres = true;
			this.titulusListaControl.Location = new System.Drawing.Point(684, 18);
			this.titulusListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.titulusListaControl.Name = "titulusListaControl";
			this.titulusListaControl.Size = new System.Drawing.Size(85, 25);
			this.titulusListaControl.SorokSzama = 6;
			this.titulusListaControl.TabIndex = 5;
			this.titulusListaControl.TextBoxHatterszin = System.Drawing.SystemColors.Window;
			this.titulusListaControl.Leave += new System.EventHandler(this.ErvenytelenDBErtek_Leave);
			// 
			// nemeListControl
			// 
			this.nemeListControl.AlapErtek = null;
			this.nemeListControl.AzonositoLatszik = true;
			this.nemeListControl.ElobbErtek = false;
			this.nemeListControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.nemeListControl.KivalasztottAzon = "";
			this.nemeListControl.KivalasztottElem = "";
			this.nemeListControl.LehetUres = false;
			this.nemeListControl.Location = new System.Drawing.Point(894, 18);
			this.nemeListControl.Margin = new System.Windows.Forms.Padding(4);
			this.nemeListControl.Name = "nemeListControl";
			this.nemeListControl.Size = new System.Drawing.Size(60, 25);
			this.nemeListControl.SorokSzama = 6;
			this.nemeListControl.TabIndex = 7;
			this.nemeListControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			this.nemeListControl.Validating += new System.ComponentModel.CancelEventHandler(this.nemeListControl_Validating);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(424, 151);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(136, 16);
			this.label29.TabIndex = 28;
			this.label29.Text = "Anyja keresztneve:";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(24, 151);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(140, 16);
			this.label26.TabIndex = 26;
			this.label26.Text = "Anyja vezetékneve:";
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Location = new System.Drawing.Point(25, 179);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(139, 16);
			this.label64.TabIndex = 30;
			this.label64.Text = "Állampolgárság kód:";
			// 
			// label114
			// 
			this.label114.AutoSize = true;
			this.label114.Location = new System.Drawing.Point(795, 122);
			this.label114.Name = "label114";
			this.label114.Size = new System.Drawing.Size(94, 16);
			this.label114.TabIndex = 24;
			this.label114.Text = "Előző titulus:";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(619, 21);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(58, 16);
			this.label36.TabIndex = 4;
			this.label36.Text = "Titulus:";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(837, 21);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(50, 16);
			this.label24.TabIndex = 6;
			this.label24.Text = "Neme:";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(264, 51);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(75, 16);
			this.label20.TabIndex = 10;
			this.label20.Text = "TAJ szám:";
			// 
			// szulDatumTextBox
			// 
			this.szulDatumTextBox.BackColor = global::Ber.Properties.Settings.Default.KotelezoHatterSzin;
			this.szulDatumTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.szulDatumTextBox.Location = new System.Drawing.Point(874, 47);
			this.szulDatumTextBox.Mask = "0000\\.00\\.00";
			this.szulDatumTextBox.Name = "szulDatumTextBox";
			this.szulDatumTextBox.Size = new System.Drawing.Size(90, 23);
			this.szulDatumTextBox.TabIndex = 15;
			this.szulDatumTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.szulDatumTextBox_Validating);
			this.szulDatumTextBox.Validated += new System.EventHandler(this.szulDatumTextBox_Validated);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(771, 50);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(97, 16);
			this.label19.TabIndex = 14;
			this.label19.Text = "Születési idő:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(477, 51);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(105, 16);
			this.label8.TabIndex = 12;
			this.label8.Text = "Születési hely:";
			// 
			// label96
			// 
			this.label96.AutoSize = true;
			this.label96.Location = new System.Drawing.Point(435, 122);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(125, 16);
			this.label96.TabIndex = 22;
			this.label96.Text = "Előző keresztnév:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(410, 93);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(150, 16);
			this.label7.TabIndex = 18;
			this.label7.Text = "Születési keresztnév:";
			// 
			// label95
			// 
			this.label95.AutoSize = true;
			this.label95.Location = new System.Drawing.Point(35, 122);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(129, 16);
			this.label95.TabIndex = 20;
			this.label95.Text = "Előző vezetéknév:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 93);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(154, 16);
			this.label6.TabIndex = 16;
			this.label6.Text = "Születési vezetéknév:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 50);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(102, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Adóazonosító:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(320, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Keresztnév:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(29, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vezetéknév:";
			// 
			// groupBox1
			// 
			this.groupBox1.BorderColor = System.Drawing.Color.Gray;
			this.groupBox1.Controls.Add(this.vaneLevCimTextBox);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.lCimEpuletTextBox);
			this.groupBox1.Controls.Add(this.cimEpuletTextBox);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label46);
			this.groupBox1.Controls.Add(this.cimIrszamTextBox);
			this.groupBox1.Controls.Add(this.label47);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.cimLepcsohazTextBox);
			this.groupBox1.Controls.Add(this.lKoztJellListaControl);
			this.groupBox1.Controls.Add(this.lCimHszTextBox);
			this.groupBox1.Controls.Add(this.lCimLepcsohazTextBox);
			this.groupBox1.Controls.Add(this.lCimKoztTextBox);
			this.groupBox1.Controls.Add(this.cimHszTextBox);
			this.groupBox1.Controls.Add(this.lCimIrszamTextBox);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label45);
			this.groupBox1.Controls.Add(this.label41);
			this.groupBox1.Controls.Add(this.label48);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.cimEmeletTextBox);
			this.groupBox1.Controls.Add(this.label44);
			this.groupBox1.Controls.Add(this.koztJellListaControl);
			this.groupBox1.Controls.Add(this.lCimEmeletTextBox);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label42);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.cimKoztTextBox);
			this.groupBox1.Controls.Add(this.label49);
			this.groupBox1.Controls.Add(this.cimHelysegTextBox);
			this.groupBox1.Controls.Add(this.label43);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.lCimAjtoTextBox);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.cimAjtoTextBox);
			this.groupBox1.Controls.Add(this.lCimHelysegTextBox);
			this.groupBox1.GradientEndColor = System.Drawing.SystemColors.Control;
			this.groupBox1.GradientStartColor = System.Drawing.Color.White;
			this.groupBox1.HeaderBoxFill = false;
			this.groupBox1.HeaderColor = System.Drawing.Color.LightCoral;
			this.groupBox1.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.groupBox1.HeaderMargin = new System.Drawing.Size(0, 0);
			this.groupBox1.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
			this.groupBox1.HeaderText = "Cím";
			this.groupBox1.Image = null;
			this.groupBox1.ImageLocation = new System.Drawing.Point(4, 4);
			this.groupBox1.IsInfoBox = false;
			this.groupBox1.Location = new System.Drawing.Point(6, 205);
			this.groupBox1.MinimumSize = new System.Drawing.Size(47, 2);
			this.groupBox1.ModernStyle = true;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(981, 173);
			this.groupBox1.TabIndex = 32;
			// 
			// vaneLevCimTextBox
			// 
			this.vaneLevCimTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(255)))), ((int)(((byte)(205)))));
			this.vaneLevCimTextBox.Erteke = Ber.ChooseBox.Ertekek.IN;
			this.vaneLevCimTextBox.Location = new System.Drawing.Point(373, 80);
			this.vaneLevCimTextBox.MaxLength = 1;
			this.vaneLevCimTextBox.Name = "vaneLevCimTextBox";
			this.vaneLevCimTextBox.Size = new System.Drawing.Size(19, 23);
			this.vaneLevCimTextBox.TabIndex = 20;
			this.vaneLevCimTextBox.Text = "N";
			this.vaneLevCimTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.vaneLevCimTextBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Jobb;
			this.vaneLevCimTextBox.ToolTipString = "I - Igen\nN - Nem";
			this.vaneLevCimTextBox.TextChanged += new System.EventHandler(this.vaneLevCimTextBox_TextChanged);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(12, 19);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(63, 16);
			this.label18.TabIndex = 1;
			this.label18.Text = "ir. szám:";
			// 
			// lCimEpuletTextBox
			// 
			this.lCimEpuletTextBox.Enabled = false;
			this.lCimEpuletTextBox.Location = new System.Drawing.Point(589, 141);
			this.lCimEpuletTextBox.MaxLength = 10;
			this.lCimEpuletTextBox.Name = "lCimEpuletTextBox";
			this.lCimEpuletTextBox.Size = new System.Drawing.Size(38, 23);
			this.lCimEpuletTextBox.TabIndex = 32;
			// 
			// cimEpuletTextBox
			// 
			this.cimEpuletTextBox.Location = new System.Drawing.Point(589, 42);
			this.cimEpuletTextBox.MaxLength = 10;
			this.cimEpuletTextBox.Name = "cimEpuletTextBox";
			this.cimEpuletTextBox.Size = new System.Drawing.Size(38, 23);
			this.cimEpuletTextBox.TabIndex = 12;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(633, 45);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(79, 16);
			this.label11.TabIndex = 13;
			this.label11.Text = "lépcsőház:";
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.BackColor = System.Drawing.Color.Transparent;
			this.label46.Location = new System.Drawing.Point(528, 144);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(55, 16);
			this.label46.TabIndex = 31;
			this.label46.Text = "épület:";
			// 
			// cimIrszamTextBox
			// 
			this.cimIrszamTextBox.Location = new System.Drawing.Point(83, 16);
			this.cimIrszamTextBox.Mask = "000000";
			this.cimIrszamTextBox.Name = "cimIrszamTextBox";
			this.cimIrszamTextBox.PromptChar = ' ';
			this.cimIrszamTextBox.Size = new System.Drawing.Size(60, 23);
			this.cimIrszamTextBox.TabIndex = 2;
			this.cimIrszamTextBox.Validated += new System.EventHandler(this.cimIrszamTextBox_Validated);
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.BackColor = System.Drawing.Color.Transparent;
			this.label47.Location = new System.Drawing.Point(633, 144);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(79, 16);
			this.label47.TabIndex = 33;
			this.label47.Text = "lépcsőház:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(528, 45);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(55, 16);
			this.label10.TabIndex = 11;
			this.label10.Text = "épület:";
			// 
			// cimLepcsohazTextBox
			// 
			this.cimLepcsohazTextBox.Location = new System.Drawing.Point(718, 42);
			this.cimLepcsohazTextBox.MaxLength = 10;
			this.cimLepcsohazTextBox.Name = "cimLepcsohazTextBox";
			this.cimLepcsohazTextBox.Size = new System.Drawing.Size(45, 23);
			this.cimLepcsohazTextBox.TabIndex = 14;
			// 
			// lKoztJellListaControl
			// 
			this.lKoztJellListaControl.AlapErtek = "utca";
			this.lKoztJellListaControl.AzonositoLatszik = true;
			this.lKoztJellListaControl.BackColor = System.Drawing.Color.Transparent;
			this.lKoztJellListaControl.ElobbErtek = false;
			this.lKoztJellListaControl.Enabled = false;
			this.lKoztJellListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lKoztJellListaControl.KivalasztottAzon = "";
			this.lKoztJellListaControl.KivalasztottElem = "";
			this.lKoztJellListaControl.LehetUres = true;
			this.lKoztJellListaControl.Location = new System.Drawing.Point(244, 141);
			this.lKoztJellListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.lKoztJellListaControl.Name = "lKoztJellListaControl";
			this.lKoztJellListaControl.Size = new System.Drawing.Size(146, 25);
			this.lKoztJellListaControl.SorokSzama = 6;
			this.lKoztJellListaControl.TabIndex = 28;
			this.lKoztJellListaControl.TextBoxHatterszin = System.Drawing.SystemColors.Window;
			this.lKoztJellListaControl.Leave += new System.EventHandler(this.ErvenytelenDBErtek_Leave);
			// 
			// lCimHszTextBox
			// 
			this.lCimHszTextBox.Enabled = false;
			this.lCimHszTextBox.Location = new System.Drawing.Point(474, 141);
			this.lCimHszTextBox.MaxLength = 10;
			this.lCimHszTextBox.Name = "lCimHszTextBox";
			this.lCimHszTextBox.Size = new System.Drawing.Size(48, 23);
			this.lCimHszTextBox.TabIndex = 30;
			// 
			// lCimLepcsohazTextBox
			// 
			this.lCimLepcsohazTextBox.Enabled = false;
			this.lCimLepcsohazTextBox.Location = new System.Drawing.Point(718, 141);
			this.lCimLepcsohazTextBox.MaxLength = 10;
			this.lCimLepcsohazTextBox.Name = "lCimLepcsohazTextBox";
			this.lCimLepcsohazTextBox.Size = new System.Drawing.Size(45, 23);
			this.lCimLepcsohazTextBox.TabIndex = 34;
			// 
			// lCimKoztTextBox
			// 
			this.lCimKoztTextBox.Enabled = false;
			this.lCimKoztTextBox.Location = new System.Drawing.Point(671, 115);
			this.lCimKoztTextBox.MaxLength = 30;
			this.lCimKoztTextBox.Name = "lCimKoztTextBox";
			this.lCimKoztTextBox.Size = new System.Drawing.Size(206, 23);
			this.lCimKoztTextBox.TabIndex = 26;
			// 
			// cimHszTextBox
			// 
			this.cimHszTextBox.Location = new System.Drawing.Point(473, 42);
			this.cimHszTextBox.MaxLength = 10;
			this.cimHszTextBox.Name = "cimHszTextBox";
			this.cimHszTextBox.Size = new System.Drawing.Size(49, 23);
			this.cimHszTextBox.TabIndex = 10;
			// 
			// lCimIrszamTextBox
			// 
			this.lCimIrszamTextBox.Enabled = false;
			this.lCimIrszamTextBox.Location = new System.Drawing.Point(83, 115);
			this.lCimIrszamTextBox.Mask = "000000";
			this.lCimIrszamTextBox.Name = "lCimIrszamTextBox";
			this.lCimIrszamTextBox.PromptChar = ' ';
			this.lCimIrszamTextBox.Size = new System.Drawing.Size(60, 23);
			this.lCimIrszamTextBox.TabIndex = 22;
			this.lCimIrszamTextBox.Validated += new System.EventHandler(this.lCimIrszamTextBox_Validated);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(769, 45);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(58, 16);
			this.label12.TabIndex = 15;
			this.label12.Text = "emelet:";
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.BackColor = System.Drawing.Color.Transparent;
			this.label45.Location = new System.Drawing.Point(397, 144);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(70, 16);
			this.label45.TabIndex = 29;
			this.label45.Text = "házszám:";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.BackColor = System.Drawing.Color.Transparent;
			this.label41.Location = new System.Drawing.Point(12, 118);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(63, 16);
			this.label41.TabIndex = 21;
			this.label41.Text = "ir. szám:";
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.BackColor = System.Drawing.Color.Transparent;
			this.label48.Location = new System.Drawing.Point(769, 144);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(58, 16);
			this.label48.TabIndex = 35;
			this.label48.Text = "emelet:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(397, 45);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(70, 16);
			this.label9.TabIndex = 9;
			this.label9.Text = "házszám:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(161, 20);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(64, 16);
			this.label17.TabIndex = 3;
			this.label17.Text = "helység:";
			// 
			// cimEmeletTextBox
			// 
			this.cimEmeletTextBox.Location = new System.Drawing.Point(833, 42);
			this.cimEmeletTextBox.MaxLength = 10;
			this.cimEmeletTextBox.Name = "cimEmeletTextBox";
			this.cimEmeletTextBox.Size = new System.Drawing.Size(44, 23);
			this.cimEmeletTextBox.TabIndex = 16;
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.BackColor = System.Drawing.Color.Transparent;
			this.label44.Location = new System.Drawing.Point(12, 144);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(229, 16);
			this.label44.TabIndex = 27;
			this.label44.Text = "közterület jellege (út, utca stb.):";
			// 
			// koztJellListaControl
			// 
			this.koztJellListaControl.AlapErtek = "utca";
			this.koztJellListaControl.AzonositoLatszik = true;
			this.koztJellListaControl.BackColor = System.Drawing.Color.Transparent;
			this.koztJellListaControl.ElobbErtek = false;
			this.koztJellListaControl.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.koztJellListaControl.KivalasztottAzon = "";
			this.koztJellListaControl.KivalasztottElem = "";
			this.koztJellListaControl.LehetUres = false;
			this.koztJellListaControl.Location = new System.Drawing.Point(244, 42);
			this.koztJellListaControl.Margin = new System.Windows.Forms.Padding(4);
			this.koztJellListaControl.Name = "koztJellListaControl";
			this.koztJellListaControl.Size = new System.Drawing.Size(146, 25);
			this.koztJellListaControl.SorokSzama = 6;
			this.koztJellListaControl.TabIndex = 8;
			this.koztJellListaControl.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
			this.koztJellListaControl.Leave += new System.EventHandler(this.ErvenytelenDBErtek_Leave);
			// 
			// lCimEmeletTextBox
			// 
			this.lCimEmeletTextBox.Enabled = false;
			this.lCimEmeletTextBox.Location = new System.Drawing.Point(833, 141);
			this.lCimEmeletTextBox.MaxLength = 10;
			this.lCimEmeletTextBox.Name = "lCimEmeletTextBox";
			this.lCimEmeletTextBox.Size = new System.Drawing.Size(44, 23);
			this.lCimEmeletTextBox.TabIndex = 36;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(12, 45);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(229, 16);
			this.label15.TabIndex = 7;
			this.label15.Text = "közterület jellege (út, utca stb.):";
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.BackColor = System.Drawing.Color.Transparent;
			this.label42.Location = new System.Drawing.Point(160, 118);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(64, 16);
			this.label42.TabIndex = 23;
			this.label42.Text = "helység:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(883, 45);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(40, 16);
			this.label13.TabIndex = 17;
			this.label13.Text = "ajtó:";
			// 
			// cimKoztTextBox
			// 
			this.cimKoztTextBox.Location = new System.Drawing.Point(671, 16);
			this.cimKoztTextBox.MaxLength = 30;
			this.cimKoztTextBox.Name = "cimKoztTextBox";
			this.cimKoztTextBox.Size = new System.Drawing.Size(206, 23);
			this.cimKoztTextBox.TabIndex = 6;
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.BackColor = System.Drawing.Color.Transparent;
			this.label49.Location = new System.Drawing.Point(883, 141);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(40, 16);
			this.label49.TabIndex = 37;
			this.label49.Text = "ajtó:";
			// 
			// cimHelysegTextBox
			// 
			this.cimHelysegTextBox.Location = new System.Drawing.Point(231, 16);
			this.cimHelysegTextBox.MaxLength = 30;
			this.cimHelysegTextBox.Name = "cimHelysegTextBox";
			this.cimHelysegTextBox.Size = new System.Drawing.Size(204, 23);
			this.cimHelysegTextBox.TabIndex = 4;
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.BackColor = System.Drawing.Color.Transparent;
			this.label43.Location = new System.Drawing.Point(440, 118);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(224, 16);
			this.label43.TabIndex = 25;
			this.label43.Text = "közterület (utca, tér stb.) neve:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(1, 83);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(364, 16);
			this.label14.TabIndex = 19;
			this.label14.Text = "Van a fentitől eltérő tartózkodási hely, levelezési cím?";
			// 
			// lCimAjtoTextBox
			// 
			this.lCimAjtoTextBox.Enabled = false;
			this.lCimAjtoTextBox.Location = new System.Drawing.Point(929, 138);
			this.lCimAjtoTextBox.Mask = "&&&&&&";
			this.lCimAjtoTextBox.Name = "lCimAjtoTextBox";
			this.lCimAjtoTextBox.PromptChar = ' ';
			this.lCimAjtoTextBox.Size = new System.Drawing.Size(47, 23);
			this.lCimAjtoTextBox.TabIndex = 38;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(441, 19);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(224, 16);
			this.label16.TabIndex = 5;
			this.label16.Text = "közterület (utca, tér stb.) neve:";
			// 
			// cimAjtoTextBox
			// 
			this.cimAjtoTextBox.Location = new System.Drawing.Point(929, 42);
			this.cimAjtoTextBox.Mask = "&&&&&&";
			this.cimAjtoTextBox.Name = "cimAjtoTextBox";
			this.cimAjtoTextBox.PromptChar = ' ';
			this.cimAjtoTextBox.Size = new System.Drawing.Size(47, 23);
			this.cimAjtoTextBox.TabIndex = 18;
			// 
			// lCimHelysegTextBox
			// 
			this.lCimHelysegTextBox.Enabled = false;
			this.lCimHelysegTextBox.Location = new System.Drawing.Point(230, 115);
			this.lCimHelysegTextBox.MaxLength = 30;
			this.lCimHelysegTextBox.Name = "lCimHelysegTextBox";
			this.lCimHelysegTextBox.Size = new System.Drawing.Size(204, 23);
			this.lCimHelysegTextBox.TabIndex = 24;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.szemelyAdatokPage);
			this.tabControl.Controls.Add(this.nyugdijPage);
			this.tabControl.Controls.Add(this.gyerekPage);
			this.tabControl.Controls.Add(this.emlekezPage);
			this.tabControl.Controls.Add(this.csatolPage);
			this.tabControl.Controls.Add(this.jogviszonyPage);
			this.tabControl.Location = new System.Drawing.Point(0, 35);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(1003, 583);
			this.tabControl.TabIndex = 1;
			this.tabControl.TabStop = false;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			this.tabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyDown);
			// 
			// errorProviderSzulDatum
			// 
			this.errorProviderSzulDatum.ContainerControl = this;
			this.errorProviderSzulDatum.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderSzulDatum.Icon")));
			// 
			// SzemelyTorzsForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1003, 663);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.labelFH56);
			this.Controls.Add(this.KovetkezoMentesButton);
			this.Controls.Add(this.MegseButton);
			this.Controls.Add(this.ElozoButton);
			this.KeyPreview = false;
			this.Megjelenites = Ber.OsForm.MegjelenitesiMod.Jobbrol;
			this.Name = "SzemelyTorzsForm";
			this.Text = "Személytörzs";
			this.Load += new System.EventHandler(this.SzemelyTorzsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elozoNyPenztDataGridView)).EndInit();
			this.jogviszonyPage.ResumeLayout(false);
			this.jogviszonyPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.jogViszDataGridView)).EndInit();
			this.csatolPage.ResumeLayout(false);
			this.csatolPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CsatolmanyokDataGridView)).EndInit();
			this.emlekezPage.ResumeLayout(false);
			this.EmlekSzovegGroupBox.ResumeLayout(false);
			this.EmlekSzovegGroupBox.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.emlekztDataGridView)).EndInit();
			this.gyerekPage.ResumeLayout(false);
			this.HazastarsGroupBoxControl.ResumeLayout(false);
			this.HazastarsGroupBoxControl.PerformLayout();
			this.EltartottgroupBox.ResumeLayout(false);
			this.EltartottgroupBox.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eltartottDataGridView)).EndInit();
			this.nyugdijPage.ResumeLayout(false);
			this.nyugdijPage.PerformLayout();
			this.VegzettsegGroupBoxControl.ResumeLayout(false);
			this.VegzettsegGroupBoxControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.VegzettsegGridView)).EndInit();
			this.szemelyAdatokPage.ResumeLayout(false);
			this.szemelyAdatokPage.PerformLayout();
			this.EKHOGroupBox.ResumeLayout(false);
			this.EKHOGroupBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderSzulDatum)).EndInit();
			this.ResumeLayout(false);

		}


		#endregion


	}
}

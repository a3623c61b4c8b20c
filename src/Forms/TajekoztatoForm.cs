/*
 * Collects the details of a notice about working conditions for one employment relationship and,
 * when OK is clicked, writes them as named fields into an RTFRiportAlap report. The constructor
 * builds the controls, fills the three choice lists, shows the person's name and selects a default
 * for the collective agreement list. Validated handlers show or hide the shift time rows and the
 * free-text schedule box to match the current list choices. The FEOR button copies a stored job
 * description into the duties box. Nothing reaches the report until OK calls
 * RiportAdatokFeltoltese, which reads every control at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ber.Konstans;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Uses errorProviderAll, DatumValidalas, CtrlEnterGomb, BillentyukezelesOsFormon and
    /// ValidateChildren(Control) from OsForm, since none of them is declared here.
    /// </summary>
    public class TajekoztatoForm : OsForm
    {
        /// <summary>
        /// The report that receives the fields; it is assigned at the end of the constructor and
        /// read only by RiportAdatokFeltoltese.
        /// </summary>
        RTFRiportAlap Riport;
        /// <summary>
        /// Supplies the person's name when the form loads and the FEOR number for the job
        /// description lookup.
        /// </summary>
        JOGVISZONY jogviszony;

        /// <summary>
        /// These texts are both the list items shown and the values written to the report, and
        /// MUNKREND_TOBBMU is also compared against the selection, so a changed text changes the
        /// output and the shift logic together.
        /// </summary>
        private const string MUNKREND_1MU = "egy műszakos";
        private const string MUNKREND_MEGSZN = "megszakítás nélküli";
        private const string MUNKREND_TOBBMU = "több műszakos";
        private const string MUNKREND_IDENY = "idényjellegű";
        private const string MUNKREND_KESZNEL = "készenléti jellegű";

        private const string BEOSZT_1MU = "állandó 1. műszak";
        private const string BEOSZT_DU = "állandó délután";
        private const string BEOSZT_EJ = "állandó éjszaka";
        private const string BEOSZT_VALT = "időszakonként változik";
        /// <summary>
        /// When this item is chosen, the free-text box becomes visible and its text replaces the
        /// list value in the report.
        /// </summary>
        private const string BEOSZT_EGYEB = "beírandó szöveg";

        /// <summary>
        /// KOLLEKTIV_NEM is selected on load, so the field is filled even if the user never touches
        /// this list.
        /// </summary>
        private const string KOLLEKTIV_IGEN = "tartozik";
        private const string KOLLEKTIV_NEM = "nem tartozik";

        private System.ComponentModel.IContainer components;
        private Button OKbutton;
        private Label labelFH90;
        private Label label6;
        private Label NevLabel;
        private ChooseBox x1TextBox;
        private Label label3;
        private Label label4;
        private Label mu1Label;
        private ListaUserControl kollektivSzerzLista;
        private Label label26;
        private ListaUserControl muszakBeosztasLista;
        private Label xEgyLabel;
        private TextBox egyebMuszakBeosztasTextBox;
        private RichTextBox szabadPontTextBox;
        private ListaUserControl munkarendLista;
        private TabForwardTextBox tabForwardTextBox1;
        private Label mu3Label;
        private Label mu2Label;
        private MaskedTextBox mu1VegTextBox;
        private MaskedTextBox mu1KezdTextBox;
        private Label mu1ElLabel;
        private TabForwardTextBox tabForwardTextBox5;
        private TabForwardTextBox tabForwardTextBox6;
        private MaskedTextBox mu2VegTextBox;
        private MaskedTextBox mu2KezdTextBox;
        private Label mu2ElLabel;
        private TabForwardTextBox tabForwardTextBox7;
        private MaskedTextBox mu3VegTextBox;
        private MaskedTextBox mu3KezdTextBox;
        private Label mu3ElLabel;
        private Label label1;
        private RichTextBox munkakorFeladTextBox;
        private Label label2;
        private Button FeltoltesFEORButton;

        public TajekoztatoForm(RTFRiportAlap riport, JOGVISZONY Jogviszony)
        {
            InitializeComponent();

            jogviszony = Jogviszony;
            this.BillentyukezelesOsFormon = true;
            CtrlEnterGomb = OKbutton;
            // The FEOR fill button works only when the owner flag MaxVerziosFunkciok is set;
            // otherwise the duties are typed by hand.
            if (Globalis.Tulajdonos.MaxVerziosFunkciok)
            {
                this.FeltoltesFEORButton.Enabled = true;
            }
            else
            {
                this.FeltoltesFEORButton.Enabled = false;
            }


            // The lists are filled first so that the KOLLEKTIV_NEM item exists when
            // AdatokBetoltese selects it.
            ListakFeltoltese();
            AdatokBetoltese();

            Riport = riport;
        }


        /// <summary>
        /// Listák feltöltése
        /// </summary>
        private void ListakFeltoltese()
        {
            this.munkarendLista.ListaMegadas(new List<string>
            { MUNKREND_1MU, MUNKREND_MEGSZN, MUNKREND_TOBBMU, MUNKREND_IDENY, MUNKREND_KESZNEL });

            this.muszakBeosztasLista.ListaMegadas(new List<string>
            { BEOSZT_1MU, BEOSZT_DU, BEOSZT_EJ, BEOSZT_VALT, BEOSZT_EGYEB});

            this.kollektivSzerzLista.ListaMegadas(new List<string>
            { KOLLEKTIV_IGEN, KOLLEKTIV_NEM});
        }

        /// <summary>
        /// Adatok betöltése az űrlapra
        /// </summary>
        private void AdatokBetoltese()
        {
            NevLabel.Text = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani);
            kollektivSzerzLista.KivalasztottElem = KOLLEKTIV_NEM;

            ValidateChildren(this);
        }

        /// <summary>
        /// OK gombra történő kattintás
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            // The fields are written before Close, so closing by any other route leaves the report
            // without these fields.
            RiportAdatokFeltoltese();
            Close();
        }

        /// <summary>
        /// Feltölti a riport mezőket a felhasználói megadásokkal.
        /// </summary>
        private void RiportAdatokFeltoltese()
        {
            Riport.MezoHozzaad("TAJEKOZTATO_MUNKAREND", munkarendLista.KivalasztottElem);

            // Example: if the user picks "beírandó szöveg" and types a custom schedule, the custom
            // text is written; otherwise the chosen list text is written.
            Riport.MezoHozzaad("TAJEKOZTATO_MUSZAKBEOSZTAS", muszakBeosztasLista.KivalasztottElem == BEOSZT_EGYEB ? 
                egyebMuszakBeosztasTextBox.Text : muszakBeosztasLista.KivalasztottElem);

            string muszak1 = "";
            string muszak2 = "";
            string muszak3 = "";
            // Shift lines are built only for "több műszakos", so for any other work schedule all
            // three shift fields are written as empty strings.
            if (munkarendLista.KivalasztottElem == MUNKREND_TOBBMU)
            {
                // Only the start box is checked. A full "06:00" is five characters and passes. The
                // end box is used as typed: start "06:00" with end "14:00" gives "- 1. műszak:
                // 06:00 órától 14:00-ig." plus a newline.
                if (mu1KezdTextBox.Text.Length > 3)
                {
                    muszak1 = "- 1. műszak: [TAJEKOZTATO_MUSZAK_1_KEZDETE] órától [TAJEKOZTATO_MUSZAK_1_VEGE]-ig.\n";
                    muszak1 = muszak1.Replace("[TAJEKOZTATO_MUSZAK_1_KEZDETE]", mu1KezdTextBox.Text);
                    muszak1 = muszak1.Replace("[TAJEKOZTATO_MUSZAK_1_VEGE]", mu1VegTextBox.Text);
                }

                if (mu2KezdTextBox.Text.Length > 3)
                {
                    muszak2 = "- 2. műszak: [TAJEKOZTATO_MUSZAK_2_KEZDETE] órától [TAJEKOZTATO_MUSZAK_2_VEGE]-ig.\n";
                    muszak2 = muszak2.Replace("[TAJEKOZTATO_MUSZAK_2_KEZDETE]", mu2KezdTextBox.Text);
                    muszak2 = muszak2.Replace("[TAJEKOZTATO_MUSZAK_2_VEGE]", mu2VegTextBox.Text);
                }

                if (mu3KezdTextBox.Text.Length > 3)
                {
                    muszak3 = "- 3. műszak: [TAJEKOZTATO_MUSZAK_3_KEZDETE] órától [TAJEKOZTATO_MUSZAK_3_VEGE]-ig.\n";
                    muszak3 = muszak3.Replace("[TAJEKOZTATO_MUSZAK_3_KEZDETE]", mu3KezdTextBox.Text);
                    muszak3 = muszak3.Replace("[TAJEKOZTATO_MUSZAK_3_VEGE]", mu3VegTextBox.Text);
                }
            }

            // All three fields are always added, even when empty, so each shift field in the
            // report gets a value either way.
            Riport.MezoHozzaad("TAJEKOZTATO_MUSZAK1", muszak1);
            Riport.MezoHozzaad("TAJEKOZTATO_MUSZAK2", muszak2);
            Riport.MezoHozzaad("TAJEKOZTATO_MUSZAK3", muszak3);

            Riport.MezoHozzaad("TAJEKOZTATO_MUNKAKOR_FELADAT", munkakorFeladTextBox.Text);

            Riport.MezoHozzaad("TAJEKOZTATO_KOLLEKTIV_SZERZODES", kollektivSzerzLista.KivalasztottElem);

            // "I" inserts a separator and the [!#VALLALAT_UGYINTEZO] placeholder into the report
            // text, and any other value inserts nothing. The box starts as "I".
            if (x1TextBox.Text == "I")
            {
                Riport.MezoHozzaad("TAJEKOZTATO_ADATKEZELES", ", [!#VALLALAT_UGYINTEZO] ");
            }
            else
            {
                Riport.MezoHozzaad("TAJEKOZTATO_ADATKEZELES", "");
            }

            if (szabadPontTextBox.Text != "")
            {
                // The free-text point is numbered "10. ". When the box is empty, the field is
                // empty and the point is left out altogether.
                Riport.MezoHozzaad("TAJEKOZTATO_SZABADON_KITOLTHETO_PONT", "10. " + szabadPontTextBox.Text);
            }
            else
            {
                Riport.MezoHozzaad("TAJEKOZTATO_SZABADON_KITOLTHETO_PONT", "");
            }
        }

        /// <summary>
        /// dátum alapú validalás
        /// </summary>
        private void muszakTextBox_Validated(object sender, EventArgs e)
        {
            // Shared by all six shift time boxes. Errors are reported through errorProviderAll,
            // and the check runs only after focus leaves a box.
            if (sender is MaskedTextBox)
            {
                DatumValidalas(sender as MaskedTextBox, errorProviderAll, true, true);
            }
        }

        /// <summary>
        /// Műszakbeosztás listán történő kiválasztás
        /// </summary>
        private void muszakBeosztasLista_Validated(object sender, EventArgs e)
        {
            // Hiding the box does not clear its text. That text is ignored anyway unless
            // BEOSZT_EGYEB is the selection when OK is clicked.
            if (this.muszakBeosztasLista.KivalasztottElem == BEOSZT_EGYEB)
            {
                this.egyebMuszakBeosztasTextBox.Visible = true;
                return;
            }
            else
            {
                this.egyebMuszakBeosztasTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Munkarend listán történő kiválasztás
        /// </summary>
        private void munkarendLista_Validated(object sender, EventArgs e)
        {
            // Shows all twelve shift controls for "több műszakos" and hides them for every other
            // choice. Values typed earlier stay in the hidden boxes but are not written to the
            // report.
            if (munkarendLista.KivalasztottElem == MUNKREND_TOBBMU)
            {
                mu1Label.Visible = mu1KezdTextBox.Visible 
                    = mu1ElLabel.Visible = mu1VegTextBox.Visible = true;

                mu2Label.Visible = mu2KezdTextBox.Visible
                    = mu2ElLabel.Visible = mu2VegTextBox.Visible = true;

                mu3Label.Visible = mu3KezdTextBox.Visible
                    = mu3ElLabel.Visible = mu3VegTextBox.Visible = true;

                return;
            }

            mu1Label.Visible = mu1KezdTextBox.Visible
                    = mu1ElLabel.Visible = mu1VegTextBox.Visible = false;

            mu2Label.Visible = mu2KezdTextBox.Visible
                    = mu2ElLabel.Visible = mu2VegTextBox.Visible = false;

            mu3Label.Visible = mu3KezdTextBox.Visible
                    = mu3ElLabel.Visible = mu3VegTextBox.Visible = false;
        }

        /// <summary>
        /// FEOR szám alapján szoveg töltés
        /// </summary>
        private void FeltoltesFEORButton_Click(object sender, EventArgs e)
        {
            string feor = Segedeszkoz.AktualisFEOR(jogviszony);
            // Stops with an error when the relationship has no current FEOR number, so the lookup
            // never runs with an empty key.
            if (feor.NullOrEmpty())
            {
                MsgBox.Hiba("Nincs kitöltve a FEOR szám!", "Hiba!");
                return;
            }

            // Takes the first description whose FEOR number matches exactly. A match overwrites
            // anything already typed in the duties box, and no match shows an error and leaves the
            // box unchanged.
            MunkakoriLeiras munkakorFeor = CSVReader.MunkakoriLeiras.FirstOrDefault(f => f.FEORSzam == feor);
            if (munkakorFeor != null)
            {
                this.munkakorFeladTextBox.Text = munkakorFeor.Leiras;
                this.munkakorFeladTextBox.Focus();
            }
            else
            {
                MsgBox.Hiba("Nincs az adatbázisban munkaköri leírás a jogviszonyhoz tartozó FEOR számhoz!", "Hiba!");
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer component container only on an explicit Dispose, then lets the
            // base form release the rest.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TajekoztatoForm));
            this.OKbutton = new System.Windows.Forms.Button();
            this.labelFH90 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.NevLabel = new System.Windows.Forms.Label();
            this.x1TextBox = new Ber.ChooseBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mu1Label = new System.Windows.Forms.Label();
            this.kollektivSzerzLista = new Ber.ListaUserControl();
            this.label26 = new System.Windows.Forms.Label();
            this.muszakBeosztasLista = new Ber.ListaUserControl();
            this.xEgyLabel = new System.Windows.Forms.Label();
            this.egyebMuszakBeosztasTextBox = new System.Windows.Forms.TextBox();
            this.szabadPontTextBox = new System.Windows.Forms.RichTextBox();
            this.munkarendLista = new Ber.ListaUserControl();
            this.tabForwardTextBox1 = new Ber.TabForwardTextBox();
            this.mu3Label = new System.Windows.Forms.Label();
            this.mu2Label = new System.Windows.Forms.Label();
            this.mu1VegTextBox = new System.Windows.Forms.MaskedTextBox();
            this.mu1KezdTextBox = new System.Windows.Forms.MaskedTextBox();
            this.mu1ElLabel = new System.Windows.Forms.Label();
            this.tabForwardTextBox5 = new Ber.TabForwardTextBox();
            this.tabForwardTextBox6 = new Ber.TabForwardTextBox();
            this.mu2VegTextBox = new System.Windows.Forms.MaskedTextBox();
            this.mu2KezdTextBox = new System.Windows.Forms.MaskedTextBox();
            this.mu2ElLabel = new System.Windows.Forms.Label();
            this.tabForwardTextBox7 = new Ber.TabForwardTextBox();
            this.mu3VegTextBox = new System.Windows.Forms.MaskedTextBox();
            this.mu3KezdTextBox = new System.Windows.Forms.MaskedTextBox();
            this.mu3ElLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.munkakorFeladTextBox = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FeltoltesFEORButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.SuspendLayout();
            // 
            // OKbutton
            // 
            this.OKbutton.BackColor = System.Drawing.Color.Transparent;
            this.OKbutton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OKbutton.Location = new System.Drawing.Point(635, 478);
            this.OKbutton.Margin = new System.Windows.Forms.Padding(4);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(114, 29);
            this.OKbutton.TabIndex = 18;
            this.OKbutton.Text = "OK (Ctrl-Ent)";
            this.OKbutton.UseVisualStyleBackColor = false;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // labelFH90
            // 
            this.labelFH90.BackColor = System.Drawing.Color.Transparent;
            this.labelFH90.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFH90.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFH90.Location = new System.Drawing.Point(0, 0);
            this.labelFH90.Name = "labelFH90";
            this.labelFH90.Size = new System.Drawing.Size(771, 24);
            this.labelFH90.TabIndex = 0;
            this.labelFH90.Text = "Tájékoztató adatok";
            this.labelFH90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(13, 24);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "Név:";
            // 
            // NevLabel
            // 
            this.NevLabel.AutoSize = true;
            this.NevLabel.BackColor = System.Drawing.Color.Transparent;
            this.NevLabel.Location = new System.Drawing.Point(60, 24);
            this.NevLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NevLabel.Name = "NevLabel";
            this.NevLabel.Size = new System.Drawing.Size(22, 16);
            this.NevLabel.TabIndex = 11;
            this.NevLabel.Text = "--";
            // 
            // x1TextBox
            // 
            this.x1TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.x1TextBox.Erteke = Ber.ChooseBox.Ertekek.IN;
            this.x1TextBox.Location = new System.Drawing.Point(21, 336);
            this.x1TextBox.MaxLength = 1;
            this.x1TextBox.Name = "x1TextBox";
            this.x1TextBox.Size = new System.Drawing.Size(19, 23);
            this.x1TextBox.TabIndex = 16;
            this.x1TextBox.Text = "I";
            this.x1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.x1TextBox.ToolTipPosition = Ber.ChooseBox.TooltipElhelyzese.Jobb;
            this.x1TextBox.ToolTipString = "I - Igen\nN - Nem";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(42, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 16);
            this.label3.TabIndex = 71;
            this.label3.Text = "Munkarend:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(13, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(121, 16);
            this.label4.TabIndex = 73;
            this.label4.Text = "Műszakbeosztás:";
            // 
            // mu1Label
            // 
            this.mu1Label.AutoSize = true;
            this.mu1Label.BackColor = System.Drawing.Color.Transparent;
            this.mu1Label.Location = new System.Drawing.Point(48, 117);
            this.mu1Label.Name = "mu1Label";
            this.mu1Label.Size = new System.Drawing.Size(80, 16);
            this.mu1Label.TabIndex = 80;
            this.mu1Label.Text = "1. Műszak:";
            // 
            // kollektivSzerzLista
            // 
            this.kollektivSzerzLista.AlapErtek = null;
            this.kollektivSzerzLista.AzonositoLatszik = true;
            this.kollektivSzerzLista.ElobbErtek = false;
            this.kollektivSzerzLista.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kollektivSzerzLista.KivalasztottAzon = "";
            this.kollektivSzerzLista.KivalasztottElem = "";
            this.kollektivSzerzLista.LehetUres = false;
            this.kollektivSzerzLista.Location = new System.Drawing.Point(233, 296);
            this.kollektivSzerzLista.Margin = new System.Windows.Forms.Padding(4);
            this.kollektivSzerzLista.Name = "kollektivSzerzLista";
            this.kollektivSzerzLista.Size = new System.Drawing.Size(131, 25);
            this.kollektivSzerzLista.SorokSzama = 6;
            this.kollektivSzerzLista.TabIndex = 15;
            this.kollektivSzerzLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(13, 301);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(216, 16);
            this.label26.TabIndex = 117;
            this.label26.Text = "Kollektív szerződés hatálya alá:";
            // 
            // muszakBeosztasLista
            // 
            this.muszakBeosztasLista.AlapErtek = null;
            this.muszakBeosztasLista.AzonositoLatszik = true;
            this.muszakBeosztasLista.ElobbErtek = false;
            this.muszakBeosztasLista.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.muszakBeosztasLista.KivalasztottAzon = "";
            this.muszakBeosztasLista.KivalasztottElem = "";
            this.muszakBeosztasLista.LehetUres = false;
            this.muszakBeosztasLista.Location = new System.Drawing.Point(134, 78);
            this.muszakBeosztasLista.Margin = new System.Windows.Forms.Padding(4);
            this.muszakBeosztasLista.Name = "muszakBeosztasLista";
            this.muszakBeosztasLista.Size = new System.Drawing.Size(208, 25);
            this.muszakBeosztasLista.SorokSzama = 6;
            this.muszakBeosztasLista.TabIndex = 1;
            this.muszakBeosztasLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
            this.muszakBeosztasLista.Validated += new System.EventHandler(this.muszakBeosztasLista_Validated);
            // 
            // xEgyLabel
            // 
            this.xEgyLabel.BackColor = System.Drawing.Color.Transparent;
            this.xEgyLabel.Location = new System.Drawing.Point(47, 333);
            this.xEgyLabel.Name = "xEgyLabel";
            this.xEgyLabel.Size = new System.Drawing.Size(706, 55);
            this.xEgyLabel.TabIndex = 128;
            this.xEgyLabel.Text = resources.GetString("xEgyLabel.Text");
            this.xEgyLabel.UseCompatibleTextRendering = true;
            // 
            // egyebMuszakBeosztasTextBox
            // 
            this.egyebMuszakBeosztasTextBox.Location = new System.Drawing.Point(370, 80);
            this.egyebMuszakBeosztasTextBox.MaxLength = 100;
            this.egyebMuszakBeosztasTextBox.Name = "egyebMuszakBeosztasTextBox";
            this.egyebMuszakBeosztasTextBox.Size = new System.Drawing.Size(383, 23);
            this.egyebMuszakBeosztasTextBox.TabIndex = 3;
            this.egyebMuszakBeosztasTextBox.Visible = false;
            // 
            // szabadPontTextBox
            // 
            this.szabadPontTextBox.Location = new System.Drawing.Point(16, 408);
            this.szabadPontTextBox.Name = "szabadPontTextBox";
            this.szabadPontTextBox.Size = new System.Drawing.Size(733, 63);
            this.szabadPontTextBox.TabIndex = 17;
            this.szabadPontTextBox.Text = "";
            // 
            // munkarendLista
            // 
            this.munkarendLista.AlapErtek = null;
            this.munkarendLista.AzonositoLatszik = true;
            this.munkarendLista.ElobbErtek = false;
            this.munkarendLista.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.munkarendLista.KivalasztottAzon = "";
            this.munkarendLista.KivalasztottElem = "";
            this.munkarendLista.LehetUres = false;
            this.munkarendLista.Location = new System.Drawing.Point(134, 45);
            this.munkarendLista.Margin = new System.Windows.Forms.Padding(4);
            this.munkarendLista.Name = "munkarendLista";
            this.munkarendLista.Size = new System.Drawing.Size(159, 25);
            this.munkarendLista.SorokSzama = 6;
            this.munkarendLista.TabIndex = 0;
            this.munkarendLista.TextBoxHatterszin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(163)))));
            this.munkarendLista.Validated += new System.EventHandler(this.munkarendLista_Validated);
            // 
            // tabForwardTextBox1
            // 
            this.tabForwardTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.tabForwardTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabForwardTextBox1.ForeColor = System.Drawing.SystemColors.Window;
            this.tabForwardTextBox1.Location = new System.Drawing.Point(349, 81);
            this.tabForwardTextBox1.Name = "tabForwardTextBox1";
            this.tabForwardTextBox1.ReadOnly = true;
            this.tabForwardTextBox1.Size = new System.Drawing.Size(15, 16);
            this.tabForwardTextBox1.TabIndex = 2;
            // 
            // mu3Label
            // 
            this.mu3Label.AutoSize = true;
            this.mu3Label.BackColor = System.Drawing.Color.Transparent;
            this.mu3Label.Location = new System.Drawing.Point(48, 171);
            this.mu3Label.Name = "mu3Label";
            this.mu3Label.Size = new System.Drawing.Size(80, 16);
            this.mu3Label.TabIndex = 153;
            this.mu3Label.Text = "3. Műszak:";
            // 
            // mu2Label
            // 
            this.mu2Label.AutoSize = true;
            this.mu2Label.BackColor = System.Drawing.Color.Transparent;
            this.mu2Label.Location = new System.Drawing.Point(48, 145);
            this.mu2Label.Name = "mu2Label";
            this.mu2Label.Size = new System.Drawing.Size(80, 16);
            this.mu2Label.TabIndex = 154;
            this.mu2Label.Text = "2. Műszak:";
            // 
            // mu1VegTextBox
            // 
            this.mu1VegTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mu1VegTextBox.Location = new System.Drawing.Point(244, 110);
            this.mu1VegTextBox.Mask = "00:00";
            this.mu1VegTextBox.Name = "mu1VegTextBox";
            this.mu1VegTextBox.PromptChar = ' ';
            this.mu1VegTextBox.Size = new System.Drawing.Size(49, 23);
            this.mu1VegTextBox.TabIndex = 5;
            this.mu1VegTextBox.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu1VegTextBox.Validated += new System.EventHandler(this.muszakTextBox_Validated);
            // 
            // mu1KezdTextBox
            // 
            this.mu1KezdTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mu1KezdTextBox.Location = new System.Drawing.Point(134, 109);
            this.mu1KezdTextBox.Mask = "00:00";
            this.mu1KezdTextBox.Name = "mu1KezdTextBox";
            this.mu1KezdTextBox.PromptChar = ' ';
            this.mu1KezdTextBox.Size = new System.Drawing.Size(49, 23);
            this.mu1KezdTextBox.TabIndex = 4;
            this.mu1KezdTextBox.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu1KezdTextBox.Validated += new System.EventHandler(this.muszakTextBox_Validated);
            // 
            // mu1ElLabel
            // 
            this.mu1ElLabel.AutoSize = true;
            this.mu1ElLabel.BackColor = System.Drawing.Color.Transparent;
            this.mu1ElLabel.Location = new System.Drawing.Point(207, 116);
            this.mu1ElLabel.Name = "mu1ElLabel";
            this.mu1ElLabel.Size = new System.Drawing.Size(15, 16);
            this.mu1ElLabel.TabIndex = 157;
            this.mu1ElLabel.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu1ElLabel.Text = "-";
            // 
            // tabForwardTextBox5
            // 
            this.tabForwardTextBox5.BackColor = System.Drawing.Color.Transparent;
            this.tabForwardTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabForwardTextBox5.ForeColor = System.Drawing.SystemColors.Window;
            this.tabForwardTextBox5.Location = new System.Drawing.Point(300, 116);
            this.tabForwardTextBox5.Name = "tabForwardTextBox5";
            this.tabForwardTextBox5.ReadOnly = true;
            this.tabForwardTextBox5.Size = new System.Drawing.Size(15, 16);
            this.tabForwardTextBox5.TabIndex = 6;
            // 
            // tabForwardTextBox6
            // 
            this.tabForwardTextBox6.BackColor = System.Drawing.Color.Transparent;
            this.tabForwardTextBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabForwardTextBox6.ForeColor = System.Drawing.SystemColors.Window;
            this.tabForwardTextBox6.Location = new System.Drawing.Point(300, 145);
            this.tabForwardTextBox6.Name = "tabForwardTextBox6";
            this.tabForwardTextBox6.ReadOnly = true;
            this.tabForwardTextBox6.Size = new System.Drawing.Size(15, 16);
            this.tabForwardTextBox6.TabIndex = 9;
            // 
            // mu2VegTextBox
            // 
            this.mu2VegTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mu2VegTextBox.Location = new System.Drawing.Point(244, 139);
            this.mu2VegTextBox.Mask = "00:00";
            this.mu2VegTextBox.Name = "mu2VegTextBox";
            this.mu2VegTextBox.PromptChar = ' ';
            this.mu2VegTextBox.Size = new System.Drawing.Size(49, 23);
            this.mu2VegTextBox.TabIndex = 8;
            this.mu2VegTextBox.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu2VegTextBox.Validated += new System.EventHandler(this.muszakTextBox_Validated);
            // 
            // mu2KezdTextBox
            // 
            this.mu2KezdTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mu2KezdTextBox.Location = new System.Drawing.Point(134, 139);
            this.mu2KezdTextBox.Mask = "00:00";
            this.mu2KezdTextBox.Name = "mu2KezdTextBox";
            this.mu2KezdTextBox.PromptChar = ' ';
            this.mu2KezdTextBox.Size = new System.Drawing.Size(49, 23);
            this.mu2KezdTextBox.TabIndex = 7;
            this.mu2KezdTextBox.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu2KezdTextBox.Validated += new System.EventHandler(this.muszakTextBox_Validated);
            // 
            // mu2ElLabel
            // 
            this.mu2ElLabel.AutoSize = true;
            this.mu2ElLabel.BackColor = System.Drawing.Color.Transparent;
            this.mu2ElLabel.Location = new System.Drawing.Point(207, 145);
            this.mu2ElLabel.Name = "mu2ElLabel";
            this.mu2ElLabel.Size = new System.Drawing.Size(15, 16);
            this.mu2ElLabel.TabIndex = 161;
            this.mu2ElLabel.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu2ElLabel.Text = "-";
            // 
            // tabForwardTextBox7
            // 
            this.tabForwardTextBox7.BackColor = System.Drawing.Color.Transparent;
            this.tabForwardTextBox7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabForwardTextBox7.ForeColor = System.Drawing.SystemColors.Window;
            this.tabForwardTextBox7.Location = new System.Drawing.Point(300, 174);
            this.tabForwardTextBox7.Name = "tabForwardTextBox7";
            this.tabForwardTextBox7.ReadOnly = true;
            this.tabForwardTextBox7.Size = new System.Drawing.Size(15, 16);
            this.tabForwardTextBox7.TabIndex = 12;
            // 
            // mu3VegTextBox
            // 
            this.mu3VegTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mu3VegTextBox.Location = new System.Drawing.Point(244, 168);
            this.mu3VegTextBox.Mask = "00:00";
            this.mu3VegTextBox.Name = "mu3VegTextBox";
            this.mu3VegTextBox.PromptChar = ' ';
            this.mu3VegTextBox.Size = new System.Drawing.Size(49, 23);
            this.mu3VegTextBox.TabIndex = 11;
            this.mu3VegTextBox.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu3VegTextBox.Validated += new System.EventHandler(this.muszakTextBox_Validated);
            // 
            // mu3KezdTextBox
            // 
            this.mu3KezdTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mu3KezdTextBox.Location = new System.Drawing.Point(134, 168);
            this.mu3KezdTextBox.Mask = "00:00";
            this.mu3KezdTextBox.Name = "mu3KezdTextBox";
            this.mu3KezdTextBox.PromptChar = ' ';
            this.mu3KezdTextBox.Size = new System.Drawing.Size(49, 23);
            this.mu3KezdTextBox.TabIndex = 10;
            this.mu3KezdTextBox.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu3KezdTextBox.Validated += new System.EventHandler(this.muszakTextBox_Validated);
            // 
            // mu3ElLabel
            // 
            this.mu3ElLabel.AutoSize = true;
            this.mu3ElLabel.BackColor = System.Drawing.Color.Transparent;
            this.mu3ElLabel.Location = new System.Drawing.Point(207, 174);
            this.mu3ElLabel.Name = "mu3ElLabel";
            this.mu3ElLabel.Size = new System.Drawing.Size(15, 16);
            this.mu3ElLabel.TabIndex = 165;
            this.mu3ElLabel.Tag = "Jelleg=[Alkalmazott,Kozfogl,Szakmunkas, Bedolgozo]";
            this.mu3ElLabel.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(18, 207);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 16);
            this.label1.TabIndex = 167;
            this.label1.Text = "Munkakör feladatai:";
            // 
            // munkakorFeladTextBox
            // 
            this.munkakorFeladTextBox.Location = new System.Drawing.Point(20, 226);
            this.munkakorFeladTextBox.Name = "munkakorFeladTextBox";
            this.munkakorFeladTextBox.Size = new System.Drawing.Size(733, 63);
            this.munkakorFeladTextBox.TabIndex = 14;
            this.munkakorFeladTextBox.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(18, 388);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(181, 16);
            this.label2.TabIndex = 169;
            this.label2.Text = "Szabadon kitölthető pont:";
            // 
            // FeltoltesFEORButton
            // 
            this.FeltoltesFEORButton.BackColor = System.Drawing.Color.Transparent;
            this.FeltoltesFEORButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FeltoltesFEORButton.Location = new System.Drawing.Point(573, 196);
            this.FeltoltesFEORButton.Margin = new System.Windows.Forms.Padding(4);
            this.FeltoltesFEORButton.Name = "FeltoltesFEORButton";
            this.FeltoltesFEORButton.Size = new System.Drawing.Size(180, 29);
            this.FeltoltesFEORButton.TabIndex = 13;
            this.FeltoltesFEORButton.Text = "Feltöltés FEOR listából";
            this.FeltoltesFEORButton.UseVisualStyleBackColor = false;
            this.FeltoltesFEORButton.Click += new System.EventHandler(this.FeltoltesFEORButton_Click);
            // 
            // TajekoztatoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderColor = System.Drawing.Color.Black;
            this.BorderWidth = 4;
            this.ClientSize = new System.Drawing.Size(771, 515);
            this.Controls.Add(this.FeltoltesFEORButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.munkakorFeladTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabForwardTextBox7);
            this.Controls.Add(this.mu3VegTextBox);
            this.Controls.Add(this.mu3KezdTextBox);
            this.Controls.Add(this.mu3ElLabel);
            this.Controls.Add(this.tabForwardTextBox6);
            this.Controls.Add(this.mu2VegTextBox);
            this.Controls.Add(this.mu2KezdTextBox);
            this.Controls.Add(this.mu2ElLabel);
            this.Controls.Add(this.tabForwardTextBox5);
            this.Controls.Add(this.mu1VegTextBox);
            this.Controls.Add(this.mu1KezdTextBox);
            this.Controls.Add(this.mu1ElLabel);
            this.Controls.Add(this.mu2Label);
            this.Controls.Add(this.mu3Label);
            this.Controls.Add(this.tabForwardTextBox1);
            this.Controls.Add(this.munkarendLista);
            this.Controls.Add(this.szabadPontTextBox);
            this.Controls.Add(this.x1TextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mu1Label);
            this.Controls.Add(this.kollektivSzerzLista);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.muszakBeosztasLista);
            this.Controls.Add(this.xEgyLabel);
            this.Controls.Add(this.egyebMuszakBeosztasTextBox);
            this.Controls.Add(this.NevLabel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labelFH90);
            this.Controls.Add(this.OKbutton);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TajekoztatoForm";
            this.Text = "Szerkesztés";
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

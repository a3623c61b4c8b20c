/*
 * Edits one person record held in the shared Entity Framework context (Adatbazis.DB.DbForintBer),
 * together with its qualifications, dependants, reminders, attachments and employment
 * relationships. Qualifications and attachments are edited as unbound grid rows and written back
 * into the person's collections by the *GridMent methods. Dependants and reminders are edited in
 * inline group boxes. All of these stay as pending changes in the shared context. TorlesJelolese
 * routes every deletion and records already-stored rows in toroltSorok, so that Cancel
 * (ValtozasokElvetese) can reload them. Relationships work differently: adding one first saves the
 * person, and deleting one commits at once in a separate context. Validating handlers put
 * per-control messages on errorProviderAll, while errorProviderSzulDatum carries only the
 * birth-date versus tax-id mismatch warning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber.CustomControls;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Személytörzs: egy személy adatai, végzettségei, eltartottjai, emlékeztetői, csatolmányai és jogviszonyai.
    /// A tervezői rész (UI_SzemelyTorzsForm.Generated.cs) csak az InitializeComponent-et, a logika
    /// (SzemelyTorzs.cs) a betöltést, a mentést és a billentyűket adja; itt a többi.
    /// </summary>
    public partial class SzemelyTorzsForm : OsForm
    {
        /// <summary>
        /// Signature of SzemelyTorzsBezarEvent; it carries no arguments, so a subscriber cannot
        /// tell from the call whether the person was kept or discarded.
        /// </summary>
        public delegate void SzemelyTorzsBezarEventHandler();

        /// <summary>A személy mentése (OK) vagy elvetése (Mégse) után, bezáráskor.</summary>
        public event SzemelyTorzsBezarEventHandler SzemelyTorzsBezarEvent;

        /// <summary>A szerkesztett személy azonosítója; -1: új személy.</summary>
        public int AktualisSzemelyAzon = -1;

        /// <summary>
        /// The person being edited, tracked by the shared context; the grid loaders and save
        /// helpers below dereference it without a null check, so it must be set before any of them
        /// runs.
        /// </summary>
        private SZEMELY szemely;
        /// <summary>
        /// Null when the editor is creating a new dependant: EltartottElmentButton_Click then
        /// creates the entity and attaches it through szemely.ELTARTOTT.
        /// </summary>
        private ELTARTOTT eltartott;            // a szerkesztőben nyitott eltartott
        private EMLEKEZ emlekezteto;            // a szerkesztőben nyitott emlékeztető (null: új)
        /// <summary>
        /// Becomes true after the first successful Mentes(false) triggered by adding a
        /// relationship; later additions in the same session skip that save. Nothing in this file
        /// sets it back to false.
        /// </summary>
        private bool SzemlyeJogvFelvElottMenteve;
        // a szerkesztés alatt törölt (még nem mentett) sorok: Mégse esetén visszaállnak
        private readonly List<EntityObject> toroltSorok = new List<EntityObject>();

        // a közterület jellegek (KSH), a kód a sorszám: az "utca" az 1-es
        private static readonly List<string> KozteruletJellegek = new List<string> {
            "utca", "út", "útja", "tér", "tere", "körút", "köz", "sor", "sétány", "fasor", "liget", "park", "rakpart", "sugárút",
            "dűlő", "dűlőút", "lakótelep", "lépcső", "lejtő", "telep", "tanya", "major", "puszta", "kert", "kertsor", "körtér",
            "udvar", "hegy", "domb", "part", "sziget", "zug", "ösvény", "átjáró", "határsor", "mélyút", "gát", "árok", "akna", "erdő",
            "gyár", "állomás", "üdülőpart", "villasor", "sikátor", "pincesor", "tető", "hrsz.", "külterület" };

        #region Tervezői komponensek

        /// <summary>
        /// Controls created by InitializeComponent; the handlers below refer to them by these field
        /// names, and grid cells are addressed through the column fields' Index values.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.Label labelFH56;
        private Ber.GridViewControl elozoNyPenztDataGridView;
        private System.Windows.Forms.TabPage jogviszonyPage;
        private System.Windows.Forms.Label EgyszFoglNapokEvLabel;
        private System.Windows.Forms.Label EgyszFoglNapokHoLabel;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label38;
        private Ber.CustomControls.JogviszonyGrid jogViszDataGridView;
        private System.Windows.Forms.Button JogviszonyTorlesButton;
        private System.Windows.Forms.Button JogviszonyModositasButton;
        private System.Windows.Forms.Button FelvitelJogviszonyButton;
        private System.Windows.Forms.TabPage csatolPage;
        private System.Windows.Forms.Button CsatUjButton;
        private System.Windows.Forms.Button CsatTorlesButton;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button csatolmanyokPageNextButton;
        private System.Windows.Forms.Button CsatMegnyitButton;
        private Ber.GridViewControl CsatolmanyokDataGridView;
        /// <summary>
        /// Attachment grid columns: FILENEV holds the file path, BROWSEGOMB is the button column
        /// handled in CellContentClick, and MEGJEGYZES holds the note. The grid is unbound, and
        /// rows are added in this column order.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn FILENEV;
        private System.Windows.Forms.DataGridViewButtonColumn BROWSEGOMB;
        private System.Windows.Forms.DataGridViewTextBoxColumn MEGJEGYZES;
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.TabPage emlekezPage;
        private Ber.GroupBoxControl EmlekSzovegGroupBox;
        private System.Windows.Forms.MaskedTextBox emlekDatumTextBox;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Button EmlekElvetButton;
        private System.Windows.Forms.Button EmlekElmentButton;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.RichTextBox emlekSzovTextBox;
        private System.Windows.Forms.Label label90;
        private Ber.GroupBoxControl groupBox7;
        private System.Windows.Forms.Button emlekListaPageNextButton;
        private Ber.GridViewControl emlekztDataGridView;
        private System.Windows.Forms.Button EmlekTorlesButton;
        private System.Windows.Forms.Button EmlekModositButton;
        private System.Windows.Forms.Button EmlekUjButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button MegseButton;
        private System.Windows.Forms.Button ElozoButton;
        private System.Windows.Forms.Button KovetkezoMentesButton;
        private System.Windows.Forms.TabPage gyerekPage;
        private Ber.GroupBoxControl HazastarsGroupBoxControl;
        private Ber.TabForwardTextBox tabForwardTextBox2;
        private System.Windows.Forms.MaskedTextBox haztValtDatumTextBox;
        private System.Windows.Forms.Label haztValtDatumLabel;
        private Ber.ListaUserControl haztTipusLista;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.MaskedTextBox haztAdoTextBox;
        private System.Windows.Forms.Label haztVezNevLabel;
        private System.Windows.Forms.TextBox haztVezNevTextBox;
        private System.Windows.Forms.Label haztKerNevLabel;
        private System.Windows.Forms.TextBox haztKerNevTextBox;
        private System.Windows.Forms.Label haztAdoLabel;
        private Ber.GroupBoxControl EltartottgroupBox;
        private Ber.ChooseBox FogyatekkalEloChBox;
        private System.Windows.Forms.Label label54;
        private Ber.ChooseBox Anyak4ChBox;
        private System.Windows.Forms.Label label52;
        private Ber.ListaUserControl jogcimLista;
        private System.Windows.Forms.Label label27;
        private Ber.ListaUserControl eKodListaControl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelGH114;
        private System.Windows.Forms.MaskedTextBox eAdoTextBox;
        private System.Windows.Forms.Button EltartottOKButton;
        private Ber.ListaUserControl eKoztJellListaControl;
        private System.Windows.Forms.Button EltartottElvetButton;
        private System.Windows.Forms.MaskedTextBox eIrszamTextBox;
        private System.Windows.Forms.MaskedTextBox eTajTextBox;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.TextBox eEpuletTextBox;
        private System.Windows.Forms.TextBox eLepcsoTextBox;
        private System.Windows.Forms.MaskedTextBox eAjtoTextBox;
        private System.Windows.Forms.TextBox eSzulHelyTextBox;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TextBox eEmeletTextBox;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox eKozterulTextBox;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox gyerVezNevTextBox;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.TextBox eHSzTextBox;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.MaskedTextBox eSzulIdoTextBox;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TextBox gyerKerNevTextBox;
        private System.Windows.Forms.TextBox eHelysegTextBox;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.TextBox aUto2TextBox;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.TextBox aCsNevTextBox;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.TextBox aUto1TextBox;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label85;
        private Ber.GroupBoxControl groupBox3;
        private System.Windows.Forms.Button eltartottListaPageNextButton;
        private System.Windows.Forms.Button EltartottTorolButton;
        private System.Windows.Forms.Button EltartottModositButton;
        private Ber.GridViewControl eltartottDataGridView;
        private System.Windows.Forms.Button EltartottUjButton;
        private System.Windows.Forms.TabPage nyugdijPage;
        private Ber.GroupBoxControl VegzettsegGroupBoxControl;
        private System.Windows.Forms.TextBox OMAzonositoTextBox;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox DiakIgSzamaTextBox;
        private System.Windows.Forms.Label DiakIgSzamaLabel;
        private Ber.TabForwardTextBox tabForwardTextBox3;
        private System.Windows.Forms.Button VegzettsegUjButton;
        private Ber.ChooseBox hallgatoeTextBox;
        private System.Windows.Forms.Label label53;
        private Ber.ListaUserControl iskVegzListaControl;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Button VegzettsegTorlesButton;
        private Ber.GridViewControl VegzettsegGridView;
        /// <summary>
        /// Qualification grid columns, read back through CellaSzoveg in VegzettsegGridMent;
        /// VegzettsegGridBetoltese adds row values in this same order.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn VEGMEGNEVEZES;
        private System.Windows.Forms.DataGridViewTextBoxColumn VEGINTEZMENY;
        private System.Windows.Forms.DataGridViewTextBoxColumn VEGOKIRATSZAM;
        private System.Windows.Forms.Button nyugdijPageNextButton;
        private Ber.TabForwardTextBox tabForwardTextBox1;
        private System.Windows.Forms.MaskedTextBox nyugSzunVegTextBox;
        private System.Windows.Forms.MaskedTextBox nyugSzunKezdTextBox;
        private Ber.ChooseBox nySzunTextBox;
        private System.Windows.Forms.MaskedTextBox nyKezdTextBox;
        private System.Windows.Forms.MaskedTextBox nyVegTextBox;
        private Ber.ListaUserControl nyKodListaControl;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label NyugSzunVegLabel;
        private System.Windows.Forms.Label NyugSzunKezdLabel;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.MaskedTextBox nyTszamTextBox;
        private System.Windows.Forms.TabPage szemelyAdatokPage;
        private System.Windows.Forms.TextBox bankNevTextBox;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button szemelyiAdatokPageNextButton;
        private Ber.GroupBoxControl EKHOGroupBox;
        private System.Windows.Forms.Label egyebEGTLabel;
        private Ber.ChooseBox egyebEGTTextBox;
        private Ber.ListaUserControl ekhoMaxLista;
        private System.Windows.Forms.Label label4;
        private Ber.CalcBox HozottEKHOCalcBox;
        private System.Windows.Forms.Label HozottEKHOLabel;
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.MaskedTextBox nevValtDatumMTextBox;
        private System.Windows.Forms.TextBox telefonTextBox;
        private System.Windows.Forms.MaskedTextBox tajTextBox;
        private System.Windows.Forms.MaskedTextBox adoTextBox;
        private System.Windows.Forms.TextBox vNevTextBox;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.TextBox kNevTextBox;
        private System.Windows.Forms.TextBox aVnevTextBox;
        private System.Windows.Forms.TextBox aKnevTextBox;
        private System.Windows.Forms.TextBox szulHelyTextBox;
        private System.Windows.Forms.TextBox eVnevTextBox;
        private System.Windows.Forms.TextBox szVezNevTextBox;
        private System.Windows.Forms.TextBox eKnevTextBox;
        private System.Windows.Forms.TextBox szKerNevTextBox;
        private System.Windows.Forms.MaskedTextBox szamalaszamTextBox;
        private System.Windows.Forms.Label SzamalaszamLabel;
        private System.Windows.Forms.Label EmailLabel;
        private System.Windows.Forms.Label TelefonLabel;
        private Ber.ListaUserControl allamPolgListaControl;
        private Ber.ListaUserControl eTitulusListaControl;
        private Ber.ListaUserControl titulusListaControl;
        private Ber.ListaUserControl nemeListControl;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label114;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.MaskedTextBox szulDatumTextBox;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Ber.GroupBoxControl groupBox1;
        private Ber.ChooseBox vaneLevCimTextBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox lCimEpuletTextBox;
        private System.Windows.Forms.TextBox cimEpuletTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.MaskedTextBox cimIrszamTextBox;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox cimLepcsohazTextBox;
        private Ber.ListaUserControl lKoztJellListaControl;
        private System.Windows.Forms.TextBox lCimHszTextBox;
        private System.Windows.Forms.TextBox lCimLepcsohazTextBox;
        private System.Windows.Forms.TextBox lCimKoztTextBox;
        private System.Windows.Forms.TextBox cimHszTextBox;
        private System.Windows.Forms.MaskedTextBox lCimIrszamTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox cimEmeletTextBox;
        private System.Windows.Forms.Label label44;
        private Ber.ListaUserControl koztJellListaControl;
        private System.Windows.Forms.TextBox lCimEmeletTextBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox cimKoztTextBox;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox cimHelysegTextBox;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.MaskedTextBox lCimAjtoTextBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.MaskedTextBox cimAjtoTextBox;
        private System.Windows.Forms.TextBox lCimHelysegTextBox;
        private System.Windows.Forms.TabControl tabControl;
        /// <summary>
        /// Holds only the warning raised when the birth date and the tax id disagree. The editor
        /// checks in this file pass errorProviderAll to VaneHiba, so a message here does not make
        /// those checks fail.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProviderSzulDatum;

        #endregion

        public SzemelyTorzsForm()
        {
            // Must run first, because every following line touches designer-created controls.
            InitializeComponent();

            BillentyukezelesOsFormon = true;
            CtrlEnterGomb = okButton;
            // a lapozás, az Esc és a Ctrl+U/M/S/T a tabControl_KeyDown dolga, bárhol áll a fókusz
            KeyPreview = true;
            KeyDown += tabControl_KeyDown;
            jogViszDataGridView.DuplaKattGomb = JogviszonyModositasButton;
            eltartottDataGridView.DuplaKattGomb = EltartottModositButton;
            emlekztDataGridView.DuplaKattGomb = EmlekModositButton;
            AltalanosEventekBeallitasa(this);
        }

        /// <summary>
        /// components is the designer container; it is disposed only on an explicit Dispose
        /// (disposing true), while the base call runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Betöltés

        /// <summary>
        /// Fills every lookup list before any data is shown. The three street-type controls share
        /// the one static KozteruletJellegek list.
        /// </summary>
        private void SzemelyTorzsForm_Load(object sender, EventArgs e)
        {
            titulusListaControl.ListaMegadas(new Allando.Titulus());
            eTitulusListaControl.ListaMegadas(new Allando.Titulus());
            // Gender codes are "2" for male and "3" for female; nemeListControl_Validating treats
            // an empty KivalasztottAzon as no choice.
            nemeListControl.ListaMegadas(new List<ListBoxDataSource> { new ListBoxDataSource("2", "Férfi"), new ListBoxDataSource("3", "Nő") });
            // Each country becomes an item with OrszagAzon as its id and AllamNev as its display
            // text.
            allamPolgListaControl.ListaMegadas(CSVReader.Orszag.Select(o => new ListBoxDataSource(o.OrszagAzon, o.AllamNev)));
            iskVegzListaControl.ListaMegadas(new Allando.IskolaiVegzettseg());
            koztJellListaControl.ListaMegadas(KozteruletJellegek);
            lKoztJellListaControl.ListaMegadas(KozteruletJellegek);
            eKoztJellListaControl.ListaMegadas(KozteruletJellegek);
            nyKodListaControl.AlapErtek = Allando.NyugdijKod08.NemReszesul0;
            nyKodListaControl.ListaMegadas(new Allando.NyugdijKod08());
            haztTipusLista.AlapErtek = Allando.HazastarsTipus.Nincs0;
            haztTipusLista.ListaMegadas(new Allando.HazastarsTipus());
            // Runs the spouse-field visibility logic as soon as the selected type changes, not
            // only when focus leaves the list. haztTipusLista_Validated ignores its arguments, so
            // passing nulls is harmless.
            haztTipusLista.SelectedItemChangedEvent += () => haztTipusLista_Validated(null, null);
            eKodListaControl.ListaMegadas(new Allando.EltartottTipus());
            jogcimLista.ListaMegadas(new Allando.EltartottJogJogcim());
            // The ids are "60", "250" and "500"; the display texts come from the matching Allando
            // constants formatted by toStringNyomtatvany.
            ekhoMaxLista.ListaMegadas(new List<ListBoxDataSource> {
                new ListBoxDataSource("60", Allando.EKHOFelsoHatar60.toStringNyomtatvany()),
                new ListBoxDataSource("250", Allando.EKHOFelsoHatar250.toStringNyomtatvany()),
                new ListBoxDataSource("500", Allando.EKHOFelsoHatar500.toStringNyomtatvany()) });
        }

        /// <summary>
        /// Egyéni vállalkozó / őstermelő cég első személye maga a vállalkozó: a neve és a címe a cégéből.
        /// </summary>
        private void CimEsNevMasolasCegbol()
        {
            // Adatbazis.DB.vallalat is the company record whose name and address are copied.
            // NevBontas splits the company's VNEV into title, surname and given names; a null VNEV
            // is passed as an empty string.
            VALLAL ceg = Adatbazis.DB.vallalat;
            string titulus = "", vezeteknev = "", utonevek = "";
            Segedeszkoz.NevBontas(ceg.VNEV ?? "", ref titulus, ref vezeteknev, ref utonevek);
            titulusListaControl.KivalasztottElem = titulus;
            vNevTextBox.Text = vezeteknev;
            kNevTextBox.Text = utonevek;
            // The masked boxes (postcode, door) get "" instead of null, in line with the
            // MaskedTextBox note further down; plain TextBoxes take the raw value.
            cimIrszamTextBox.Text = ceg.IRSZAM ?? "";
            cimHelysegTextBox.Text = ceg.HELYSEG;
            cimKoztTextBox.Text = ceg.UTCA;
            if (!string.IsNullOrEmpty(ceg.KOZTER)) koztJellListaControl.KivalasztottElem = ceg.KOZTER;
            cimHszTextBox.Text = ceg.HAZSZAM;
            cimEpuletTextBox.Text = ceg.EPULET;
            cimLepcsohazTextBox.Text = ceg.LEPCSO;
            cimEmeletTextBox.Text = ceg.EMELET;
            cimAjtoTextBox.Text = ceg.AJTO ?? "";
            // The ChooseBox uses "I" and "N" for the company's boolean mailing-address flag.
            vaneLevCimTextBox.Text = ceg.VANLEVCIM ? "I" : "N";
            // The mailing-address fields are filled only when the company has one; otherwise they
            // keep whatever they already contained.
            if (ceg.VANLEVCIM)
            {
                lCimIrszamTextBox.Text = ceg.LIRSZAM ?? "";
                lCimHelysegTextBox.Text = ceg.LHELYSEG;
                lCimKoztTextBox.Text = ceg.LUTCA;
                if (!string.IsNullOrEmpty(ceg.LKOZTER)) lKoztJellListaControl.KivalasztottElem = ceg.LKOZTER;
                lCimHszTextBox.Text = ceg.LHAZSZAM;
                lCimEpuletTextBox.Text = ceg.LEPULET;
                lCimLepcsohazTextBox.Text = ceg.LLEPCSO;
                lCimEmeletTextBox.Text = ceg.LEMELET;
                lCimAjtoTextBox.Text = ceg.LAJTO ?? "";
            }
            telefonTextBox.Text = ceg.TELEFON;
            emailTextBox.Text = ceg.EMAIL;
        }

        /// <summary>
        /// Az egyszerűsített foglalkoztatás napjai a személy érvényes számfejtéseiből (a hozott napokkal együtt az évben).
        /// </summary>
        private void EgyszerusitettNapokBetolt()
        {
            // Both counts stay 0 when there is no person or the person is new (EntityState.Added),
            // since such a person has no stored payroll entries yet.
            decimal honap = 0, ev = 0;
            if (szemely != null && szemely.EntityState != EntityState.Added)
            {
                // Queries the person's current payroll entries for periods 1 to
                // Allando.HonapokEvben and keeps only those whose FOGJEL is one of
                // Szamfejtes.EgyszerusitettJellegek.
                List<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesekSzemely(szemely.SZEMELYAZ, 1, Allando.HonapokEvben)
                    .Where(sz => Szamfejtes.EgyszerusitettJellegek.Contains(sz.FOGJEL)).ToList();
                // Monthly figure: only entries whose IDOSZAK equals the current month. For each
                // entry a manually entered day count, when present, replaces the computed
                // LedolgozottNapokSzama.
                honap = szamfejtesek.Where(sz => sz.IDOSZAK == Globalis.AktualisHonapInt).Sum(sz => sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama);
                // Yearly figure: all filtered entries, plus the days brought in
                // (HozottEddigiEgyszFoglNapok, null counted as 0) on relationships of a simplified
                // type. For example, entries of 3 days and of 5 computed but 4 manual, plus 10
                // brought days, give 3 + 4 + 10 = 17.
                ev = szamfejtesek.Sum(sz => sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama)
                    + szemely.JOGVISZONY.Where(j => Szamfejtes.EgyszerusitettJellegek.Contains(j.FoglalkozasJellege)).Sum(j => j.HozottEddigiEgyszFoglNapok ?? 0);
            }
            EgyszFoglNapokHoLabel.Text = honap.toStringNyomtatvany() + " nap";
            EgyszFoglNapokEvLabel.Text = ev.toStringNyomtatvany() + " nap";
        }

        #endregion

        #region Lapozás, OK, Mégse

        private void KovetkezoButton_Click(object sender, EventArgs e)
        {
            // Moves forward one page and stops on the last page; it does not wrap around.
            if (tabControl.SelectedIndex < tabControl.TabCount - 1) tabControl.SelectedIndex++;
        }

        private void ElozoButton_Click(object sender, EventArgs e)
        {
            // Moves back one page and stops on the first page.
            if (tabControl.SelectedIndex > 0) tabControl.SelectedIndex--;
        }

        private void megseButton_Click(object sender, EventArgs e)
        {
            // The default button is No (Button2), so pressing Enter on the question keeps the form
            // open.
            if (MsgBox.Show("Kilép mentés nélkül?", "Kilépés", MsgButtons.YesNo, MsgBoxIcon.Question, MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
                return;
            // Discards before raising SzemelyTorzsBezarEvent, so subscribers already see the
            // reverted context.
            ValtozasokElvetese();
            if (SzemelyTorzsBezarEvent != null) SzemelyTorzsBezarEvent();
            Close();
        }

        // a mentetlen változások eldobása a közös contextből: az új sorok kikerülnek, a módosítottak és töröltek visszaállnak
        private void ValtozasokElvetese()
        {
            // Nothing to undo when no person is loaded or it is no longer tracked by the context.
            if (szemely == null || szemely.EntityState == EntityState.Detached) return;
            var db = Adatbazis.DB.DbForintBer;
            // Collects the tracked child rows of the four collections edited on this form.
            List<EntityObject> gyerekek = szemely.ELTARTOTT.Cast<EntityObject>().Concat(szemely.EMLEKEZ)
                .Concat(szemely.Vegzettseg).Concat(szemely.Csatolmany).ToList();
            // Calling DeleteObject on an entity in the Added state removes it from an
            // ObjectContext instead of scheduling a delete, so unsaved new rows simply vanish.
            foreach (EntityObject uj in gyerekek.Where(g => g.EntityState == EntityState.Added)) db.DeleteObject(uj);
            // A new person has nothing to reload: deleting it drops it from the context, and its
            // new children were already dropped above.
            if (szemely.EntityState == EntityState.Added)
            {
                db.DeleteObject(szemely);
                return;
            }
            // Rows detached by the loop above are filtered out. The rows in toroltSorok are in the
            // Deleted state and are included alongside the modified children.
            Adatbazis.DB.Ujratolt(gyerekek.Concat(toroltSorok).Where(g => g.EntityState != EntityState.Detached).Cast<object>().ToList());
            Adatbazis.DB.Ujratolt(szemely);
            // Emptied so that a later discard does not process the same rows again.
            toroltSorok.Clear();
        }

        private void TorlesJelolese(EntityObject sor)
        {
            // Null and untracked rows are ignored, so callers can pass a grid row's Tag cast with
            // as, which is null for rows never saved.
            if (sor == null || sor.EntityState == EntityState.Detached) return;
            // Only stored rows are remembered; an Added row has nothing to restore, because
            // DeleteObject just drops it from the context.
            if (sor.EntityState != EntityState.Added) toroltSorok.Add(sor);
            Adatbazis.DB.DbForintBer.DeleteObject(sor);
        }

        #endregion

        #region Végzettségek

        private void VegzettsegGridBetoltese()
        {
            // Runs before anything else in the loader, so the person's masked-field sources are
            // never null when the form's fields are filled from them.
            MaszkosMezokForrasaNullNelkul();
            // The grid is unbound; it is rebuilt row by row from the entities, and each entity is
            // kept in its row's Tag.
            VegzettsegGridView.Rows.Clear();
            foreach (Vegzettseg v in szemely.Vegzettseg.OrderBy(v => v.ID))
            {
                int i = VegzettsegGridView.Rows.Add(v.VEGMEGNEVEZES, v.VEGINTEZMENY, v.VEGOKIRATSZAM);
                // The Tag links the row to its entity so VegzettsegGridMent updates that entity
                // instead of adding a duplicate.
                VegzettsegGridView.Rows[i].Tag = v;
            }
        }

        // Mono: a MaskedTextBox.Text null-ra kivételt dob (.NET-en üres lesz). Az AdatokBetoltese ezeket a maszkos mezőket
        // a személy null-képes oszlopaiból tölti, a betöltő táblázatok (elsőként ez) után: addig üres szöveg lesz belőlük
        // (mentéskor úgyis a mezők üres szövege kerül vissza; Mégse esetén a személy visszaolvasódik).
        private void MaszkosMezokForrasaNullNelkul()
        {
            szemely.ADOAZON = szemely.ADOAZON ?? "";
            szemely.TAJ = szemely.TAJ ?? "";
            szemely.IRSZAM = szemely.IRSZAM ?? "";
            szemely.AJTO = szemely.AJTO ?? "";
            szemely.LIRSZAM = szemely.LIRSZAM ?? "";
            szemely.LAJTO = szemely.LAJTO ?? "";
            szemely.BANKSZ = szemely.BANKSZ ?? "";
            szemely.NYUGTSZ = szemely.NYUGTSZ ?? "";
            szemely.HazasTAdoazonosito = szemely.HazasTAdoazonosito ?? "";
        }

        // a táblázat sorai a személy Vegzettseg soraiba; az üres sor nem kell
        private void VegzettsegGridMent()
        {
            // Commits the cell still being edited; otherwise its typed text would not be in Value
            // yet.
            VegzettsegGridView.EndEdit();
            foreach (DataGridViewRow sor in VegzettsegGridView.Rows)
            {
                string megnevezes = CellaSzoveg(sor, VEGMEGNEVEZES), intezmeny = CellaSzoveg(sor, VEGINTEZMENY), okirat = CellaSzoveg(sor, VEGOKIRATSZAM);
                Vegzettseg v = sor.Tag as Vegzettseg;
                // A row with all three cells blank counts as deleted. Clearing the Tag stops a
                // second save run from calling TorlesJelolese again, which would add an already
                // Deleted row to toroltSorok a second time. The blank row itself stays in the
                // grid.
                if (megnevezes == "" && intezmeny == "" && okirat == "")
                {
                    TorlesJelolese(v);
                    sor.Tag = null;
                    continue;
                }
                // A row without an entity gets a new one, added through the person's collection so
                // the context tracks it; the Tag is set at once so repeated saves update the same
                // entity.
                if (v == null)
                {
                    v = new Vegzettseg();
                    szemely.Vegzettseg.Add(v);
                    sor.Tag = v;
                }
                v.VEGMEGNEVEZES = megnevezes;
                v.VEGINTEZMENY = intezmeny;
                v.VEGOKIRATSZAM = okirat;
            }
        }

        private static string CellaSzoveg(DataGridViewRow sor, DataGridViewColumn oszlop)
        {
            // Convert.ToString returns an empty string for a null cell value, so new or empty
            // cells come back as "" after Trim.
            return Convert.ToString(sor.Cells[oszlop.Index].Value).Trim();
        }

        private void VegzettsegUjButton_Click(object sender, EventArgs e)
        {
            // The page check makes the button a no-op when it is triggered while another page is
            // shown.
            if (tabControl.SelectedTab != nyugdijPage) return;
            int i = VegzettsegGridView.Rows.Add();
            VegzettsegGridView.Focus();
            VegzettsegGridView.CurrentCell = VegzettsegGridView.Rows[i].Cells[VEGMEGNEVEZES.Index];
            // BeginEdit(true) selects the cell's contents, so the new row's name can be typed
            // straight away.
            VegzettsegGridView.BeginEdit(true);
        }

        private void VegzettsegTorlesButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != nyugdijPage || VegzettsegGridView.CurrentRow == null) return;
            DataGridViewRow sor = VegzettsegGridView.CurrentRow;
            // Cancels any pending cell edit first, so removing the row does not commit a
            // half-typed value. Unlike attachments, no confirmation is asked.
            VegzettsegGridView.CancelEdit();
            TorlesJelolese(sor.Tag as Vegzettseg);
            VegzettsegGridView.Rows.Remove(sor);
        }

        #endregion

        #region Csatolmányok

        private void CsatolmanyGridBetoltese()
        {
            CsatolmanyokDataGridView.Rows.Clear();
            foreach (Csatolmany cs in szemely.Csatolmany.OrderBy(cs => cs.ID))
            {
                // The BROWSEGOMB button cell gets no value; only the path and the note are loaded.
                int i = CsatolmanyokDataGridView.Rows.Add(cs.FILENEV, null, cs.MEGJEGYZES);
                CsatolmanyokDataGridView.Rows[i].Tag = cs;
            }
        }

        // a táblázat sorai a személy Csatolmany soraiba; állomány nélkül nincs csatolmány
        private void CsatolmanyGridMent()
        {
            // Same scheme as VegzettsegGridMent: an empty path marks the row's entity deleted and
            // clears its Tag, and a row without an entity gets a new Csatolmany.
            CsatolmanyokDataGridView.EndEdit();
            foreach (DataGridViewRow sor in CsatolmanyokDataGridView.Rows)
            {
                string fileNev = CellaSzoveg(sor, FILENEV);
                Csatolmany cs = sor.Tag as Csatolmany;
                if (fileNev == "")
                {
                    TorlesJelolese(cs);
                    sor.Tag = null;
                    continue;
                }
                if (cs == null)
                {
                    cs = new Csatolmany();
                    szemely.Csatolmany.Add(cs);
                    sor.Tag = cs;
                }
                cs.FILENEV = fileNev;
                // The note is stored trimmed, like the path.
                cs.MEGJEGYZES = CellaSzoveg(sor, MEGJEGYZES);
            }
        }

        // új sor, az állomány kiválasztásával
        private void CsatUjButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != csatolPage) return;
            int i = CsatolmanyokDataGridView.Rows.Add();
            CsatolmanyokDataGridView.CurrentCell = CsatolmanyokDataGridView.Rows[i].Cells[FILENEV.Index];
            // If the file dialog is cancelled, the just-added row is removed, so no empty
            // attachment row is left behind.
            if (!AllomanyTallozasa(i)) CsatolmanyokDataGridView.Rows.RemoveAt(i);
        }

        private bool AllomanyTallozasa(int sorIndex)
        {
            DataGridViewCell cella = CsatolmanyokDataGridView.Rows[sorIndex].Cells[FILENEV.Index];
            // Convert.ToString gives "" for a null cell, so a new row skips the preselection.
            string eddigi = Convert.ToString(cella.Value);
            // The previous path is offered in the dialog only if that file still exists.
            if (eddigi != "" && File.Exists(eddigi)) openFileDialog.FileName = eddigi;
            // On Cancel the cell keeps its earlier value and false is returned to the caller.
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return false;
            cella.Value = openFileDialog.FileName;
            // After a file is chosen, the current cell moves to the note so the user can describe
            // it next.
            CsatolmanyokDataGridView.CurrentCell = CsatolmanyokDataGridView.Rows[sorIndex].Cells[MEGJEGYZES.Index];
            return true;
        }

        private void CsatolmanyokDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks (RowIndex -1) and clicks on any column other than the browse
            // button.
            if (e.RowIndex >= 0 && e.ColumnIndex == BROWSEGOMB.Index) AllomanyTallozasa(e.RowIndex);
        }

        private void CsatTorlesButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != csatolPage || CsatolmanyokDataGridView.CurrentRow == null) return;
            DataGridViewRow sor = CsatolmanyokDataGridView.CurrentRow;
            // Removes only the record; the file on disk is not touched, as the question tells the
            // user.
            if (MsgBox.Kerdes("Törli a kijelölt csatolmányt? (Az állomány a helyén marad.)", "Csatolmány törlése", MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes)
                return;
            CsatolmanyokDataGridView.CancelEdit();
            TorlesJelolese(sor.Tag as Csatolmany);
            CsatolmanyokDataGridView.Rows.Remove(sor);
        }

        // a kijelölt csatolmány megnyitása a hozzá rendelt programmal
        private void CsatMegnyitButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != csatolPage || CsatolmanyokDataGridView.CurrentRow == null) return;
            string fileNev = CellaSzoveg(CsatolmanyokDataGridView.CurrentRow, FILENEV);
            // A row without a path does nothing.
            if (fileNev == "") return;
            if (!File.Exists(fileNev))
            {
                MsgBox.Hiba("Az állomány nem található: " + fileNev, "Hiba!");
                return;
            }
            try
            {
                // UseShellExecute true makes the shell open the file with the program associated
                // with its type. A failure, such as a missing association, lands in the catch
                // below.
                Process.Start(new ProcessStartInfo(fileNev) { UseShellExecute = true });
            }
            catch (Exception hiba)
            {
                MsgBox.Hiba("Az állomány nem nyitható meg: " + fileNev, hiba);
            }
        }

        #endregion

        #region Eltartottak

        private void EltartottGridBetoltese()
        {
            // The columns are built only on the first call; AutoGenerateColumns is off, so the
            // bound ELTARTOTT objects add no extra columns.
            if (eltartottDataGridView.Columns.Count == 0)
            {
                eltartottDataGridView.AutoGenerateColumns = false;
                // az EltartottModositButton_Click ezeken a neveken olvassa a cellákat
                EltartottOszlop("vnev", "VNEV", "Vezetéknév");
                EltartottOszlop("knev", "KNEV", "Keresztnév");
                // Birth dates are shown in yyyy.MM.dd format.
                EltartottOszlop("szulido", "SZULIDO", "Születési idő").DefaultCellStyle.Format = "yyyy.MM.dd";
                EltartottOszlop("adoazon", "ADOAZON", "Adóazonosító");
                EltartottOszlop("taj", "TAJ", "TAJ szám");
                EltartottOszlop("ELTKOD", "ELTKOD", "Eltartott kód");
                EltartottOszlop("JogosultsagJogcim", "JogosultsagJogcim", "Jogcím");
                EltartottOszlop("Anyak4Kedvezmenybe", "Anyak4Kedvezmenybe", "4 gyermekes anyák kedv.", true);
                EltartottOszlop("FogyatekkalElo", "FogyatekkalElo", "Fogyatékkal élő", true);
                // The address and name-part columns are created hidden, so their values are still
                // reachable through the row's cells by name.
                foreach (string[] rejtett in new[] {
                    new[] { "acsnev", "ACSNEV" }, new[] { "autonev1", "AUTONEV1" }, new[] { "autonev2", "AUTONEV2" },
                    new[] { "szulhely", "SZULHELY" }, new[] { "irszam", "IRSZAM" }, new[] { "helyseg", "HELYSEG" },
                    new[] { "kozter", "KOZTER" }, new[] { "koztjel", "KOZTJEL" }, new[] { "hazszam", "HAZSZAM" },
                    new[] { "epulet", "EPULET" }, new[] { "lepcso", "LEPCSO" }, new[] { "emelet", "EMELET" }, new[] { "ajto", "AJTO" } })
                    EltartottOszlop(rejtett[0], rejtett[1], rejtett[0]).Visible = false;
            }
            // The data source is a fresh sorted list snapshot, ordered by birth date and then
            // ELTARTAZ. The grid does not follow later collection changes, which is why every
            // save, close and delete calls this method again.
            eltartottDataGridView.DataSource = szemely.ELTARTOTT.OrderBy(el => el.SZULIDO).ThenBy(el => el.ELTARTAZ).ToList();
        }

        private DataGridViewColumn EltartottOszlop(string nev, string mezo, string fejlec, bool jelolo = false)
        {
            // jelolo picks a checkbox column for the two boolean flags; every other column is a
            // text column.
            DataGridViewColumn oszlop = jelolo ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
            oszlop.Name = nev;
            oszlop.DataPropertyName = mezo;
            oszlop.HeaderText = fejlec;
            eltartottDataGridView.Columns.Add(oszlop);
            // The column is returned so callers can set a format or hide it.
            return oszlop;
        }

        // a szerkesztő tartalma az eltartottba; új eltartott a személyhez kerül (a mentés a személlyel együtt)
        private void EltartottElmentButton_Click(object sender, EventArgs e)
        {
            // Ignored while the editor is closed, so the shortcut or button does nothing outside
            // editing.
            if (!EltartottgroupBox.Enabled) return;
            ValidateChildren(EltartottgroupBox);
            Control hibasKontrol;
            // When VaneHiba reports false, the dependant is not stored. A call with a null sender
            // comes from code, which reports the failing control itself.
            if (!VaneHiba(EltartottgroupBox, errorProviderAll, out hibasKontrol))
            {
                if (sender != null) HibasKontrolKezeles(hibasKontrol);   // a Mentes a saját ellenőrzésében jelzi
                return;
            }
            // A new entity is created only once the input is valid; it stays detached until the
            // check below.
            if (eltartott == null) eltartott = new ELTARTOTT();
            eltartott.VNEV = gyerVezNevTextBox.Text.Trim();
            eltartott.KNEV = gyerKerNevTextBox.Text.Trim();
            eltartott.ACSNEV = aCsNevTextBox.Text.Trim();
            eltartott.AUTONEV1 = aUto1TextBox.Text.Trim();
            eltartott.AUTONEV2 = aUto2TextBox.Text.Trim();
            eltartott.TAJ = eTajTextBox.Text.Trim();
            eltartott.ADOAZON = eAdoTextBox.Text.Trim();
            eltartott.SZULIDO = DatumDBFormara(eSzulIdoTextBox.Text);
            eltartott.SZULHELY = eSzulHelyTextBox.Text.Trim();
            eltartott.IRSZAM = eIrszamTextBox.Text.Trim();
            eltartott.HELYSEG = eHelysegTextBox.Text.Trim();
            eltartott.KOZTER = eKozterulTextBox.Text.Trim();
            eltartott.KOZTJEL = eKoztJellListaControl.KivalasztottElem;
            eltartott.HAZSZAM = eHSzTextBox.Text.Trim();
            eltartott.EPULET = eEpuletTextBox.Text.Trim();
            eltartott.LEPCSO = eLepcsoTextBox.Text.Trim();
            eltartott.EMELET = eEmeletTextBox.Text.Trim();
            eltartott.AJTO = eAjtoTextBox.Text.Trim();
            eltartott.ELTKOD = eKodListaControl.KivalasztottAzon;
            eltartott.JogosultsagJogcim = jogcimLista.KivalasztottAzon;
            // The two flags use different marks: "X" for the four-children mothers' allowance, and
            // "I" for living with a disability.
            eltartott.Anyak4Kedvezmenybe = Anyak4ChBox.Text == "X";
            eltartott.FogyatekkalElo = FogyatekkalEloChBox.Text == "I";
            // Stamps the modification time and the current user on every save from the editor.
            eltartott.MODDATE = DateTime.Now;
            eltartott.MODNEV = Globalis.Felhasznalo.Nev;
            // Only a newly created entity is still Detached; adding it to the person's collection
            // attaches it to the context. An edited dependant is already tracked.
            if (eltartott.EntityState == EntityState.Detached) szemely.ELTARTOTT.Add(eltartott);
            EltartottSzerkesztoBezarasa();
        }

        private void EltartottElvetButton_Click(object sender, EventArgs e)
        {
            EltartottSzerkesztoBezarasa();
        }

        private void EltartottSzerkesztoBezarasa()
        {
            // Clears both error providers: the birth-date mismatch warning sits on its own
            // provider and would otherwise stay visible.
            eltartott = null;
            HibakTorlese(EltartottgroupBox, errorProviderAll);
            errorProviderSzulDatum.SetError(eSzulIdoTextBox, "");
            EltartottgroupBox.Enabled = false;
            EltartottgroupBox.Visible = false;
            eltartottListaPageNextButton.Visible = true;
            // Reloads the grid because its data source is a snapshot list.
            EltartottGridBetoltese();
            eltartottDataGridView.Focus();
        }

        // a kijelölt eltartott törlése a jogviszonyonkénti havi besorolásaival együtt
        private void EltartottTorolButton_Click(object sender, EventArgs e)
        {
            // Works only on the dependants page, with the editor closed and a row selected.
            if (tabControl.SelectedTab != gyerekPage || EltartottgroupBox.Enabled || eltartottDataGridView.SelectedRows.Count == 0) return;
            // DataBoundItem is the ELTARTOTT itself, because the grid is bound to a list of these
            // entities.
            ELTARTOTT torlendo = (ELTARTOTT)eltartottDataGridView.SelectedRows[0].DataBoundItem;
            if (MsgBox.Kerdes(Segedeszkoz.TeljesNevEltarott(torlendo) + " törlése?", "Eltartott törlése", MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes)
                return;
            // The monthly JOGEltartott rows are deleted before the dependant. ToList copies them
            // first, because deleting can change the collection while it is being enumerated.
            foreach (JOGEltartott havi in torlendo.JOGEltartott.ToList()) TorlesJelolese(havi);
            TorlesJelolese(torlendo);
            EltartottGridBetoltese();
        }

        // üres listán a fókusz az Új gombra megy, különben az első sor a kijelölt
        private void eltartottDataGridView_Enter(object sender, EventArgs e)
        {
            // On an empty grid focus moves on to the New button. Otherwise the first visible cell
            // becomes current, since a hidden cell cannot be made current.
            if (eltartottDataGridView.Rows.Count == 0) EltartottUjButton.Focus();
            else if (eltartottDataGridView.CurrentRow == null) eltartottDataGridView.CurrentCell = eltartottDataGridView.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        #endregion

        #region Emlékeztetők

        private void EmlekeztetoGridBetoltese()
        {
            // The two columns are built once; FillWeight gives the date 20 and the text 80 shares
            // of the width.
            if (emlekztDataGridView.Columns.Count == 0)
            {
                emlekztDataGridView.AutoGenerateColumns = false;
                DataGridViewTextBoxColumn datum = new DataGridViewTextBoxColumn { Name = "EMLEKD", DataPropertyName = "EMLEKD", HeaderText = "Dátum", FillWeight = 20 };
                datum.DefaultCellStyle.Format = "yyyy.MM.dd";
                emlekztDataGridView.Columns.Add(datum);
                emlekztDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "EMLEKSZ", DataPropertyName = "EMLEKSZ", HeaderText = "Emlékeztető szövege", FillWeight = 80 });
            }
            // Also a snapshot list, ordered by date and then ID, so it must be reloaded after each
            // change.
            emlekztDataGridView.DataSource = szemely.EMLEKEZ.OrderBy(em => em.EMLEKD).ThenBy(em => em.ID).ToList();
        }

        private void EmlekUjButton_Click(object sender, EventArgs e)
        {
            // Ignored outside the reminders page or while a reminder is already open in the
            // editor.
            if (tabControl.SelectedTab != emlekezPage || EmlekSzovegGroupBox.Enabled) return;
            // Null means a new reminder; EmlekElmentButton_Click creates the entity only when it
            // is saved.
            EmlekSzerkesztoMegnyitasa(null);
        }

        private void EmlekModositButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != emlekezPage || EmlekSzovegGroupBox.Enabled || emlekztDataGridView.SelectedRows.Count == 0) return;
            EmlekSzerkesztoMegnyitasa((EMLEKEZ)emlekztDataGridView.SelectedRows[0].DataBoundItem);
        }

        private void EmlekSzerkesztoMegnyitasa(EMLEKEZ modositando)
        {
            emlekezteto = modositando;
            // The stored date is shown through toStringSpecHu, and new reminders start with empty
            // fields.
            emlekDatumTextBox.Text = modositando == null ? "" : modositando.EMLEKD.toStringSpecHu();
            emlekSzovTextBox.Text = modositando == null ? "" : modositando.EMLEKSZ;
            // Clears errors left over from a previous editing session before the editor is shown.
            HibakTorlese(EmlekSzovegGroupBox, errorProviderAll);
            emlekListaPageNextButton.Visible = false;
            EmlekSzovegGroupBox.Visible = true;
            EmlekSzovegGroupBox.Enabled = true;
            emlekDatumTextBox.Focus();
        }

        private void EmlekElmentButton_Click(object sender, EventArgs e)
        {
            if (!EmlekSzovegGroupBox.Enabled) return;
            ValidateChildren(EmlekSzovegGroupBox);
            Control hibasKontrol;
            // Same pattern as the dependant editor: an invalid entry is not stored, and a null
            // sender means the caller reports the error itself.
            if (!VaneHiba(EmlekSzovegGroupBox, errorProviderAll, out hibasKontrol))
            {
                if (sender != null) HibasKontrolKezeles(hibasKontrol);   // a Mentes a saját ellenőrzésében jelzi
                return;
            }
            // A new reminder is attached to the person only after validation has passed.
            if (emlekezteto == null)
            {
                emlekezteto = new EMLEKEZ();
                szemely.EMLEKEZ.Add(emlekezteto);
            }
            // Relies on the date check having accepted the field. The check passes false as its
            // third argument, the same value used for the mandatory suspension start, so an empty
            // date has already failed.
            emlekezteto.EMLEKD = DatumDBFormara(emlekDatumTextBox.Text).Value;
            // The text is stored as typed; unlike the dependant's fields it is not trimmed.
            emlekezteto.EMLEKSZ = emlekSzovTextBox.Text;
            EmlekSzerkesztoBezarasa();
        }

        private void EmlekElvetButton_Click(object sender, EventArgs e)
        {
            EmlekSzerkesztoBezarasa();
        }

        private void EmlekSzerkesztoBezarasa()
        {
            // Drops the reference, so the next open with null really starts a new reminder.
            emlekezteto = null;
            HibakTorlese(EmlekSzovegGroupBox, errorProviderAll);
            EmlekSzovegGroupBox.Enabled = false;
            EmlekSzovegGroupBox.Visible = false;
            emlekListaPageNextButton.Visible = true;
            EmlekeztetoGridBetoltese();
            emlekztDataGridView.Focus();
        }

        private void EmlekTorlesButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != emlekezPage || EmlekSzovegGroupBox.Enabled || emlekztDataGridView.SelectedRows.Count == 0) return;
            // The default answer is No.
            if (MsgBox.Kerdes("Törli a kijelölt emlékeztetőt?", "Emlékeztető törlése", MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes)
                return;
            TorlesJelolese((EMLEKEZ)emlekztDataGridView.SelectedRows[0].DataBoundItem);
            EmlekeztetoGridBetoltese();
        }

        private void emlekztDataGridView_Enter(object sender, EventArgs e)
        {
            // Same focus rule as the dependant grid; both columns are visible, so the first cell
            // can always be made current.
            if (emlekztDataGridView.Rows.Count == 0) EmlekUjButton.Focus();
            else if (emlekztDataGridView.CurrentRow == null) emlekztDataGridView.CurrentCell = emlekztDataGridView.Rows[0].Cells[0];
        }

        private void emlekDatumTextBox_Validating(object sender, CancelEventArgs e)
        {
            // A closed editor's date field gets no error, so a stale message cannot block other
            // checks.
            if (EmlekSzovegGroupBox.Enabled) DatumValidalas(emlekDatumTextBox, errorProviderAll, false);
            else errorProviderAll.SetError(emlekDatumTextBox, "");
        }

        #endregion

        #region Jogviszonyok

        // új jogviszony: előbb a személynek mentve kell lennie
        private void FelvitelJogviszonyButton_Click(object sender, EventArgs e)
        {
            // A relationship needs a stored person, so the first addition saves it through
            // Mentes(false). If that save fails, the relationship form is not opened and the flag
            // stays false.
            if (!SzemlyeJogvFelvElottMenteve)
            {
                if (!Mentes(false)) return;
                SzemlyeJogvFelvElottMenteve = true;
            }
            JogviszonyTorzsMegnyitasa(null);
        }

        private void JogviszonyModositasButton_Click(object sender, EventArgs e)
        {
            // Does nothing when the grid has no current relationship.
            JOGVISZONY jogviszony = jogViszDataGridView.AktualisJogviszonyObjektum();
            if (jogviszony == null) return;
            JogviszonyTorzsMegnyitasa(jogviszony);
        }

        private void JogviszonyTorzsMegnyitasa(JOGVISZONY jogviszony)
        {
            // Passing null opens the form for a new relationship of this person.
            JogviszonyTorzsForm jogviszonyTorzsForm = new JogviszonyTorzsForm(jogviszony, szemely);
            jogviszonyTorzsForm.JogviszonyTorzsBezarEvent += JogviszonyTorzsBezarva;
            // The form stays disabled while the popup is open; JogviszonyTorzsBezarva enables it
            // again when the popup signals that it has closed.
            Enabled = false;
            PopupFormBeallitas(jogviszonyTorzsForm, MegjelenitesiMod.Fentrol);
        }

        private void JogviszonyTorzsBezarva()
        {
            Enabled = true;
            // Reloads the relationships and recalculates the day counts, because the brought-in
            // days may have changed.
            jogViszDataGridView.GridBetoltese(JogviszonyGrid.SpecTipus.Nincs);
            EgyszerusitettNapokBetolt();
            jogViszDataGridView.Focus();
        }

        // a kijelölt jogviszony törlése a számfejtéseivel együtt
        private void JogviszonyTorlesButton_Click(object sender, EventArgs e)
        {
            JOGVISZONY jogviszony = jogViszDataGridView.AktualisJogviszonyObjektum();
            if (jogviszony == null) return;
            // The question names the payroll year being deleted, and the default answer is No.
            if (MsgBox.Kerdes("Törli a kijelölt jogviszonyt a " + Globalis.szamfejtesiEv + ". évi számfejtéseivel együtt?", "Jogviszony törlése", MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes)
                return;
            // külön contextben, hogy a személy mentetlen változásai ne kerüljenek vele mentésre (a Mégse még elvetheti őket)
            DBForintBerEntities torlo = null;
            // Builds a separate context on the same database file and takes it into the using
            // block so it is disposed afterwards.
            Adatbazis.AdatbazisContextFelepiteseEF(ref torlo, Globalis.kozoasApplikaciosAdatok.SQLCEDBEleresiUt);
            using (torlo)
            {
                JOGVISZONY torlendo = torlo.JOGVISZONY.First(j => j.JOGAZON == jogviszony.JOGAZON);
                // The relationship's payroll entries are deleted before the relationship itself,
                // from a ToList copy.
                foreach (SZAMFEJT szamfejtes in torlendo.SZAMFEJT.ToList()) torlo.DeleteObject(szamfejtes);
                torlo.DeleteObject(torlendo);
                // Committed at once: Cancel on this form cannot bring the relationship back.
                torlo.SaveChanges();
            }
            // Detaches the now-stale copies from the shared context, so they are neither shown nor
            // saved again from there. The payroll entries go before their relationship.
            foreach (SZAMFEJT szamfejtes in jogviszony.SZAMFEJT.ToList()) Adatbazis.DB.DbForintBer.Detach(szamfejtes);
            Adatbazis.DB.DbForintBer.Detach(jogviszony);
            jogViszDataGridView.GridBetoltese(JogviszonyGrid.SpecTipus.Nincs);
            EgyszerusitettNapokBetolt();
        }

        #endregion

        #region Mezők elhagyása

        // a szövegmező szélső szóközei nem kellenek
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // TextBoxBase covers plain, masked and rich text boxes.
            TextBoxBase mezo = sender as TextBoxBase;
            // Writes only when trimming changes something, so unchanged fields raise no
            // TextChanged.
            if (mezo != null && mezo.Text != mezo.Text.Trim()) mezo.Text = mezo.Text.Trim();
        }

        // a születési név alapból a mostani név
        private void kNevTextBox_Leave(object sender, EventArgs e)
        {
            // Copies only when both birth-name fields are empty, so a partly filled birth name is
            // left alone.
            if (szVezNevTextBox.Text.Trim() == "" && szKerNevTextBox.Text.Trim() == "")
            {
                szVezNevTextBox.Text = vNevTextBox.Text.Trim();
                szKerNevTextBox.Text = kNevTextBox.Text.Trim();
            }
        }

        // előző név mellett a névváltozás dátuma is kell
        private void eKnevTextBox_Leave(object sender, EventArgs e)
        {
            // Typing a previous name can make the name-change date mandatory, so the date check is
            // rerun now rather than when the date field is next left; the fresh CancelEventArgs is
            // discarded.
            nevValtDatumMTextBox_Validating(nevValtDatumMTextBox, new CancelEventArgs());
        }

        #endregion

        #region Ellenőrzések

        private void Kotelezo(Control mezo, string hiba)
        {
            // Whitespace-only input counts as missing; otherwise any previous error is cleared.
            errorProviderAll.SetError(mezo, mezo.Text.Trim() == "" ? hiba : "");
        }

        private void vNevTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Shared by the person's and the spouse's surname fields; the spouse's is required
            // only when VanHazastars() is true.
            Control mezo = (Control)sender;
            if (mezo == haztVezNevTextBox && !VanHazastars()) errorProviderAll.SetError(mezo, "");
            else Kotelezo(mezo, "A vezetéknév megadása kötelező!");
        }

        private void kNevTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Same sharing rule for given names: the spouse field is only checked when there is a
            // spouse or partner.
            Control mezo = (Control)sender;
            if (mezo == haztKerNevTextBox && !VanHazastars()) errorProviderAll.SetError(mezo, "");
            else Kotelezo(mezo, "A keresztnév megadása kötelező!");
        }

        private void gyerVezNevTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The dependant's surname is required only while the editor is open.
            if (EltartottgroupBox.Enabled) Kotelezo(gyerVezNevTextBox, "Az eltartott vezetéknevének megadása kötelező!");
            else errorProviderAll.SetError(gyerVezNevTextBox, "");
        }

        private void nemeListControl_Validating(object sender, CancelEventArgs e)
        {
            errorProviderAll.SetError(nemeListControl, nemeListControl.KivalasztottAzon == "" ? "A nem megadása kötelező!" : "");
        }

        // adóazonosító jel: 10 számjegy, 8-as kezdet, ellenőrző számjegy (Segedeszkoz.AdoAzonositoEllenorzes)
        private static bool JoAdoazonosito(string adoazon, out DateTime szuletes)
        {
            // Stays DateTime.MinValue whenever an earlier test fails, because the && chain stops
            // before AdoAzonositoEllenorzes is reached.
            szuletes = DateTime.MinValue;
            // A null input is treated as empty and fails the length test.
            adoazon = (adoazon ?? "").Trim();
            return adoazon.Length == 10 && adoazon[0] == '8' && adoazon.All(char.IsDigit) && Segedeszkoz.AdoAzonositoEllenorzes(adoazon, ref szuletes);
        }

        private void adoTextBox_Validating(object sender, CancelEventArgs e)
        {
            string adoazon = adoTextBox.Text.Trim();
            DateTime szuletes;
            string hiba = "";
            if (adoazon == "") hiba = "Az adóazonosító jel megadása kötelező!";
            else if (!JoAdoazonosito(adoazon, out szuletes)) hiba = "Hibás adóazonosító jel!";
            else
            {
                // Excludes the person's own record; 0 is used when no person is loaded.
                int sajatAzon = szemely == null ? 0 : szemely.SZEMELYAZ;
                // Duplicates are looked for only among people of the current company (VAzon equal
                // to Globalis.AktualisVAzon), and each validation runs this database query.
                SZEMELY masik = Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(s => s.VAzon == Globalis.AktualisVAzon && s.ADOAZON == adoazon && s.SZEMELYAZ != sajatAzon);
                if (masik != null) hiba = "Ezzel az adóazonosító jellel már szerepel személy a cégnél: " + masik.TeljesNev() + "!";
                else if (szulDatumTextBox.Text.Trim(' ', '.') == "") szulDatumTextBox.Text = szuletes.toStringSpecHu();
            }
            errorProviderAll.SetError(adoTextBox, hiba);
            // The mismatch warning is rechecked even when the tax id has an error; with an invalid
            // id it is cleared.
            SzuletesiDatumEgyezes(szulDatumTextBox, adoTextBox);
        }

        private void eAdoTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime szuletes;
            string adoazon = eAdoTextBox.Text.Trim();
            // The dependant's tax id is optional and is checked only while the editor is open.
            errorProviderAll.SetError(eAdoTextBox, adoazon != "" && EltartottgroupBox.Enabled && !JoAdoazonosito(adoazon, out szuletes) ? "Hibás adóazonosító jel!" : "");
            // The dependant's birth date is filled from a valid tax id when the date field is
            // blank.
            if (adoazon != "" && JoAdoazonosito(adoazon, out szuletes) && eSzulIdoTextBox.Text.Trim(' ', '.') == "") eSzulIdoTextBox.Text = szuletes.toStringSpecHu();
        }

        private void haztAdoTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime szuletes;
            string adoazon = haztAdoTextBox.Text.Trim();
            string hiba = "";
            // Without a spouse or partner the field is neither required nor checked, and any
            // earlier error is cleared.
            if (VanHazastars())
            {
                if (adoazon == "") hiba = "A házastárs adóazonosító jelének megadása kötelező!";
                else if (!JoAdoazonosito(adoazon, out szuletes)) hiba = "Hibás adóazonosító jel!";
            }
            errorProviderAll.SetError(haztAdoTextBox, hiba);
        }

        // a születési dátum és az adóazonosító jelben kódolt dátum eltérése csak figyelmeztetés (külön jelző)
        private void SzuletesiDatumEgyezes(Control datumMezo, Control adoMezo)
        {
            DateTime adoSzuletes;
            DateTime? datum = DatumDBFormara(datumMezo.Text);
            // The warning appears only when the date parses, the tax id is valid, and the two
            // dates differ; in every other case it is cleared. The message shows the date derived
            // from the tax id.
            errorProviderSzulDatum.SetError(datumMezo, datum.HasValue && JoAdoazonosito(adoMezo.Text, out adoSzuletes) && adoSzuletes != datum.Value
                ? "A születési idő eltér az adóazonosító jelből adódótól (" + adoSzuletes.toStringSpecHu() + ")!" : "");
        }

        private void szulDatumTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The birth date is required (false). The future-date test runs only when
            // DatumValidalas returned a real date rather than MinValue, and its message replaces
            // any earlier one.
            DateTime datum = DatumValidalas(szulDatumTextBox, errorProviderAll, false);
            if (datum != DateTime.MinValue && datum > DateTime.Today)
                errorProviderAll.SetError(szulDatumTextBox, "A születési idő nem lehet későbbi a mai napnál!");
        }

        private void szulDatumTextBox_Validated(object sender, EventArgs e)
        {
            // None of these Validating handlers sets e.Cancel, so Validated always follows and the
            // mismatch is rechecked from the date side as well.
            SzuletesiDatumEgyezes(szulDatumTextBox, adoTextBox);
        }

        private void eSzulIdoTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Closed editor: the field is cleared of errors and not checked.
            if (!EltartottgroupBox.Enabled)
            {
                errorProviderAll.SetError(eSzulIdoTextBox, "");
                return;
            }
            // The dependant's birth date is required, then compared with the dependant's tax id.
            DatumValidalas(eSzulIdoTextBox, errorProviderAll, false);
            SzuletesiDatumEgyezes(eSzulIdoTextBox, eAdoTextBox);
        }

        private void nevValtDatumMTextBox_Validating(object sender, CancelEventArgs e)
        {
            bool vanElozoNev = eVnevTextBox.Text.Trim() != "" || eKnevTextBox.Text.Trim() != "";
            // The date becomes optional (true) when both previous-name fields are empty, and
            // required as soon as either holds text.
            DatumValidalas(nevValtDatumMTextBox, errorProviderAll, !vanElozoNev);
        }

        private void tajTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Shared by the person's and the dependant's TAJ fields; the dependant's is checked
            // only while its editor is open.
            MaskedTextBox mezo = (MaskedTextBox)sender;
            bool kell = mezo != eTajTextBox || EltartottgroupBox.Enabled;
            // Spaces are removed before the check.
            errorProviderAll.SetError(mezo, kell && !Segedeszkoz.TajSzamEllenorzes(mezo.Text.Replace(" ", ""), true) ? "Hibás TAJ szám!" : "");
        }

        private void emailTextBox_Validating(object sender, CancelEventArgs e)
        {
            string email = emailTextBox.Text.Trim();
            // An empty e-mail is allowed; only a non-empty value is format-checked.
            errorProviderAll.SetError(emailTextBox, email != "" && !Segedeszkoz.JoEmailFormatum(email) ? "Hibás e-mail cím!" : "");
        }

        private void szamalaszamTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Always checked; whether an empty account number passes is decided by
            // BankszamlaEllenorzes.
            errorProviderAll.SetError(szamalaszamTextBox, Segedeszkoz.BankszamlaEllenorzes(szamalaszamTextBox.Text.Trim(), true) ? "" : "Hibás bankszámlaszám!");
        }

        private void ekhoMaxLista_Validating(object sender, CancelEventArgs e)
        {
            decimal felsoHatar;
            // The error is set only when the selected limit parses as a number and the brought
            // EKHO base exceeds it. For example, a limit of 250 with a brought base of 300 sets
            // it, and 200 clears it. The message is attached to the list, not the amount box.
            errorProviderAll.SetError(ekhoMaxLista, decimal.TryParse(ekhoMaxLista.KivalasztottElem, out felsoHatar) && HozottEKHOCalcBox.ValueDecimal > felsoHatar
                ? "A hozott EKHO alap nem lehet több az EKHO felső határánál!" : "");
        }

        // hallgatónak diákigazolványa van
        private void hallgatoeTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Only the student-card field's visibility changes; no error is set.
            bool hallgato = hallgatoeTextBox.Text == "I";
            DiakIgSzamaLabel.Visible = hallgato;
            DiakIgSzamaTextBox.Visible = hallgato;
        }

        private void nyKezdTextBox_Validating(object sender, CancelEventArgs e)
        {
            DatumValidalas(nyKezdTextBox, errorProviderAll, true);
            // The range check runs only when the date itself is valid; true marks the start side
            // of the pair.
            if (errorProviderAll.GetError(nyKezdTextBox) == "") TolIgDatumEllenorzes(nyKezdTextBox, nyVegTextBox, true, errorProviderAll);
        }

        private void nyVegTextBox_Validating(object sender, CancelEventArgs e)
        {
            DatumValidalas(nyVegTextBox, errorProviderAll, true);
            // Same as for the start date, with false marking the end side.
            if (errorProviderAll.GetError(nyVegTextBox) == "") TolIgDatumEllenorzes(nyKezdTextBox, nyVegTextBox, false, errorProviderAll);
        }

        // szüneteltetés: a kezdete kötelező, a vége nem
        private void nySzunTextBox_Validating(object sender, CancelEventArgs e)
        {
            bool szunetel = nySzunTextBox.Text == "I";
            NyugSzunKezdLabel.Visible = szunetel;
            nyugSzunKezdTextBox.Visible = szunetel;
            NyugSzunVegLabel.Visible = szunetel;
            nyugSzunVegTextBox.Visible = szunetel;
            // Reruns both suspension date checks, so switching suspension off clears their errors
            // and switching it on checks them at once.
            nyugSzunKezdTextBox_Validating(nyugSzunKezdTextBox, e);
            nyugSzunVegTextBox_Validating(nyugSzunVegTextBox, e);
        }

        private void nyugSzunKezdTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Without suspension the start date is not checked, and its error is cleared.
            if (nySzunTextBox.Text != "I")
            {
                errorProviderAll.SetError(nyugSzunKezdTextBox, "");
                return;
            }
            DatumValidalas(nyugSzunKezdTextBox, errorProviderAll, false);
            if (errorProviderAll.GetError(nyugSzunKezdTextBox) == "") TolIgDatumEllenorzes(nyugSzunKezdTextBox, nyugSzunVegTextBox, true, errorProviderAll);
        }

        private void nyugSzunVegTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (nySzunTextBox.Text != "I")
            {
                errorProviderAll.SetError(nyugSzunVegTextBox, "");
                return;
            }
            // The end date is optional (true) and range-checked only when it is valid itself.
            DatumValidalas(nyugSzunVegTextBox, errorProviderAll, true);
            if (errorProviderAll.GetError(nyugSzunVegTextBox) == "") TolIgDatumEllenorzes(nyugSzunKezdTextBox, nyugSzunVegTextBox, false, errorProviderAll);
        }

        private bool VanHazastars()
        {
            string tipus = haztTipusLista.KivalasztottAzon;
            // Only a spouse (Hazastars1) or a partner (Elettars2) counts; every other type,
            // including Nincs0, means no spouse data.
            return tipus == Allando.HazastarsTipus.Hazastars1 || tipus == Allando.HazastarsTipus.Elettars2;
        }

        // házastárs, élettárs: csak akkor kellenek az adatai, ha van
        private void haztTipusLista_Validated(object sender, EventArgs e)
        {
            bool van = VanHazastars();
            foreach (Control mezo in new Control[] { haztVezNevLabel, haztVezNevTextBox, haztKerNevLabel, haztKerNevTextBox,
                haztAdoLabel, haztAdoTextBox, haztValtDatumLabel, haztValtDatumTextBox })
                mezo.Visible = van;
            // Hidden fields lose their error messages so they cannot keep failing checks; their
            // contents are kept.
            if (!van)
                foreach (Control mezo in new Control[] { haztVezNevTextBox, haztKerNevTextBox, haztAdoTextBox, haztValtDatumTextBox })
                    errorProviderAll.SetError(mezo, "");
        }

        private void haztValtDatumTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The change date is optional and is checked only when there is a spouse or partner.
            if (VanHazastars()) DatumValidalas(haztValtDatumTextBox, errorProviderAll, true);
            else errorProviderAll.SetError(haztValtDatumTextBox, "");
        }

        // az irányítószámhoz tartozó helység a már rögzített címekből (személyek, cégek)
        private static string HelysegIranyitoszambol(string irszam)
        {
            // An empty postcode returns "" without querying the database.
            irszam = (irszam ?? "").Trim();
            if (irszam == "") return "";
            var db = Adatbazis.DB.DbForintBer;
            // Takes the locality most often stored with this postcode among both people and
            // companies. Blank values are skipped, and values are grouped after trimming, so
            // "Eger" and " Eger " count together. For example, three of those against one
            // "Egervár" gives "Eger".
            return db.SZEMELY.Where(s => s.IRSZAM == irszam).Select(s => s.HELYSEG)
                .Concat(db.VALLAL.Where(v => v.IRSZAM == irszam).Select(v => v.HELYSEG))
                .Where(h => !string.IsNullOrWhiteSpace(h)).GroupBy(h => h.Trim()).OrderByDescending(g => g.Count())
                .Select(g => g.Key).FirstOrDefault() ?? "";
        }

        private void cimIrszamTextBox_Validated(object sender, EventArgs e)
        {
            // Fills the locality only when it is empty, so a user-entered locality is never
            // overwritten.
            if (cimHelysegTextBox.Text.Trim() == "") cimHelysegTextBox.Text = HelysegIranyitoszambol(cimIrszamTextBox.Text);
        }

        private void lCimIrszamTextBox_Validated(object sender, EventArgs e)
        {
            // The same lookup for the mailing address, again only into an empty locality field.
            if (lCimHelysegTextBox.Text.Trim() == "") lCimHelysegTextBox.Text = HelysegIranyitoszambol(lCimIrszamTextBox.Text);
        }

        // az eltartott a személy irányítószámával: alapból a személy lakcíme
        private void eIrszamTextBox_Validated(object sender, EventArgs e)
        {
            // Acts only while the dependant editor is open and its locality is still empty.
            if (!EltartottgroupBox.Enabled || eHelysegTextBox.Text.Trim() != "") return;
            // A postcode matching the person's own copies the person's whole street address, not
            // just the locality. Any other postcode fills only the locality from the lookup.
            if (eIrszamTextBox.Text.Trim() != "" && eIrszamTextBox.Text.Trim() == cimIrszamTextBox.Text.Trim())
            {
                eHelysegTextBox.Text = cimHelysegTextBox.Text;
                eKozterulTextBox.Text = cimKoztTextBox.Text;
                eKoztJellListaControl.KivalasztottElem = koztJellListaControl.KivalasztottElem;
                eHSzTextBox.Text = cimHszTextBox.Text;
                eEpuletTextBox.Text = cimEpuletTextBox.Text;
                eLepcsoTextBox.Text = cimLepcsohazTextBox.Text;
                eEmeletTextBox.Text = cimEmeletTextBox.Text;
                eAjtoTextBox.Text = cimAjtoTextBox.Text;
            }
            else eHelysegTextBox.Text = HelysegIranyitoszambol(eIrszamTextBox.Text);
        }

        #endregion
    }
}

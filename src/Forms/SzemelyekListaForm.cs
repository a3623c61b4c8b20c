/*
 * Lists persons (SZEMELY) and their employment records (JOGVISZONY) on a four-tab form and routes
 * buttons and shortcut keys to editing, deleting, reporting, Excel export and the contract and
 * notice documents. Each child form is opened with OsForm.PopupFormBeallitas while this form is
 * disabled. It is re-enabled either by a close event handler (person, employment and list report)
 * or right after the call returns from VarAmigKeszenlesz. The person grid's current row drives the
 * rest: the employment tab filters by it, and the contract and notice tabs pick an employment
 * through JogviszonySzerzodeshez. The tab-change handler sets which buttons are visible, and that
 * visibility also decides which letter shortcuts ProcessCmdKey accepts.
 */
namespace Ber {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using ClassExtensions;
    using Ber.CustomControls;
    using Microsoft.Reporting.WinForms;
    using log4net;
    
    /// <summary>
    /// Person list form built on OsForm; the base class receives the button roles and the main tab
    /// control in the constructor.
    /// </summary>
    public class SzemelyekListaForm : OsForm {
        
        /// <summary>
        /// Parameterless callback type for BezarasEvent.
        /// </summary>
        public delegate void BezarasEventHandler();
        
        /// <summary>
        /// Raised by MegseButton_Click just before the form closes, so the owner can react to the
        /// list going away.
        /// </summary>
        public event SzemelyekListaForm.BezarasEventHandler BezarasEvent;
        
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Holds the most recently opened person editor; a new instance is created on each open, so
        /// this is never reused.
        /// </summary>
        private SzemelyTorzsForm szemelyTorzsForm;
        
        /// <summary>
        /// Copy count for contract printing. It is taken from SzerzodesForm.Peldanyszam each time
        /// the contract tab is prepared, and stays 1 until then.
        /// </summary>
        private short szerzodesPeldanyszam = 1;
        
        /// <summary>
        /// Designer container that owns components such as the two grids; it is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelFH56;
        private System.Windows.Forms.Button MegseButton;
        private System.Windows.Forms.Button listaButton;
        private System.Windows.Forms.Button torlesButton;
        private System.Windows.Forms.Button modositButton;
        private System.Windows.Forms.Button felvitelButton;
        /// <summary>
        /// Person grid; its current row is the person that the modify, delete, envelope, card and
        /// document actions work on.
        /// </summary>
        private Ber.CustomControls.SzemelyGrid GridView;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage szemelyekTabPage;
        private System.Windows.Forms.TabPage szerzodesTabPage;
        /// <summary>
        /// Viewer for the employment contract; the contract tab loads it and szerzodesNyomtatbutton
        /// prints it.
        /// </summary>
        private Ber.CustomControls.RTFViewer szezodesRTFViewer;
        private System.Windows.Forms.Button szerzodesNyomtatbutton;
        private System.Windows.Forms.TabPage jogviszonyTabPage;
        /// <summary>
        /// Employment grid, filtered by the current person whenever its tab is opened.
        /// </summary>
        private Ber.CustomControls.JogviszonyGrid jogviszonyGridView;
        private System.Windows.Forms.TabPage tajekoztatoTabPage;
        private System.Windows.Forms.Button tajekoztatoNyomtatbutton;
        private Ber.CustomControls.RTFViewer tajekoztatoRTFViewer;
        private System.Windows.Forms.Button ParameterezhetoButton;
        private System.Windows.Forms.Button KartonButton;
        private System.Windows.Forms.Button JelenletiIvButton;
        private System.Windows.Forms.Button BoritekButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button MindTorolButton;
        
        /// <summary>
        /// The constructor must run InitializeComponent first, because every later line uses the
        /// controls it creates.
        /// </summary>
        public SzemelyekListaForm() {
            this.InitializeComponent();
            // Passes the button roles to the base form, which uses them for its shared key and
            // event handling. modositButton serves both as the modify button and as the Enter
            // button.
            base.BillentyukezelesOsFormon = true;
            base.EscGomb = this.MegseButton;
            base.RiportGomb = this.listaButton;
            base.TorlesGomb = this.torlesButton;
            base.FelvitelGomb = this.felvitelButton;
            base.ModositGomb = this.modositButton;
            base.EnterGomb = this.modositButton;
            base.FoTabControl = this.tabControl;
            // Double-clicking a row in either grid is routed to the modify button.
            this.GridView.DuplaKattGomb = this.modositButton;
            this.jogviszonyGridView.DuplaKattGomb = this.modositButton;
            base.AltalanosEventekBeallitasa(this);
            // Report-only users can browse and print, but the add, modify and delete buttons are
            // disabled for them.
            if (Globalis.Felhasznalo.Riportkeszito) {
                this.modositButton.Enabled = false;
                this.felvitelButton.Enabled = false;
                this.torlesButton.Enabled = false;
            }
            // The bulk delete button is shown only in test mode.
            if (Program.TestMod) {
                this.MindTorolButton.Visible = true;
            }
            else {
                this.MindTorolButton.Visible = false;
            }
            // Fills the person grid before the form is shown and gives it focus so keyboard
            // navigation starts there.
            this.GridView.GridBetoltese(false);
            this.ActiveControl = this.GridView;
        }
        
        /// <summary>
        /// Opens the person editor. The default Azon of -1 is used by felvitelButton_Click for a
        /// new record, while modositButton_Click passes an existing id. The close handler is
        /// attached before the popup is shown so SzemelytorzsBezarva always runs to re-enable this
        /// form. The grid state is saved so that the reload in the close handler can restore it.
        /// </summary>
        private void SzemelytorzsMegjelenit(int Azon = -1) {
            this.szemelyTorzsForm = new SzemelyTorzsForm();
            this.szemelyTorzsForm.SzemelyTorzsBezarEvent += new SzemelyTorzsForm.SzemelyTorzsBezarEventHandler(this.SzemelytorzsBezarva);
            this.Enabled = false;
            this.szemelyTorzsForm.AktualisSzemelyAzon = Azon;
            this.GridView.AllapotElmentese();
            OsForm.PopupFormBeallitas(this.szemelyTorzsForm, OsForm.MegjelenitesiMod.Jobbrol);
        }
        
        /// <summary>
        /// Close handler for the person editor. It re-enables the form, reloads the grid so edits
        /// appear, then restores the saved grid state and focus.
        /// </summary>
        private void SzemelytorzsBezarva() {
            this.Enabled = true;
            this.GridView.GridBetoltese(false);
            this.GridView.AllapotVisszatoltese(true);
            this.ActiveControl = this.GridView;
        }
        
        private void felvitelButton_Click(object sender, System.EventArgs e) {
            this.SzemelytorzsMegjelenit();
        }
        
        /// <summary>
        /// Modify action; which branch runs depends on the selected tab.
        /// </summary>
        private void modositButton_Click(object sender, System.EventArgs e) {
            int? aktualisJogviszony;
            // On the employment tab, both an employment row and a person row must be current; if
            // either is missing, nothing happens. The nullable local is reused in turn for the
            // employment id, the person id and the employment id again.
            if ((this.tabControl.SelectedTab == this.jogviszonyTabPage)) {
                aktualisJogviszony = this.jogviszonyGridView.AktualisJogviszony();
                if (aktualisJogviszony.HasValue) {
                    aktualisJogviszony = this.GridView.AktualisSzemely();
                    if (aktualisJogviszony.HasValue) {
                        aktualisJogviszony = this.jogviszonyGridView.AktualisJogviszony();
                        int jogAzon = (aktualisJogviszony.HasValue ? aktualisJogviszony.GetValueOrDefault() : 0);
                        // The employment is looked up again in the data context by JOGAZON so the
                        // editor gets the entity and its SZEMELY. If the row no longer exists, an
                        // error box is shown instead.
                        JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => (j.JOGAZON == jogAzon));
                        if ((jogviszony != null)) {
                            JogviszonyTorzsForm jogviszonyTorzsForm = new JogviszonyTorzsForm(jogviszony, jogviszony.SZEMELY);
                            // JogviszonyBezarEvent re-enables this form and reloads the employment
                            // grid when the editor closes.
                            jogviszonyTorzsForm.JogviszonyTorzsBezarEvent += new JogviszonyTorzsForm.JogviszonyTorzsBezarEventHandler(this.JogviszonyBezarEvent);
                            this.Enabled = false;
                            this.jogviszonyGridView.AllapotElmentese();
                            OsForm.PopupFormBeallitas(jogviszonyTorzsForm, OsForm.MegjelenitesiMod.Fentrol);
                        }
                        else {
                            MsgBox.Hiba("Az adatbázisban a kért objektum nem található", "Hiba!");
                        }
                        return;
                    }
                }
            }
            else {
                // On any other tab, the current person id is checked against the database before
                // the person editor opens, so a stale row gives an error instead of an empty
                // editor.
                aktualisJogviszony = this.GridView.AktualisSzemely();
                if (aktualisJogviszony.HasValue) {
                    aktualisJogviszony = this.GridView.AktualisSzemely();
                    int szemelyAzon = (aktualisJogviszony.HasValue ? aktualisJogviszony.GetValueOrDefault() : 0);
                    SZEMELY szemely = Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(sz => (sz.SZEMELYAZ == szemelyAzon));
                    if ((szemely != null)) {
                        this.SzemelytorzsMegjelenit(szemelyAzon);
                    }
                    else {
                        MsgBox.Hiba("Az adatbázisban a kért objektum nem található", "Hiba!");
                    }
                }
            }
        }
        
        /// <summary>
        /// Reloads the employment grid with no special filter type and no date range, then restores
        /// the state saved before the editor opened. The grid's current SzemelyFilter is kept, so
        /// the list stays limited to the same person.
        /// </summary>
        private void JogviszonyBezarEvent() {
            this.jogviszonyGridView.GridBetoltese(JogviszonyGrid.SpecTipus.Nincs, ((System.DateTime?)(null)), ((System.DateTime?)(null)), false, false);
            this.jogviszonyGridView.AllapotVisszatoltese(true);
            this.Enabled = true;
            this.ActiveControl = this.jogviszonyGridView;
        }
        
        /// <summary>
        /// Deletes the current person with all their employments and payroll rows. When no row is
        /// selected, the id falls back to 0 and the lookup decides whether anything is found.
        /// </summary>
        private void TorlesButtonClick(object sender, System.EventArgs e) {
            int? szemelyAzon = this.GridView.AktualisSzemely();
            SZEMELY szemely = Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(sz => (sz.SZEMELYAZ == (szemelyAzon ?? 0)));
            if ((szemely == null)) {
                MsgBox.Hiba("Az adatbázisban a kért objektum nem található", "Hiba!");
                return;
            }
            // The first confirmation names the person and the payroll year. Both dialogs default
            // to the second button, so pressing Enter does not delete.
            if ((MsgBox.Kerdes((((Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani) + " törlése a teljes ") 
                            + (Globalis.szamfejtesiEv + ". évi bérszámfejtésével együtt?")) 
                            + ""), "Kérdés", MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes)) {
                return;
            }
            if ((MsgBox.Kerdes("Biztosan törli?", "Kérdés", MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes)) {
                return;
            }
            // Delete order is payroll rows (SZAMFEJT), then employments, then the person, so no
            // child row is deleted after its parent. Each collection is copied with ToList before
            // the loop because deleting objects changes the related collections being enumerated.
            // Nothing is written until the single SaveDB call.
            try {
                this.Cursor = Cursors.WaitCursor;
                foreach (SZAMFEJT s in szemely.JOGVISZONY.SelectMany(j => j.SZAMFEJT).ToList()) {
                    Adatbazis.DB.DbForintBer.DeleteObject(s);
                }
                foreach (JOGVISZONY j in szemely.JOGVISZONY.ToList()) {
                    Adatbazis.DB.DbForintBer.DeleteObject(j);
                }
                Adatbazis.DB.DbForintBer.DeleteObject(szemely);
                Adatbazis.DB.SaveDB();
            }
            finally {
                this.Cursor = Cursors.Default;
            }
            // Grid state is saved before the reload and restored after it, keeping the list
            // position after the deleted row disappears.
            this.GridView.AllapotElmentese();
            this.GridView.GridBetoltese(false);
            this.GridView.AllapotVisszatoltese(true);
            this.GridView.Focus();
        }
        
        /// <summary>
        /// Builds the person register report. The user first chooses whether simplified employees
        /// are included (Enter answers no), and the choice goes to SzemelyekRiport. The report gets
        /// the DatumEltuntet parameter set to "True", and ReportBezar re-enables the form when the
        /// report window closes.
        /// </summary>
        private void listaButton_Click(object sender, System.EventArgs e) {
            bool egyszerusitettek = (MsgBox.Kerdes("Az egyszerűsített foglalkoztatottak is szerepeljenek a listán?", "", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes);
            RiportKeretVallalati riportAlap = new RiportKeretVallalati("SZEMÉLYTÖRZS LISTA");
            SzemelyekRiport szemelyekRiport = new SzemelyekRiport(egyszerusitettek);
            szemelyekRiport.ParameterHozzaad(new ReportParameter("DatumEltuntet", "True"));
            ReportForm reportForm = new ReportForm(riportAlap, szemelyekRiport);
            reportForm.BezarEvent += new ReportForm.BezarEventHandler(this.ReportBezar);
            this.Enabled = false;
            OsForm.PopupFormBeallitas(reportForm, OsForm.MegjelenitesiMod.Lentrol);
        }
        
        private void ReportBezar() {
            this.Enabled = true;
            this.ActiveControl = this.GridView;
        }
        
        /// <summary>
        /// Raises BezarasEvent only if someone subscribed, then closes the form.
        /// </summary>
        private void MegseButton_Click(object sender, System.EventArgs e) {
            if ((this.BezarasEvent != null)) {
                this.BezarasEvent.Invoke();
            }
            this.Close();
        }
        
        /// <summary>
        /// Form-level shortcuts, checked before the focused control sees the key; returning true
        /// consumes it.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData) {
            // Escape is handled here only on the contract and notice tabs, where it triggers the
            // exit button. On other tabs the key goes on to the base handler.
            if ((keyData == Keys.Escape)) {
                if (((this.tabControl.SelectedTab == this.szerzodesTabPage) 
                            || (this.tabControl.SelectedTab == this.tajekoztatoTabPage))) {
                    this.MegseButton.PerformClick();
                    return true;
                }
            }
            // Ctrl+N performs a click on both print buttons.
            if ((keyData == (Keys.N | Keys.Control))) {
                this.szerzodesNyomtatbutton.PerformClick();
                this.tajekoztatoNyomtatbutton.PerformClick();
                return true;
            }
            // Plain letter keys are taken only while the matching button is visible, so the
            // current tab decides which letters are shortcuts. A consumed letter never reaches the
            // focused control.
            if ((keyData == Keys.E) && this.ExportButton.Visible) {
                this.ExportButton.PerformClick();
                return true;
            }
            if ((keyData == Keys.P) && this.ParameterezhetoButton.Visible) {
                this.ParameterezhetoButton.PerformClick();
                return true;
            }
            if ((keyData == Keys.K) && this.KartonButton.Visible) {
                this.KartonButton.PerformClick();
                return true;
            }
            if ((keyData == Keys.J) && this.JelenletiIvButton.Visible) {
                this.JelenletiIvButton.PerformClick();
                return true;
            }
            if ((keyData == Keys.B) && this.BoritekButton.Visible) {
                this.BoritekButton.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        
        /// <summary>
        /// Export goes to the person export on the person tab; on any other tab it goes to the
        /// employment export.
        /// </summary>
        private void ExportButton_Click(object sender, System.EventArgs e) {
            if ((this.tabControl.SelectedTab == this.szemelyekTabPage)) {
                this.SzemelyekExcelExport();
            }
            else {
                this.JogviszonyokExcelExport();
            }
        }
        
        /// <summary>
        /// Exports every employment from Adatbazis.DB.Jogviszonyok as anonymous objects with a
        /// fixed set of properties, adding the owning person's name, identifiers and birth data to
        /// each record.
        /// </summary>
        private void JogviszonyokExcelExport() {
            // The two lookup objects turn employment mode and employment character codes into
            // display text through KeresSzoveg.
            Allando.FoglalkoztatasModja fogmodTipusok = new Allando.FoglalkoztatasModja();
            Allando.FoglalkoztatasJellege foglalkozasJellege = new Allando.FoglalkoztatasJellege();
            List<object> jogviszonyok = new List<object>();
            foreach (JOGVISZONY jogviszony in Adatbazis.DB.Jogviszonyok(false)) {
                // A null start or end time becomes an empty string so the Trim and Left calls
                // below do not fail.
                string napkezd = (jogviszony.NAPKEZD ?? "");
                string napveg = (jogviszony.NAPVEG ?? "");
                // Derived values: Neme is "Férfi" only when NEME is true, otherwise "Nő". TAJ gets
                // a leading apostrophe, which Excel treats as a text marker. A time such as "0800"
                // becomes "08:00", and an empty or blank time stays empty. Percentages are
                // formatted with toStringHu(0) followed by " %", or are empty when there is no
                // value. A null KIVAMagasabbAlap exports as false, and a missing KTGHELY1 exports
                // an empty place name.
                var x = new {Titulus=jogviszony.SZEMELY.TITULUS, Veznev=jogviszony.SZEMELY.VEZNEV, Utonev=jogviszony.SZEMELY.UTONEV, Adoazonosito=jogviszony.SZEMELY.ADOAZON, TAJSzam="'"+jogviszony.SZEMELY.TAJ, SzuletesiHely=jogviszony.SZEMELY.SZULHELY, SzuletesiIdo=jogviszony.SZEMELY.SZULIDO, Neme=((jogviszony.SZEMELY.NEME == true) ? "Férfi" : "Nő"), Allampolgarsag=jogviszony.SZEMELY.ALLAMPOLG, TB1Azonosito=jogviszony.SZEMELY.NYUGDKOD, FoglalkJelleg=foglalkozasJellege.KeresSzoveg(jogviszony.FoglalkozasJellege), FoglalkMod=fogmodTipusok.KeresSzoveg(jogviszony.FOGMOD), Belepes=jogviszony.BELEPES, Kilepes=jogviszony.KILEPES, Kilepokod=jogviszony.KILEPOK, UtolsoMunkanap=jogviszony.UTMUNKNAP, BerezesiForma=jogviszony.BERFORM, HaviBer=jogviszony.HAVIBER, OraBer=jogviszony.ORABER, FeorSzam=jogviszony.FEORSZAM, FeorRegi=jogviszony.FEORREGI, Munkakor=jogviszony.MUNKAKOR, MunkaidoTipus=jogviszony.MUNKATR, HetiMunkaido=(int)jogviszony.HETIMIDO, MunkakezdesIdejeAtBeirt=((napkezd.Trim() == "") ? "" : (napkezd.Left(2) + (":" + Segedeszkoz.Right(napkezd, 2)))), MunkavegzesIdejeAtBeirt=((napveg.Trim() == "") ? "" : (napveg.Left(2) + (":" + Segedeszkoz.Right(napveg, 2)))), VegzesAltalanosHely=((jogviszony.KTGHELY1 == null) ? "" : jogviszony.KTGHELY1.KTGNEV), TavolletiDijSzamitasiMod=jogviszony.TavolletiDijSzamitasiMod, TavDijNap=jogviszony.TAVDIJNAP, TavDijOra=jogviszony.TAVDIJORA, MAKJCim=jogviszony.JOGCIMAZON, KozgyamTbTNev=jogviszony.ALKMINAZON, TVRend=jogviszony.KTGELSZ, OnalbaraszaDij=((!jogviszony.ONALLSZAZ.HasValue) ? "" : (jogviszony.ONALLSZAZ.toStringHu(0) + " %")), EKHOValasztasa=jogviszony.EKHOValasztasa, NemEKHOSzerintAdozoOsszeg=jogviszony.NemEKHOSzerintAdozoOsszeg, ElteroMunkarend=jogviszony.ELTERO, MunkaidokeretHonap=jogviszony.KERETHO, DolgozottTiszta=jogviszony.BeosztasNelkOrakKezelese, MINEltartottakSzama=jogviszony.EltartottakSzama, MINEltartottakSzamaAPIT=(decimal?)jogviszony.KedvezEltartottakSzama, HazasKedv=jogviszony.JarHazasKedvezmeny, Anya4Gymkedv=jogviszony.JarAnya4GyermekKedvezmeny, FiatalKedvEngedelyezett=jogviszony.FiatalKedvezmenyEnged, CSJ_kedvezmenyelThanegativ=jogviszony.CsaladiKedvJarulekokbol, SZJA_Kedvjarhat=jogviszony.JarSzemelyiKedv, AlapSzab=jogviszony.ALAPSZAB, EveskerSzab=jogviszony.SZABELEV, GyermekkedSzab=jogviszony.SZABGYER, EgyeniSzab=jogviszony.SZABEGY, SzabadsagEgyebAranyositando=jogviszony.SzabadsagEgyebAranyositando, TenyleKedSzab=jogviszony.SZABTENYL, BerFizMod=jogviszony.BERFIZMOD, SzakkepzettsegetNemIgenyloMunkakor=jogviszony.SzakkepzettsegetNemIgenyloMunkakor, KutatokUtaniKedv=jogviszony.KutatokUtaniKedv, DoktorjeloltUtaniKedv=jogviszony.DoktorjeloltUtaniKedv, KozcelbolFogljalk=jogviszony.KOZCELUFOGL, GyedetKoveto3GYKedv=jogviszony.GyedetKoveto3GYKedv, MegvaltozottMunkakepesseg=jogviszony.MegvaltozottMunkakepesseg, VedettKoruKedv=jogviszony.VedettKoruKedv, MunkaeroPiacraKedv=jogviszony.MunkaeroPiacraKedv, MunkaeroPiacra3GyerKedv=jogviszony.MunkaeroPiacra3GyerKedv, MunkakepessegCsokkenes=((!jogviszony.MunkakepessegCsokkenesSzazalek.HasValue) ? "" : (jogviszony.MunkakepessegCsokkenesSzazalek.toStringHu(0) + " %")), SzakTanuloKepzesiIdeje=jogviszony.SzakmunkasTanuloKepzseiIdeje, KulfoldRolElkuldott=jogviszony.KULFDOLG, IskSzovkezTag=jogviszony.ISKSZOVTAG, OsztondijasAsszisztens=jogviszony.OSZTONDIJAS, EgyhazTamogatott=jogviszony.EGYHAZISZEM, FejlesztoFoglalkoztatas=jogviszony.FejlesztoFoglalkoztatas, NyugdijasSzovetkeztagTamogijarulekfizetes=jogviszony.NyugdijasSzovetkezetTag, HallgatoiMunkaszerzodes=jogviszony.HallgatoiMunkaszerzodes, SzakkepzesiSzerzodes=jogviszony.SzakkepzesiSzerzodes, SzocSzoveketTagja=jogviszony.SzocSzovetkezetTagja, GYEDMelletiMunkavegzes=jogviszony.GYEDMelletiMunkavegzes, MinimumJarulekAlapPerCustomer=jogviszony.MinimumJarulekAlap, MinimumJarulekAlapTagiSzochoPerCustomer=jogviszony.MinimumJarulekAlapTagSzocho, MASHOL_Tagsag=jogviszony.MASHOLTAG, MASHOL36_Tagsag=jogviszony.MASHOL36, MunkavegzesiViszonyEgyeb=jogviszony.MVISZONY, EVSZJAMod=jogviszony.EVSZJAMOD, KATAValasztasa=jogviszony.KATAValasztasa, KATA_Magasabb_Ado_Valasztasa=jogviszony.KATAMagasabbAdoValasztasa, KIVADarabosan=(jogviszony.KIVAMagasabbAlap.HasValue ? jogviszony.KIVAMagasabbAlap.GetValueOrDefault() : false), Megjegyzes=jogviszony.MEGJ};
                jogviszonyok.Add(x);
            }
            // The wait cursor is set only after the list is built. DoEvents lets the cursor change
            // show before the export call runs.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            Export2ExcelClass.Export2Excel(jogviszonyok, "Jogviszonytörzs", true);
            this.Cursor = Cursors.Default;
        }
        
        /// <summary>
        /// Exports every person from Adatbazis.DB.Szemelyek with the same apostrophe prefix for
        /// TAJ. Yes/no flags are written as words: "Férfi"/"Nő", "Van"/"Nincs" for the mailing
        /// address, and "Igen"/"Nem" for Diak.
        /// </summary>
        private void SzemelyekExcelExport() {
            List<object> szemelyek = new List<object>();
            foreach (SZEMELY szemely in Adatbazis.DB.Szemelyek()) {
                var x = new {Titulus=szemely.TITULUS, Veznev=szemely.VEZNEV, Utonev=szemely.UTONEV, Etitulus=szemely.ETITULUS, Eveznev=szemely.EVEZNEV, Eutonev=szemely.EUTONEV, Nevvaltozasdatuma=szemely.NEVVALTDATUM, Adoazonosito=szemely.ADOAZON, Lakcimveznev=szemely.LVEZNEV, Lakcimutonev=szemely.LUTONEV, Anyjaveznev=szemely.AVEZNEV, Anyjautonev=szemely.AUTONEV, Szuletesihely=szemely.SZULHELY, Szuletesiido=szemely.SZULIDO, Neme=((szemely.NEME == true) ? "Férfi" : "Nő"), Irszam=szemely.IRSZAM, Hely=szemely.HELYSEG, UtcaKozt=szemely.UTCA, KozteruletiJelleg=szemely.KOZTNEV, Kozterulet=szemely.KOZTER, Hazszam=szemely.HAZSZAM, Epulet=szemely.EPULET, Lepcsohaz=szemely.LEPCSO, Emelet=szemely.EMELET, Ajto=szemely.AJTO, LevelezésiCim=((szemely.LEVVAN == true) ? "Van" : "Nincs"), LevelezesIrszam=szemely.LIRSZAM, LevelezesHely=szemely.LHELYSEG, LevelezlUtcaKozt=szemely.LKOZTNEV, LevelezlKozterulet=szemely.LKOZTER, LevelezesHzszam=szemely.LHAZSZAM, LevelezlEPulet=szemely.LEPULET, LevelezlLphaz=szemely.LLEPCSO, LevelezlEmelet=szemely.LEMELET, LevelezlAjto=szemely.LAJTO, TAJ="'"+szemely.TAJ, NYugtszam=szemely.NYUGTSZ, NYugDijKod=szemely.NYUGDKOD, NyugdijasIdoszakKezdet=szemely.NyugdijasIdoszakKezdet, NyugdijasIdoszakVeg=szemely.NyugdijasIdoszakVeg, NyugdijasIdoszakSzuneteltetes=szemely.NyugdijasIdoszakSzuneteltetes, NyugdijasIdoszakSzunetKezdet=szemely.NyugdijasIdoszakSzunetKezdet, NyugdijasIdoszakSzunetVeg=szemely.NyugdijasIdoszakSzunetVeg, Allampolg=szemely.ALLAMPOLG, IskVegzM=szemely.ISKVEGZ, Telefonszam=szemely.TELEFON, Email=szemely.EMAIL, DiakSzemely=(szemely.Diak ? "Igen" : "Nem"), EKHOMaximum=szemely.EKHOMaximum, EGTT_tagallambol=szemely.EGTTagallambanBiztositott, HozottEKHO=szemely.HozottEKHO};
                szemelyek.Add(x);
            }
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            Export2ExcelClass.Export2Excel(szemelyek, "Személytörzs", true);
            this.Cursor = Cursors.Default;
        }
        
        /// <summary>
        /// Chooses the employment for the contract and notice tabs and returns its id, or null when
        /// none can be chosen. The selected employment grid row is used only if it belongs to the
        /// current person. Otherwise, a person with exactly one employment gets that one. A person
        /// with none gets an error. A person with two or more gets an error and is switched to the
        /// employment tab to pick one. With no current person, the result is null and no message is
        /// shown.
        /// </summary>
        private int? JogviszonySzerzodeshez() {
            int? aktualisJogviszonyAzon = null;
            JOGVISZONY jogviszony = this.jogviszonyGridView.AktualisJogviszonyObjektum();
            SZEMELY szemely = this.GridView.AktualisSzemelyObjektum();
            if (szemely != null) {
                if (((jogviszony == null) 
                            || !szemely.JOGVISZONY.Contains(jogviszony))) {
                    if ((szemely.JOGVISZONY.Count() == 1)) {
                        aktualisJogviszonyAzon = szemely.JOGVISZONY.First().JOGAZON;
                    }
                    else if ((szemely.JOGVISZONY.Count() == 0)) {
                        MsgBox.Hiba("A személynek nincs jogviszonya!", "Hiba!");
                    }
                    else {
                        MsgBox.Hiba("Jelölje ki a jogviszonyt, amelyhez munkaszerződést, tájékoztatót készít!", "Hiba!");
                        // SelectTab changes the selected tab and so raises
                        // tabControl_SelectedIndexChanged again, this time running the employment
                        // branch, which filters the grid by this person.
                        this.tabControl.SelectTab(this.jogviszonyTabPage);
                    }
                }
                else {
                    aktualisJogviszonyAzon = jogviszony.JOGAZON;
                }
            }
            return aktualisJogviszonyAzon;
        }
        
        /// <summary>
        /// Every button is hidden first, and each branch then shows its own set. The contract and
        /// notice branches show none, so on those tabs only the print buttons and Escape act, and
        /// the letter shortcuts are off. The base keyboard handling is switched back on here and
        /// switched off again after a document is prepared.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.felvitelButton.Visible = false;
            this.torlesButton.Visible = false;
            this.listaButton.Visible = false;
            this.ExportButton.Visible = false;
            this.ParameterezhetoButton.Visible = false;
            this.modositButton.Visible = false;
            this.KartonButton.Visible = false;
            this.JelenletiIvButton.Visible = false;
            this.BoritekButton.Visible = false;
            base.BillentyukezelesOsFormon = true;
            
            // Contract tab: the viewer is made editable and cleared, and an RTFRiportEgyszeru is
            // built from munkaszerzodes.rtf for the chosen employment. SzerzodesForm is then shown
            // while this form waits on it. If no employment is chosen or the employment is not
            // found, the tab stays empty with no buttons.
            if ((this.tabControl.SelectedTab == this.szerzodesTabPage)) {
                int? jogAzon = this.JogviszonySzerzodeshez();
                if (jogAzon.HasValue) {
                    this.szezodesRTFViewer.ReadOnly = false;
                    this.szezodesRTFViewer.Clear();
                    RTFRiportEgyszeru szerzodes = new RTFRiportEgyszeru("munkaszerzodes.rtf", (jogAzon.HasValue ? jogAzon.GetValueOrDefault() : 0));
                    this.szezodesRTFViewer.Riport = szerzodes;
                    int jogAZON = (jogAzon.HasValue ? jogAzon.GetValueOrDefault() : 0);
                    JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => (j.JOGAZON == jogAZON));
                    if ((jogviszony != null)) {
                        SzerzodesForm szerzodesForm = new SzerzodesForm(szerzodes, jogviszony);
                        this.Enabled = false;
                        OsForm.PopupFormBeallitas(szerzodesForm, OsForm.MegjelenitesiMod.Lentrol);
                        szerzodesForm.VarAmigKeszenlesz();
                        this.Enabled = true;
                        base.BillentyukezelesOsFormon = false;
                        // The copy count picked in SzerzodesForm is kept for
                        // szerzodesNyomtatbutton_Click.
                        this.szerzodesPeldanyszam = szerzodesForm.Peldanyszam;
                        // The document name is the person's current full name, then
                        // "_munkaszerzodes_", then the entry date as yyyyMMdd. When BELEPES is
                        // null, the current payroll date is used instead.
                        this.szezodesRTFViewer.DokumentumNev = ((Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani) + "_munkaszerzodes_") 
                                    + (jogviszony.BELEPES ?? Globalis.AktualisSzamfejtesiDatum).ToString("yyyyMMdd"));
                        this.szezodesRTFViewer.Betolt(true, true);
                        return;
                    }
                }
            }
            else {
                // Notice tab: the same steps as the contract tab with tajekoztato.rtf and
                // TajekoztatoForm. No copy count is kept, and the document name uses
                // "_tajekoztato_".
                if ((this.tabControl.SelectedTab == this.tajekoztatoTabPage)) {
                    int? jogAzon = this.JogviszonySzerzodeshez();
                    if (jogAzon.HasValue) {
                        this.tajekoztatoRTFViewer.ReadOnly = false;
                        this.tajekoztatoRTFViewer.Clear();
                        RTFRiportEgyszeru tajekoztatoRiport = new RTFRiportEgyszeru("tajekoztato.rtf", (jogAzon.HasValue ? jogAzon.GetValueOrDefault() : 0));
                        this.tajekoztatoRTFViewer.Riport = tajekoztatoRiport;
                        int jogAZON = (jogAzon.HasValue ? jogAzon.GetValueOrDefault() : 0);
                        JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => (j.JOGAZON == jogAZON));
                        if ((jogviszony != null)) {
                            TajekoztatoForm tajekoztatoFrom = new TajekoztatoForm(tajekoztatoRiport, jogviszony);
                            this.Enabled = false;
                            OsForm.PopupFormBeallitas(tajekoztatoFrom, OsForm.MegjelenitesiMod.Lentrol);
                            tajekoztatoFrom.VarAmigKeszenlesz();
                            this.Enabled = true;
                            base.BillentyukezelesOsFormon = false;
                            this.tajekoztatoRTFViewer.DokumentumNev = ((Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani) + "_tajekoztato_") 
                                        + (jogviszony.BELEPES ?? Globalis.AktualisSzamfejtesiDatum).ToString("yyyyMMdd"));
                            this.tajekoztatoRTFViewer.Betolt(true, true);
                        }
                        return;
                    }
                }
                else {
                    // Employment tab: the grid is filtered by the current person id and reloaded.
                    // A null id leaves the filter null, and what that lists is decided by
                    // JogviszonyGrid.
                    if ((this.tabControl.SelectedTab == this.jogviszonyTabPage)) {
                        this.jogviszonyGridView.SzemelyFilter = this.GridView.AktualisSzemely();
                        this.jogviszonyGridView.GridBetoltese(JogviszonyGrid.SpecTipus.Nincs, ((System.DateTime?)(null)), ((System.DateTime?)(null)), false, false);
                        this.modositButton.Visible = true;
                        this.ExportButton.Visible = true;
                        this.ParameterezhetoButton.Visible = true;
                        this.KartonButton.Visible = true;
                        this.JelenletiIvButton.Visible = true;
                    }
                    else {
                        this.szezodesRTFViewer.Clear();
                        this.tajekoztatoRTFViewer.Clear();
                        this.felvitelButton.Visible = true;
                        this.torlesButton.Visible = true;
                        this.listaButton.Visible = true;
                        this.ExportButton.Visible = true;
                        this.ParameterezhetoButton.Visible = true;
                        this.modositButton.Visible = true;
                        this.KartonButton.Visible = true;
                        this.JelenletiIvButton.Visible = true;
                        this.BoritekButton.Visible = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Prints the notice. The print settings form starts with the viewer's document name, and a
        /// cancelled dialog stops before printing. The notice is always printed as one copy.
        /// </summary>
        private void tajekoztatoNyomtatbutton_Click(object sender, System.EventArgs e) {
            NyomtatasBeallitasForm nyomtatasForm = new NyomtatasBeallitasForm(false);
            nyomtatasForm.FileNev = this.tajekoztatoRTFViewer.DokumentumNev;
            this.Enabled = false;
            OsForm.PopupFormBeallitas(nyomtatasForm, OsForm.MegjelenitesiMod.Lentrol);
            nyomtatasForm.VarAmigKeszenlesz();
            this.Enabled = true;
            this.Focus();
            if ((nyomtatasForm.DialogResult == DialogResult.Cancel)) {
                return;
            }
            nyomtatasForm.RiportNyomtatasElkeszit(ref this.tajekoztatoRTFViewer, nyomtatasForm.FileNev, ((short)(1)));
        }
        
        /// <summary>
        /// Prints the contract like the notice, but with the copy count stored when the contract
        /// tab was last prepared.
        /// </summary>
        private void szerzodesNyomtatbutton_Click(object sender, System.EventArgs e) {
            NyomtatasBeallitasForm nyomtatasForm = new NyomtatasBeallitasForm(false);
            nyomtatasForm.FileNev = this.szezodesRTFViewer.DokumentumNev;
            this.Enabled = false;
            OsForm.PopupFormBeallitas(nyomtatasForm, OsForm.MegjelenitesiMod.Lentrol);
            nyomtatasForm.VarAmigKeszenlesz();
            this.Enabled = true;
            this.Focus();
            if ((nyomtatasForm.DialogResult == DialogResult.Cancel)) {
                return;
            }
            nyomtatasForm.RiportNyomtatasElkeszit(ref this.szezodesRTFViewer, nyomtatasForm.FileNev, this.szerzodesPeldanyszam);
        }
        
        /// <summary>
        /// Opens the parameterised report form and waits until it finishes, then returns focus to
        /// the tab control.
        /// </summary>
        private void ParameterezhetoButton_Click(object sender, System.EventArgs e) {
            ParameterezhetoRiportForm foRiportForm = new ParameterezhetoRiportForm();
            this.Enabled = false;
            OsForm.PopupFormBeallitas(foRiportForm, OsForm.MegjelenitesiMod.Lentrol);
            foRiportForm.VarAmigKeszenlesz();
            this.Enabled = true;
            this.ActiveControl = this.tabControl;
        }
        
        /// <summary>
        /// Opens the record card for one employment: the selected row on the employment tab,
        /// otherwise the current person's first employment. When there is none, null is passed and
        /// TorzskartonForm decides what to show.
        /// </summary>
        private void KartonButton_Click(object sender, System.EventArgs e) {
            int? aktualisJogviszony = null;
            if ((this.tabControl.SelectedTab == this.jogviszonyTabPage)) {
                aktualisJogviszony = this.jogviszonyGridView.AktualisJogviszony();
            }
            else {
                SZEMELY szemely = this.GridView.AktualisSzemelyObjektum();
                if ((szemely != null)) {
                    JOGVISZONY jogviszony = szemely.JOGVISZONY.FirstOrDefault();
                    if ((jogviszony != null)) {
                        aktualisJogviszony = jogviszony.JOGAZON;
                    }
                }
            }
            TorzskartonForm foRiportForm = new TorzskartonForm(aktualisJogviszony);
            this.Enabled = false;
            OsForm.PopupFormBeallitas(foRiportForm, OsForm.MegjelenitesiMod.Lentrol);
            foRiportForm.VarAmigKeszenlesz();
            this.Enabled = true;
            this.ActiveControl = this.tabControl;
        }
        
        /// <summary>
        /// Opens the attendance sheet form without any selection and waits for it.
        /// </summary>
        private void JelenletiIvButton_Click(object sender, System.EventArgs e) {
            JelenletiIvForm foRiportForm = new JelenletiIvForm();
            this.Enabled = false;
            OsForm.PopupFormBeallitas(foRiportForm, OsForm.MegjelenitesiMod.Lentrol);
            foRiportForm.VarAmigKeszenlesz();
            this.Enabled = true;
            this.ActiveControl = this.tabControl;
        }
        
        /// <summary>
        /// Opens the envelope form for the current person; with no current person, the click does
        /// nothing.
        /// </summary>
        private void BoritekButton_Click(object sender, System.EventArgs e) {
            SZEMELY szemely = this.GridView.AktualisSzemelyObjektum();
            if ((szemely == null)) {
                return;
            }
            BoritekForm foRiportForm = new BoritekForm(szemely);
            this.Enabled = false;
            OsForm.PopupFormBeallitas(foRiportForm, OsForm.MegjelenitesiMod.Lentrol);
            foRiportForm.VarAmigKeszenlesz();
            this.Enabled = true;
            this.ActiveControl = this.tabControl;
        }
        
        /// <summary>
        /// Test-mode bulk delete over the person grid's rows. The confirmation defaults to No. The
        /// rows inside the loop are deleted in the same order as TorlesButtonClick, and a single
        /// SaveDB runs at the end.
        /// </summary>
        private void MindTorolButton_Click(object sender, System.EventArgs e) {
            if ((MsgBox.Show("Az összes listázott személy törlése?", "Kérdés", MsgButtons.YesNo, 
                            MsgBoxIcon.Question, MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)) {
                return;
            }
            // HourGlass is disposed by the using block, including when a delete or the save
            // throws.
            using (new HourGlass()) {
                foreach (DataGridViewRow sor in this.GridView.Rows) {
                    if (!sor.Selected) {
                        // Each row's Tag is cast to int and used as the person id for the lookup.
                        SZEMELY szemely = Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(sz => (sz.SZEMELYAZ == ((int)(sor.Tag))));
                        foreach (SZAMFEJT s in szemely.JOGVISZONY.SelectMany(j => j.SZAMFEJT).ToList()) {
                            Adatbazis.DB.DbForintBer.DeleteObject(s);
                        }
                        foreach (JOGVISZONY j in szemely.JOGVISZONY.ToList()) {
                            Adatbazis.DB.DbForintBer.DeleteObject(j);
                        }
                        Adatbazis.DB.DbForintBer.DeleteObject(szemely);
                    }
                }
                Adatbazis.DB.SaveDB();
            }
            // Reloads the grid after the save; unlike single delete, no grid state is saved or
            // restored.
            this.GridView.GridBetoltese(false);
        }
        
        /// <summary>
        /// Disposes the designer container and its components, then lets the base form finish
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer-built layout and event wiring. The tab control's SelectedIndexChanged and every
        /// button Click handler are attached here, so changing a handler name means changing it
        /// here too. errorProviderAll belongs to the base form.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelFH56 = new System.Windows.Forms.Label();
            this.MegseButton = new System.Windows.Forms.Button();
            this.listaButton = new System.Windows.Forms.Button();
            this.torlesButton = new System.Windows.Forms.Button();
            this.modositButton = new System.Windows.Forms.Button();
            this.felvitelButton = new System.Windows.Forms.Button();
            this.GridView = new Ber.CustomControls.SzemelyGrid(this.components);
            this.ExportButton = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.szemelyekTabPage = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.jogviszonyTabPage = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.jogviszonyGridView = new Ber.CustomControls.JogviszonyGrid(this.components);
            this.szerzodesTabPage = new System.Windows.Forms.TabPage();
            this.szerzodesNyomtatbutton = new System.Windows.Forms.Button();
            this.szezodesRTFViewer = new Ber.CustomControls.RTFViewer();
            this.tajekoztatoTabPage = new System.Windows.Forms.TabPage();
            this.tajekoztatoNyomtatbutton = new System.Windows.Forms.Button();
            this.tajekoztatoRTFViewer = new Ber.CustomControls.RTFViewer();
            this.ParameterezhetoButton = new System.Windows.Forms.Button();
            this.KartonButton = new System.Windows.Forms.Button();
            this.JelenletiIvButton = new System.Windows.Forms.Button();
            this.BoritekButton = new System.Windows.Forms.Button();
            this.MindTorolButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            this.tabControl.SuspendLayout();
            this.szemelyekTabPage.SuspendLayout();
            this.jogviszonyTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jogviszonyGridView)).BeginInit();
            this.szerzodesTabPage.SuspendLayout();
            this.tajekoztatoTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFH56
            // 
            this.labelFH56.BackColor = System.Drawing.Color.Transparent;
            this.labelFH56.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFH56.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFH56.Location = new System.Drawing.Point(0, 0);
            this.labelFH56.Name = "labelFH56";
            this.labelFH56.Size = new System.Drawing.Size(1003, 35);
            this.labelFH56.TabIndex = 52;
            this.labelFH56.Text = "Személyek";
            this.labelFH56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MegseButton
            // 
            this.MegseButton.BackColor = System.Drawing.Color.Transparent;
            this.MegseButton.Location = new System.Drawing.Point(895, 599);
            this.MegseButton.Name = "MegseButton";
            this.MegseButton.Size = new System.Drawing.Size(100, 27);
            this.MegseButton.TabIndex = 1;
            this.MegseButton.Text = "Kilép (Esc)";
            this.MegseButton.UseVisualStyleBackColor = false;
            this.MegseButton.Click += new System.EventHandler(this.MegseButton_Click);
            // 
            // listaButton
            // 
            this.listaButton.BackColor = System.Drawing.Color.Transparent;
            this.listaButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listaButton.Location = new System.Drawing.Point(5, 629);
            this.listaButton.Name = "listaButton";
            this.listaButton.Size = new System.Drawing.Size(116, 27);
            this.listaButton.TabIndex = 5;
            this.listaButton.Text = "Lista (L)";
            this.listaButton.UseVisualStyleBackColor = false;
            this.listaButton.Click += new System.EventHandler(this.listaButton_Click);
            // 
            // torlesButton
            // 
            this.torlesButton.BackColor = System.Drawing.Color.Transparent;
            this.torlesButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.torlesButton.Location = new System.Drawing.Point(252, 599);
            this.torlesButton.Name = "torlesButton";
            this.torlesButton.Size = new System.Drawing.Size(94, 27);
            this.torlesButton.TabIndex = 4;
            this.torlesButton.Text = "Törlés (T)";
            this.torlesButton.UseVisualStyleBackColor = false;
            this.torlesButton.Click += new System.EventHandler(this.TorlesButtonClick);
            // 
            // modositButton
            // 
            this.modositButton.BackColor = System.Drawing.Color.Transparent;
            this.modositButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.modositButton.Location = new System.Drawing.Point(5, 599);
            this.modositButton.Name = "modositButton";
            this.modositButton.Size = new System.Drawing.Size(116, 27);
            this.modositButton.TabIndex = 2;
            this.modositButton.Text = "Módosítás (M)";
            this.modositButton.UseVisualStyleBackColor = false;
            this.modositButton.Click += new System.EventHandler(this.modositButton_Click);
            // 
            // felvitelButton
            // 
            this.felvitelButton.BackColor = System.Drawing.Color.Transparent;
            this.felvitelButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.felvitelButton.Location = new System.Drawing.Point(125, 599);
            this.felvitelButton.Name = "felvitelButton";
            this.felvitelButton.Size = new System.Drawing.Size(123, 27);
            this.felvitelButton.TabIndex = 3;
            this.felvitelButton.Text = "Felvitel (F)";
            this.felvitelButton.UseVisualStyleBackColor = false;
            this.felvitelButton.Click += new System.EventHandler(this.felvitelButton_Click);
            // 
            // GridView
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            this.GridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GridView.AtugorjaNemolvashatoCellakat = false;
            this.GridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.GridView.CheckBoxbolKiugrik = true;
            this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.ComboBoxLenyilik = false;
            this.GridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.GridView.DuplaKattGomb = null;
            this.GridView.DynamicBackGround = true;
            this.GridView.errorProvider = null;
            this.GridView.KeresesEngedelyezett = true;
            this.GridView.Kivalasztas = false;
            this.GridView.Location = new System.Drawing.Point(0, 0);
            this.GridView.Name = "GridView";
            this.GridView.NemKellCombotNyitniLegkozelebb = false;
            this.GridView.ReadOnly = true;
            this.GridView.Size = new System.Drawing.Size(994, 506);
            this.GridView.TabIndex = 67;
            this.GridView.Tipus = null;
            this.GridView.UresCellabolEnterreKovetkezoCella = false;
            // 
            // ExportButton
            // 
            this.ExportButton.BackColor = System.Drawing.Color.Transparent;
            this.ExportButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ExportButton.Location = new System.Drawing.Point(351, 629);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(170, 27);
            this.ExportButton.TabIndex = 7;
            this.ExportButton.TabStop = false;
            this.ExportButton.Text = "Exportálás Excelbe (E)";
            this.ExportButton.UseVisualStyleBackColor = false;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.szemelyekTabPage);
            this.tabControl.Controls.Add(this.jogviszonyTabPage);
            this.tabControl.Controls.Add(this.szerzodesTabPage);
            this.tabControl.Controls.Add(this.tajekoztatoTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 41);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1002, 555);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // szemelyekTabPage
            // 
            this.szemelyekTabPage.Controls.Add(this.label1);
            this.szemelyekTabPage.Controls.Add(this.GridView);
            this.szemelyekTabPage.Location = new System.Drawing.Point(4, 25);
            this.szemelyekTabPage.Name = "szemelyekTabPage";
            this.szemelyekTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.szemelyekTabPage.Size = new System.Drawing.Size(994, 526);
            this.szemelyekTabPage.TabIndex = 0;
            this.szemelyekTabPage.Text = "Személyek";
            this.szemelyekTabPage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::Ber.Properties.Settings.Default, "InfoTextColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
            this.label1.ForeColor = global::Ber.Properties.Settings.Default.InfoTextColor;
            this.label1.Location = new System.Drawing.Point(304, 507);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(402, 18);
            this.label1.TabIndex = 70;
            this.label1.Text = "Gyorskeresés Ctrl-K, Tartalom vágólapra helyezése Ctrl-E";
            // 
            // jogviszonyTabPage
            // 
            this.jogviszonyTabPage.Controls.Add(this.label3);
            this.jogviszonyTabPage.Controls.Add(this.jogviszonyGridView);
            this.jogviszonyTabPage.Location = new System.Drawing.Point(4, 25);
            this.jogviszonyTabPage.Name = "jogviszonyTabPage";
            this.jogviszonyTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.jogviszonyTabPage.Size = new System.Drawing.Size(994, 526);
            this.jogviszonyTabPage.TabIndex = 5;
            this.jogviszonyTabPage.Text = "Jogviszonyok";
            this.jogviszonyTabPage.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::Ber.Properties.Settings.Default, "InfoTextColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic);
            this.label3.ForeColor = global::Ber.Properties.Settings.Default.InfoTextColor;
            this.label3.Location = new System.Drawing.Point(304, 507);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(402, 18);
            this.label3.TabIndex = 70;
            this.label3.Text = "Gyorskeresés Ctrl-K, Tartalom vágólapra helyezése Ctrl-E";
            // 
            // jogviszonyGridView
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            this.jogviszonyGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.jogviszonyGridView.AtugorjaNemolvashatoCellakat = false;
            this.jogviszonyGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.jogviszonyGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.jogviszonyGridView.CheckBoxbolKiugrik = true;
            this.jogviszonyGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.jogviszonyGridView.ComboBoxLenyilik = false;
            this.jogviszonyGridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.jogviszonyGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.jogviszonyGridView.DuplaKattGomb = null;
            this.jogviszonyGridView.DynamicBackGround = true;
            this.jogviszonyGridView.errorProvider = null;
            this.jogviszonyGridView.KeresesEngedelyezett = true;
            this.jogviszonyGridView.Kivalasztas = false;
            this.jogviszonyGridView.Location = new System.Drawing.Point(0, 0);
            this.jogviszonyGridView.Megjegyzes = true;
            this.jogviszonyGridView.Name = "jogviszonyGridView";
            this.jogviszonyGridView.NemKellCombotNyitniLegkozelebb = false;
            this.jogviszonyGridView.ReadOnly = true;
            this.jogviszonyGridView.Size = new System.Drawing.Size(994, 506);
            this.jogviszonyGridView.SzemelyFilter = null;
            this.jogviszonyGridView.TabIndex = 0;
            this.jogviszonyGridView.Tipus = null;
            this.jogviszonyGridView.UresCellabolEnterreKovetkezoCella = false;
            // 
            // szerzodesTabPage
            // 
            this.szerzodesTabPage.Controls.Add(this.szerzodesNyomtatbutton);
            this.szerzodesTabPage.Controls.Add(this.szezodesRTFViewer);
            this.szerzodesTabPage.Location = new System.Drawing.Point(4, 25);
            this.szerzodesTabPage.Name = "szerzodesTabPage";
            this.szerzodesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.szerzodesTabPage.Size = new System.Drawing.Size(994, 526);
            this.szerzodesTabPage.TabIndex = 4;
            this.szerzodesTabPage.Text = "Munkaszerződés";
            this.szerzodesTabPage.UseVisualStyleBackColor = true;
            // 
            // szerzodesNyomtatbutton
            // 
            this.szerzodesNyomtatbutton.BackColor = System.Drawing.Color.Transparent;
            this.szerzodesNyomtatbutton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.szerzodesNyomtatbutton.Location = new System.Drawing.Point(844, 496);
            this.szerzodesNyomtatbutton.Name = "szerzodesNyomtatbutton";
            this.szerzodesNyomtatbutton.Size = new System.Drawing.Size(143, 27);
            this.szerzodesNyomtatbutton.TabIndex = 70;
            this.szerzodesNyomtatbutton.Text = "Nyomtat (Ctrl-N)";
            this.szerzodesNyomtatbutton.UseVisualStyleBackColor = false;
            this.szerzodesNyomtatbutton.Click += new System.EventHandler(this.szerzodesNyomtatbutton_Click);
            // 
            // szezodesRTFViewer
            // 
            this.szezodesRTFViewer.BackColor = System.Drawing.Color.White;
            this.szezodesRTFViewer.DokumentumNev = "ElviTo Ber dokumentum";
            this.szezodesRTFViewer.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.szezodesRTFViewer.jogviszony = null;
            this.szezodesRTFViewer.KulsoFiletHasznal = false;
            this.szezodesRTFViewer.Location = new System.Drawing.Point(-2, 0);
            this.szezodesRTFViewer.Margin = new System.Windows.Forms.Padding(4);
            this.szezodesRTFViewer.Name = "szezodesRTFViewer";
            this.szezodesRTFViewer.ReadOnly = true;
            this.szezodesRTFViewer.Riport = null;
            this.szezodesRTFViewer.RiportFileNev = null;
            this.szezodesRTFViewer.Size = new System.Drawing.Size(996, 489);
            this.szezodesRTFViewer.szamfejt = null;
            this.szezodesRTFViewer.szemely = null;
            this.szezodesRTFViewer.TabIndex = 0;
            this.szezodesRTFViewer.vallalat = null;
            this.szezodesRTFViewer.ZoomPercent = 100;
            // 
            // tajekoztatoTabPage
            // 
            this.tajekoztatoTabPage.Controls.Add(this.tajekoztatoNyomtatbutton);
            this.tajekoztatoTabPage.Controls.Add(this.tajekoztatoRTFViewer);
            this.tajekoztatoTabPage.Location = new System.Drawing.Point(4, 25);
            this.tajekoztatoTabPage.Name = "tajekoztatoTabPage";
            this.tajekoztatoTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.tajekoztatoTabPage.Size = new System.Drawing.Size(994, 526);
            this.tajekoztatoTabPage.TabIndex = 6;
            this.tajekoztatoTabPage.Text = "Tájékoztató";
            this.tajekoztatoTabPage.UseVisualStyleBackColor = true;
            // 
            // tajekoztatoNyomtatbutton
            // 
            this.tajekoztatoNyomtatbutton.BackColor = System.Drawing.Color.Transparent;
            this.tajekoztatoNyomtatbutton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tajekoztatoNyomtatbutton.Location = new System.Drawing.Point(844, 496);
            this.tajekoztatoNyomtatbutton.Name = "tajekoztatoNyomtatbutton";
            this.tajekoztatoNyomtatbutton.Size = new System.Drawing.Size(143, 27);
            this.tajekoztatoNyomtatbutton.TabIndex = 71;
            this.tajekoztatoNyomtatbutton.Text = "Nyomtat (Ctrl-N)";
            this.tajekoztatoNyomtatbutton.UseVisualStyleBackColor = false;
            this.tajekoztatoNyomtatbutton.Click += new System.EventHandler(this.tajekoztatoNyomtatbutton_Click);
            // 
            // tajekoztatoRTFViewer
            // 
            this.tajekoztatoRTFViewer.BackColor = System.Drawing.Color.White;
            this.tajekoztatoRTFViewer.DokumentumNev = "ElviTo Ber dokumentum";
            this.tajekoztatoRTFViewer.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.tajekoztatoRTFViewer.jogviszony = null;
            this.tajekoztatoRTFViewer.KulsoFiletHasznal = false;
            this.tajekoztatoRTFViewer.Location = new System.Drawing.Point(0, 0);
            this.tajekoztatoRTFViewer.Margin = new System.Windows.Forms.Padding(4);
            this.tajekoztatoRTFViewer.Name = "tajekoztatoRTFViewer";
            this.tajekoztatoRTFViewer.ReadOnly = true;
            this.tajekoztatoRTFViewer.Riport = null;
            this.tajekoztatoRTFViewer.RiportFileNev = null;
            this.tajekoztatoRTFViewer.Size = new System.Drawing.Size(996, 489);
            this.tajekoztatoRTFViewer.szamfejt = null;
            this.tajekoztatoRTFViewer.szemely = null;
            this.tajekoztatoRTFViewer.TabIndex = 0;
            this.tajekoztatoRTFViewer.vallalat = null;
            this.tajekoztatoRTFViewer.ZoomPercent = 100;
            // 
            // ParameterezhetoButton
            // 
            this.ParameterezhetoButton.BackColor = System.Drawing.Color.Transparent;
            this.ParameterezhetoButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ParameterezhetoButton.Location = new System.Drawing.Point(528, 629);
            this.ParameterezhetoButton.Name = "ParameterezhetoButton";
            this.ParameterezhetoButton.Size = new System.Drawing.Size(192, 27);
            this.ParameterezhetoButton.TabIndex = 8;
            this.ParameterezhetoButton.TabStop = false;
            this.ParameterezhetoButton.Text = "Paraméterezhető lista (P)";
            this.ParameterezhetoButton.UseVisualStyleBackColor = false;
            this.ParameterezhetoButton.Click += new System.EventHandler(this.ParameterezhetoButton_Click);
            // 
            // KartonButton
            // 
            this.KartonButton.BackColor = System.Drawing.Color.Transparent;
            this.KartonButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.KartonButton.Location = new System.Drawing.Point(726, 629);
            this.KartonButton.Name = "KartonButton";
            this.KartonButton.Size = new System.Drawing.Size(107, 27);
            this.KartonButton.TabIndex = 9;
            this.KartonButton.Text = "Kartonok (K)";
            this.KartonButton.UseVisualStyleBackColor = false;
            this.KartonButton.Click += new System.EventHandler(this.KartonButton_Click);
            // 
            // JelenletiIvButton
            // 
            this.JelenletiIvButton.BackColor = System.Drawing.Color.Transparent;
            this.JelenletiIvButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.JelenletiIvButton.Location = new System.Drawing.Point(125, 629);
            this.JelenletiIvButton.Name = "JelenletiIvButton";
            this.JelenletiIvButton.Size = new System.Drawing.Size(220, 27);
            this.JelenletiIvButton.TabIndex = 6;
            this.JelenletiIvButton.Text = "Munkaidő-nyilvántartás (J)";
            this.JelenletiIvButton.UseVisualStyleBackColor = false;
            this.JelenletiIvButton.Click += new System.EventHandler(this.JelenletiIvButton_Click);
            // 
            // BoritekButton
            // 
            this.BoritekButton.BackColor = System.Drawing.Color.Transparent;
            this.BoritekButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BoritekButton.Location = new System.Drawing.Point(839, 629);
            this.BoritekButton.Name = "BoritekButton";
            this.BoritekButton.Size = new System.Drawing.Size(116, 27);
            this.BoritekButton.TabIndex = 10;
            this.BoritekButton.Text = "Boríték (B)";
            this.BoritekButton.UseVisualStyleBackColor = false;
            this.BoritekButton.Click += new System.EventHandler(this.BoritekButton_Click);
            // 
            // MindTorolButton
            // 
            this.MindTorolButton.BackColor = System.Drawing.SystemColors.Info;
            this.MindTorolButton.Location = new System.Drawing.Point(740, 599);
            this.MindTorolButton.Name = "MindTorolButton";
            this.MindTorolButton.Size = new System.Drawing.Size(85, 27);
            this.MindTorolButton.TabIndex = 53;
            this.MindTorolButton.TabStop = false;
            this.MindTorolButton.Text = "Mind töröl";
            this.MindTorolButton.UseVisualStyleBackColor = false;
            this.MindTorolButton.Click += new System.EventHandler(this.MindTorolButton_Click);
            // 
            // SzemelyekListaForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1003, 663);
            this.Controls.Add(this.MindTorolButton);
            this.Controls.Add(this.BoritekButton);
            this.Controls.Add(this.JelenletiIvButton);
            this.Controls.Add(this.KartonButton);
            this.Controls.Add(this.ParameterezhetoButton);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.ExportButton);
            this.Controls.Add(this.MegseButton);
            this.Controls.Add(this.listaButton);
            this.Controls.Add(this.torlesButton);
            this.Controls.Add(this.modositButton);
            this.Controls.Add(this.felvitelButton);
            this.Controls.Add(this.labelFH56);
            this.GyorsTabValtas = true;
            this.Megjelenites = OsForm.MegjelenitesiMod.Jobbrol;
            this.Name = "SzemelyekListaForm";
            this.Text = "SzemelyekListaForm";
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.szemelyekTabPage.ResumeLayout(false);
            this.jogviszonyTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jogviszonyGridView)).EndInit();
            this.szerzodesTabPage.ResumeLayout(false);
            this.tajekoztatoTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

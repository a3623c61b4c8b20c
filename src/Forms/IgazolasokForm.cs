/*
 * Lets the user pick a person and one or more of their employment relationships, then shows
 * certificate reports on the other tabs and prints the current tab or all remaining tabs. The
 * constructor loads data, removes tabs that do not apply to the settlement type and sizes a
 * per-tab cache. Entering a person row loads that person's relationships and preselects the newest
 * one. Switching tabs rebuilds the tab's report, usually only when the current relationship
 * differs from the one cached for that tab. Nyomtatas walks the tabs, hands each report to a
 * NyomtatasBeallitasForm, and ends with OsszefuzesElkeszit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using Ber.CustomControls;

namespace Ber
{
    public partial class IgazolasokForm : OsForm
    {
        /// <summary>
        /// Logger used only by the catch block in TartozasJogcimCombo.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        /// <summary>
        /// Settlement type passed to the constructor; it decides which tabs stay, filters the
        /// person grid, and is passed to the contribution report.
        /// </summary>
        Szamfejtes.Tipus Tipus;
        /// <summary>
        /// For each tab index, the JOGAZON last loaded into that tab, with 0 meaning nothing loaded
        /// yet; it is indexed by TabPages.IndexOf, so it is only valid for the tab set left after
        /// the constructor removes pages.
        /// </summary>
        int[] UtolsoKivJogviszony;

        /// <summary>
        /// A Igazolások esemény
        /// </summary>
        new public event BezarEventHandler BezarEvent;
        /// <summary>
        /// Parameterless callback type for BezarEvent, which hides the base member of the same name
        /// with new; megseButton_Click raises it just before closing the form.
        /// </summary>
        public delegate void BezarEventHandler();

        /// <summary>
        /// A Igazolások konstruktora
        /// </summary>
        public IgazolasokForm( Szamfejtes.Tipus tipus )
        {
            Tipus = tipus;
            InitializeComponent();
            // Hands the base form the buttons bound to its keyboard handling; the captions show
            // Esc, Ctrl-Ent and Ctrl-N.
            BillentyukezelesOsFormon = true;
            EscGomb = megseButton;
            CtrlEnterGomb = nyomtatButton;
            CtrlNyomtatGomb = mindentNyomtatButton;
            FoTabControl = tabControl;

            // Refreshes relationships and reloads the JOGLEVON table, so the deduction rows read
            // later by tartozasIgazolasGridBetolt reflect the database.
            Adatbazis.DB.JogviszonyokFrissitese();

            Adatbazis.DB.Ujratolt( Adatbazis.DB.DbForintBer.JOGLEVON );

            szemelyGridView.Tipus = Tipus;
            // The check box starts as "I", so at first only persons whose relevant relationship
            // has an exit date are listed.
            szemelyGridView.GridBetoltese( CsakKilepettekChBox.Text == "I" );
            // Turns on the relationship grid's selection mode; szemelyGridView_RowEnter sets its
            // KIVALASZT cells.
            JogviszonyGridView.Kivalasztas = true;

            // Of the seven designer tabs, Alkalmazott and Egyszerusitett keep six, Vallalkozo and
            // Egyeb keep five, and any other type keeps all seven.
            if ( Tipus == Szamfejtes.Tipus.Alkalmazott )
            {
                tabControl.TabPages.Remove( SZJATabPage );
            }
            else if ( Tipus == Szamfejtes.Tipus.Vallalkozo )
            {
                tabControl.TabPages.Remove( SZJATabPage );
                tabControl.TabPages.Remove( AllaskerTabPage );
            }
            else if ( Tipus == Szamfejtes.Tipus.Egyszerusitett )
            {
                tabControl.TabPages.Remove( SZJATabPage );
            }
            else if ( Tipus == Szamfejtes.Tipus.Egyeb )
            {
                tabControl.TabPages.Remove( KilepoTabPage );
                tabControl.TabPages.Remove( tartozasIgazolasTabPage );
            }

            // Created after the removals, so its length equals the visible tab count and every
            // entry starts at 0.
            UtolsoKivJogviszony = new int[tabControl.TabPages.Count];

            // Fills the Jogcím combo items before any row is added, because rows store LEVAZON
            // values that must match an item.
            TartozasJogcimCombo();

            this.ActiveControl = szemelyGridView;
        }
        #region NyomtatButton_Click

        /// <summary>
        /// Prints only the selected tab, then returns focus to the form.
        /// </summary>
        private void NyomtatButton_Click( object sender, EventArgs e )
        {
            Nyomtatas( false );
            this.Focus();
        }
        #endregion
        #region NyomtatBeallitasForm

        /// <summary>
        /// Builds a file name from the person's current full name, the document kind and eight
        /// digits of year, month and day; it uses the exit date KILEPES, or the current payroll
        /// date when the relationship has none.
        /// </summary>
        private string fileNev( JOGVISZONY j, string tipus )
        {
            return Segedeszkoz.TeljesNev( j.SZEMELY, Segedeszkoz.NevTipus.Mostani ) + "_" + tipus + "_" + (j.KILEPES ?? Globalis.AktualisSzamfejtesiDatum).ToString( "yyyyMMdd" );
        }

        /// <summary>
        /// With mindent false, only the selected tab is printed, and its own settings dialog is
        /// prefilled with a tab-specific file name. With mindent true, one dialog is shown up front
        /// with a company- and date-based PDF name, then each tab still present is selected in turn
        /// and printed. The method stops at the first Cancel.
        /// </summary>
        private void Nyomtatas( bool mindent )
        {
            // Kilépő Adatlap and Álláskeresési járadék pass false here; the flag only reaches the
            // settings form when a single tab is printed.
            bool kitoltendo = true;
            if ( tabControl.SelectedTab == KilepoTabPage || tabControl.SelectedTab == AllaskerTabPage )
                kitoltendo = false;

            // Needs a current relationship that exists in the database; otherwise the method
            // returns without showing any dialog or printing.
            int? jogAzon = JogviszonyGridView.AktualisJogviszony();
            JOGVISZONY jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault( j => j.JOGAZON == jogAzon );
            if ( jogviszony == null )
                return;
            NyomtatasBeallitasForm nyomtatasBeallitas = new NyomtatasBeallitasForm( kitoltendo && !mindent, mindent );

            if ( mindent )
            {
                nyomtatasBeallitas.FileNev = Segedeszkoz.CegDatumosString( "igazolások", Tipus ) + ".pdf";

                // The form is disabled while the settings popup is open; VarAmigKeszenlesz blocks
                // until the popup is done, and only then is DialogResult read.
                this.Enabled = false;
                PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                nyomtatasBeallitas.VarAmigKeszenlesz();
                this.Enabled = true;

                if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                {
                    return;
                }
            }

            // Parent == tabControl is false for tabs removed in the constructor, so batch printing
            // skips them.
            if ( tabControl.SelectedTab == jarulekTabPage || (mindent && jarulekTabPage.Parent == tabControl) )
            {
                string fileNev = this.fileNev( jogviszony, "jarulekigazolas" );
                if ( !mindent )
                {
                    this.Enabled = false;
                    nyomtatasBeallitas.FileNev = fileNev;
                    PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                    nyomtatasBeallitas.VarAmigKeszenlesz();
                    this.Enabled = true;

                    if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                    {
                        return;
                    }
                    fileNev = nyomtatasBeallitas.FileNev;
                }
                else
                {
                    // Selecting the tab and pumping messages lets tabControl_SelectedIndexChanged
                    // build the report before FoRiport is read below.
                    tabControl.SelectedTab = jarulekTabPage;
                    Application.DoEvents();
                }

                RiportNyomtatas r = new RiportNyomtatas( jarulekReportViewer.FoRiport, jarulekReportViewer.AlRiport, false );
                nyomtatasBeallitas.RiportNyomtatasElkeszit( ref r, fileNev, ( short ) UpDown.Value );
            }

            if ( tabControl.SelectedTab == ekhoTabPage || (mindent && ekhoTabPage.Parent == tabControl) )
            {
                string fileNev = this.fileNev( jogviszony, "EKHO_igazolas" );
                if ( !mindent )
                {
                    this.Enabled = false;
                    nyomtatasBeallitas.FileNev = fileNev;
                    PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                    nyomtatasBeallitas.VarAmigKeszenlesz();
                    this.Enabled = true;

                    if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                    {
                        return;
                    }
                    fileNev = nyomtatasBeallitas.FileNev;
                }
                else
                {
                    tabControl.SelectedTab = ekhoTabPage;
                    Application.DoEvents();
                }

                RiportNyomtatas r = new RiportNyomtatas( ekhoReportViewer.FoRiport, ekhoReportViewer.AlRiport, false );
                // In batch mode the EKHO certificate is printed only when the report has EKHO
                // data; a single-tab print always goes through. The cast relies on
                // tabControl_SelectedIndexChanged having set an EKHOIgazolas, which it does
                // whenever this tab is selected.
                if ( !mindent || ((EKHOIgazolas)ekhoReportViewer.FoRiport).VanEKHOs )
                    nyomtatasBeallitas.RiportNyomtatasElkeszit( ref r, fileNev, ( short ) UpDown.Value );
            }

            if ( tabControl.SelectedTab == KilepoTabPage || (mindent && KilepoTabPage.Parent == tabControl) )
            {
                string fileNev = this.fileNev( jogviszony, "kilepo_adatlap" );
                if ( !mindent )
                {
                    this.Enabled = false;
                    nyomtatasBeallitas.FileNev = fileNev;
                    PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                    nyomtatasBeallitas.VarAmigKeszenlesz();
                    this.Enabled = true;

                    if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                    {
                        return;
                    }
                    fileNev = nyomtatasBeallitas.FileNev;
                }
                else
                {
                    tabControl.SelectedTab = KilepoTabPage;
                    Application.DoEvents();
                }

                // The Kilépő sheet is printed straight from the RTF viewer that
                // tabControl_SelectedIndexChanged filled.
                nyomtatasBeallitas.RiportNyomtatasElkeszit( ref AdatlapRTFViewer, fileNev, ( short ) UpDown.Value );
            }

            // Both reports on this tab are regenerated from the current grid rows by clicking the
            // refresh button before printing.
            if ( tabControl.SelectedTab == tartozasIgazolasTabPage || (mindent && tartozasIgazolasTabPage.Parent == tabControl) )
            {
                if ( mindent )
                {
                    tabControl.SelectedTab = tartozasIgazolasTabPage;
                    Application.DoEvents();
                }
                tartozasIgazolasButton.PerformClick();

                // A single print takes only the inner tab that is showing; a batch print selects
                // and prints the court-order sheet, then the MIL sheet.
                if ( BirosagTabControl.SelectedTab == TartIgBelsoTabPage || mindent )
                {
                    if ( mindent )
                    {
                        BirosagTabControl.SelectedTab = TartIgBelsoTabPage;
                        Application.DoEvents();
                    }
                    string fileNev = this.fileNev( jogviszony, "birosagi_vegzes" );

                    if ( !mindent )
                    {
                        this.Enabled = false;
                        nyomtatasBeallitas.FileNev = fileNev;
                        PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                        nyomtatasBeallitas.VarAmigKeszenlesz();
                        this.Enabled = true;

                        if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                        {
                            return;
                        }
                        fileNev = nyomtatasBeallitas.FileNev;
                    }

                    RiportNyomtatas r = new RiportNyomtatas( tartozasIgazolasReportViewer.FoRiport, tartozasIgazolasReportViewer.AlRiport, false );
                    nyomtatasBeallitas.RiportNyomtatasElkeszit( ref r, fileNev, ( short ) UpDown.Value );
                }
                if ( BirosagTabControl.SelectedTab == MILTabPage || mindent )
                {
                    if ( mindent )
                    {
                        BirosagTabControl.SelectedTab = MILTabPage;
                        Application.DoEvents();
                    }
                    string fileNev = this.fileNev( jogviszony, "MIL_lap" );
                    if ( !mindent )
                    {
                        this.Enabled = false;
                        nyomtatasBeallitas.FileNev = fileNev;
                        PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                        nyomtatasBeallitas.VarAmigKeszenlesz();
                        this.Enabled = true;

                        if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                        {
                            return;
                        }
                        fileNev = nyomtatasBeallitas.FileNev;
                    }

                    RiportNyomtatas r = new RiportNyomtatas( MILReportViewer.FoRiport, MILReportViewer.AlRiport, false );
                    nyomtatasBeallitas.RiportNyomtatasElkeszit( ref r, fileNev, ( short ) UpDown.Value );
                }
            }

            // && binds tighter than ||, so this reads the same as the parenthesised conditions on
            // the other tabs.
            if ( tabControl.SelectedTab == AllaskerTabPage || mindent && AllaskerTabPage.Parent == tabControl )
            {
                string fileNev = this.fileNev( jogviszony, "allaskeresesi_jaradek_igazolas" );
                if ( !mindent )
                {
                    this.Enabled = false;
                    nyomtatasBeallitas.FileNev = fileNev;
                    PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                    nyomtatasBeallitas.VarAmigKeszenlesz();
                    this.Enabled = true;

                    if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                    {
                        return;
                    }
                    fileNev = nyomtatasBeallitas.FileNev;
                }
                else
                {
                    tabControl.SelectedTab = AllaskerTabPage;
                    Application.DoEvents();
                }

                // The job-seeker benefit document is produced on demand by the control rather than
                // taken from a viewer.
                RTFViewer r = allaskeresesiJaradekControl.RiportElkeszit( false );
                nyomtatasBeallitas.RiportNyomtatasElkeszit( ref r, fileNev, ( short ) UpDown.Value );
            }

            if ( tabControl.SelectedTab == SZJATabPage || (mindent && SZJATabPage.Parent == tabControl) )
            {
                string fileNev = this.fileNev( jogviszony, "SZJA_igazolas" );
                if ( !mindent )
                {
                    this.Enabled = false;
                    nyomtatasBeallitas.FileNev = fileNev;
                    PopupFormBeallitas( nyomtatasBeallitas, MegjelenitesiMod.Lentrol, false, true );
                    nyomtatasBeallitas.VarAmigKeszenlesz();
                    this.Enabled = true;

                    fileNev = nyomtatasBeallitas.FileNev;
                }
                else
                {
                    tabControl.SelectedTab = SZJATabPage;
                    Application.DoEvents();
                }

                // Unlike the other tabs, this Cancel check sits after the if/else. In batch mode
                // it sees the up-front dialog's result, which already returned on Cancel, so the
                // print goes ahead.
                if ( nyomtatasBeallitas.DialogResult == DialogResult.Cancel )
                {
                    return;
                }

                RiportNyomtatas r = new RiportNyomtatas( SZJAReportViewer.FoRiport, SZJAReportViewer.AlRiport, false );
                nyomtatasBeallitas.RiportNyomtatasElkeszit( ref r, fileNev, ( short ) UpDown.Value );
            }

            // Final step on the settings form; it is reached only when a relationship exists and
            // no dialog was cancelled.
            nyomtatasBeallitas.OsszefuzesElkeszit();
        }
        #endregion
        #region megseButton_Click

        /// <summary>
        /// Subscribers to BezarEvent are notified before the form closes.
        /// </summary>
        private void megseButton_Click( object sender, EventArgs e )
        {
            if ( BezarEvent != null )
            {
                BezarEvent();
            }
            Close();
        }
        #endregion

        /// <summary>
        /// On the settings tab only the print-all button shows; on every other tab only the
        /// single-print button shows. EKHO and Kilépő rebuild on every visit because they combine
        /// the selected relationships. Járulék, Tartozásigazolás, Álláskeresési járadék and SZJA
        /// reload only when the current relationship differs from the cached one. For example, with
        /// relationship 42 current, opening Járulék finds 0 cached, builds the report and stores
        /// 42; returning later with 42 still current skips the rebuild.
        /// </summary>
        private void tabControl_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( tabControl.SelectedTab == beallitasokTabPage )
            {
                nyomtatButton.Visible = false;
                mindentNyomtatButton.Visible = true;
            }
            else
            {
                nyomtatButton.Visible = true;
                mindentNyomtatButton.Visible = false;
            }

            if ( tabControl.SelectedTab == ekhoTabPage )
            {
                // The cache is written here although EKHO always rebuilds; the report takes the
                // checked relationships (or the active one) and the current person, or 0 when no
                // person is current.
                UtolsoKivJogviszony[tabControl.TabPages.IndexOf( ekhoTabPage )] = JogviszonyGridView.AktualisJogviszony() ?? 0;
                ekhoReportViewer.FoRiport = new EKHOIgazolas(
                    JogviszonyGridView.KivalsztottjogviszonyokVagyAktivJogviszony(),
                    new List<int>() { ( szemelyGridView.AktualisSzemely() ?? 0 ) }, false
                );
                ekhoReportViewer.Betolt();
            }

            if ( tabControl.SelectedTab == jarulekTabPage )
            {
                // With no current relationship, the tab keeps whatever it showed before.
                if ( JogviszonyGridView.AktualisJogviszony() != null )
                {
                    if ( JogviszonyGridView.AktualisJogviszony() != UtolsoKivJogviszony[tabControl.TabPages.IndexOf( jarulekTabPage )] )
                    {
                        UtolsoKivJogviszony[tabControl.TabPages.IndexOf( jarulekTabPage )] = JogviszonyGridView.AktualisJogviszony() ?? 0;
                        jarulekReportViewer.FoRiport = new JarulekIgazolas(
                            new List<int>() { UtolsoKivJogviszony[tabControl.TabPages.IndexOf( jarulekTabPage )] },
                            Tipus, false
                        );
                        jarulekReportViewer.Betolt();
                    }
                }
            }

            if ( tabControl.SelectedTab == KilepoTabPage )
            {
                UtolsoKivJogviszony[tabControl.TabPages.IndexOf( KilepoTabPage )] = JogviszonyGridView.AktualisJogviszony() ?? 0;
                // The report is attached to the viewer and calculated before Betolt renders it.
                KilepoAdatlapRiport riport = new KilepoAdatlapRiport( JogviszonyGridView.KivalsztottjogviszonyokVagyAktivJogviszony() );
                AdatlapRTFViewer.Riport = riport;
                riport.Szamol( true );
                AdatlapRTFViewer.Betolt( true, true );
            }

            if ( tabControl.SelectedTab == tartozasIgazolasTabPage )
            {
                if ( JogviszonyGridView.AktualisJogviszony() != null )
                {
                    if ( JogviszonyGridView.AktualisJogviszony() != UtolsoKivJogviszony[tabControl.TabPages.IndexOf( tartozasIgazolasTabPage )] )
                    {
                        UtolsoKivJogviszony[tabControl.TabPages.IndexOf( tartozasIgazolasTabPage )] = JogviszonyGridView.AktualisJogviszony() ?? 0;
                        // Reloads the debt grid and clears both report viewers; the reports are
                        // built only when the refresh button is pressed.
                        tartozasIgazolasGridBetolt();
                    }
                }
            }

            if ( tabControl.SelectedTab == AllaskerTabPage )
            {
                if ( JogviszonyGridView.AktualisJogviszony() != null )
                {
                    if ( JogviszonyGridView.AktualisJogviszony() != UtolsoKivJogviszony[tabControl.TabPages.IndexOf( AllaskerTabPage )] )
                    {
                        UtolsoKivJogviszony[tabControl.TabPages.IndexOf( AllaskerTabPage )] = JogviszonyGridView.AktualisJogviszony() ?? 0;
                        // JogAzon must be set before GridBetolt, which loads the data for that
                        // relationship.
                        allaskeresesiJaradekControl.JogAzon = JogviszonyGridView.AktualisJogviszony() ?? 0;
                        allaskeresesiJaradekControl.GridBetolt();
                    }
                }
            }

            if ( tabControl.SelectedTab == SZJATabPage )
            {
                if ( JogviszonyGridView.AktualisJogviszony() != null )
                {
                    if ( JogviszonyGridView.AktualisJogviszony() != UtolsoKivJogviszony[tabControl.TabPages.IndexOf( SZJATabPage )] )
                    {
                        UtolsoKivJogviszony[tabControl.TabPages.IndexOf( SZJATabPage )] = JogviszonyGridView.AktualisJogviszony() ?? 0;
                        // The SZJA certificate is built for the single cached relationship.
                        SZJAReportViewer.FoRiport = new EgyebKifizetesekIgazolas( UtolsoKivJogviszony[tabControl.TabPages.IndexOf( SZJATabPage )] );
                        SZJAReportViewer.Betolt();
                    }
                }
            }
        }

        /// <summary>
        /// The person row's Tag holds the person id; a row with no Tag empties the relationship
        /// grid. Otherwise the grid is filtered to that person, and their relationship of this
        /// Tipus with the latest BELEPES is checked and made the current cell. If that relationship
        /// is not among the grid rows, nothing is checked.
        /// </summary>
        private void szemelyGridView_RowEnter( object sender, DataGridViewCellEventArgs e )
        {
            if ( szemelyGridView.Rows[e.RowIndex].Tag == null )
            {
                JogviszonyGridView.Rows.Clear();
                return;
            }

            int SzemelyAzon = ( int ) szemelyGridView.Rows[e.RowIndex].Tag;
            JogviszonyGridView.SzemelyFilter = SzemelyAzon;
            JogviszonyGridView.GridBetoltese();
            JOGVISZONY j = Adatbazis.DB.Jogviszonyok( Tipus ).OrderByDescending( p => p.BELEPES ).FirstOrDefault( p => p.SZEMELYAZ == SzemelyAzon );
            if ( j != null )
            {
                for ( int r = 0; r < JogviszonyGridView.Rows.Count; r++ )
                {
                    if ( JogviszonyGridView.SorJogazon( r ) == j.JOGAZON )
                    {
                        JogviszonyGridView.Rows[r].Cells["KIVALASZT"].Value = 1;
                        JogviszonyGridView.CurrentCell = JogviszonyGridView.Rows[r].Cells["KIVALASZT"];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The Ctrl-F key and batch printing reach this handler through PerformClick.
        /// </summary>
        private void tartozasIgazolasButton_Click( object sender, EventArgs e )
        {
            tartozasIgazolasMegjelenites();
        }

        /// <summary>
        /// Turns the debt grid into numbered text blocks and feeds the same list to two
        /// BirosagiVegzesMILRiport reports: false for the court-order sheet and true for the MIL
        /// sheet. Both use the relationship cached for this tab and the subtitle choice from
        /// TartozasAlcimChBox.
        /// </summary>
        private void tartozasIgazolasMegjelenites()
        {
            List<BirosagiVegzesMILRiport.Hatarozat> Szoveg = new List<BirosagiVegzesMILRiport.Hatarozat>();
            int szam = 1;
            int jsz = 1;
            foreach ( DataGridViewRow row in TartozasIgazolasGridView.Rows )
            {
                // The grid's blank new-entry row produces no block.
                if ( row.IsNewRow )
                    continue;

                JOGLEVON jogLevon = ( JOGLEVON ) row.Tag;
                // A row backed by a deduction with a positive LEVMAX and a remaining balance of
                // zero or less is skipped and takes no number.
                if ( jogLevon != null && (jogLevon.LEVMAX ?? 0) > 0 && row.Cells["HATRALEK"].FormattedValue.ToString().toDecimal() <= 0 )
                {
                    continue;
                }

                string szoveg = "";
                // Typed-in rows with no deduction, and deductions with at most one detail and no
                // commission, use the flat layout; all others use a header block followed by one
                // block per detail.
                if ( jogLevon == null || (jogLevon.JOGLevonasReszlet.Count <= 1 && jogLevon.JutalekSzazalek == 0) )
                {
                    BirosagiVegzesMILRiport.Hatarozat h = new BirosagiVegzesMILRiport.Hatarozat();
                    szoveg = "";
                    // A blank line separates each flat block from the one before it.
                    if ( szam != 1 )
                    {
                        szoveg += "\n";
                    }
                    // Labels are fixed to 26 characters and values to 56, so the columns line up.
                    // The Jogcím text loses its first six characters, which removes the code and '
                    // - ' prefix built in TartozasJogcimCombo; texts shorter than six characters
                    // print empty.
                    szoveg += ((szam++).toStringHu() + ". tartozás:").FixHossz( 26 )
                        + (row.Cells["JOGCIM"].FormattedValue.ToString().Length < 6 ? "" : row.Cells["JOGCIM"].FormattedValue.ToString().Substring( 6 )).FixHossz( 56 ) + "\n";
                    szoveg += "Határozat száma:".FixHossz( 26 ) + row.Cells["HATSZAM"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                    szoveg += "Hátralék összege:".FixHossz( 26 ) + row.Cells["HATRALEK"].FormattedValue.ToString().toDecimal().toStringHu( 0, 0, true ).FixHossz( 56 ) + "\n";
                    // The monthly minimum is padded to 15 characters, then the rate follows; the %
                    // sign is added only when a rate was entered.
                    szoveg += "Havi minimum összeg:".FixHossz( 26 ) +
                        (row.Cells["HAVIMIN"].FormattedValue.ToString().toDecimal().toStringHu( 0, 0, true ).FixHossz( 15 )
                        + "Mérték:" + row.Cells["SZAZALEK"].FormattedValue.ToString() + (row.Cells["SZAZALEK"].FormattedValue.ToString().Length > 0 ? "%" : "")).FixHossz( 56 ) + "\n";
                    szoveg += "Jogosult neve:".FixHossz( 26 ) + row.Cells["NEV"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                    szoveg += "Jogosult címe:".FixHossz( 26 ) + row.Cells["CIM"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                    szoveg += "Jogosult bankszámlaszáma:".FixHossz( 26 ) + row.Cells["BANKSZAMLA"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                    h.Szoveg = szoveg;
                    h.HatarozatSzam = row.Cells["HATSZAM"].FormattedValue.ToString();
                    Szoveg.Add( h );
                }
                else
                {
                    // Detail numbering restarts for each debt and is prefixed with the debt's
                    // number; for example, the second detail of the third debt is labelled 3.2.
                    jsz = 1;
                    BirosagiVegzesMILRiport.Hatarozat elso = new BirosagiVegzesMILRiport.Hatarozat();
                    szoveg =
                        ((szam++).toStringHu() + ". tartozás:").FixHossz( 26 ) + (row.Cells["JOGCIM"].FormattedValue.ToString().Length < 6 ? "" : row.Cells["JOGCIM"].FormattedValue.ToString().Substring( 6 )).FixHossz( 56 ) + "\n";
                    szoveg += "Határozat száma:".FixHossz( 26 ) + row.Cells["HATSZAM"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                    szoveg += "Havi minimum összeg:".FixHossz( 26 ) +
                        (row.Cells["HAVIMIN"].FormattedValue.ToString().toDecimal().toStringHu( 0, 0, true ).FixHossz( 15 )
                        + "Mérték:" + row.Cells["SZAZALEK"].FormattedValue.ToString() + (row.Cells["SZAZALEK"].FormattedValue.ToString().Length > 0 ? "%" : "")).FixHossz( 56 ) + "\n";
                    // The commission recipient comes from the row's name, address and account
                    // cells, which tartozasIgazolasGridBetolt filled from the commission fields
                    // when they were set.
                    if ( jogLevon.JutalekSzazalek > 0 )
                    {
                        szoveg += "Behajtási jutalék:\n";
                        szoveg += "- jogosultja:".FixHossz( 26 ) + row.Cells["NEV"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                        szoveg += "- címe:".FixHossz( 26 ) + row.Cells["CIM"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                        szoveg += "- bankszámlaszáma:".FixHossz( 26 ) + row.Cells["BANKSZAMLA"].FormattedValue.ToString().FixHossz( 56 ) + "\n";
                        szoveg += "- mértéke:".FixHossz( 26 ) + (jogLevon.JutalekSzazalek.toStringHu( 0, 2 ) + "%").FixHossz( 56 ) + "\n";
                    }
                    szoveg += "Megjegyzés:".FixHossz( 26 ) + jogLevon.Megjegyzes + "\n";
                    szoveg += "Tartozás részletezése:";
                    elso.Szoveg = szoveg;
                    elso.HatarozatSzam = row.Cells["HATSZAM"].FormattedValue.ToString();
                    Szoveg.Add( elso );
                    foreach ( JOGLevonasReszlet reszlet in jogLevon.JOGLevonasReszlet.OrderBy( r => r.Sorszam ) )
                    {
                        // Details with a zero total balance get no block and use up no sub-number.
                        if ( reszlet.OsszesHatralek != 0 )
                        {
                            BirosagiVegzesMILRiport.Hatarozat h = new BirosagiVegzesMILRiport.Hatarozat();
                            szoveg = (szam - 1).toStringHu() + "." + (jsz++).toStringHu() + ".\n";
                            szoveg += "Megnevezés:".FixHossz( 26 ) + (reszlet.Megnevezes).FixHossz( 56 ) + "\n";
                            // The recipient's address is added in parentheses only when it is not
                            // blank.
                            szoveg += "Jogosult neve, címe:".FixHossz( 26 ) + (reszlet.Jogosult + (reszlet.JogosultCim.Trim().Length == 0 ? "" : "(" + reszlet.JogosultCim + ")")).FixHossz( 56 ) + "\n";
                            szoveg += "Jogosult bankszámlaszáma:".FixHossz( 26 ) + (reszlet.Bankszamlaszam.BankszamlaszamFormazas().FixHossz( 56 )) + "\n";
                            szoveg += "Hátralék összege:".FixHossz( 26 ) + (reszlet.OsszesHatralek.toStringHu( 0, 0, true ).FixHossz( 56 ));
                            h.Szoveg = szoveg;
                            h.HatarozatSzam = row.Cells["HATSZAM"].FormattedValue.ToString();
                            Szoveg.Add( h );
                        }
                    }
                }
            };

            // szam starts at 1 and grows once per included debt, so szam - 1 is the number of
            // debts listed; for example, two printed rows leave szam at 3 and pass 2.
            tartozasIgazolasReportViewer.FoRiport = new BirosagiVegzesMILRiport(
                UtolsoKivJogviszony[tabControl.TabPages.IndexOf( tartozasIgazolasTabPage )], Szoveg, false, szam - 1, ( TartozasAlcimChBox.Text == "I" )
            );
            tartozasIgazolasReportViewer.Betolt();

            MILReportViewer.FoRiport = new BirosagiVegzesMILRiport(
               UtolsoKivJogviszony[tabControl.TabPages.IndexOf( tartozasIgazolasTabPage )], Szoveg, true, szam - 1, ( TartozasAlcimChBox.Text == "I" )
            );
            MILReportViewer.Betolt();
        }

        /// <summary>
        /// Items come from the Levonas rows flagged BIRVEGZ, ordered by code, with Azon as the
        /// stored value and "code - name" as the text. A failure is logged and reported in a
        /// message box, and the form stays open.
        /// </summary>
        private void TartozasJogcimCombo()
        {
            try
            {
                DataGridViewComboBoxColumn Jogcim = ( DataGridViewComboBoxColumn ) TartozasIgazolasGridView.Columns["JOGCIM"];
                Jogcim.Items.Clear();
                Jogcim.ValueMember = "Azon";
                Jogcim.DisplayMember = "Szoveg";
                foreach ( Levonas l in Adatbazis.DB.DbForintBer.Levonas.Where( l => l.BIRVEGZ == true ).OrderBy( l => l.LEVAZON ) )
                {
                    Jogcim.Items.Add( new q<int, string>( l.LEVAZON, (( decimal ) l.LEVAZON).toStringHu( 3, 0 ) + " - " + l.LEVNEV ) );
                }
            }
            catch ( Exception ex )
            {
                log.Error( ex );
                MsgBox.Show( "Hiba a táblázat initializálása közben!", "Hiba!", MsgButtons.OK,
                    MsgBoxIcon.Information, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn );
            }
        }

        private void tartozasIgazolasGridBetolt()
        {
            // -1 stands for no current relationship; then no relationship matches, and the grid
            // and reports are left unchanged.
            int jogazon = JogviszonyGridView.AktualisJogviszony() ?? -1;

            JOGVISZONY j = Adatbazis.DB.Jogviszonyok( false ).FirstOrDefault( p => p.JOGAZON == jogazon );
            if ( j != null )
            {
                TartozasIgazolasGridView.Rows.Clear();
                // Only court-ordered deductions are listed, in their Sorrend order; each row's Tag
                // keeps the JOGLEVON that tartozasIgazolasMegjelenites reads back.
                foreach ( JOGLEVON jogLevon in j.JOGLEVON.Where( l => l.Levonas.BIRVEGZ == true ).OrderBy( r => r.Sorrend ) )
                {
                    string drJogosultBankszamlaszam = jogLevon.JutalekJogosultBankszamlaszam;
                    string drJogosult = jogLevon.JutalekJogosult;
                    string drJogosultCim = jogLevon.JutalekJogosultCim;
                    // The commission recipient is shown unless LEVMAX is zero or null, or all
                    // three commission fields are empty; in those cases the first detail's
                    // recipient is used, if there is a detail.
                    if ( (jogLevon.LEVMAX ?? 0) == 0 || (
                        (drJogosultBankszamlaszam).NullOrEmpty() && (drJogosult).NullOrEmpty() && (drJogosultCim).NullOrEmpty()
                    ) )
                    {
                        JOGLevonasReszlet reszlet = jogLevon.JOGLevonasReszlet.FirstOrDefault();
                        if ( reszlet != null )
                        {
                            drJogosultBankszamlaszam = reszlet.Bankszamlaszam;
                            drJogosult = reszlet.Jogosult;
                            drJogosultCim = reszlet.JogosultCim;
                        }
                    }

                    // Values follow the column order Jogcím through Címzett címe; the hidden total
                    // column gets LEVFT, and the monthly minimum falls back to LEVFT when LEVSZMIN
                    // is null.
                    TartozasIgazolasGridView.Rows.AddTagged(
                        jogLevon, jogLevon.Levonas.LEVAZON, jogLevon.LEVHAT, jogLevon.LEVFT ?? 0,
                        (jogLevon.LEVSZMIN ?? jogLevon.LEVFT ).toStringOsszegUres(),
                        (jogLevon.LEVSZAZ ).toStringOsszegUres(), (jogLevon.Hatralek).toStringOsszeg(),
                        (drJogosultBankszamlaszam).BankszamlaszamFormazas(),
                        drJogosult, drJogosultCim
                    );
                }
                // Cleared so that reports built for a previous relationship are not shown next to
                // the new rows.
                tartozasIgazolasReportViewer.Clear();
                MILReportViewer.Clear();
            }
        }

        /// <summary>
        /// Validation only sets or clears the cell's error mark; an invalid value stays in the cell
        /// and is still read when the reports are built.
        /// </summary>
        private void TartozasIgazolasGridView_CellValidated( object sender, DataGridViewCellEventArgs e )
        {
            DataGridViewCell c = TartozasIgazolasGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if ( c.OwningColumn.Name == "HAVIMIN" || c.OwningColumn.Name == "HATRALEK" )
            {
                if ( c.FormattedValue.ToString() == "" || Segedeszkoz.tryToDecimal( c.FormattedValue.ToString(), out decimal r ) )
                {
                    c.ErrorText = "";
                }
                else
                {
                    c.ErrorText = "Hibás számformátum!";
                }
            }
            else if ( c.OwningColumn.Name == "SZAZALEK" )
            {
                decimal ds = 0;
                if ( c.FormattedValue.ToString() == "" || Segedeszkoz.tryToDecimal( c.FormattedValue.ToString(), out ds ) )
                {
                    c.ErrorText = "";
                }
                else
                {
                    c.ErrorText = "Hibás számformátum!";
                }
            }
            else if ( c.OwningColumn.Name == "BANKSZAMLA" )
            {
                // Dashes and spaces are removed before the check. A valid number is written back
                // in the formatted form, with a space added after each dash.
                string bsz = c.FormattedValue.ToString().Replace( "-", "" ).Replace( " ", "" );
                bool OK = Segedeszkoz.BankszamlaEllenorzes( bsz, true );
                if ( !OK )
                {
                    c.ErrorText = "Hibás bankszámlaszám!";
                }
                else
                {
                    c.ErrorText = "";
                    c.Value =  bsz.BankszamlaszamFormazas().Replace( "-", "- " );
                }
            }
        }

        private void IgazolasokForm_KeyDown( object sender, KeyEventArgs e )
        {
            // Keys that are already handled, or typed while a text-like control has focus, are
            // left alone.
            if ( e.Handled )
                return;

            if ( EzTextBoxJellegu( this.ActiveControl ) )
                return;

            e.Handled = true;

            if ( e.KeyCode == Keys.F && e.Control )
            {
                tartozasIgazolasButton.PerformClick();
            }
            else if ( e.KeyCode == Keys.I && e.Control )
            {
                // Changing the text fires CsakKilepettekChBox_TextChanged, which reloads the
                // person list.
                if ( CsakKilepettekChBox.Text == "I" )
                    CsakKilepettekChBox.Text = "N";
                else
                    CsakKilepettekChBox.Text = "I";

            }
            else if ( e.KeyCode == Keys.A && e.Control )
            {
                if ( TartozasAlcimChBox.Text == "I" )
                    TartozasAlcimChBox.Text = "N";
                else
                    TartozasAlcimChBox.Text = "I";

            }
            else
                e.Handled = false;
        }

        private void mindentNyomtatButton_Click( object sender, EventArgs e )
        {
            Nyomtatas( true );
            this.Focus();
        }

        /// <summary>
        /// Empties the relationship grid and reloads persons with the new filter. Focus is moved to
        /// the tab control during the reload and given back to the person grid afterwards.
        /// </summary>
        private void CsakKilepettekChBox_TextChanged( object sender, EventArgs e )
        {
            JogviszonyGridView.Rows.Clear();
            ActiveControl = tabControl;
            szemelyGridView.GridBetoltese( CsakKilepettekChBox.Text == "I" );
            ActiveControl = szemelyGridView;
        }
    }
}

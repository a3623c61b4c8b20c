/*
 * Runs a two-tab settlement form: an RTF settlement document on the first tab and a headcount
 * report on the second, built the first time that tab is opened. The settlement report is loaded
 * when the base form raises MegjelentEvent, and the print button prints the document or the report
 * depending on which tab is selected. An export button, visible only in test mode or for a fixed
 * list of owner tax-number prefixes, writes the current month's payroll records to a
 * semicolon-separated CSV file. Each record is classified by VTTipusMeghataroz, and records it
 * cannot classify are left out of the file.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
using Ber.CustomControls;
using System.Linq;
using System.IO;
using System.Text;
using log4net;
using System.Reflection;
using ClassExtensions;

namespace Ber
{
    public partial class TBKifizetohelyiElszamolasForm : OsForm
    {
        /// <summary>
        /// Logger for this class; in the shown code only the export's error handler writes to it,
        /// alongside the message box.
        /// </summary>
        private readonly static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
            .DeclaringType);      

        /// <summary>
        /// Hands the close and print buttons and the tab control to the OsForm base for keyboard
        /// handling, decides whether the export button is shown, and calls
        /// AlaptablakSzamfejtesekFrissitese before any report is loaded.
        /// </summary>
        public TBKifizetohelyiElszamolasForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            // Esc triggers megseButton and Ctrl+Enter triggers NyomtatasButton, matching the
            // button captions set in the designer.
            EscGomb = megseButton;
            CtrlEnterGomb = NyomtatasButton;
            FoTabControl = tabControl;

            // The export button shows in test mode or when the first eight characters of the
            // owner's Adoszam equal one of the listed values. For example, a tax number starting
            // with "12529016" makes the fourth comparison true and the button visible. Any other
            // owner gets it hidden.
            if (Program.TestMod || 
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "11090108" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "10420557" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "12529016" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "12147863" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "13488314" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "19572864" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "12904925" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "12162914" ||
                MyExtensions.Left(Globalis.Tulajdonos.Adoszam, 8) == "13768812")
            {
                VTSoftExportButton.Visible = true;
            }
            else
            {
                VTSoftExportButton.Visible = false;
            }

            // Runs in the constructor, so it finishes before MegjelentEvent loads the settlement
            // report; the false argument is passed unchanged.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
        }

        /// <summary>
        /// Prints whichever tab is selected. Both branches open a print settings form, wait for it,
        /// and return without printing if it was cancelled.
        /// </summary>
        private void NyomtatasButton_Click(object sender, EventArgs e)
        {
            // Processes pending window messages before the settings form is opened.
            Application.DoEvents();   
         
            // Selecting this tab runs tabControl_SelectedIndexChanged, which builds the main and
            // sub report, so they exist when this branch prints them.
            if (tabControl.SelectedTab == LetszamTabPage)
            {
                NyomtatasBeallitasForm nyomtatasokForm;
                RiportNyomtatas riport;

                // The first constructor argument is true here and false in the document branch;
                // the file name comes from CegDatumosString with a headcount-specific base text.
                nyomtatasokForm = new NyomtatasBeallitasForm(true, false);
                nyomtatasokForm.FileNev =
                    Segedeszkoz.CegDatumosString("TB kifizetohelyi elszamolas letszam");
                // This form stays disabled while the settings form is up, then is re-enabled and
                // refocused, so the user cannot act on it in between.
                this.Enabled = false;
                PopupFormBeallitas(nyomtatasokForm, MegjelenitesiMod.Lentrol);
                nyomtatasokForm.VarAmigKeszenlesz();
                this.Enabled = true;
                this.Focus();
                // Cancel returns here, before any report object is created.
                if (nyomtatasokForm.DialogResult == DialogResult.Cancel) return;
                
                riport = new RiportNyomtatas(reportViewer.FoRiport, reportViewer.AlRiport, false);
                nyomtatasokForm.RiportNyomtatasElkeszit(ref riport, nyomtatasokForm.FileNev); 
            }
            else
            {
                // Document branch: prints the RTF settlement shown on the first tab.
                NyomtatasBeallitasForm nyomtatasokForm;

                nyomtatasokForm = new NyomtatasBeallitasForm(false, false);
                nyomtatasokForm.FileNev =
                    Segedeszkoz.CegDatumosString("TB kifizetohelyi elszamolas");
                this.Enabled = false;
                PopupFormBeallitas(nyomtatasokForm, MegjelenitesiMod.Lentrol);
                nyomtatasokForm.VarAmigKeszenlesz();
                this.Enabled = true;
                this.Focus();
                if (nyomtatasokForm.DialogResult == DialogResult.Cancel) return;

                // The wait cursor covers only the document print and is set back to the default
                // right after it.
                this.Cursor = Cursors.WaitCursor;
                nyomtatasokForm.RiportNyomtatasElkeszit(ref RTFViewer, nyomtatasokForm.FileNev);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Raises BezarEvent before Close, so subscribers run while the form is still open; with no
        /// subscribers the form simply closes.
        /// </summary>
        private void megseButton_Click(object sender, EventArgs e)
        {
            if(BezarEvent != null)
                BezarEvent();

            this.Close();
        }

        public delegate void BezarEventHandler();

        /// <summary>
        /// Parameterless notification; in the shown code it is raised only by megseButton_Click,
        /// which Esc also reaches through EscGomb.
        /// </summary>
        public event BezarEventHandler BezarEvent;

        /// <summary>
        /// Runs on the base form's MegjelentEvent rather than in the constructor. It loads a new
        /// settlement report into RTFViewer, then warns that computed fields are filled in once and
        /// are not recalculated after the user edits any field.
        /// </summary>
        private void TBKifizetohelyiElszamolasForm_MegjelentEvent()
        {
            TBKifizetohelyiElszamolasRiport riport = new TBKifizetohelyiElszamolasRiport();
            RTFViewer.Riport = riport;
            RTFViewer.Betolt();
            MsgBox.Figyelmeztetes("A program kitöltötte az összes számított mezőt az elszámoláson. Ha bármelyik mező értékén változtat, azt a program nem számolja újra, a változtatás után a számolt mezőket ellenőrizze le!", "Figyelem");
        }

        private void TBKifizetohelyiElszamolasForm_Load(object sender, EventArgs e)
        {
            // Runs on Load; the viewer gets its reports later, in tabControl_SelectedIndexChanged.
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Builds the headcount report lazily, only the first time its tab is selected. After that
        /// FoRiport is no longer null, so switching back to the tab rebuilds nothing.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == LetszamTabPage &&
                reportViewer.FoRiport == null)
            {
                RiportKeretVallalati riport = new RiportKeretVallalati("LÉTSZÁMADATOK");
                // The ExtraString parameter carries "Adószám:" followed by the company tax number
                // as formatted by AdoszamFormazasa.
                riport.ParameterHozzaad(new ReportParameter("ExtraString", "Adószám:" + Segedeszkoz.AdoszamFormazasa(Adatbazis.DB.vallalat.ADOSZAM)));
                reportViewer.FoRiport = riport;
                reportViewer.AlRiport = new TBKifLetszamRiport();
                reportViewer.Betolt();
            }            
        }

        /// <summary>
        /// The numeric value is written into the TIPUS column; Nincs marks a record that gets no
        /// line in the export.
        /// </summary>
        private enum Tipus { Nincs = 0, Fofoglalkozas = 1, Mellekfoglalkozas = 2, Reszfoglalkozas = 3 }

        private void VTSoftExportButton_Click(object sender, EventArgs e)
        {
            // The proposed name is "NAV08" plus a two-digit year and a two-digit month of the
            // current payroll period. For month 3, the name ends in "03.csv" after the two year
            // digits.
            saveFileDialog.FileName="NAV08" + new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt,1).ToString("yyMM") + ".csv";

            // Nothing is written unless the dialog is confirmed with OK.
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            
            VTExportFileLEtrehoz(saveFileDialog.FileName);
            
        }

        /// <summary>
        /// Writes one CSV line per classifiable payroll record of the current month, showing
        /// progress on the main form's bar. It reports success or any exception in a message box.
        /// </summary>
        private void VTExportFileLEtrehoz(string fileNev)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Program.foForm.progressBar.Value = 0;
                Program.foForm.progressBar.Visible = true;

                // The current month is passed as both bounds; the two flags are passed unchanged.
                IQueryable<SZAMFEJT> qSZam = Adatbazis.DB.AktualisSzamfejtesek(
                    (short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt, false,true);

                // Count() runs the query once to set the bar maximum, and the foreach below
                // enumerates it again.
                Program.foForm.progressBar.Maximum = qSZam.Count();

                // Append is false, so an existing file is overwritten. Encoding.UTF8 also writes
                // the UTF-8 byte order mark at the start of the file.
                using (StreamWriter sw = new StreamWriter(fileNev, false, Encoding.UTF8))
                {
                    // Header of the seven semicolon-separated columns; each data line below fills
                    // them in the same order.
                    sw.WriteLine("TORZSSZ;BRUTTO;NAPOK;TARGYHO;TIPUS;TAJ;JOGV_KEZD");
                    foreach (SZAMFEJT sz in qSZam)
                    {
                        // The bar steps once per record, skipped ones included, so it reaches the
                        // maximum counted above.
                        Program.foForm.progressBar.Value++;

                        string sor;
                        Tipus tipus;

                        // VTTipusMeghataroz returns the same value it writes to the out parameter.
                        tipus = VTTipusMeghataroz(sz, out tipus);

                        if(tipus != Tipus.Nincs)
                        {
                            // TORZSSZ joins the tax identifier, FOGJEL and FOGMOD with no
                            // separator between them.
                            sor = sz.Adoazonosito + sz.FOGJEL + sz.FOGMOD + ";";

                            // BRUTTO is the sum of the two contribution bases passed through
                            // Kerekit; bases of 150000 and 50000 give Kerekit applied to 200000.
                            sor += (sz.PenzbeliEgeszsegBiztJarulekAlap + sz.TbJarulekAlap)
                            .Kerekit().ToString() + ";";

                            // NAPOK is written as 0 on every line.
                            sor += "0;";

                            // TARGYHO is the payroll year and month as yyyyMM, the same period
                            // used in the file name.
                            sor += new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt,1).ToString("yyyyMM") + ";";

                            // TIPUS is the enum's integer; for example, Reszfoglalkozas is written
                            // as "3".
                            sor += ((int)tipus).ToString() + ";";

                            sor += sz.JOGVISZONY.SZEMELY.TAJ + ";";

                            // JOGV_KEZD is the Belepes date as yyyyMMdd; being the last column, it
                            // has no trailing semicolon.
                            sor += sz.Belepes.ToString("yyyyMMdd");

                            sw.WriteLine(sor);
                        }
                    }
                }

                Program.foForm.progressBar.Visible = false;
                MsgBox.Informacio("Az állomány létrehozása sikeresen megtörtént!", "Információ");
                
            }
            catch (Exception ex)
            {
                // Catches any exception from the query, the file or building a line. Lines already
                // written before the failure stay in the file, which the using block closes.
                MsgBox.Show(string.Format("Hiba, az adatok írása közben!({0})",ex.Message), "Hiba", MsgButtons.OK,
                            MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                log.Error("Hiba, az adatok írása közben!", ex);
            }
            finally
            {
                // Runs on both paths, so the cursor is restored and the progress bar hidden after
                // success or failure.
                Cursor = Cursors.Default;
                Program.foForm.progressBar.Visible = false;
            }
        }

        /// <summary>
        /// Classifies a payroll record from FOGJEL, FOGMOD and, in most rules, the contract's
        /// MUNKATR (TeljesT or ReszR). Each rule is a separate if, so if several matched, the last
        /// assignment would win; a record matching none stays Nincs. Example: Alkalmazott2 with
        /// MellekFoglalkozas2 and ReszR skips the earlier rules, which need TeljesT, and becomes
        /// Reszfoglalkozas.
        /// </summary>
        private static Tipus VTTipusMeghataroz(SZAMFEJT sz, out Tipus tipus)
        {
            tipus = Tipus.Nincs;

            // Main-employment rules start here. The Ostermelo_Vallakozo1 and Egyeb5 rules do not
            // look at MUNKATR, while the Alkalmazott2, Kozfoglalkoztatott4 and Bedolgozo7 rules
            // need TeljesT.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 &&
                sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            // This rule ignores FOGMOD and MUNKATR and depends only on SzakmTanJarulekFizMod being
            // one of the two listed values.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                if (sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.ElsoFelevtol1 ||
                        sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.MasodikFelevtol2)
                {
                    tipus = Tipus.Fofoglalkozas;
                }
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Fofoglalkozas;
            }

            // Secondary-employment rules. Nyugdijas3 counts here too, and for Alkalmazott2 and
            // Bedolgozo7 only with TeljesT.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
            {
                tipus = Tipus.Mellekfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Mellekfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Mellekfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
            {
                tipus = Tipus.Mellekfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
            {
                tipus = Tipus.Mellekfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Mellekfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.TeljesT)
            {
                tipus = Tipus.Mellekfoglalkozas;
            }

            // Part-time rules: every one needs ReszR, so a record that would otherwise be main or
            // secondary ends up here when the contract is ReszR.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 &&
                    sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5 &&
                    sz.JOGVISZONY.MUNKATR == Allando.MunkaidoTipus.ReszR)
            {
                tipus = Tipus.Reszfoglalkozas;
            }
            // Nincs if no rule matched; the caller then writes no line for this record.
            return tipus;
        }

    }
}

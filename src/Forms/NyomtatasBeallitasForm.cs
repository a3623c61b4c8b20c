/*
 * Shows a dialog where the user picks one output for one report or a batch of reports: printer,
 * PDF, Word or Excel, plus PDF merging, password, small file size, opening the result and per-file
 * name prompts. The constructor restores the last choices from Settings and the CheckedChanged
 * handlers keep the option checkboxes in step with the selected radio button. NyomtatButton_Click
 * validates the choices, asks for a folder, file name or printer, saves the settings and closes
 * with DialogResult.OK. The caller then calls RiportNyomtatasElkeszit once per report; in
 * merged-PDF mode the rendered streams collect in Gyujto until OsszefuzesElkeszit writes them as
 * one file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Diagnostics;
using Ber.Properties;
using ClassExtensions;

namespace Ber
{
    public class NyomtatasBeallitasForm : OsForm
    {
        /// <summary>
        /// Batch mode flag, fixed by the constructor; it decides whether the merge and ask-per-file
        /// options apply and whether FileNev holds a folder or a file name.
        /// </summary>
        private bool CsomagNyomtatas;
        /// <summary>
        /// Copy count chosen in the printer dialog, 1 until that dialog returns OK;
        /// RiportNyomtatasElkeszit multiplies it by the per-report copy count.
        /// </summary>
        private short printDialogPeldanyszam;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelFH90;
        private GroupBoxControl groupBoxControl1;
        private System.Windows.Forms.RadioButton ExcelRadioButton;
        private System.Windows.Forms.RadioButton PDFRadioButton;
        private System.Windows.Forms.RadioButton WORDRadioButton;
        private System.Windows.Forms.RadioButton NyomtatoRadioButton;
        private System.Windows.Forms.Button NyomtatButton;
        private System.Windows.Forms.CheckBox PDFOsszefuzChBox;
        private System.Windows.Forms.CheckBox PDFPasswordChBox;
        private System.Windows.Forms.Button MegseButton;
        private System.Windows.Forms.CheckBox NyomtatoValasztoChBox;
        private GroupBoxControl groupBoxControl2;
        private System.Windows.Forms.Label CsomagLabel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TextBox JelszoUjraTextBox;
        private System.Windows.Forms.TextBox JelszoTextBox;
        private System.Windows.Forms.Label JelszoUjraLabel;
        private System.Windows.Forms.Label JelszoLabel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox KeszDokMegnyitChBox;
        private System.Windows.Forms.CheckBox RakerdezChBox;
        private System.Windows.Forms.CheckBox KisMeretuPDFChBox;

        /// <summary>
        /// Checked in the order Excel, Word, PDF; when none of those is checked the result is
        /// Nyomtatas.
        /// </summary>
        public KimenetTipus Tipus
        {
            get
            {
                if (ExcelRadioButton.Checked)
                {
                    return KimenetTipus.EXCEL;
                }
                else if (WORDRadioButton.Checked)
                {
                    return KimenetTipus.WORD;
                }
                else if (PDFRadioButton.Checked)
                {
                    return KimenetTipus.PDF;
                }
                else
                {
                    return KimenetTipus.Nyomtatas;
                }
            }
        }

        /// <summary>
        /// Merging only takes effect when Tipus is PDF, since RiportNyomtatasElkeszit reads it only
        /// inside the PDF branch.
        /// </summary>
        public bool Osszefuzes
        {
            get
            {
                return PDFOsszefuzChBox.Checked;
            }
        }

        /// <summary>
        /// Set only after both password boxes passed validation in NyomtatButton_Click; otherwise
        /// it stays null.
        /// </summary>
        public string Jelszo { get; private set; }

        /// <summary>
        /// After NyomtatButton_Click this is a folder for an unmerged batch and a full file path
        /// otherwise; it is also saved as the starting location for the next run.
        /// </summary>
        public string FileNev { get; set; }

        /// <summary>
        /// Rendered PDF streams waiting to be merged by OsszefuzesElkeszit, which empties the list
        /// afterwards.
        /// </summary>
        private List<Stream> Gyujto = new List<Stream>();
        public List<Stream> elkeszultNyomtatvanyok
        {
            get
            {
                return Gyujto;
            }
        }

        /// <summary>
        /// Kept for the life of the form so the printer and copy count picked in
        /// NyomtatButton_Click are still there when the reports are printed.
        /// </summary>
        private PrintDialog printDialog = new PrintDialog();

        /// <summary>
        /// The numeric values are stored in Settings.Default.UtolsoNyomtatasTipus, so changing them
        /// would misread the saved choice.
        /// </summary>
        public enum KimenetTipus
        {
            Nyomtatas = 1,
            PDF = 2,
            WORD = 3,
            EXCEL = 4
        };

        public NyomtatasBeallitasForm(bool vanExcelExport, bool csomagNyomtatas = false)
        {
            InitializeComponent();

            BillentyukezelesOsFormon = true;
            EscGomb = MegseButton;

            AltalanosEventekBeallitasa(this);

            this.CsomagNyomtatas = csomagNyomtatas;

            this.labelFH90.Text = "Nyomtatási beállítások";

            this.printDialogPeldanyszam = 1;

            //visszaállítások
            this.ExcelRadioButton.Visible = vanExcelExport;
            // In single mode the merge and ask-per-file boxes are unchecked and hidden before the
            // saved defaults below are applied.
            if (this.CsomagNyomtatas)
            {
                CsomagLabel.Text = "Az összes kiválasztott dokumentum nyomtatása.";
                this.RakerdezChBox.Visible = true;
            }
            else
            {
                this.PDFOsszefuzChBox.Checked = false;
                this.PDFOsszefuzChBox.Visible = false;

                this.RakerdezChBox.Checked = false;
                this.RakerdezChBox.Visible = false;
            }

            if (vanExcelExport)
            {
                this.ExcelRadioButton.Enabled = true;
            }

            #region Defaultok Beállítása
            // A saved Excel choice is only honoured when Excel export is offered; for example with
            // value 4 and vanExcelExport false every test fails and the printer option is
            // selected.
            if (Settings.Default.UtolsoNyomtatasTipus == (int)(KimenetTipus.EXCEL) && vanExcelExport)
            {
                this.ExcelRadioButton.Checked = true;
            }
            else if (Settings.Default.UtolsoNyomtatasTipus == (int)(KimenetTipus.WORD))
            {
                // Checking a file radio button here already fires its CheckedChanged handler,
                // which unchecks the printer button and shows the file-output checkboxes.
                this.WORDRadioButton.Checked = true;
            }
            else if (Settings.Default.UtolsoNyomtatasTipus == (int)(KimenetTipus.PDF))
            {
                this.PDFRadioButton.Checked = true;
            }
            else if (Settings.Default.UtolsoNyomtatasTipus == (int)(KimenetTipus.Nyomtatas))
            {
                // The designer already checks this button before wiring its handler, so this
                // assignment raises no event; the designer state already matches print mode.
                this.NyomtatoRadioButton.Checked = true;
            }
            else
            {
                this.NyomtatoRadioButton.Checked = true;
            }

            this.NyomtatoValasztoChBox.Checked = Settings.Default.NyomtatMegnyitDialog;

            // PDF sub-options are restored only when PDF is the restored output, and merging only
            // in batch mode.
            if (this.PDFRadioButton.Checked)
            {
                if (this.CsomagNyomtatas)
                {
                    this.PDFOsszefuzChBox.Checked = Settings.Default.NyomtatOsszefuz;
                }
                this.KisMeretuPDFChBox.Checked = Settings.Default.PDFMeretKicsi;
                this.PDFPasswordChBox.Checked = Settings.Default.NyomtatJelszo;
            }

            // The open-when-done and ask-per-file flags are only restored for file output; in
            // print mode they stay unchecked.
            if (!this.NyomtatoRadioButton.Checked)
            {
                this.KeszDokMegnyitChBox.Checked = Settings.Default.NyomtatMegnyit;
                this.RakerdezChBox.Checked = Settings.Default.NyomtatFilenevRakerdez;
            }
            #endregion

            // The PrintDialog is configured once here and reused by NyomtatButton_Click and the
            // RiportNyomtatasElkeszit overloads.
            this.printDialog.AllowPrintToFile = false;
            this.printDialog.UseEXDialog = true;
        }

        private void OKbutton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the PDF-only checkboxes while PDF is selected, with merging only in batch mode,
        /// then hands over to the shared radio logic so the printer button is cleared as well.
        /// </summary>
        private void PDFRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if(PDFRadioButton.Checked)
            {
                PDFOsszefuzChBox.Visible = CsomagNyomtatas;
                PDFPasswordChBox.Visible = true;
                KisMeretuPDFChBox.Visible = true;
            }
            else
            {
                PDFOsszefuzChBox.Visible = false;
                PDFPasswordChBox.Visible = false;
                KisMeretuPDFChBox.Visible = false;
            }
            RadioButton_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Reveals both password fields together and moves the focus into the first one so the user
        /// can type straight away.
        /// </summary>
        private void PDFPasswordChBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (PDFPasswordChBox.Checked)
            {
                JelszoTextBox.Visible = true;
                JelszoLabel.Visible = true;

                JelszoUjraTextBox.Visible = true;
                JelszoUjraLabel.Visible = true;
                
                ActiveControl = this.JelszoTextBox;
            }
            else
            {
                JelszoTextBox.Visible = false;
                JelszoLabel.Visible = false;

                JelszoUjraTextBox.Visible = false;
                JelszoUjraLabel.Visible = false;
            }
        }

        private void MegseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Nothing is saved and the dialog stays open when validation fails or any dialog is
        /// cancelled; only the full path ends in saved settings and DialogResult.OK.
        /// </summary>
        private void NyomtatButton_Click(object sender, EventArgs e)
        {
            if (Tipus != KimenetTipus.Nyomtatas)
            {
                //jelszó ellenőrzés
                if (PDFPasswordChBox.Checked)
                {
                    // An empty password is rejected before comparison, so an empty pair that
                    // matches still fails.
                    if (JelszoTextBox.Text == "")
                    {
                        MsgBox.Hiba("A jelszó nem lehet üres!", "Hiba!");
                        this.ActiveControl = this.JelszoTextBox;
                        return;
                    }

                    if (JelszoTextBox.Text != JelszoUjraTextBox.Text)
                    {
                        MsgBox.Hiba("A megismételt jelszó nem egyezik!", "Hiba!");
                        this.ActiveControl = this.JelszoTextBox;
                        return;
                    }
                    Jelszo = JelszoTextBox.Text;
                }

                //fájlnév beolvasása
                string folderUtvonal = Settings.Default.UtolsoNyomtatasFileUtvonal;
                if (!Directory.Exists(folderUtvonal))
                {
                    folderUtvonal = folderUtvonal.GetDirectoryNameEx();
                }

                // An unmerged batch needs a target folder: with ask-per-file off the user picks it
                // here, with it on the saved folder is reused because each file name is asked
                // later in RiportNyomtatasElkeszit.
                if (CsomagNyomtatas)
                {
                    if (!PDFRadioButton.Checked || !PDFOsszefuzChBox.Checked)
                    {
                        if (!RakerdezChBox.Checked)
                        {
                            if (Directory.Exists(folderUtvonal))
                            {
                                folderBrowserDialog.SelectedPath = folderUtvonal;
                            }

                            if (folderBrowserDialog.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }

                            FileNev = folderBrowserDialog.SelectedPath;
                        }
                        else 
                        {
                            FileNev = folderUtvonal;
                        }   
                    }
                   
                }

                // A single document or a merged batch produces one file, so a save dialog asks for
                // its full name, starting from the current FileNev.
                if (CsomagNyomtatas == false ||
                    (PDFRadioButton.Checked && PDFOsszefuzChBox.Checked))
                {
                    saveFileDialog.FileName = FileNev;
                    if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                    FileNev = saveFileDialog.FileName;
                }

                //mentés beállítások mentése
                Settings.Default.UtolsoNyomtatasFileUtvonal = FileNev;
                Settings.Default.NyomtatMegnyit = KeszDokMegnyitChBox.Checked;
                Settings.Default.NyomtatFilenevRakerdez = RakerdezChBox.Checked;
            }
            else if (NyomtatoValasztoChBox.Checked)
            {
                //nyomtató választás
                this.printDialog.Document = new PrintDocument();
                if (this.printDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                printDialogPeldanyszam = printDialog.PrinterSettings.Copies;
            }

            //beállítások mentése
            Settings.Default.NyomtatMegnyitDialog = this.NyomtatoValasztoChBox.Checked;
            Settings.Default.UtolsoNyomtatasTipus = (int)Tipus;

            // The merge flag is only saved in batch mode, because in single mode the checkbox is
            // forced off and would overwrite the stored preference.
            if (Tipus == KimenetTipus.PDF)
            {
                if (CsomagNyomtatas)
                {
                    Settings.Default.NyomtatOsszefuz = PDFOsszefuzChBox.Checked;
                }
                Settings.Default.NyomtatJelszo = PDFPasswordChBox.Checked;
            }

            //ablakozás vége
            Settings.Default.Save();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Must be called after the last RiportNyomtatasElkeszit call of a merged batch; with an
        /// empty collector it does nothing.
        /// </summary>
        public void OsszefuzesElkeszit()
        {
            if (Gyujto.Count > 0)
            {
                // The extension check ignores case, so "a.PDF" is kept as is while "ber" becomes
                // "ber.pdf".
                if (Path.GetExtension(FileNev).ToLower() != ".pdf")
                {
                    FileNev += ".pdf";
                }
                PDFManager.Osszefuz(Gyujto, FileNev, this.Jelszo);
                // Clearing the collector means a second call without new reports writes nothing
                // again.
                Gyujto.Clear();
                if (KeszDokMegnyitChBox.Checked)
                {
                    Process.Start(FileNev);
                }
            }
        }

        /// <summary>
        /// Produces one report in the output chosen in this dialog; call it only after the dialog
        /// closed with OK, because it relies on FileNev, Jelszo and the printer settings set there.
        /// </summary>
        public void RiportNyomtatasElkeszit(ref RiportNyomtatas riport, string NemCsomagFileNev, short peldanySzam = 1)
        {
            try
            {
                if (Tipus == KimenetTipus.Nyomtatas)
                {
                    // The total copies are the product of both counts, for example 2 per report
                    // and 3 from the dialog gives 6; the int product is cast to short.
                    this.printDialog.PrinterSettings.Copies = (short)(peldanySzam * printDialogPeldanyszam);
                    riport.reportPrintDocument.DocumentName = "ElviTo Ber dokumentum";
                    // The dialog's printer settings are passed only when the printer dialog was
                    // used; otherwise null is passed.
                    riport.Print(peldanySzam, KimenetTipus.Nyomtatas, "", false, this.NyomtatoValasztoChBox.Checked ? printDialog.PrinterSettings : null, 0, 0, "", null);
                }
                else
                {
                    // In an unmerged batch FileNev is a folder and the report name goes inside it;
                    // otherwise the name is placed next to FileNev, for example "C:\out" and
                    // "lista" gives "C:\out\lista" before the extension is added.
                    if (Directory.Exists(FileNev) == false)
                    {
                        NemCsomagFileNev = Path.Combine(FileNev.GetDirectoryNameEx(), NemCsomagFileNev);
                    }
                    else
                    {
                        NemCsomagFileNev = Path.Combine(FileNev, NemCsomagFileNev);
                    }

                    if (Tipus == KimenetTipus.PDF)
                    {
                        if (Osszefuzes)
                        {
                            // The report is rendered once and the same stream object is added
                            // peldanySzam times, so the merged file gets that many copies of it.
                            Stream mem = riport.Print(1, KimenetTipus.PDF, "", true, null, 0, 0, "", KisMeretuPDFChBox.Checked);
                            if (mem != null)
                            {
                                for (int i = 0; i < peldanySzam; i++)
                                {
                                    Gyujto.Add(mem);
                                }
                            }
                        }
                        else
                        {
                            saveFileDialog.DefaultExt = "pdf";
                            saveFileDialog.FileName = NemCsomagFileNev + ".pdf";
                            // The save dialog is only shown in a batch with ask-per-file on;
                            // otherwise the prefilled name built above is used without asking, and
                            // a Cancel skips just this report.
                            if (RakerdezChBox.Checked && CsomagNyomtatas && saveFileDialog.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }

                            // With a password the report is rendered to a stream and passed as a
                            // one-item list to PDFManager.Osszefuz with Jelszo; without it Print
                            // writes the file directly.
                            if (PDFPasswordChBox.Checked)
                            {
                                PDFManager.Osszefuz(new List<Stream>() { riport.Print(1, KimenetTipus.PDF, "", true, null, 0, 0, "", KisMeretuPDFChBox.Checked) }, saveFileDialog.FileName, this.Jelszo);
                            }
                            else
                            {
                                // Outside merging only one file is written, whatever peldanySzam
                                // is.
                                riport.Print(1, KimenetTipus.PDF, saveFileDialog.FileName, false, null, 0, 0, "", KisMeretuPDFChBox.Checked);
                            }

                            if (KeszDokMegnyitChBox.Checked)
                            {
                                Process.Start(saveFileDialog.FileName);
                            }
                        }
                    }
                    else if (Tipus == KimenetTipus.WORD)
                    {
                        saveFileDialog.DefaultExt = "doc";
                        saveFileDialog.FileName = NemCsomagFileNev + ".doc";
                        if (RakerdezChBox.Checked && CsomagNyomtatas && saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }

                        riport.Print(1, KimenetTipus.WORD, saveFileDialog.FileName);
                        if (KeszDokMegnyitChBox.Checked)
                        {
                            Process.Start(saveFileDialog.FileName);
                        }
                    }
                    else if (Tipus == KimenetTipus.EXCEL)
                    {
                        saveFileDialog.DefaultExt = "xls";
                        saveFileDialog.FileName = NemCsomagFileNev + ".xls";
                        if (RakerdezChBox.Checked && CsomagNyomtatas && saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }

                        riport.Print(1, KimenetTipus.EXCEL, saveFileDialog.FileName);
                        if (KeszDokMegnyitChBox.Checked)
                        {
                            Process.Start(saveFileDialog.FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported to the user and not rethrown, so a batch caller goes on
                // with its next report.
                MsgBox.Hiba("Hiba a nyomtatandó állomány összeállítása közben!", ex);
            }
            finally
            {
                // The report is disposed even after an error or a cancelled save, and any
                // exception from disposing is ignored.
                try
                {
                    riport.Dispose();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same flow as the RiportNyomtatasElkeszit overload above for an RTFViewer, handling
        /// print, PDF and Word; it has no small-PDF flag and leaves disposing of the viewer to the
        /// caller.
        /// </summary>
        public void RiportNyomtatasElkeszit(ref CustomControls.RTFViewer riport, string NemCsomagFileNev, short peldanySzam = 1)
        {
            try
            {
                if (Tipus == KimenetTipus.Nyomtatas)
                {
                    this.printDialog.PrinterSettings.Copies = (short)(peldanySzam * printDialogPeldanyszam);
                    // As above, the copy count is the product of the per-report and dialog counts,
                    // and printer settings are passed only when the printer dialog was used.
                    riport.Print(peldanySzam, KimenetTipus.Nyomtatas, "", false, this.NyomtatoValasztoChBox.Checked ? printDialog.PrinterSettings : null);
                }
                else
                {
                    if (Directory.Exists(FileNev) == false)
                    {
                        NemCsomagFileNev = Path.Combine(FileNev.GetDirectoryNameEx(), NemCsomagFileNev);
                    }
                    else
                    {
                        NemCsomagFileNev = Path.Combine(FileNev, NemCsomagFileNev);
                    }

                    if (Tipus == KimenetTipus.PDF)
                    {
                        if (Osszefuzes)
                        {
                            // As in the other overload, one rendered stream is added peldanySzam
                            // times for merging.
                            Stream mem = riport.Print(1, KimenetTipus.PDF, "", true, null);
                            if (mem != null)
                            {
                                for (int i = 0; i < peldanySzam; i++)
                                {
                                    Gyujto.Add(mem);
                                }
                            }
                        }
                        else
                        {
                            saveFileDialog.DefaultExt = "pdf";
                            saveFileDialog.FileName = NemCsomagFileNev + ".pdf";
                            // The per-file save dialog appears only in a batch with ask-per-file
                            // on; a Cancel skips just this report.
                            if (RakerdezChBox.Checked && CsomagNyomtatas && saveFileDialog.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }

                            if (PDFPasswordChBox.Checked)
                            {
                                PDFManager.Osszefuz(new List<Stream>() { riport.Print(1, KimenetTipus.PDF, "", true, null) }, saveFileDialog.FileName, this.Jelszo);
                            }
                            else
                            {
                                riport.Print(1, KimenetTipus.PDF, saveFileDialog.FileName, false, null);
                            }

                            if (KeszDokMegnyitChBox.Checked)
                            {
                                Process.Start(saveFileDialog.FileName);
                            }
                        }
                    }
                    else if (Tipus == KimenetTipus.WORD)
                    {
                        saveFileDialog.DefaultExt = "doc";
                        saveFileDialog.FileName = NemCsomagFileNev + ".doc";
                        if (RakerdezChBox.Checked && CsomagNyomtatas && saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }

                        riport.Print(1, KimenetTipus.WORD, saveFileDialog.FileName);
                        if (KeszDokMegnyitChBox.Checked)
                        {
                            Process.Start(saveFileDialog.FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.Hiba("Hiba a nyomtatandó állomány összeállítása közben!", ex);
            }
        }

        /// <summary>
        /// The printer radio button sits in a different group box from the file radio buttons, so
        /// WinForms does not make them exclusive; this handler unchecks the other side by hand.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.RadioButton rb = sender as RadioButton;
            if (rb == NyomtatoRadioButton && rb.Checked)
            {
                NyomtatoValasztoChBox.Visible = true;

                // Unchecking the PDF button here also fires PDFRadioButton_CheckedChanged, which
                // hides the PDF-only checkboxes.
                PDFRadioButton.Checked = false;
                ExcelRadioButton.Checked = false;
                WORDRadioButton.Checked  = false;

                this.KeszDokMegnyitChBox.Visible = false;
                this.KeszDokMegnyitChBox.Checked = false;

                this.PDFOsszefuzChBox.Visible = false;
                this.PDFOsszefuzChBox.Checked = false;

                this.KisMeretuPDFChBox.Visible = false;

                this.PDFPasswordChBox.Visible = false;
                // Unchecking the password box fires its handler, which hides the password fields
                // as well.
                this.PDFPasswordChBox.Checked = false;

                this.RakerdezChBox.Checked = false;
                this.RakerdezChBox.Visible = false;
            }
            else if(rb != NyomtatoRadioButton && rb.Checked)
            {
                // Excel, Word and PDF share one group box, so switching among them is exclusive
                // already; only the printer button has to be cleared here.
                this.NyomtatoRadioButton.Checked = false;
                this.NyomtatoValasztoChBox.Visible = false;

                this.KeszDokMegnyitChBox.Visible = true;                
                this.RakerdezChBox.Visible = true;
            }
        }

        /// <summary>
        /// Single-letter shortcuts matching the letters shown in the control captions; any other
        /// key is left unhandled.
        /// </summary>
        private void NyomtatasBeallitasForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled) return;

            // While a text box has focus the keys are left alone so letters can be typed into the
            // password fields.
            if (EzTextBoxJellegu(this.ActiveControl)) return;

            e.Handled = true;

            if (e.KeyCode == Keys.T) this.NyomtatoRadioButton.Checked = true;
            else if (e.KeyCode == Keys.V) this.NyomtatoValasztoChBox.Checked = !this.NyomtatoValasztoChBox.Checked;
            else if (e.KeyCode == Keys.E) this.ExcelRadioButton.Checked = true;
            else if (e.KeyCode == Keys.W) this.WORDRadioButton.Checked = true;
            else if (e.KeyCode == Keys.P) this.PDFRadioButton.Checked = true;
            else if (e.KeyCode == Keys.O) this.PDFOsszefuzChBox.Checked = !this.PDFOsszefuzChBox.Checked;
            else if (e.KeyCode == Keys.I) this.KisMeretuPDFChBox.Checked = !this.KisMeretuPDFChBox.Checked;
            else if (e.KeyCode == Keys.J) this.PDFPasswordChBox.Checked = !this.PDFPasswordChBox.Checked;
            else if (e.KeyCode == Keys.K) this.KeszDokMegnyitChBox.Checked = !this.KeszDokMegnyitChBox.Checked;
            else if (e.KeyCode == Keys.R) this.RakerdezChBox.Checked = !this.RakerdezChBox.Checked;
            else if (e.KeyCode == Keys.N) this.NyomtatButton.PerformClick();
            else e.Handled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container before the base form disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFH90 = new System.Windows.Forms.Label();
            this.groupBoxControl1 = new Ber.GroupBoxControl();
            this.NyomtatoRadioButton = new System.Windows.Forms.RadioButton();
            this.NyomtatoValasztoChBox = new System.Windows.Forms.CheckBox();
            this.ExcelRadioButton = new System.Windows.Forms.RadioButton();
            this.PDFRadioButton = new System.Windows.Forms.RadioButton();
            this.WORDRadioButton = new System.Windows.Forms.RadioButton();
            this.NyomtatButton = new System.Windows.Forms.Button();
            this.PDFOsszefuzChBox = new System.Windows.Forms.CheckBox();
            this.PDFPasswordChBox = new System.Windows.Forms.CheckBox();
            this.MegseButton = new System.Windows.Forms.Button();
            this.groupBoxControl2 = new Ber.GroupBoxControl();
            this.RakerdezChBox = new System.Windows.Forms.CheckBox();
            this.KeszDokMegnyitChBox = new System.Windows.Forms.CheckBox();
            this.JelszoUjraTextBox = new System.Windows.Forms.TextBox();
            this.JelszoTextBox = new System.Windows.Forms.TextBox();
            this.JelszoUjraLabel = new System.Windows.Forms.Label();
            this.JelszoLabel = new System.Windows.Forms.Label();
            this.CsomagLabel = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.KisMeretuPDFChBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.groupBoxControl1.SuspendLayout();
            this.groupBoxControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFH90
            // 
            this.labelFH90.BackColor = System.Drawing.Color.Transparent;
            this.labelFH90.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFH90.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFH90.Location = new System.Drawing.Point(0, 0);
            this.labelFH90.Name = "labelFH90";
            this.labelFH90.Size = new System.Drawing.Size(509, 35);
            this.labelFH90.TabIndex = 9;
            this.labelFH90.Text = "Riport beállítások";
            this.labelFH90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxControl1
            // 
            this.groupBoxControl1.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.Controls.Add(this.NyomtatoRadioButton);
            this.groupBoxControl1.Controls.Add(this.NyomtatoValasztoChBox);
            this.groupBoxControl1.GradientEndColor = System.Drawing.SystemColors.Control;
            this.groupBoxControl1.GradientStartColor = System.Drawing.Color.White;
            this.groupBoxControl1.HeaderBoxFill = false;
            this.groupBoxControl1.HeaderColor = System.Drawing.Color.LightCoral;
            this.groupBoxControl1.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxControl1.HeaderMargin = new System.Drawing.Size(0, 0);
            this.groupBoxControl1.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
            this.groupBoxControl1.HeaderText = "Nyomtatás";
            this.groupBoxControl1.Image = null;
            this.groupBoxControl1.ImageLocation = new System.Drawing.Point(4, 4);
            this.groupBoxControl1.IsInfoBox = false;
            this.groupBoxControl1.Location = new System.Drawing.Point(12, 58);
            this.groupBoxControl1.MinimumSize = new System.Drawing.Size(94, 2);
            this.groupBoxControl1.ModernStyle = true;
            this.groupBoxControl1.Name = "groupBoxControl1";
            this.groupBoxControl1.Size = new System.Drawing.Size(486, 88);
            this.groupBoxControl1.TabIndex = 1;
            // 
            // NyomtatoRadioButton
            // 
            this.NyomtatoRadioButton.AutoSize = true;
            this.NyomtatoRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.NyomtatoRadioButton.Checked = true;
            this.NyomtatoRadioButton.Location = new System.Drawing.Point(13, 28);
            this.NyomtatoRadioButton.Name = "NyomtatoRadioButton";
            this.NyomtatoRadioButton.Size = new System.Drawing.Size(122, 20);
            this.NyomtatoRadioButton.TabIndex = 0;
            this.NyomtatoRadioButton.TabStop = true;
            this.NyomtatoRadioButton.Text = "Nyomtatás (T)";
            this.NyomtatoRadioButton.UseVisualStyleBackColor = false;
            this.NyomtatoRadioButton.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // NyomtatoValasztoChBox
            // 
            this.NyomtatoValasztoChBox.AutoSize = true;
            this.NyomtatoValasztoChBox.BackColor = System.Drawing.Color.Transparent;
            this.NyomtatoValasztoChBox.Location = new System.Drawing.Point(16, 54);
            this.NyomtatoValasztoChBox.Name = "NyomtatoValasztoChBox";
            this.NyomtatoValasztoChBox.Size = new System.Drawing.Size(421, 20);
            this.NyomtatoValasztoChBox.TabIndex = 1;
            this.NyomtatoValasztoChBox.Text = "Nyomtató választó ablak megjelenítése nyomtatás előtt (V)";
            this.NyomtatoValasztoChBox.UseVisualStyleBackColor = false;
            // 
            // ExcelRadioButton
            // 
            this.ExcelRadioButton.AutoSize = true;
            this.ExcelRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.ExcelRadioButton.Enabled = false;
            this.ExcelRadioButton.Location = new System.Drawing.Point(5, 19);
            this.ExcelRadioButton.Name = "ExcelRadioButton";
            this.ExcelRadioButton.Size = new System.Drawing.Size(228, 20);
            this.ExcelRadioButton.TabIndex = 0;
            this.ExcelRadioButton.TabStop = true;
            this.ExcelRadioButton.Text = "Mentés Excel formátumban (E)";
            this.ExcelRadioButton.UseVisualStyleBackColor = false;
            this.ExcelRadioButton.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // PDFRadioButton
            // 
            this.PDFRadioButton.AutoSize = true;
            this.PDFRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.PDFRadioButton.Location = new System.Drawing.Point(5, 63);
            this.PDFRadioButton.Name = "PDFRadioButton";
            this.PDFRadioButton.Size = new System.Drawing.Size(219, 20);
            this.PDFRadioButton.TabIndex = 2;
            this.PDFRadioButton.TabStop = true;
            this.PDFRadioButton.Text = "Mentés PDF formátumban (P)";
            this.PDFRadioButton.UseVisualStyleBackColor = false;
            this.PDFRadioButton.CheckedChanged += PDFRadioButton_CheckedChanged;
            // 
            // WORDRadioButton
            // 
            this.WORDRadioButton.AutoSize = true;
            this.WORDRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.WORDRadioButton.Location = new System.Drawing.Point(5, 41);
            this.WORDRadioButton.Name = "WORDRadioButton";
            this.WORDRadioButton.Size = new System.Drawing.Size(232, 20);
            this.WORDRadioButton.TabIndex = 1;
            this.WORDRadioButton.TabStop = true;
            this.WORDRadioButton.Text = "Mentés Word formátumban (W)";
            this.WORDRadioButton.UseVisualStyleBackColor = false;
            this.WORDRadioButton.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // NyomtatButton
            // 
            this.NyomtatButton.BackColor = System.Drawing.Color.Transparent;
            this.NyomtatButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.NyomtatButton.Location = new System.Drawing.Point(314, 406);
            this.NyomtatButton.Name = "NyomtatButton";
            this.NyomtatButton.Size = new System.Drawing.Size(184, 25);
            this.NyomtatButton.TabIndex = 0;
            this.NyomtatButton.Text = "Nyomtatás/Mentés (N)";
            this.NyomtatButton.UseVisualStyleBackColor = false;
            this.NyomtatButton.Click += NyomtatButton_Click;
            // 
            // PDFOsszefuzChBox
            // 
            this.PDFOsszefuzChBox.AutoSize = true;
            this.PDFOsszefuzChBox.BackColor = System.Drawing.Color.Transparent;
            this.PDFOsszefuzChBox.Location = new System.Drawing.Point(46, 85);
            this.PDFOsszefuzChBox.Name = "PDFOsszefuzChBox";
            this.PDFOsszefuzChBox.Size = new System.Drawing.Size(290, 20);
            this.PDFOsszefuzChBox.TabIndex = 3;
            this.PDFOsszefuzChBox.Text = "Összefűzés egy PDF dokumentumba (O)";
            this.PDFOsszefuzChBox.UseVisualStyleBackColor = false;
            this.PDFOsszefuzChBox.Visible = false;
            // 
            // PDFPasswordChBox
            // 
            this.PDFPasswordChBox.AutoSize = true;
            this.PDFPasswordChBox.BackColor = System.Drawing.Color.Transparent;
            this.PDFPasswordChBox.Location = new System.Drawing.Point(46, 129);
            this.PDFPasswordChBox.Name = "PDFPasswordChBox";
            this.PDFPasswordChBox.Size = new System.Drawing.Size(394, 20);
            this.PDFPasswordChBox.TabIndex = 5;
            this.PDFPasswordChBox.Text = "A PDF dokumentum jelszavas védelme és titkosítása (J)";
            this.PDFPasswordChBox.UseVisualStyleBackColor = false;
            this.PDFPasswordChBox.Visible = false;
            this.PDFPasswordChBox.CheckedChanged += PDFPasswordChBox_CheckedChanged;
            // 
            // MegseButton
            // 
            this.MegseButton.BackColor = System.Drawing.Color.Transparent;
            this.MegseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MegseButton.Location = new System.Drawing.Point(12, 406);
            this.MegseButton.Name = "MegseButton";
            this.MegseButton.Size = new System.Drawing.Size(115, 25);
            this.MegseButton.TabIndex = 3;
            this.MegseButton.TabStop = false;
            this.MegseButton.Text = "Mégsem (Esc)";
            this.MegseButton.UseVisualStyleBackColor = false;
            this.MegseButton.Click += MegseButton_Click;
            // 
            // groupBoxControl2
            // 
            this.groupBoxControl2.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxControl2.Controls.Add(this.KisMeretuPDFChBox);
            this.groupBoxControl2.Controls.Add(this.RakerdezChBox);
            this.groupBoxControl2.Controls.Add(this.KeszDokMegnyitChBox);
            this.groupBoxControl2.Controls.Add(this.JelszoUjraTextBox);
            this.groupBoxControl2.Controls.Add(this.JelszoTextBox);
            this.groupBoxControl2.Controls.Add(this.JelszoUjraLabel);
            this.groupBoxControl2.Controls.Add(this.JelszoLabel);
            this.groupBoxControl2.Controls.Add(this.ExcelRadioButton);
            this.groupBoxControl2.Controls.Add(this.WORDRadioButton);
            this.groupBoxControl2.Controls.Add(this.PDFRadioButton);
            this.groupBoxControl2.Controls.Add(this.PDFOsszefuzChBox);
            this.groupBoxControl2.Controls.Add(this.PDFPasswordChBox);
            this.groupBoxControl2.GradientEndColor = System.Drawing.SystemColors.Control;
            this.groupBoxControl2.GradientStartColor = System.Drawing.Color.White;
            this.groupBoxControl2.HeaderBoxFill = false;
            this.groupBoxControl2.HeaderColor = System.Drawing.Color.LightCoral;
            this.groupBoxControl2.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxControl2.HeaderMargin = new System.Drawing.Size(0, 0);
            this.groupBoxControl2.HeaderPosition = Ber.GroupBoxControl.HeaderPositioning.Left;
            this.groupBoxControl2.HeaderText = "Mentés";
            this.groupBoxControl2.Image = null;
            this.groupBoxControl2.ImageLocation = new System.Drawing.Point(4, 4);
            this.groupBoxControl2.IsInfoBox = false;
            this.groupBoxControl2.Location = new System.Drawing.Point(12, 152);
            this.groupBoxControl2.MinimumSize = new System.Drawing.Size(69, 2);
            this.groupBoxControl2.ModernStyle = true;
            this.groupBoxControl2.Name = "groupBoxControl2";
            this.groupBoxControl2.Size = new System.Drawing.Size(486, 248);
            this.groupBoxControl2.TabIndex = 2;
            // 
            // RakerdezChBox
            // 
            this.RakerdezChBox.AutoSize = true;
            this.RakerdezChBox.BackColor = System.Drawing.Color.Transparent;
            this.RakerdezChBox.Location = new System.Drawing.Point(7, 223);
            this.RakerdezChBox.Name = "RakerdezChBox";
            this.RakerdezChBox.Size = new System.Drawing.Size(417, 20);
            this.RakerdezChBox.TabIndex = 20;
            this.RakerdezChBox.Text = "Több dokumentum esetén rákérdez az állománynevekre (R)";
            this.RakerdezChBox.UseVisualStyleBackColor = false;
            this.RakerdezChBox.Visible = false;
            // 
            // KeszDokMegnyitChBox
            // 
            this.KeszDokMegnyitChBox.AutoSize = true;
            this.KeszDokMegnyitChBox.BackColor = System.Drawing.Color.Transparent;
            this.KeszDokMegnyitChBox.Location = new System.Drawing.Point(8, 201);
            this.KeszDokMegnyitChBox.Name = "KeszDokMegnyitChBox";
            this.KeszDokMegnyitChBox.Size = new System.Drawing.Size(249, 20);
            this.KeszDokMegnyitChBox.TabIndex = 19;
            this.KeszDokMegnyitChBox.Text = "Kész dokumentum megnyitása (K)";
            this.KeszDokMegnyitChBox.UseVisualStyleBackColor = false;
            this.KeszDokMegnyitChBox.Visible = false;
            // 
            // JelszoUjraTextBox
            // 
            this.JelszoUjraTextBox.Location = new System.Drawing.Point(146, 176);
            this.JelszoUjraTextBox.MaxLength = 20;
            this.JelszoUjraTextBox.Name = "JelszoUjraTextBox";
            this.JelszoUjraTextBox.PasswordChar = '*';
            this.JelszoUjraTextBox.Size = new System.Drawing.Size(164, 23);
            this.JelszoUjraTextBox.TabIndex = 7;
            this.JelszoUjraTextBox.Visible = false;
            // 
            // JelszoTextBox
            // 
            this.JelszoTextBox.Location = new System.Drawing.Point(146, 151);
            this.JelszoTextBox.MaxLength = 20;
            this.JelszoTextBox.Name = "JelszoTextBox";
            this.JelszoTextBox.PasswordChar = '*';
            this.JelszoTextBox.Size = new System.Drawing.Size(164, 23);
            this.JelszoTextBox.TabIndex = 6;
            this.JelszoTextBox.Visible = false;
            // 
            // JelszoUjraLabel
            // 
            this.JelszoUjraLabel.AutoSize = true;
            this.JelszoUjraLabel.BackColor = System.Drawing.Color.Transparent;
            this.JelszoUjraLabel.Location = new System.Drawing.Point(58, 179);
            this.JelszoUjraLabel.Name = "JelszoUjraLabel";
            this.JelszoUjraLabel.Size = new System.Drawing.Size(82, 16);
            this.JelszoUjraLabel.TabIndex = 18;
            this.JelszoUjraLabel.Text = "Jelszó újra:";
            this.JelszoUjraLabel.Visible = false;
            // 
            // JelszoLabel
            // 
            this.JelszoLabel.AutoSize = true;
            this.JelszoLabel.BackColor = System.Drawing.Color.Transparent;
            this.JelszoLabel.Location = new System.Drawing.Point(88, 154);
            this.JelszoLabel.Name = "JelszoLabel";
            this.JelszoLabel.Size = new System.Drawing.Size(52, 16);
            this.JelszoLabel.TabIndex = 17;
            this.JelszoLabel.Text = "Jelszó:";
            this.JelszoLabel.Visible = false;
            // 
            // CsomagLabel
            // 
            this.CsomagLabel.AutoSize = true;
            this.CsomagLabel.BackColor = System.Drawing.Color.Transparent;
            this.CsomagLabel.Location = new System.Drawing.Point(16, 36);
            this.CsomagLabel.Name = "CsomagLabel";
            this.CsomagLabel.Size = new System.Drawing.Size(236, 16);
            this.CsomagLabel.TabIndex = 0;
            this.CsomagLabel.Text = "Az aktív dokumentum nyomtatása.";
            // 
            // KisMeretuPDFChBox
            // 
            this.KisMeretuPDFChBox.AutoSize = true;
            this.KisMeretuPDFChBox.BackColor = System.Drawing.Color.Transparent;
            this.KisMeretuPDFChBox.Location = new System.Drawing.Point(46, 107);
            this.KisMeretuPDFChBox.Name = "KisMeretuPDFChBox";
            this.KisMeretuPDFChBox.Size = new System.Drawing.Size(309, 20);
            this.KisMeretuPDFChBox.TabIndex = 4;
            this.KisMeretuPDFChBox.Text = "Kis méretű PDF-fájl (betűkészlet nélkül) (I)";
            this.KisMeretuPDFChBox.UseVisualStyleBackColor = false;
            this.KisMeretuPDFChBox.Visible = false;
            // 
            // NyomtatasBeallitasForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderColor = System.Drawing.Color.Black;
            this.BorderWidth = 4;
            this.ClientSize = new System.Drawing.Size(509, 444);
            this.Controls.Add(this.CsomagLabel);
            this.Controls.Add(this.groupBoxControl2);
            this.Controls.Add(this.MegseButton);
            this.Controls.Add(this.NyomtatButton);
            this.Controls.Add(this.groupBoxControl1);
            this.Controls.Add(this.labelFH90);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "NyomtatasBeallitasForm";
            this.Text = "Szerkesztés";
            this.KeyDown += NyomtatasBeallitasForm_KeyDown;
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.groupBoxControl1.ResumeLayout(false);
            this.groupBoxControl1.PerformLayout();
            this.groupBoxControl2.ResumeLayout(false);
            this.groupBoxControl2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}

/*
 * A user control that keeps a folder for import output and drives the external ÁNYK program
 * through its abevjava_start.bat script to open, import or silently check the form file named by
 * FileNev. It can also list errors and warnings in a grid. The three ÁNYK buttons appear only when
 * Globalis.ANYKHelye is non-empty, and they stay disabled until FileNev gets a non-empty value.
 * The check action shows its result file in the rich text box, while HibaLista switches back to
 * the grid; the two sit in the same area, and each call shows one and hides the other.
 */
using System;
using Ber.Properties;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ber.CustomControls
{
    public partial class ANYKControl : UserControl
    {
        /// <summary>
        /// The ÁNYK buttons are shown but disabled here, so they only become usable through the
        /// FileNev setter. The save folder comes from the saved setting, or from
        /// Segedeszkoz.ANYKPath(false) when that setting is empty.
        /// </summary>
        public ANYKControl()
        {
            InitializeComponent();

            if (Globalis.ANYKHelye != "")
            {
                ANYMegnyitButton.Visible = true;
                ANYMegnyitButton.Enabled = false;
                ANYEllenorizButton.Visible = true;
                ANYEllenorizButton.Enabled = false;
                ANYImportButton.Visible = true;
                ANYImportButton.Enabled = false;

                ANYKHelyLabel.Visible = false;
            }
            else
            {
                ANYKHelyLabel.Visible = true;
            }

            if (Settings.Default.ImportSavePath != "")
                dirPathTextBox.Text = Settings.Default.ImportSavePath;
            else
                dirPathTextBox.Text = Segedeszkoz.ANYKPath(false);
        }

        string _FilNev;
        public string FileNev
        {
            get    { return _FilNev;   }
            // A null or empty value disables all three ÁNYK buttons, and any other value enables
            // them.
            set
            {
                _FilNev = value;
                if (_FilNev != null && _FilNev != "")
                {
                    ANYMegnyitButton.Enabled = true;
                    ANYEllenorizButton.Enabled = true;
                    ANYImportButton.Enabled = true;
                }
                else
                {
                    ANYMegnyitButton.Enabled = false;
                    ANYEllenorizButton.Enabled = false;
                    ANYImportButton.Enabled = false;
                }
            }
        }
        private void tallozButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = dirPathTextBox.Text;
            if (DialogResult.OK == folderBrowserDialog.ShowDialog())
            {
                dirPathTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Leaving the box empty refills it with the default folder, so an empty path does not stay
        /// in the box after focus leaves it.
        /// </summary>
        private void dirPathTextBox_Leave(object sender, EventArgs e)
        {
            if (dirPathTextBox.Text == "") dirPathTextBox.Text = Segedeszkoz.ANYKPath(false);
        }

        /// <summary>
        /// Each call saves the current folder text into the settings before returning it, so the
        /// next control starts with this folder.
        /// </summary>
        public string ImportMappa()
        {
            Settings.Default.ImportSavePath = dirPathTextBox.Text;
            Settings.Default.Save();
            return dirPathTextBox.Text;
        }

        private void ANYMegnyitButton_Click(object sender, EventArgs e)
        {
            try
            {
                Process process = new Process();
                // ANYKHelye is joined to the script name without a separator, so it must end with
                // one. The whole command is wrapped in quotes, and the file path is made absolute
                // against this process's current directory, because the child process starts in
                // the ÁNYK folder.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(Globalis.ANYKHelye + "abevjava_start.bat", "\"cmd:open.xml \"" + Path.GetFullPath(FileNev) + "\"\"");
                processStartInfo.WorkingDirectory = Globalis.ANYKHelye;
                process.StartInfo = processStartInfo;
                process.Start();
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Format("Hiba!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
            }
        }

        private void ANYImportButton_Click(object sender, EventArgs e)
        {
            try
            {
                Process process = new Process();
                ProcessStartInfo processStartInfo = new ProcessStartInfo(Globalis.ANYKHelye + "abevjava_start.bat", "\"cmd:file.import " + FileNev + "\"");
                processStartInfo.WorkingDirectory = Globalis.ANYKHelye;
                process.StartInfo = processStartInfo;
                process.Start();
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Format("Hiba!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
            }
        }

        private void ANYEllenorizButton_Click(object sender, EventArgs e)
        {
            try
            {
                Process process = new Process();
                // The silent check writes its findings to hiba.txt inside the chosen folder, using
                // the form "cmd:check.xml.silent file;folder\hiba.txt".
                ProcessStartInfo processStartInfo = new ProcessStartInfo(Globalis.ANYKHelye + "abevjava_start.bat", "\"cmd:check.xml.silent " + FileNev + ";" + dirPathTextBox.Text + "\\hiba.txt\"");
                processStartInfo.WorkingDirectory = Globalis.ANYKHelye;
                process.StartInfo = processStartInfo;
                process.Start();
                // Waits at most 60000 ms (60 s) and then reads the file whether or not ÁNYK has
                // finished. A missing file makes ReadAllText throw, and the catch block below
                // shows that error.
                process.WaitForExit(60000);

                richTextBox.Visible = true;
                GridView.Visible = false;
                richTextBox.Text = System.IO.File.ReadAllText(dirPathTextBox.Text + "\\hiba.txt", Encoding.Default);
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Format("Hiba!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
            }

        }

        /// <summary>
        /// With torolListat true, the grid is cleared before anything else, so a null list still
        /// leaves an empty grid. Errors are added first, then warnings, each tagged in the Típus
        /// column; for example, 2 errors and 1 warning give 3 rows in that order.
        /// </summary>
        public void HibaLista(List<string> HibaLista, List<string> FigyelmeztetsLista, bool torolListat = true)
        {
            richTextBox.Visible = false;
            GridView.Visible = true;

            if (torolListat) { GridView.Rows.Clear(); }
            if (HibaLista == null || FigyelmeztetsLista == null) return;
            foreach (string Hiba in HibaLista)
            {
                GridView.Rows.Add(new object[] { "hiba", Hiba });
            }
            foreach (string Figyelmeztets in FigyelmeztetsLista)
            {
                GridView.Rows.Add(new object[] { "figyelmeztetés", Figyelmeztets });
            }
        }

    }
}

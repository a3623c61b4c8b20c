/*
 * Shows a report, or a frame report with an inner report, in its own resizable window. The window
 * title is the inner report's file name, or else the main report's. The viewer loads the report
 * when the form loads, and BezarEvent fires after every close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ber.CustomControls;

namespace Ber
{
    /// <summary>
    /// Riport megjelenítése külön ablakban: egy riport (pl. RiportEgyszeru), vagy egy keretriport (pl.
    /// RiportKeretVallalati) a benne lévő riporttal. Exportálás és nyomtatás a megjelenítő eszköztárán;
    /// bezáráskor BezarEvent.
    /// </summary>
    public class ReportForm : OsForm
    {
        public delegate void BezarEventHandler();
        /// <summary>Az ablak bezárult (a Bezár gombbal, Esc-re vagy az ablak keretén).</summary>
        public event BezarEventHandler BezarEvent;

        private ReportViewerEx reportViewer;
        private Button bezarButton;
        private Panel gombPanel;

        public ReportForm(RiportAlap riportPeldany) : this(riportPeldany, null) { }

        public ReportForm(RiportAlap riportAlap, RiportAlap alRiport)
        {
            InitializeComponent();
            reportViewer.FoRiport = riportAlap;
            reportViewer.AlRiport = alRiport;
            RiportAlap nevado = alRiport ?? riportAlap;
            if (nevado != null && !string.IsNullOrEmpty(nevado.FileNev)) Text = nevado.FileNev;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            reportViewer = new ReportViewerEx(components);
            bezarButton = new Button();
            gombPanel = new Panel();
            gombPanel.SuspendLayout();
            SuspendLayout();
            // reportViewer
            reportViewer.Dock = DockStyle.Fill;
            reportViewer.Name = "reportViewer";
            reportViewer.ShowCredentialPrompts = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowProgress = false;
            reportViewer.TabIndex = 0;
            // bezarButton
            bezarButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bezarButton.Location = new Point(870, 6);
            bezarButton.Name = "bezarButton";
            bezarButton.Size = new Size(110, 26);
            bezarButton.TabIndex = 1;
            bezarButton.Text = "Bezár";
            bezarButton.UseVisualStyleBackColor = true;
            bezarButton.Click += new EventHandler(bezarButton_Click);
            // gombPanel
            gombPanel.Controls.Add(bezarButton);
            gombPanel.Dock = DockStyle.Bottom;
            gombPanel.Name = "gombPanel";
            gombPanel.Size = new Size(990, 38);
            // ReportForm
            ClientSize = new Size(990, 620);
            Controls.Add(reportViewer);
            Controls.Add(gombPanel);
            FormBorderStyle = FormBorderStyle.Sizable;
            Name = "ReportForm";
            Text = "Riport";
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            Load += new EventHandler(ReportForm_Load);
            gombPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void ReportForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A failed load is logged and shown, and the window stays open.
                reportViewer.Betolt();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MsgBox.Hiba("Hiba a riport összeállítása közben!", ex);
            }
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Raised after the base handling, however the window closed, so owners can re-enable
            // themselves then.
            BezarEvent?.Invoke();
        }
    }
}

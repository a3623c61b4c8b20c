/*
 * Shows whose employment contract is being printed and asks for the number of copies, 1 to 9. The
 * caller reads Peldanyszam once the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A munkaszerződés (munkaszerzodes.rtf) elkészítése előtt: kinek készül, és hány példányban nyomtatandó.
    /// A sablon mezőit az RTFViewer tölti a cégből, a személyből és a jogviszonyból.
    /// </summary>
    public class SzerzodesForm : OsForm
    {
        private Label cimLabel;
        private Label nevLabel;
        private Label peldanyLabel;
        private NumericUpDown peldanyszamUpDown;
        private Button okButton;

        /// <summary>A nyomtatandó példányok száma.</summary>
        public short Peldanyszam { get; private set; } = 2;

        /// <param name="riport">a szerződés dokumentuma (a mezőit az RTFViewer tölti)</param>
        public SzerzodesForm(RTFRiportAlap riport, JOGVISZONY jogviszony)
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            // Esc is also mapped to okButton, so both Esc and Ctrl-Enter store the spinner value.
            CtrlEnterGomb = okButton;
            EscGomb = okButton;
            // The entry date is added only when BELEPES has a value.
            nevLabel.Text = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani)
                + (jogviszony.BELEPES.HasValue ? ", belépés: " + jogviszony.BELEPES.Value.ToString("yyyy.MM.dd") : "");
            peldanyszamUpDown.Value = Peldanyszam;
            ActiveControl = peldanyszamUpDown;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The spinner's range of 1 to 9 always fits in a short.
            Peldanyszam = (short)peldanyszamUpDown.Value;
            Close();
        }

        private void InitializeComponent()
        {
            cimLabel = new Label();
            nevLabel = new Label();
            peldanyLabel = new Label();
            peldanyszamUpDown = new NumericUpDown();
            okButton = new Button();
            ((System.ComponentModel.ISupportInitialize)peldanyszamUpDown).BeginInit();
            SuspendLayout();
            // cimLabel
            cimLabel.Dock = DockStyle.Top;
            cimLabel.Font = new Font("Verdana", 12F, FontStyle.Bold);
            cimLabel.Name = "cimLabel";
            cimLabel.Size = new Size(460, 30);
            cimLabel.Text = "Munkaszerződés";
            cimLabel.TextAlign = ContentAlignment.MiddleCenter;
            // nevLabel
            nevLabel.Location = new Point(12, 40);
            nevLabel.Name = "nevLabel";
            nevLabel.Size = new Size(436, 22);
            // peldanyLabel
            peldanyLabel.Location = new Point(12, 76);
            peldanyLabel.Name = "peldanyLabel";
            peldanyLabel.Size = new Size(110, 22);
            peldanyLabel.Text = "Példányszám:";
            peldanyLabel.TextAlign = ContentAlignment.MiddleLeft;
            // peldanyszamUpDown
            peldanyszamUpDown.Location = new Point(126, 76);
            peldanyszamUpDown.Minimum = 1;
            peldanyszamUpDown.Maximum = 9;
            peldanyszamUpDown.Name = "peldanyszamUpDown";
            peldanyszamUpDown.Size = new Size(50, 22);
            peldanyszamUpDown.TabIndex = 0;
            // okButton
            okButton.Location = new Point(320, 116);
            okButton.Name = "okButton";
            okButton.Size = new Size(128, 27);
            okButton.TabIndex = 1;
            okButton.Text = "OK (Ctrl-Ent)";
            okButton.Click += new EventHandler(okButton_Click);
            // SzerzodesForm
            BorderWidth = 4;
            ClientSize = new Size(460, 155);
            Controls.Add(okButton);
            Controls.Add(peldanyszamUpDown);
            Controls.Add(peldanyLabel);
            Controls.Add(nevLabel);
            Controls.Add(cimLabel);
            Name = "SzerzodesForm";
            Text = "Munkaszerződés";
            ((System.ComponentModel.ISupportInitialize)peldanyszamUpDown).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Shows the personnel card of one legal relationship in an RTFViewer, and lets the user switch
 * relationship and print it. The constructor loads the relationships once into jogviszonyok, in
 * the same order as the combo items, so SelectedIndex indexes the list directly. The card is built
 * when the form is first shown and again on each selection change. Printing goes through
 * NyomtatasBeallitasForm while this form is disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ber.CustomControls;

namespace Ber
{
    /// <summary>
    /// Törzskarton: a kiválasztott jogviszony törzskartonja (TorzsKarton, torzskarton.rtf) RTFViewer-ben;
    /// a jogviszony a cég jogviszonyai közül váltható, a karton a NyomtatasBeallitasForm-on át nyomtatható vagy menthető.
    /// </summary>
    public class TorzskartonForm : OsForm
    {
        private Label cimLabel;
        private Label jogviszonyLabel;
        private ComboBox jogviszonyValaszto;
        private RTFViewer kartonRTFViewer;
        private Button nyomtatButton;
        private Button bezarButton;
        /// <summary>
        /// Sorted by name, then entry date. Its positions must match jogviszonyValaszto's items.
        /// </summary>
        private readonly List<JOGVISZONY> jogviszonyok;

        /// <param name="jogAzon">az először mutatott jogviszony; null: a lista első jogviszonya</param>
        public TorzskartonForm(int? jogAzon)
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            CtrlNyomtatGomb = nyomtatButton;

            Allando.FoglalkoztatasJellege jellegek = new Allando.FoglalkoztatasJellege();
            jogviszonyok = Adatbazis.DB.Jogviszonyok(false).ToList()
                .OrderBy(j => Segedeszkoz.TeljesNev(j.SZEMELY, Segedeszkoz.NevTipus.Mostani)).ThenBy(j => j.BELEPES).ToList();
            jogviszonyValaszto.Items.AddRange(jogviszonyok.Select(j => (object)(Segedeszkoz.TeljesNev(j.SZEMELY, Segedeszkoz.NevTipus.Mostani)
                + " - " + jellegek.KeresSzoveg(j.FoglalkozasJellege) + (j.BELEPES.HasValue ? " (" + j.BELEPES.Value.ToString("yyyy.MM.dd") + ")" : ""))).ToArray());
            // A null or unknown jogAzon falls back to index 0. An empty list leaves -1, which
            // clears the selection and disables printing.
            int index = jogviszonyok.FindIndex(j => j.JOGAZON == jogAzon);
            if (index < 0 && jogviszonyok.Count > 0) index = 0;
            jogviszonyValaszto.SelectedIndex = index;
            nyomtatButton.Enabled = index >= 0;
            // Attached after the first SelectedIndex is set, so the initial card is built only by
            // the Shown handler.
            jogviszonyValaszto.SelectedIndexChanged += (s, e) => KartonBetoltese();
            Shown += (s, e) => KartonBetoltese();
        }

        private JOGVISZONY Jogviszony
        {
            // -1 (no selection) yields null.
            get { return jogviszonyValaszto.SelectedIndex < 0 ? null : jogviszonyok[jogviszonyValaszto.SelectedIndex]; }
        }

        private void KartonBetoltese()
        {
            JOGVISZONY jogviszony = Jogviszony;
            if (jogviszony == null)
            {
                kartonRTFViewer.Clear();
                return;
            }
            kartonRTFViewer.Riport = new TorzsKarton(jogviszony);
            // The name is the person's name, then "_torzskarton_", then the entry date as
            // yyyyMMdd. When there is no entry date, the current payroll date is used instead.
            kartonRTFViewer.DokumentumNev = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani) + "_torzskarton_"
                + (jogviszony.BELEPES ?? Globalis.AktualisSzamfejtesiDatum).ToString("yyyyMMdd");
            kartonRTFViewer.Betolt(true, true);
        }

        private void nyomtatButton_Click(object sender, EventArgs e)
        {
            if (Jogviszony == null) return;
            NyomtatasBeallitasForm nyomtatasForm = new NyomtatasBeallitasForm(false);
            nyomtatasForm.FileNev = kartonRTFViewer.DokumentumNev;
            // Kept disabled around VarAmigKeszenlesz and re-enabled after it returns. Focus then
            // goes back to this form.
            Enabled = false;
            PopupFormBeallitas(nyomtatasForm, MegjelenitesiMod.Lentrol);
            nyomtatasForm.VarAmigKeszenlesz();
            Enabled = true;
            Focus();
            if (nyomtatasForm.DialogResult != DialogResult.OK) return;
            // The extension is removed from the chosen file name before it is passed on.
            nyomtatasForm.RiportNyomtatasElkeszit(ref kartonRTFViewer, System.IO.Path.ChangeExtension(nyomtatasForm.FileNev, null));
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            cimLabel = new Label();
            jogviszonyLabel = new Label();
            jogviszonyValaszto = new ComboBox();
            kartonRTFViewer = new RTFViewer();
            nyomtatButton = new Button();
            bezarButton = new Button();
            SuspendLayout();
            // cimLabel
            cimLabel.Dock = DockStyle.Top;
            cimLabel.Font = new Font("Verdana", 12F, FontStyle.Bold);
            cimLabel.Name = "cimLabel";
            cimLabel.Size = new Size(900, 30);
            cimLabel.Text = "Törzskarton";
            cimLabel.TextAlign = ContentAlignment.MiddleCenter;
            // jogviszonyLabel
            jogviszonyLabel.Location = new Point(8, 40);
            jogviszonyLabel.Name = "jogviszonyLabel";
            jogviszonyLabel.Size = new Size(100, 22);
            jogviszonyLabel.Text = "Jogviszony:";
            jogviszonyLabel.TextAlign = ContentAlignment.MiddleLeft;
            // jogviszonyValaszto
            jogviszonyValaszto.DropDownStyle = ComboBoxStyle.DropDownList;
            jogviszonyValaszto.Location = new Point(110, 40);
            jogviszonyValaszto.Name = "jogviszonyValaszto";
            jogviszonyValaszto.Size = new Size(520, 24);
            jogviszonyValaszto.TabIndex = 0;
            // kartonRTFViewer
            kartonRTFViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            kartonRTFViewer.Location = new Point(0, 72);
            kartonRTFViewer.Name = "kartonRTFViewer";
            kartonRTFViewer.Size = new Size(900, 540);
            kartonRTFViewer.TabIndex = 1;
            // nyomtatButton
            nyomtatButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            nyomtatButton.Location = new Point(628, 620);
            nyomtatButton.Name = "nyomtatButton";
            nyomtatButton.Size = new Size(150, 27);
            nyomtatButton.TabIndex = 2;
            nyomtatButton.Text = "Nyomtat (Ctrl-N)";
            nyomtatButton.Click += new EventHandler(nyomtatButton_Click);
            // bezarButton
            bezarButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bezarButton.Location = new Point(788, 620);
            bezarButton.Name = "bezarButton";
            bezarButton.Size = new Size(100, 27);
            bezarButton.TabIndex = 3;
            bezarButton.Text = "Bezár (Esc)";
            bezarButton.Click += new EventHandler(bezarButton_Click);
            // TorzskartonForm
            ClientSize = new Size(900, 655);
            Controls.Add(kartonRTFViewer);
            Controls.Add(jogviszonyValaszto);
            Controls.Add(jogviszonyLabel);
            Controls.Add(nyomtatButton);
            Controls.Add(bezarButton);
            Controls.Add(cimLabel);
            Name = "TorzskartonForm";
            Text = "Törzskarton";
            ResumeLayout(false);
        }
    }
}

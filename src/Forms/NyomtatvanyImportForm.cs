/*
 * Lets the user pick an exported 08 return, lists the people found in it with a check box each,
 * and imports the checked ones under a new company code. Megnyitas picks the importer by scanning
 * the file text and fills the grid. It enables the import button only when the importer opens the
 * file. atvetelButton_Click validates the code, hands the checked tax IDs to that same importer,
 * saves, and lists the importer's messages; the importer instance is the state shared by the two
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Cég átvétele egy 2108/2208-as (08) bevallás ÁNYK-állományából: az állomány megnyitása, személyes lapjainak
    /// személyei pipálható listában, a kiválasztottak átvétele új cégazonosítóra (a cég, személyek, jogviszonyok,
    /// eltartottak; naptár és kontírozás a példacégtől), mentés, és az átvétel figyelmeztetései.
    /// Az importáló a nyomtatvány A-s lapjának azonosítója szerint: "2108A" a 2108-as, egyébként a 2208-as.
    /// </summary>
    public class NyomtatvanyImportForm : OsForm
    {
        private Label fileLabel;
        private TextBox fileTextBox;
        private Button tallozasButton;
        private Label cegLabel;
        private Label vazonLabel;
        private TextBox vazonTextBox;
        private DataGridView szemelyekGrid;
        private DataGridViewCheckBoxColumn atveszOszlop;
        private TextBox hibakTextBox;
        private Button atvetelButton;
        private Button bezarButton;

        /// <summary>
        /// Null until Megnyitas succeeds, and set back to null when opening fails.
        /// </summary>
        private NyomtatvanyImportAlap importalo;

        public NyomtatvanyImportForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            CtrlEnterGomb = atvetelButton;
            EscGomb = bezarButton;
            atvetelButton.Enabled = false;
        }

        private void tallozasButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialogus = new OpenFileDialog { Filter = "ÁNYK XML (*.xml)|*.xml|Minden állomány (*.*)|*.*", Title = "08-as bevallás megnyitása" })
            {
                if (dialogus.ShowDialog(this) == DialogResult.OK)
                {
                    Megnyitas(dialogus.FileName);
                }
            }
        }

        /// <summary>Az állomány megnyitása és személyeinek listája (mind kiválasztva).</summary>
        public void Megnyitas(string fileNev)
        {
            // Clearing the previous results first means a failed open leaves an empty grid and a
            // disabled import button.
            fileTextBox.Text = fileNev;
            szemelyekGrid.Rows.Clear();
            hibakTextBox.Text = "";
            cegLabel.Text = "";
            atvetelButton.Enabled = false;
            // The whole file is read as text only to find the 2108A sheet marker; any other file
            // goes to the 2208 importer.
            importalo = File.ReadAllText(fileNev).Contains(">2108A<") ? (NyomtatvanyImportAlap)new Nyomtatvany2108Import(fileNev) : new Nyomtatvany2208Import(fileNev);
            string cegNev, azonosito;
            if (!importalo.Megnyit(out cegNev, out azonosito))
            {
                importalo = null;
                return;
            }
            cegLabel.Text = cegNev + " (" + azonosito.Trim() + ")";
            foreach (Adozo adozo in importalo.AdozoLista())
            {
                szemelyekGrid.Rows.Add(true, adozo.Nev, adozo.Adozonosito, adozo.TAJ, adozo.SzuletesiIdo);
            }
            atvetelButton.Enabled = true;
        }

        private void atvetelButton_Click(object sender, EventArgs e)
        {
            string vazon = Segedeszkoz.VAzonAdatbazisFormara(vazonTextBox.Text.Trim());
            // The normalized code must be non-empty and must not equal any existing company's
            // VAzon.
            if (vazon == "" || Adatbazis.DB.DbForintBer.VALLAL.Any(v => v.VAzon == vazon))
            {
                errorProviderAll.SetError(vazonTextBox, "Adjon meg egy új, még nem használt cégazonosítót!");
                return;
            }
            errorProviderAll.SetError(vazonTextBox, "");
            // Index 2 is the tax-ID column, given the order in which InitializeComponent adds the
            // columns.
            List<string> adoazonositok = szemelyekGrid.Rows.Cast<DataGridViewRow>()
                .Where(r => (bool)r.Cells[atveszOszlop.Index].Value).Select(r => (string)r.Cells[2].Value).ToList();
            if (adoazonositok.Count == 0)
            {
                MsgBox.Figyelmeztetes("Nincs kiválasztott személy!", "Átvétel");
                return;
            }
            VALLAL vallalat = importalo.Atvesz(adoazonositok, vazon);
            try
            {
                Adatbazis.DB.SaveDB();
            }
            catch (Exception)
            {
                // On a failed save the database context is reset, no result is listed, and the
                // import button stays enabled.
                Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                return;
            }
            hibakTextBox.Lines = new[] { "Átvéve: " + vallalat.VAzon + " - " + vallalat.VNEV + ", " + vallalat.SZEMELY.Count + " személy." }
                .Concat(importalo.hibaLista).ToArray();
            // Disabled after a successful import, so the same file cannot be imported twice
            // without reopening it.
            atvetelButton.Enabled = false;
        }

        private void InitializeComponent()
        {
            fileLabel = new Label();
            fileTextBox = new TextBox();
            tallozasButton = new Button();
            cegLabel = new Label();
            vazonLabel = new Label();
            vazonTextBox = new TextBox();
            szemelyekGrid = new DataGridView();
            atveszOszlop = new DataGridViewCheckBoxColumn();
            hibakTextBox = new TextBox();
            atvetelButton = new Button();
            bezarButton = new Button();
            ((System.ComponentModel.ISupportInitialize)szemelyekGrid).BeginInit();
            SuspendLayout();
            // fileLabel
            fileLabel.Location = new Point(12, 14);
            fileLabel.Name = "fileLabel";
            fileLabel.Size = new Size(110, 22);
            fileLabel.Text = "08-as bevallás:";
            fileLabel.TextAlign = ContentAlignment.MiddleLeft;
            // fileTextBox
            fileTextBox.Location = new Point(126, 14);
            fileTextBox.Name = "fileTextBox";
            fileTextBox.ReadOnly = true;
            fileTextBox.Size = new Size(440, 22);
            fileTextBox.TabStop = false;
            // tallozasButton
            tallozasButton.Location = new Point(574, 12);
            tallozasButton.Name = "tallozasButton";
            tallozasButton.Size = new Size(110, 26);
            tallozasButton.TabIndex = 0;
            tallozasButton.Text = "Tallózás...";
            tallozasButton.Click += new EventHandler(tallozasButton_Click);
            // cegLabel
            cegLabel.Location = new Point(126, 42);
            cegLabel.Name = "cegLabel";
            cegLabel.Size = new Size(558, 22);
            cegLabel.TextAlign = ContentAlignment.MiddleLeft;
            // vazonLabel
            vazonLabel.Location = new Point(12, 70);
            vazonLabel.Name = "vazonLabel";
            vazonLabel.Size = new Size(180, 22);
            vazonLabel.Text = "Új cég azonosítója:";
            vazonLabel.TextAlign = ContentAlignment.MiddleLeft;
            // vazonTextBox
            vazonTextBox.Location = new Point(196, 70);
            vazonTextBox.MaxLength = 4;
            vazonTextBox.Name = "vazonTextBox";
            vazonTextBox.Size = new Size(60, 22);
            vazonTextBox.TabIndex = 1;
            // atveszOszlop
            atveszOszlop.HeaderText = "Átvesz";
            atveszOszlop.Name = "atveszOszlop";
            atveszOszlop.Width = 60;
            // szemelyekGrid
            szemelyekGrid.AllowUserToAddRows = false;
            szemelyekGrid.AllowUserToDeleteRows = false;
            szemelyekGrid.Columns.Add(atveszOszlop);
            szemelyekGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "nevOszlop", HeaderText = "Név", Width = 220, ReadOnly = true });
            szemelyekGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "adoazonositoOszlop", HeaderText = "Adóazonosító jel", Width = 120, ReadOnly = true });
            szemelyekGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "tajOszlop", HeaderText = "TAJ", Width = 100, ReadOnly = true });
            szemelyekGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "szuletesiIdoOszlop", HeaderText = "Születési idő", Width = 110, ReadOnly = true });
            szemelyekGrid.Location = new Point(12, 102);
            szemelyekGrid.Name = "szemelyekGrid";
            szemelyekGrid.RowHeadersVisible = false;
            szemelyekGrid.Size = new Size(672, 240);
            szemelyekGrid.TabIndex = 2;
            // hibakTextBox
            hibakTextBox.Location = new Point(12, 350);
            hibakTextBox.Multiline = true;
            hibakTextBox.Name = "hibakTextBox";
            hibakTextBox.ReadOnly = true;
            hibakTextBox.ScrollBars = ScrollBars.Vertical;
            hibakTextBox.Size = new Size(672, 110);
            hibakTextBox.TabStop = false;
            // atvetelButton
            atvetelButton.Location = new Point(440, 470);
            atvetelButton.Name = "atvetelButton";
            atvetelButton.Size = new Size(120, 27);
            atvetelButton.TabIndex = 3;
            atvetelButton.Text = "Átvétel (Ctrl-Ent)";
            atvetelButton.Click += new EventHandler(atvetelButton_Click);
            // bezarButton
            bezarButton.DialogResult = DialogResult.Cancel;
            bezarButton.Location = new Point(564, 470);
            bezarButton.Name = "bezarButton";
            bezarButton.Size = new Size(120, 27);
            bezarButton.TabIndex = 4;
            bezarButton.Text = "Bezár (Esc)";
            bezarButton.Click += (s, e) => Close();
            // NyomtatvanyImportForm
            CancelButton = bezarButton;
            ClientSize = new Size(696, 508);
            Controls.Add(fileLabel);
            Controls.Add(fileTextBox);
            Controls.Add(tallozasButton);
            Controls.Add(cegLabel);
            Controls.Add(vazonLabel);
            Controls.Add(vazonTextBox);
            Controls.Add(szemelyekGrid);
            Controls.Add(hibakTextBox);
            Controls.Add(atvetelButton);
            Controls.Add(bezarButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "NyomtatvanyImportForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Cég átvétele 08-as bevallásból";
            ((System.ComponentModel.ISupportInitialize)szemelyekGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Saves the yearly database into a .ber ZIP archive, and restores chosen companies from such an
 * archive. Saving adds the database file to the archive root and renames the entry to the
 * archive's base name with a .sdf extension. Restoring starts in Megnyitas, which opens the
 * archive through a Visszatoltes object kept in a field and lists the companies the user may
 * restore. Visszatolt then adds any missing master rows and passes the checked company identifiers
 * to that object. Lezaras disposes the Visszatoltes and empties the list, and it runs before each
 * open, after a failed open, after each restore and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;

namespace Ber
{
    /// <summary>
    /// Adatok archiválása és visszatöltése: az éves adatbázis mentése egy .ber állományba (ZIP, benne az adatbázis
    /// egyetlen .sdf állományként, a mentés nevén), és egy mentés cégeinek visszatöltése (Visszatoltes): a kiválasztott
    /// cégek jelenlegi adatai helyére a mentettek kerülnek.
    /// </summary>
    public class AdatokArchivalasaForm : OsForm
    {
        /// <summary>A mentés egy cége, és hogy a felhasználó visszatöltheti-e.</summary>
        public class VallalatElem
        {
            public VALLAL vallalat;
            /// <summary>
            /// Megnyitas keeps only the entries where this is true, so companies without it never
            /// reach the list box.
            /// </summary>
            public bool vanJoga;
        }

        private GroupBox mentesGroupBox;
        private Label mentesLabel;
        private Button mentesButton;
        private GroupBox visszatoltesGroupBox;
        private Label fileLabel;
        private TextBox fileTextBox;
        private Button tallozasButton;
        private CheckedListBox cegekListBox;
        private Button visszatoltesButton;
        private Button bezarButton;

        /// <summary>
        /// The archive currently open, or null when none is open; Megnyitas creates it, and Lezaras
        /// disposes it and sets it back to null.
        /// </summary>
        private Visszatoltes visszatoltes;
        /// <summary>
        /// Kept in the same order as cegekListBox items after Megnyitas filters it, so list index i
        /// is vallalatok[i]; Visszatolt depends on this when it maps checked indices to companies.
        /// </summary>
        private List<VallalatElem> vallalatok = new List<VallalatElem>();

        public AdatokArchivalasaForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            // Restore stays disabled until Megnyitas loads an archive that has at least one
            // permitted company.
            visszatoltesButton.Enabled = false;
        }

        #region Mentés

        private void mentesButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialogus = new SaveFileDialog
            {
                Filter = "Bér mentés (*.ber)|*.ber", Title = "Adatok archiválása", DefaultExt = "ber",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                FileName = Allando.ProgramNev + "_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".ber"
            })
            {
                if (dialogus.ShowDialog(this) != DialogResult.OK) return;
                string hiba;
                // Mentes returns an empty string on success; any other text is the message shown
                // below.
                using (new HourGlass()) hiba = Mentes(dialogus.FileName);
                if (hiba != "") MsgBox.Hiba(hiba, "Adatok archiválása");
                else mentesLabel.Text = "Elmentve: " + dialogus.FileName;
            }
        }

        /// <summary>
        /// Az adatbázis mentése: a .ber egyetlen bejegyzése az adatbázis állománya, a mentés nevén .sdf kiterjesztéssel
        /// (a Visszatoltes ezt bontja ki a mentés mellé).
        /// </summary>
        /// <returns>"" ha sikerült, egyébként a hibaüzenet.</returns>
        public string Mentes(string fileNev)
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    // An empty directory path places the database file at the archive root, so the
                    // archive holds this single entry.
                    ZipEntry adatbazis = zip.AddFile(Globalis.kozoasApplikaciosAdatok.SQLCEDBEleresiUt, "");
                    // Renames the entry after the archive, so saving to mentes.ber stores the
                    // database as mentes.sdf.
                    adatbazis.FileName = Path.GetFileNameWithoutExtension(fileNev) + ".sdf";
                    zip.Save(fileNev);
                }
            }
            catch (Exception e)
            {
                // Errors from reading the database or writing the archive are logged and returned
                // as text instead of thrown, so the click handler can display them.
                log.Error(e);
                return "A mentés nem sikerült!\n" + e.Message;
            }
            return "";
        }

        #endregion

        #region Visszatöltés

        private void tallozasButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialogus = new OpenFileDialog { Filter = "Bér mentés (*.ber)|*.ber", Title = "Mentés visszatöltése" })
            {
                if (dialogus.ShowDialog(this) != DialogResult.OK) return;
                string hiba;
                using (new HourGlass()) hiba = Megnyitas(dialogus.FileName);
                if (hiba != "") MsgBox.Hiba(hiba, "Mentés visszatöltése");
            }
        }

        /// <summary>A mentés megnyitása: cégei a listába kerülnek (amelyikhez a felhasználónak joga van, kiválasztva).</summary>
        /// <returns>"" ha sikerült, egyébként a Visszatoltes hibaüzenete.</returns>
        public string Megnyitas(string fileNev)
        {
            // Closes any archive opened earlier and removes its companies before the new one is
            // read.
            Lezaras();
            // The path is shown even if reading the archive fails.
            fileTextBox.Text = fileNev;
            visszatoltes = new Visszatoltes(fileNev);
            // AllomanyOlvas fills vallalatok through the out parameter and returns an empty string
            // on success.
            string hiba = visszatoltes.AllomanyOlvas(out vallalatok);
            if (hiba != "")
            {
                // On failure the new Visszatoltes is disposed and restore stays disabled.
                Lezaras();
                return hiba;
            }
            // After this filter the list matches the list box items one for one.
            vallalatok = vallalatok.Where(v => v.vanJoga).ToList();
            // Each company is added checked, with the text "VAzon - VNEV".
            foreach (VallalatElem elem in vallalatok) cegekListBox.Items.Add(elem.vallalat.VAzon + " - " + elem.vallalat.VNEV, true);
            visszatoltesButton.Enabled = vallalatok.Count > 0;
            return "";
        }

        private void visszatoltesButton_Click(object sender, EventArgs e)
        {
            // Button2 makes the second answer the default, and anything other than Yes cancels
            // without changes.
            if (MsgBox.Kerdes("A kiválasztott cégek jelenlegi adatai helyére a mentett adatok kerülnek. Folytatja?", "Mentés visszatöltése",
                MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes) return;
            string hiba;
            using (new HourGlass()) hiba = Visszatolt();
            if (hiba != "") MsgBox.Hiba(hiba, "Mentés visszatöltése");
            else MsgBox.Informacio("A visszatöltés sikeresen befejeződött.", "Mentés visszatöltése");
        }

        /// <summary>A kiválasztott cégek visszatöltése a megnyitott mentésből.</summary>
        /// <returns>"" ha sikerült, egyébként a hibaüzenet.</returns>
        public string Visszatolt()
        {
            // Checked positions map to companies by index; for example, checked indices 0 and 2
            // give the VAzon of the first and third listed companies.
            List<string> cegek = cegekListBox.CheckedIndices.Cast<int>().Select(i => vallalatok[i].vallalat.VAzon).ToList();
            // With nothing checked, the method returns a message and leaves the archive untouched.
            if (cegek.Count == 0) return "Nincs kiválasztott cég!";
            // The argument is evaluated first, so the missing master rows are inserted into the
            // current database and their code substitutions are known before
            // Visszatoltes.Visszatolt runs.
            string hiba = visszatoltes.Visszatolt(cegek, TorzsadatokPotlasa(cegek));
            // The archive is closed after every attempt, whether it succeeded or failed, so
            // another restore needs the archive to be opened again.
            Lezaras();
            return hiba;
        }

        /// <summary>
        /// A visszatöltött cégek (és a közös) törzsadatai közül a jelenlegi adatbázisban hiányzók (azonos azonosító és cég nincs)
        /// felvétele; az azonosító marad, ha szabad, különben újat kap (az AzonCsere listán).
        /// </summary>
        private List<Visszatoltes.AzonCsere> TorzsadatokPotlasa(List<string> cegek)
        {
            // A single list collects the substitutions for all six types, and it is passed to
            // HozzaadTorzsBejegyzes, so each insert can see the substitutions made before it.
            List<Visszatoltes.AzonCsere> lista = new List<Visszatoltes.AzonCsere>();
            foreach (Allando.TorzsTipus tipus in new[] { Allando.TorzsTipus.Biztosito, Allando.TorzsTipus.Berpotlek, Allando.TorzsTipus.EgyebJuttatas,
                Allando.TorzsTipus.NemRendszeresJovedelem, Allando.TorzsTipus.Levonas, Allando.TorzsTipus.TBellatas })
            {
                // Builds "code/company" keys for the current table; a shared row has a null
                // company, so code 12 gives "12/" while code 12 for company A1 gives "12/A1".
                HashSet<string> meglevok = new HashSet<string>(SorOsszehasonlito.TorzsTabla(tipus).Select(t => SorOsszehasonlito.TorzsKod(t, tipus) + "/" + Ceg(t)));
                // ToList materialises the archive's rows before new rows are added to the current
                // database.
                foreach (EntityObject elem in visszatoltes.HasznaltTorzsBejegyzesek(tipus).ToList())
                {
                    string vazon = Ceg(elem);
                    int kod = SorOsszehasonlito.TorzsKod(elem, tipus);
                    // Skips a row if the same code for the same company already exists, or if it
                    // belongs to a company that is not being restored; shared rows (null company)
                    // are always considered.
                    if (meglevok.Contains(kod + "/" + vazon) || (vazon != null && !cegek.Contains(vazon))) continue;
                    // Records the archived code as cserelendoAzonosito and the code returned by
                    // HozzaadTorzsBejegyzes as ujAzonosito.
                    lista.Add(new Visszatoltes.AzonCsere { Tipus = tipus, cserelendoAzonosito = kod, ujAzonosito = Visszatoltes.HozzaadTorzsBejegyzes(elem, tipus, lista) });
                }
            }
            return lista;
        }

        // a törzssor cége (null: közös)
        private static string Ceg(EntityObject elem)
        {
            // Uses reflection because the six master types are separate entity classes; a type
            // without a VAzon property, or with a null or non-string value, gives null and counts
            // as shared.
            return elem.GetType().GetProperty("VAzon")?.GetValue(elem, null) as string;
        }

        // a megnyitott mentés lezárása (a kibontott adatbázis törlése)
        private void Lezaras()
        {
            // The null-conditional call lets this run when no archive is open, as it does at the
            // first open and on closing.
            visszatoltes?.Dispose();
            visszatoltes = null;
            cegekListBox.Items.Clear();
            visszatoltesButton.Enabled = false;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing the form also disposes an archive that is still open.
            Lezaras();
            base.OnFormClosed(e);
        }

        #endregion

        /// <summary>
        /// bezarButton is both the form's CancelButton and closes the form on click, while
        /// visszatoltesButton's initial state is set in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            mentesGroupBox = new GroupBox();
            mentesLabel = new Label();
            mentesButton = new Button();
            visszatoltesGroupBox = new GroupBox();
            fileLabel = new Label();
            fileTextBox = new TextBox();
            tallozasButton = new Button();
            cegekListBox = new CheckedListBox();
            visszatoltesButton = new Button();
            bezarButton = new Button();
            mentesGroupBox.SuspendLayout();
            visszatoltesGroupBox.SuspendLayout();
            SuspendLayout();
            // mentesGroupBox
            mentesGroupBox.Controls.Add(mentesLabel);
            mentesGroupBox.Controls.Add(mentesButton);
            mentesGroupBox.Location = new Point(12, 8);
            mentesGroupBox.Name = "mentesGroupBox";
            mentesGroupBox.Size = new Size(560, 70);
            mentesGroupBox.Text = "Adatok archiválása (mentés)";
            // mentesButton
            mentesButton.Location = new Point(12, 26);
            mentesButton.Name = "mentesButton";
            mentesButton.Size = new Size(120, 27);
            mentesButton.TabIndex = 0;
            mentesButton.Text = "Mentés...";
            mentesButton.Click += new EventHandler(mentesButton_Click);
            // mentesLabel
            mentesLabel.Location = new Point(140, 26);
            mentesLabel.Name = "mentesLabel";
            mentesLabel.Size = new Size(410, 27);
            mentesLabel.Text = "Az éves adatbázis mentése egy .ber állományba.";
            mentesLabel.TextAlign = ContentAlignment.MiddleLeft;
            // visszatoltesGroupBox
            visszatoltesGroupBox.Controls.Add(fileLabel);
            visszatoltesGroupBox.Controls.Add(fileTextBox);
            visszatoltesGroupBox.Controls.Add(tallozasButton);
            visszatoltesGroupBox.Controls.Add(cegekListBox);
            visszatoltesGroupBox.Controls.Add(visszatoltesButton);
            visszatoltesGroupBox.Location = new Point(12, 86);
            visszatoltesGroupBox.Name = "visszatoltesGroupBox";
            visszatoltesGroupBox.Size = new Size(560, 250);
            visszatoltesGroupBox.Text = "Visszatöltés mentésből";
            // fileLabel
            fileLabel.Location = new Point(12, 26);
            fileLabel.Name = "fileLabel";
            fileLabel.Size = new Size(60, 22);
            fileLabel.Text = "Mentés:";
            fileLabel.TextAlign = ContentAlignment.MiddleLeft;
            // fileTextBox
            fileTextBox.Location = new Point(76, 26);
            fileTextBox.Name = "fileTextBox";
            fileTextBox.ReadOnly = true;
            fileTextBox.Size = new Size(350, 22);
            fileTextBox.TabStop = false;
            // tallozasButton
            tallozasButton.Location = new Point(434, 24);
            tallozasButton.Name = "tallozasButton";
            tallozasButton.Size = new Size(114, 26);
            tallozasButton.TabIndex = 1;
            tallozasButton.Text = "Tallózás...";
            tallozasButton.Click += new EventHandler(tallozasButton_Click);
            // cegekListBox
            cegekListBox.CheckOnClick = true;
            cegekListBox.Location = new Point(12, 58);
            cegekListBox.Name = "cegekListBox";
            cegekListBox.Size = new Size(536, 144);
            cegekListBox.TabIndex = 2;
            // visszatoltesButton
            visszatoltesButton.Location = new Point(428, 212);
            visszatoltesButton.Name = "visszatoltesButton";
            visszatoltesButton.Size = new Size(120, 27);
            visszatoltesButton.TabIndex = 3;
            visszatoltesButton.Text = "Visszatöltés";
            visszatoltesButton.Click += new EventHandler(visszatoltesButton_Click);
            // bezarButton
            bezarButton.DialogResult = DialogResult.Cancel;
            bezarButton.Location = new Point(452, 346);
            bezarButton.Name = "bezarButton";
            bezarButton.Size = new Size(120, 27);
            bezarButton.TabIndex = 4;
            bezarButton.Text = "Bezár (Esc)";
            bezarButton.Click += (s, e) => Close();
            // AdatokArchivalasaForm
            CancelButton = bezarButton;
            ClientSize = new Size(584, 384);
            Controls.Add(mentesGroupBox);
            Controls.Add(visszatoltesGroupBox);
            Controls.Add(bezarButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "AdatokArchivalasaForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Adatok archiválása / visszatöltése";
            mentesGroupBox.ResumeLayout(false);
            visszatoltesGroupBox.ResumeLayout(false);
            visszatoltesGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}

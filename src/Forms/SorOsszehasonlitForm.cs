/*
 * Lets the user settle one imported master-data row whose code is already taken by a different
 * row. The constructor reads the imported row's code, compares that row with the candidate rows,
 * and lists the candidates from fewest to most differing fields. Each candidate shows its
 * differing values as "field: imported / existing". Each button stores the choice in the public
 * akcio and ujAzon fields and closes the form, and the caller reads these fields after the dialog
 * ends. Closing the form by its window frame leaves the default Kihagy in place.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Egy átvett törzssor, amelynek a kódja a törzsben már másra foglalt: a felhasználó dönt, hogy új kóddal felveszi,
    /// egy meglévő sorra cseréli (a kijelölt sor kódja lesz az új kód), vagy kihagyja.
    /// szotarbaMent: a cserét a TorzsKodSzotar is megjegyzi, a következő átvételnél már nem kérdez rá.
    /// </summary>
    public class SorOsszehasonlitForm : OsForm
    {
        public enum Akcio { Kihagy, Hozzaad, Cserel }

        /// <summary>
        /// These result fields are read by the caller after the form closes. ujAzon stays null
        /// unless Cserel is chosen.
        /// </summary>
        public int eredetiAzon;
        public int? ujAzon;
        public Akcio akcio = Akcio.Kihagy;

        private readonly Allando.TorzsTipus tipus;
        private readonly bool szotarbaMent;
        private readonly List<SorOsszehasonlito.HasonlitasEredmeny> eredmenyek;

        private Label cimLabel;
        private GridViewControl sorokGridView;
        private Button hozzaadButton;
        private Button csereButton;
        private Button kihagyButton;

        public SorOsszehasonlitForm(EntityObject vizsgalando, IEnumerable<EntityObject> lehetosegek, Allando.TorzsTipus tipus, bool szotarbaMent)
        {
            this.tipus = tipus;
            this.szotarbaMent = szotarbaMent;
            eredetiAzon = SorOsszehasonlito.TorzsKod(vizsgalando, tipus);
            // Sorting by difference count in ascending order puts the closest match first, so a
            // row with 1 differing field is listed above a row with 3.
            eredmenyek = new SorOsszehasonlito(vizsgalando, lehetosegek).Hasonlit(false, tipus).OrderBy(e => e.kulonbsegekSzama).ToList();
            InitializeComponent();

            cimLabel.Text = "Az átvett " + eredetiAzon + " kódú törzselem (" + SorLeiras(vizsgalando) + ") kódja már foglalt, és egyik sorral sem egyezik.\r\n"
                + "Vegye fel új kóddal, cserélje a kijelölt meglévő elemre, vagy hagyja ki.";
            foreach (var eredmeny in eredmenyek)
            {
                string elteresek = string.Join(", ", eredmeny.elteroMezok.Select(m => m + ": " + Ertek(vizsgalando, m) + " / " + Ertek(eredmeny.sor, m)));
                sorokGridView.Rows.Add(SorOsszehasonlito.TorzsKod(eredmeny.sor, tipus), SorLeiras(eredmeny.sor), eredmeny.kulonbsegekSzama, elteresek);
            }
        }

        private static string Ertek(EntityObject sor, string mezo)
        {
            // Field names come from elteroMezok and are looked up as properties by name. A null
            // value is shown as an empty string.
            object ertek = sor.GetType().GetProperty(mezo).GetValue(sor, null);
            return ertek == null ? "" : ertek.ToString();
        }

        // a sor neve (az első "NEV" végű szöveges mezője)
        private static string SorLeiras(EntityObject sor)
        {
            PropertyInfo nev = sor.GetType().GetProperties().FirstOrDefault(p => p.PropertyType == typeof(string) && p.Name.ToUpper().EndsWith("NEV") && p.Name != "MODNEV");
            // When no property matches, the description is an empty string.
            return nev == null ? "" : (string)nev.GetValue(sor, null);
        }

        private void hozzaadButton_Click(object sender, EventArgs e)
        {
            akcio = Akcio.Hozzaad;
            Close();
        }

        private void csereButton_Click(object sender, EventArgs e)
        {
            // With no selected row the click does nothing, and the form stays open.
            if (sorokGridView.CurrentRow == null) return;
            akcio = Akcio.Cserel;
            // Column 0 holds the existing row's TorzsKod, written there by the constructor, and
            // that code becomes the new code.
            ujAzon = Convert.ToInt32(sorokGridView.CurrentRow.Cells[0].Value);
            if (szotarbaMent)
            {
                // The mapping stores the type, the old code and the new code, and it is saved at
                // once, before the form closes.
                Adatbazis.DB.DbForintBer.AddToTorzsKodSzotar(new TorzsKodSzotar { TorzsTipus = (int)tipus, RegiAzon = eredetiAzon, UjAzon = ujAzon.Value });
                Adatbazis.DB.SaveDB(true, true, false);
            }
            Close();
        }

        private void kihagyButton_Click(object sender, EventArgs e)
        {
            akcio = Akcio.Kihagy;
            Close();
        }

        private void InitializeComponent()
        {
            cimLabel = new Label();
            sorokGridView = new GridViewControl();
            hozzaadButton = new Button();
            csereButton = new Button();
            kihagyButton = new Button();
            ((System.ComponentModel.ISupportInitialize)sorokGridView).BeginInit();
            SuspendLayout();

            cimLabel.Location = new Point(12, 9);
            cimLabel.Size = new Size(760, 40);
            sorokGridView.Name = "sorokGridView";
            sorokGridView.Location = new Point(12, 55);
            sorokGridView.Size = new Size(760, 250);
            sorokGridView.AllowUserToAddRows = false;
            sorokGridView.AllowUserToDeleteRows = false;
            sorokGridView.ReadOnly = true;
            sorokGridView.RowHeadersVisible = false;
            sorokGridView.MultiSelect = false;
            sorokGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            sorokGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            sorokGridView.Columns.Add("KOD", "Kód");
            sorokGridView.Columns.Add("NEV", "Megnevezés");
            sorokGridView.Columns.Add("ELTERES", "Eltérések");
            sorokGridView.Columns.Add("MEZOK", "Eltérő mezők (átvett / meglévő)");
            sorokGridView.Columns[0].FillWeight = 10;
            sorokGridView.Columns[1].FillWeight = 30;
            sorokGridView.Columns[2].FillWeight = 10;
            sorokGridView.Columns[3].FillWeight = 50;

            hozzaadButton.Text = "Felvétel új kóddal";
            hozzaadButton.Location = new Point(12, 315);
            hozzaadButton.Size = new Size(150, 28);
            hozzaadButton.Click += hozzaadButton_Click;
            csereButton.Text = "Csere a kijelöltre";
            csereButton.Location = new Point(168, 315);
            csereButton.Size = new Size(150, 28);
            csereButton.Click += csereButton_Click;
            kihagyButton.Text = "Kihagyás";
            kihagyButton.Location = new Point(622, 315);
            kihagyButton.Size = new Size(150, 28);
            kihagyButton.Click += kihagyButton_Click;

            ClientSize = new Size(784, 355);
            Controls.AddRange(new Control[] { cimLabel, sorokGridView, hozzaadButton, csereButton, kihagyButton });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SorOsszehasonlitForm";
            Text = "Törzselem egyeztetése";
            ((System.ComponentModel.ISupportInitialize)sorokGridView).EndInit();
            ResumeLayout(false);
        }
    }
}

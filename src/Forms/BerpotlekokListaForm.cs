/*
 * Lists the pótlék rows of the current company together with the shared rows that have a null
 * VAzon, ordered by POTAZON. Editing or adding opens BerpotlekokSzerkForm modally, and the list is
 * rebound whenever the editor raises BezarEvent.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A cég bérpótlékainak listája: a kiválasztott szerkesztése vagy új felvétele a BerpotlekokSzerkForm-mal.
    /// </summary>
    public class BerpotlekokListaForm : Form
    {
        private readonly ListBox lista = new ListBox { Dock = DockStyle.Fill, FormattingEnabled = true };
        private readonly Button szerkesztesButton = new Button { Text = "Szerkesztés", Width = 110 };
        private readonly Button ujButton = new Button { Text = "Új", Width = 110 };
        private readonly Button bezarButton = new Button { Text = "Bezár", Width = 110, DialogResult = DialogResult.Cancel };

        public BerpotlekokListaForm()
        {
            Text = "Bérpótlékok";
            Size = new System.Drawing.Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel gombok = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            gombok.Controls.AddRange(new Control[] { bezarButton, ujButton, szerkesztesButton });
            Controls.Add(lista);
            Controls.Add(gombok);
            CancelButton = bezarButton;
            // With nothing selected SelectedItem is null, so this opens the editor the same way as
            // Új.
            szerkesztesButton.Click += (s, e) => Szerkesztes(lista.SelectedItem as POTLEK);
            lista.DoubleClick += (s, e) => Szerkesztes(lista.SelectedItem as POTLEK);
            ujButton.Click += (s, e) => Szerkesztes(null);
            // Each item shows as "POTAZON - POTNEV" instead of the entity's default text.
            lista.Format += (s, e) => e.Value = ((POTLEK)e.ListItem).POTAZON + " - " + ((POTLEK)e.ListItem).POTNEV;
            ListaBetoltese();
        }

        private void ListaBetoltese()
        {
            // Assigning a new list to DataSource refreshes the items after each edit.
            lista.DataSource = Adatbazis.DB.DbForintBer.POTLEK.Where(p => p.VAzon == Globalis.AktualisVAzon || p.VAzon == null).OrderBy(p => p.POTAZON).ToList();
        }

        private void Szerkesztes(POTLEK potlek)
        {
            // -1 asks the editor for a new row; otherwise it edits the pótlék with the given
            // POTAZON.
            BerpotlekokSzerkForm szerkeszto = new BerpotlekokSzerkForm { AktualisBerpotlekAzonosito = potlek == null ? -1 : potlek.POTAZON };
            szerkeszto.BezarEvent += ListaBetoltese;
            szerkeszto.ShowDialog(this);
        }
    }
}

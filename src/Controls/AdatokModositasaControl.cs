using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A számfejtés utólag (nem számolással) módosított adatainak listája; a számfejtő ablak "Módosított adatok" fülén látszik.
    /// </summary>
    public class AdatokModositasaControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public AdatokModositasaControl()
        {
            grid.Columns.Add("Azonosito", "Módosítás azonosítója");
            grid.Columns.Add("Szamfejtes", "Számfejtés");
            Controls.Add(grid);
        }

        /// <summary>A számfejtés módosított adatainak betöltése.</summary>
        public void GridBetolt(SZAMFEJT szamfejtes)
        {
            grid.Rows.Clear();
            foreach (SzamfejtModositottAdat adat in szamfejtes.SzamfejtModositottAdat.OrderBy(a => a.ID))
                grid.Rows.Add(adat.ID, adat.SZAMFAZON);
        }
    }
}

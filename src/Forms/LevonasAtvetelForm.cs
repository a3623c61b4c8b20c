using System;
using System.Drawing;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Az előző évi adatok átvételekor: egy maximált levonás idei összege eltér az előző évben még fennálló tartozástól.
    /// A felhasználó dönt, hogy átírja-e (Atir); Mindig: a döntés a további levonásokra is érvényes, nem kérdez újra.
    /// </summary>
    public class LevonasAtvetelForm : OsForm
    {
        public bool Mindig;
        public bool Atir;

        private readonly Label szovegLabel;
        private readonly CheckBox mindigChBox;
        private readonly Button atirButton, nemButton;

        public LevonasAtvetelForm()
        {
            szovegLabel = new Label { Name = "szovegLabel", Location = new Point(12, 12), Size = new Size(456, 110) };
            mindigChBox = new CheckBox { Name = "mindigChBox", Text = "A többi levonásnál is így", Location = new Point(12, 130), Size = new Size(260, 22) };
            atirButton = new Button { Name = "atirButton", Text = "Átír", Location = new Point(292, 160), Size = new Size(85, 27) };
            nemButton = new Button { Name = "nemButton", Text = "Nem", Location = new Point(383, 160), Size = new Size(85, 27) };
            atirButton.Click += (s, e) => Valasz(true);
            nemButton.Click += (s, e) => Valasz(false);
            Controls.AddRange(new Control[] { szovegLabel, mindigChBox, atirButton, nemButton });
            ClientSize = new Size(480, 199);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Text = "Levonás átvétele";
            AcceptButton = atirButton;
            EscGomb = nemButton;
        }

        /// <summary>A jogviszony idei levonása (ujLevonas) és az előző évből még fennálló összeg és kamat.</summary>
        public void AdatokBetolt(decimal ujosszeg, decimal regiKamat, JOGLEVON ujLevonas)
        {
            string nev = ujLevonas.JOGVISZONY != null && ujLevonas.JOGVISZONY.SZEMELY != null
                ? ujLevonas.JOGVISZONY.SZEMELY.VEZNEV + " " + ujLevonas.JOGVISZONY.SZEMELY.UTONEV + ": " : "";
            szovegLabel.Text = nev + "a(z) " + ujLevonas.LEVAZON + " kódú levonás idei maximuma " + ujLevonas.LEVMAX.toStringHu() + " Ft, kamata "
                + (ujLevonas.OsszesFizetnedoKamat - ujLevonas.OsszesKifizetettKamat).toStringHu() + " Ft.\n\n"
                + "Az előző évi adatok szerint még fennálló összeg " + ujosszeg.toStringHu() + " Ft, kamat " + regiKamat.toStringHu() + " Ft.\n\n"
                + "Átírja a levonás maximumát a fennálló összegre?";
        }

        private void Valasz(bool atir)
        {
            Atir = atir;
            Mindig = mindigChBox.Checked;
            Close();
        }
    }
}

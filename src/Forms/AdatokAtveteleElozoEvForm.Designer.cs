using System.Drawing;
using System.Windows.Forms;

namespace Ber
{
    // Az AdatokAtveteleElozoEvForm tervezői része: az előző évi adatbázis fájlja, a cégei, az átvétel beállításai, az Átvétel és a Bezár gomb.
    partial class AdatokAtveteleElozoEvForm
    {
        private Label fajlLabel, cegekLabel, szemelyekLabel, berLevonasLabel, allapotLabel;
        private TextBox fajlTextBox;
        private Button tallozasButton, atvetelButton, bezarButton;
        private CheckedListBox cegekListBox;
        private CheckBox cegTorzsadatChBox, TorzsadatokChBox, TorzsadatokTolreseChBox, SzamfejtesAdatokChBox;
        private ListaUserControl AtveendoSzemelyekLista, berLevonasKodLista;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            fajlLabel = new Label { Name = "fajlLabel", Text = "Előző évi adatbázis:", Location = new Point(12, 15), Size = new Size(130, 20) };
            fajlTextBox = new TextBox { Name = "fajlTextBox", Location = new Point(145, 12), Size = new Size(380, 22) };
            tallozasButton = new Button { Name = "tallozasButton", Text = "Tallózás...", Location = new Point(535, 11), Size = new Size(85, 25) };
            tallozasButton.Click += new System.EventHandler(TallozasButton_Click);

            cegekLabel = new Label { Name = "cegekLabel", Text = "Átveendő cégek:", Location = new Point(12, 45), Size = new Size(130, 20) };
            cegekListBox = new CheckedListBox { Name = "cegekListBox", Location = new Point(145, 45), Size = new Size(475, 130), CheckOnClick = true, DisplayMember = "Szoveg" };

            cegTorzsadatChBox = new CheckBox { Name = "cegTorzsadatChBox", Text = "A cég adatainak, személyeinek és jogviszonyainak átvétele", Location = new Point(145, 185), Size = new Size(475, 22), Checked = true };
            cegTorzsadatChBox.CheckedChanged += new System.EventHandler(cegTorzsadatChBox_CheckedChanged);
            TorzsadatokChBox = new CheckBox { Name = "TorzsadatokChBox", Text = "A törzsadatok (bérpótlékok, levonások, juttatások) átvétele", Location = new Point(165, 210), Size = new Size(455, 22), Checked = true };
            TorzsadatokTolreseChBox = new CheckBox { Name = "TorzsadatokTolreseChBox", Text = "A korábbi átvételek törzsadat-kódcseréinek törlése", Location = new Point(165, 235), Size = new Size(455, 22) };
            SzamfejtesAdatokChBox = new CheckBox { Name = "SzamfejtesAdatokChBox", Text = "Az előző évi számfejtési adatok (szabadság, járulékalapok, távollétek) átvétele", Location = new Point(145, 260), Size = new Size(475, 22), Checked = true };

            szemelyekLabel = new Label { Name = "szemelyekLabel", Text = "Átveendő személyek:", Location = new Point(12, 293), Size = new Size(130, 20) };
            AtveendoSzemelyekLista = new ListaUserControl { Name = "AtveendoSzemelyekLista", Location = new Point(145, 290), Width = 475, AzonositoLatszik = false };
            berLevonasLabel = new Label { Name = "berLevonasLabel", Text = "Bérátutalás levonása:", Location = new Point(12, 323), Size = new Size(130, 20) };
            berLevonasKodLista = new ListaUserControl { Name = "berLevonasKodLista", Location = new Point(145, 320), Width = 475, LehetUres = true };
            toolTip.SetToolTip(berLevonasKodLista, "Az előző évi levonás, amellyel a bért bankszámlára utalták: a jogviszony bérfizetési módja átutalás lesz.");

            allapotLabel = new Label { Name = "allapotLabel", Location = new Point(12, 362), Size = new Size(420, 20) };
            atvetelButton = new Button { Name = "atvetelButton", Text = "Átvétel", Location = new Point(445, 358), Size = new Size(85, 27) };
            atvetelButton.Click += new System.EventHandler(AtvetelButton_Click);
            bezarButton = new Button { Name = "bezarButton", Text = "Bezár", Location = new Point(535, 358), Size = new Size(85, 27) };
            bezarButton.Click += new System.EventHandler(BezarButton_Click);

            Controls.AddRange(new Control[] { fajlLabel, fajlTextBox, tallozasButton, cegekLabel, cegekListBox, cegTorzsadatChBox, TorzsadatokChBox,
                TorzsadatokTolreseChBox, SzamfejtesAdatokChBox, szemelyekLabel, AtveendoSzemelyekLista, berLevonasLabel, berLevonasKodLista,
                allapotLabel, atvetelButton, bezarButton });
            AcceptButton = atvetelButton;
            ClientSize = new Size(634, 397);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AdatokAtveteleElozoEvForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Előző évi adatok átvétele";
        }
    }
}

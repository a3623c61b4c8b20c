using System.Drawing;
using System.Windows.Forms;

namespace Ber
{
    // A SzamfejtesEgyebForm tervezői része: a két első darab (Ber/Szamfejtes, ImportSuite) által használt vezérlők egyszerű elrendezésben.
    partial class SzamfejtesEgyebForm
    {
        private Label labelFH90;
        private ToolTip toolTip_auto;
        private TabControl tabControl;
        private TabPage adatokTabPage;
        private Button MentesButton, SzamolButton, MegseButton;

        // bevitel
        private Button JogviszonyButton, FelosztasButton, EgyebJuttatasokButton, LevonasokButton, TBEllatasokButton;
        private TextBox kifnapTextBox, MegnevezesTextBox, szerzodesDatumTextBox, tevTextBox, levonasokTextBox, tbEllatasokTextBox;
        private ListaUserControl kltsHelyListaControl, EgyebJuttatasokListaControl, SZJALenemvonLista, AlkMinosegeListaControl;
        private Label kltsHelyLabel, tbEllatasokLabel, OsszegLabel, AlapLabel, EgyebNemPenzbeliLabel, EURNapLabel, EURArfolyamLabel, EUROsszegLabel, MashonnanHozotSzochjMagLabel;
        private CalcBox BruttoJovedelemCalcBox, AdoalapCalcBox, EURNapCalcBox, EURArfolyamCalcBox, EUROsszegCalcBox, szerzDijAranyCalcBox, MashonnanHozotSzochjMagCalcBox;
        private GroupBox OsztalekelolegGroupBox;
        private CalcBox OsztalekelolegAlapCalcBox, OsztalekelolegAdoCalcBox, OsztalekelolegTargyeviAlapCalcBox, OsztalekelolegTargyeviAdoCalcBox;

        // eredmények (…Statikus: a felirat, mellette az összeg)
        private Label KedvezmenyekLabel, szemKedvLabelStatikus, szemKedvLabel, hazasKedvLabelStatikus, hazasKedvLabel, csalKedvLabelStatikus, csalKedvLabel,
            CsaladiJarKedvLabel, csalJarKedvLabel, szjaLabelStatikus, szjaLabel, LeNemVonSZJALabelStatikus, LeNemVonSZJALabel,
            OsztalekElolegLabelStatikus, OsztalekElolegLabel, nyugdJarLabelStatikus, nyugdJarLabel, termEBjarLabelStatikus, termEBjarLabel,
            penzEBjarLabelStatikus, penzEBjarLabel, TbJarLabelStatikus, TbJarLabel, SzochjMaganszemelyOsszegLabelStatikus, SzochjMaganszemelyOsszegLabel,
            EKHOMaganszemelyLabelStatikus, ekhoMaganszemelyLabel, SZOCHOKIVALabelStatikus, SZOCHOKIVALabel, osszevonandoSzochjLabelStatikus, osszevonandoSzochjLabel,
            berenKivSZJALabelStatikus, berenKivSZJALabel, nemBerenKivSZJALabelStatikus, nemBerenKivSZJALabel,
            SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus, SzochjKIVAMunkaltatoBerenkivuliOsszegLabel,
            SzochjKIVANEMBerenkivuliOsszegStatikus, SzochjKIVANEMBerenkivuliOsszeg, ekhoCegesLabelStatikus, ekhoCegesLabel, kifizetendoLabel;
        private TextBox kifizetendoTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip_auto != null) toolTip_auto.Dispose();
            base.Dispose(disposing);
        }

        // új vezérlő a szülőn; a címke balra igazított, a szám jobbra
        private static T Vezerlo<T>(Control szulo, string nev, int x, int y, int szelesseg, string szoveg = null) where T : Control, new()
        {
            T vezerlo = new T { Name = nev, Location = new Point(x, y), Size = new Size(szelesseg, vezerloMagassag(typeof(T))) };
            if (szoveg != null) vezerlo.Text = szoveg;
            Label cimke = vezerlo as Label;
            if (cimke != null) cimke.TextAlign = ContentAlignment.MiddleLeft;
            CalcBox szam = vezerlo as CalcBox;
            if (szam != null) { szam.VanFormazas = true; szam.Szamologep = true; }
            szulo.Controls.Add(vezerlo);
            return vezerlo;
        }

        private static int vezerloMagassag(System.Type tipus)
        {
            return tipus == typeof(Button) ? 25 : tipus == typeof(ListaUserControl) ? 25 : 22;
        }

        // felirat és érték egy sorban az eredmények oszlopában
        private void Eredmeny(out Label statikus, out Label ertek, string nevStatikus, string nevErtek, string felirat, int sor)
        {
            statikus = Vezerlo<Label>(adatokTabPage, nevStatikus, 480, 150 + sor * 19, 250, felirat);
            ertek = Vezerlo<Label>(adatokTabPage, nevErtek, 735, 150 + sor * 19, 110, "0");
            ertek.TextAlign = ContentAlignment.MiddleRight;
            statikus.Height = ertek.Height = 18;
        }

        private void InitializeComponent()
        {
            toolTip_auto = new ToolTip();
            labelFH90 = new Label { Name = "labelFH90", Dock = DockStyle.Top, Height = 35, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter, Text = "Egyéb jogviszony számfejtése" };
            tabControl = new TabControl { Name = "tabControl", Location = new Point(8, 40), Size = new Size(987, 575) };
            adatokTabPage = new TabPage { Name = "adatokTabPage", Text = "Adatok" };
            tabControl.TabPages.Add(adatokTabPage);
            SuspendLayout();

            // bevitel, bal oszlop
            int x = 10, mx = 215, s = 28, y = 8;
            JogviszonyButton = Vezerlo<Button>(adatokTabPage, "JogviszonyButton", mx, y, 120, "Jogviszony (Ctrl-J)");
            FelosztasButton = Vezerlo<Button>(adatokTabPage, "FelosztasButton", mx + 125, y, 120, "Felosztás (Ctrl-F)");
            FelosztasButton.Enabled = false;
            y += s; Vezerlo<Label>(adatokTabPage, "kifnapLabel", x, y, 200, "Kifizetés napja:");
            kifnapTextBox = Vezerlo<TextBox>(adatokTabPage, "kifnapTextBox", mx, y, 100);
            y += s; kltsHelyLabel = Vezerlo<Label>(adatokTabPage, "kltsHelyLabel", x, y, 200, "Költséghely:");
            kltsHelyListaControl = Vezerlo<ListaUserControl>(adatokTabPage, "kltsHelyListaControl", mx, y, 245);
            kltsHelyListaControl.LehetUres = true;
            y += s; Vezerlo<Label>(adatokTabPage, "jogcimLabel", x, y, 200, "Jogcím (F1):");
            EgyebJuttatasokListaControl = Vezerlo<ListaUserControl>(adatokTabPage, "EgyebJuttatasokListaControl", mx, y, 215);
            EgyebJuttatasokListaControl.SorokSzama = 12;
            EgyebJuttatasokButton = Vezerlo<Button>(adatokTabPage, "EgyebJuttatasokButton", mx + 220, y, 25, "…");
            y += s; Vezerlo<Label>(adatokTabPage, "megnevezesLabel", x, y, 200, "Jogviszony megnevezése:");
            MegnevezesTextBox = Vezerlo<TextBox>(adatokTabPage, "MegnevezesTextBox", mx, y, 245);
            y += s; OsszegLabel = Vezerlo<Label>(adatokTabPage, "OsszegLabel", x, y, 200, "Bruttó jövedelem:");
            BruttoJovedelemCalcBox = Vezerlo<CalcBox>(adatokTabPage, "BruttoJovedelemCalcBox", mx, y, 120);
            y += s; AlapLabel = Vezerlo<Label>(adatokTabPage, "AlapLabel", x, y, 200, "Adóalap összege:");
            AdoalapCalcBox = Vezerlo<CalcBox>(adatokTabPage, "AdoalapCalcBox", mx, y, 120);
            BruttoJovedelemCalcBox.KeziModEngedelyezett = AdoalapCalcBox.KeziModEngedelyezett = true;
            BruttoJovedelemCalcBox.LehetUres = AdoalapCalcBox.LehetUres = true;
            BruttoJovedelemCalcBox.EgysegLathato = AdoalapCalcBox.EgysegLathato = true;
            y += s; EgyebNemPenzbeliLabel = Vezerlo<Label>(adatokTabPage, "EgyebNemPenzbeliLabel", x, y, 455);
            y += s; EURNapLabel = Vezerlo<Label>(adatokTabPage, "EURNapLabel", x, y, 200, "Napok száma:");
            EURNapCalcBox = Vezerlo<CalcBox>(adatokTabPage, "EURNapCalcBox", mx, y, 80);
            y += s; EURArfolyamLabel = Vezerlo<Label>(adatokTabPage, "EURArfolyamLabel", x, y, 200, "EUR árfolyam:");
            EURArfolyamCalcBox = Vezerlo<CalcBox>(adatokTabPage, "EURArfolyamCalcBox", mx, y, 80);
            EURArfolyamCalcBox.MaxTizedesJegy = 2;
            y += s; EUROsszegLabel = Vezerlo<Label>(adatokTabPage, "EUROsszegLabel", x, y, 200, "Összeg (EUR):");
            EUROsszegCalcBox = Vezerlo<CalcBox>(adatokTabPage, "EUROsszegCalcBox", mx, y, 120);
            EUROsszegCalcBox.MaxTizedesJegy = 2;
            y += s; Vezerlo<Label>(adatokTabPage, "szjaLenemvonLabel", x, y, 200, "SZJA le nem vonásának oka:");
            SZJALenemvonLista = Vezerlo<ListaUserControl>(adatokTabPage, "SZJALenemvonLista", mx, y, 245);
            SZJALenemvonLista.LehetUres = true;
            y += s; Vezerlo<Label>(adatokTabPage, "alkMinLabel", x, y, 200, "Alkalmazás minősége:");
            AlkMinosegeListaControl = Vezerlo<ListaUserControl>(adatokTabPage, "AlkMinosegeListaControl", mx, y, 245);
            AlkMinosegeListaControl.LehetUres = true;
            AlkMinosegeListaControl.SorokSzama = 12;
            y += s; Vezerlo<Label>(adatokTabPage, "szerzodesDatumLabel", x, y, 200, "Felhasználási szerződés kelte:");
            szerzodesDatumTextBox = Vezerlo<TextBox>(adatokTabPage, "szerzodesDatumTextBox", mx, y, 100);
            y += s; Vezerlo<Label>(adatokTabPage, "szerzDijAranyLabel", x, y, 200, "Szerzői díj aránya:");
            szerzDijAranyCalcBox = Vezerlo<CalcBox>(adatokTabPage, "szerzDijAranyCalcBox", mx, y, 80);
            szerzDijAranyCalcBox.Egyseg = CalcBox.Mertekegyseg.Szazalek;
            szerzDijAranyCalcBox.EgysegLathato = true;
            szerzDijAranyCalcBox.MaxTizedesJegy = 2;
            szerzDijAranyCalcBox.MaxErtek = 100;
            y += s; Vezerlo<Label>(adatokTabPage, "tevLabel", x, y, 200, "Felhasználási tevékenység:");
            tevTextBox = Vezerlo<TextBox>(adatokTabPage, "tevTextBox", mx, y, 245);
            y += s; MashonnanHozotSzochjMagLabel = Vezerlo<Label>(adatokTabPage, "MashonnanHozotSzochjMagLabel", x, y, 200, "Máshonnan hozott szocho-alap:");
            MashonnanHozotSzochjMagCalcBox = Vezerlo<CalcBox>(adatokTabPage, "MashonnanHozotSzochjMagCalcBox", mx, y, 120);
            y += s; Vezerlo<Label>(adatokTabPage, "levonasokLabel", x, y, 200, "Levonások:");
            levonasokTextBox = Vezerlo<TextBox>(adatokTabPage, "levonasokTextBox", mx, y, 110);
            LevonasokButton = Vezerlo<Button>(adatokTabPage, "LevonasokButton", mx + 115, y, 130, "Levonások");
            y += s; tbEllatasokLabel = Vezerlo<Label>(adatokTabPage, "tbEllatasokLabel", x, y, 200, "TB ellátások:");
            tbEllatasokTextBox = Vezerlo<TextBox>(adatokTabPage, "tbEllatasokTextBox", mx, y, 110);
            TBEllatasokButton = Vezerlo<Button>(adatokTabPage, "TBEllatasokButton", mx + 115, y, 130, "TB ellátások");
            foreach (TextBox csakOlvas in new[] { levonasokTextBox, tbEllatasokTextBox })
            {
                csakOlvas.ReadOnly = true;
                csakOlvas.TabStop = false;
                csakOlvas.TextAlign = HorizontalAlignment.Right;
            }

            // osztalékelőleg, jobb oszlop felül
            OsztalekelolegGroupBox = Vezerlo<GroupBox>(adatokTabPage, "OsztalekelolegGroupBox", 480, 4, 470, "Osztalékelőleg");
            OsztalekelolegGroupBox.Height = 138;
            Vezerlo<Label>(OsztalekelolegGroupBox, "osztAlapLabel", 10, 22, 200, "Előleg alapja:");
            OsztalekelolegAlapCalcBox = Vezerlo<CalcBox>(OsztalekelolegGroupBox, "OsztalekelolegAlapCalcBox", 250, 22, 120);
            Vezerlo<Label>(OsztalekelolegGroupBox, "osztAdoLabel", 10, 50, 200, "Előleg adója:");
            OsztalekelolegAdoCalcBox = Vezerlo<CalcBox>(OsztalekelolegGroupBox, "OsztalekelolegAdoCalcBox", 250, 50, 120);
            Vezerlo<Label>(OsztalekelolegGroupBox, "osztTargyeviAlapLabel", 10, 78, 230, "Tárgyévi előleg alapja:");
            OsztalekelolegTargyeviAlapCalcBox = Vezerlo<CalcBox>(OsztalekelolegGroupBox, "OsztalekelolegTargyeviAlapCalcBox", 250, 78, 120);
            Vezerlo<Label>(OsztalekelolegGroupBox, "osztTargyeviAdoLabel", 10, 106, 230, "Tárgyévi előleg adója:");
            OsztalekelolegTargyeviAdoCalcBox = Vezerlo<CalcBox>(OsztalekelolegGroupBox, "OsztalekelolegTargyeviAdoCalcBox", 250, 106, 120);

            // eredmények
            KedvezmenyekLabel = Vezerlo<Label>(adatokTabPage, "KedvezmenyekLabel", 480, 150 - 19, 250, "Kedvezmények:");
            KedvezmenyekLabel.Font = new Font(Font, FontStyle.Bold);
            int r = 0;
            Eredmeny(out szemKedvLabelStatikus, out szemKedvLabel, "szemKedvLabelStatikus", "szemKedvLabel", "Személyi kedvezmény:", r++);
            Eredmeny(out hazasKedvLabelStatikus, out hazasKedvLabel, "hazasKedvLabelStatikus", "hazasKedvLabel", "Első házasok kedvezménye:", r++);
            Eredmeny(out csalKedvLabelStatikus, out csalKedvLabel, "csalKedvLabelStatikus", "csalKedvLabel", "Családi kedvezmény:", r++);
            Eredmeny(out CsaladiJarKedvLabel, out csalJarKedvLabel, "CsaladiJarKedvLabel", "csalJarKedvLabel", "Családi járulékkedvezmény:", r++);
            Eredmeny(out szjaLabelStatikus, out szjaLabel, "szjaLabelStatikus", "szjaLabel", "SZJA:", r++);
            Eredmeny(out LeNemVonSZJALabelStatikus, out LeNemVonSZJALabel, "LeNemVonSZJALabelStatikus", "LeNemVonSZJALabel", "Le nem vont SZJA:", r++);
            Eredmeny(out OsztalekElolegLabelStatikus, out OsztalekElolegLabel, "OsztalekElolegLabelStatikus", "OsztalekElolegLabel", "Osztalékelőleg adója:", r++);
            Eredmeny(out nyugdJarLabelStatikus, out nyugdJarLabel, "nyugdJarLabelStatikus", "nyugdJarLabel", "Nyugdíjjárulék:", r++);
            Eredmeny(out termEBjarLabelStatikus, out termEBjarLabel, "termEBjarLabelStatikus", "termEBjarLabel", "Természetbeni eb. járulék:", r++);
            Eredmeny(out penzEBjarLabelStatikus, out penzEBjarLabel, "penzEBjarLabelStatikus", "penzEBjarLabel", "Pénzbeli eb. járulék:", r++);
            Eredmeny(out TbJarLabelStatikus, out TbJarLabel, "TbJarLabelStatikus", "TbJarLabel", "Tb-járulék:", r++);
            Eredmeny(out SzochjMaganszemelyOsszegLabelStatikus, out SzochjMaganszemelyOsszegLabel, "SzochjMaganszemelyOsszegLabelStatikus", "SzochjMaganszemelyOsszegLabel", "Magánszemély szochója:", r++);
            Eredmeny(out EKHOMaganszemelyLabelStatikus, out ekhoMaganszemelyLabel, "EKHOMaganszemelyLabelStatikus", "ekhoMaganszemelyLabel", "EKHO (magánszemély):", r++);
            r++;
            Eredmeny(out SZOCHOKIVALabelStatikus, out SZOCHOKIVALabel, "SZOCHOKIVALabelStatikus", "SZOCHOKIVALabel", "Szocho / KIVA (munkáltató):", r++);
            Eredmeny(out osszevonandoSzochjLabelStatikus, out osszevonandoSzochjLabel, "osszevonandoSzochjLabelStatikus", "osszevonandoSzochjLabel", "Szocho az összevonandó jövedelem után:", r++);
            Eredmeny(out berenKivSZJALabelStatikus, out berenKivSZJALabel, "berenKivSZJALabelStatikus", "berenKivSZJALabel", "Béren kívüli juttatás SZJA:", r++);
            Eredmeny(out nemBerenKivSZJALabelStatikus, out nemBerenKivSZJALabel, "nemBerenKivSZJALabelStatikus", "nemBerenKivSZJALabel", "Egyes meghat. juttatás SZJA:", r++);
            Eredmeny(out SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus, out SzochjKIVAMunkaltatoBerenkivuliOsszegLabel, "SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus", "SzochjKIVAMunkaltatoBerenkivuliOsszegLabel", "Béren kívüli juttatás szocho/KIVA:", r++);
            Eredmeny(out SzochjKIVANEMBerenkivuliOsszegStatikus, out SzochjKIVANEMBerenkivuliOsszeg, "SzochjKIVANEMBerenkivuliOsszegStatikus", "SzochjKIVANEMBerenkivuliOsszeg", "Egyes meghat. juttatás szocho/KIVA:", r++);
            Eredmeny(out ekhoCegesLabelStatikus, out ekhoCegesLabel, "ekhoCegesLabelStatikus", "ekhoCegesLabel", "EKHO (munkáltató):", r++);
            // a kifizetendő a gombsorban
            kifizetendoLabel = Vezerlo<Label>(this, "kifizetendoLabel", 600, 628, 100, "Kifizetendő:");
            kifizetendoLabel.Font = new Font(Font, FontStyle.Bold);
            kifizetendoTextBox = Vezerlo<TextBox>(this, "kifizetendoTextBox", 700, 628, 130);
            kifizetendoTextBox.ReadOnly = true;
            kifizetendoTextBox.TabStop = false;
            kifizetendoTextBox.TextAlign = HorizontalAlignment.Right;

            // gombok
            MegseButton = new Button { Name = "MegseButton", Text = "Mégse (Esc)", Location = new Point(12, 625), Size = new Size(144, 27), TabStop = false };
            SzamolButton = new Button { Name = "SzamolButton", Text = "Számol (S)", Location = new Point(430, 625), Size = new Size(144, 27) };
            MentesButton = new Button { Name = "MentesButton", Text = "Mentés (Ctrl-Ent)", Location = new Point(847, 625), Size = new Size(144, 27) };

            // események
            JogviszonyButton.Click += JogviszonyButton_Click;
            LevonasokButton.Click += LevonasokButton_Click;
            EgyebJuttatasokButton.Click += EgyebJuttatasokButton_Click;
            EgyebJuttatasokListaControl.SelectedItemChangedEvent += EgyebJuttatasokListaControl_SelectedItemChangedEvent;
            EgyebJuttatasokListaControl.Validating += EgyebJuttatasokListaControl_Validating;
            kifnapTextBox.Validating += kifnapTextBox_Validating;
            szerzodesDatumTextBox.Validating += szerzodesDatumTextBox_Validating;
            SzamolButton.Click += SzamolButton_Click;
            MentesButton.Click += MentesButton_Click;
            MegseButton.Click += MegseButton_Click;
            KeyDown += SzamfejtesEgyebForm_KeyDown;
            MegjelentEvent += SzamfejtesEgyebForm_MegjelentEvent;

            // SzamfejtesEgyebForm
            ClientSize = new Size(1003, 663);
            Controls.Add(tabControl);
            Controls.Add(MegseButton);
            Controls.Add(SzamolButton);
            Controls.Add(MentesButton);
            Controls.Add(labelFH90);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "SzamfejtesEgyebForm";
            Text = "Egyéb jogviszony számfejtése";
            ResumeLayout(false);
        }
    }
}

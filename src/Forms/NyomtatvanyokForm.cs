/*
 * Builds ÁNYK import XML for the return chosen from a fixed list, adapting the parameter controls
 * to what that return's constructor needs. Each entry from Nyomtatvanyok carries flags and a
 * factory. NyomtatvanyValtozott reads the flags to enable, reset and fill the controls, and the
 * private properties read those controls back when the factory runs. NyomtatvanyKeszites checks
 * the required input, runs the factory and Letrehoz, and shows the messages on the ÁNYK panel. It
 * saves the file under a name built from the return code, month, company and person, and keeps the
 * person and employment lists index-parallel with their controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber.CustomControls;

namespace Ber
{
    /// <summary>
    /// A bevallások (ÁNYK import XML) készítése a főablakból: a kiválasztott nyomtatvány a hónappal/időszakkal, a személyekkel
    /// vagy a jogviszonnyal, a bevallás jellegével és a kódjaival; a "Létrehoz" lefuttatja a generátort, a hibáit és
    /// figyelmeztetéseit az ÁNYK panelen mutatja, az XML-t az import mappába menti. Innen nyílik a 01/NY bevallás és a
    /// TB kifizetőhelyi elszámolás is.
    /// </summary>
    public class NyomtatvanyokForm : OsForm
    {
        /// <summary>
        /// Nincs disables both month fields, Honap uses only the start month, and TolIg uses both.
        /// </summary>
        private enum Idoszak { Nincs, Honap, TolIg }

        /// <summary>Egy nyomtatvány: a neve, a fájlnév kódja, mit kér a konstruktora, és hogyan készül.</summary>
        private class NyomtatvanyLeiras
        {
            /// <summary>
            /// Kod starts the saved file name; ToString gives the text the list box shows.
            /// </summary>
            public string Nev, Kod;
            public Idoszak Idoszak;
            /// <summary>
            /// Szemelyekkel and EgySzemellyel enable the person list, and EgySzemellyel also forces
            /// a single check; Tipussal enables the type combo; Vonalkoddal allows a barcode for
            /// corrections.
            /// </summary>
            public bool Szemelyekkel, EgySzemellyel, Tipussal, Vonalkoddal;
            public bool Jogviszonnyal;
            public Szamfejtes.Tipus? JogviszonyTipus;
            public IEnumerable<ListBoxDataSource> Kodok;
            public string KodCimke;
            /// <summary>
            /// The factory receives the form so it can read the current selections through the
            /// private properties.
            /// </summary>
            public Func<NyomtatvanyokForm, NyomtatvanyAlap> Letrehozo;
            public override string ToString() { return Nev; }
        }

        private Label labelFH90;
        private ListBox nyomtatvanyLista;
        private NumericUpDown honapTol, honapIg;
        private CheckedListBox szemelyLista;
        private ComboBox jogviszonyValaszto, tipusValaszto, kodValaszto;
        private TextBox vonalkodTextBox;
        private Label kodLabel;
        private Button letrehozButton, ny01Button, tbKifizetohelyButton, bezarButton;
        private ANYKControl anykControl;
        /// <summary>
        /// Same order as the items of szemelyLista, so a checked index picks the person directly.
        /// </summary>
        private List<SZEMELY> szemelyek;
        /// <summary>
        /// Index-parallel with jogviszonyValaszto and rebuilt whenever the selected return changes.
        /// </summary>
        private List<JOGVISZONY> jogviszonyok = new List<JOGVISZONY>();
        /// <summary>
        /// Set while the code changes check states itself, so SzemelyLista_ItemCheck does not react
        /// to those changes.
        /// </summary>
        private bool egySzemelyTiltas;

        public NyomtatvanyokForm()
        {
            InitializeComponent();
            honapTol.Value = honapIg.Value = Globalis.AktualisHonapInt;
            szemelyek = Adatbazis.DB.Szemelyek().ToList().OrderBy(sz => sz.TeljesNev()).ToList();
            // Every person starts checked.
            foreach (SZEMELY szemely in szemelyek) szemelyLista.Items.Add(szemely.TeljesNev() + " (" + szemely.ADOAZON + ")", true);
            // Tipus casts the selected index to BevallasTipus, so this order must match that
            // enum's order.
            tipusValaszto.Items.AddRange(new object[] { "Normál", "Helyesbítés", "Önellenőrzés", "Helyesbítés és önellenőrzés" });
            tipusValaszto.SelectedIndex = 0;
            nyomtatvanyLista.Items.AddRange(Nyomtatvanyok().ToArray());
            // Selecting the first entry raises SelectedIndexChanged, wired in InitializeComponent,
            // which runs NyomtatvanyValtozott to set up the controls.
            nyomtatvanyLista.SelectedIndex = 0;
        }

        /// <summary>A generátorok, ahogy a konstruktoruk kéri az adataikat.</summary>
        private static IEnumerable<NyomtatvanyLeiras> Nyomtatvanyok()
        {
            yield return new NyomtatvanyLeiras { Nev = "08 havi bevallás", Kod = Segedeszkoz.SzamfDatumEv + "08", Idoszak = Idoszak.Honap, Szemelyekkel = true, Tipussal = true, Vonalkoddal = true,
                Letrehozo = f => new Nyomtatvany08(f.Szemelyek, f.Tol, f.Ig, f.Tipus, f.Vonalkod) };
            yield return new NyomtatvanyLeiras { Nev = "08INT bevallás (Tbj. 56/A)", Kod = Segedeszkoz.SzamfDatumEv + "08INT", Idoszak = Idoszak.Honap, Szemelyekkel = true, Tipussal = true, Vonalkoddal = true,
                Letrehozo = f => new Nyomtatvany08INT(f.Szemelyek, f.Tol, f.Ig, f.Tipus, f.Vonalkod) };
            // Single() needs exactly one checked person; the single-check handling keeps it at
            // most one, and NyomtatvanyKeszites rejects zero.
            yield return new NyomtatvanyLeiras { Nev = "53 SZJA bevallás", Kod = Segedeszkoz.SzamfDatumEv + "53", EgySzemellyel = true,
                Letrehozo = f => new Nyomtatvany53(f.Szemelyek.Single()) };
            yield return new NyomtatvanyLeiras { Nev = "58 egyéni vállalkozó járulékbevallása", Kod = Segedeszkoz.SzamfDatumEv + "58", Idoszak = Idoszak.TolIg, Tipussal = true, Vonalkoddal = true,
                Letrehozo = f => new Nyomtatvany58(f.Tol, f.Ig, f.Tipus, f.Vonalkod) };
            yield return new NyomtatvanyLeiras { Nev = "KIVA bevallás", Kod = Segedeszkoz.SzamfDatumEv + "KIVA", Kodok = new Allando.KIVABevallasIdoszak(), KodCimke = "Időszak:",
                Letrehozo = f => new NyomtatvanyKIVA(f.ValasztottKod) };
            yield return new NyomtatvanyLeiras { Nev = "M29 adatszolgáltatás", Kod = Segedeszkoz.SzamfDatumEv + "M29", Szemelyekkel = true, Tipussal = true,
                Letrehozo = f => new NyomtatvanyM29(f.Szemelyek, f.Tipus == NyomtatvanyAlap.BevallasTipus.helyesbites || f.Tipus == NyomtatvanyAlap.BevallasTipus.helyesbitesESOnellenorzes) };
            yield return new NyomtatvanyLeiras { Nev = "MAK folyamatos keresőképtelenség", Kod = "MAK", EgySzemellyel = true, KodCimke = "Ellátás:",
                Kodok = new[] { Allando.OEPIgazolasTipus.Tappenz, Allando.OEPIgazolasTipus.BTP, Allando.OEPIgazolasTipus.Gyap },
                Letrehozo = f => new NyomtatvanyMAKKeresokeptelenseg(f.Szemelyek.Single(), f.ValasztottKod) };
            yield return new NyomtatvanyLeiras { Nev = "OEP igénybejelentés (egyéni vállalkozó)", Kod = "OEPV", Jogviszonnyal = true, JogviszonyTipus = Szamfejtes.Tipus.Vallalkozo,
                Kodok = new Allando.OEPIgazolasTipus(), KodCimke = "Ellátás:", Letrehozo = f => f.OEPAdatok(new NyomtatvanyOEPVallalkozo(f.Jogviszony, f.ValasztottKod)) };
            yield return new NyomtatvanyLeiras { Nev = "OEP foglalkoztatói igazolás", Kod = "OEPF", Jogviszonnyal = true,
                Kodok = new Allando.OEPIgazolasTipus(), KodCimke = "Ellátás:", Letrehozo = f => f.OEPAdatok(new NyomtatvanyOEPFoglalkoztatoi(f.Jogviszony, f.ValasztottKod)) };
            yield return new NyomtatvanyLeiras { Nev = "T1044D iskolaszövetkezeti tagok", Kod = Segedeszkoz.SzamfDatumEv + "T1044D",
                Letrehozo = f => new NyomtatvanyT1044D() };
        }

        private NyomtatvanyLeiras Kivalasztott { get { return (NyomtatvanyLeiras)nyomtatvanyLista.SelectedItem; } }
        private DateTime Tol { get { return Segedeszkoz.HonapEleje((int)honapTol.Value); } }
        /// <summary>
        /// For a range the later of the two months is used, so the range never ends before it
        /// starts: start 5 and end 3 give the end of month 5. Otherwise it is the end of the start
        /// month.
        /// </summary>
        private DateTime Ig { get { return Segedeszkoz.HonapVege(Kivalasztott.Idoszak == Idoszak.TolIg ? (int)Math.Max(honapIg.Value, honapTol.Value) : (int)honapTol.Value); } }
        /// <summary>
        /// CheckedIndices come in list order, so people are passed sorted by name.
        /// </summary>
        private List<SZEMELY> Szemelyek { get { return szemelyLista.CheckedIndices.Cast<int>().Select(i => szemelyek[i]).ToList(); } }
        private JOGVISZONY Jogviszony { get { return jogviszonyValaszto.SelectedIndex < 0 ? null : jogviszonyok[jogviszonyValaszto.SelectedIndex]; } }
        private NyomtatvanyAlap.BevallasTipus Tipus { get { return (NyomtatvanyAlap.BevallasTipus)tipusValaszto.SelectedIndex; } }
        private string Vonalkod { get { return vonalkodTextBox.Enabled ? vonalkodTextBox.Text.Trim() : ""; } }
        /// <summary>
        /// Kodok is enumerated in the same order its items were added to kodValaszto, so the index
        /// matches; the result is empty when nothing is selected.
        /// </summary>
        private string ValasztottKod { get { return kodValaszto.SelectedIndex < 0 ? "" : Kivalasztott.Kodok.ElementAt(kodValaszto.SelectedIndex); } }

        // az OEP nyomtatványok a jogviszony OEP igazolásának adataival (jövedelemmel el nem látott időszakok), a nem rendszeres jövedelmek az OEP pótlapéi
        private NyomtatvanyOEPAlap OEPAdatok(NyomtatvanyOEPAlap nyomtatvany)
        {
            // One row per month from 1 to the current month, before AdatForras is called: month 4
            // gives rows with Ho 1 to 4.
            OEPIgazolas igazolas = new OEPIgazolas(Jogviszony.JOGAZON,
                Enumerable.Range(1, Globalis.AktualisHonapInt).Select(h => new OEPIgazolas.JovEllatott { Ho = h.ToString() }).ToList());
            igazolas.AdatForras();
            nyomtatvany.JovedelemmelEllatott = igazolas.JovedelemmelEllatott;
            nyomtatvany.JovElNemlatottAdatok = igazolas.JovElNemlatottAdatok;
            OEPPotlap potlap = new OEPPotlap { JogAzon = Jogviszony.JOGAZON };
            potlap.GridBetolt();
            // The irregular income comes from the OEP supplement grid of the same employment.
            nyomtatvany.NemRendszJov = potlap.GridAdatokFeldolgozasa();
            return nyomtatvany;
        }

        // a kiválasztott nyomtatvány azt kéri, amit a konstruktora
        private void NyomtatvanyValtozott()
        {
            NyomtatvanyLeiras ny = Kivalasztott;
            honapTol.Enabled = ny.Idoszak != Idoszak.Nincs;
            honapIg.Enabled = ny.Idoszak == Idoszak.TolIg;
            // Without a range the disabled end field follows the start month.
            if (ny.Idoszak != Idoszak.TolIg) honapIg.Value = honapTol.Value;
            szemelyLista.Enabled = ny.Szemelyekkel || ny.EgySzemellyel;
            if (ny.EgySzemellyel)
            {
                // Keeps the highlighted person if any, else the first checked one; -1 when neither
                // exists, which unchecks everyone.
                int marad = szemelyLista.SelectedIndex >= 0 ? szemelyLista.SelectedIndex : szemelyLista.CheckedIndices.Cast<int>().DefaultIfEmpty(-1).First();
                egySzemelyTiltas = true;
                for (int i = 0; i < szemelyLista.Items.Count; i++) szemelyLista.SetItemChecked(i, i == marad);
                egySzemelyTiltas = false;
            }
            jogviszonyValaszto.Enabled = ny.Jogviszonnyal;
            jogviszonyValaszto.Items.Clear();
            // Employment records for the return's type, sorted by person name; an empty list for
            // returns that take none.
            jogviszonyok = ny.Jogviszonnyal ? Adatbazis.DB.Jogviszonyok(ny.JogviszonyTipus).ToList().OrderBy(j => j.SZEMELY.TeljesNev()).ToList() : new List<JOGVISZONY>();
            Allando.FoglalkoztatasJellege jellegek = new Allando.FoglalkoztatasJellege();
            jogviszonyValaszto.Items.AddRange(jogviszonyok.Select(j => (object)(j.SZEMELY.TeljesNev() + " - " + jellegek.KeresSzoveg(j.FoglalkozasJellege))).ToArray());
            if (jogviszonyok.Count > 0) jogviszonyValaszto.SelectedIndex = 0;
            tipusValaszto.Enabled = ny.Tipussal;
            // Returns without a type are always made with the first entry, Normál.
            if (!ny.Tipussal) tipusValaszto.SelectedIndex = 0;
            // kodLabel sits in its own row outside Sor, so its caption can change here.
            kodLabel.Text = ny.KodCimke ?? "Kód:";
            kodValaszto.Enabled = ny.Kodok != null;
            kodValaszto.Items.Clear();
            if (ny.Kodok != null)
            {
                kodValaszto.Items.AddRange(ny.Kodok.Select(k => (object)k.Szoveg).ToArray());
                // KIVA: az aktuális hónap negyedéve
                int negyedev = ny.Kodok.ToList().FindIndex(k => k.Azon == "N" + ((Globalis.AktualisHonapInt + 2) / 3));
                kodValaszto.SelectedIndex = Math.Max(negyedev, 0);
            }
            // Runs last, after the type may have been reset to Normál.
            VonalkodAllapota();
        }

        // a helyesbítés a helyesbített bevallás vonalkódját kéri
        private void VonalkodAllapota()
        {
            // A barcode is read only for returns that accept one and only when the type is a
            // correction; Vonalkod returns empty while the box is disabled.
            vonalkodTextBox.Enabled = Kivalasztott.Vonalkoddal &&
                (Tipus == NyomtatvanyAlap.BevallasTipus.helyesbites || Tipus == NyomtatvanyAlap.BevallasTipus.helyesbitesESOnellenorzes);
        }

        private void SzemelyLista_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is applied, so CheckedIndices does not yet hold
            // e.Index; only a user's check on a single-person return unchecks the others.
            if (egySzemelyTiltas || e.NewValue != CheckState.Checked || Kivalasztott == null || !Kivalasztott.EgySzemellyel) return;
            egySzemelyTiltas = true;
            foreach (int i in szemelyLista.CheckedIndices.Cast<int>().ToList()) if (i != e.Index) szemelyLista.SetItemChecked(i, false);
            egySzemelyTiltas = false;
        }

        /// <summary>A kiválasztott nyomtatvány XML-jének teljes neve (az utolsó "Létrehoz" után).</summary>
        public string ElmentettFile { get; private set; }

        /// <summary>
        /// A kiválasztott nyomtatvány elkészítése a megadott adatokkal: Letrehoz, a hibák és figyelmeztetések az ÁNYK panelre,
        /// az XML az import mappába (NY01BevallasForm módján). Null, ha hiányzik, amit a nyomtatvány kér.
        /// </summary>
        public NyomtatvanyAlap NyomtatvanyKeszites()
        {
            NyomtatvanyLeiras leiras = Kivalasztott;
            // && binds tighter than ||, so missing people fail person-based returns and a missing
            // employment fails employment-based ones.
            if ((leiras.Szemelyekkel || leiras.EgySzemellyel) && Szemelyek.Count == 0 || leiras.Jogviszonnyal && Jogviszony == null)
            {
                MsgBox.Figyelmeztetes(leiras.Jogviszonnyal ? "Nincs megfelelő jogviszony a cégnél." : "Jelölje ki a személyt (személyeket)!", "Nyomtatványok");
                return null;
            }

            Program.foForm.progressBar.Minimum = 0;
            Program.foForm.progressBar.Value = 0;
            Program.foForm.progressBar.Visible = true;
            try
            {
                // The factory runs inside try, so a throwing constructor still hides the progress
                // bar.
                NyomtatvanyAlap n = leiras.Letrehozo(this);

                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before Letrehoz blocks the UI thread.
                Application.DoEvents();

                n.Letrehoz();

                this.Cursor = Cursors.Default;

                anykControl.HibaLista(n.HibaLista, n.FigyelmeztetsLista, true);

                string szemelyNev = leiras.EgySzemellyel ? "_" + Segedeszkoz.CleanFileName(Szemelyek.Single().TeljesNev())
                    : leiras.Jogviszonnyal ? "_" + Segedeszkoz.CleanFileName(Jogviszony.SZEMELY.TeljesNev()) : "";
                // The name follows Kod_MM_company code_company name[_person].xml. MM is the
                // current month for returns without a period, else Ig's month, padded so that
                // March gives 03.
                ElmentettFile = Path.Combine(anykControl.ImportMappa(), leiras.Kod + "_" +
                    (leiras.Idoszak == Idoszak.Nincs ? Globalis.AktualisHonapInt : Ig.Month).ToString("D2") + "_" +
                    Segedeszkoz.VAzonMegjelenitFormara(Adatbazis.DB.vallalat.VAzon) + "_" + Segedeszkoz.CleanFileName(Adatbazis.DB.vallalat.VNEV) + szemelyNev + ".xml");
                n.LemezreMent(ElmentettFile);

                anykControl.FileNev = ElmentettFile;
                return n;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                Program.foForm.progressBar.Visible = false;
            }
        }

        private void LetrehozButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The returned form is not needed here; any exception is logged and shown instead
                // of propagating.
                NyomtatvanyKeszites();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MsgBox.Hiba("Nem sikerült elkészíteni a nyomtatványt!", ex);
            }
        }

        private void NY01Button_Click(object sender, EventArgs e)
        {
            NY01BevallasForm ny01 = new NY01BevallasForm();
            ny01.BezarEvent += () => { };   // a Kilép (Esc) csak feliratkozóval zárja be az ablakot
            PopupFormBeallitas(ny01, ny01.Megjelenites, true, true);
        }

        private void TBKifizetohelyButton_Click(object sender, EventArgs e)
        {
            PopupFormBeallitas(new TBKifizetohelyiElszamolasForm(), MegjelenitesiMod.Jobbrol, true, true);
        }

        /// <summary>
        /// Builds a row with a fixed 130-pixel caption, so the fields in every row line up.
        /// </summary>
        private static Control Sor(string cimke, params Control[] kontrollok)
        {
            FlowLayoutPanel sor = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            sor.Controls.Add(new Label { Text = cimke, Width = 130, TextAlign = ContentAlignment.MiddleLeft });
            sor.Controls.AddRange(kontrollok);
            return sor;
        }

        private void InitializeComponent()
        {
            labelFH90 = new Label { Name = "labelFH90", Dock = DockStyle.Top, Height = 35, Font = new Font(Font.FontFamily, 11F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter, Text = "Nyomtatványok" };
            nyomtatvanyLista = new ListBox { Name = "nyomtatvanyLista", Location = new Point(10, 40), Size = new Size(290, 300), IntegralHeight = false };
            honapTol = new NumericUpDown { Name = "honapTol", Minimum = 1, Maximum = 12, Width = 50 };
            honapIg = new NumericUpDown { Name = "honapIg", Minimum = 1, Maximum = 12, Width = 50 };
            szemelyLista = new CheckedListBox { Name = "szemelyLista", Size = new Size(360, 130), CheckOnClick = true, IntegralHeight = false };
            jogviszonyValaszto = new ComboBox { Name = "jogviszonyValaszto", DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            tipusValaszto = new ComboBox { Name = "tipusValaszto", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            vonalkodTextBox = new TextBox { Name = "vonalkodTextBox", Width = 200 };
            kodLabel = new Label { Name = "kodLabel", Width = 130, TextAlign = ContentAlignment.MiddleLeft };
            kodValaszto = new ComboBox { Name = "kodValaszto", DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };

            FlowLayoutPanel parameterek = new FlowLayoutPanel { Location = new Point(310, 40), Size = new Size(510, 300), FlowDirection = FlowDirection.TopDown, WrapContents = false };
            parameterek.Controls.Add(Sor("Hónap(tól-ig):", honapTol, honapIg));
            parameterek.Controls.Add(Sor("Személyek:", szemelyLista));
            parameterek.Controls.Add(Sor("Jogviszony:", jogviszonyValaszto));
            parameterek.Controls.Add(Sor("Jelleg:", tipusValaszto));
            parameterek.Controls.Add(Sor("Vonalkód:", vonalkodTextBox));
            FlowLayoutPanel kodSor = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            kodSor.Controls.AddRange(new Control[] { kodLabel, kodValaszto });
            parameterek.Controls.Add(kodSor);

            anykControl = new ANYKControl { Name = "anykControl", Location = new Point(10, 345), Size = new Size(645, 301), Font = new Font("Verdana", 9.75f) };

            letrehozButton = new Button { Name = "letrehozButton", Text = "Létrehoz (Ctrl-Ent)", Location = new Point(690, 345), Size = new Size(150, 27) };
            ny01Button = new Button { Name = "ny01Button", Text = "01/NY bevallás", Location = new Point(690, 385), Size = new Size(150, 27) };
            tbKifizetohelyButton = new Button { Name = "tbKifizetohelyButton", Text = "TB kifizetőhelyi elszámolás", Location = new Point(690, 415), Size = new Size(150, 40) };
            bezarButton = new Button { Name = "bezarButton", Text = "Bezár (Esc)", Location = new Point(690, 619), Size = new Size(150, 27) };

            toolTip.SetToolTip(vonalkodTextBox, "A helyesbített bevallás vonalkódja");
            nyomtatvanyLista.SelectedIndexChanged += (s, e) => NyomtatvanyValtozott();
            honapTol.ValueChanged += (s, e) => { if (!honapIg.Enabled) honapIg.Value = honapTol.Value; };
            tipusValaszto.SelectedIndexChanged += (s, e) => { if (nyomtatvanyLista.SelectedItem != null) VonalkodAllapota(); };
            szemelyLista.ItemCheck += SzemelyLista_ItemCheck;
            letrehozButton.Click += LetrehozButton_Click;
            ny01Button.Click += NY01Button_Click;
            tbKifizetohelyButton.Click += TBKifizetohelyButton_Click;
            bezarButton.Click += (s, e) => Close();

            ClientSize = new Size(850, 656);
            Controls.AddRange(new Control[] { nyomtatvanyLista, parameterek, anykControl, letrehozButton, ny01Button, tbKifizetohelyButton, bezarButton, labelFH90 });
            Name = "NyomtatvanyokForm";
            Text = "Nyomtatványok";
            StartPosition = FormStartPosition.CenterParent;
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            CtrlEnterGomb = letrehozButton;
        }
    }
}

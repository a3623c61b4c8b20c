/*
 * Lets the user pick one of a fixed set of reports, set the months, employment, deduction, payroll
 * run and switches it needs, then display or print it. Each RiportLeiras holds factories that read
 * the form's current selections when called. A report is therefore built only inside Megjelenites
 * or Nyomtatas, after Kivalasztott checks that the required selections exist. RDLC reports open in
 * ReportForm or go to RiportNyomtatas, and template reports go through RTFViewer. The OEP pótlap
 * is displayed as an editable grid instead. The combo boxes are index-aligned with jogviszonyok,
 * levonasok and szamfejtesek.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ber.CustomControls;

namespace Ber
{
    /// <summary>
    /// A riportok indítása a főablakból: a kiválasztott riport a megadott hónapokkal, jogviszonnyal vagy számfejtéssel
    /// és kapcsolókkal; megjelenítés (ReportForm vagy RTFViewer), nyomtatás és mentés a NyomtatasBeallitasForm-on át.
    /// </summary>
    public class RiportokForm : Form
    {
        /// <summary>Egy riport: a neve, mit kér, és hogyan készül (RDLC: RiportAlap, sablonos: RTFRiportAlap).</summary>
        private class RiportLeiras
        {
            public string Nev;
            /// <summary>
            /// Selections the report needs; Kivalasztott refuses to build it while one is missing.
            /// </summary>
            public bool Jogviszonnyal, Szamfejtessel, Levonassal;
            public bool Potlappal;   // a jogviszony nem rendszeres jövedelmei az OEPPotlap javítható rácsában
            /// <summary>
            /// Every description sets either Rdlc or Rtf; Megjelenites and Nyomtatas treat a null
            /// Rdlc as a template report.
            /// </summary>
            public Func<RiportokForm, RiportAlap> Rdlc;
            public Func<RiportokForm, RTFRiportAlap> Rtf;
            /// <summary>
            /// The report list shows the description through this.
            /// </summary>
            public override string ToString() { return Nev; }
        }

        private readonly ListBox riportLista = new ListBox { Dock = DockStyle.Left, Width = 300 };
        private readonly NumericUpDown honapTol = new NumericUpDown { Minimum = 1, Maximum = 12, Width = 50 };
        private readonly NumericUpDown honapIg = new NumericUpDown { Minimum = 1, Maximum = 12, Width = 50 };
        private readonly ComboBox jogviszonyValaszto = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
        private readonly ComboBox levonasValaszto = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
        private readonly ComboBox szamfejtesValaszto = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
        private readonly ComboBox nyelvValaszto = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly CheckBox szochoLatszik = new CheckBox { Text = "Szocho", AutoSize = true };
        private readonly CheckBox mKeretLatszik = new CheckBox { Text = "Munkaidőkeret", AutoSize = true };
        private readonly CheckBox atvettemLatszik = new CheckBox { Text = "Átvettem szöveg", AutoSize = true };
        private readonly CheckBox koltseghelyenkent = new CheckBox { Text = "Költséghelyenként", AutoSize = true };
        /// <summary>
        /// Passed to the two holiday summaries; starts checked.
        /// </summary>
        private readonly CheckBox csakAktivak = new CheckBox { Text = "Csak aktív jogviszonyok", AutoSize = true, Checked = true };
        private readonly CheckBox osszesitve = new CheckBox { Text = "Összesítve", AutoSize = true };
        private readonly CheckBox csakAlkalmazottak = new CheckBox { Text = "Csak alkalmazottak", AutoSize = true };
        private readonly Button megjelenitesButton = new Button { Text = "Megjelenítés", Width = 150 };
        private readonly Button nyomtatasButton = new Button { Text = "Nyomtatás / mentés", Width = 150 };
        /// <summary>
        /// Set as CancelButton below, so Esc presses it.
        /// </summary>
        private readonly Button bezarButton = new Button { Text = "Bezár", Width = 150, DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Sources of the combo boxes, in the same order as their items.
        /// </summary>
        private List<JOGVISZONY> jogviszonyok;
        private List<JOGLEVON> levonasok;
        private List<SZAMFEJT> szamfejtesek;

        public RiportokForm()
        {
            Text = "Riportok";
            Size = new System.Drawing.Size(940, 490);
            StartPosition = FormStartPosition.CenterParent;
            // Parameter rows stack top to bottom without wrapping, each built by Sor.
            FlowLayoutPanel parameterek = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(8) };
            parameterek.Controls.Add(Sor("Hónaptól-ig:", honapTol, honapIg));
            parameterek.Controls.Add(Sor("Jogviszony:", jogviszonyValaszto));
            parameterek.Controls.Add(Sor("Levonás:", levonasValaszto));
            parameterek.Controls.Add(Sor("Számfejtés:", szamfejtesValaszto));
            parameterek.Controls.Add(Sor("Bérlap nyelve:", nyelvValaszto, szochoLatszik, mKeretLatszik, atvettemLatszik));
            parameterek.Controls.AddRange(new Control[] { koltseghelyenkent, csakAktivak, osszesitve, csakAlkalmazottak });
            parameterek.Controls.Add(Sor("", megjelenitesButton, nyomtatasButton, bezarButton));
            Controls.Add(parameterek);
            Controls.Add(riportLista);
            CancelButton = bezarButton;

            // Both months start at the current payroll month.
            honapTol.Value = honapIg.Value = Globalis.AktualisHonapInt;
            // Sorted by the person's full name, the same order as the combo items.
            jogviszonyok = Adatbazis.DB.Jogviszonyok(false).ToList().OrderBy(j => j.SZEMELY.TeljesNev()).ToList();
            jogviszonyValaszto.Items.AddRange(jogviszonyok.Select(j => (object)(j.SZEMELY.TeljesNev() + " - " + new Allando.FoglalkoztatasJellege().KeresSzoveg(j.FoglalkozasJellege))).ToArray());
            // Wired before the first selection, so levonasok is loaded for the first employment.
            // With no employments it stays null, and Kivalasztott stops before it is read.
            jogviszonyValaszto.SelectedIndexChanged += (s, e) => LevonasokBetoltese();
            if (jogviszonyok.Count > 0) jogviszonyValaszto.SelectedIndex = 0;
            // Payroll runs come from the current month only, whatever month range is chosen.
            szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek(Globalis.AktualisHonapInt, Globalis.AktualisHonapInt, true, true).ToList();
            szamfejtesValaszto.Items.AddRange(szamfejtesek.Select(sz => (object)(Segedeszkoz.TeljesNev(sz) + " - " + Globalis.AktualisHonap + ". hó" + (sz.HOKOZI ? " (hóközi)" : ""))).ToArray());
            if (szamfejtesek.Count > 0) szamfejtesValaszto.SelectedIndex = 0;
            nyelvValaszto.Items.AddRange(new Allando.Nyelv().Select(n => (object)n.Szoveg).ToArray());
            // Nyelv maps this index back to the same Allando.Nyelv sequence.
            nyelvValaszto.SelectedIndex = 0;

            riportLista.Items.AddRange(Riportok().ToArray());
            // Riportok always yields items, so index 0 exists.
            riportLista.SelectedIndex = 0;
            megjelenitesButton.Click += (s, e) => Megjelenites();
            nyomtatasButton.Click += (s, e) => Nyomtatas();
            riportLista.DoubleClick += (s, e) => Megjelenites();
        }

        /// <summary>
        /// One labelled row with a 110-pixel label (empty for the button row) and the given
        /// controls.
        /// </summary>
        private static Control Sor(string cimke, params Control[] kontrollok)
        {
            FlowLayoutPanel sor = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            sor.Controls.Add(new Label { Text = cimke, Width = 110, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            sor.Controls.AddRange(kontrollok);
            return sor;
        }

        private int Tol { get { return (int)honapTol.Value; } }
        /// <summary>
        /// Never below Tol: with 5 and 3 chosen, both Tol and Ig are 5.
        /// </summary>
        private int Ig { get { return (int)Math.Max(honapIg.Value, honapTol.Value); } }
        /// <summary>
        /// null when nothing is selected, e.g. when the company has no employments.
        /// </summary>
        private JOGVISZONY Jogviszony { get { return jogviszonyValaszto.SelectedIndex < 0 ? null : jogviszonyok[jogviszonyValaszto.SelectedIndex]; } }
        private JOGLEVON Levonas { get { return levonasValaszto.SelectedIndex < 0 ? null : levonasok[levonasValaszto.SelectedIndex]; } }
        private SZAMFEJT Szamfejtes { get { return szamfejtesValaszto.SelectedIndex < 0 ? null : szamfejtesek[szamfejtesValaszto.SelectedIndex]; } }
        private string Nyelv { get { return new Allando.Nyelv().ElementAt(nyelvValaszto.SelectedIndex); } }

        /// <summary>A riportok, ahogy a hívóik összerakják őket.</summary>
        private static IEnumerable<RiportLeiras> Riportok()
        {
            // Uses the selected payroll run and its employment type, the chosen language and the
            // three visibility switches.
            yield return new RiportLeiras { Nev = "Bérlap", Szamfejtessel = true, Rdlc = f => new BerlapRiport(f.Szamfejtes.SZAMFAZON, Ber.Szamfejtes.TipusJellegbol(f.Szamfejtes.FOGJEL), true, f.Nyelv, false, false)
                { LatszikSzocho = f.szochoLatszik.Checked, LatszikMKeret = f.mKeretLatszik.Checked, LatszikAtvettemSzoveg = f.atvettemLatszik.Checked } };
            // Month range, plus a sheet type derived from the employment's kind by LapTipus.
            yield return new RiportLeiras { Nev = "Jövedelem-nyilvántartó lap", Jogviszonnyal = true, Rdlc = f => new NyilvantartoLap(f.Jogviszony.JOGAZON, LapTipus(f.Jogviszony), false, f.Tol, f.Ig) };
            yield return new RiportLeiras { Nev = "Szabadság havi bontás", Rdlc = f => new SzabadsagHaviBontasRiport(f.koltseghelyenkent.Checked, f.csakAktivak.Checked, false) { TavolletAzon = Allando.SzabadsagAzon } };
            yield return new RiportLeiras { Nev = "Szabadság összesítő", Rdlc = f => new SzabadsagOsszesitoRiport(f.koltseghelyenkent.Checked, f.csakAktivak.Checked, false) };
            yield return new RiportLeiras { Nev = "Szabadság részletezés", Jogviszonnyal = true, Rdlc = f => new SzabadsagReszletezes(f.Jogviszony) };
            yield return new RiportLeiras { Nev = "Személyek", Rdlc = f => new SzemelyekRiport(true) };
            yield return new RiportLeiras { Nev = "Járulékigazolás", Jogviszonnyal = true, Rdlc = f => new JarulekIgazolas(new List<int> { f.Jogviszony.JOGAZON }, Ber.Szamfejtes.TipusJellegbol(f.Jogviszony.FoglalkozasJellege), f.koltseghelyenkent.Checked) };
            yield return new RiportLeiras { Nev = "Szocho-kedvezmények", Rdlc = f => new SzochoAdoKedvRiport(f.Tol, f.Ig) };
            yield return new RiportLeiras { Nev = "Tételes analitika", Rdlc = f => new TetelesAnalitikaRiport(f.Tol, f.Ig, f.osszesitve.Checked, f.csakAlkalmazottak.Checked) };
            yield return new RiportLeiras { Nev = "Többcéges családi kedvezmény ellenőrzés", Rdlc = f => new TobbcegesCsaladiKedvEllRiport(Adatbazis.DB.vallalat) };
            yield return new RiportLeiras { Nev = "KIVA-kedvezmények", Rdlc = f => new KIVAKedvRiport(f.Tol, f.Ig) };
            yield return new RiportLeiras { Nev = "Levonás részletezése", Jogviszonnyal = true, Levonassal = true, Rdlc = f => new LevonasReszletezesRiport(f.Levonas) };
            yield return new RiportLeiras { Nev = "Munkaidőkeret", Rdlc = f => new MunkaidokeretRiport(f.koltseghelyenkent.Checked) };
            yield return new RiportLeiras { Nev = "Többcéges egyéb kedvezmények", Rdlc = f => new TobbcegesEgyebKedvRiport(Adatbazis.DB.vallalat) };
            yield return new RiportLeiras { Nev = "Többcéges számfejtett létszám", Rdlc = f => new TobbcegesSzamfejtettLetszamRiport(new List<string> { Globalis.AktualisVAzon }, f.Tol, f.Ig) };
            // Used for printing; Megjelenites opens the editable grid instead because Potlappal is
            // set.
            yield return new RiportLeiras { Nev = "OEP pótlap", Jogviszonnyal = true, Potlappal = true, Rdlc = f => f.Potlap().RiportElkeszit() };
            // Computed by Osszesito for the chosen month range.
            yield return new RiportLeiras { Nev = "Összesítő kimutatás", Rdlc = f => Osszesito(f.Tol, f.Ig) };
            yield return new RiportLeiras { Nev = "OEP igazolás", Jogviszonnyal = true, Rdlc = f => new OEPIgazolas(f.Jogviszony.JOGAZON, new List<OEPIgazolas.JovEllatott>()) };
            yield return new RiportLeiras { Nev = "EKHO igazolás", Jogviszonnyal = true, Rdlc = f => new EKHOIgazolas(new List<int> { f.Jogviszony.JOGAZON }, new List<int> { f.Jogviszony.SZEMELYAZ }, false) };
            yield return new RiportLeiras { Nev = "MIL lap (bírósági végzés)", Jogviszonnyal = true, Rdlc = f => new BirosagiVegzesMILRiport(f.Jogviszony.JOGAZON, new List<BirosagiVegzesMILRiport.Hatarozat>(), true, 0, false) };
            yield return new RiportLeiras { Nev = "Tartozásigazolás", Jogviszonnyal = true, Rdlc = f => new BirosagiVegzesMILRiport(f.Jogviszony.JOGAZON, new List<BirosagiVegzesMILRiport.Hatarozat>(), false, 0, true) };
            yield return new RiportLeiras { Nev = "Egyéb kifizetések igazolása", Jogviszonnyal = true, Rdlc = f => new EgyebKifizetesekIgazolas(f.Jogviszony.JOGAZON) };
            yield return new RiportLeiras { Nev = "TB kifizetőhelyi létszám", Rdlc = f => new TBKifLetszamRiport() };
            // Template reports have no Rdlc, so both paths use RTFViewer.
            yield return new RiportLeiras { Nev = "Törzskarton", Jogviszonnyal = true, Rtf = f => new TorzsKarton(f.Jogviszony) };
            yield return new RiportLeiras { Nev = "SZJA igazolás (M30)", Jogviszonnyal = true, Rtf = f => new SZJAM30IgazolasRiport(f.Jogviszony.SZEMELY, false) };
        }

        // a kiválasztott jogviszony levonásai, a Levonás részletezéséhez
        private void LevonasokBetoltese()
        {
            // Runs on each employment change with an employment selected. Items read "1. LEVNEV -
            // LEVHAT"; the dash part is omitted when LEVHAT is empty.
            levonasok = Jogviszony.JOGLEVON.OrderBy(l => l.Sorrend).ToList();
            levonasValaszto.Items.Clear();
            levonasValaszto.Items.AddRange(levonasok.Select(l => (object)(l.Sorrend + ". " + l.Levonas.LEVNEV + (string.IsNullOrEmpty(l.LEVHAT) ? "" : " - " + l.LEVHAT))).ToArray());
            // With no deductions the combo stays empty, and Kivalasztott blocks the deduction
            // report.
            if (levonasok.Count > 0) levonasValaszto.SelectedIndex = 0;
        }

        private static NyilvantartoLap.Tipus LapTipus(JOGVISZONY jogviszony)
        {
            // Every kind not mapped here uses the Alkalmazott sheet.
            switch (Ber.Szamfejtes.TipusJellegbol(jogviszony.FoglalkozasJellege))
            {
                case Ber.Szamfejtes.Tipus.Vallalkozo: return NyilvantartoLap.Tipus.Vallakozo;
                case Ber.Szamfejtes.Tipus.Egyeb: return NyilvantartoLap.Tipus.Egyeb;
                case Ber.Szamfejtes.Tipus.Egyszerusitett: return NyilvantartoLap.Tipus.Egysz;
                default: return NyilvantartoLap.Tipus.Alkalmazott;
            }
        }

        private static RiportAlap Osszesito(int tol, int ig)
        {
            OsszesitoSzamitas osszesito = new OsszesitoSzamitas();
            // The whole computation runs first; KimutatasSorok then takes the rows for tol..ig.
            osszesito.Szamol();
            return new OsszesitoKimutatasRiport(osszesito.KimutatasSorok(tol, ig), "", tol, ig);
        }

        /// <summary>Az OEP pótlap a kiválasztott jogviszonyra, a nem rendszeres jövedelmek rácsa betöltve.</summary>
        private OEPPotlap Potlap()
        {
            // JogAzon must be set before GridBetolt loads the grid for that employment.
            OEPPotlap potlap = new OEPPotlap { JogAzon = Jogviszony.JOGAZON };
            potlap.GridBetolt();
            return potlap;
        }

        /// <summary>A kiválasztott riport, ha megvan, amit kér.</summary>
        private RiportLeiras Kivalasztott()
        {
            RiportLeiras riport = (RiportLeiras)riportLista.SelectedItem;
            // && binds tighter than ||, so this fails when a needed employment or payroll run is
            // missing. No report needs both, so the message follows Jogviszonnyal.
            if (riport.Jogviszonnyal && Jogviszony == null || riport.Szamfejtessel && Szamfejtes == null)
            {
                MsgBox.Figyelmeztetes(riport.Jogviszonnyal ? "Nincs jogviszony a cégnél." : "Nincs számfejtés a hónapban.", "Riportok");
                return null;
            }
            // Every Levonassal report also has Jogviszonnyal, so Jogviszony is non-null here.
            if (riport.Levonassal && !Jogviszony.JOGLEVON.Any())
            {
                MsgBox.Figyelmeztetes("Nincs levonás a jogviszonynál.", "Riportok");
                return null;
            }
            return riport;
        }

        private void Megjelenites()
        {
            RiportLeiras riport = Kivalasztott();
            if (riport == null) return;
            using (new HourGlass())
            {
                if (riport.Potlappal)
                {
                    // a rács javítható; az F (Riport kitöltése/frissítése) a javított sorokkal frissíti a riportot
                    OEPPotlap potlap = Potlap();
                    // The window is sized to the grid control and shown owned by this form before
                    // the report is filled.
                    Form potlapAblak = new Form { Text = riport.Nev, ClientSize = potlap.Size, StartPosition = FormStartPosition.CenterParent };
                    potlapAblak.Controls.Add(potlap);
                    potlapAblak.Show(this);
                    potlap.RiportElkeszit(true);
                    return;
                }
                if (riport.Rdlc != null)
                {
                    // Modeless and owned by this form, so several reports can stay open.
                    new ReportForm(riport.Rdlc(this)).Show(this);
                    return;
                }
                // For template reports the window is shown first, then the report is built and
                // loaded into the viewer.
                Form ablak = new Form { Text = riport.Nev, Size = new System.Drawing.Size(900, 700), StartPosition = FormStartPosition.CenterParent };
                RTFViewer nezo = new RTFViewer { Dock = DockStyle.Fill };
                ablak.Controls.Add(nezo);
                ablak.Show(this);
                nezo.Riport = riport.Rtf(this);
                nezo.Betolt();
            }
        }

        private void Nyomtatas()
        {
            RiportLeiras riport = Kivalasztott();
            if (riport == null) return;
            // The dialog receives whether the report is RDLC.
            NyomtatasBeallitasForm nyomtatas = new NyomtatasBeallitasForm(riport.Rdlc != null);
            // Bérlap, the only report that needs a payroll run, is named by BerlapRiport.Nev;
            // others get the report name through CegDatumosString.
            nyomtatas.FileNev = riport.Szamfejtessel ? BerlapRiport.Nev(Ber.Szamfejtes.TipusJellegbol(Szamfejtes.FOGJEL), Szamfejtes, 0)
                : Segedeszkoz.CegDatumosString(riport.Nev);
            // Nothing is built if the dialog is cancelled.
            if (nyomtatas.ShowDialog(this) == DialogResult.Cancel) return;
            using (new HourGlass())
            {
                if (riport.Rdlc != null)
                {
                    RiportNyomtatas nyomtatando = new RiportNyomtatas(riport.Rdlc(this));
                    // The chosen file name is passed without its extension.
                    nyomtatas.RiportNyomtatasElkeszit(ref nyomtatando, System.IO.Path.ChangeExtension(nyomtatas.FileNev, null));
                    return;
                }
                // Template reports are loaded into a viewer that is never placed in a window.
                RTFViewer nezo = new RTFViewer { Riport = riport.Rtf(this) };
                nezo.Betolt(true, false);
                nyomtatas.RiportNyomtatasElkeszit(ref nezo, System.IO.Path.ChangeExtension(nyomtatas.FileNev, null));
            }
        }
    }
}

/*
 * Lists the legal relationships from Jogviszonyok(null, true), each with its payroll calculation
 * for the current month, and opens the matching calculation form. Frissites pairs each
 * relationship with the month's calculations, sorts the rows and refills the grid. It stores every
 * Sor in its row's Tag, which Kivalasztott reads back. Forms opened through Megnyit re-run
 * Frissites when closed, so saves and cancels show in the Számfejtve and Kifizetendő columns.
 * Bérlap builds a BerlapRiport from the chosen language and the three check boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A választott hónap számfejtései: az aktuális cég hónapban élő jogviszonyai a számfejtésük állapotával (számfejtve-e,
    /// kifizetendő). A "Számfejtés" a jogviszony típusának képernyőjét nyitja (alkalmazott, egyszerűsített, egyéb, vállalkozó),
    /// az "OLM import" az OLM jelenléti ív importját, a "Bérlap" a számfejtés bérlapját.
    /// </summary>
    public class SzamfejtesekListaForm : OsForm
    {
        /// <summary>A lista egy sora: a jogviszony és a hónap (nem hóközi) számfejtése, ha van.</summary>
        public class Sor
        {
            public JOGVISZONY Jogviszony;
            /// <summary>
            /// Null when the relationship has no calculation this month.
            /// </summary>
            public SZAMFEJT Szamfejtes;
            /// <summary>
            /// A record that was added but never saved has no MODDATE, so it does not count as
            /// calculated.
            /// </summary>
            public bool Szamfejtve { get { return Szamfejtes != null && Szamfejtes.MODDATE != null; } }
        }

        private Label labelFH90;
        private GridViewControl GridView;
        private DataGridViewTextBoxColumn NEV, ADOAZON, JELLEG, KIFIZETENDO;
        private DataGridViewCheckBoxColumn SZAMFEJTVE;
        private Button SzamfejtesButton, BerlapButton, OLMImportButton, BezarButton;
        private ComboBox nyelvComboBox;
        private CheckBox szochoCheckBox, mKeretCheckBox, atvettemCheckBox;

        public SzamfejtesekListaForm()
        {
            InitializeComponent();
            // The combo order follows Allando.Nyelv. BerlapButton_Click maps the index back with
            // ElementAt on a new instance, so both rely on the same order.
            nyelvComboBox.Items.AddRange(new Allando.Nyelv().Select(n => (object)n.Szoveg).ToArray());
            nyelvComboBox.SelectedIndex = 0;
            Frissites();
        }

        /// <summary>A lista sorai (a táblázat sorainak Tag-je).</summary>
        public List<Sor> Sorok { get; private set; }

        /// <summary>A kiválasztott sor (null, ha üres a lista).</summary>
        public Sor Kivalasztott
        {
            // Reads the Sor back from the Tag set in Frissites.
            get { return GridView.CurrentRow == null ? null : (Sor)GridView.CurrentRow.Tag; }
        }

        /// <summary>A sorok újraolvasása; a kiválasztott jogviszony kiválasztva marad.</summary>
        public void Frissites()
        {
            // The JOGAZON is saved before the rows are cleared, because Kivalasztott reads the
            // current grid row.
            int? elozo = Kivalasztott != null ? Kivalasztott.Jogviszony.JOGAZON : (int?)null;
            VALLAL ceg = Adatbazis.DB.vallalat;
            labelFH90.Text = "Számfejtések - " + (ceg == null ? "" : ceg.VNEV + " - ") + Globalis.szamfejtesiEv + ". " + Segedeszkoz.HonapNev(Globalis.AktualisHonapInt).ToLower();

            short honap = (short)Globalis.AktualisHonapInt;
            // Same month for start and end. If several calculations share a JOGAZON, the first one
            // returned is paired with the relationship.
            List<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek(honap, honap).ToList();
            // Sorting by JOGAZON after the name keeps people with the same name in a stable order.
            Sorok = Adatbazis.DB.Jogviszonyok(null, true).ToList()
                .Select(j => new Sor { Jogviszony = j, Szamfejtes = szamfejtesek.FirstOrDefault(sz => sz.JOGAZON == j.JOGAZON) })
                .OrderBy(s => s.Jogviszony.SZEMELY.TeljesNev()).ThenBy(s => s.Jogviszony.JOGAZON).ToList();

            Allando.FoglalkoztatasJellege jellegek = new Allando.FoglalkoztatasJellege();
            GridView.Rows.Clear();
            foreach (Sor sor in Sorok)
            {
                // Uncalculated rows show an empty amount. A calculated row with a null
                // KifizetedoOsszeg shows 0.
                int i = GridView.Rows.Add(sor.Jogviszony.SZEMELY.TeljesNev(), sor.Jogviszony.SZEMELY.ADOAZON, jellegek.KeresSzoveg(sor.Jogviszony.FoglalkozasJellege),
                    sor.Szamfejtve, sor.Szamfejtve ? (sor.Szamfejtes.KifizetedoOsszeg ?? 0).toStringHu() : "");
                GridView.Rows[i].Tag = sor;
                // Restores the earlier selection. If that relationship is gone, the grid keeps its
                // own current row.
                if (sor.Jogviszony.JOGAZON == elozo) GridView.CurrentCell = GridView.Rows[i].Cells[0];
            }
            // Called explicitly because the selection may not change during the refill.
            GombokAllapota();
        }

        /// <summary>
        /// Számfejtés needs any row, and Bérlap needs a saved calculation.
        /// </summary>
        private void GombokAllapota()
        {
            SzamfejtesButton.Enabled = Kivalasztott != null;
            BerlapButton.Enabled = Kivalasztott != null && Kivalasztott.Szamfejtve;
        }

        /// <summary>A jogviszony típusának számfejtő képernyője a hónap számfejtésével (ha még nincs: újjal).</summary>
        public static Form SzamfejtoKepernyo(JOGVISZONY jogviszony, SZAMFEJT szamfejtes)
        {
            int? szamfazon = szamfejtes != null ? szamfejtes.SZAMFAZON : (int?)null;
            // The type comes from the relationship's current FoglalkozasJellege. Any type besides
            // the three listed, Vallalkozo included, gets the sole-trader form. A null szamfazon
            // makes that form create a new calculation.
            switch (Szamfejtes.TipusJellegbol(jogviszony.FoglalkozasJellege))
            {
                case Szamfejtes.Tipus.Alkalmazott: return new SzamfejtesAlkalmazottForm(jogviszony.JOGAZON, szamfazon, false, false);
                case Szamfejtes.Tipus.Egyszerusitett: return new SzamfejtesEgyszerusitettForm(jogviszony.JOGAZON, szamfazon);
                case Szamfejtes.Tipus.Egyeb: return new SzamfejtesEgyebForm(jogviszony.JOGAZON, szamfazon);
                default: return new SzamfejtesVallalkozoForm(jogviszony.JOGAZON, szamfazon);
            }
        }

        private void SzamfejtesButton_Click(object sender, EventArgs e)
        {
            Sor sor = Kivalasztott;
            if (sor == null) return;
            Form kepernyo;
            try
            {
                // The form constructors read the database, so a failure is caught here. The list
                // is then re-read, since the failed constructor may have touched the data.
                using (new HourGlass()) kepernyo = SzamfejtoKepernyo(sor.Jogviszony, sor.Szamfejtes);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MsgBox.Hiba("Nem sikerült megnyitni a számfejtést!", ex);
                Frissites();
                return;
            }
            Megnyit(kepernyo);
        }

        // a képernyő a lista fölött; bezárásakor a lista frissül
        private void Megnyit(Form kepernyo)
        {
            // IsDisposed guards the case where the list is closed before the child form.
            kepernyo.FormClosed += (s, e) => { if (!IsDisposed) Frissites(); };
            PopupFormBeallitas(kepernyo, MegjelenitesiMod.Jobbrol, true, true);
        }

        private void OLMImportButton_Click(object sender, EventArgs e)
        {
            Megnyit(new OLMSzamfejtesForm());
        }

        private void BerlapButton_Click(object sender, EventArgs e)
        {
            Sor sor = Kivalasztott;
            if (sor == null || !sor.Szamfejtve) return;
            // Math.Max maps a missing selection (-1) to the first language.
            string nyelv = new Allando.Nyelv().ElementAt(Math.Max(nyelvComboBox.SelectedIndex, 0));
            using (new HourGlass())
            {
                // The report type comes from the calculation's stored FOGJEL, not from the
                // relationship's current value.
                new ReportForm(new BerlapRiport(sor.Szamfejtes.SZAMFAZON, Szamfejtes.TipusJellegbol(sor.Szamfejtes.FOGJEL), true, nyelv, false, false)
                    { LatszikSzocho = szochoCheckBox.Checked, LatszikMKeret = mKeretCheckBox.Checked, LatszikAtvettemSzoveg = atvettemCheckBox.Checked }).Show(this);
            }
        }

        private void BezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Double-click on the grid, and Enter, both press Számfejtés. Esc closes the form and the
        /// report key presses Bérlap. SelectionChanged keeps the buttons in step with the current
        /// row.
        /// </summary>
        private void InitializeComponent()
        {
            labelFH90 = new Label { Name = "labelFH90", Dock = DockStyle.Top, Height = 35, Font = new Font(Font.FontFamily, 11F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            NEV = new DataGridViewTextBoxColumn { Name = "NEV", HeaderText = "Név", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ReadOnly = true };
            ADOAZON = new DataGridViewTextBoxColumn { Name = "ADOAZON", HeaderText = "Adóazonosító", Width = 110, ReadOnly = true };
            JELLEG = new DataGridViewTextBoxColumn { Name = "JELLEG", HeaderText = "Foglalkozás jellege", Width = 220, ReadOnly = true };
            SZAMFEJTVE = new DataGridViewCheckBoxColumn { Name = "SZAMFEJTVE", HeaderText = "Számfejtve", Width = 85, ReadOnly = true };
            KIFIZETENDO = new DataGridViewTextBoxColumn { Name = "KIFIZETENDO", HeaderText = "Kifizetendő", Width = 110, ReadOnly = true };
            KIFIZETENDO.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridView = new GridViewControl
            {
                Name = "GridView", Location = new Point(10, 40), Size = new Size(860, 395), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, MultiSelect = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, KeresesEngedelyezett = true, DynamicBackGround = true
            };
            GridView.Columns.AddRange(new DataGridViewColumn[] { NEV, ADOAZON, JELLEG, SZAMFEJTVE, KIFIZETENDO });
            GridView.SelectionChanged += (s, e) => GombokAllapota();

            int y = 470;
            BezarButton = new Button { Name = "BezarButton", Text = "Bezár (Esc)", Location = new Point(10, y), Size = new Size(130, 27), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            OLMImportButton = new Button { Name = "OLMImportButton", Text = "OLM import", Location = new Point(230, y), Size = new Size(130, 27), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            nyelvComboBox = new ComboBox { Name = "nyelvComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(450, y + 2), Size = new Size(110, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // a bérlap kapcsolói a nyelv fölött
            szochoCheckBox = new CheckBox { Name = "szochoCheckBox", Text = "Szocho", Location = new Point(450, y - 26), Size = new Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            mKeretCheckBox = new CheckBox { Name = "mKeretCheckBox", Text = "Munkaidőkeret", Location = new Point(530, y - 26), Size = new Size(115, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            atvettemCheckBox = new CheckBox { Name = "atvettemCheckBox", Text = "Átvettem szöveg", Location = new Point(650, y - 26), Size = new Size(130, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            BerlapButton = new Button { Name = "BerlapButton", Text = "Bérlap (L)", Location = new Point(570, y), Size = new Size(130, 27), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            SzamfejtesButton = new Button { Name = "SzamfejtesButton", Text = "Számfejtés (Enter)", Location = new Point(740, y), Size = new Size(130, 27), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            BezarButton.Click += BezarButton_Click;
            OLMImportButton.Click += OLMImportButton_Click;
            BerlapButton.Click += BerlapButton_Click;
            SzamfejtesButton.Click += SzamfejtesButton_Click;
            GridView.DuplaKattGomb = SzamfejtesButton;

            ClientSize = new Size(880, 507);
            Controls.AddRange(new Control[] { GridView, BezarButton, OLMImportButton, nyelvComboBox, szochoCheckBox, mKeretCheckBox, atvettemCheckBox, BerlapButton, SzamfejtesButton, labelFH90 });
            Name = "SzamfejtesekListaForm";
            Text = "Számfejtések";
            StartPosition = FormStartPosition.CenterParent;
            BillentyukezelesOsFormon = true;
            EscGomb = BezarButton;
            EnterGomb = SzamfejtesButton;
            RiportGomb = BerlapButton;
        }
    }
}

/*
 * Imports clients from the older DOS payroll data, which are dBase tables read through
 * Segedeszkoz.BeolvasDFBTable, into the current database. The user picks a folder, and the vallal
 * table there fills the company list. Picking a company reads that company's tagalk table into a
 * person grid, with every row ticked. The Átvétel button checks the target company id and then
 * imports the data in one database transaction. Either it creates the company with its master
 * tables and then the persons, or it adds only the persons to an existing company. Each problem,
 * and the final result, becomes a row in the error grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Ügyfelek átvétele a DOS-os UJTB programból (dBase III táblák, Segedeszkoz.BeolvasDFBTable): a mappa vallal
    /// táblájából a cég, a cég mappájából (a mappa alatti, VKOD nevű könyvtár) a törzsek és a tagalk személyei.
    /// </summary>
    public partial class UgyfelekAtveteleDosbol2021Form : OsForm
    {
        /// <summary>A kiválasztott UJTB cég kódja (vallal.VKOD) és adatmappája.</summary>
        private string regiVAzon;
        /// <summary>
        /// Set together with regiVAzon: the UJTB folder plus the VKOD as a subfolder.
        /// </summary>
        private string vallalatPath;

        /// <summary>Az éppen átvett személy neve és adóazonosítója (a hibalista soraihoz).</summary>
        private string FeldolgozottSzemelyNev = "";
        /// <summary>
        /// Reset to empty before any message that is not about one person, so those rows leave the
        /// name and tax id columns blank.
        /// </summary>
        private string FeldolgozottSzemelyAdoszam = "";

        /// <summary>A hibalista riport címe.</summary>
        private string RiportCim = "UJTB ÁTVÉTEL HIBALISTA";

        /// <summary>A régi törzskódok és az átvett/egyeztetett új kódok párjai.</summary>
        private List<Visszatoltes.AzonCsere> azonCsereLista = new List<Visszatoltes.AzonCsere>();

        /// <summary>Az eltartotti nyilatkozat dátumai (MinValue: nincs).</summary>
        private DateTime eltartottNyilatkozatValtozasDatum = DateTime.MinValue;
        private DateTime eltartottNyilatkozatNyilatkozatDatum = DateTime.MinValue;

        /// <summary>Az átvett eltartottak (ELTARTAZ) havi eltartotti kódjai (0..11: január..december).</summary>
        private Dictionary<int, string[]> eltartottKodokCache = new Dictionary<int, string[]>();

        /// <summary>
        /// Reads the checkbox at each access, so it reflects the box's state at the moment of the
        /// call.
        /// </summary>
        private bool NemKellTavolletiAdatAtvetel
        {
            get { return NemKellTavolletiAdatChBox.Checked; }
        }

        public UgyfelekAtveteleDosbol2021Form()
        {
            InitializeComponent();
            // These three handlers are attached here; the buttons and the combo box are wired in
            // InitializeComponent.
            SzemelyGridView.ColumnHeaderMouseDoubleClick += SzemelyGridView_ColumnHeaderMouseDoubleClick;
            TesztUjVAzonTextBox.Validating += TesztUjVAzonTextBox_Validated;
            AtutalLevonasKodTextBox.Enter += AtutalLevonasKodTextBox_Enter;
        }

        /// <summary>Egy sor a hibalistába az éppen átvett személlyel.</summary>
        private void Hibauzenet(string uzenet)
        {
            // The value order matches the error grid's columns: name, tax id, message.
            HibaGridView.Rows.Add(FeldolgozottSzemelyNev, FeldolgozottSzemelyAdoszam, uzenet);
        }

        private void TallozButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = eleresiUtTextBox.Text;
                // A cancelled dialog leaves both the path and the loaded company list unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                eleresiUtTextBox.Text = dialog.SelectedPath;
            }
            // Choosing a folder reloads the company list at once, as if Beolvasás had been
            // pressed.
            BeolvasButton_Click(sender, e);
        }

        /// <summary>Az UJTB cégei (vallal tábla) a cégválasztóba.</summary>
        private void BeolvasButton_Click(object sender, EventArgs e)
        {
            // A reload discards the persons and messages of the previously loaded folder.
            VallalatComboBox.Items.Clear();
            SzemelyGridView.Rows.Clear();
            HibaGridView.Rows.Clear();
            FeldolgozottSzemelyNev = FeldolgozottSzemelyAdoszam = "";
            try
            {
                // Each item has the form "VKOD - VNEV75" with both parts trimmed; the split on " -
                // " in the selection handler relies on this.
                foreach (DataRow sor in Segedeszkoz.BeolvasDFBTable(eleresiUtTextBox.Text, "select VKOD,VNEV75 FROM vallal").Rows)
                    VallalatComboBox.Items.Add(sor["VKOD"].ToString().Trim() + " - " + sor["VNEV75"].ToString().Trim());
            }
            catch (Exception ex)
            {
                log.Error("Az UJTB cégei nem olvashatók!", ex);
                // The name fields were cleared above, so this row shows only the message.
                Hibauzenet("Az UJTB cégei nem olvashatók (" + eleresiUtTextBox.Text + "): " + ex.Message);
                return;
            }
            // Moving from no selection to index 0 raises SelectedIndexChanged, which loads the
            // first company's persons; with an empty list the person grid stays empty.
            if (VallalatComboBox.Items.Count > 0) VallalatComboBox.SelectedIndex = 0;
        }

        /// <summary>A kiválasztott cég személyei és jogviszonyai (tagalk) a személyrácsba, mind kijelölve.</summary>
        private void VallalatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The text before the first " - " is the VKOD, for example "12 - Sample Ltd" gives
            // "12"; with nothing selected the text is "" and so is the id.
            regiVAzon = VallalatComboBox.Text.Split(new[] { " - " }, StringSplitOptions.None)[0];
            vallalatPath = Path.Combine(eleresiUtTextBox.Text, regiVAzon);
            SzemelyGridView.Rows.Clear();
            try
            {
                // Rows are sorted by FOGJEL, so one person's several employment records may not
                // sit next to each other.
                foreach (DataRow row in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select SZEMSZAM,GROF,VEZNEV,UTONEV,FOGJEL,BELEPES FROM tagalk ORDER BY FOGJEL").Rows)
                {
                    // The row tag joins SZEMSZAM, FOGJEL and BELEPES; true ticks the Kell column,
                    // and the remaining values fill name, tax id, FOGJEL and entry date.
                    SzemelyGridView.Rows.AddTagged(row["SZEMSZAM"].ToString() + row["FOGJEL"].ToString() + row["BELEPES"].ToString(),
                        true, (row["GROF"] + " " + row["VEZNEV"] + " " + row["UTONEV"]).Trim(), row["SZEMSZAM"].ToString(), row["FOGJEL"].ToString(), row["BELEPES"].ToString());
                }
            }
            catch (Exception ex)
            {
                log.Error("A cég személyei nem olvashatók!", ex);
                // Rows added before the failure remain in the grid.
                Hibauzenet("A cég személyei nem olvashatók (" + vallalatPath + "): " + ex.Message);
            }
        }

        /// <summary>
        /// Az átvétel: új cég (vagy csak számfejtési adatoknál a meglévő) a vallal tábla sorából, a cég törzsei
        /// (a biztosítók előbb, mert az egyéb juttatások hivatkoznak rájuk), majd a kijelölt személyek a jogviszonyaikkal
        /// és számfejtési adataikkal. Hiba esetén a félkész adatok elvesznek, a hiba a hibalistába kerül.
        /// </summary>
        private void AtvetelButton_Click(object sender, EventArgs e)
        {
            // A zero value means no id was given; otherwise the integer part is used, for example
            // 12.7 becomes "12", before VAzonAdatbazisFormara formats it.
            string ujVAzon = Segedeszkoz.VAzonAdatbazisFormara(TesztUjVAzonTextBox.ValueDecimal == decimal.Zero ? "" : ((int)TesztUjVAzonTextBox.ValueDecimal).ToString());
            // Short-circuits to false when no id was given.
            bool vanIlyenCeg = ujVAzon != "" && Adatbazis.DB.DbForintBer.VALLAL.Any(v => v.VAzon == ujVAzon);
            // A new company import needs an unused id, while "only payroll data" needs an existing
            // one; a mismatch, or no id at all, stops here with a field error.
            if (ujVAzon == "" || vanIlyenCeg != CsakSzamfejtAdatokChBox.Checked)
            {
                errorProviderAll.SetError(TesztUjVAzonTextBox, CsakSzamfejtAdatokChBox.Checked ? "Adjon meg egy meglévő cégazonosítót!" : "Adjon meg egy új, még nem használt cégazonosítót!");
                return;
            }
            errorProviderAll.SetError(TesztUjVAzonTextBox, "");
            // Covers the case where the selection handler never ran, so the old id and folder come
            // from the current combo text.
            if (string.IsNullOrEmpty(regiVAzon))
            {
                regiVAzon = VallalatComboBox.Text.Split(new[] { " - " }, StringSplitOptions.None)[0];
                vallalatPath = Path.Combine(eleresiUtTextBox.Text, regiVAzon);
            }

            HibaGridView.Rows.Clear();
            // Per-run state is rebuilt so that code pairs and dependant codes from an earlier run
            // are not reused.
            azonCsereLista = new List<Visszatoltes.AzonCsere>();
            eltartottKodokCache = new Dictionary<int, string[]>();
            FeldolgozottSzemelyNev = FeldolgozottSzemelyAdoszam = "";
            try
            {
                using (new HourGlass())
                using (var Tran = Adatbazis.DB.DbForintBer.Connection.BeginTransaction())
                {
                    VALLAL vallalat;
                    if (!CsakSzamfejtAdatokChBox.Checked)
                    {
                        // The company row, then cost centres and non-private entities, are created
                        // before the first save so that later master data can refer to them.
                        vallalat = AtveszVallalat(ujVAzon);
                        AtveszKoltseghely(ref vallalat);
                        AtveszNemMaganszemelyek(ref vallalat);
                        Adatbazis.DB.SaveDB(true, true, false);
                        AtveszBiztositok();
                        AtveszBerpotlek();
                        AtveszNemRendszeres();
                        AtveszLevonas();
                        AtveszEgyebJuttatas();
                        AtveszTBEllatas();
                        // The second save writes the master tables before the persons are
                        // processed.
                        Adatbazis.DB.SaveDB(true, true, false);
                    }
                    else
                    {
                        // The check above has already confirmed that this id exists, so First
                        // finds a row.
                        vallalat = Adatbazis.DB.DbForintBer.VALLAL.First(v => v.VAzon == ujVAzon);
                    }
                    AtveszSzemelyek(ref vallalat);
                    // Commit happens only when all steps succeed; an exception leaves the using
                    // blocks first and the transaction is disposed uncommitted.
                    Tran.Commit();
                }
                FeldolgozottSzemelyNev = FeldolgozottSzemelyAdoszam = "";
                Hibauzenet("Az átvétel befejeződött (" + ujVAzon + ").");
            }
            catch (Exception ex)
            {
                log.Error("Hiba az UJTB átvétel közben!", ex);
                // This runs after the transaction has been disposed uncommitted.
                Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                // The run stopped partway, so the main form's progress bar is hidden here.
                Program.foForm.progressBar.Visible = false;
                FeldolgozottSzemelyNev = FeldolgozottSzemelyAdoszam = "";
                Hibauzenet("Hiba az átvétel közben, az átvétel megszakadt: " + ex.Message);
            }
        }

        private void BezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private Label eleresiUtLabel;
        private TextBox eleresiUtTextBox;
        private Button tallozButton;
        private Button BeolvasButton;
        private Label vallalatLabel;
        private ComboBox VallalatComboBox;
        private Label ujVAzonLabel;
        private CalcBox TesztUjVAzonTextBox;
        private Label atutalLevonasKodLabel;
        private TextBox AtutalLevonasKodTextBox;
        private CheckBox CsakSzamfejtAdatokChBox;
        private CheckBox NemKellTavolletiAdatChBox;
        private GridViewControl SzemelyGridView;
        private DataGridViewCheckBoxColumn KELL;
        private DataGridViewTextBoxColumn NEV;
        private DataGridViewTextBoxColumn ADOAZON;
        private DataGridViewTextBoxColumn FOGJEL;
        private DataGridViewTextBoxColumn BELEPES;
        private GridViewControl HibaGridView;
        private DataGridViewTextBoxColumn NEV1;
        private DataGridViewTextBoxColumn ADOAZON1;
        private DataGridViewTextBoxColumn UZENET;
        private Button AtvetelButton;
        private Button ListaButton;
        private Button SzotarTorolButton;
        private Button BezarButton;

        /// <summary>
        /// Builds the layout: folder row, company selector, target id and options, then the person
        /// grid, the error grid and the command buttons.
        /// </summary>
        private void InitializeComponent()
        {
            eleresiUtLabel = new Label();
            eleresiUtTextBox = new TextBox();
            tallozButton = new Button();
            BeolvasButton = new Button();
            vallalatLabel = new Label();
            VallalatComboBox = new ComboBox();
            ujVAzonLabel = new Label();
            TesztUjVAzonTextBox = new CalcBox();
            atutalLevonasKodLabel = new Label();
            AtutalLevonasKodTextBox = new TextBox();
            CsakSzamfejtAdatokChBox = new CheckBox();
            NemKellTavolletiAdatChBox = new CheckBox();
            SzemelyGridView = new GridViewControl();
            KELL = new DataGridViewCheckBoxColumn();
            NEV = new DataGridViewTextBoxColumn();
            ADOAZON = new DataGridViewTextBoxColumn();
            FOGJEL = new DataGridViewTextBoxColumn();
            BELEPES = new DataGridViewTextBoxColumn();
            HibaGridView = new GridViewControl();
            NEV1 = new DataGridViewTextBoxColumn();
            ADOAZON1 = new DataGridViewTextBoxColumn();
            UZENET = new DataGridViewTextBoxColumn();
            AtvetelButton = new Button();
            ListaButton = new Button();
            SzotarTorolButton = new Button();
            BezarButton = new Button();
            ((System.ComponentModel.ISupportInitialize)SzemelyGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HibaGridView).BeginInit();
            SuspendLayout();

            eleresiUtLabel.Text = "UJTB mappa:";
            eleresiUtLabel.Location = new Point(12, 15);
            eleresiUtLabel.Size = new Size(110, 20);
            eleresiUtTextBox.Name = "eleresiUtTextBox";
            eleresiUtTextBox.Location = new Point(125, 12);
            eleresiUtTextBox.Size = new Size(420, 23);
            tallozButton.Name = "tallozButton";
            tallozButton.Text = "Tallózás...";
            tallozButton.Location = new Point(551, 11);
            tallozButton.Size = new Size(90, 25);
            tallozButton.Click += TallozButton_Click;
            BeolvasButton.Name = "BeolvasButton";
            BeolvasButton.Text = "Beolvasás";
            BeolvasButton.Location = new Point(647, 11);
            BeolvasButton.Size = new Size(90, 25);
            BeolvasButton.Click += BeolvasButton_Click;

            vallalatLabel.Text = "UJTB cég:";
            vallalatLabel.Location = new Point(12, 46);
            vallalatLabel.Size = new Size(110, 20);
            VallalatComboBox.Name = "VallalatComboBox";
            VallalatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            VallalatComboBox.Location = new Point(125, 43);
            VallalatComboBox.Size = new Size(420, 23);
            VallalatComboBox.SelectedIndexChanged += VallalatComboBox_SelectedIndexChanged;

            ujVAzonLabel.Text = "Új cégazonosító:";
            ujVAzonLabel.Location = new Point(12, 77);
            ujVAzonLabel.Size = new Size(110, 20);
            TesztUjVAzonTextBox.Name = "TesztUjVAzonTextBox";
            TesztUjVAzonTextBox.Location = new Point(125, 74);
            TesztUjVAzonTextBox.Size = new Size(80, 23);
            atutalLevonasKodLabel.Text = "Átutalás levonáskódja:";
            atutalLevonasKodLabel.Location = new Point(220, 77);
            atutalLevonasKodLabel.Size = new Size(140, 20);
            AtutalLevonasKodTextBox.Name = "AtutalLevonasKodTextBox";
            AtutalLevonasKodTextBox.Location = new Point(365, 74);
            AtutalLevonasKodTextBox.Size = new Size(60, 23);
            CsakSzamfejtAdatokChBox.Name = "CsakSzamfejtAdatokChBox";
            CsakSzamfejtAdatokChBox.Text = "Csak a számfejtési adatok (meglévő cégbe)";
            CsakSzamfejtAdatokChBox.Location = new Point(440, 74);
            CsakSzamfejtAdatokChBox.Size = new Size(290, 23);
            NemKellTavolletiAdatChBox.Name = "NemKellTavolletiAdatChBox";
            NemKellTavolletiAdatChBox.Text = "Távolléti díj adatai nélkül";
            NemKellTavolletiAdatChBox.Location = new Point(740, 74);
            NemKellTavolletiAdatChBox.Size = new Size(200, 23);

            SzemelyGridView.Name = "SzemelyGridView";
            SzemelyGridView.AllowUserToAddRows = false;
            SzemelyGridView.AllowUserToDeleteRows = false;
            SzemelyGridView.RowHeadersVisible = false;
            SzemelyGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            SzemelyGridView.Location = new Point(12, 105);
            SzemelyGridView.Size = new Size(930, 300);
            KELL.Name = "KELL";
            KELL.HeaderText = "Kell";
            KELL.FillWeight = 10;
            NEV.Name = "NEV";
            NEV.HeaderText = "Név";
            NEV.ReadOnly = true;
            ADOAZON.Name = "ADOAZON";
            ADOAZON.HeaderText = "Adóazonosító";
            ADOAZON.ReadOnly = true;
            FOGJEL.Name = "FOGJEL";
            FOGJEL.HeaderText = "Fogl. jelleg";
            FOGJEL.ReadOnly = true;
            BELEPES.Name = "BELEPES";
            BELEPES.HeaderText = "Belépés";
            BELEPES.ReadOnly = true;
            SzemelyGridView.Columns.AddRange(new DataGridViewColumn[] { KELL, NEV, ADOAZON, FOGJEL, BELEPES });

            HibaGridView.Name = "HibaGridView";
            HibaGridView.AllowUserToAddRows = false;
            HibaGridView.AllowUserToDeleteRows = false;
            HibaGridView.ReadOnly = true;
            HibaGridView.RowHeadersVisible = false;
            HibaGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            HibaGridView.Location = new Point(12, 412);
            HibaGridView.Size = new Size(930, 200);
            NEV1.Name = "NEV1";
            NEV1.HeaderText = "Név";
            NEV1.FillWeight = 25;
            ADOAZON1.Name = "ADOAZON1";
            ADOAZON1.HeaderText = "Adóazonosító";
            ADOAZON1.FillWeight = 15;
            UZENET.Name = "UZENET";
            UZENET.HeaderText = "Üzenet";
            UZENET.FillWeight = 60;
            HibaGridView.Columns.AddRange(new DataGridViewColumn[] { NEV1, ADOAZON1, UZENET });

            AtvetelButton.Name = "AtvetelButton";
            AtvetelButton.Text = "Átvétel";
            AtvetelButton.Location = new Point(12, 622);
            AtvetelButton.Size = new Size(100, 28);
            AtvetelButton.Click += AtvetelButton_Click;
            ListaButton.Name = "ListaButton";
            ListaButton.Text = "Hibalista";
            ListaButton.Location = new Point(118, 622);
            ListaButton.Size = new Size(100, 28);
            ListaButton.Click += ListaButton_Click;
            SzotarTorolButton.Name = "SzotarTorolButton";
            SzotarTorolButton.Text = "Kódkapcsolatok törlése";
            SzotarTorolButton.Location = new Point(224, 622);
            SzotarTorolButton.Size = new Size(170, 28);
            SzotarTorolButton.Click += SzotarTorolButton_Click;
            BezarButton.Name = "BezarButton";
            BezarButton.Text = "Bezár";
            BezarButton.Location = new Point(842, 622);
            BezarButton.Size = new Size(100, 28);
            BezarButton.Click += BezarButton_Click;

            ClientSize = new Size(954, 662);
            Controls.AddRange(new Control[] { eleresiUtLabel, eleresiUtTextBox, tallozButton, BeolvasButton, vallalatLabel, VallalatComboBox,
                ujVAzonLabel, TesztUjVAzonTextBox, atutalLevonasKodLabel, AtutalLevonasKodTextBox, CsakSzamfejtAdatokChBox, NemKellTavolletiAdatChBox,
                SzemelyGridView, HibaGridView, AtvetelButton, ListaButton, SzotarTorolButton, BezarButton });
            Name = "UgyfelekAtveteleDosbol2021Form";
            Text = "Ügyfelek átvétele a DOS-os programból";
            ((System.ComponentModel.ISupportInitialize)SzemelyGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)HibaGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

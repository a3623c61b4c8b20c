/*
 * Lists the saved parameterised reports, runs the selected one for the current company and shows
 * the result in a popup report window, and saves a new report from the checked field types. The
 * two list boxes are index-aligned with riportok and mezoTipusok, so every selected or checked
 * index is read straight from those lists. Running goes through Lekerdezes. A report's stored SQL
 * is used as is; otherwise SqlOsszeallitas builds a SELECT from its fields, and Formazas turns
 * each value into text. Filter values are converted by Ertek into query parameters that follow the
 * company parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Objects;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Paraméterezhető lista: a mentett listák (ParamRiport) futtatása az aktuális cégre, és új lista mentése
    /// a mezőtípusokból (ParamRiportMezoTipus) választott mezőkkel (ParamRiportMezo). A lista a tárolt SQL
    /// szövege, ennek híján a mezőiből összeállított lekérdezés; az eredmény a vállalati keretben, riportablakban.
    /// </summary>
    public class ParameterezhetoRiportForm : OsForm
    {
        /// <summary>A lekérdezések (LekerdzesAzonosito) táblái és az aktuális cégre szűrés (@vazon).</summary>
        public static readonly Dictionary<string, string> Lekerdezesek = new Dictionary<string, string>
        {
            { "SZEMELY", "FROM [SZEMELY] WHERE [SZEMELY].[VAzon] = @vazon" },
            { "JOGVISZONY", "FROM [JOGVISZONY] INNER JOIN [SZEMELY] ON [SZEMELY].[SZEMELYAZ] = [JOGVISZONY].[SZEMELYAZ] WHERE [SZEMELY].[VAzon] = @vazon" },
        };

        // a mezők szűrésében megengedett relációk (ParamRiportMezo.RelacioAzonosito)
        private static readonly string[] Relaciok = { "=", "<>", "<", ">", "<=", ">=", "LIKE" };

        private Label cimLabel;
        private Label listakLabel;
        private ListBox riportLista;
        private Label mezokLabel;
        private CheckedListBox mezoLista;
        private Label nevLabel;
        private TextBox nevTextBox;
        private Button mentesButton;
        private Button futtatButton;
        private Button bezarButton;

        /// <summary>
        /// Saved reports sorted by name; position i is item i of riportLista.
        /// </summary>
        private List<ParamRiport> riportok;
        /// <summary>
        /// Field types shown in the list (ListabanLatszik), sorted by query and then identifier;
        /// position i is checkbox i of mezoLista.
        /// </summary>
        private List<ParamRiportMezoTipus> mezoTipusok;

        public ParameterezhetoRiportForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            CtrlEnterGomb = futtatButton;

            // The sort runs in memory after the first ToList. Its order fixes the checkbox
            // positions that MezokJelolese and mentesButton_Click map back by index.
            mezoTipusok = Adatbazis.DB.DbForintBer.ParamRiportMezoTipus.Where(t => t.ListabanLatszik).ToList()
                .OrderBy(t => t.LekerdzesAzonosito).ThenBy(t => t.Azonosito).ToList();
            mezoLista.Items.AddRange(mezoTipusok.Select(t => (object)(t.MegjelenitettNev + " (" + t.LekerdzesAzonosito + ")")).ToArray());
            // Wired before the first load, so selecting the first report in ListakBetoltese
            // already ticks its fields.
            riportLista.SelectedIndexChanged += (s, e) => MezokJelolese();
            // null matches no report, so the first one, if any, is selected.
            ListakBetoltese(null);
        }

        private ParamRiport Kivalasztott
        {
            get { return riportLista.SelectedIndex < 0 ? null : riportok[riportLista.SelectedIndex]; }
        }

        private void ListakBetoltese(int? kivalasztando)
        {
            // Also called after saving, so a new report takes its place in name order.
            riportok = Adatbazis.DB.DbForintBer.ParamRiport.ToList().OrderBy(r => r.Nev).ToList();
            riportLista.Items.Clear();
            riportLista.Items.AddRange(riportok.Select(r => (object)r.Nev).ToArray());
            int index = riportok.FindIndex(r => r.Azonosito == kivalasztando);
            // Prefers the requested report, then the first one, then no selection; the index
            // change updates the checkboxes through SelectedIndexChanged.
            riportLista.SelectedIndex = index >= 0 ? index : (riportok.Count > 0 ? 0 : -1);
            futtatButton.Enabled = riportok.Count > 0;
        }

        // a kiválasztott lista mezői bejelölve
        private void MezokJelolese()
        {
            ParamRiport riport = Kivalasztott;
            // With no selection the list is empty and every box is cleared. Fields whose type is
            // not in mezoTipusok have no checkbox, so they are not shown.
            List<int> mezok = riport == null ? new List<int>() : riport.ParamRiportMezo.Select(m => m.MezoTipusAzonosito).ToList();
            for (int i = 0; i < mezoTipusok.Count; i++) mezoLista.SetItemChecked(i, mezok.Contains(mezoTipusok[i].Azonosito));
        }

        private void futtatButton_Click(object sender, EventArgs e)
        {
            ParamRiport riport = Kivalasztott;
            // Also the double-click handler of riportLista; with nothing selected it does nothing.
            if (riport == null) return;
            DataTable eredmeny;
            try
            {
                // The wait cursor lasts only for the query and is reset before any error message.
                using (new HourGlass())
                {
                    eredmeny = Lekerdezes(riport);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MsgBox.Hiba("Hiba a lista lekérdezése közben!", ex);
                return;
            }
            // The table's default view feeds the generic list layout; the file name is the report
            // name cleaned for file use, passed through CegDatumosString.
            RiportEgyszeru lista = new RiportEgyszeru("DataSet", "ParamRiport.rdlc", eredmeny.DefaultView) { FileNev = Segedeszkoz.CegDatumosString(Segedeszkoz.CleanFileName(riport.Nev)) };
            ReportForm reportForm = new ReportForm(new RiportKeretVallalati(riport.Nev.ToUpper()), lista);
            // This form stays disabled while the report is open; closing the report re-enables it
            // and puts focus back on the report list.
            reportForm.BezarEvent += () => { Enabled = true; ActiveControl = riportLista; };
            Enabled = false;
            PopupFormBeallitas(reportForm, MegjelenitesiMod.Lentrol);
        }

        private void mentesButton_Click(object sender, EventArgs e)
        {
            // The checks below run in order and stop at the first failure, focusing the control to
            // correct.
            string nev = nevTextBox.Text.Trim();
            // CheckedIndices maps back to field types by position, so the new fields follow list
            // order: query first, then identifier.
            List<ParamRiportMezoTipus> valasztott = mezoLista.CheckedIndices.Cast<int>().Select(i => mezoTipusok[i]).ToList();
            if (nev == "")
            {
                MsgBox.Hiba("Adja meg az új lista nevét!", "Hiba!");
                ActiveControl = nevTextBox;
                return;
            }
            // Names are compared case-insensitively against the reports from the last
            // ListakBetoltese.
            if (riportok.Any(r => string.Equals(r.Nev, nev, StringComparison.CurrentCultureIgnoreCase)))
            {
                MsgBox.Hiba("Ilyen nevű lista már van!", "Hiba!");
                ActiveControl = nevTextBox;
                return;
            }
            if (valasztott.Count == 0)
            {
                MsgBox.Hiba("Jelölje be a lista mezőit!", "Hiba!");
                ActiveControl = mezoLista;
                return;
            }
            // All fields must come from one query known in Lekerdezesek. valasztott[0] exists
            // because the empty case returned above, and ?? "" keeps a null query name from being
            // used as a dictionary key.
            if (valasztott.Select(t => t.LekerdzesAzonosito).Distinct().Count() > 1 || !Lekerdezesek.ContainsKey(valasztott[0].LekerdzesAzonosito ?? ""))
            {
                MsgBox.Hiba("Egy listán csak egy lekérdezés mezői szerepelhetnek!", "Hiba!");
                ActiveControl = mezoLista;
                return;
            }
            // SQL is left unset, so Lekerdezes builds the query from the fields.
            ParamRiport riport = new ParamRiport
            {
                Nev = nev, LekerdzesAzonosito = valasztott[0].LekerdzesAzonosito, Szerkesztheto = true,
                MODDATE = DateTime.Now, MODNEV = Globalis.Felhasznalo.Nev
            };
            for (int i = 0; i < valasztott.Count; i++)
            {
                // Sorszam is the 1-based position padded to two digits ("01", "02"…, "100" past
                // 99). Only the first field gets Rendezes 1, so the list sorts ascending by it.
                riport.ParamRiportMezo.Add(new ParamRiportMezo
                {
                    Sorszam = (i + 1).ToString("00"), NevRiporton = valasztott[i].MegjelenitettNev, MezoTipusAzonosito = valasztott[i].Azonosito,
                    RiportonRejtettMezo = false, Rendezes = i == 0 ? 1 : 0
                });
            }
            Adatbazis.DB.DbForintBer.AddToParamRiport(riport);
            Adatbazis.DB.SaveDB();
            nevTextBox.Text = "";
            // Reloads the list and selects the new report by the Azonosito it has after saving.
            ListakBetoltese(riport.Azonosito);
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Lekérdezés

        /// <summary>
        /// A lista eredménye az aktuális cégre: a tárolt SQL (csak a @vazon paramétert kapja), vagy a mezőkből
        /// összeállított lekérdezés, ekkor az értékek a mezőtípus szerint (B: Igen/Nem, D: éééé.hh.nn) formázva.
        /// </summary>
        public static DataTable Lekerdezes(ParamRiport riport)
        {
            // The company filter @vazon is always the first parameter, however the query text is
            // produced.
            List<ObjectParameter> parameterek = new List<ObjectParameter> { new ObjectParameter("vazon", Globalis.AktualisVAzon) };
            List<ParamRiportMezoTipus> oszlopTipusok = new List<ParamRiportMezoTipus>();
            List<string> oszlopNevek = new List<string>();
            // With stored SQL the three lists stay as created. Only @vazon is passed, column names
            // come from the first record and no type-specific formatting applies.
            string sql = string.IsNullOrWhiteSpace(riport.SQL) ? SqlOsszeallitas(riport, parameterek, oszlopTipusok, oszlopNevek) : riport.SQL;

            ObjectQuery<DbDataRecord> lekerdezes = new ObjectQuery<DbDataRecord>(sql, Adatbazis.DB.DbForintBer);
            foreach (ObjectParameter p in parameterek) lekerdezes.Parameters.Add(p);
            List<DbDataRecord> rekordok = lekerdezes.ToList();

            DataTable tabla = new DataTable(riport.Nev);
            // With stored SQL and no rows, the table has no columns.
            if (oszlopNevek.Count == 0 && rekordok.Count > 0)
                for (int i = 0; i < rekordok[0].FieldCount; i++) oszlopNevek.Add(rekordok[0].GetName(i));
            foreach (string nev in oszlopNevek) tabla.Columns.Add(nev, typeof(string));
            foreach (DbDataRecord rekord in rekordok)
            {
                object[] ertekek = new object[tabla.Columns.Count];
                // Bounded by both counts, so extra record fields are dropped and missing ones stay
                // empty. Only built columns have a type; the rest get null and use the default
                // format.
                for (int i = 0; i < ertekek.Length && i < rekord.FieldCount; i++)
                    ertekek[i] = Formazas(rekord.GetValue(i), i < oszlopTipusok.Count ? oszlopTipusok[i].Tipus : null);
                tabla.Rows.Add(ertekek);
            }
            return tabla;
        }

        /// <summary>
        /// SELECT a nem rejtett mezőkkel (Sorszam szerint, NevRiporton néven), a lekérdezés táblái és cégszűrése,
        /// a mezők relációi (@p0, @p1 … paraméterrel), rendezés a Rendezes abszolút értéke szerint (negatív: csökkenő).
        /// </summary>
        private static string SqlOsszeallitas(ParamRiport riport, List<ObjectParameter> parameterek, List<ParamRiportMezoTipus> oszlopTipusok, List<string> oszlopNevek)
        {
            string forras;
            // An unknown or null query name throws, which futtatButton_Click catches and reports.
            if (!Lekerdezesek.TryGetValue(riport.LekerdzesAzonosito ?? "", out forras))
                throw new InvalidOperationException("Ismeretlen lekérdezés: " + riport.LekerdzesAzonosito);
            // All field types are loaded, including those hidden from the selection list, so saved
            // fields of hidden types still resolve.
            Dictionary<int, ParamRiportMezoTipus> tipusok = Adatbazis.DB.DbForintBer.ParamRiportMezoTipus.ToList().ToDictionary(t => t.Azonosito);
            // Fields whose type no longer exists are dropped. Padding to ten characters makes
            // numbers sort by value: "9" becomes "         9" and sorts before "        10".
            List<ParamRiportMezo> mezok = riport.ParamRiportMezo.Where(m => tipusok.ContainsKey(m.MezoTipusAzonosito)).ToList()
                .OrderBy(m => m.Sorszam.PadLeft(10)).ToList();

            List<string> oszlopok = new List<string>();
            // Hidden fields (RiportonRejtettMezo) get no column but still filter and order below.
            foreach (ParamRiportMezo mezo in mezok.Where(m => !m.RiportonRejtettMezo))
            {
                ParamRiportMezoTipus tipus = tipusok[mezo.MezoTipusAzonosito];
                // Duplicate names get underscores appended: a second "Név" becomes "Név_", a third
                // "Név__".
                string nev = string.IsNullOrWhiteSpace(mezo.NevRiporton) ? tipus.MegjelenitettNev : mezo.NevRiporton;
                while (oszlopNevek.Contains(nev)) nev += "_";
                oszlopNevek.Add(nev);
                // oszlopTipusok stays index-aligned with oszlopNevek, so Lekerdezes formats column
                // i by type i.
                oszlopTipusok.Add(tipus);
                // A "]" in the name is doubled so it stays inside the bracketed alias.
                oszlopok.Add(tipus.OszlopSQL + " AS [" + nev.Replace("]", "]]") + "]");
            }
            if (oszlopok.Count == 0) throw new InvalidOperationException("A listának nincs megjelenítendő mezője.");

            string szures = "";
            // A field adds a condition only when its relation, trimmed and upper-cased, is in
            // Relaciok; "like" becomes LIKE, and an empty or other relation adds nothing.
            foreach (ParamRiportMezo mezo in mezok.Where(m => Relaciok.Contains((m.RelacioAzonosito ?? "").Trim().ToUpper())))
            {
                ParamRiportMezoTipus tipus = tipusok[mezo.MezoTipusAzonosito];
                // Since @vazon is already in the list, the first condition uses @p1 and the next
                // @p2.
                string nev = "p" + parameterek.Count;
                // Each condition is appended with AND after the WHERE already in the query source.
                szures += " AND " + tipus.OszlopSQL + " " + mezo.RelacioAzonosito.Trim().ToUpper() + " @" + nev;
                parameterek.Add(new ObjectParameter(nev, Ertek(mezo.RelacioErtek, tipus.Tipus)));
            }

            // Example: Rendezes -1 on A and 2 on B gives ORDER BY A DESC, B; ties keep Sorszam
            // order because OrderBy is stable.
            List<string> rendezes = mezok.Where(m => m.Rendezes != 0).OrderBy(m => Math.Abs(m.Rendezes))
                .Select(m => tipusok[m.MezoTipusAzonosito].OszlopSQL + (m.Rendezes < 0 ? " DESC" : "")).ToList();
            return "SELECT " + string.Join(", ", oszlopok) + " " + forras + szures + (rendezes.Count > 0 ? " ORDER BY " + string.Join(", ", rendezes) : "");
        }

        // a szűrés értéke a mezőtípus szerint
        private static object Ertek(string szoveg, string tipus)
        {
            szoveg = (szoveg ?? "").Trim();
            switch (tipus)
            {
                // Text other than 1, I, IGEN or true (any case) gives false.
                case "B": return szoveg == "1" || szoveg.ToUpper() == "I" || szoveg.ToUpper() == "IGEN" || szoveg.ToLower() == "true";
                // Uses the text itself when DatumDBFormara returns null.
                case "D": return (object)OsForm.DatumDBFormara(szoveg) ?? szoveg;
                case "N":
                    decimal szam;
                    // Spaces are removed and a decimal comma becomes a point, so "1 234,5" gives
                    // 1234.5; unparsable text is passed as text.
                    return decimal.TryParse(szoveg.Replace(" ", "").Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out szam) ? (object)szam : szoveg;
                default: return szoveg;
            }
        }

        // az adatbázis értéke a listán
        private static string Formazas(object ertek, string tipus)
        {
            if (ertek == null || ertek == DBNull.Value) return "";
            switch (tipus)
            {
                // Only 0 or false shows Nem; any other value, e.g. 1 or -1, shows Igen.
                case "B": return Convert.ToString(ertek, CultureInfo.InvariantCulture) == "0" || Equals(ertek, false) ? "Nem" : "Igen";
                case "D":
                    DateTime datum;
                    if (ertek is DateTime) return ((DateTime)ertek).ToString("yyyy.MM.dd");
                    // Other values are parsed as invariant text, and unparsable ones are shown
                    // unchanged.
                    return DateTime.TryParse(Convert.ToString(ertek, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out datum)
                        ? datum.ToString("yyyy.MM.dd") : Convert.ToString(ertek, CultureInfo.InvariantCulture);
                // Other types, and every column of a stored-SQL report, use the current culture.
                default: return Convert.ToString(ertek, CultureInfo.CurrentCulture);
            }
        }

        #endregion

        /// <summary>
        /// Fixed layout with saved reports left, field checkboxes right, and name box, save, run
        /// and close buttons below; double-clicking a report runs it.
        /// </summary>
        private void InitializeComponent()
        {
            cimLabel = new Label();
            listakLabel = new Label();
            riportLista = new ListBox();
            mezokLabel = new Label();
            mezoLista = new CheckedListBox();
            nevLabel = new Label();
            nevTextBox = new TextBox();
            mentesButton = new Button();
            futtatButton = new Button();
            bezarButton = new Button();
            SuspendLayout();
            // cimLabel
            cimLabel.Dock = DockStyle.Top;
            cimLabel.Font = new Font("Verdana", 12F, FontStyle.Bold);
            cimLabel.Name = "cimLabel";
            cimLabel.Size = new Size(760, 30);
            cimLabel.Text = "Paraméterezhető lista";
            cimLabel.TextAlign = ContentAlignment.MiddleCenter;
            // listakLabel
            listakLabel.Location = new Point(8, 38);
            listakLabel.Name = "listakLabel";
            listakLabel.Size = new Size(300, 20);
            listakLabel.Text = "Mentett listák:";
            // riportLista
            riportLista.IntegralHeight = false;
            riportLista.Location = new Point(8, 60);
            riportLista.Name = "riportLista";
            riportLista.Size = new Size(300, 360);
            riportLista.TabIndex = 0;
            riportLista.DoubleClick += new EventHandler(futtatButton_Click);
            // mezokLabel
            mezokLabel.Location = new Point(320, 38);
            mezokLabel.Name = "mezokLabel";
            mezokLabel.Size = new Size(430, 20);
            mezokLabel.Text = "A lista mezői:";
            // mezoLista
            mezoLista.CheckOnClick = true;
            mezoLista.IntegralHeight = false;
            mezoLista.Location = new Point(320, 60);
            mezoLista.Name = "mezoLista";
            mezoLista.Size = new Size(432, 360);
            mezoLista.TabIndex = 1;
            // nevLabel
            nevLabel.Location = new Point(8, 432);
            nevLabel.Name = "nevLabel";
            nevLabel.Size = new Size(110, 22);
            nevLabel.Text = "Új lista neve:";
            nevLabel.TextAlign = ContentAlignment.MiddleLeft;
            // nevTextBox
            nevTextBox.Location = new Point(120, 432);
            nevTextBox.MaxLength = 100;
            nevTextBox.Name = "nevTextBox";
            nevTextBox.Size = new Size(400, 22);
            nevTextBox.TabIndex = 2;
            // mentesButton
            mentesButton.Location = new Point(532, 430);
            mentesButton.Name = "mentesButton";
            mentesButton.Size = new Size(220, 27);
            mentesButton.TabIndex = 3;
            mentesButton.Text = "Mentés új listaként";
            mentesButton.Click += new EventHandler(mentesButton_Click);
            // futtatButton
            futtatButton.Location = new Point(452, 470);
            futtatButton.Name = "futtatButton";
            futtatButton.Size = new Size(180, 27);
            futtatButton.TabIndex = 4;
            futtatButton.Text = "Futtatás (Ctrl-Ent)";
            futtatButton.Click += new EventHandler(futtatButton_Click);
            // bezarButton
            bezarButton.Location = new Point(642, 470);
            bezarButton.Name = "bezarButton";
            bezarButton.Size = new Size(110, 27);
            bezarButton.TabIndex = 5;
            bezarButton.Text = "Bezár (Esc)";
            bezarButton.Click += new EventHandler(bezarButton_Click);
            // ParameterezhetoRiportForm
            ClientSize = new Size(760, 506);
            Controls.Add(bezarButton);
            Controls.Add(futtatButton);
            Controls.Add(mentesButton);
            Controls.Add(nevTextBox);
            Controls.Add(nevLabel);
            Controls.Add(mezoLista);
            Controls.Add(mezokLabel);
            Controls.Add(riportLista);
            Controls.Add(listakLabel);
            Controls.Add(cimLabel);
            Name = "ParameterezhetoRiportForm";
            Text = "Paraméterezhető lista";
            ResumeLayout(false);
        }
    }
}

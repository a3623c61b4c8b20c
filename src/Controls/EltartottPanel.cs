using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A jogviszony eltartottjai: a személy minden eltartottja egy sorban, hónaponként a jogviszonybeli típusával
    /// (JOGEltartott.Tipus: Allando.EltartottTipus), mellette a családi kedvezmény havi beállításai (JOGEltartottKedvezmeny:
    /// megosztás módja és értéke, érvényesítés a járulékokból). Az új eltartott a személyhez kerül (ELTARTOTT).
    /// A változások az AdatokMentese hívásakor kerülnek a contextbe; a mentést a hívó végzi.
    /// </summary>
    public class EltartottPanel : UserControl
    {
        public readonly Button UjEltartottButton;

        private readonly Label fejlecLabel;
        private readonly Label jelmagyarazatLabel;
        private readonly GridViewControl eltartottGrid;
        private readonly GridViewControl kedvezmenyGrid;
        private JOGVISZONY jogviszony;
        // az AdatokMentese által létrehozott sorok (a mentés elmaradásakor visszavonhatók)
        private readonly List<EntityObject> ujSorok = new List<EntityObject>();

        private static readonly CultureInfo Magyar = new CultureInfo("hu-HU");
        /// <summary>
        /// MonthNames has 13 entries, the last one empty, so only the first 12 are kept.
        /// </summary>
        private static readonly string[] Honapok = Magyar.DateTimeFormat.MonthNames.Take(12).ToArray();

        public EltartottPanel()
        {
            fejlecLabel = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            jelmagyarazatLabel = new Label
            {
                Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft,
                Text = "Havi típus: " + string.Join(", ", new Allando.EltartottTipus().Select(t => t.Azon + " = " + t.Szoveg.ToLower()))
            };
            UjEltartottButton = new Button { Text = "Új eltartott (Ctrl+F)", Width = 150, Height = 26, Dock = DockStyle.Left, UseVisualStyleBackColor = true };
            UjEltartottButton.Click += UjEltartottButton_Click;
            Panel gombSor = new Panel { Dock = DockStyle.Top, Height = 30, Padding = new Padding(0, 2, 0, 2) };
            gombSor.Controls.Add(UjEltartottButton);

            eltartottGrid = UjRacs();
            eltartottGrid.Dock = DockStyle.Fill;
            eltartottGrid.AllowUserToAddRows = false;
            eltartottGrid.Columns.Add(SzovegOszlop("VNEV", "Vezetéknév", 110));
            eltartottGrid.Columns.Add(SzovegOszlop("KNEV", "Utónév", 110));
            eltartottGrid.Columns.Add(SzovegOszlop("SZULIDO", "Születési idő", 85));
            eltartottGrid.Columns.Add(SzovegOszlop("ADOAZON", "Adóazonosító", 90));
            for (int honap = 1; honap <= 12; honap++)
            {
                DataGridViewComboBoxColumn oszlop = new DataGridViewComboBoxColumn
                {
                    Name = HonapOszlop(honap), HeaderText = honap.ToString("00"), Width = 38,
                    ValueMember = "Azon", DisplayMember = "Azon", DataSource = new Allando.EltartottTipus().ToList(),
                    DropDownWidth = 200, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                    ToolTipText = Honapok[honap - 1]
                };
                eltartottGrid.Columns.Add(oszlop);
            }

            kedvezmenyGrid = UjRacs();
            kedvezmenyGrid.Dock = DockStyle.Right;
            kedvezmenyGrid.Width = 470;
            kedvezmenyGrid.AllowUserToAddRows = false;
            DataGridViewTextBoxColumn honapOszlop = SzovegOszlop("Honap", "Hónap", 80);
            honapOszlop.ReadOnly = true;
            kedvezmenyGrid.Columns.Add(honapOszlop);
            DataGridViewComboBoxColumn modOszlop = new DataGridViewComboBoxColumn
            {
                Name = "KedvMegosztasMod", HeaderText = "Kedvezmény megosztása", Width = 180,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox
            };
            // The cells hold RacsElem objects rather than codes. Use RacsElem.Keres to set a value
            // and RacsElem.Kod to read one.
            modOszlop.Items.AddRange(new Allando.EltartottMegosztasMod().Select(m => (object)new RacsElem(m.Azon, m.Szoveg)).ToArray());
            kedvezmenyGrid.Columns.Add(modOszlop);
            DataGridViewTextBoxColumn ertekOszlop = SzovegOszlop("KedvMegosztasErteke", "Értéke", 80);
            ertekOszlop.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            kedvezmenyGrid.Columns.Add(ertekOszlop);
            kedvezmenyGrid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "CsaladiKedvJarulekokbol", HeaderText = "Járulékokból", Width = 80 });
            for (int honap = 1; honap <= 12; honap++)
            {
                int sor = kedvezmenyGrid.Rows.Add();
                kedvezmenyGrid.Rows[sor].Cells["Honap"].Value = Honapok[honap - 1];
            }

            // Docking runs from the last added control to the first. The fill grid is added first
            // so it gets whatever space is left after the header, legend, button row and
            // right-hand grid.
            Controls.Add(eltartottGrid);
            Controls.Add(kedvezmenyGrid);
            Controls.Add(jelmagyarazatLabel);
            Controls.Add(gombSor);
            Controls.Add(fejlecLabel);
            Size = new Size(900, 400);
        }

        /// <summary>A jogviszony foglalkoztatási jellege, módja és szociális szövetkezeti tagsága (a legutóbbi Frissit szerint).</summary>
        public string FoglalkoztatasJellege { get; private set; }
        public string FoglalkoztatasModja { get; private set; }
        public bool SzocSzovetkezetiTag { get; private set; }

        private static GridViewControl UjRacs()
        {
            GridViewControl racs = new GridViewControl
            {
                AllowUserToDeleteRows = false, RowHeadersWidth = 24, ComboBoxLenyilik = true, CheckBoxbolKiugrik = true,
                UresCellabolEnterreKovetkezoCella = true, DynamicBackGround = true, SelectionMode = DataGridViewSelectionMode.CellSelect
            };
            // adatbázisban tárolt, a listában nem szereplő érték: a cella üresen marad
            racs.DataError += (s, e) => { e.ThrowException = false; };
            return racs;
        }

        private static DataGridViewTextBoxColumn SzovegOszlop(string nev, string felirat, int szelesseg)
        {
            return new DataGridViewTextBoxColumn { Name = nev, HeaderText = felirat, Width = szelesseg };
        }

        private static string HonapOszlop(int honap)
        {
            return "H" + honap.ToString("00");
        }

        /// <summary>
        /// A jogviszony adatai a panelen: új jogviszonynál újratölti a táblákat (ugyanannál a felvitt adatok megmaradnak).
        /// Egyszerűsített foglalkoztatásban családi kedvezmény nincs: a panel csak megtekintésre szolgál.
        /// </summary>
        public void Frissit(JOGVISZONY jogviszony, string foglalkoztatasJellege, string foglalkoztatasModja, bool szocSzovetkezetiTag)
        {
            FoglalkoztatasJellege = foglalkoztatasJellege;
            FoglalkoztatasModja = foglalkoztatasModja;
            SzocSzovetkezetiTag = szocSzovetkezetiTag;

            // Only simplified employment makes the panel read-only. A null type still leaves it
            // editable.
            bool szerkesztheto = foglalkoztatasJellege != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6;
            eltartottGrid.ReadOnly = kedvezmenyGrid.ReadOnly = !szerkesztheto;
            UjEltartottButton.Enabled = szerkesztheto;
            fejlecLabel.Text = "Eltartottak és családi kedvezmény — " +
                new Allando.FoglalkoztatasJellege().KeresSzoveg(foglalkoztatasJellege ?? "") +
                (string.IsNullOrEmpty(foglalkoztatasModja) ? "" : ", " + new Allando.FoglalkoztatasModja().KeresSzoveg(foglalkoztatasModja).ToLower()) +
                (szocSzovetkezetiTag ? ", szociális szövetkezeti tag" : "");

            // The header and read-only state are refreshed on every call. The grids are reloaded
            // only for a different instance, so unsaved edits on the same one survive.
            if (ReferenceEquals(jogviszony, this.jogviszony)) return;
            this.jogviszony = jogviszony;
            // Rows added for the previous jogviszony are no longer tracked, so Visszavonas cannot
            // remove them after a switch.
            ujSorok.Clear();
            Betoltes();
        }

        private void Betoltes()
        {
            eltartottGrid.Rows.Clear();
            if (jogviszony == null) return;
            SZEMELY szemely = jogviszony.SZEMELY;
            IEnumerable<ELTARTOTT> eltartottak = szemely == null ? Enumerable.Empty<ELTARTOTT>()
                : szemely.ELTARTOTT.OrderBy(e => e.SZULIDO ?? DateTime.MaxValue).ThenBy(e => e.VNEV).ToList();
            List<JOGEltartott> honapok = jogviszony.JOGEltartott.ToList();
            foreach (ELTARTOTT eltartott in eltartottak)
            {
                DataGridViewRow sor = eltartottGrid.Rows[eltartottGrid.Rows.Add()];
                sor.Tag = eltartott;
                sor.Cells["VNEV"].Value = eltartott.VNEV;
                sor.Cells["KNEV"].Value = eltartott.KNEV;
                sor.Cells["SZULIDO"].Value = eltartott.SZULIDO.toStringSpecHu();
                sor.Cells["ADOAZON"].Value = eltartott.ADOAZON;
                // a személy adatai a személytörzsben módosíthatók
                foreach (string nev in new[] { "VNEV", "KNEV", "SZULIDO", "ADOAZON" }) sor.Cells[nev].ReadOnly = true;
                for (int honap = 1; honap <= 12; honap++)
                {
                    // Monthly rows are matched by month and by the same ELTARTOTT instance, not by
                    // key value.
                    JOGEltartott havi = honapok.FirstOrDefault(h => h.Honap == honap && ReferenceEquals(h.ELTARTOTT, eltartott));
                    // A month with no stored row shows NemSzamit0. AdatokMentese creates no row
                    // for that type.
                    sor.Cells[HonapOszlop(honap)].Value = havi?.Tipus ?? Allando.EltartottTipus.NemSzamit0;
                }
            }

            List<JOGEltartottKedvezmeny> kedvezmenyek = jogviszony.JOGEltartottKedvezmeny.ToList();
            for (int honap = 1; honap <= 12; honap++)
            {
                JOGEltartottKedvezmeny k = kedvezmenyek.FirstOrDefault(x => x.Honap == honap);
                // The kedvezmény grid always has exactly 12 rows, so the row index is the month
                // minus 1.
                DataGridViewRow sor = kedvezmenyGrid.Rows[honap - 1];
                sor.Cells["KedvMegosztasMod"].Value = RacsElem.Keres((DataGridViewComboBoxColumn)kedvezmenyGrid.Columns["KedvMegosztasMod"],
                    k?.KedvMegosztasMod ?? Allando.EltartottMegosztasMod.Nincs1);
                // Hungarian formatting, e.g. 12.5 shows as "12,5" and 0 as "0".
                sor.Cells["KedvMegosztasErteke"].Value = (k?.KedvMegosztasErteke ?? 0).ToString("0.##", Magyar);
                sor.Cells["CsaladiKedvJarulekokbol"].Value = k?.CsaladiKedvJarulekokbol ?? false;
            }
        }

        // új sor: neve, születési ideje, adóazonosítója beírható; minden hónapban kedvezményezett
        private void UjEltartottButton_Click(object sender, EventArgs e)
        {
            if (eltartottGrid.ReadOnly) return;
            DataGridViewRow sor = eltartottGrid.Rows[eltartottGrid.Rows.Add()];
            // A new dependent starts as beneficiary in every month, so a monthly row is created
            // for each month on save.
            for (int honap = 1; honap <= 12; honap++) sor.Cells[HonapOszlop(honap)].Value = Allando.EltartottTipus.Kedvezmenyezett1.Azon;
            eltartottGrid.Focus();
            eltartottGrid.CurrentCell = sor.Cells["VNEV"];
            eltartottGrid.BeginEdit(true);
        }

        /// <summary>
        /// A táblák tartalma a contextbe: új eltartott a személyhez, a havi típusok (JOGEltartott) és a havi kedvezménybeállítások
        /// (JOGEltartottKedvezmeny) a jogviszonyhoz. Csak a nem alapértelmezett hónapokhoz készül új sor. Nem ment.
        /// </summary>
        public void AdatokMentese()
        {
            if (jogviszony == null) return;
            // Commits any cell still being edited so its value is read below.
            eltartottGrid.EndEdit();
            kedvezmenyGrid.EndEdit();
            DateTime most = DateTime.Now;
            string felhasznalo = Globalis.Felhasznalo.Nev;
            List<JOGEltartott> honapok = jogviszony.JOGEltartott.ToList();

            foreach (DataGridViewRow sor in eltartottGrid.Rows)
            {
                ELTARTOTT eltartott = sor.Tag as ELTARTOTT;
                // Only rows added with the button have no Tag. Rows whose surname is empty are
                // skipped and stay unsaved.
                if (eltartott == null)
                {
                    string vezeteknev = Convert.ToString(sor.Cells["VNEV"].Value).Trim();
                    if (vezeteknev == "") continue;
                    eltartott = new ELTARTOTT
                    {
                        VNEV = vezeteknev,
                        KNEV = Convert.ToString(sor.Cells["KNEV"].Value).Trim(),
                        SZULIDO = OsForm.DatumDBFormara(Convert.ToString(sor.Cells["SZULIDO"].Value)),
                        ADOAZON = Convert.ToString(sor.Cells["ADOAZON"].Value).Trim(),
                        ELTKOD = HaviTipus(sor, Globalis.AktualisHonapInt),
                        JogosultsagJogcim = Allando.EltartottJogJogcim.GyermekUtan4,
                        MODDATE = most,
                        MODNEV = felhasznalo
                    };
                    jogviszony.SZEMELY.ELTARTOTT.Add(eltartott);
                    ujSorok.Add(eltartott);
                    // Tagging the row keeps a later AdatokMentese call from adding the same
                    // dependent again.
                    sor.Tag = eltartott;
                }
                for (int honap = 1; honap <= 12; honap++)
                {
                    string tipus = HaviTipus(sor, honap);
                    JOGEltartott havi = honapok.FirstOrDefault(h => h.Honap == honap && ReferenceEquals(h.ELTARTOTT, eltartott));
                    if (havi == null)
                    {
                        // Months set to NemSzamit0 get no row. An existing row is updated to
                        // NemSzamit0, never deleted.
                        if (tipus == Allando.EltartottTipus.NemSzamit0) continue;
                        havi = new JOGEltartott { Honap = honap, Tipus = tipus, MODDATE = most, MODNEV = felhasznalo };
                        jogviszony.JOGEltartott.Add(havi);
                        havi.ELTARTOTT = eltartott;
                        // Keeps the local lookup list in step with the collection.
                        honapok.Add(havi);
                        ujSorok.Add(havi);
                    }
                    else if (havi.Tipus != tipus)
                    {
                        havi.Tipus = tipus;
                        havi.MODDATE = most;
                        havi.MODNEV = felhasznalo;
                    }
                }
            }

            List<JOGEltartottKedvezmeny> kedvezmenyek = jogviszony.JOGEltartottKedvezmeny.ToList();
            for (int honap = 1; honap <= 12; honap++)
            {
                DataGridViewRow sor = kedvezmenyGrid.Rows[honap - 1];
                string mod = RacsElem.Kod(sor.Cells["KedvMegosztasMod"].Value);
                if (mod == "") mod = Allando.EltartottMegosztasMod.Nincs1;
                decimal ertek;
                // Regular spaces are removed so grouped input such as "1 000" parses. Unparsable
                // text counts as 0.
                if (!Segedeszkoz.tryToDecimal(Convert.ToString(sor.Cells["KedvMegosztasErteke"].Value).Replace(" ", ""), out ertek)) ertek = 0;
                // An unset check box counts as false.
                bool jarulekokbol = Convert.ToBoolean(sor.Cells["CsaladiKedvJarulekokbol"].Value ?? false);

                JOGEltartottKedvezmeny k = kedvezmenyek.FirstOrDefault(x => x.Honap == honap);
                if (k == null)
                {
                    // A month with all default values (Nincs1, 0, no contribution) gets no row.
                    if (mod == Allando.EltartottMegosztasMod.Nincs1 && ertek == 0 && !jarulekokbol) continue;
                    k = new JOGEltartottKedvezmeny { Honap = honap };
                    jogviszony.JOGEltartottKedvezmeny.Add(k);
                    ujSorok.Add(k);
                }
                else if (k.KedvMegosztasMod == mod && k.KedvMegosztasErteke == ertek && k.CsaladiKedvJarulekokbol == jarulekokbol) continue;
                k.KedvMegosztasMod = mod;
                k.KedvMegosztasErteke = ertek;
                k.CsaladiKedvJarulekokbol = jarulekokbol;
                k.MODDATE = most;
                k.MODNEV = felhasznalo;
            }
        }

        private static string HaviTipus(DataGridViewRow sor, int honap)
        {
            string tipus = Convert.ToString(sor.Cells[HonapOszlop(honap)].Value);
            // An empty cell counts as not counting, matching the default shown by Betoltes.
            return tipus == "" ? (string)Allando.EltartottTipus.NemSzamit0 : tipus;
        }

        /// <summary>A mentetlenül maradt, az AdatokMentese által felvett sorok eltávolítása a contextből.</summary>
        public void Visszavonas()
        {
            foreach (EntityObject sor in ujSorok)
                if (sor.EntityState == EntityState.Added) Adatbazis.DB.DbForintBer.DeleteObject(sor);
            ujSorok.Clear();
        }
    }

    /// <summary>
    /// Kódlista eleme táblázat kombó cellájába: a cella értéke maga az elem, a szövegét mutatja
    /// (a Mono kombó cellája a ValueMember/DisplayMember párost nem fordítja a megjelenítéshez).
    /// </summary>
    public sealed class RacsElem
    {
        public readonly string Azon;
        public readonly string Szoveg;

        public RacsElem(string azon, string szoveg)
        {
            Azon = azon;
            Szoveg = szoveg;
        }

        public override string ToString()
        {
            // The combo cell displays the value through ToString.
            return Szoveg;
        }

        /// <summary>A cella értékének kódja (elemnél az Azon, különben a szöveges érték).</summary>
        public static string Kod(object cellaErtek)
        {
            RacsElem elem = cellaErtek as RacsElem;
            // Plain string cell values pass through unchanged, so codes stored as text still read
            // correctly.
            return elem != null ? elem.Azon : Convert.ToString(cellaErtek);
        }

        /// <summary>Az oszlop kódhoz tartozó eleme; ismeretlen kód a kóddal mint szöveggel kerül az oszlop elemei közé. Üres kód: null.</summary>
        public static RacsElem Keres(DataGridViewComboBoxColumn oszlop, string azon)
        {
            // A null result leaves the cell empty.
            if (string.IsNullOrEmpty(azon)) return null;
            RacsElem elem = oszlop.Items.OfType<RacsElem>().FirstOrDefault(e => e.Azon == azon);
            if (elem == null)
            {
                // Adding the unknown code as an item keeps the cell value valid, and the cell
                // shows the code itself.
                elem = new RacsElem(azon, azon);
                oszlop.Items.Add(elem);
            }
            return elem;
        }
    }
}

/*
 * Shows the individual stored transfers of type Allando.BankszamlaTipus.EgyediE that belong to the
 * current company or to no company, and passes the selected ones to AtutalasiMegbizasControl.
 * UtalasokBetoltese reloads the list from the database when the form is built and whenever the
 * control raises UtalasokValtoztak, then picks the row to select. Changing the selection gives the
 * control the whole selection and displays the row when exactly one is selected. The utalasok
 * field matches the list box items index for index. The CSV button writes the selected transfers,
 * or all of them when none are selected, through TagoltUtalas into a chosen folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ber.CustomControls;
using ClassExtensions;
using static Ber.CustomControls.AtutalasiMegbizasControl;

namespace Ber
{
    /// <summary>
    /// Átutalási megbízások: a cég egyedi rögzített utalásai (Atutalas, Tipus "E": ehhez a céghez vagy minden céghez)
    /// listában, a kiválasztott a nyomtatványon (AtutalasiMegbizasControl: új, mentés, törlés, Windows- és direkt nyomtatás);
    /// a listában kijelöltek a Windows-nyomtatás és a csoportos utalás (TagoltUtalas, CSV) tételei.
    /// </summary>
    public class AtutalasiMegbizasForm : OsForm
    {
        private Label utalasokLabel;
        private ListBox utalasokListBox;
        private Button csvButton;
        private Button bezarButton;
        private AtutalasiMegbizasControl atutalasiMegbizasControl;

        /// <summary>
        /// Rebuilt by each UtalasokBetoltese in the same order as the list box items, so a list
        /// index is also an index here.
        /// </summary>
        private List<AtutalandoElem> utalasok = new List<AtutalandoElem>();

        public AtutalasiMegbizasForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            atutalasiMegbizasControl.AtutalandoElemLista = new List<AtutalandoElem>();
            // After the control saves or deletes a transfer, the list is reloaded from the
            // database.
            atutalasiMegbizasControl.UtalasokValtoztak += UtalasokBetoltese;
            UtalasokBetoltese();
        }

        /// <summary>
        /// Az egyedi utalások listája újra az adatbázisból (UtalasokValtoztak): az újonnan mentett, különben a korábban
        /// kiválasztott utalás lesz kiválasztva és kerül a nyomtatványra.
        /// </summary>
        public void UtalasokBetoltese()
        {
            // The IDs held before the reload, used to recognise a row that was just saved.
            HashSet<int> regiek = new HashSet<int>(utalasok.Select(u => u.AtutalasDBID));
            // Read before the items are cleared; in a multi-selection list this is the lowest
            // selected index.
            int? kivalasztott = utalasokListBox.SelectedIndex < 0 ? (int?)null : utalasok[utalasokListBox.SelectedIndex].AtutalasDBID;

            string egyedi = Allando.BankszamlaTipus.EgyediE;
            string vazon = Globalis.AktualisVAzon;
            // Evaluates the query with ToList before Select, so AtutalandoElembe runs in memory
            // rather than inside the database query.
            utalasok = Adatbazis.DB.DbForintBer.Atutalas
                .Where(a => a.Tipus == egyedi && (a.NVAzon == null || a.NVAzon == vazon))
                .OrderBy(a => a.ID).ToList().Select(AtutalandoElembe).ToList();

            // Detaching the handler keeps clearing and refilling the items from firing it while
            // the list is being rebuilt.
            utalasokListBox.SelectedIndexChanged -= utalasokListBox_SelectedIndexChanged;
            utalasokListBox.Items.Clear();
            foreach (AtutalandoElem u in utalasok)
            {
                // The item text is the trimmed beneficiary, two spaces, the amount formatted by
                // toStringHu, and " Ft".
                utalasokListBox.Items.Add(u.Kedvezmenyezett.Trim() + "  " + u.Osszeg.toStringHu() + " Ft");
            }
            utalasokListBox.SelectedIndexChanged += utalasokListBox_SelectedIndexChanged;

            // After the first load, a row whose ID was not present before wins; otherwise the
            // previously selected ID is used. For example, old IDs {3,5} and reloaded IDs {3,5,8}
            // select 8, and if neither rule matches nothing is selected.
            AtutalandoElem valasztando = (betoltve ? utalasok.FirstOrDefault(u => !regiek.Contains(u.AtutalasDBID)) : null)
                ?? utalasok.FirstOrDefault(u => u.AtutalasDBID == kivalasztott);
            betoltve = true;
            // Empties the control's list; if a row is selected below, the reattached handler fills
            // it again.
            atutalasiMegbizasControl.AtutalandoElemLista = new List<AtutalandoElem>();
            if (valasztando != null)
            {
                // Setting the index fires the handler, which passes this row to the control and
                // displays it.
                utalasokListBox.SelectedIndex = utalasok.IndexOf(valasztando);
            }
        }

        /// <summary>
        /// False until the first load finishes, so the load in the constructor does not treat every
        /// row as newly saved.
        /// </summary>
        private bool betoltve;

        /// <summary>Egy rögzített utalás a nyomtatványra: fizető a cég (elsődleges bankszámlájával), kelte a mai nap.</summary>
        private static AtutalandoElem AtutalandoElembe(Atutalas a)
        {
            VALLAL ceg = Adatbazis.DB.vallalat;
            // Ordering by NemElsodleges puts the account marked as primary (false) first; with no
            // company or no account, the bank fields stay empty.
            BANKSZAM bank = ceg == null ? null : ceg.BANKSZAM.OrderBy(b => b.NemElsodleges).FirstOrDefault();
            return new AtutalandoElem
            {
                CegNev = ceg == null ? "" : ceg.VNEV ?? "",
                MegbizasKelte = DateTime.Today,
                BankNev = bank == null ? "" : bank.BANKNEV ?? "",
                Fizeto = ceg == null ? "" : ceg.VNEV ?? "",
                FizetoSzamlaszamFormazott = bank == null ? "" : Segedeszkoz.BankszamlaszamFormazas((bank.SZAMLASZAM ?? "").Replace("-", "").Replace(" ", "")),
                Kedvezmenyezett = a.AdonemMegnevezes ?? "",
                Osszeg = a.Osszeg ?? 0,
                KedvSzamlaszamFormazott = Segedeszkoz.BankszamlaszamFormazas(a.Szamlaszam ?? ""),
                BizonylatSzam = a.Bizsonylatszam ?? "",
                FizetesiRendszer = "",
                Kozlemeny = a.Kozlemeny ?? "",
                AtutalasDBID = a.ID,
                tipus = AtutalandoElem.EgyediTipus
            };
        }

        private List<AtutalandoElem> Kijeloltek()
        {
            // Maps the selected list indices to transfers, which depends on utalasok matching the
            // item order.
            return utalasokListBox.SelectedIndices.Cast<int>().Select(i => utalasok[i]).ToList();
        }

        private void utalasokListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<AtutalandoElem> kijeloltek = Kijeloltek();
            // The control always gets the whole selection, but it displays a transfer only when
            // exactly one is selected.
            atutalasiMegbizasControl.AtutalandoElemLista = kijeloltek;
            if (kijeloltek.Count == 1)
            {
                atutalasiMegbizasControl.AtutalasMegjelenit(kijeloltek[0]);
            }
        }

        // a kijelölt utalások (ha nincs kijelölés: mind) csoportos utalási állományba
        private void csvButton_Click(object sender, EventArgs e)
        {
            List<AtutalandoElem> lista = Kijeloltek();
            // With nothing selected, every listed transfer goes into the file.
            if (lista.Count == 0) lista = utalasok;
            if (lista.Count == 0)
            {
                MsgBox.Informacio("Nincs utalás a listában!", "Csoportos utalás");
                return;
            }
            using (FolderBrowserDialog dialogus = new FolderBrowserDialog { Description = "A csoportos utalási állomány helye" })
            {
                if (dialogus.ShowDialog(this) != DialogResult.OK) return;
                // Elkeszit writes the file into the chosen folder and returns its name for the
                // message.
                string fileNev = new TagoltUtalas(lista).Elkeszit(dialogus.SelectedPath);
                MsgBox.Informacio("Az állomány elkészült: " + fileNev, "Csoportos utalás");
            }
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            utalasokLabel = new Label();
            utalasokListBox = new ListBox();
            csvButton = new Button();
            bezarButton = new Button();
            atutalasiMegbizasControl = new AtutalasiMegbizasControl();
            SuspendLayout();

            utalasokLabel.Location = new Point(8, 8);
            utalasokLabel.Name = "utalasokLabel";
            utalasokLabel.Size = new Size(270, 18);
            utalasokLabel.Text = "Egyedi utalások:";

            utalasokListBox.Location = new Point(8, 28);
            utalasokListBox.Name = "utalasokListBox";
            utalasokListBox.SelectionMode = SelectionMode.MultiExtended;
            utalasokListBox.Size = new Size(270, 460);
            utalasokListBox.IntegralHeight = false;
            utalasokListBox.SelectedIndexChanged += utalasokListBox_SelectedIndexChanged;

            csvButton.Location = new Point(8, 496);
            csvButton.Name = "csvButton";
            csvButton.Size = new Size(270, 25);
            csvButton.Text = "Csoportos utalás (CSV)";
            csvButton.Click += csvButton_Click;

            bezarButton.Location = new Point(8, 527);
            bezarButton.Name = "bezarButton";
            bezarButton.Size = new Size(270, 25);
            bezarButton.Text = "Bezár (Esc)";
            bezarButton.Click += bezarButton_Click;

            atutalasiMegbizasControl.Location = new Point(286, 8);
            atutalasiMegbizasControl.Name = "atutalasiMegbizasControl";

            ClientSize = new Size(990, 566);
            Controls.Add(utalasokLabel);
            Controls.Add(utalasokListBox);
            Controls.Add(csvButton);
            Controls.Add(bezarButton);
            Controls.Add(atutalasiMegbizasControl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "AtutalasiMegbizasForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Átutalási megbízások";
            ResumeLayout(false);
        }
    }
}

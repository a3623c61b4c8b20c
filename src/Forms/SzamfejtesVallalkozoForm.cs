/*
 * Edits one month's payroll calculation for a single legal relationship, using the
 * SzamfejtesVallakozo engine. The constructor loads an existing SZAMFEJT or adds a new one to the
 * context, wraps it in the engine, and calculates at once only when the record has never been
 * saved. Számol and Mentés share one sequence: Beolvasas writes the inputs into the engine's szDB
 * record, Szamol recalculates, and Kiiras copies the results back to the controls. Setting MODDATE
 * on save marks the record as saved. Later openings, the list's Számfejtve column and Mégse's
 * delete-if-unsaved rule all depend on that stamp.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Vállalkozó / őstermelő havi számfejtése (SzamfejtesVallakozo): a hónap számfejtését létrehozza vagy megnyitja,
    /// bevitel a vállalkozói kivét (a havi bér; kézzel felülírható), vállalkozói SZJA szerint adózónál az év elejétől
    /// halmozott árbevétel és költség; kiírja a járulékokat, az adókat és a kifizetendőt; számol és ment.
    /// </summary>
    public class SzamfejtesVallalkozoForm : OsForm
    {
        /// <summary>
        /// Both the Mentés and Mégse handlers raise it just before closing, so the opener can react
        /// after either outcome.
        /// </summary>
        public delegate void BezarEventHandler();
        /// <summary>Az ablak bezárul (mentés vagy mégse után).</summary>
        public event BezarEventHandler BezarEvent;

        /// <summary>
        /// The form reads and writes the record through this engine's szDB, so every input goes
        /// through it.
        /// </summary>
        private readonly SzamfejtesVallakozo szamfejtes;
        /// <summary>
        /// When true, the input controls are disabled, Mentés only closes, and Mégse never deletes.
        /// </summary>
        private readonly bool csakMegtekintes;

        private Label labelFH90, arbevetelLabel, koltsegLabel;
        private TextBox kifnapTextBox, kifizetendoTextBox;
        private CalcBox kivetCalcBox, arbevetelCalcBox, koltsegCalcBox;
        private Label tbJarulekAlapLabel, tbJarulekLabel, szjaAlapLabel, szjaLabel, vallalkozoiSzjaLabel, szochoAlapLabel, szochoLabel, kivaLabel, levontJarulekLabel;
        private Button SzamolButton, MentesButton, MegseButton;

        /// <param name="JogAzon">új számfejtés ehhez a jogviszonyhoz (ha SzamfejtesAzon null)</param>
        /// <param name="SzamfejtesAzon">meglévő számfejtés</param>
        public SzamfejtesVallalkozoForm(int? JogAzon, int? SzamfejtesAzon, bool csakMegtekintes = false)
        {
            InitializeComponent();
            this.csakMegtekintes = csakMegtekintes;
            SZAMFEJT szamfejt;
            if (SzamfejtesAzon != null)
            {
                // First throws if no record has this id.
                szamfejt = Adatbazis.DB.DbForintBer.SZAMFEJT.First(sz => sz.SZAMFAZON == SzamfejtesAzon);
            }
            else
            {
                // A null JogAzon becomes 0. The record is only added to the context here, not
                // saved, so Mégse must remove it if the user cancels.
                szamfejt = new SZAMFEJT { JOGAZON = JogAzon ?? 0, GyorsVAzon = Globalis.AktualisVAzon };
                Adatbazis.DB.DbForintBer.AddToSZAMFEJT(szamfejt);
            }
            // még nem mentett (új) számfejtés: a motor most másolja a jogviszony adatait
            bool mentetlen = szamfejt.MODDATE == null;
            szamfejtes = new SzamfejtesVallakozo(szamfejt, (short)Globalis.AktualisHonapInt);
            // For a saved record, the stored period start and end are copied onto the engine. A
            // DateTime.MinValue start is treated as unset and skipped.
            if (!mentetlen && szamfejt.SzamfejtesKezdet != DateTime.MinValue)
            {
                szamfejtes.SzamfejtesKezdet = szamfejt.SzamfejtesKezdet;
                szamfejtes.SzamfejtesVeg = szamfejt.SzamfejtesVeg;
            }

            Text = labelFH90.Text = "Vállalkozó számfejtése - " + szamfejt.NevVezeteknev + " " + szamfejt.NevUtonev + " (" + Globalis.szamfejtesiEv + ". " +
                Segedeszkoz.HonapNev(szamfejt.IDOSZAK).ToLower() + ")";
            // vállalkozói SZJA: az év elejétől halmozott adatok, új számfejtésnél az előző hónapokig bevittek
            bool vallalkozoiSzja = szamfejtes.EgyeniValalkozoSZJAszerintAdozik();
            // The label and the box for both revenue and cost are shown only when this taxation
            // mode applies.
            arbevetelLabel.Visible = arbevetelCalcBox.Visible = koltsegLabel.Visible = koltsegCalcBox.Visible = vallalkozoiSzja;
            // Seeding happens only while revenue is still null, so values saved earlier are kept.
            // The cost is seeded in the same step, even if it already has a value.
            if (vallalkozoiSzja && szamfejt.VallalkozoiSZJAArbevetel == null)
            {
                szamfejt.VallalkozoiSZJAArbevetel = szamfejtes.EgyeniSZJASzerintAdozoLegnagyobbArbevetele();
                szamfejt.VallalkozoiSZJAKoltseg = szamfejtes.EgyeniSZJASzerintAdozoLegnagyobbKoltsege();
            }
            // A null value is shown as 0.
            arbevetelCalcBox.ValueDecimal = szamfejt.VallalkozoiSZJAArbevetel ?? 0;
            koltsegCalcBox.ValueDecimal = szamfejt.VallalkozoiSZJAKoltseg ?? 0;

            // Mentés stays enabled in view-only mode, but then it only closes the form.
            foreach (Control beviteli in new Control[] { kifnapTextBox, kivetCalcBox, arbevetelCalcBox, koltsegCalcBox, SzamolButton }) beviteli.Enabled = !csakMegtekintes;
            // Only an unsaved record is recalculated on open. A saved one shows its stored results
            // until Számol or Mentés is pressed.
            if (mentetlen) szamfejtes.Szamol();
            Kiiras();
        }

        /// <summary>
        /// Copies the record's results to the controls. The kivét box gets both the calculated
        /// AlapBer and the manual KeziAlapBer, so it can show an override next to the computed
        /// value.
        /// </summary>
        private void Kiiras()
        {
            SZAMFEJT sz = szamfejtes.szDB;
            kifnapTextBox.Text = sz.KIFNAP.toStringSpecHu();
            kivetCalcBox.ValueDecimal = sz.AlapBer;
            kivetCalcBox.ValueDecimal_Kezi = sz.KeziAlapBer;
            tbJarulekAlapLabel.Text = sz.TbJarulekAlap.toStringHu();
            tbJarulekLabel.Text = sz.TbJarulekOsszeg.toStringHu();
            szjaAlapLabel.Text = sz.SZJAAlap.toStringHu();
            szjaLabel.Text = sz.SZJAMerteke.toStringHu();
            vallalkozoiSzjaLabel.Text = sz.VallalkozoiSZJAEloleg.toStringHu();
            szochoAlapLabel.Text = sz.SzocHoAdoAlap.toStringHu();
            szochoLabel.Text = sz.SzocHoOsszeg.toStringHu();
            kivaLabel.Text = sz.KIVAAdoOsszeg.toStringHu();
            levontJarulekLabel.Text = sz.VallalkozoLevontEgyeniJarulekok.toStringHu();
            kifizetendoTextBox.Text = Segedeszkoz.KifizetendoBerfizModSzerint(sz);
        }

        // a bevitt adatok a számfejtésbe; hibás kifizetési napnál hamis
        private bool Beolvasas()
        {
            // A DateTime.MinValue result is taken as invalid. The method then stops before
            // touching the record, so no field is half-written.
            DateTime kifnap = DatumValidalas(kifnapTextBox, errorProviderAll);
            if (kifnap == DateTime.MinValue)
            {
                HibasKontrolKezeles(kifnapTextBox);
                return false;
            }
            SZAMFEJT sz = szamfejtes.szDB;
            sz.KIFNAP = kifnap;
            // Only the manual kivét is read back. The computed AlapBer is left for Szamol to set.
            sz.KeziAlapBer = kivetCalcBox.ValueDecimal_Kezi;
            // Revenue and cost are written only in SZJA mode. Otherwise their stored values stay
            // as they are.
            if (szamfejtes.EgyeniValalkozoSZJAszerintAdozik())
            {
                sz.VallalkozoiSZJAArbevetel = arbevetelCalcBox.ValueDecimal;
                sz.VallalkozoiSZJAKoltseg = koltsegCalcBox.ValueDecimal;
            }
            return true;
        }

        private void SzamolButton_Click(object sender, EventArgs e)
        {
            // An invalid date stops here, leaving the previous results on screen.
            if (!Beolvasas()) return;
            szamfejtes.Szamol();
            Kiiras();
        }

        private void MentesButton_Click(object sender, EventArgs e)
        {
            if (!csakMegtekintes)
            {
                // On an invalid date nothing is calculated or saved, and the form stays open.
                if (!Beolvasas()) return;
                szamfejtes.Szamol();
                Kiiras();
                // The stamp comes after Szamol and Kiiras, so the saved record carries the results
                // that were just shown.
                szamfejtes.szDB.MODDATE = DateTime.Now;
                szamfejtes.szDB.MODNEV = Globalis.Felhasznalo.Nev;
                try
                {
                    Adatbazis.DB.SaveDB(true, true, false);
                }
                catch (Exception ex)
                {
                    // On a failed save, the context is reset through AdatbazisContextReset and an
                    // error is shown. Returning keeps the form open.
                    Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                    MsgBox.Hiba("Hiba a mentés közben!", ex);
                    return;
                }
            }
            BezarEvent?.Invoke();
            Close(MegjelenitesiMod.Lentrol);
        }

        private void MegseButton_Click(object sender, EventArgs e)
        {
            // a még el nem mentett számfejtés nem marad meg
            if (!csakMegtekintes && szamfejtes.szDB.MODDATE == null)
            {
                // SzamfejtesTorlese is given the record and SaveDB is called at once.
                Adatbazis.DB.SzamfejtesTorlese(szamfejtes.szDB);
                Adatbazis.DB.SaveDB(true, true, false);
            }
            BezarEvent?.Invoke();
            Close(MegjelenitesiMod.Lentrol);
        }

        /// <summary>
        /// sor counts the rows laid out by Sor and sets each row's y position. utolsoFelirat is the
        /// label of the last row, so the caller can keep it (arbevetelLabel and koltsegLabel).
        /// </summary>
        private int sor;
        private Label utolsoFelirat;

        /// <summary>
        /// Adds one label-plus-control row. For example, the third call (sor = 2) places both at y
        /// = 50 + 2 * 28 = 106, with the label at x 15 and the control at x 280. Label values are
        /// right-aligned, and CalcBoxes get formatting, a calculator and a visible unit.
        /// </summary>
        private T Sor<T>(string felirat, string nev) where T : Control, new()
        {
            int y = 50 + sor++ * 28;
            utolsoFelirat = new Label { Text = felirat, Location = new Point(15, y), Size = new Size(260, 22), TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(utolsoFelirat);
            T vezerlo = new T { Name = nev, Location = new Point(280, y), Size = new Size(130, 22) };
            Label ertek = vezerlo as Label;
            if (ertek != null) ertek.TextAlign = ContentAlignment.MiddleRight;
            CalcBox szam = vezerlo as CalcBox;
            if (szam != null) { szam.VanFormazas = true; szam.Szamologep = true; szam.EgysegLathato = true; }
            Controls.Add(vezerlo);
            return vezerlo;
        }

        /// <summary>
        /// The extra sor++ leaves an empty row between inputs and results. After the last row sor
        /// is 15, so gombY = 60 + 15 * 28 = 480 and the client height is 520. KeziModEngedelyezett
        /// lets the kivét be overridden by hand, and Esc and Ctrl-Enter press Mégse and Mentés.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            labelFH90 = new Label { Name = "labelFH90", Dock = DockStyle.Top, Height = 35, Font = new Font(Font.FontFamily, 11F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(labelFH90);
            kifnapTextBox = Sor<TextBox>("Kifizetés napja:", "kifnapTextBox");
            kivetCalcBox = Sor<CalcBox>("Vállalkozói kivét:", "kivetCalcBox");
            kivetCalcBox.KeziModEngedelyezett = kivetCalcBox.LehetUres = true;
            arbevetelCalcBox = Sor<CalcBox>("Árbevétel (év elejétől):", "arbevetelCalcBox");
            arbevetelLabel = utolsoFelirat;
            koltsegCalcBox = Sor<CalcBox>("Költség (év elejétől):", "koltsegCalcBox");
            koltsegLabel = utolsoFelirat;
            sor++;
            tbJarulekAlapLabel = Sor<Label>("Tb-járulék alapja:", "tbJarulekAlapLabel");
            tbJarulekLabel = Sor<Label>("Tb-járulék (18,5 %):", "tbJarulekLabel");
            szjaAlapLabel = Sor<Label>("SZJA-alap (kivét):", "szjaAlapLabel");
            szjaLabel = Sor<Label>("SZJA-előleg (kivét):", "szjaLabel");
            vallalkozoiSzjaLabel = Sor<Label>("Vállalkozói SZJA-előleg:", "vallalkozoiSzjaLabel");
            szochoAlapLabel = Sor<Label>("Szocho alapja:", "szochoAlapLabel");
            szochoLabel = Sor<Label>("Szocho:", "szochoLabel");
            kivaLabel = Sor<Label>("KIVA:", "kivaLabel");
            levontJarulekLabel = Sor<Label>("Levont egyéni járulékok:", "levontJarulekLabel");
            kifizetendoTextBox = Sor<TextBox>("Kifizetendő:", "kifizetendoTextBox");
            kifizetendoTextBox.ReadOnly = true;
            kifizetendoTextBox.TabStop = false;
            kifizetendoTextBox.TextAlign = HorizontalAlignment.Right;

            int gombY = 60 + sor * 28;
            MegseButton = new Button { Name = "MegseButton", Text = "Mégse (Esc)", Location = new Point(15, gombY), Size = new Size(120, 27), TabStop = false };
            SzamolButton = new Button { Name = "SzamolButton", Text = "Számol", Location = new Point(150, gombY), Size = new Size(120, 27) };
            MentesButton = new Button { Name = "MentesButton", Text = "Mentés (Ctrl-Ent)", Location = new Point(290, gombY), Size = new Size(120, 27) };
            MegseButton.Click += MegseButton_Click;
            SzamolButton.Click += SzamolButton_Click;
            MentesButton.Click += MentesButton_Click;
            Controls.AddRange(new Control[] { MegseButton, SzamolButton, MentesButton });

            ClientSize = new Size(430, gombY + 40);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "SzamfejtesVallalkozoForm";
            BillentyukezelesOsFormon = true;
            EscGomb = MegseButton;
            CtrlEnterGomb = MentesButton;
            ResumeLayout(false);
        }
    }
}

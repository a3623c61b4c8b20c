/*
 * Runs an employee's pay calculation, or a mid-month wage advance, on one form. It either loads a
 * stored SZAMFEJT with its employment relation, person, sibling calculations and their detail
 * rows, or adds a new SZAMFEJT to the context, and wraps the result in SzamfejtesAlkalmazott. Each
 * calculation copies manual control values into the entity unless view-only, runs the base
 * calculation and redraws the form. Each detail button disables this form and opens a popup on the
 * same calculation. Every close path raises BezarEvent, which sets lezarva, so a later frame close
 * does not discard the work a second time.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Alkalmazotti (és bérelőleg-) számfejtés: betöltés vagy új felvétel, a részadat-képernyők megnyitása, számolás, Mégse.
    /// (A megjelenítés, a mentés és a figyelmeztetések a Segedletek és a Ber mappa darabjaiban vannak.)
    /// </summary>
    public partial class SzamfejtesAlkalmazottForm : SzamfejtesAlapForm
    {
        public delegate void BezarEventHandler();
        /// <summary>Az ablak bezárul (mentés, Mégse, megtekintés vége).</summary>
        public event BezarEventHandler BezarEvent;

        /// <summary>Bérelőleg (hóközi) számfejtés.</summary>
        protected bool berEloleg;
        /// <summary>
        /// Set to true only by the handler the constructor attaches to BezarEvent, and read by
        /// OnFormClosing to decide whether a close still has to discard the calculation.
        /// </summary>
        private bool lezarva;

        private JogviszonyTorzsForm jogviszonyTorzsForm;
        private NaptarForm naptarForm;
        private SzamfejtesAlkalmazottak_FizTavol FizTavolForm;
        private Szamfejtes_NemFizTavol NemFizTavolForm;
        private Szamfejtes_TeljesitmenyBer TeljesitmenyBerForm;
        private Szamfejtes_Berpotlek BerpotlekForm;
        private Szamfejtes_EgyebJuttatas EgyebjuttatForm;
        private Szamfejtes_NemRendszeres NemRendszeresForm;
        private Szamfejtes_TBEllatas TBEllatasForm;
        private Szamfejtes_Levonas LevonasForm;
        private Szamfejtes_Felosztas FelosztasForm;

        /// <param name="JogAzon">új számfejtés ehhez a jogviszonyhoz (SzamfejtesAzon null)</param>
        /// <param name="SzamfejtesAzon">a meglévő számfejtés</param>
        /// <param name="csakMegtekintes">csak megtekintés</param>
        /// <param name="Onellenorzes">a meglévő számfejtés önellenőrzése (másolatán)</param>
        /// <param name="BerEloleg">új bérelőleg (hóközi) számfejtés</param>
        public SzamfejtesAlkalmazottForm(int? JogAzon, int? SzamfejtesAzon, bool csakMegtekintes = false, bool Onellenorzes = false, bool BerEloleg = false)
        {
            InitializeComponent();
            CsakMegtekintes = csakMegtekintes;
            berEloleg = BerEloleg;
            // a mentés és a Mégse jelzése: utána a bezárás már nem elvetés
            BezarEvent += () => lezarva = true;
            // Runs after berEloleg is assigned because a new calculation is built with the
            // constructor's flag, while an existing one overwrites it from HOKOZI.
            SzamfejtesInitializalasa(JogAzon, SzamfejtesAzon, Onellenorzes);
        }

        protected override void SzamfejtesInitializalasa(int? JogAzon, int? SzamfejtesAzon, bool Onellenorzes)
        {
            SZAMFEJT szamfejt;
            // A given SzamfejtesAzon takes priority, and JogAzon is ignored in that branch.
            if (SzamfejtesAzon != null)
            {
                UjSzamfejtes = false;
                // First throws InvalidOperationException when no row has this SZAMFAZON.
                szamfejt = Adatbazis.DB.DbForintBer.SZAMFEJT.First(szf => szf.SZAMFAZON == SzamfejtesAzon.Value);
                Adatbazis.DB.Ujratolt(szamfejt);
                Adatbazis.DB.Ujratolt(szamfejt.JOGVISZONY);
                Adatbazis.DB.Ujratolt(szamfejt.JOGVISZONY.SZEMELY);
                // The Ujratolt calls that follow cover every calculation of the same employment
                // relation, with its six detail collections, not only the one being opened.
                EntityCollection<SZAMFEJT> szamfejtesek = szamfejt.JOGVISZONY.SZAMFEJT;
                Adatbazis.DB.Ujratolt(szamfejtesek);
                Adatbazis.DB.Ujratolt(szamfejtesek.SelectMany(sz => sz.SZBERPOT));
                Adatbazis.DB.Ujratolt(szamfejtesek.SelectMany(sz => sz.SZEJUT));
                Adatbazis.DB.Ujratolt(szamfejtesek.SelectMany(sz => sz.SZLEVON));
                Adatbazis.DB.Ujratolt(szamfejtesek.SelectMany(sz => sz.SZNEMREND));
                Adatbazis.DB.Ujratolt(szamfejtesek.SelectMany(sz => sz.SZTAVOL));
                Adatbazis.DB.Ujratolt(szamfejtesek.SelectMany(sz => sz.SZTBEL));
                // For a self-check the form edits the copy returned by SzamfejtesMasolasa, so the
                // stored calculation is not the one changed.
                if (Onellenorzes) szamfejt = SzamfejtesMasolasa(szamfejt);
                // a meglévő számfejtés maga mondja meg, hogy bérelőleg-e
                berEloleg = szamfejt.HOKOZI;
                szamfejtes = new SzamfejtesAlkalmazott(szamfejt, szamfejt.IDOSZAK, berEloleg);
                // A loaded calculation is saved immediately, but a self-check copy is not.
                if (!Onellenorzes) SzamfejtesMent();
            }
            else
            {
                UjSzamfejtes = true;
                // With both ids null, JogAzon.Value throws InvalidOperationException, so a new
                // calculation requires a relation id.
                szamfejt = new SZAMFEJT { JOGAZON = JogAzon.Value, GyorsVAzon = Globalis.AktualisVAzon };
                Adatbazis.DB.DbForintBer.AddToSZAMFEJT(szamfejt);
                // A new calculation's period is the current month from Globalis cast to short,
                // whereas a loaded one keeps its own IDOSZAK.
                szamfejtes = new SzamfejtesAlkalmazott(szamfejt, (short)Globalis.AktualisHonapInt, berEloleg);
            }
        }

        private void SzamfejtesAlkalmazottForm_Load(object sender, EventArgs e)
        {
            KontrollokInitializalasa();
            // Calls base.Szamol directly, skipping KeziAdatokAtvetele, so the first calculation
            // uses the values already in the entity rather than controls that FormAdatokFrissitese
            // has not yet filled.
            base.Szamol();
            FormAdatokFrissitese();
            AltalanosEventekBeallitasa(adatokTabPage);
            ActiveControl = kifnapTextBox;
        }

        private void SzamfejtesAlkalmazottForm_MegjelentEvent()
        {
            // Recalculates through the override, including manual values, only when
            // Figyelmeztetesek returns true.
            if (Figyelmeztetesek(CsakMegtekintes, szamfejtes)) Szamol();
            // Cancel and Save become usable only once this event has fired.
            MegseButton.Enabled = MentesButton.Enabled = true;
        }

        /// <summary>
        /// A kézzel megadott értékek átvétele, számolás és a képernyő frissítése.
        /// </summary>
        protected override void Szamol()
        {
            // In view-only mode nothing from the controls is written back, so the calculation runs
            // on stored data alone.
            if (!CsakMegtekintes) KeziAdatokAtvetele();
            base.Szamol();
            FormAdatokFrissitese();
        }

        // a képernyőn kézzel megadható értékek a számfejtésbe
        private void KeziAdatokAtvetele()
        {
            SZAMFEJT sz = szamfejtes.szDB;
            sz.KeziLedolgozottNapokSzama = LedolgozottNapokCalcBox.ValueDecimal_Kezi;
            sz.KeziLedolgozottOrakSzama = LedolgozottOrakCalcBox.ValueDecimal_Kezi;
            sz.KeziAlapBer = LedolgozotIdoreCalcBox.ValueDecimal_Kezi;
            sz.BetegszabadsagKorrekcioPenz = betSzabKorrCalcBox.ValueDecimal;
            sz.BetegszabadsagKorrekcioNap = (int)betSzabKorrNapCalcBox.ValueDecimal;
            // The typed performance wage is taken only while its box is enabled and
            // TeljesitmenySzazalek is 0.
            if (teljBerOCalcBox.Enabled && sz.TeljesitmenySzazalek == 0) sz.TeljesitmenyBer = teljBerOCalcBox.ValueDecimal;
            if (KulfoldonDolgozikJarulekAlapCalcBox.Visible) sz.KeziKulfoldonDolgozikJarulekAlap = KulfoldonDolgozikJarulekAlapCalcBox.ValueDecimal_Kezi;
            // One box feeds two field pairs depending on SzakkepzesiSzerzodes. For example, 5000
            // with a training contract sets the Szakkepzesi flag to true and the amount to 5000,
            // while an empty box sets the flag to false and leaves the old amount in place.
            if (AdomentesOsszegCalcBox.Visible)
            {
                decimal? kezi = AdomentesOsszegCalcBox.ValueDecimal_Kezi;
                if (sz.SzakkepzesiSzerzodes)
                {
                    sz.SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi = kezi.HasValue;
                    if (kezi.HasValue) sz.SzakkepzesiSzerzodesAdomentesOsszegSZJA = kezi.Value;
                }
                else
                {
                    sz.SzakmunkasTanuloAdomentesOsszegSZJAKezi = kezi.HasValue;
                    if (kezi.HasValue) sz.SzakmunkasTanuloAdomentesOsszegSZJA = kezi.Value;
                }
            }
            if (SzakkepzesiSzerzodesMtSzerintBereCalcBox.Visible)
            {
                sz.SzakkepzesiSzerzodesMtSzerintBereKezi = SzakkepzesiSzerzodesMtSzerintBereCalcBox.ValueDecimal_Kezi.HasValue;
                if (SzakkepzesiSzerzodesMtSzerintBereCalcBox.ValueDecimal_Kezi.HasValue)
                    sz.SzakkepzesiSzerzodesMtSzerintBere = SzakkepzesiSzerzodesMtSzerintBereCalcBox.ValueDecimal_Kezi;
            }
            if (kltsHelyListaControl.Visible)
                sz.KTGHELY = Adatbazis.DB.vallalat.KTGHELY.FirstOrDefault(k => k.Kod == kltsHelyListaControl.KivalasztottAzon);
            // The chosen deduction title is stored on the calculation and also saved to user
            // settings on every calculation. int.Parse throws FormatException if the id is not
            // numeric.
            if (berEloleg && !string.IsNullOrEmpty(berElolegLevonasJogcimListaControl.KivalasztottAzon))
            {
                sz.BerelolegLevonasAzonosito = int.Parse(berElolegLevonasJogcimListaControl.KivalasztottAzon);
                Properties.Settings.Default.UtolsoBerelolegLevonasJogcimAzon = sz.BerelolegLevonasAzonosito.Value;
                Properties.Settings.Default.Save();
            }
        }

        private void kifnapTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (CsakMegtekintes) return;
            // An invalid date comes back as DateTime.MinValue and leaves KIFNAP unchanged.
            // e.Cancel is never set, so focus can still leave the box.
            DateTime ertek = DatumValidalas(kifnapTextBox, errorProviderAll);
            if (ertek != DateTime.MinValue) szamfejtes.szDB.KIFNAP = ertek;
        }

        #region Gombok

        private void SzamolButton_Click(object sender, EventArgs e)
        {
            Szamol();
        }

        private void MegseButton_Click(object sender, EventArgs e)
        {
            SzamfejtesElvetese();
            // Raising BezarEvent sets lezarva before Close, so OnFormClosing does not call
            // SzamfejtesElvetese again. The constructor's handler means the event is never null
            // here.
            BezarEvent();
            Close(MegjelenitesiMod.Lentrol);
        }

        // a keret bezáró gombja Mégse
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close with no prior save or Cancel discards the calculation, and other
            // close reasons pass straight through.
            if (!lezarva && e.CloseReason == CloseReason.UserClosing)
            {
                SzamfejtesElvetese();
                BezarEvent();
            }
            base.OnFormClosing(e);
        }

        private void TeljesitmenyBerButton_Click(object sender, EventArgs e)
        {
            // This form stays disabled while the popup is open, and the popup's close handler
            // re-enables it.
            Enabled = false;
            TeljesitmenyBerForm = new Szamfejtes_TeljesitmenyBer(szamfejtes, CsakMegtekintes);
            TeljesitmenyBerForm.BezarEvent += TeljesitmenyBerBezarEvent;
            PopupFormBeallitas(TeljesitmenyBerForm, MegjelenitesiMod.Jobbrol);
        }

        private void BerPotlekButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            // Only the bonus popup receives the calculation cast to SzamfejtesAlkalmazott, while
            // the others take it as declared.
            BerpotlekForm = new Szamfejtes_Berpotlek((SzamfejtesAlkalmazott)szamfejtes, CsakMegtekintes);
            BerpotlekForm.BezarEvent += BerpotlekBezarEvent;
            PopupFormBeallitas(BerpotlekForm, MegjelenitesiMod.Jobbrol);
        }

        private void NemRendszeresJovedelmekButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            NemRendszeresForm = new Szamfejtes_NemRendszeres(szamfejtes, CsakMegtekintes);
            NemRendszeresForm.BezarEvent += NemRendszeresBezarEvent;
            PopupFormBeallitas(NemRendszeresForm, MegjelenitesiMod.Jobbrol);
        }

        private void EgyebJuttatasokButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            EgyebjuttatForm = new Szamfejtes_EgyebJuttatas(szamfejtes, CsakMegtekintes);
            EgyebjuttatForm.BezarEvent += EgyebjuttatBezarEvent;
            PopupFormBeallitas(EgyebjuttatForm, MegjelenitesiMod.Jobbrol);
        }

        private void TBEllatasokButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            TBEllatasForm = new Szamfejtes_TBEllatas(szamfejtes, CsakMegtekintes);
            TBEllatasForm.BezarEvent += TBEllatasBezarEvent;
            PopupFormBeallitas(TBEllatasForm, MegjelenitesiMod.Jobbrol);
        }

        private void LevonasokButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            LevonasForm = new Szamfejtes_Levonas(szamfejtes, CsakMegtekintes);
            LevonasForm.BezarEvent += LevonasBezarEvent;
            PopupFormBeallitas(LevonasForm, MegjelenitesiMod.Jobbrol);
        }

        private void FelosztasButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            FelosztasForm = new Szamfejtes_Felosztas(szamfejtes, CsakMegtekintes);
            FelosztasForm.BezarEvent += FelosztasBezarEvent;
            PopupFormBeallitas(FelosztasForm, MegjelenitesiMod.Jobbrol);
        }

        /// <summary>
        /// Re-enables the form, recalculates with the manual values so the allocation's changes
        /// appear, closes the popup and moves focus to Save.
        /// </summary>
        private void FelosztasBezarEvent()
        {
            Enabled = true;
            Szamol();
            FelosztasForm.Close();
            ActiveControl = MentesButton;
        }

        #endregion
    }
}

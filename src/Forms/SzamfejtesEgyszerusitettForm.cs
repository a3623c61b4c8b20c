/*
 * A payroll form sets up a SzamfejtesEgyszerusitett calculation, either for an existing SZAMFEJT
 * record or for a new one added to the context, and then runs Adatbazis.DB.Ujratolt over that
 * record and its related data. KontrollokInitializalasa hides or relabels controls from the base
 * form, and hides more of them when FOGMOD is Alkalmi6 or FilmipariStatiszta9.
 * FormAdatokFrissitese fills in the dates, the közteher text and the KotelezoFizBerLabel text.
 * When MegjelentEvent fires, Figyelmeztetesek checks the day limits and shows a warning box for
 * each one broken. Only after that are the cancel and save buttons enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ber.Konstans;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.Data.Objects;
using log4net;
using ClassExtensions;

namespace Ber
{
    public partial class SzamfejtesEgyszerusitettForm : SzamfejtesAlkalmazottForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public SzamfejtesEgyszerusitettForm(int? JogAzon, int? SzamfejtesAzon, bool csakMegtekintes = false, bool Onellelorzes = false)
            : base(JogAzon, SzamfejtesAzon, csakMegtekintes, Onellelorzes)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaves szamfejtes and UjSzamfejtes set for the overrides below, which read
        /// szamfejtes.szDB and its navigation properties.
        /// </summary>
        protected override void SzamfejtesInitializalasa(int? JogAzon, int? SzamfejtesAzon, bool Onellelorzes)
        {
            if (SzamfejtesAzon != null)
            {
                UjSzamfejtes = false;
                // The branch already guarantees a value, so the ?? 0 only satisfies the comparison
                // with a non-nullable key.
                SZAMFEJT szamfejt = Adatbazis.DB.DbForintBer.SZAMFEJT.FirstOrDefault(szf => szf.SZAMFAZON == (SzamfejtesAzon ?? 0));
                if (Onellelorzes)
                {
                    // In Onellelorzes mode the loaded record is replaced by the result of
                    // SzamfejtesMasolasa before it is wrapped.
                    szamfejt = SzamfejtesMasolasa(szamfejt);
                }
                szamfejtes = new SzamfejtesEgyszerusitett(szamfejt, (short)Globalis.AktualisHonapInt);
            }
            else
            {
                UjSzamfejtes = true;
                // A new record needs a JogAzon. Without one the method logs and returns before
                // szamfejtes is assigned, so none of the Ujratolt steps run.
                if (JogAzon == null)
                {
                    log.Error("Számfejtés jogazonosító nélkül!");
                    return;
                }
                // The new SZAMFEJT is tied to the given JogAzon and to Globalis.AktualisVAzon, and
                // it is registered in the DbForintBer context through AddToSZAMFEJT.
                SZAMFEJT ujSzfej = new SZAMFEJT { JOGAZON = JogAzon ?? 0, GyorsVAzon = Globalis.AktualisVAzon };
                Adatbazis.DB.DbForintBer.AddToSZAMFEJT(ujSzfej);
                szamfejtes = new SzamfejtesEgyszerusitett(ujSzfej, (short)Globalis.AktualisHonapInt);
            }
            // Parents come before children, because each following line reaches its entities
            // through the navigation properties loaded above it.
            Adatbazis.DB.Ujratolt(szamfejtes.szDB);
            Adatbazis.DB.Ujratolt(szamfejtes.szDB.JOGVISZONY);
            Adatbazis.DB.Ujratolt(szamfejtes.szDB.JOGVISZONY.SZEMELY);
            Adatbazis.DB.Ujratolt(szamfejtes.szDB.JOGVISZONY.SZEMELY.VALLAL);
            // This collection holds every SZAMFEJT under the same JOGVISZONY, the current one
            // included. Each of their six child collections is passed to Ujratolt.
            EntityCollection<SZAMFEJT> szamfejturak = szamfejtes.szDB.JOGVISZONY.SZAMFEJT;
            Adatbazis.DB.Ujratolt(szamfejturak);
            Adatbazis.DB.Ujratolt(szamfejturak.SelectMany(sz => sz.SZBERPOT));
            Adatbazis.DB.Ujratolt(szamfejturak.SelectMany(sz => sz.SZEJUT));
            Adatbazis.DB.Ujratolt(szamfejturak.SelectMany(sz => sz.SZLEVON));
            Adatbazis.DB.Ujratolt(szamfejturak.SelectMany(sz => sz.SZNEMREND));
            Adatbazis.DB.Ujratolt(szamfejturak.SelectMany(sz => sz.SZTAVOL));
            Adatbazis.DB.Ujratolt(szamfejturak.SelectMany(sz => sz.SZTBEL));
            // Only an existing record that is not in Onellelorzes mode is saved here. New records
            // and copies made for Onellelorzes are not.
            if (!Onellelorzes && !UjSzamfejtes) SzamfejtesMent();
        }

        /// <summary>
        /// The base runs first, so every visibility, Enabled and text setting below overrides what
        /// the base set.
        /// </summary>
        protected override void KontrollokInitializalasa()
        {
            base.KontrollokInitializalasa();

            labelFH90.Text = "Egyszerűsített foglalkoztatott számfejtése";
            NaptarButton.Visible = false;
            NaptarLabel.Visible = false;

            TeljesitmenyBerLabel.Visible = false;
            teljBerOCalcBox.Visible = false;
            TeljesitmenyBerButton.Visible = false;

            betSzabKorrLabel.Visible = false;
            betSzabKorrCalcBox.Visible = false;
            betSzabKorrNapLabel.Visible = false;

            AdokotelesOsszegCalcBox.Visible = false;
            AdokotelesOsszegLabel.Visible = false;

            KulfoldonDolgozikJarulekAlapLabel.Visible = false;
            KulfoldonDolgozikJarulekAlapCalcBox.Visible = false;

            AdomentesOsszegCalcBox.Visible = false;
            AdomentesOsszegLabel.Visible = false;

            SzakkepzesiSzerzodesMtSzerintBereLabel.Visible = false;
            SzakkepzesiSzerzodesMtSzerintBereCalcBox.Visible = false;

            MaganszamelyGroupBox.Visible = false;

            betSzabKorrNapCalcBox.Visible = false;

            LedolgozottNapokCalcBox.Enabled = false;
            LedolgozottOrakCalcBox.Enabled = true;

            elteroBeosztasKulonbozetTextBox.Visible = false;
            elteroBeosztasKulonbozetLabel.Visible = false;

            // A chained assignment hides the label, the text box and the button together.
            tbEllatasokLabel.Visible = tbEllatasokTextBox.Visible = TBEllatasokButton.Visible = false;

            LedolgozottOrakLabel.Text = "Fogl. órák:";
            LedolgozottNapokLabel.Text = "Fogl. napok:";
            szochoKIVAAdoLabelStatikus.Text = "Egysz.fogl. közterhe:";
            // Alkalmi6 and FilmipariStatiszta9 records also lose the absence buttons, the
            // sick-pay, absence-time and irregular-income controls.
            if (Max5Napos())
            {
                FizetettTavolletButton.Enabled = false;
                NemFizetettTavolletButton.Enabled = false;
                BetegszabadsagraJaroDijLabel.Visible = false;
                BetegszabadsagraJaroDijCalcBox.Visible = false;
                tavIdoCalcBox.Visible = false;
                tavIdoLabel.Visible = false;
                NemRendszeresJovedelmekButton.Visible = false;
                nemRendszLabel.Visible = false;
                nemRendszTextBox.Visible = false;
            }
        }

        protected override void FormAdatokFrissitese()
        {
            base.FormAdatokFrissitese();
            belepesTextBox.Text = szamfejtes.szDB.Belepes.toStringSpecHu();
            // When Kilepes is null, DateTime.MinValue is passed to toStringSpecHu instead.
            kilepesTextBox.Text = (szamfejtes.szDB.Kilepes ?? DateTime.MinValue).toStringSpecHu();
            ekhoCegesLabelStatikus.Visible = ekhoCegesLabel.Visible = false;
            szochoKIVAAdoLabel.Text = szamfejtes.szDB.EgyszerusitettKozteher.toStringHu();
            // KeresSzoveg turns the stored EgyszKotelezoenFizBer value into the text shown on the
            // label.
            Allando.KotelezoenFizetendoBer kotFizBer = new Allando.KotelezoenFizetendoBer();
            KotelezoFizBerLabel.Text = kotFizBer.KeresSzoveg(szamfejtes.szDB.EgyszKotelezoenFizBer);
        }

        /// <summary>
        /// True only when FOGMOD is Alkalmi6 or FilmipariStatiszta9. Figyelmeztetesek is static, so
        /// it repeats this test inline.
        /// </summary>
        private bool Max5Napos()
        {
            return szamfejtes.szDB.FOGMOD == Allando.FoglalkoztatasModja.FilmipariStatiszta9 || szamfejtes.szDB.FOGMOD == Allando.FoglalkoztatasModja.Alkalmi6;
        }

        /// <summary>
        /// Returns null in view-only mode, and otherwise a list that is empty when no limit is
        /// broken. Each broken limit shows a modal warning and adds an entry of the form "alany -
        /// message".
        /// </summary>
        public static List<string> Figyelmeztetesek(bool CsakMegtekintes, Szamfejtes szamfejtes)
        {
            if (CsakMegtekintes) return null;
            List<string> hibalista = new List<string>();
            string alany = Alany(szamfejtes);

            // Sums days over every JOGVISZONY of the person with FoglalkozasJellege
            // EgyszerusitettFoglalkoztats6, counting only SZAMFEJT rows with AKTUALIS set and
            // HOKOZI clear. KeziLedolgozottNapokSzama wins over LedolgozottNapokSzama, so two rows
            // with (null, 50) and (80, 40) give 50+80=130, which is above 120.
            decimal sum120 = szamfejtes.szDB.JOGVISZONY.SZEMELY.JOGVISZONY.Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6).SelectMany(j => j.SZAMFEJT).Where(j => j.AKTUALIS && !j.HOKOZI).Sum(s => s.KeziLedolgozottNapokSzama ?? s.LedolgozottNapokSzama);
            if (sum120 > 120)
            {
                string szoveg = "Az egyszerűsített foglalkoztatás napjai nem haladhatják meg az évi " + 120M.toStringHu() + " napot, az alanynak összesen " + sum120 + " nap van!";
                MsgBox.Show(szoveg, alany, MsgButtons.OK, MsgBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                hibalista.Add(alany + " - " + szoveg);
            }

            // The next three checks apply only to Alkalmi6 and FilmipariStatiszta9 records.
            if (szamfejtes.szDB.FOGMOD == Allando.FoglalkoztatasModja.FilmipariStatiszta9 || szamfejtes.szDB.FOGMOD == Allando.FoglalkoztatasModja.Alkalmi6)
            {
                // The set is narrowed to jogviszonyok with both that jellege and one of the two
                // FOGMOD values, using the same AKTUALIS and HOKOZI filter. sum120 is reused here
                // for the yearly limit of 90.
                List<SZAMFEJT> sz6_9 = szamfejtes.szDB.JOGVISZONY.SZEMELY.JOGVISZONY
                    .Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 &&
                    (j.FOGMOD == Allando.FoglalkoztatasModja.Alkalmi6 || j.FOGMOD == Allando.FoglalkoztatasModja.FilmipariStatiszta9)).ToList()
                 .SelectMany(j => j.SZAMFEJT).Where(j => j.AKTUALIS && !j.HOKOZI).ToList();
                sum120 = sz6_9.Sum(s => s.KeziLedolgozottNapokSzama ?? s.LedolgozottNapokSzama);
                if (sum120 > 90)
                {
                    string szoveg = "A személy összes alkalmi munkája az évben " + sum120.toStringHu() + " nap. Ez nem lehet több, mint évi " + 90M.toStringHu() + " nap!";
                    MsgBox.Show(szoveg, alany, MsgButtons.OK, MsgBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                    hibalista.Add(alany + " - " + szoveg);
                }

                // The same rows are limited to the current record's IDOSZAK. For example, 8 and 9
                // days in one period give 17, which is above 15 and triggers the warning.
                decimal sum15 = sz6_9.Where(s => s.IDOSZAK == szamfejtes.szDB.IDOSZAK).Sum(s => s.KeziLedolgozottNapokSzama ?? s.LedolgozottNapokSzama);
                if (sum15 > 15)
                {
                    string szoveg = "A személy összes alkalmi munkája a hónapban " + sum15.toStringHu() + " nap. Ez nem lehet több havi " + 15M.toStringHu() + " napnál!";
                    MsgBox.Show(szoveg, alany, MsgButtons.OK, MsgBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                    hibalista.Add(alany + " - " + szoveg);
                }

                // Only the current record's own day count is checked here. Exactly 5 passes and 6
                // triggers the warning.
                if ((szamfejtes.szDB.KeziLedolgozottNapokSzama ?? szamfejtes.szDB.LedolgozottNapokSzama) > 5)
                {
                    string szoveg = "Alkalmi munka nem lehet " + 5M.toStringHu() + " egymást követő napnál hosszabb!";
                    MsgBox.Show(szoveg, alany, MsgButtons.OK, MsgBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                    hibalista.Add(alany + " - " + szoveg);
                }
            }

            return hibalista;
        }

        /// <summary>
        /// The returned list is discarded, since the warnings have already been shown. The cancel
        /// and save buttons are enabled only once all the message boxes have been closed.
        /// </summary>
        private void SzamfejtesEgyszerusitettForm_MegjelentEvent()
        {
            Cursor = Cursors.WaitCursor;
            Figyelmeztetesek(CsakMegtekintes, szamfejtes);
            Cursor = Cursors.Default;
            MegseButton.Enabled = MentesButton.Enabled = true;
        }
    }
}

/*
 * Fills the miscellaneous-payment payroll form from the calculation record (szamfejtes.szDB) and
 * the selected payment (juttatas). It also handles the return from the relationship, deduction and
 * TB-benefit pop-ups, the keyboard shortcuts and saving. Every pop-up handler first disables this
 * form, and its close handler enables it again and calls Szamol to recalculate. Saving runs in a
 * fixed order: recalculate, check the EKHO limit, ask the other-income question, validate the
 * controls, copy the free-text fields into the record, stamp the change and save. CsakMegtekintes
 * (view-only) skips the question, the reinitialisation and saving altogether.
 */
using System;
using System.Windows.Forms;
using ClassExtensions;
using System.Linq;

namespace Ber
{
    public partial class SzamfejtesEgyebForm : SzamfejtesAlapForm
    {
        #region FormAdatokFrissitese
        /// <summary>
        /// Refreshing is not read-only. When the dividend section or the brought-in social
        /// contribution does not apply, it also writes zeros and nulls back into szamfejtes.szDB.
        /// The labels are first all hidden. Then one branch for the calculation mode shows the
        /// relevant ones, and after that the texts are set whether or not a label is visible.
        /// </summary>
        private void FormAdatokFrissitese()
        {
            // The payment date is shown with the special Hungarian formatter.
            // kifnapTextBox_Validating writes it back into KIFNAP.
            kifnapTextBox.Text = szamfejtes.szDB.KIFNAP.toStringSpecHu();

            // koltséghely
            if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
                kltsHelyListaControl.KivalasztottAzon = szamfejtes.szDB.KTGHELY != null ? szamfejtes.szDB.KTGHELY.Kod.ToString() : "";

            // jogcim
            if (UresLegyenaJogcim)
                EgyebJuttatasokListaControl.KivalasztottElem = "";
            else
                EgyebJuttatasokListaControl.KivalasztottAzon = juttatas.EGYEBAZ.ToString();

            // Each calc box holds both the computed value and an optional manual override (Kezi),
            // so both are loaded to show which one is in force.
            BruttoJovedelemCalcBox.ValueDecimal = juttatas.OSSZEG;
            BruttoJovedelemCalcBox.ValueDecimal_Kezi = juttatas.KeziOsszeg;
            AdoalapCalcBox.ValueDecimal = juttatas.AdoAlap;
            AdoalapCalcBox.ValueDecimal_Kezi = juttatas.KeziAdoAlap;

            #region ÖsztönzőTörvenyAdó
            // The current-year dividend advance fields are nullable and are shown as 0 when null.
            // The other two are loaded as they are.
            OsztalekelolegAlapCalcBox.ValueDecimal = szamfejtes.szDB.EgyebOsztalekElolegAlapja;
            OsztalekelolegAdoCalcBox.ValueDecimal = szamfejtes.szDB.EgyebOsztalekElolegAdoja;
            OsztalekelolegTargyeviAdoCalcBox.ValueDecimal = szamfejtes.szDB.EgyebOsztalekElolegAdojaTargyevi ?? 0;
            OsztalekelolegTargyeviAlapCalcBox.ValueDecimal = szamfejtes.szDB.EgyebOsztalekElolegAlapjaTargyevi ?? 0;

            MashonnanHozotSzochjMagCalcBox.ValueDecimal = szamfejtes.szDB.MashonnanHozottSzochjMaganszemelyOsszeg;

            // For a non-dividend payment the group is hidden, and the stored advance amounts are
            // cleared so values left over from an earlier payment type do not stay in the record.
            // The amounts become 0 and the current-year values become null.
            if (juttatas.OsztalekTipus)
            {
                OsztalekelolegGroupBox.Visible = OsztalekelolegGroupBox.Enabled = true;
            }
            else
            {
                OsztalekelolegGroupBox.Visible = OsztalekelolegGroupBox.Enabled = false;
                szamfejtes.szDB.EgyebOsztalekElolegAdoja = 0;
                szamfejtes.szDB.EgyebOsztalekElolegAdojaTargyevi = null;
                szamfejtes.szDB.EgyebOsztalekElolegAlapja = 0;
                szamfejtes.szDB.EgyebOsztalekElolegAlapjaTargyevi = null;
            }

            // VanHozottSzochjMaganszemely is compared with true, so a null value counts as false.
            // In that case the brought-in amount is reset to 0 in the record.
            if (szamfejtes.szDB.JOGVISZONY.VanHozottSzochjMaganszemely == true && juttatas.SzochjMaganszemelyKoteles)
            {
                MashonnanHozotSzochjMagCalcBox.Visible = MashonnanHozotSzochjMagLabel.Visible = true;
            }
            else
            {
                MashonnanHozotSzochjMagCalcBox.Visible = MashonnanHozotSzochjMagLabel.Visible = false;
                szamfejtes.szDB.MashonnanHozottSzochjMaganszemelyOsszeg = 0;
            }
            #endregion ÖsztönzőTörvenyAdó

            #region Levonasok1
            // The deductions box shows one total made of the tax-base part and the non-tax-base
            // part.
            levonasokTextBox.Text = (szamfejtes.szDB.LevonasokDijaAdoAlap + szamfejtes.szDB.LevonasokDijaNemAdoAlap).toStringHu();
            #endregion Levonasok1

            #region TB ellátás
            // The cast to decimal? together with ?? 0 makes the total 0 when there are no TB
            // benefit rows.
            tbEllatasokTextBox.Text = (szamfejtes.szDB.SZTBEL.Sum(s => (decimal?)s.ELLATAS) ?? 0).toStringHu();
            #endregion TB ellátás

            // láthatóság
            KedvezmenyekLabel.Visible = false;
            // Everything is switched off first because the mode branches below only ever set
            // labels to true. Without this, labels from a previously shown mode would stay
            // visible.
            EgyebNemPenzbeliLabel.Visible = false;

            // One chained assignment sets every result label and its static caption to false.
            SzochjMaganszemelyOsszegLabel.Visible = SzochjMaganszemelyOsszegLabelStatikus.Visible =
            LeNemVonSZJALabel.Visible = LeNemVonSZJALabelStatikus.Visible =
            nyugdJarLabel.Visible = nyugdJarLabelStatikus.Visible =
            termEBjarLabel.Visible = termEBjarLabelStatikus.Visible =
            penzEBjarLabel.Visible = penzEBjarLabelStatikus.Visible =
            TbJarLabel.Visible = TbJarLabelStatikus.Visible =
            szjaLabel.Visible = szjaLabelStatikus.Visible =
            ekhoMaganszemelyLabel.Visible = EKHOMaganszemelyLabelStatikus.Visible =
            OsztalekElolegLabel.Visible = OsztalekElolegLabelStatikus.Visible = 
            csalKedvLabel.Visible = csalKedvLabelStatikus.Visible =
            hazasKedvLabel.Visible = hazasKedvLabelStatikus.Visible =
            szemKedvLabel.Visible = szemKedvLabelStatikus.Visible =
            csalJarKedvLabel.Visible = CsaladiJarKedvLabel.Visible =
            SZOCHOKIVALabel.Visible = SZOCHOKIVALabelStatikus.Visible =
            berenKivSZJALabel.Visible = berenKivSZJALabelStatikus.Visible =
            nemBerenKivSZJALabel.Visible = nemBerenKivSZJALabelStatikus.Visible =
            SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus.Visible = SzochjKIVAMunkaltatoBerenkivuliOsszegLabel.Visible =
            osszevonandoSzochjLabelStatikus.Visible = osszevonandoSzochjLabel.Visible =
            SzochjKIVANEMBerenkivuliOsszegStatikus.Visible = SzochjKIVANEMBerenkivuliOsszeg.Visible =
            ekhoCegesLabel.Visible = ekhoCegesLabelStatikus.Visible = false;

            // The employee social contribution label depends only on the payment's obligation
            // flag, not on the calculation mode.
            if (juttatas.SzochjMaganszemelyKoteles)
                SzochjMaganszemelyOsszegLabel.Visible = SzochjMaganszemelyOsszegLabelStatikus.Visible = true;

            #region Számítás mód szerinti feltöltés
            // The calculation mode decides which result labels show and how the two amount
            // captions read. A mode not listed here leaves every label hidden and the captions as
            // they were.
            if (juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1)
            {
                KedvezmenyekLabel.Visible = true;
                nyugdJarLabel.Visible = nyugdJarLabelStatikus.Visible = true;

                // RegiTbJSzerint picks the older split into separate in-kind and cash health
                // contributions instead of the single TB contribution. Exactly one of the two
                // layouts is shown.
                if (szamfejtes.RegiTbJSzerint) //2008. feb. 1-től változik
                {
                    TbJarLabel.Visible = TbJarLabelStatikus.Visible = false;
                    termEBjarLabel.Visible = termEBjarLabelStatikus.Visible = true;
                    penzEBjarLabel.Visible = penzEBjarLabelStatikus.Visible = true;
                }
                else
                {
                    TbJarLabel.Visible = TbJarLabelStatikus.Visible = true;
                    termEBjarLabel.Visible = termEBjarLabelStatikus.Visible = false;
                    penzEBjarLabel.Visible = penzEBjarLabelStatikus.Visible = false;
                }

                // The normal SZJA label and the non-deductible SZJA label are mutually exclusive.
                // A non-empty SZJALenemvonhatoKod shows the non-deductible one; for example an
                // empty code shows szjaLabel.
                szjaLabel.Visible = szjaLabelStatikus.Visible = !((string) szamfejtes.szDB.SZJALenemvonhatoKod).NotNullOrEmpty();
                LeNemVonSZJALabel.Visible = LeNemVonSZJALabelStatikus.Visible = ((string)szamfejtes.szDB.SZJALenemvonhatoKod).NotNullOrEmpty();

                csalKedvLabel.Visible = csalKedvLabelStatikus.Visible =
                hazasKedvLabel.Visible = hazasKedvLabelStatikus.Visible =
                szemKedvLabel.Visible = szemKedvLabelStatikus.Visible =
                csalJarKedvLabel.Visible = CsaladiJarKedvLabel.Visible =
                SZOCHOKIVALabel.Visible = SZOCHOKIVALabelStatikus.Visible =
                osszevonandoSzochjLabelStatikus.Visible = osszevonandoSzochjLabel.Visible = true;

                OsszegLabel.Text = "Bruttó jövedelem:";
                AlapLabel.Text = "Adóalap összege:";
            }
            else if (juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2 && juttatas.OsztalekTipus)
            {
                szjaLabel.Visible = szjaLabelStatikus.Visible = !((string)szamfejtes.szDB.SZJALenemvonhatoKod).NotNullOrEmpty();
                LeNemVonSZJALabel.Visible = LeNemVonSZJALabelStatikus.Visible = ((string)szamfejtes.szDB.SZJALenemvonhatoKod).NotNullOrEmpty();
                OsztalekElolegLabel.Visible = OsztalekElolegLabelStatikus.Visible = true;

                OsszegLabel.Text = "Bruttó jövedelem:";
                AlapLabel.Text = "Adóalap összege:";
            }
            else if (juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2 && juttatas.OsztalekTipus == false)
            {
                szjaLabel.Visible = szjaLabelStatikus.Visible = !((string)szamfejtes.szDB.SZJALenemvonhatoKod).NotNullOrEmpty();
                LeNemVonSZJALabel.Visible = LeNemVonSZJALabelStatikus.Visible = ((string)szamfejtes.szDB.SZJALenemvonhatoKod).NotNullOrEmpty();

                OsszegLabel.Text = "Bruttó jövedelem:";
                AlapLabel.Text = "Adóalap összege:";
            }
            else if (juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3)
            {
                berenKivSZJALabel.Visible = berenKivSZJALabelStatikus.Visible =
                nemBerenKivSZJALabel.Visible = nemBerenKivSZJALabelStatikus.Visible =
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus.Visible =
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabel.Visible =
                SzochjKIVANEMBerenkivuliOsszegStatikus.Visible =
                SzochjKIVANEMBerenkivuliOsszeg.Visible = true;

                OsszegLabel.Text = "Összeg:";
                AlapLabel.Text = "Egyéb, nem pénzbeli juttatás összege:";
                EgyebNemPenzbeliLabel.Visible = true;
            }
            else if (juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.FelszolgalasiDij4)
            {
                SZOCHOKIVALabel.Visible = SZOCHOKIVALabelStatikus.Visible =
                TbJarLabelStatikus.Visible = TbJarLabel.Visible = true;

                OsszegLabel.Text = "Bruttó jövedelem:";
                AlapLabel.Text = "Járulék alap összege:";
            }
            else if (juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5)
            {
                ekhoMaganszemelyLabel.Visible = EKHOMaganszemelyLabelStatikus.Visible =
                ekhoCegesLabel.Visible = ekhoCegesLabelStatikus.Visible = true;
                OsszegLabel.Text = "Bruttó jövedelem:";
                AlapLabel.Text = "EKHO alap összege:";
            }

            #endregion Számítás mód szerinti feltöltés

            #region EUR

            // A LevonhatoEUR of null or 0 counts as absent. Otherwise, in consolidated mode, the
            // gross box is locked and switched to automatic mode, and the EUR day, rate and amount
            // fields are shown.
            if (juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && 
                juttatas.LevonhatoEUR != null && juttatas.LevonhatoEUR != 0)
            {
                BruttoJovedelemCalcBox.Enabled = false;
                BruttoJovedelemCalcBox.ChangeToAuto();

                EURNapCalcBox.Visible = true;
                EURNapLabel.Visible = true;
                EURArfolyamCalcBox.Visible = true;
                EURArfolyamLabel.Visible = true;
                EUROsszegCalcBox.Visible = true;
                EUROsszegLabel.Visible = true;
            }
            else
            {
                // This branch only re-enables the gross box and does not switch it back from
                // automatic mode.
                BruttoJovedelemCalcBox.Enabled = true;

                EURNapCalcBox.Visible = false;
                EURNapLabel.Visible = false;
                EURArfolyamCalcBox.Visible = false;
                EURArfolyamLabel.Visible = false;
                EUROsszegCalcBox.Visible = false;
                EUROsszegLabel.Visible = false;
            }

            #endregion EUR

            // The non-deductible SZJA selection is set in every mode, even when the related labels
            // are hidden.
            SZJALenemvonLista.KivalasztottAzon = szamfejtes.szDB.SZJALenemvonhatoKod;

            berenKivSZJALabel.Text = szamfejtes.szDB.SZJAMunkaltatoBerenKivuli.toStringHu();
            nemBerenKivSZJALabel.Text = szamfejtes.szDB.SZJAMunkaltatoNemBerenKivuli.toStringHu();

            // The same three labels show either the KIVA amounts or the social contribution
            // amounts, depending on which one the calculation is taxed under.
            if (szamfejtes.KIVASzerintAdozik())
            {
                SZOCHOKIVALabel.Text = szamfejtes.szDB.KIVAAdoOsszeg.toStringHu();
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabel.Text = szamfejtes.szDB.KIVAMunkaltatoBerenKivuliOsszeg.toStringHu();
                SzochjKIVANEMBerenkivuliOsszeg.Text = szamfejtes.szDB.KIVAMunkaltatoNEMBerenKivuliOsszeg.toStringHu();
            }
            else
            {
                SZOCHOKIVALabel.Text = szamfejtes.szDB.SzocHoOsszeg.toStringHu();
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabel.Text = szamfejtes.szDB.SzochjMunkaltatoBerenKivuliOsszeg.toStringHu();
                SzochjKIVANEMBerenkivuliOsszeg.Text = szamfejtes.szDB.SzochjMunkaltatoNEMBerenKivuliOsszeg.toStringHu();
            }

            // A manual fringe-benefit amount takes precedence when it is not null. Otherwise the
            // computed amount is shown.
            EgyebNemPenzbeliLabel.Text = "Béren kívüli összeg: " + (juttatas.KeziBerenKivuliOsszeg ??
                juttatas.BerenKivuliOsszeg).toStringHu() + " Ft";

            // One label covers both consolidated and separately taxed SZJA by adding the two
            // stored amounts.
            szjaLabel.Text = (szamfejtes.szDB.SZJAMerteke + szamfejtes.szDB.NemOsszevonandoSZJA_).toStringHu();
            LeNemVonSZJALabel.Text = szamfejtes.szDB.SZJALenemvonhatoOsszeg.toStringHu();
            nyugdJarLabel.Text = szamfejtes.szDB.NyugdijjJarulekOsszeg.toStringHu();
            termEBjarLabel.Text = szamfejtes.szDB.TermEgeszsegBiztJarulekOsszeg.toStringHu();
            penzEBjarLabel.Text = szamfejtes.szDB.PenzbeliEgeszsegBiztJarulekOsszeg.toStringHu();
            OsztalekElolegLabel.Text = szamfejtes.szDB.EgyebOsztalekElolegAdoja.toStringHu();

            osszevonandoSzochjLabel.Text = szamfejtes.szDB.SzochjMunkaltatoOsszevonandoOsszeg.toStringHu();
            TbJarLabel.Text = szamfejtes.szDB.TbJarulekOsszeg.toStringHu();

            ekhoCegesLabel.Text = juttatas.EKHOMunkaadoOsszeg.toStringHu();
            ekhoMaganszemelyLabel.Text = (juttatas.EKHONyugdijasOssszeg +
                                          juttatas.EKHOEGTOsszeg +
                                          juttatas.EKHOSZJAMaganszemelyOszeg +
                                          juttatas.EKHOTbJarulekMaganszemelyOsszeg).toStringHu();
            SzochjMaganszemelyOsszegLabel.Text = szamfejtes.szDB.SzochjMaganszemelyOsszeg.toStringHu();

            // The payable amount text comes from the helper, which uses the record's payment
            // method.
            kifizetendoTextBox.Text = Segedeszkoz.KifizetendoBerfizModSzerint(szamfejtes.szDB);

            csalKedvLabel.Text = szamfejtes.szDB.EltartottKedvezmenyErteke.toStringHu();
            // The family contribution discount is shown as one sum of its four parts. The tooltip
            // set below lists each part with the (12, 0) format.
            csalJarKedvLabel.Text = (szamfejtes.szDB.CsaladiKedvNyugdijjarOsszeg +
                                     szamfejtes.szDB.CsaladiKedvPenzbenijarOsszeg +
                                     szamfejtes.szDB.CsaladiKedvTermbenijarOsszeg +
                                     szamfejtes.szDB.CsaladiKedvTbJarulekOsszeg).toStringHu();

            toolTip_auto.SetToolTip(csalJarKedvLabel,
                                    "term.:" + szamfejtes.szDB.CsaladiKedvTermbenijarOsszeg.toStringHu(12, 0) +
                                    "\npenz.:" + szamfejtes.szDB.CsaladiKedvPenzbenijarOsszeg.toStringHu(12, 0) +
                                    "\nnyug.:" + szamfejtes.szDB.CsaladiKedvNyugdijjarOsszeg.toStringHu(12, 0) +
                                    "\ntb.:  " + szamfejtes.szDB.CsaladiKedvTbJarulekOsszeg.toStringHu(12, 0));

            // One label pair is shared by three discounts, tried in order: mothers of four or more
            // children, then under-25s, then first marriage. Only the first match is shown even if
            // several apply.
            if (szamfejtes.szDB.VanAnyak4gyermekKedv)
            {
                hazasKedvLabelStatikus.Text = "4 v.több gyerm.anyák kedv.:";
                hazasKedvLabel.Text = szamfejtes.szDB.Anya4GyermekSZJAKedvOsszeg.toStringHu();
            }
            else if (szamfejtes.szDB.VanFiatalKedvezmeny) // 2022-től
            {
                hazasKedvLabelStatikus.Text = "25 év alattiak kedvezménye:";
                hazasKedvLabel.Text = szamfejtes.szDB.FiatalKedvezmenySZJAKedvOsszeg.toStringHu();
            }
            else
            {
                hazasKedvLabelStatikus.Text = "Első házasok kedvezménye:";
                hazasKedvLabel.Text = szamfejtes.szDB.HazasKedvezmenyErteke.toStringHu();
            }

            szemKedvLabel.Text = szamfejtes.szDB.SzemelyiKedvErteke.toStringHu();
        }
        #endregion FormAdatokFrissitese

        /// <summary>
        /// Asks, in edit mode and for consolidated payments only, whether other payments this month
        /// will raise the amount above the insurance threshold. The answer is stored in the record
        /// and the calculation is rerun with it.
        /// </summary>
        private void MashonnanJovedlemKerdes()
        {
            if (CsakMegtekintes)
                return;
            // mashonnan jövedelem kérdés
            if (juttatas.SzamitasiMod != Allando.EgyebjutSzamitasiMod.Osszevon1)
                return;

            // The stored answer is cleared before the limit check, so it stays null when the
            // amount is not below the limit.
            szamfejtes.szDB.EgyebLeszeMasJovedelmeKerdes = null;

            if (!((SzamfejtesEgyeb)szamfejtes).BiztositasJarulekHatarAlatt())
                return;

            // The default button is the second one (No). Yes stores true, and any other result
            // stores false.
            if (MsgBox.Show("Az összeg nem éri el a minimálbér 30%-át.\nMás e havi kifizetésekkel együtt el fogja érni?" +
                "\n(Ha igen, akkor biztosított lesz.)", "Kérdés", MsgButtons.YesNo, MsgBoxIcon.Question,
                MessageBoxDefaultButton.Button2, MsgBoxAnimateStyle.FadeIn, "", "", "") == MsgBoxDialogResult.Yes)
                szamfejtes.szDB.EgyebLeszeMasJovedelmeKerdes = true;
            else
                szamfejtes.szDB.EgyebLeszeMasJovedelmeKerdes = false;

            // Recalculates so the stored answer takes effect in the figures.
            Szamol();
        }

        #region Jogviszony
        /// <summary>
        /// Runs when the relationship pop-up opened by JogviszonyButton_Click closes. It re-enables
        /// this form in every case and refreshes only on OK. The result of JogviszonyBezarEvent's
        /// reinitialisation is not used, so warnings, control setup and recalculation run whether
        /// or not the user agreed.
        /// </summary>
        private void JogviszonyBezarEvent()
        {
            Enabled = true;

            if (jogviszonyTorzsForm.DialogResult == DialogResult.OK)
            {
                this.JogviszonybolUjraInitializal();
                this.Figyelmeztetesek();
                KontrollokInitializalasa();
                Szamol();
            }

            // Focus returns to the payment date box whatever the dialog result.
            this.ActiveControl = kifnapTextBox;
        }

        /// <summary>
        /// Returns true only when the user agrees to reload the data from the relationship.
        /// View-only mode and No both return false and leave the record unchanged.
        /// </summary>
        private bool JogviszonybolUjraInitializal()
        {
            if (CsakMegtekintes)
                return false;
            if (MsgBox.Show("Frissíteni akarja az adatokat a jogviszonyból? (vagy a számfejtésben eltárolt adatokat használja) Frissítés esetén a kapcsolódó adatokat mint levonasok stb. nem írja felül a rendszer, ezért ha ezeket érintő adat is változik (mint ki/belépés, huzamosabb távollét) a számfejtést törölni kell majd újra számfejteni!", "Megerősítés",
                MsgButtons.YesNo, MsgBoxIcon.Question, MessageBoxDefaultButton.Button2,
                MsgBoxAnimateStyle.FadeIn, "", "", "") == MsgBoxDialogResult.Yes)
            {
                // The calculation period is read before UjraInitializalas and written back after
                // it, so the period survives the reinitialisation.
                var kezdet = szamfejtes.szDB.SzamfejtesKezdet;
                var vege = szamfejtes.szDB.SzamfejtesVeg;
                ((SzamfejtesEgyeb)szamfejtes).UjraInitializalas();
                szamfejtes.SzamfejtesKezdet = kezdet;
                szamfejtes.SzamfejtesVeg = vege;
                // Requests that the combined family and first-marriage discount question is shown
                // again after the reload.
                KellCsaladiEsHazasHalmozottKerdestMutatni = true;
                return true;
            }

            return false;
        }
        #endregion Jogviszony

        #region Levonas
        /// <summary>
        /// Recalculates before closing the deduction pop-up, so the form shows the effect of the
        /// changed deductions. Focus then moves to the calculate button.
        /// </summary>
        private void LevonasBezarEvent()
        {
            Szamol();
            LevonasForm.Close();
            this.Enabled = true;
            this.ActiveControl = SzamolButton;
        }
        #endregion Levonas

        #region TBEllatas
        /// <summary>
        /// Same order as for deductions. Focus then moves to the control after the TB-benefits
        /// button in tab order.
        /// </summary>
        private void TBEllatasBezarEvent()
        {
            Szamol();
            TBEllatasForm.Close();
            this.Enabled = true;

            SelectNextControl(TBEllatasokButton, true, true, true, false);
        }
        #endregion TBEllatas

        #region MentesButton_Click
        /// <summary>
        /// In view-only mode the button only raises BezarEvent and closes the form without saving.
        /// </summary>
        private void MentesButton_Click(object sender, System.EventArgs e)
        {
            if (CsakMegtekintes)
            {
                BezarEvent?.Invoke();
                Close(OsForm.MegjelenitesiMod.Lentrol);
                return;
            }

            // Recalculates first so the checks and the save work on current figures.
            Szamol();

            if (juttatas != null && juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5)
            {
                // The EKHO limit check uses the manual tax base when one is set, else the computed
                // one. A non-empty message stops the save.
                var uzenet = ((SzamfejtesEgyeb)szamfejtes)
                    .EgyebjutEKHOHaterEllenorzes(juttatas.KeziAdoAlap ?? juttatas.AdoAlap, juttatas);

                if (uzenet != "")
                {
                    MsgBox.Show(uzenet, "Figyelem!", MsgButtons.OK, MsgBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");

                    return;
                }
            }

            // The other-income question runs before validation, and it may recalculate again.
            MashonnanJovedlemKerdes();

            ValidateChildren(tabControl);

            Control elsoHibasObjektum;
            // A false result stops the save. The first faulty control is passed to
            // HibasKontrolKezeles and nothing is written.
            if (!VaneHiba(this, errorProviderAll, out elsoHibasObjektum))
            {
                HibasKontrolKezeles(elsoHibasObjektum);
                return;
            }

            // These header and contract fields are copied into the record only here, on save, and
            // not during refresh.
            szamfejtes.szDB.EgyebJogviszonyMegnevezese = MegnevezesTextBox.Text;

            szamfejtes.szDB.FelhasznalioSzerzodesDatum = OsForm.DatumDBFormara(szerzodesDatumTextBox.Text);
            szamfejtes.szDB.FelhasznalioSzerzodesDijarany = szerzDijAranyCalcBox.ValueDecimal;
            szamfejtes.szDB.FelhasznalioSzerzodesTevekenyseg = tevTextBox.Text;
            szamfejtes.szDB.AlkMinAzonosito = AlkMinosegeListaControl.KivalasztottAzon;

            #region MOD
            // Every successful save path stamps the modification time and the current user's name.
            szamfejtes.szDB.MODDATE = DateTime.Now;
            szamfejtes.szDB.MODNEV = Globalis.Felhasznalo.Nev;
            #endregion MOD

            try
            {
                Adatbazis.DB.SaveDB(true, true, false);
            }
            catch (Exception ex)
            {
                // On a failed save the database context is reset, the error is shown with any
                // inner message, and the form stays open.
                Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                MsgBox.Show(string.Format("Hiba a mentés közben: {0}({1})", ex.Message,
                    ex.InnerException != null ? ex.InnerException.Message : ""),
                    "Hiba", MsgButtons.OK, MsgBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                return;
            }

            // Listeners are notified and the form closes only after a successful save.
            BezarEvent?.Invoke();
            Close(OsForm.MegjelenitesiMod.Lentrol);
        }
        #endregion MentesButton_Click

        #region Jogviszony
        /// <summary>
        /// This form stays disabled while the relationship pop-up is open. JogviszonyBezarEvent,
        /// subscribed here, enables it again.
        /// </summary>
        private void JogviszonyButton_Click(object sender, System.EventArgs e)
        {
            jogviszonyTorzsForm = new JogviszonyTorzsForm(szamfejtes.szDB.JOGVISZONY, null);
            jogviszonyTorzsForm.JogviszonyTorzsBezarEvent += JogviszonyBezarEvent;
            Enabled = false;
            OsForm.PopupFormBeallitas(jogviszonyTorzsForm, OsForm.MegjelenitesiMod.Lentrol);
        }
        #endregion Jogviszony

        #region LevonasokButton_Click
        /// <summary>
        /// The deduction pop-up shares the same calculation object and inherits the view-only flag.
        /// </summary>
        private void LevonasokButton_Click(object sender, System.EventArgs e)
        {
            Enabled = false;
            LevonasForm = new Szamfejtes_Levonas(szamfejtes, CsakMegtekintes);
            LevonasForm.BezarEvent += LevonasBezarEvent;
            OsForm.PopupFormBeallitas(LevonasForm, OsForm.MegjelenitesiMod.Jobbrol);
        }
        #endregion LevonasokButton_Click

        #region SzamfejtesEgyebForm_KeyDown
        /// <summary>
        /// Handled is set first and cleared at the end, so only keys that match a shortcut are
        /// consumed. An event that is already handled is ignored.
        /// </summary>
        private void SzamfejtesEgyebForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Handled)
                return;
            e.Handled = true;

            // A plain S key calculates, except inside text boxes where it has to type the letter.
            if (e.KeyCode == Keys.S && !e.Control && !(ActiveControl is TextBox))
            {
                SzamolButton.PerformClick();
                return;
            }

            // F1 depends on context. On the payment list or its button it opens the payment list
            // pop-up; anywhere else it opens the relationship form.
            if (e.KeyCode == Keys.F1)
            {
                if (ActiveControl == EgyebJuttatasokListaControl || ActiveControl == EgyebJuttatasokButton)
                    EgyebJuttatasokButton.PerformClick();
                else
                    JogviszonyButton.PerformClick();
                return;
            }
            // Page Down moves focus to the save button.
            if (e.KeyCode == Keys.Next)
            {
                ActiveControl = MentesButton;
                return;
            }
            if (e.KeyCode == Keys.F && e.Control)
            {
                FelosztasButton.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.J && e.Control)
            {
                JogviszonyButton.PerformClick();
                return;
            }

            e.Handled = false;
        }
        #endregion SzamfejtesEgyebForm_KeyDown

        #region Validating
        /// <summary>
        /// The record is updated only when DatumValidalas returns a date other than
        /// DateTime.MinValue. The event is never cancelled, so focus can leave even when the date
        /// is invalid.
        /// </summary>
        private void kifnapTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DateTime ertek;
            if ((ertek = OsForm.DatumValidalas(kifnapTextBox, errorProviderAll)) != DateTime.MinValue)
            {
                szamfejtes.szDB.KIFNAP = ertek;
            }
        }
        #endregion Validating
    }
}

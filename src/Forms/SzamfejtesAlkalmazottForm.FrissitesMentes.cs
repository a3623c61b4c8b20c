/*
 * Shows a single employee payroll calculation (szamfejtes and its szDB record) on the form, and
 * handles the popup editors and the save button. FormAdatokFrissitese copies the values from szDB
 * into labels, text boxes and CalcBoxes, and picks captions and visibility from flags on the
 * record. Each popup opener disables this form, creates the child form, subscribes to its close
 * event and shows it. The matching close handler re-enables the form, recalculates with Szamol,
 * closes the child and moves the focus on. The save handler runs warnings, recalculates, saves,
 * rejects duplicates, validates and then saves again before closing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using static Ber.Adatbazis;
using ClassExtensions;
using static Ber.Allando;
using OP = Ber;

namespace Ber
{
    /// <summary>
    /// Feladata: Alkalmazotti számfejtések fő adatbeviteli formja
    /// </summary>
    public partial class SzamfejtesAlkalmazottForm : SzamfejtesAlapForm
    {
        /// <summary>
        /// Frissíti a formon megjelenő adatokat a hiba kezelésével
        /// </summary>
        protected virtual void FormAdatokFrissitese()
        {
            #region Adatok összegyűjtése a számfejtésből és megjelenítése
            //Munkaidő adatok----------------
            kifnapTextBox.Text = szamfejtes.szDB.KIFNAP.toStringSpecHu();
            // Day and hour values are formatted with toStringHu(0, 0, false), as in most of this
            // method.
            tavolletFTextBox.Text = szamfejtes.szDB.FizTavolletNapokSzama.toStringHu(0, 0, false);
            tavolletFOraTextBox.Text = szamfejtes.szDB.FizetettTavolletOrakSzama.toStringHu(0, 0, false);
            // The unpaid-absence box adds KiesoNapokSzama() from the calculation to the stored
            // unpaid days, so 2 stored days and 3 missing days show as 5.
            tavolletNFTextBox.Text = (szamfejtes.szDB.NemFizTavolletNapokSzama + szamfejtes.KiesoNapokSzama()).toStringHu(0, 0, false);
            //Költséghelyek listája
            if (Adatbazis.DB.vallalat.KELLKTG != (Allando.KoltseghelyTipusa.Nincs1))
            {
                // This runs only when the company setting requires cost centres. The picker is
                // keyed by the cost centre's Kod as text, and it is set to an empty string when
                // the record has no cost centre.
                kltsHelyListaControl.KivalasztottAzon = szamfejtes.szDB.KTGHELY != null ? szamfejtes.szDB.KTGHELY.Kod.ToString() : "";
            }
            //Munkaidő
            //Napok
            LedolgozottNapokCalcBox.ValueDecimal = szamfejtes.szDB.LedolgozottNapokSzama;
            // Each of these CalcBoxes is loaded twice from the record: the computed value goes to
            // ValueDecimal and the manual value goes to ValueDecimal_Kezi.
            LedolgozottNapokCalcBox.ValueDecimal_Kezi = szamfejtes.szDB.KeziLedolgozottNapokSzama;
            //Órák
            LedolgozottOrakCalcBox.ValueDecimal = szamfejtes.szDB.LedolgozottOrakSzama;
            LedolgozottOrakCalcBox.ValueDecimal_Kezi = szamfejtes.szDB.KeziLedolgozottOrakSzama;
            //Bér
            LedolgozotIdoreCalcBox.ValueDecimal = szamfejtes.szDB.AlapBer;
            LedolgozotIdoreCalcBox.ValueDecimal_Kezi = szamfejtes.szDB.KeziAlapBer;
            // The schedule-difference row is shown only when the record has a value and the
            // calculation is not a SzamfejtesEgyszerusitett. The sign picks the caption: -4 gets
            // the settlement-period caption, while 0 or 4 gets the no-schedule caption.
            if (szamfejtes.szDB.ElteroBeosztasKulonbozet != null && !(szamfejtes is SzamfejtesEgyszerusitett))
            {
                if (szamfejtes.szDB.ElteroBeosztasKulonbozet < 0)
                    elteroBeosztasKulonbozetLabel.Text = "-ebből idősz.v.elsz.ledolg.időre:";
                else elteroBeosztasKulonbozetLabel.Text = "-ebből beosztás nélküli időre:";
                elteroBeosztasKulonbozetLabel.Visible = elteroBeosztasKulonbozetTextBox.Visible = true;
                // Null was already excluded above, so ?? 0m only converts the nullable value here.
                elteroBeosztasKulonbozetTextBox.ValueDecimal = szamfejtes.szDB.ElteroBeosztasKulonbozet ?? 0m;
            }
            else elteroBeosztasKulonbozetLabel.Visible = elteroBeosztasKulonbozetTextBox.Visible = false;
            tavIdoCalcBox.Text = szamfejtes.szDB.FizTavolletBere.toStringHu(0, 0, false);
            // These two controls take the formatted string through Value rather than Text.
            teljBerOCalcBox.Value = szamfejtes.szDB.TeljesitmenyBer.toStringHu(0, 0, false);                     
            berpotlekTextBox.Value = szamfejtes.szDB.BerpotlekokBere.toStringHu(0, 0, false);
            BetegszabadsagraJaroDijCalcBox.Text = szamfejtes.szDB.BetegSzabEllatasDija.toStringHu(0, 0, false);
            osszesJovedelemCalcBox.Value = szamfejtes.szDB.OsszesBer.toStringHu(0, 0, false);
            nemRendszTextBox.Text = szamfejtes.szDB.NemRendszeresJovedelemDija.toStringHu(0, 0, false);
            // For each other-benefit row, KeziOsszeg is used when it is set and OSSZEG otherwise,
            // and the results are summed. A row of 1000 with a manual 800 plus a row of 500 with
            // no manual value gives 1300.
            egyebJuttOsszegTextBox.Text =
                szamfejtes.szDB.SZEJUT.Sum(s => s.KeziOsszeg ?? s.OSSZEG).toStringHu(0, 0, false);
            // The deductions figure is the sum of the tax-base part and the non-tax-base part.
            levonasokOsszegTextBox.Text =
                    (szamfejtes.szDB.LevonasokDijaAdoAlap + szamfejtes.szDB.LevonasokDijaNemAdoAlap).toStringHu(0, 0, false);
            //TB ellátások
            tbEllatasokTextBox.Text = (szamfejtes.szDB.SZTBEL.Sum(s => (decimal?)s.ELLATAS) ?? 0m).toStringHu(0, 0, false);
            AdokotelesOsszegCalcBox.ValueDecimal = szamfejtes.szDB.KulfoldonDolgozikAdokotelesOsszeg ?? 0m;

            // For the foreign-work contribution base, the manual value is set first and then the
            // computed one; a null computed base is shown as 0.
            KulfoldonDolgozikJarulekAlapCalcBox.ValueDecimal_Kezi = szamfejtes.szDB.KeziKulfoldonDolgozikJarulekAlap;
            KulfoldonDolgozikJarulekAlapCalcBox.ValueDecimal = szamfejtes.szDB.KulfoldonDolgozikJarulekAlap??0m;
            // The training-contract flag decides which tax-free amount the shared
            // AdomentesOsszegCalcBox shows. In both branches, a manual flag equal to true writes
            // the amount to the manual slot; null or false writes it to the computed slot.
            if (szamfejtes.szDB.SzakkepzesiSzerzodes)
            {
                if (szamfejtes.szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi == true)
                    AdomentesOsszegCalcBox.ValueDecimal_Kezi = szamfejtes.szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJA;
                else AdomentesOsszegCalcBox.ValueDecimal = szamfejtes.szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJA;
                // The labour-code wage box is filled only when SzakkepzesiSzerzodesMtSzerint is
                // true; otherwise it keeps its earlier content.
                if (szamfejtes.szDB.SzakkepzesiSzerzodesMtSzerint == true)
                {
                    if (szamfejtes.szDB.SzakkepzesiSzerzodesMtSzerintBereKezi == true)
                        SzakkepzesiSzerzodesMtSzerintBereCalcBox.ValueDecimal_Kezi = szamfejtes.szDB.SzakkepzesiSzerzodesMtSzerintBere;
                    else SzakkepzesiSzerzodesMtSzerintBereCalcBox.ValueDecimal = szamfejtes.szDB.SzakkepzesiSzerzodesMtSzerintBere??0m;
                }

            }
            else
            {
                // Without a training contract, the apprentice tax-free amount is shown, using the
                // same manual-or-computed rule.
                if (szamfejtes.szDB.SzakmunkasTanuloAdomentesOsszegSZJAKezi == true)
                    AdomentesOsszegCalcBox.ValueDecimal_Kezi = szamfejtes.szDB.SzakmunkasTanuloAdomentesOsszegSZJA;
                else AdomentesOsszegCalcBox.ValueDecimal = szamfejtes.szDB.SzakmunkasTanuloAdomentesOsszegSZJA;
            }
            //Munkavállaló által fizetendő adók, járulékok
            //Számla tab-----------------------------------------------------
            szjaLabel.Text = szamfejtes.szDB.SZJAMerteke.toStringHu(0, 0, false);
            csalKedvLabel.Text = szamfejtes.szDB.EltartottKedvezmenyErteke.toStringHu(0, 0, false);
            // The label shows the total of the four family-allowance parts, while the tooltip
            // below lists each part on its own line.
            csalJarKedvLabel.Text =
                (szamfejtes.szDB.CsaladiKedvNyugdijjarOsszeg
                  + szamfejtes.szDB.CsaladiKedvPenzbenijarOsszeg
                  + szamfejtes.szDB.CsaladiKedvTermbenijarOsszeg
                  + szamfejtes.szDB.CsaladiKedvTbJarulekOsszeg).toStringHu(0, 0, false);

            // Each part in the tooltip is formatted with toStringHu(12), not with the (0, 0,
            // false) form used for the label total.
            this.toolTip_auto.SetToolTip(csalJarKedvLabel,
                 "term.:" + szamfejtes.szDB.CsaladiKedvTermbenijarOsszeg.toStringHu(12) +
                  "\npenz.:" + szamfejtes.szDB.CsaladiKedvPenzbenijarOsszeg.toStringHu(12) +
                  "\nnyug.:" + szamfejtes.szDB.CsaladiKedvNyugdijjarOsszeg.toStringHu(12) +
                  "\ntb.:  " + szamfejtes.szDB.CsaladiKedvTbJarulekOsszeg.toStringHu(12));
            // Three allowances share one caption and amount pair, in priority order: mothers of
            // four or more, then under 25, then the first-marriage allowance as the default. Only
            // the first match is displayed, even if several flags are set.
            if (szamfejtes.szDB.VanAnyak4gyermekKedv)
            {
                hazasKedvLabelStatikus.Text = "4 v.több gyerm.anyák kedv.:";
                hazasKedvLabel.Text = szamfejtes.szDB.Anya4GyermekSZJAKedvOsszeg.toStringHu(0, 0, false);
            }
            else if (szamfejtes.szDB.VanFiatalKedvezmeny)
            {
                hazasKedvLabelStatikus.Text = "25 év alattiak kedvezménye:";
                hazasKedvLabel.Text = szamfejtes.szDB.FiatalKedvezmenySZJAKedvOsszeg.toStringHu(0, 0, false);
            }  else
            {
                hazasKedvLabelStatikus.Text = "Első házasok kedvezménye:";
                hazasKedvLabel.Text = szamfejtes.szDB.HazasKedvezmenyErteke.toStringHu(0, 0, false);
            }
           
            fogyKedvLabel.Text = szamfejtes.szDB.SzemelyiKedvErteke.toStringHu(0, 0, false);
            nyugdJarLabel.Text = szamfejtes.szDB.NyugdijjJarulekOsszeg.toStringHu(0, 0, false);
            termEBjarLabel.Text = szamfejtes.szDB.TermEgeszsegBiztJarulekOsszeg.toStringHu(0, 0, false);
            // The tooltip shows the total of the in-kind health, cash health and labour-market
            // contributions; for example 700 + 1050 + 700 shows 2450.
            toolTip_auto.SetToolTip(termEBjarLabel, (szamfejtes.szDB.TermEgeszsegBiztJarulekOsszeg
                    + szamfejtes.szDB.PenzbeliEgeszsegBiztJarulekOsszeg
                    + szamfejtes.szDB.MunkaeroPiaciJarulekOsszeg)
                    .toStringHu(0, 0, false));

            penzEBjarLabel.Text = szamfejtes.szDB.PenzbeliEgeszsegBiztJarulekOsszeg.toStringHu(0, 0, false);
            munkPiaciJarLabel.Text = szamfejtes.szDB.MunkaeroPiaciJarulekOsszeg.toStringHu(0, 0, false);
            // The individual social contribution row is hidden when the amount is exactly zero and
            // shown with its amount otherwise.
            if (szamfejtes.szDB.SzochjMaganszemelyOsszeg == 0)
            {
                SzochjMaganszemelyOsszegLabelStatikus.Visible = false;
                SzochjMaganszemelyOsszegLabel.Visible = false;
            }
            else
            {
                SzochjMaganszemelyOsszegLabelStatikus.Visible = true;
                SzochjMaganszemelyOsszegLabel.Visible = true;
                SzochjMaganszemelyOsszegLabel.Text = szamfejtes.szDB.SzochjMaganszemelyOsszeg.toStringHu(0, 0, false);
            }            
                // The payable amount text comes from Segedeszkoz.KifizetendoBerfizModSzerint,
                // which is given the whole record, not from toStringHu.
                kifizetendoTextBox.Text = Segedeszkoz.KifizetendoBerfizModSzerint(szamfejtes.szDB);
            // KIVASzerintAdozik() chooses the source for the shared tax label and for both
            // employer benefit labels. When a discount exists, the tax label reads
            // amount/discount, for example 50000/12000.
            if (szamfejtes.KIVASzerintAdozik())
            {
                if (szamfejtes.szDB.KIVAKedvAlap == 0)
                    szochoKIVAAdoLabel.Text = szamfejtes.szDB.KIVAAdoOsszeg.toStringHu(0, 0, false);
                else
                    szochoKIVAAdoLabel.Text = szamfejtes.szDB.KIVAAdoOsszeg.toStringHu(0, 0, false) +
                        "/" +
                        Szamfejtes.KIVAKedvezmenyOsszege(szamfejtes.szDB).toStringHu(0, 0, false);
                // In the KIVA branch, the employer benefit labels show the KIVA amounts.
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabel.Text = szamfejtes.szDB.KIVAMunkaltatoBerenKivuliOsszeg.toStringHu(0, 0, false); 
                SzochjKIVANEMBerenkivuliOsszeg.Text = szamfejtes.szDB.KIVAMunkaltatoNEMBerenKivuliOsszeg.toStringHu(0, 0, false); 
            }
            else
            {
                // Outside KIVA, the apprentice social contribution is added to the social
                // contribution tax, so 40000 + 5000 with a 3000 discount shows 45000/3000.
                if (szamfejtes.szDB.SzocHoKedvezmeny == 0)

                    szochoKIVAAdoLabel.Text = (szamfejtes.szDB.SzocHoOsszeg + szamfejtes.szDB.SzochjMunkaltatoSzakmunkasTanuloOsszeg).toStringHu(0, 0, false);
                else
                    szochoKIVAAdoLabel.Text =
                        (szamfejtes.szDB.SzocHoOsszeg + szamfejtes.szDB.SzochjMunkaltatoSzakmunkasTanuloOsszeg).toStringHu(0, 0, false) +
                        "/" +
                        szamfejtes.szDB.SzocHoKedvezmeny.toStringHu(0, 0, false);
                // Outside KIVA, the employer benefit labels show the social contribution amounts.
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabel.Text = szamfejtes.szDB.SzochjMunkaltatoBerenKivuliOsszeg.toStringHu(0, 0, false); 
                SzochjKIVANEMBerenkivuliOsszeg.Text = szamfejtes.szDB.SzochjMunkaltatoNEMBerenKivuliOsszeg.toStringHu(0, 0, false); 
            }
            // The employer income tax label shows the benefit-outside-wage part plus the other
            // part.
            szjaCegLabel.Text = (szamfejtes.szDB.SZJAMunkaltatoBerenKivuli + szamfejtes.szDB.SZJAMunkaltatoNemBerenKivuli).toStringHu(0, 0, false); 
            // The personal EKHO total adds the record's four EKHO fields to the same four fields
            // summed over the other-benefit rows. An empty row list adds 0 through the nullable
            // Sum.
            ekhoLabelOssz.Text =
                 (szamfejtes.szDB.EKHOSZJAMaganszemelyOszeg + szamfejtes.szDB.EKHOTbJarulekMaganszemelyOsszeg
                   + szamfejtes.szDB.EKHOEGTOsszeg + szamfejtes.szDB.EKHONyugdijasOssszeg
                   + (szamfejtes.szDB.SZEJUT.Sum(s => (decimal?)s.EKHOEGTOsszeg 
                   + s.EKHONyugdijasOssszeg 
                   + s.EKHOSZJAMaganszemelyOszeg
                   + s.EKHOTbJarulekMaganszemelyOsszeg) ?? 0m))
                      .toStringHu(0, 0, false);
            // The employer EKHO total is built the same way, from the record's amount plus each
            // benefit row's amount.
            ekhoCegesLabel.Text = (szamfejtes.szDB.EKHOMunkaadoOsszeg
                        + (szamfejtes.szDB.SZEJUT.Sum(s => (decimal?)s.EKHOMunkaadoOsszeg) ?? 0m)).toStringHu(0, 0, false);
            //Adómentesség --------------------------
            if (szamfejtes.szDB.OsztonDijas || szamfejtes.szDB.KulfoldonDolgozik || szamfejtes.SzakmunkasTanulo())
            {
                adomentesLabelStatikus.Visible = true;
                adomentesLabel.Visible = true;
                adomentesLabel.Text = (szamfejtes.szDB.OsztondijasAdomentesOsszeg + (szamfejtes.szDB.KulfoldonDolgozikAdomentesOsszeg ?? 0m) + szamfejtes.szDB.SzakmunkasTanuloAdomentesOsszegSZJA).toStringHu(0, 0, false);

            }
            else
            {
                adomentesLabelStatikus.Visible = false;
                adomentesLabel.Visible = false;
            }
            // The static Szamfejtes.TBJ56ASzerint() picks the field set. The employee label shows
            // the total minus the part borne by the company, so 18500 with 3000 company-borne
            // shows 15500 and 3000. Null fields in the 56A branch count as 0.
            if (Szamfejtes.TBJ56ASzerint())
            {
                TbJarLabel.Text = ((szamfejtes.szDB.TBJA56BiztFoglJarulekOsszeg ?? 0m) - (szamfejtes.szDB.INTCegetTerheloTbJarulekOsszeg ?? 0m))
                        .toStringHu(0, 0, false);
                CegetTerheloTbJarLabel.Text = (szamfejtes.szDB.INTCegetTerheloTbJarulekOsszeg ?? 0m).toStringHu(0, 0, false);
            }
            else
            {
                TbJarLabel.Text = (szamfejtes.szDB.TbJarulekOsszeg - szamfejtes.szDB.CegetTerheloTbJarulekOsszeg).toStringHu(0, 0, false);
                CegetTerheloTbJarLabel.Text = szamfejtes.szDB.CegetTerheloTbJarulekOsszeg.toStringHu(0, 0, false);
            }
            //Egyenleg, ha beléptek előleg levonása

            if (berEloleg)
            {
                // In advance-payment mode, the deduction-title picker is set from the record only
                // when an identifier is stored; otherwise its selection is left unchanged.
                if (szamfejtes.szDB.BerelolegLevonasAzonosito != null)
                {
                    berElolegLevonasJogcimListaControl.KivalasztottAzon = (szamfejtes.szDB.BerelolegLevonasAzonosito ?? 1).ToString();
                }
            }

            // The EU service contribution pair is hidden on every refresh, whatever the data.
            EUSzolgJarulekLabel.Visible = false;
            EUSzolgJarulekLabelStatikus.Visible = false;
            #endregion
            // The explanation tooltip on the wage label comes from NapokOrakMagyarazat(false).
            toolTip_auto.SetToolTip(LedolgozotIdoreLabel, NapokOrakMagyarazat(false));
        }

        /// <summary>
        /// Closes the employment-record popup. The form is always re-enabled, because the opener
        /// disabled it. Only an OK result together with a Yes to the reinitialisation question
        /// leads to calculate, warn, possibly recalculate, rebuild the controls and refresh. The
        /// focus always returns to kifnapTextBox.
        /// </summary>
        private void JogviszonyBezarEvent()
        {
            this.Enabled = true;
            if (jogviszonyTorzsForm.DialogResult == DialogResult.OK)
            {
                if (JogviszonybolUjraInitializalKerdes())
                {

                    // By this point JogviszonybolUjraInitializalKerdes has already called
                    // UjraInitializalas, so Szamol works on the reinitialised data.
                    Szamol();
                    //Figyelmz kell hívni,hogy a Hkoz és Hkon között nincs már adat
                    if (Figyelmeztetesek(CsakMegtekintes, szamfejtes))
                    {
                        Szamol();//Újra szkell számolni mert  Hkoz illetve ,Hkon is változott
                    }
                    // The controls are rebuilt only after the last Szamol, and the refresh comes
                    // after the rebuild.
                    KontrollokInitializalasa();
                    FormAdatokFrissitese();
                }
            }
            this.ActiveControl = kifnapTextBox;
        }
        /// <summary>
        /// Returns true only after szamfejtes.UjraInitializalas has run. It returns false without
        /// asking in view-only or advance mode, and also when the user answers No.
        /// </summary>
        protected bool JogviszonybolUjraInitializalKerdes()
        {
            //Megtekintésnél nem kell
            if (CsakMegtekintes) return (false);
            //Belépési előleg esetén nem kell
            if (berEloleg) return (false);
            if (MsgBox.Show("Frissíteni akarja az adatokat a jogviszonyból? (vagy a számfejtésben eltárolt adatokat használja) Frissítés esetén a kapcsolódó adatokat mint távollét, bérpótlék, egyéb juttatás stb. nem írja felül a rendszer, ezért ha ezeket érintő adat is változik (mint ki/belépés, utolsó munkanap, huzamosabb távollét, bankszámlaszám) a számfejtést törölni kell majd újra számfejteni!", "Megerősítés",
                    MsgButtons.YesNo, MsgBoxIcon.Question) == MsgBoxDialogResult.Yes)
            {
                szamfejtes.UjraInitializalas();
                return (true);
            }
            else return (false);
        }
        /// <summary>
        /// Each close handler follows the same order: re-enable, Szamol, close the popup, then
        /// focus the next control in entry order. Szamol runs before the popup is closed.
        /// </summary>
        private void TeljesitmenyBerBezarEvent()
        {
            this.Enabled = true;
            Szamol();
            TeljesitmenyBerForm.Close();
            this.ActiveControl = BerPotlekButton;
        }
        /// <summary>
        /// In edit mode, three steps run in this order: holidays are moved from the calendar into
        /// paid absence, the calendar is copied, then work days and holidays are read from the
        /// personal calendar. After Szamol, the overtime and frame-end warnings run with the
        /// view-only flag. The calendar form is not closed here.
        /// </summary>
        private void NaptarBezarEvent()
        {
            //Csak mentéskor végezze el
            if (!CsakMegtekintes)
            {
                //200220-asok átkerültek munkanapból fizetettbe
                ((SzamfejtesAlkalmazott)szamfejtes).UnnepnapokNaptarbolFizetettTavolletbe();
                szamfejtes.NaptarMasolasa();
                ((SzamfejtesAlkalmazott)szamfejtes).MunkaEsUnnepnapokSzemelyesNaptarbol();
            }
            this.Enabled = true;
            Szamol();
            //HAVIORAKSZAMAFIGYELMEZETETES
            TulorakMaximalisSzamaEllenorzes(CsakMegtekintes, szamfejtes);
            KerethoVegeFigyelmeztetes(CsakMegtekintes, szamfejtes);
            this.ActiveControl = FizetettTavolletButton;
        }
        /// <summary>
        /// Work days and holidays are read back from the personal calendar before recalculating, in
        /// view-only mode as well. This needs a SzamfejtesAlkalmazott.
        /// </summary>
        private void FizTavolBezarEvent()
        {
            ((SzamfejtesAlkalmazott)szamfejtes).MunkaEsUnnepnapokSzemelyesNaptarbol();
            this.Enabled = true;
            Szamol();
            FizTavolForm.Close();
            this.ActiveControl = NemFizetettTavolletButton;
        }
        private void NemFizTavolBezarEvent()
        {
            this.Enabled = true;
            Szamol();
            NemFizTavolForm.Close();
            // Instead of a fixed target, the focus moves to the next tab-stop control after the
            // unpaid-absence button, wrapping around at the end.
            SelectNextControl(NemFizetettTavolletButton, true, true, true, true);
        }
        private void EgyebjuttatBezarEvent()
        {
            this.Enabled = true;
            Szamol();
            EgyebjuttatForm.Close();
            // The focus goes to the TB benefits button when it is enabled, and to the deductions
            // button otherwise.
            if (TBEllatasokButton.Enabled)
            {
                this.ActiveControl = TBEllatasokButton;
            }
            else
            {
                this.ActiveControl = LevonasokButton;
            }
        }
        private void NemRendszeresBezarEvent()
        {
            this.Enabled = true;
            Szamol();
            this.NemRendszeresForm.Close();
            this.ActiveControl = this.EgyebJuttatasokButton;
        }
        private void TBEllatasBezarEvent()
        {
            this.Enabled = true;
            Szamol();
            TBEllatasForm.Close();
            this.ActiveControl = LevonasokButton;
        }
        private void LevonasBezarEvent()
        {
            this.Enabled = true;
            Szamol();
            LevonasForm.Close();
            this.ActiveControl = SzamolButton;
        }
        private void BerpotlekBezarEvent()
        {
            this.Enabled = true;
            Szamol();
            BerpotlekForm.Close();
            this.ActiveControl = BetegszabadsagraJaroDijCalcBox;
        }
        /// <summary>
        /// In view-only mode this only raises BezarEvent and closes the form. In edit mode, any
        /// check that returns stops the handler and leaves the form open.
        /// </summary>
        private void MentesButton_Click(object sender, EventArgs e)
        {
            //Csak megtekintés
            if (CsakMegtekintes)
            {
                if (this.BezarEvent != null)
                    this.BezarEvent();
                Close(OP.OsForm.MegjelenitesiMod.Lentrol);

            //Mentés
            }
            else
            {
                //Figyelmeztetés utolsó hónapbna kivett szabadságos
                if (UtolsoHonapSzabadsagFigyelmeztetes() == false)
                {
                    return;
                }
                TulorakMaximalisSzamaEllenorzes(CsakMegtekintes, szamfejtes);
                KerethoVegeFigyelmeztetes(CsakMegtekintes, szamfejtes);
                if (!(TBEllatasFigyelmeztetes(false,szamfejtes, true)))
                {
                    return;
                }

                if (TeljesitmenyberOraszamEllenrozes(CsakMegtekintes, szamfejtes))
                {
                    return;
                }
                Control hiba;

                // The record is recalculated and saved before the duplicate query. The query is
                // therefore expected to return it too, and only a count above one points to
                // another row.
                Szamol();
                Adatbazis.DB.SaveDB(true, true,false);          
                if (!berEloleg)
                { 
                    //Ellenőrizni kell, hogy közben nem vittek-e fel azonos paraméterű számfejtést
                    System.Linq.IQueryable<SZAMFEJT> BasicQuery =
                        Adatbazis.DB.DbForintBer.SZAMFEJT.Where(sz => sz.JOGAZON == szamfejtes.szDB.JOGAZON
                            && sz.IDOSZAK == szamfejtes.szDB.IDOSZAK
                            && sz.AKTUALIS == szamfejtes.szDB.AKTUALIS
                            && sz.HOKOZI == szamfejtes.szDB.HOKOZI);
                    Adatbazis.DB.Ujratolt(BasicQuery);
                    // More than one SZAMFEJT row with the same JOGAZON, IDOSZAK, AKTUALIS and
                    // HOKOZI refuses the save, except in advance mode, where this check is
                    // skipped.
                    if (BasicQuery.Count() > 1)
                    {
                        MsgBox.Hiba("Egy másik munkaállomásról időközben felvittek egy számfejtést azonos paraméterekkel,"
                                    + " " + "így ezt a számfejtést nem tudja elmenteni!", "Hiba!");
                        return;
                    }
                }
                // After ValidateChildren on tabControl, a true result from VaneHiba lets the save
                // continue. A false result passes the control returned in hiba to
                // HibasKontrolKezeles.
                ValidateChildren(tabControl);
                if (VaneHiba(this, this.errorProviderAll, out hiba))
                {
                    if (!berEloleg)
                    {
                        // For new calculations only, negative available leave means overuse. The
                        // message shows it as positive with two decimals, so -1.5 becomes 1.5
                        // days. Answering No stops the save.
                        decimal szabFelhaszn = ((SzamfejtesAlkalmazott)this.szamfejtes).FelhasznalhatoSzabadsag();
                        if (this.UjSzamfejtes && szabFelhaszn < 0 && MsgBox.Show(
                            string.Format("A személy {0} nappal több szabadságot vett ki! Menti a számfejtést?", (-1m * szabFelhaszn).toStringHu(0, 2)),
                            "Figyelem!", MsgButtons.YesNo, MsgBoxIcon.Warning) == MsgBoxDialogResult.No)
                        {
                            return;
                        }
                        decimal betegSzFelhaszn = ((SzamfejtesAlkalmazott)this.szamfejtes).FelhasznalhatoBetegszabadsag();
                        // The sick-leave question has No as its default button and formats the
                        // days with plain ToString.
                        if (this.UjSzamfejtes && betegSzFelhaszn < 0)
                        {
                            if (MsgBox.Show(
                                    string.Format("A személy {0} nappal több betegszabadságot használt fel! Menti a számfejtést?", (-1 * betegSzFelhaszn).ToString())
                                    , "Figyelem!", MsgButtons.YesNo, MsgBoxIcon.Warning, MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
                            {
                                    return;
                                }
                        }
                    }
                    // The modification time and the user name are stamped right before the final
                    // save.
                    szamfejtes.szDB.MODDATE = DateTime.Now;
                    szamfejtes.szDB.MODNEV = Globalis.Felhasznalo.Nev;
                    try
                    {
                        Adatbazis.DB.SaveDB(true, true, false);    
                    }
                    catch (Exception ex)
                    {
                        // On failure, the DbForintBer context is reset through the ref argument.
                        // The message shows the exception text, plus the inner exception's text in
                        // parentheses when there is one, and the form stays open.
                        Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                        MsgBox.Show("Hiba a mentés közben: "+ex.Message + "(" +( ex.InnerException != null?   ex.InnerException.Message:"") + ")", "Hiba", MsgButtons.OK, MsgBoxIcon.Error);
                        return;

                    }
                    
                    // On success, BezarEvent is raised before the form closes.
                    if (this.BezarEvent != null)
                        this.BezarEvent();
                    Close(OP.OsForm.MegjelenitesiMod.Lentrol);
                }
                else
                {
                    HibasKontrolKezeles(hiba);
                }
            }
        }

        private void NemFizetettTavolletButton_Click(object sender, EventArgs e)
        {
            // Every opener disables this form first; only the matching close handler re-enables
            // it.
            this.Enabled = false;
            NemFizTavolForm = new Szamfejtes_NemFizTavol(szamfejtes, CsakMegtekintes);
          
            // The close event is wired to the handler in this file that recalculates and restores
            // the focus.
            NemFizTavolForm.BezarEvent += new Szamfejtes_NemFizTavol.BezarEventHandler(NemFizTavolBezarEvent);
            OP.OsForm.PopupFormBeallitas(NemFizTavolForm, OP.OsForm.MegjelenitesiMod.Fentrol);
        }

        private void JogviszonyButton_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            // This popup receives the employment record of the calculation rather than the
            // calculation itself, and no view-only flag.
            jogviszonyTorzsForm = new JogviszonyTorzsForm(szamfejtes.szDB.JOGVISZONY);
            jogviszonyTorzsForm.JogviszonyTorzsBezarEvent += new JogviszonyTorzsForm.JogviszonyTorzsBezarEventHandler(JogviszonyBezarEvent);
            OP.OsForm.PopupFormBeallitas(jogviszonyTorzsForm, OP.OsForm.MegjelenitesiMod.Balrol);
        }

        private void FizetettTavolletButton_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            // The paid-absence and calendar popups cast szamfejtes to SzamfejtesAlkalmazott, which
            // throws InvalidCastException for any other type.
            FizTavolForm = new SzamfejtesAlkalmazottak_FizTavol((SzamfejtesAlkalmazott)szamfejtes,CsakMegtekintes);

            FizTavolForm.BezarEvent += new SzamfejtesAlkalmazottak_FizTavol.BezarEventHandler(FizTavolBezarEvent);
            OP.OsForm.PopupFormBeallitas(FizTavolForm, OP.OsForm.MegjelenitesiMod.Lentrol);
        }

        private void NaptarButton_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            // The calendar popup gets the view-only flag as well; its close handler performs the
            // calendar copy steps only in edit mode.
            naptarForm = new NaptarForm((SzamfejtesAlkalmazott)szamfejtes, CsakMegtekintes);

            naptarForm.NaptarFormBezar2Event += new NaptarForm.NaptarFormBezar2EventHandler(NaptarBezarEvent);
            OP.OsForm.PopupFormBeallitas(naptarForm, OP.OsForm.MegjelenitesiMod.Balrol);
        }
        
    }
}

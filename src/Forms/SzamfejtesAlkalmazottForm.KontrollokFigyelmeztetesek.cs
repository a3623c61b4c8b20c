/*
 * Sets up the employee payroll-calculation form from the current calculation record, company
 * settings and global state, and runs the warnings shown around a calculation.
 * KontrollokInitializalasa enables, fills, shows and hides controls in a fixed sequence, and later
 * blocks overwrite properties that earlier blocks set, so the order of its blocks decides the
 * final state. The static check methods, and the instance leave check at the end, return early in
 * view-only mode or for HOKOZI records. Otherwise they read figures from the Szamfejtes object and
 * show message boxes, some of which ask a question. Figyelmeztetesek,
 * TeljesitmenyberOraszamEllenrozes and UtolsoHonapSzabadsagFigyelmeztetes return a bool that
 * reports the user's answer or whether a stored allowance was acted on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Linq;
using System.Xml.Linq;
using ClassExtensions;

using Microsoft.Reporting.WinForms;

namespace Ber
    {
    public partial class SzamfejtesAlkalmazottForm : SzamfejtesAlapForm
        {
        /// <summary>
        /// Several blocks below write the same Visible, Enabled or ReadOnly properties, and the
        /// last write wins. For example, the advance-payment block hides the foreign-work and
        /// tax-exempt fields that earlier blocks may have shown, and the cost-center block can show
        /// FelosztasButton again after the advance-payment block hid it.
        /// </summary>
        protected virtual void KontrollokInitializalasa()
            {
            // Everything here is enabled first, so each condition below starts from a known state.
            // NaptarButton and TeljesitmenyBerButton are then overwritten a few lines later.
            betSzabKorrCalcBox.Enabled = true;
            betSzabKorrNapCalcBox.Enabled = true;
            NaptarButton.Enabled = true;
            TeljesitmenyBerButton.Enabled = true;
            BerPotlekButton.Enabled = true;
            NemRendszeresJovedelmekButton.Enabled = true;
            EgyebJuttatasokButton.Enabled = true;
            NaptarButton.Enabled = szamfejtes.EgyediNaptarHasznalata();
            // Performance-pay entry is allowed only when the pay form is not Ido1. The button
            // copies the box's state, so with Ido1 both are disabled.
            teljBerOCalcBox.Enabled = szamfejtes.szDB.BerezesiForma != Allando.BerezesiForma.Ido1;
            TeljesitmenyBerButton.Enabled = teljBerOCalcBox.Enabled;

            // The name joins title, surname and given name with single spaces. A record without a
            // title therefore still shows a leading space.
            nevLabel.Text = szamfejtes.szDB.NevTitulus + " " + szamfejtes.szDB.NevVezeteknev + " " + szamfejtes.szDB.NevUtonev;
            adoLabel.Text = szamfejtes.szDB.Adoazonosito;
            // FOGJEL and FOGMOD hold codes. KeresSzoveg on a fresh lookup object turns each code
            // into the text shown on the label.
            Allando.FoglalkoztatasJellege alFoglalkoztatasJellege = new Allando.FoglalkoztatasJellege();
            fogjelLabel.Text = alFoglalkoztatasJellege.KeresSzoveg(szamfejtes.szDB.FOGJEL);
            Allando.FoglalkoztatasModja alFoglalkoztatasModja = new Allando.FoglalkoztatasModja();
            fogmodLabel.Text = alFoglalkoztatasModja.KeresSzoveg(szamfejtes.szDB.FOGMOD);
            // The period label combines the global calculation year, a hyphen and the record's
            // IDOSZAK.
            idoszakLabel.Text = Globalis.szamfejtesiEv + "-" + szamfejtes.szDB.IDOSZAK;

            // The differing-schedule field and its label appear only when the record has a value.
            // Null hides both.
            if (szamfejtes.szDB.ElteroBeosztasKulonbozet != null)
                elteroBeosztasKulonbozetTextBox.Visible = elteroBeosztasKulonbozetLabel.Visible = true;
            else
                elteroBeosztasKulonbozetTextBox.Visible = elteroBeosztasKulonbozetLabel.Visible = false;

            // The sick-leave correction amount is formatted with toStringHu(0, 0), while the day
            // count uses plain ToString.
            betSzabKorrCalcBox.Value = szamfejtes.szDB.BetegszabadsagKorrekcioPenz.toStringHu(0, 0);
            betSzabKorrNapCalcBox.Value = szamfejtes.szDB.BetegszabadsagKorrekcioNap.ToString();
            // The taxable amount and the contribution base are shown only for people working
            // abroad. For everyone else both pairs are hidden.
            if (szamfejtes.szDB.KulfoldonDolgozik)
                {
                AdokotelesOsszegLabel.Visible = true;
                AdokotelesOsszegCalcBox.Visible = true;
                KulfoldonDolgozikJarulekAlapLabel.Visible = true;
                KulfoldonDolgozikJarulekAlapCalcBox.Visible = true;
                }
            else
                {
                AdokotelesOsszegLabel.Visible = false;
                AdokotelesOsszegCalcBox.Visible = false;
                KulfoldonDolgozikJarulekAlapLabel.Visible = false;
                KulfoldonDolgozikJarulekAlapCalcBox.Visible = false;
                }

            // && binds tighter than ||, so this reads as (FOGJEL is SzakmunkasTanulo3 and the
            // contribution mode is NemBiztositott3) or SzakkepzesiSzerzodes is true. A vocational
            // contract alone is therefore enough to show the tax-exempt fields, whatever FOGJEL
            // is.
            if (szamfejtes.szDB.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && szamfejtes.szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3 ||
                szamfejtes.szDB.SzakkepzesiSzerzodes == true)
                {
                AdomentesOsszegLabel.Visible = true;
                AdomentesOsszegCalcBox.Visible = true;

                // The salary fields for SzakkepzesiSzerzodesMtSzerint are reached only inside the
                // tax-exempt branch. They are never made visible when the outer condition fails.
                if (szamfejtes.szDB.SzakkepzesiSzerzodesMtSzerint == true)
                    {
                    SzakkepzesiSzerzodesMtSzerintBereLabel.Visible = true;
                    SzakkepzesiSzerzodesMtSzerintBereCalcBox.Visible = true;
                    }
                }
            else
                {
                AdomentesOsszegLabel.Visible = false;
                AdomentesOsszegCalcBox.Visible = false;
                }

            // For apprentices, sick-pay entry is locked and reset to 0. The performance,
            // supplement and irregular-income buttons are disabled, overriding the enabling done
            // at the top.
            if (szamfejtes.SzakmunkasTanulo())
                {
                BetegszabadsagraJaroDijCalcBox.Enabled = false;
                BetegszabadsagraJaroDijCalcBox.ValueDecimal = 0;

                TeljesitmenyBerButton.Enabled = false;
                BerPotlekButton.Enabled = false;
                NemRendszeresJovedelmekButton.Enabled = false;
                }

            // In advance-payment mode, the deduction-title list is filled from the Levonas table
            // ordered by LEVAZON, with LEVAZON as the key and LEVNEV as the display text. The
            // last-used title id from user settings is preselected. Then almost all attendance,
            // income, deduction and tax fields are hidden, and the heading and amount label are
            // renamed.
            if (berEloleg)
                {

                berElolegLevonasJogcimListaControl.ListaMegadas(
                    Adatbazis.DB.DbForintBer.Levonas.AsQueryable<Levonas>().OrderBy(l => l.LEVAZON),
                    "LEVAZON", "LEVNEV");
                berElolegLevonasJogcimListaControl.KivalasztottAzon = Properties.Settings.Default.UtolsoBerelolegLevonasJogcimAzon.ToString();


                berElolegLevonasJogcimListaControl.Visible = true;
                berElolegLevonasJogcimLabel.Visible = true;
                NaptarLabel.Visible = false;
                NaptarButton.Visible = false;
                FizTavolNapLabel.Visible = false;
                tavolletFTextBox.Visible = false;
                FizTavoOraLabel.Visible = false;
                tavolletFOraTextBox.Visible = false;
                FizetettTavolletButton.Visible = false;
                NemFizTavolNapLabel.Visible = false;
                tavolletNFTextBox.Visible = false;
                NemFizetettTavolletButton.Visible = false;
                LedolgozottNapokLabel.Visible = false;
                LedolgozottNapokCalcBox.Visible = false;
                LedolgozottOrakLabel.Visible = false;
                LedolgozottOrakCalcBox.Visible = false;
                elteroBeosztasKulonbozetLabel.Visible = false;
                elteroBeosztasKulonbozetTextBox.Visible = false;
                tavIdoLabel.Visible = false;
                tavIdoCalcBox.Visible = false;
                TeljesitmenyBerLabel.Visible = false;
                teljBerOCalcBox.Visible = false;
                TeljesitmenyBerButton.Visible = false;
                berpotlekokLabel.Visible = false;
                berpotlekTextBox.Visible = false;
                BerPotlekButton.Visible = false;
                OsszesenLabel.Visible = false;
                osszesJovedelemCalcBox.Visible = false;
                BetegszabadsagraJaroDijLabel.Visible = false;
                BetegszabadsagraJaroDijCalcBox.Visible = false;
                betSzabKorrLabel.Visible = false;
                betSzabKorrCalcBox.Visible = false;
                betSzabKorrNapLabel.Visible = false;
                betSzabKorrNapCalcBox.Visible = false;
                LevonasokOszesenLabel.Visible = false;
                levonasokOsszegTextBox.Visible = false;
                LevonasokButton.Visible = false;
                AdokotelesOsszegLabel.Visible = false;
                AdokotelesOsszegCalcBox.Visible = false;
                KulfoldonDolgozikJarulekAlapLabel.Visible = false;
                KulfoldonDolgozikJarulekAlapCalcBox.Visible = false;
                AdomentesOsszegLabel.Visible = false;
                AdomentesOsszegCalcBox.Visible = false;
                SzakkepzesiSzerzodesMtSzerintBereLabel.Visible = false;
                SzakkepzesiSzerzodesMtSzerintBereCalcBox.Visible = false;
                labelFH90.Text = "Bérelőleg számfejtése";
                LedolgozotIdoreLabel.Text = "- munkabér előleg:";
                // The cost-center block runs after this one and sets FelosztasButton.Visible to
                // true whenever cost centers are in use. That later write undoes this hide.
                FelosztasButton.Visible = false;
                }


            //Ha sima SzamfejtesEgyszerusitett, akkor nem lehet ATALAKITANI a szamfejtett kifizetendot, manualis modban viszont lehet
            if (!(szamfejtes is SzamfejtesEgyszerusitett))
                kifizetendoTextBox.ReadOnly = false;



            //Ha csak megtekintés, akkor sok kézzel állítható mezőt letiltok, és gombot is letiltok
            if (CsakMegtekintes == true)
                {
                // View-only mode makes every manual input read-only and disables the action
                // buttons. This includes kifizetendoTextBox, which the preceding step had just
                // made editable for calculations other than SzamfejtesEgyszerusitett.
                kifnapTextBox.ReadOnly = true;
                LedolgozottNapokCalcBox.ReadOnly = true;
                LedolgozottOrakCalcBox.ReadOnly = true;
                JogviszonyButton.Enabled = false;
                LedolgozotIdoreCalcBox.ReadOnly = true;
                betSzabKorrCalcBox.ReadOnly = true;
                betSzabKorrNapCalcBox.ReadOnly = true;
                AdokotelesOsszegCalcBox.ReadOnly = true;
                SzakkepzesiSzerzodesMtSzerintBereCalcBox.ReadOnly = true;
                KulfoldonDolgozikJarulekAlapCalcBox.ReadOnly = true;
                AdomentesOsszegCalcBox.ReadOnly = true;
                kifizetendoTextBox.ReadOnly = true;
                SzamolButton.Enabled = false;
                }


            // Only the static label texts change here: KIVA wording when KIVASzerintAdozik is
            // true, Szocho wording otherwise.
            if (szamfejtes.KIVASzerintAdozik())
                {
                szochoKIVAAdoLabelStatikus.Text = "KIVA/kedvezmény:";
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus.Text = "KIVA (bk. jutt.):";
                SzochjKIVANEMBerenkivuliOsszegStatikus.Text = "KIVA (egyes m. jutt.):";
                }
            else
                {
                szochoKIVAAdoLabelStatikus.Text = "Szocho/kedvezmény:";
                SzochjKIVAMunkaltatoBerenkivuliOsszegLabelStatikus.Text = "Szocho (bk. jutt.):";
                SzochjKIVANEMBerenkivuliOsszegStatikus.Text = "Szocho (egyes m. jutt.):";
                }

            //Ha módosított számfejtés, akkor meg kell mutatni, hogy mit módosítottak
            if (Szamfejtes.ModositottakEAzAdatok(szamfejtes.szDB))
                {
                // For a modified record, the grid lists the changes and an indicator picture
                // appears. Otherwise the whole tab page is removed from tabControl rather than
                // hidden.
                adatokModositasaControl.GridBetolt(szamfejtes.szDB);
                ModositottPicture.Visible = true;
                }
            else
                tabControl.TabPages.Remove(ModositottTabPage);

            // Cost centers are shown unless the company setting is Nincs1. The list is cleared
            // before refilling and is limited to the current company id, ordered by Kod. With
            // Kotelezo3, the box gets the mandatory-field background colour from settings.
            if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
                {
                kltsHelyListaControl.ListaTorlese();
                KoltseghelyLabel.Visible = kltsHelyListaControl.Visible = true;
                kltsHelyListaControl.ListaMegadas(
                    Adatbazis.DB.vallalat.KTGHELY.Where(k => k.VAzon == Globalis.AktualisVAzon).OrderBy(k => k.Kod).AsQueryable<KTGHELY>(),
                    "Kod", "KTGNEV");
                if (Adatbazis.DB.vallalat.KELLKTG == Allando.KoltseghelyTipusa.Kotelezo3)
                    {
                    kltsHelyListaControl.TextBoxHatterszin = Properties.Settings.Default.KotelezoHatterSzin;
                    }
                FelosztasButton.Visible = true;
                }
            else
                {
                KoltseghelyLabel.Visible = kltsHelyListaControl.Visible = false;
                FelosztasButton.Visible = false;
                }


            // This only enables FelosztasButton. Whether the button is visible stays as set by the
            // blocks above.
            if (Globalis.Tulajdonos.MaxVerziosFunkciok)
                {
                FelosztasButton.Enabled = true;
                }

            // When the company's TBKIFHELY is NemN, the TB benefits button stays visible but
            // disabled.
            if (Adatbazis.DB.vallalat.TBKIFHELY == Allando.TBKifizetoHely.NemN)
                {
                TBEllatasokButton.Enabled = false;
                }


            // The EU contribution pair is hidden in every case. RegiTbJSzerint then picks one
            // label set: the old rules hide the combined TbJ labels, and the new rules hide the
            // three separate older contribution labels.
            EUSzolgJarulekLabelStatikus.Visible = EUSzolgJarulekLabel.Visible = false;
            if (szamfejtes.RegiTbJSzerint)
                {
                TbJarLabelStatikus.Visible = TbJarLabel.Visible = false;
                CegetTerheloTbJarLabelStatikus.Visible = CegetTerheloTbJarLabel.Visible = false;
                }
            else
                {
                termEBjarLabelStatikus.Visible = termEBjarLabel.Visible = false;
                penzEBjarLabelStatikus.Visible = penzEBjarLabel.Visible = false;
                munkPiaciJarLabelStatikus.Visible = munkPiaciJarLabel.Visible = false;
                }
            }

        /// <summary>
        /// Figyelmeztetések, jelen esetben
        /// - Utolsó munkanap... kilépés valamelyik nap
        /// - A személy több szabadságot vett ki
        /// - A személy a felmentési idejét tölti
        /// - Felhalmozott eltartott család kedvezmény
        /// </summary>
        static public bool Figyelmeztetesek(bool CsakMegtekintes, Szamfejtes szamfejtes)
            {
            // The result is true only when the accumulated-allowance question below was asked and
            // answered. Every other path returns false, including both early exits.
            if (CsakMegtekintes)
                return false;

            if (szamfejtes.szDB.HOKOZI)
                return false;

            // The caption from Alany is reused for each message box. Further down, a null
            // UtolsoMunkanap becomes DateTime.MaxValue in the notice-period check, so that message
            // never appears without a last working day.
            string ablaknev = Alany(szamfejtes);
            bool elteroFelhasznalt = false;

            //Közös figyelmeztetések
            SzamfejtesAlapForm.KozosFigyelmeztetesek(CsakMegtekintes, szamfejtes);

            // The usable leave is computed once and shared by the last-day message and the overrun
            // check. The calculation must be an SzamfejtesAlkalmazott or derived type, otherwise
            // the as cast yields null.
            decimal FelhasznalhatoSzabadsag = (szamfejtes as SzamfejtesAlkalmazott).FelhasznalhatoSzabadsag();

            //Utolsó munkanap figyelmeztetés
            if ((szamfejtes as SzamfejtesAlkalmazott).MostUtolsoMunkakap())
                {
                // The leave text is added only when the balance is non-zero. Days taken are the
                // total minus the usable balance: for example, 20 total and 5 usable gives 15.
                // Because the overrun check is the else branch, a negative balance in the last-day
                // month appears only through this text.
                string mOlvasopanel1Uzenet = "";
                if (FelhasznalhatoSzabadsag != 0)
                    mOlvasopanel1Uzenet = "\nAz összes kivehető szabadság " + szamfejtes.szDB.OsszesLehetsegesSzabadsag + " nap." + "\nEddig kivett vagy kifizetett szabadság " + (szamfejtes.szDB.OsszesLehetsegesSzabadsag - FelhasznalhatoSzabadsag).toStringHu(0, 2) + " nap." + "\n";

                // Calculations other than SzamfejtesEgyszerusitett get the exit date, the last
                // working day and the leave text. Simplified ones get only the leave text, and no
                // message at all when it is empty.
                if (!(szamfejtes is SzamfejtesEgyszerusitett))
                    MsgBox.Show("A kilépés dátuma " + szamfejtes.szDB.Kilepes.toStringSpecHu(false) + ".\nAz utolsó munkában töltött nap " + szamfejtes.szDB.UtolsoMunkanap.toStringSpecHu(false) + ".\nEbben a hónapban még számfejthet!" + mOlvasopanel1Uzenet, ablaknev);

                else if (mOlvasopanel1Uzenet != "")
                    MsgBox.Show(mOlvasopanel1Uzenet, ablaknev);
                }
            //Szabadság túllépés figyelmeztetés
            else if (FelhasznalhatoSzabadsag < 0)
                MsgBox.Show("A személy " + (-1 * FelhasznalhatoSzabadsag).toStringHu(0, 2) + " nappal több szabadságot vett ki!", ablaknev);

            //Ha az utolsó munkanap előbb volt, mint a számfejtés kezdete (munkaviszony vége tárgyhó előtt)
            if ((szamfejtes.szDB.UtolsoMunkanap ?? DateTime.MaxValue) < szamfejtes.SzamfejtesKezdet && !(szamfejtes is SzamfejtesEgyszerusitett))
                MsgBox.Show("A személy a felmentési idejét tölti!", ablaknev);


            // Ha van felhalmozott eltartott mentes/családi kedvezmeny, akkor kérdezze meg, hogy szüksége van-e most rá
            if (szamfejtes.VaneFelhalmozottEltartottKedvezmeny() )
                {
                 // The three never-claimed allowance amounts are listed, and the answer is passed
                 // on as true for Yes and false for No. The prompt itself warns that No deletes
                 // the accumulated allowance.
                 if (MsgBox.Show("A személynek " + szamfejtes.szDB.ElozolegIgenybeNemVettSzemelyiKedv.toStringHu(0,0) + " Ft személyi adóalap kedvezménye, " +
                   szamfejtes.szDB.ElozolegIgenybeNemVettHazasKedv.toStringHu(0, 0) + " Ft első házasok kedvezménye, illetve " +
                   szamfejtes.szDB.ElozolegIgenybeNemVettEltartottKedv.toStringHu(0, 0) + " Ft igénybe nem vett családi kedvezménye van, " +
                   "igénybe kívánja venni?\nNemleges válasz esetén az eddigi göngyölített kedvezmény törlődik!", ablaknev, MsgButtons.YesNo, MsgBoxIcon.Question) == MsgBoxDialogResult.Yes)
                     szamfejtes.FelhalmozottEltartottKedvezmenyFelhasznalasa(true);
                  else
                    szamfejtes.FelhalmozottEltartottKedvezmenyFelhasznalasa(false);

                elteroFelhasznalt = true;
                }

            return elteroFelhasznalt;
            }


        /// <summary>
        /// Üzenet, ha a bérpótlékos túlórák száma elérte a maximális túlórák számát
        /// </summary>
        static public void TulorakMaximalisSzamaEllenorzes(bool CsakMegtekintes, Szamfejtes szamfejtes)
            {
            // The maximum-overtime check runs only for calculations other than
            // SzamfejtesEgyszerusitett. The comparison is >=, so reaching the limit exactly, for
            // example 250 of 250, already triggers the message.
            if (CsakMegtekintes)
                return;

            if (szamfejtes.szDB.HOKOZI)
                return;

            string ablaknev = Alany(szamfejtes);

            if (!(szamfejtes is SzamfejtesEgyszerusitett))
                {

                decimal BerPotlekTulorak = SzamfejtesAlkalmazott.BerpotlekTulorakSzama(szamfejtes.szDB);
                decimal MaxTulorakSzama = (szamfejtes as SzamfejtesAlkalmazott).MaxTulorakSzama();
                if (BerPotlekTulorak >= MaxTulorakSzama)
                    MsgBox.Show(String.Format("A személy elérte a megadott maximális túlórák számát!(max:{0},elért:{1})", MaxTulorakSzama.toStringHu(0, 0), BerPotlekTulorak.toStringHu(0, 0)), ablaknev);
                }
            }

    
        /// <summary>
        /// Ha az aktuális számfejtés a munkaidőkeret vége, akkor jelezzen
        /// </summary>
        static public void KerethoVegeFigyelmeztetes(bool CsakMegtekintes,Szamfejtes szamfejtes)
            {
            // This runs only when KerethoVegeVagyKilep reports that the month closes the
            // working-time frame or the person leaves. It then summarises the whole frame in one
            // message.
            if (CsakMegtekintes)
                return;

            if (szamfejtes.szDB.HOKOZI)
                return;

            string ablaknev = Alany(szamfejtes);
            if (!(szamfejtes is SzamfejtesEgyszerusitett) && (szamfejtes as SzamfejtesAlkalmazott).KerethoVegeVagyKilep())
                {
                decimal lkeretido, Szamfejtettorak, Kifizetendoorak, Tulorak;

                // TulorakSzama counts from the frame start, or Allando.EvElsoNapja when no start
                // is found, to SzamfejtesVeg. It returns the overtime and fills the frame hours,
                // calculated hours and payable hours through out parameters. A null KERETHO is
                // shown as 0 months.
                Tulorak = SzamfejtesAlkalmazott.TulorakSzama(SzamfejtesAlkalmazott.MunkaidokeretKezdete(szamfejtes.szDB) ?? Allando.EvElsoNapja,
                    szamfejtes.szDB.SzamfejtesVeg, out lkeretido, out Szamfejtettorak, out Kifizetendoorak, true, szamfejtes.szDB);

                string s = "Számfejtett órák:  " + Szamfejtettorak.toStringHu(0, 2) + "\n" +
                    (szamfejtes.szDB.KERETHO ?? 0) + " havi keret:  " + lkeretido.toStringHu(0, 2) + "\n" +
                    "Túlórák száma:  " + Tulorak.toStringHu(0, 2) + "\n" +
                    "Keretben számfejtett túlórák száma:  " + Kifizetendoorak.toStringHu(0, 2) + "\n";
                MsgBox.Show("Az aktuális hónap a munkaidőkeret vége, ellenőrizze a túlórákat!\n\n" + s, ablaknev);
                }
            }


        /// <summary>
        /// The check returns true only in the interactive path when the user answers Yes, meaning
        /// the performance hours should be rechecked. The automatic path only warns and returns
        /// false, and Ido1 pay is skipped just as its performance entry is disabled on the form.
        /// </summary>
        static public bool TeljesitmenyberOraszamEllenrozes(bool CsakMegtekintes,Szamfejtes szamfejtes,bool automatikusbolHiv=false)
            {
            if (CsakMegtekintes)
                return false;

            if (szamfejtes.szDB.HOKOZI)
                return false;
            if (szamfejtes.szDB.BerezesiForma == Allando.BerezesiForma.Ido1)
                return false;
            // The check fires when worked hours are strictly fewer than performance hours. For
            // example, 160 worked and 168 performance hours triggers it, while equal counts do
            // not.
            if (szamfejtes.szDB.LedolgozottOrakSzama < szamfejtes.szDB.TeljesitemenyBeresOra)
                {
                if (automatikusbolHiv)
                    MsgBox.Figyelmeztetes("Ledolgozott órák száma kevesebb, mint a teljesítménybéres órák száma. Ellenőrizze a teljesítménybéres órák számát!", "Figyelem");
                else
                    {
                    if (MsgBox.Kerdes("Ledolgozott órák száma kevesebb, mint a teljesítménybéres órák száma. Ellenőrzi a teljesítménybéres órák számát?", "Kérdés", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes)
                        return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// Az utolsó munkanap hónapjában figyelmeztet, ha a személynek maradt vagy túllépte a szabadságát.
        /// Ha a felhasználó nem folytatja, a visszatérési érték false.
        /// </summary>
        bool UtolsoHonapSzabadsagFigyelmeztetes()
            {
            // This method uses the opposite convention from the static checks: the early exits
            // return true, meaning go on. False comes only from a No answer.
            if (CsakMegtekintes)
                return true;

            if (szamfejtes.szDB.HOKOZI)
                return true;

            if ((szamfejtes as SzamfejtesAlkalmazott).MostUtolsoMunkakap())
                {
                // A positive balance means leave is left unpaid, and a negative one means too much
                // was calculated. A zero balance asks nothing, and each question uses Button2 as
                // its default.
                decimal szab = (szamfejtes as SzamfejtesAlkalmazott).FelhasznalhatoSzabadsag();
                if ((szab) > 0)
                    {

                    if (MsgBox.Kerdes("A személynek marad " + szab.toStringHu(0, 2) + " nap nem számfejtett szabadsága!\nFolytatja?", Alany(szamfejtes), MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
                        return false;
                    }
                else if (szab < 0)
                    {
                    // Multiplying by -1 shows the overrun as a positive day count. For example, a
                    // balance of -2.5 is reported as 2.5 extra days.
                    if (MsgBox.Kerdes("A személynek " + (-1 * szab).toStringHu(0, 2) + " nappal több szabadságot számfejtett!\nFolytatja?", Alany(szamfejtes), MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
                        return false;
                    }

                }
            return true;
            }

        }
    }

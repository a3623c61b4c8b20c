/*
 * Fits the employment-relationship form's controls to the selected employment character, the
 * company settings and the loaded `jogviszony` record. `KontrollKonfiguracioBeallitasa` hides
 * `tabControl` and parks every tab page on `DummyTabControl`. It then moves back only the pages
 * the chosen character allows and rebuilds the employment-mode list, keeping the previous
 * selection. Per-control visibility is decided by `KontrollokLathatosaga`, which uses
 * `KellEMutatni` and then applies company-dependent overrides. `KontrollokAlaphelyzetbe` clears
 * the controls `KellEMutatni` rejects. The remaining handlers route keys by page, step between
 * pages, save a new record before opening its attached-data grids, test grid rows for emptiness
 * and preset a default code in `nyenyiListaControl`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Ber.Properties;
using ClassExtensions;


namespace Ber
{
    public partial class JogviszonyTorzsForm : OsForm
    {
        #region [ Kontrollok ], [ Tagok ], [ Property-k ]
        #region Kontrol konfigurációk

        /// <summary> A kiválasztott Foglkoztatási jellegtől és módtól függően meghívja a kontrollok látszik és enabled beállítását
        /// </summary>
        /// <param name="DefNonVisibleHasznalt">(alapértelmezetten hamis)
        /// <para> [Feladás] fülön Fizetett/Várható folyósítás fülek és az Ebédfeladási
        /// szabály válassztós kontrollok defaultból nem látszanak. Ilyenkor ha végzünk egy KontrollKonfiguracioBeallitasa</para>
        /// <para> nem látszódásra változnnak. DefNonVisibleHasznalt-tal el lehet érni, hogy ilyenkor ne változzon</para>
        /// </param>
        /// <param name="EloszorJelenikMeg">(alapértelmezetten hamis)
        /// <para>Ha igaz, akkor azokat a kontrollokat nullázza, amelyek rejtetté válnak és az enabled false és csak akkor hívja meg újból a contructort, ha tényleg változik </para>
        /// </param>
        private void KontrollKonfiguracioBeallitasa(bool DefNonVisibleHasznalt = false, bool EloszorJelenikMeg = false)
        {
            //Azért kell mert ha egy jogviszony fül mező ki lett töltve és válotztatnak a kontrolon paraméteren, 
            //akkor nem látszódó kontrollon értékébe benne marad a korábbi érték
            DummyTabControl.Visible = false;
            tabControl.Visible = false;//mivel törlük a kontrollokat, ezért itt nem fordulhat elő a kontrollokhoz nyúlás a jelenleg besetezett lapon
            // Save the current mode selection first, because `ListaTorlese` below empties the
            // list. The saved value is written back after the new list has been given.
            string TelephelyKivalasztottAzon = foglModListaControl.KivalasztottAzon;
            // Runs while `foglModListaControl` still holds the old mode list and selection. The
            // mode checks inside `KontrollokLathatosaga` therefore see the mode chosen before this
            // reconfiguration.
            KontrollokLathatosaga(DefNonVisibleHasznalt, EloszorJelenikMeg);
            foglModListaControl.ListaTorlese();
            // Reset to the normal window colour. Only the simplified-employment branch paints the
            // mandatory colour again, so switching to any other character removes the highlight.
            kilepDatumTextBox.BackColor = SystemColors.Window;
#region Tab Page-ek az elején a DummyTabControl-ra kerülnek
            // Every page is parked first, so each branch only has to move back the pages it shows.
            // A page a branch never mentions stays hidden; for example, the `Egyeb5` branch leaves
            // `szabadsagPage` parked. Moving a page into `tabControl` appends it, so the order of
            // the assignments in a branch is the tab order the user sees.
            munkaKorTabPage.Parent = DummyTabControl;
            vallJarTabPage.Parent = DummyTabControl;
            eltartottTabPage.Parent = DummyTabControl;
            feladasTabPage.Parent = DummyTabControl;
            specialisPage.Parent = DummyTabControl;
            szabadsagPage.Parent = DummyTabControl;
            potlekokPage.Parent = DummyTabControl;
            levonasokPage.Parent = DummyTabControl;
            elozmenyekTabPage.Parent = DummyTabControl;
            // The absence groups start enabled and visible for every character. Only the
            // simplified-employment branch turns them off again.
            TavolletiDijKeziGroupBox.Enabled = TavolletiDijKeziGroupBox.Visible = true;
            TavolletBox.Enabled = TavolletBox.Visible = true;
            #endregion
            // `temp` collects the employment modes allowed for the chosen character. If no branch
            // matches, it stays empty and every page remains on `DummyTabControl`, so `tabControl`
            // is shown with no pages.
            var temp = new List<ListBoxDataSource>();
            // This combination of character and company type gets only main employment and four
            // pages. The special, leave, supplement, deduction and history pages stay parked.
            if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalt.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
            {
                temp.Add(Allando.FoglalkoztatasModja.FoFoglalkozas1);
                munkaKorTabPage.Parent = tabControl;
                vallJarTabPage.Parent = tabControl;
                eltartottTabPage.Parent = tabControl;
                feladasTabPage.Parent = tabControl;
                specialisPage.Parent = DummyTabControl;
                szabadsagPage.Parent = DummyTabControl;
                potlekokPage.Parent = DummyTabControl;
                levonasokPage.Parent = DummyTabControl;
                elozmenyekTabPage.Parent = DummyTabControl;
            
            }
            else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalt.VTIPUS != Allando.VallalkozasTipusa.Ostermelo3)
            {
                temp.Add(Allando.FoglalkoztatasModja.FoFoglalkozas1);
                temp.Add(Allando.FoglalkoztatasModja.MellekFoglalkozas2);
                temp.Add(Allando.FoglalkoztatasModja.Nyugdijas3);
                temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZMentes4);
                temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZKoteles5);
                munkaKorTabPage.Parent = tabControl;
                vallJarTabPage.Parent = tabControl;
                eltartottTabPage.Parent = tabControl;
                feladasTabPage.Parent = tabControl;
                specialisPage.Parent = tabControl;
                potlekokPage.Parent = tabControl;
                levonasokPage.Parent = tabControl;
                elozmenyekTabPage.Parent = tabControl;
                szabadsagPage.Parent = DummyTabControl;
            }
            else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Alkalmazott2)
            {
                    temp.Add(Allando.FoglalkoztatasModja.FoFoglalkozas1);
                    temp.Add(Allando.FoglalkoztatasModja.MellekFoglalkozas2);
                    temp.Add(Allando.FoglalkoztatasModja.Nyugdijas3);
                    temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZMentes4);
                    temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZKoteles5);
                    munkaKorTabPage.Parent = tabControl;
                    vallJarTabPage.Parent = tabControl;
                    eltartottTabPage.Parent = tabControl;
                    feladasTabPage.Parent = tabControl;
                    specialisPage.Parent = tabControl;
                    szabadsagPage.Parent = tabControl;
                    potlekokPage.Parent = tabControl;
                    levonasokPage.Parent = tabControl;
                    elozmenyekTabPage.Parent = tabControl;
                
            }

            else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                temp.Add(Allando.FoglalkoztatasModja.FoFoglalkozas1);
                temp.Add(Allando.FoglalkoztatasModja.MellekFoglalkozas2);
                munkaKorTabPage.Parent = tabControl;
                vallJarTabPage.Parent = tabControl;
                eltartottTabPage.Parent = tabControl;
                feladasTabPage.Parent = tabControl;
                szabadsagPage.Parent = tabControl;
                levonasokPage.Parent = tabControl;
                potlekokPage.Parent = tabControl;
                elozmenyekTabPage.Parent = tabControl;
                specialisPage.Parent = DummyTabControl;
            }
            else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
            {

                temp.Add(Allando.FoglalkoztatasModja.FoFoglalkozas1);
                munkaKorTabPage.Parent = tabControl;
                vallJarTabPage.Parent = tabControl;
                eltartottTabPage.Parent = tabControl;
                feladasTabPage.Parent = tabControl;
                specialisPage.Parent = tabControl;
                szabadsagPage.Parent = tabControl;
                potlekokPage.Parent = tabControl;
                levonasokPage.Parent = tabControl;
                elozmenyekTabPage.Parent = tabControl;


            }

            else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                    temp.Add(Allando.FoglalkoztatasModja.FoFoglalkozas1);
                    temp.Add(Allando.FoglalkoztatasModja.MellekFoglalkozas2);
                    temp.Add(Allando.FoglalkoztatasModja.Nyugdijas3);
                    temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZMentes4);
                    temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZKoteles5);
                    munkaKorTabPage.Parent = tabControl;
                    vallJarTabPage.Parent = tabControl;
                    eltartottTabPage.Parent = tabControl;
                    feladasTabPage.Parent = tabControl;
                    specialisPage.Parent = tabControl;
                    potlekokPage.Parent = tabControl;
                    levonasokPage.Parent = tabControl;
                    elozmenyekTabPage.Parent = tabControl;
                
            }
            else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                temp.Add(Allando.FoglalkoztatasModja.Alkalmi6);
                temp.Add(Allando.FoglalkoztatasModja.MezogazdIdeny7);
                temp.Add(Allando.FoglalkoztatasModja.TurisztIdeny8);
                temp.Add(Allando.FoglalkoztatasModja.FilmipariStatiszta9);
                
                munkaKorTabPage.Parent = tabControl;
                feladasTabPage.Parent = tabControl;
                levonasokPage.Parent = tabControl;
                specialisPage.Parent = DummyTabControl;
                elozmenyekTabPage.Parent = DummyTabControl;
                vallJarTabPage.Parent = DummyTabControl;
                eltartottTabPage.Parent = DummyTabControl;
                potlekokPage.Parent = DummyTabControl;
                var normalhatter = Settings.Default.KotelezoHatterSzin;
                kilepDatumTextBox.BackColor = normalhatter;

                #region Tavollét
                TavolletiDijKeziGroupBox.Enabled = TavolletiDijKeziGroupBox.Visible = false;
                TavolletBox.Enabled = TavolletBox.Visible = false;
                #endregion
            }
            else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Bedolgozo7)
            {
                    temp.Add(Allando.FoglalkoztatasModja.FoFoglalkozas1);
                    temp.Add(Allando.FoglalkoztatasModja.MellekFoglalkozas2);
                    temp.Add(Allando.FoglalkoztatasModja.Nyugdijas3);
                    temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZMentes4);
                    temp.Add(Allando.FoglalkoztatasModja.KulfoldiSZKoteles5);
                    munkaKorTabPage.Parent = tabControl;
                    vallJarTabPage.Parent = tabControl;
                    eltartottTabPage.Parent = tabControl;
                    feladasTabPage.Parent = tabControl;
                    specialisPage.Parent = tabControl;
                    szabadsagPage.Parent = tabControl;
                    potlekokPage.Parent = tabControl;
                    levonasokPage.Parent = tabControl;
                    elozmenyekTabPage.Parent = tabControl;
                
            }
            // Load the new mode list, then restore the mode saved at the start. This keeps the
            // user's choice when the new list still contains it.
            foglModListaControl.ListaMegadas(temp);
            foglModListaControl.KivalasztottAzon = TelephelyKivalasztottAzon;
            {
                #region SzocHoKedvLabel
                // For a company paying KIVA, the allowance label is renamed. This method never
                // sets the text back for other tax modes.
                if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5)
                {
                    SzocHoKedvLabel.Text = "KIVA kedvezmények:";
                }
                // A KATA company with this employment character gets the individual SZJA payment
                // mode forced to KATA.
                if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4
                    && this.foglJellListaControl.KivalasztottAzon==Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                {
                    this.egyeniSZJAListaControl.KivalasztottAzon=Allando.EgyeniSZJAFizetesModja.KATA4;
                }
                #endregion
            }
            // Only `tabControl` is shown again. `DummyTabControl` stays hidden, so parked pages
            // never reach the screen.
            tabControl.Visible = true;
        }

        /// <summary>  Ellenõrzi, hogy a kontrolokon paraméter alapján látszanak-e és enabled-ek 
        /// </summary>
        /// <param name="DefNonVisibleHasznalt">(alapértelmezetten hamis)
        /// <para> [Feladás] fülön Fizetett/Várható folyósítás fülek és az Ebédfeladási
        /// szabály válassztós kontrollok defaultból nem látszanak. Ilyenkor sem megy main
        /// vissza látszódásra. DefNonVisibleHasznalt-tal lehet elérni, hogy ilyenkor ne
        /// változzon látszódásra</para>
        /// </param>
        /// <param name="EloszorJelenikMeg">(alapértelmezetten hamis). 
        /// <para>Ha igaz, akkor azokat a kontrollokat nullázza, amelyek rejtetté válnak és az enabled false</para>
        /// </param>
        private void KontrollokLathatosaga(bool DefNonVisibleHasznalt = false, bool EloszorJelenikMeg = false)
        {

            // Containers (tab controls, pages and `GroupBoxControl`) and the two dummy controls
            // are skipped. Visibility is applied to the controls inside them, and page membership
            // is handled by re-parenting instead.
            foreach (Control c in OsszesKontroll(this))
            {
                if (c != DummyTabControl && c != DummyTextBox && !(c is TabControl) && !(c is TabPage) && !(c is GroupBoxControl))
                {
                    bool LathAlapErtek = KellEMutatni(c, DefNonVisibleHasznalt);

                    // On first display a control is only ever hidden and disabled, never shown, so
                    // controls that `KellEMutatni` allows keep their designer state. Otherwise
                    // both outcomes are applied: a control allowed by `KellEMutatni` gets Enabled
                    // and Visible set to true, one it rejects gets both set to false.
                    if (EloszorJelenikMeg)
                    {
                        if (!LathAlapErtek)
                        {
                            c.Enabled = LathAlapErtek;
                            c.Visible = LathAlapErtek;
                        }
                    }
                    else
                    {
                        c.Enabled = LathAlapErtek;
                        c.Visible = LathAlapErtek;
                    }
                }
            }

            // Cost centre: type `Nincs1` hides the label and list, and type `Kotelezo3` paints the
            // list in the mandatory colour. This second check reads `Adatbazis.DB.vallalat` rather
            // than `vallalt`. Any other type leaves both controls as `KellEMutatni` set them.
            if (vallalt.KELLKTG == Allando.KoltseghelyTipusa.Nincs1)
            {
               
                KoltseghelyLabel.Visible = false;
                kltsHelyListaControl.Visible = false;
            }
            else if (Adatbazis.DB.vallalat.KELLKTG==Allando.KoltseghelyTipusa.Kotelezo3){
                kltsHelyListaControl.TextBoxHatterszin = Properties.Settings.Default.KotelezoHatterSzin;
            }
            // Unless the company calendar is per-employee or the record's `ELTERO` is true, the
            // differing-hours field is emptied and hidden. Its work-frame and unscheduled-hours
            // companions are hidden and disabled with it, so a hidden field cannot carry a stale
            // value.
            if ((vallalt.NAPTARKUL ).ToString() != Allando.NaptarTipus.DolgozonkentEltero2 && jogviszony.ELTERO != true)
            {
                eltMunkrnTextBox.Text = "";
                eltMunkrnTextBox.Enabled = false;
                eltMunkrnTextBox.Visible = false;
                eltMunkrnTextBoxLabel.Enabled = false;
                eltMunkrnTextBoxLabel.Visible = false;
                eltKeretLabel.Enabled = false;
                eltKeretLabel.Visible = false;
                eltKeretTextBox.Enabled = false;
                eltKeretTextBox.Visible = false;
                MunkKeretKezdetLabel.Enabled = false;
                MunkKeretKezdetLabel.Visible = false;
                MunkKeretKezdetTextBox.Enabled = false;
                MunkKeretKezdetTextBox.Visible = false;
                BeosztasNelkOrakKezeleseLabel.Visible = false;
                BeosztasNelkOrakKezeleseLabel.Enabled = false;
                BeosztasNelkOrakKezeleseChBox.Visible = false;
                BeosztasNelkOrakKezeleseChBox.Enabled = false;
            }
            // The KATA checkbox appears only when `KellEMutatni` allows its label and the company
            // pays KATA. Every path that hides it also sets it to "N", so a hidden box never keeps
            // another answer.
            if (KellEMutatni(KATAValasztasaLabel, false))
            {
                if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4)
                {
                    KATAValasztasaChBox.Visible = KATAValasztasaLabel.Visible = true;
                }
                else
                {
                    KATAValasztasaLabel.Visible = KATAValasztasaChBox.Visible = false;
                    KATAValasztasaChBox.Text = "N";
                }
                
            }
            else
            {
                KATAValasztasaLabel.Visible = KATAValasztasaChBox.Visible = false;
                KATAValasztasaChBox.Text = "N";
            }
            // Employee plus pensioner hides the whole allowance panel. Every allowance flag is
            // reset to "N" and every related month or date field is emptied, so no hidden
            // allowance stays active. Any other combination shows the panel again.
            if ((foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Alkalmazott2 && foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.Nyugdijas3))
            {
                szochoKIVAKEdvezmenyekLayoutPanel.Visible=false;
                KutatoKedvChBox.Text = "N";
                KutatoKedvMTextBox.Text = string.Empty;
                egyebKozcFoglTextBox.Text = "N";
                doktorjeloltekUtaniKedvTextBox.Text = "N";
                doktorjeloltekUtaniKedvMDateTextBox.Text = string.Empty;
                VedettKoruChBox.Text = "N";
                VedettKoruMTextBox.Text = string.Empty;
                GyedetKovetoen3GYChBox.Text = "N";
                GyedetKovetoen3GYTolTextBox.Text = string.Empty;
                GyedetKovetoen3GYIgTextBox.Text = string.Empty;
                MunkaeroPiacraChBox.Text = "N";
                MunkaeroPiacraTolTextBox.Text = string.Empty;
                MunkaeroPiacraIgTextBox.Text = string.Empty;
                MunkaeroPiacra3GyerChBox.Text = "N";
                MunkaeroPiacra3GyerTolTextBox.Text = string.Empty;
                MunkaeroPiacra3GyerIgTextBox.Text = string.Empty;
                MegvaltozottMunkakepessegChBox.Text = "N";
                MegvaltozottMunkakepessegTolTextBox.Text = string.Empty;
                MegvaltozottMunkakepessegIGTextBox.Text = string.Empty;

            }
            else
            {
                szochoKIVAKEdvezmenyekLayoutPanel.Visible = true;
            }
            // For a KIVA company, the other public-employment and protected-age allowances are
            // hidden and reset. This runs after the panel decision above, so it can hide parts of
            // a shown panel.
            if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5)
            {
                egyebKozcFoglLabel.Visible=egyebKozcFoglTextBox.Visible=false;
                VedettKoruSzovegLabel.Visible= VedettKoruChBox.Visible=VedettKoruMTextBox.Visible = VedettKoruLabel.Visible = false;
                SzochoKedvAtmenetiErvSzovegLabel.Visible = false;
                egyebKozcFoglTextBox.Text = "N";
                VedettKoruChBox.Text = "N";
                VedettKoruMTextBox.Text = "";
            }
            // The higher-KIVA checkbox needs all three conditions: `KellEMutatni` allows its
            // label, the mode is secondary employment, and the company pays KIVA. Any other case
            // hides both the box and its label.
            if (KellEMutatni(KIVAMAgasabbLabel, false) && this.foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
            {
                if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5)
                {
                    KIVAMAgasabbLabel.Visible=KIVAMAgasabbChBox.Visible = true;
                }
                else
                {
                    KIVAMAgasabbChBox.Visible = false;
                    KIVAMAgasabbLabel.Visible = false;
                }
            }
            else
            {
                KIVAMAgasabbChBox.Visible = false;
                KIVAMAgasabbLabel.Visible = false;
            }
        }

        /// <summary> Alaphelyzetbe állítja mindegyik kontrolt kivéve
        /// <para>AdoLevonChBox és szabAlapaSzerkTextBox</para>
        /// </summary>
        private void KontrollokAlaphelyzetbe()
        {
            // Only controls that `KellEMutatni(c, true)` rejects are reset. Each control is tried
            // against the types below in turn, and only the first match is cleared.
            foreach (Control c in OsszesKontroll(this))
            {
                if (c != DummyTabControl && c != DummyTextBox && !(c is TabControl) && !(c is TabPage) && !KellEMutatni(c,true))
                {
   
				 
				    // A `CalcBox` becomes empty if it may be empty, otherwise zero if zero is
				    // allowed. If neither is allowed, its value is left unchanged.
				    var cb = c as CalcBox; // CalcBox
				    if (cb != null)
				    {
				        if (cb.LehetUres)
				        {
					        cb.Value = "";
				        }
                        else if (cb.LehetNulla)
				        {
					        cb.ValueDecimal = 0m;
				        }
				    }
				    else
				    {
					    // A list control is cleared only when an empty selection is allowed;
					    // otherwise it keeps its choice.
					    var ld = c as ListaUserControl;// ListaUserControl
					    if (ld != null)
					    {
						    if (ld.LehetUres)
						    {
							    ld.KivalasztottAzon = "";
						    }
					    }
					    else
					    {
						    var box = c as ChooseBox;// ChooseBox
						    if (box != null)
						    {
							    // The two named boxes keep their value. Any other `ChooseBox` gets
							    // an empty text when `Erteke` cast to int is non-zero, and "N"
							    // when it is zero.
							    if( box != AdoLevonChBox && box != szabAlapaSzerkTextBox)
							    {
								    box.Text = ((int)box.Erteke != 0) ? "" : "N";
							    }
						    }
						    else
						    {
							    var tb = c as TextBox; // TextBox
							    if (tb != null)
							    {
								    tb.Text = "";
							    }
						    }
					    }
				    }
                    // Each reset control's error mark is cleared, including controls none of the
                    // type checks above matched.
                    errorProviderAll.SetError(c, "");
                }
            }
            // The notice field gets its default template text back whether or not it was reset
            // above.
            KozlemenyTextBox.Text = "#H#. havi munkabér";
        }

        #endregion
        #endregion

        /// <summary>
        /// Form-level key handler. Events already marked handled are ignored. Otherwise the key
        /// goes to the handler of the selected page; the job, supplement and deduction pages return
        /// right after their handler. Ctrl+F on the dependants page clicks the new-dependant
        /// button.
        /// </summary>
        private void Jogviszony_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            if (tabControl.SelectedTab == munkaKorTabPage)
            {
                Munkakor_KeyDown(sender, e);
                return;
            }
            if (tabControl.SelectedTab == potlekokPage)
            {
                PotlekJuttat_KeyDown(sender, e);
                return;
            }
            if (tabControl.SelectedTab == levonasokPage)
            {
                LevonasTBEllatas_KeyDown(sender, e);
                return;
            }
            if (tabControl.SelectedTab == elozmenyekTabPage)
            {
                MunkakoriElozmenyek_KeyDown(sender, e);
            }
            else
            {
                if (e.KeyCode == Keys.F && e.Control && tabControl.SelectedTab == eltartottTabPage)
                {
                    e.Handled = true;
                    eltarottPanel.UjEltartottButton.PerformClick();
                }
            }
        }

        private void KovetkezoButton_Click(object sender, EventArgs e)
        {
            // Stops on the last page, so the modulo never wraps. With no pages, `SelectedIndex` is
            // -1 and `TabCount - 1` is -1, so this also returns. Example: with 5 pages, index 3
            // moves to 4, and index 4 stays.
            if (tabControl.SelectedIndex == tabControl.TabCount - 1) //Az utolsó lapról nem lép tovább
            {
                return;
            }
            tabControl.SelectedIndex = (tabControl.SelectedIndex + 1) % tabControl.TabCount;
        }

        private void ElozoButton_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedIndex == 0) //Az első lapról nem lép vissza
            {
                return;
            }
            // Index 0 has already returned, so the modulo leaves any index from 1 to `TabCount -
            // 1` unchanged. Example: index 2 moves to 1.
            tabControl.SelectedIndex = (tabControl.SelectedIndex - 1) % tabControl.TabCount;
        }

        private void CsatoltAdatosTabPage_Enter(object sender, EventArgs e)
        {

            // Does nothing while `tabControl` is hidden, as it is throughout
            // `KontrollKonfiguracioBeallitasa`.
            if (! tabControl.Visible) return;
            // All groups are enabled first. An already stored record (state other than `Added`)
            // stops here with everything usable.
            EgyebJutGroupBox.Enabled = true;
            BerpotlekGroupBox.Enabled = true;
            LevonasGroupBox.Enabled = true;
            TBEllatasGroupBox.Enabled = true;
            ElozoHaviBerGroupBox.Enabled = true;
            ElozoMunkKorGroupBox.Enabled = true;
            ElozoMunkIdoGroupBox.Enabled = true;
            if (jogviszony.EntityState != EntityState.Added) return;
            // A new record has its attached-data groups disabled until it passes full validation
            // and is saved. If either step fails, the groups stay disabled and no grid is loaded.
            EgyebJutGroupBox.Enabled = false;
            BerpotlekGroupBox.Enabled = false;
            LevonasGroupBox.Enabled = false;
            TBEllatasGroupBox.Enabled = false;
            ElozoHaviBerGroupBox.Enabled = false;
            ElozoMunkKorGroupBox.Enabled = false;
            ElozoMunkIdoGroupBox.Enabled = false;
	        if (!TeljesValidalas(true)) return;
            if (AdatokMentese())
            {
                EgyebJutGroupBox.Enabled = true;
                EgyebJuttatasokGridBetoltese();
                jutPageNextButton.Visible = false;
                BerpotlekGroupBox.Enabled = true;
                BerpotlekGridBetoltese();
                LevonasGroupBox.Enabled = true;
                LevGridBetoltese();
                TBEllatasGroupBox.Enabled = true;
                TBellatasokGridBetoltese();
                ElozoHaviBerGroupBox.Enabled = true;
                ElozoHaviBerDataGridBetoltese();
                ElozoMunkKorGroupBox.Enabled = true;
                ElozoMunkKorDataGridBetoltese();
                ElozoMunkIdoGroupBox.Enabled = true;
                ElozoMunkIdoDataGridBetoltese();
                if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1  
                    ||foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Egyeb5 
                    ||foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 )
                {
                    jutPageNextButton.Visible = true;
                    levPageNextButton.Visible = true;
                }
                else
                {
                    jutPageNextButton.Visible = false;
                    levPageNextButton.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns true only if every cell's formatted value is null or shows as empty; a row with
        /// no cells also returns true. Only then are all cell error texts cleared. A row with any
        /// content returns false and keeps its errors.
        /// </summary>
        private bool TeljesenUresSorTorles(DataGridViewRow sor)
        {
            foreach (DataGridViewCell cell in sor.Cells)
            {
                if (cell.FormattedValue != null && cell.FormattedValue.ToString() != "")
                {
                    return false;
                }
            }
            foreach (DataGridViewCell cell2 in sor.Cells)
            {
                cell2.ErrorText = "";
            }
            return true;
        }

        private void AlapertAlkMinKodokBeallitasa()
        {
	        // An existing `ALKMINAZON` that the extension reports as neither null nor empty is
	        // kept, so only a missing code gets a default.
	        if (jogviszony != null && jogviszony.ALKMINAZON.NotNullOrEmpty())
	        {
		        return;
	        }

	        // The default code depends on the employment character, then on
	        // `Adatbazis.DB.vallalat.VTIPUS`, then on the employment mode. A mode not listed in a
	        // branch, such as `KulfoldiSZMentes4` here, leaves the list unchanged.
	        if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
	        {
		        if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.FoFoglalkozas1)
		        {
			        nyenyiListaControl.KivalasztottAzon = "30";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
		        {
			        // For secondary employment in this company type, the code also depends on
			        // whether `masholTagTextBox` holds "I".
			        if (masholTagTextBox.Text == "I")
			        {
				        nyenyiListaControl.KivalasztottAzon = "34";
			        }
			        else
			        {
				        nyenyiListaControl.KivalasztottAzon = "35";
			        }
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.Nyugdijas3)
		        {
			        nyenyiListaControl.KivalasztottAzon = "53";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5)
		        {
			        nyenyiListaControl.KivalasztottAzon = "30";
		        }
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2)
	        {
		        if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.FoFoglalkozas1)
		        {
			        nyenyiListaControl.KivalasztottAzon = "21";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
		        {
			        nyenyiListaControl.KivalasztottAzon = "26";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.Nyugdijas3)
		        {
			        nyenyiListaControl.KivalasztottAzon = "43";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5)
		        {
			        nyenyiListaControl.KivalasztottAzon = "21";
		        }
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
	        {
		        if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.FoFoglalkozas1)
		        {
			        nyenyiListaControl.KivalasztottAzon = "78";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
		        {
			        nyenyiListaControl.KivalasztottAzon = "79";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.Nyugdijas3)
		        {
			        nyenyiListaControl.KivalasztottAzon = "79";
		        }
		        else if (foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5)
		        {
			        nyenyiListaControl.KivalasztottAzon = "78";
		        }
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Alkalmazott2)
	        {
		        // For an employee, the pensioner mode leaves the list unchanged. Every other mode
		        // gets one of two codes, chosen by whether `SzakkepzesiSzerzChBox` holds "I".
		        if (foglModListaControl.KivalasztottAzon != Allando.FoglalkoztatasModja.Nyugdijas3)
		        {
			        nyenyiListaControl.KivalasztottAzon = SzakkepzesiSzerzChBox.Text == "I" ? "120" : "20";
		        }
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
	        {
		        nyenyiListaControl.KivalasztottAzon = "46";
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
	        {
		        nyenyiListaControl.KivalasztottAzon = "23";
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
	        {
		        nyenyiListaControl.KivalasztottAzon = "60";
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Bedolgozo7)
	        {
		        nyenyiListaControl.KivalasztottAzon = "41";
	        }
	        else if (foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Egyeb5)
	        {
		        nyenyiListaControl.KivalasztottAzon = "41";
	        }
        }
    }
}

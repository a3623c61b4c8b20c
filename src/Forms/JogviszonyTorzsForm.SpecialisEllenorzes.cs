/*
 * Event handlers for a partial form that show, hide, check and fill dependent input controls as
 * the user leaves or enters fields. A flag box that reads "I" shows and enables its dependent date
 * or value boxes. Any other text hides them, disables the input boxes, empties their text and
 * removes their errorProviderAll icons, and many of these handlers then call
 * SzocHoKedvezmenyekValidalasa. Date boxes come in start/end pairs checked with DatumValidalas and
 * TolIgDatumEllenorzes, and most handlers return at once when KellEMutatni returns false for their
 * control. Some handlers write computed values: a request date, a value from
 * Segedeszkoz.SzabadsagSzamitas, and a figure from Segedeszkoz.IdoaranyosSzabadsag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ber.CustomControls;
using ClassExtensions;

namespace Ber
{
    public partial class JogviszonyTorzsForm : OsForm
    {
        /// <summary>
        /// Handler type that takes no arguments and returns nothing, so subscribers get no sender
        /// or event data.
        /// </summary>
        public delegate void JogviszonyTorzsBezarSzamfejtFelvitelEventHandler();

        /// <summary>
        /// Same parameterless, void signature as the delegate above, declared as a separate type.
        /// </summary>
        public delegate void JogviszonyTorzsBezarEventHandler();

        /// <summary>
        /// A single static logger shared by every instance of the form. GetCurrentMethod() runs
        /// inside the static initializer, so DeclaringType resolves to this form class and the
        /// logger is named after it.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shows a fixed hint when the box gains focus, anchored at the box's left edge (x 0) and
        /// one box-height down, so it appears just below the field.
        /// </summary>
        private void SzakkepzesiSzerzMtBereCalcBox_Enter(object sender, EventArgs e)
        {
            toolTip.Show("Szakképzési munkaszerződés alapbére, amely speciális szabályok szerint adózik.",
                SzakkepzesiSzerzMtBereCalcBox, 0, SzakkepzesiSzerzMtBereCalcBox.Height);
        }
        

        /// <summary>
        /// Checks the start date of a start/end pair when focus leaves it; true tells
        /// TolIgDatumEllenorzes that the start side is being edited.
        /// </summary>
        private void GyedetKovetoen3GYTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GyedetKovetoen3GYTolTextBox)) return;

            // Validates the start box's own format first, so the pair comparison below runs on a
            // date already checked.
            DatumValidalas(GyedetKovetoen3GYTolTextBox, errorProviderAll, false, false);
            TolIgDatumEllenorzes(GyedetKovetoen3GYTolTextBox, GyedetKovetoen3GYIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// End-side handler of the same pair: it re-validates the start box and then compares the
        /// pair with false, marking the end side as the edited one.
        /// </summary>
        private void GyedetKovetoen3GYIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GyedetKovetoen3GYIgTextBox)) return;

            DatumValidalas(GyedetKovetoen3GYTolTextBox, errorProviderAll, true, false);
            TolIgDatumEllenorzes(GyedetKovetoen3GYTolTextBox, GyedetKovetoen3GYIgTextBox, false, errorProviderAll);
        }
        

        /// <summary>
        /// Flag handler: "I" shows and enables both date boxes and their labels; any other value,
        /// including empty, hides and disables them all.
        /// </summary>
        private void MegvaltozottMunkakepessegChBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MegvaltozottMunkakepessegChBox)) return;

            if (MegvaltozottMunkakepessegChBox.Text == "I")
            {
                MegvaltozottMunkakepessegIGLabel.Enabled = true;
                MegvaltozottMunkakepessegIGLabel.Visible = true;
                MegvaltozottMunkakepessegIGTextBox.Enabled = true;
                MegvaltozottMunkakepessegIGTextBox.Visible = true;
                MegvaltozottMunkakepessegTOLLabel.Enabled = true;
                MegvaltozottMunkakepessegTOLLabel.Visible = true;
                MegvaltozottMunkakepessegTolTextBox.Enabled = true;
                MegvaltozottMunkakepessegTolTextBox.Visible = true;
            }
            else
            {
                MegvaltozottMunkakepessegIGLabel.Enabled = false;
                MegvaltozottMunkakepessegIGLabel.Visible = false;
                MegvaltozottMunkakepessegIGTextBox.Enabled = false;
                MegvaltozottMunkakepessegIGTextBox.Visible = false;
                MegvaltozottMunkakepessegTOLLabel.Enabled = false;
                MegvaltozottMunkakepessegTOLLabel.Visible = false;
                MegvaltozottMunkakepessegTolTextBox.Enabled = false;
                MegvaltozottMunkakepessegTolTextBox.Visible = false;

                // Emptying the hidden boxes and setting an empty error string removes both the
                // stale value and any error icon, so nothing invisible keeps a value or an error.
                MegvaltozottMunkakepessegTolTextBox.Text = "";
                errorProviderAll.SetError(MegvaltozottMunkakepessegTolTextBox, "");
                MegvaltozottMunkakepessegIGTextBox.Text = "";
                errorProviderAll.SetError(MegvaltozottMunkakepessegIGTextBox, "");
            }


            // Runs after the visibility and text changes above, so whatever it reads from these
            // controls already reflects the new state.
            SzocHoKedvezmenyekValidalasa();
        }

        /// <summary>
        /// Start-date side of this pair: format check first, then the pair comparison with true for
        /// the start side.
        /// </summary>
        private void MegvaltozottMunkakepessegTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MegvaltozottMunkakepessegTolTextBox)) return;

            DatumValidalas(MegvaltozottMunkakepessegTolTextBox, errorProviderAll, false, false);
            TolIgDatumEllenorzes(MegvaltozottMunkakepessegTolTextBox, MegvaltozottMunkakepessegIGTextBox, true,
                errorProviderAll);
        }

        /// <summary>
        /// End-side handler; like the other end handlers here, it passes the start box to
        /// DatumValidalas and false to the pair comparison.
        /// </summary>
        private void MegvaltozottMunkakepessegIGTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MegvaltozottMunkakepessegIGTextBox)) return;

            DatumValidalas(MegvaltozottMunkakepessegTolTextBox, errorProviderAll, false, false);
            TolIgDatumEllenorzes(MegvaltozottMunkakepessegTolTextBox, MegvaltozottMunkakepessegIGTextBox, false,
                errorProviderAll);
        }
        

        /// <summary>
        /// Same show/hide pattern as the other flag boxes, but it does not call
        /// SzocHoKedvezmenyekValidalasa afterwards.
        /// </summary>
        private void egyebKulfTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(egyebKulfTextBox)) return;

            if (egyebKulfTextBox.Text == "I")
            {
                egyebKulfTolTextBox.Enabled = true;
                egyebKulfTolTextBox.Visible = true;
                egyebKulfTolLabel.Enabled = true;
                egyebKulfTolLabel.Visible = true;
                egyebKulfIgTextBox.Enabled = true;
                egyebKulfIgTextBox.Visible = true;
                egyebKulfigLabel.Enabled = true;
                egyebKulfigLabel.Visible = true;
            }
            else
            {
                egyebKulfTolTextBox.Enabled = false;
                egyebKulfTolTextBox.Visible = false;
                egyebKulfTolLabel.Enabled = false;
                egyebKulfTolLabel.Visible = false;
                egyebKulfIgTextBox.Enabled = false;
                egyebKulfIgTextBox.Visible = false;
                egyebKulfigLabel.Enabled = false;
                egyebKulfigLabel.Visible = false;

                egyebKulfTolTextBox.Text = "";
                errorProviderAll.SetError(egyebKulfTolTextBox, "");
                egyebKulfIgTextBox.Text = "";
                errorProviderAll.SetError(egyebKulfIgTextBox, "");
            }
        }

        /// <summary>
        /// Unlike the other start-date handlers, this pair passes true as the third DatumValidalas
        /// argument on both sides.
        /// </summary>
        private void egyebKulfTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(egyebKulfTolTextBox)) return;

            DatumValidalas(egyebKulfTolTextBox, errorProviderAll, true, false);
            TolIgDatumEllenorzes(egyebKulfTolTextBox, egyebKulfIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// End-side handler that validates its own box, not the start box, before comparing the
        /// pair.
        /// </summary>
        private void egyebKulfIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(egyebKulfIgTextBox)) return;

            DatumValidalas(egyebKulfIgTextBox, errorProviderAll, true, false);
            TolIgDatumEllenorzes(egyebKulfTolTextBox, egyebKulfIgTextBox, false, errorProviderAll);
        }

        /// <summary>
        /// Single-date variant of the flag pattern: "I" shows one masked date box and its label,
        /// anything else hides them and empties the box.
        /// </summary>
        private void doktorjeloltekUtaniKedvTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(doktorjeloltekUtaniKedvTextBox)) return;

            if (doktorjeloltekUtaniKedvTextBox.Text == "I")
            {
                doktorjeloltekUtaniKedvMDateTextBox.Enabled = true;
                doktorjeloltekUtaniKedvMDateTextBox.Visible = true;
                doktorjeloltekUtaniKedvMDateLabel.Enabled = true;
                doktorjeloltekUtaniKedvMDateLabel.Visible = true;
            }
            else
            {
                doktorjeloltekUtaniKedvMDateTextBox.Enabled = false;
                doktorjeloltekUtaniKedvMDateTextBox.Visible = false;
                doktorjeloltekUtaniKedvMDateLabel.Enabled = false;
                doktorjeloltekUtaniKedvMDateLabel.Visible = false;
                doktorjeloltekUtaniKedvMDateTextBox.Text = "";
                errorProviderAll.SetError(doktorjeloltekUtaniKedvMDateTextBox, "");
            }

            SzocHoKedvezmenyekValidalasa();
        }

        /// <summary>
        /// In the non-"I" branch the label is only hidden, not disabled, while the masked box is
        /// both disabled and hidden and then emptied.
        /// </summary>
        private void KutatoKedvChBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(KutatoKedvChBox)) return;

            if (KutatoKedvChBox.Text == "I")
            {
                KutatoKedvLabel.Visible = true;
                KutatoKedvLabel.Enabled = true;
                KutatoKedvMTextBox.Enabled = true;
                KutatoKedvMTextBox.Visible = true;
            }
            else
            {
                KutatoKedvLabel.Visible = false;
                KutatoKedvMTextBox.Enabled = false;
                KutatoKedvMTextBox.Visible = false;
                KutatoKedvMTextBox.Text = "";
                errorProviderAll.SetError(KutatoKedvMTextBox, "");
            }

            SzocHoKedvezmenyekValidalasa();
        }
        
        /// <summary>
        /// Shared handler for masked boxes. The type test keeps it from throwing on other senders,
        /// and the Enabled test skips boxes that were switched off by a flag handler.
        /// </summary>
        private void MTextBoxKotelezo_Validating(object sender, CancelEventArgs e)
        {
            if (sender is MaskedTextBox && ((MaskedTextBox) sender).Enabled)
            {
                DatumValidalas(sender as MaskedTextBox, errorProviderAll, false, false);
            }
        }

        /// <summary>
        /// Has no KellEMutatni check; any change here just re-runs the combined check.
        /// </summary>
        private void egyebKozcFoglTextBox_Validating(object sender, CancelEventArgs e)
        {
            SzocHoKedvezmenyekValidalasa();
        }

        private void SzakkepzattsegetNemIgenyloChBox_Validating(object sender, CancelEventArgs e)
        {
            SzocHoKedvezmenyekValidalasa();
        }


        /// <summary>
        /// The third DatumValidalas argument is true whenever the parent flag box is not "I", and
        /// false when it is.
        /// </summary>
        private void szocSzovTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(szocSzovTolTextBox)) return;

            DatumValidalas(szocSzovTolTextBox, errorProviderAll, szocSzovTextBox.Text != "I", false);
        }

        /// <summary>
        /// Flag handler that toggles the start-date box, then may preselect list entries and always
        /// refreshes eltarottPanel.
        /// </summary>
        private void szocSzovTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(szocSzovTextBox)) return;

            if (szocSzovTextBox.Text == "I")
            {
                szocSzovTolTextBox.Enabled = true;
                szocSzovTolTextBox.Visible = true;
                szocSzovTolLabel.Enabled = true;
                szocSzovTolLabel.Visible = true;
                
            }
            else
            {
                szocSzovTolTextBox.Enabled = false;
                szocSzovTolTextBox.Visible = false;
                szocSzovTolLabel.Enabled = false;
                szocSzovTolLabel.Visible = false;
                
                szocSzovTolTextBox.Text = "";
                errorProviderAll.SetError(szocSzovTolTextBox, "");
            }

            // When the flag is "I" but jogviszony.SzocSzovetkezetTagja is not true, the two list
            // controls are set to fixed ids. A stored member value of true leaves the user's
            // current choices untouched.
            if (szocSzovTextBox.Text == "I")
            {
                if (jogviszony.SzocSzovetkezetTagja != true)
                {
                    nyenyiListaControl.KivalasztottAzon = "17";
                    jogcimListaControl.KivalasztottAzon = "1110";
                }
            }
            // Runs for both values of the flag, passing the current selections of the two list
            // controls and whether the flag reads "I".
            eltarottPanel.Frissit(jogviszony, foglJellListaControl.KivalasztottAzon, foglModListaControl.KivalasztottAzon, szocSzovTextBox.Text == "I");
        }

        /// <summary>
        /// Acts only when jogviszony.FoglalkozasJellege equals Egyeb5; for every other value this
        /// handler changes nothing. It has no KellEMutatni check of its own.
        /// </summary>
        private void FejlesztoFoglChBox_Validating(object sender, CancelEventArgs e)
        {
            if (jogviszony.FoglalkozasJellege == (string)Allando.FoglalkoztatasJellege.Egyeb5)
            {
                if (FejlesztoFoglChBox.Text == "I")
                {
                    // Chained assignment sets the label and the box together; the work-time list
                    // is then forced to ReszR.
                    hetiMunkaidoLabel.Visible = hetiMunkaidoTextBox.Visible = true;
                    hetiMunkaidoLabel.Enabled = hetiMunkaidoTextBox.Enabled = true;
                    munkaidoListaControl.KivalasztottAzon = (string)Allando.MunkaidoTipus.ReszR;
                }
                else
                {
                    // On any other value the weekly-hours controls are hidden only when
                    // KellEMutatni returns false for the box; otherwise they stay as they are.
                    if (!KellEMutatni(hetiMunkaidoTextBox))
                    {
                        hetiMunkaidoLabel.Visible = hetiMunkaidoTextBox.Visible = false;
                        hetiMunkaidoLabel.Enabled = hetiMunkaidoTextBox.Enabled = false;
                    }
                }
            }
        }
        

        /// <summary>
        /// Flag handler whose "I" branch also shows the three AdokedvKerelem controls, which this
        /// flag shares with MunkaeroPiacra3GyerChBox.
        /// </summary>
        private void MunkaeroPiacraChBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MunkaeroPiacraChBox)) return;

            if (MunkaeroPiacraChBox.Text == "I")
            {
                MunkaeroPiacraTolLabel.Enabled = true;
                MunkaeroPiacraTolLabel.Visible = true;
                MunkaeroPiacraTolTextBox.Enabled = true;
                MunkaeroPiacraTolTextBox.Visible = true;
                MunkaeroPiacraIgLabel.Enabled = true;
                MunkaeroPiacraIgLabel.Visible = true;
                MunkaeroPiacraIgTextBox.Enabled = true;
                MunkaeroPiacraIgTextBox.Visible = true;

                AdokedvKerelemLabel.Enabled = AdokedvKerelemChBox.Enabled = AdokedvKerelemDatumTextBox.Enabled = true;
                AdokedvKerelemLabel.Visible = AdokedvKerelemChBox.Visible = AdokedvKerelemDatumTextBox.Visible = true;
            }
            else
            {
                MunkaeroPiacraTolLabel.Enabled = false;
                MunkaeroPiacraTolLabel.Visible = false;
                MunkaeroPiacraTolTextBox.Enabled = false;
                MunkaeroPiacraTolTextBox.Visible = false;
                MunkaeroPiacraIgLabel.Enabled = false;
                MunkaeroPiacraIgLabel.Visible = false;
                MunkaeroPiacraIgTextBox.Enabled = false;
                MunkaeroPiacraIgTextBox.Visible = false;

                MunkaeroPiacraTolTextBox.Text = "";
                MunkaeroPiacraIgTextBox.Text = "";
                errorProviderAll.SetError(MunkaeroPiacraTolTextBox, "");
                errorProviderAll.SetError(MunkaeroPiacraIgTextBox, "");

                // The shared request controls are hidden and cleared only when the other flag box
                // reads exactly "N". If the other box is "I" or empty, they stay shown; for
                // example, turning this flag off while the other is still empty leaves them
                // visible.
                if (MunkaeroPiacra3GyerChBox.Text == "N")
                {
                    AdokedvKerelemLabel.Enabled = AdokedvKerelemChBox.Enabled = AdokedvKerelemDatumTextBox.Enabled = false;
                    AdokedvKerelemLabel.Visible = AdokedvKerelemChBox.Visible = AdokedvKerelemDatumTextBox.Visible = false;

                    AdokedvKerelemChBox.Text = "";
                    AdokedvKerelemDatumTextBox.Text = "";
                    errorProviderAll.SetError(AdokedvKerelemDatumTextBox, "");
                }
            }

            // Re-run after both the own and the shared controls have been updated.
            SzocHoKedvezmenyekValidalasa();
        }

        /// <summary>
        /// Start-date side of the MunkaeroPiacra pair.
        /// </summary>
        private void MunkaeroPiacraTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MunkaeroPiacraTolTextBox)) return;

            DatumValidalas(MunkaeroPiacraTolTextBox, errorProviderAll, false, false);
            TolIgDatumEllenorzes(MunkaeroPiacraTolTextBox, MunkaeroPiacraIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// End-side handler: re-validates the start box, then compares the pair with false.
        /// </summary>
        private void MunkaeroPiacraIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MunkaeroPiacraIgTextBox)) return;

            DatumValidalas(MunkaeroPiacraTolTextBox, errorProviderAll, false, false);
            TolIgDatumEllenorzes(MunkaeroPiacraTolTextBox, MunkaeroPiacraIgTextBox, false, errorProviderAll);
        }


        /// <summary>
        /// Mirror of MunkaeroPiacraChBox_Validating: it shows its own pair and the shared request
        /// controls on "I".
        /// </summary>
        private void MunkaeroPiacra3GyerChBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MunkaeroPiacra3GyerChBox)) return;

            if (MunkaeroPiacra3GyerChBox.Text == "I")
            {
                MunkaeroPiacra3GyerTolLabel.Enabled = true;
                MunkaeroPiacra3GyerTolLabel.Visible = true;
                MunkaeroPiacra3GyerTolTextBox.Enabled = true;
                MunkaeroPiacra3GyerTolTextBox.Visible = true;
                MunkaeroPiacra3GyerIgLabel.Enabled = true;
                MunkaeroPiacra3GyerIgLabel.Visible = true;
                MunkaeroPiacra3GyerIgTextBox.Enabled = true;
                MunkaeroPiacra3GyerIgTextBox.Visible = true;

                AdokedvKerelemLabel.Enabled = AdokedvKerelemChBox.Enabled = AdokedvKerelemDatumTextBox.Enabled = true;
                AdokedvKerelemLabel.Visible = AdokedvKerelemChBox.Visible = AdokedvKerelemDatumTextBox.Visible = true;
            }
            else
            {
                MunkaeroPiacra3GyerTolLabel.Enabled = false;
                MunkaeroPiacra3GyerTolLabel.Visible = false;
                MunkaeroPiacra3GyerTolTextBox.Enabled = false;
                MunkaeroPiacra3GyerTolTextBox.Visible = false;
                MunkaeroPiacra3GyerIgLabel.Enabled = false;
                MunkaeroPiacra3GyerIgLabel.Visible = false;
                MunkaeroPiacra3GyerIgTextBox.Enabled = false;
                MunkaeroPiacra3GyerIgTextBox.Visible = false;

                MunkaeroPiacra3GyerTolTextBox.Text = "";
                MunkaeroPiacra3GyerIgTextBox.Text = "";
                errorProviderAll.SetError(MunkaeroPiacra3GyerTolTextBox, "");
                errorProviderAll.SetError(MunkaeroPiacra3GyerIgTextBox, "");

                // Hides the shared request controls only when the other flag box reads "N", with
                // the same rule for an empty box as the mirror handler.
                if (MunkaeroPiacraChBox.Text == "N")
                {
                    AdokedvKerelemLabel.Enabled = AdokedvKerelemChBox.Enabled = AdokedvKerelemDatumTextBox.Enabled = false;
                    AdokedvKerelemLabel.Visible = AdokedvKerelemChBox.Visible = AdokedvKerelemDatumTextBox.Visible = false;

                    AdokedvKerelemChBox.Text = "";
                    AdokedvKerelemDatumTextBox.Text = "";
                    errorProviderAll.SetError(AdokedvKerelemDatumTextBox, "");
                }
            }

            SzocHoKedvezmenyekValidalasa();
        }

        /// <summary>
        /// Start-date side of the MunkaeroPiacra3Gyer pair.
        /// </summary>
        private void MunkaeroPiacra3GyerTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MunkaeroPiacra3GyerTolTextBox)) return;

            DatumValidalas(MunkaeroPiacra3GyerTolTextBox, errorProviderAll, false, false);
            TolIgDatumEllenorzes(MunkaeroPiacra3GyerTolTextBox, MunkaeroPiacra3GyerIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// End-side handler for the same pair, with the same start-box validation as the other end
        /// handlers.
        /// </summary>
        private void MunkaeroPiacra3GyerIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MunkaeroPiacra3GyerIgTextBox)) return;

            DatumValidalas(MunkaeroPiacra3GyerTolTextBox, errorProviderAll, false, false);
            TolIgDatumEllenorzes(MunkaeroPiacra3GyerTolTextBox, MunkaeroPiacra3GyerIgTextBox, false, errorProviderAll);
        }
        
        /// <summary>
        /// The third DatumValidalas argument is true unless the request box reads "X".
        /// </summary>
        private void AdokedvKerelemDatumTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(AdokedvKerelemDatumTextBox)) return;

            DatumValidalas(AdokedvKerelemDatumTextBox, errorProviderAll, AdokedvKerelemChBox.Text != "X", false);
        }


        /// <summary>
        /// Same pattern as KutatoKedvChBox_Validating, including leaving the label enabled when it
        /// is hidden.
        /// </summary>
        private void VedettKoruChBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(VedettKoruChBox)) return;

            if (VedettKoruChBox.Text == "I")
            {
                VedettKoruLabel.Visible = true;
                VedettKoruLabel.Enabled = true;
                VedettKoruMTextBox.Enabled = true;
                VedettKoruMTextBox.Visible = true;
            }
            else
            {
                VedettKoruLabel.Visible = false;
                VedettKoruMTextBox.Enabled = false;
                VedettKoruMTextBox.Visible = false;
                VedettKoruMTextBox.Text = "";
                errorProviderAll.SetError(VedettKoruMTextBox, "");
            }

            SzocHoKedvezmenyekValidalasa();
        }
        

        /// <summary>
        /// Entering this control at once asks the form to select the next tab-stop control going
        /// forward, searching nested containers and not wrapping past the last one.
        /// </summary>
        private void tabForwardTextBoxSpecial_Enter(object sender, EventArgs e)
        {
            SelectNextControl(this, true, true, true, false);
        }
        

        /// <summary>
        /// If the mask has no typed characters (AssignedEditPositionCount is 0), the box is
        /// prefilled with the entry date text; a partly typed value is left alone.
        /// </summary>
        private void szocSzovTolTextBox_Enter(object sender, EventArgs e)
        {
            if (szocSzovTolTextBox.MaskedTextProvider.AssignedEditPositionCount == 0)
            {
                szocSzovTolTextBox.Text = belepDatumTextBox.Text;
            }

            // The hint sits 50 pixels left of the box and one box-height down; the shared
            // TextBoxs_Enter handler then runs for this box.
            toolTip.Show("Tagi jogviszony kezdete", szocSzovTolTextBox, -50, szocSzovTolTextBox.Height);
            TextBoxs_Enter(sender, e);
        }

        /// <summary>
        /// Fills the request date only when the box reads "X", Segedeszkoz.DatumEllenorzes returns
        /// false for the current date text, and the date box shows no error. A date the user
        /// already entered or flagged is never overwritten.
        /// </summary>
        private void AdokedvKerelemChBox_Validating(object sender, CancelEventArgs e)
        {
            if (AdokedvKerelemChBox.Text == "X" && !Segedeszkoz.DatumEllenorzes(AdokedvKerelemDatumTextBox.Text, false)
            && errorProviderAll.GetError(AdokedvKerelemDatumTextBox) == "")
            {
                // Defaults to the current payroll date; an earlier start date from one of the two
                // flag pairs can replace it below.
                DateTime? datum = Globalis.AktualisSzamfejtesiDatum;
                DateTime? datum3 = null;
                // The 3Gyer pair takes precedence: if that flag is "I", only its start date is
                // considered. If that date does not parse or is not earlier, the payroll date
                // stays, and the MunkaeroPiacra start is not checked.
                if (MunkaeroPiacra3GyerChBox.Text == "I")
                {
                    datum3 = Segedeszkoz.DatumStringbol(MunkaeroPiacra3GyerTolTextBox.Text);
                    // A start date one month before the payroll date replaces it; a start date
                    // equal to or after it is ignored, so the result is never later than the
                    // payroll date.
                    if (datum3 != null && datum3 < Globalis.AktualisSzamfejtesiDatum)
                    {
                        datum = datum3;
                    }
                }
                else if (MunkaeroPiacraChBox.Text == "I")
                {
                    DateTime? datum4 = Segedeszkoz.DatumStringbol(MunkaeroPiacraTolTextBox.Text);
                    if (datum4 != null && datum4 < Globalis.AktualisSzamfejtesiDatum)
                    {
                        datum = datum4;
                    }
                }

                // Formats the chosen nullable date with the toStringSpecHu extension from
                // ClassExtensions.
                AdokedvKerelemDatumTextBox.Text = datum.toStringSpecHu();
            }
        }

        /// <summary>
        /// "I" locks szabAlapTextBox and computes its value; any other value unlocks it for manual
        /// entry and keeps its current text.
        /// </summary>
        private void szabAlapaSzerkTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (szabAlapaSzerkTextBox.Text == "I")
            {
                szabAlapTextBox.Enabled = false;
                // With no szemely loaded, the box is still disabled but its text is not changed.
                if (szemely != null)
                {
                    // The third argument is true only when SzakkepzesiSzerzChBox reads "I" and
                    // SzakkepzesiSzerzMtChBox does not. For example, "I" and "I" gives false, and
                    // "I" and "N" gives true.
                    szabAlapTextBox.Text = 
                        Segedeszkoz.SzabadsagSzamitas(szemely.SZULIDO, 
                                            foglJellListaControl.KivalasztottAzon, 
                                            SzakkepzesiSzerzChBox.Text == "I" && SzakkepzesiSzerzMtChBox.Text != "I").ToString();
                }
                
            }
            else
            {
                szabAlapTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Recomputes the pro-rata figure after an edit, from the five component boxes and the
        /// entry and exit dates converted with DatumDBFormara. Each Value passed to short.Parse
        /// must be a whole number within the short range, otherwise short.Parse throws.
        /// </summary>
        private void szabTextBox_Validated(object sender, EventArgs e)
        {
            szabIdoAranyBox.ValueDecimal = Segedeszkoz.IdoaranyosSzabadsag(jogviszony,
                                                                            short.Parse(szabAlapTextBox.Value),
                                                                            short.Parse(szabGyerTextBox.Value),
                                                                            short.Parse(szabTanTextBox.Value),
                                                                            szabElozoTextBox.ValueDecimal,
                                                                            short.Parse(szabEgyebTextBox.Value),
                                                                            OsForm.DatumDBFormara(belepDatumTextBox.Text),
                                                                            OsForm.DatumDBFormara(kilepDatumTextBox.Text));
        }

        /// <summary>
        /// Shows the manual group only when the selected method is AModszerA and the employment
        /// type is not EgyszerusitettFoglalkoztats6; every other combination hides and disables it.
        /// </summary>
        private void tavDijVaneListaUserControl_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(tavDijVaneListaUserControl)) return;

            if (tavDijVaneListaUserControl.KivalasztottAzon == (string)Allando.TavolletiDijSzamMod.AModszerA &&
                foglJellListaControl.KivalasztottAzon !=
                (string)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                TavolletiDijKeziGroupBox.Visible = true;
                TavolletiDijKeziGroupBox.Enabled = true;
            }
            else
            {
                TavolletiDijKeziGroupBox.Visible = false;
                TavolletiDijKeziGroupBox.Enabled = false;
            }
        }
    }
}

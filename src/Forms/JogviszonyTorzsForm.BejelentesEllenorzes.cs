/*
 * Handles the validation, focus and visibility events of the jogviszony editing form's input
 * controls. Most handlers first return unless KellEMutatni agrees for the control. A flag
 * control's value (exactly "X" or "I", or a selected list id) then switches a dependent group of
 * labels and date boxes on or off. Hiding a group usually also blanks its boxes and clears their
 * messages on errorProviderAll, the one error provider every check writes to. Date boxes are
 * checked with OsForm.DatumValidalas, and from/to pairs also with OsForm.TolIgDatumEllenorzes.
 * Because a disabled box cannot take focus, its own Validating handler only runs after the
 * matching toggle handler has enabled it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ber
{
    using ClassExtensions;

    public partial class JogviszonyTorzsForm : OsForm
    {
        /// <summary>
        /// Any selected id other than the empty string shows and enables the date box and its
        /// label. An empty selection hides both, blanks the date and clears its error. Unlike most
        /// handlers here there is no KellEMutatni gate. The test is against "" only, so only the
        /// empty string counts as no selection.
        /// </summary>
        void jogcimListaControl_Validating(object sender, CancelEventArgs e)
        {
            if( jogcimListaControl.KivalasztottAzon != "" )
            {
                this.jogcDatumTextBox.Enabled = true;
                this.jogcDatumTextBox.Visible = true;
                this.jogcDatumLabel.Enabled = true;
                this.jogcDatumLabel.Visible = true;
            }
            else
            {
                this.jogcDatumTextBox.Text = "";
                this.errorProviderAll.SetError(jogcDatumTextBox, "");
                this.jogcDatumTextBox.Enabled = false;
                this.jogcDatumTextBox.Visible = false;
                this.jogcDatumLabel.Enabled = false;
                this.jogcDatumLabel.Visible = false;
            }
        }

        /// <summary>
        /// Only the date format is checked here. The box can receive focus only while
        /// jogcimListaControl has a selection, because the handler above otherwise disables and
        /// hides it.
        /// </summary>
        private void jogcDatumTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(jogcDatumTextBox, false)) return;

            OsForm.DatumValidalas(jogcDatumTextBox, errorProviderAll, true);
        }

        /// <summary>
        /// Only the exact text "X" shows and enables the GYED from/to date pair. Any other text,
        /// including empty or a lowercase "x", hides the pair, blanks both dates and clears both
        /// errors so no message stays attached to an invisible box. The GYES and Orokdij handlers
        /// below follow the same steps, so keep all three in step when changing one.
        /// </summary>
        private void GYEDMelletiMunkavegzesTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GYEDMelletiMunkavegzesTextBox, false)) return;

            if (GYEDMelletiMunkavegzesTextBox.Text == "X")
            {
                GYEDMelletiMunkavegzesDatumIgLabel.Enabled = true;
                GYEDMelletiMunkavegzesDatumIgTextBox.Enabled = true;
                GYEDMelletiMunkavegzesDatumTolLabel.Enabled = true;
                GYEDMelletiMunkavegzesDatumTolTextBox.Enabled = true;
                GYEDMelletiMunkavegzesDatumIgLabel.Visible = true;
                GYEDMelletiMunkavegzesDatumIgTextBox.Visible = true;
                GYEDMelletiMunkavegzesDatumTolLabel.Visible = true;
                GYEDMelletiMunkavegzesDatumTolTextBox.Visible = true;
            }
            else
            {
                GYEDMelletiMunkavegzesDatumIgLabel.Enabled = false;
                GYEDMelletiMunkavegzesDatumIgTextBox.Enabled = false;
                GYEDMelletiMunkavegzesDatumTolLabel.Enabled = false;
                GYEDMelletiMunkavegzesDatumTolTextBox.Enabled = false;
                GYEDMelletiMunkavegzesDatumIgLabel.Visible = false;
                GYEDMelletiMunkavegzesDatumIgTextBox.Visible = false;
                GYEDMelletiMunkavegzesDatumTolLabel.Visible = false;
                GYEDMelletiMunkavegzesDatumTolTextBox.Visible = false;
                GYEDMelletiMunkavegzesDatumIgTextBox.Text = "";
                GYEDMelletiMunkavegzesDatumTolTextBox.Text = "";
                errorProviderAll.SetError(GYEDMelletiMunkavegzesDatumTolTextBox, "");
                errorProviderAll.SetError(GYEDMelletiMunkavegzesDatumIgTextBox, "");
            }
        }

        /// <summary>
        /// Same show/hide-and-clear logic as the GYED handler, applied to the GYES date pair; only
        /// an exact "X" shows the pair.
        /// </summary>
        private void GYESMelletiMunkavegzesTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GYESMelletiMunkavegzesTextBox, false)) return;

            if (GYESMelletiMunkavegzesTextBox.Text == "X")
            {
                GYESMelletiMunkavegzesDatumIgLabel.Enabled = true;
                GYESMelletiMunkavegzesDatumIgTextBox.Enabled = true;
                GYESMelletiMunkavegzesDatumTolLabel.Enabled = true;
                GYESMelletiMunkavegzesDatumTolTextBox.Enabled = true;
                GYESMelletiMunkavegzesDatumIgLabel.Visible = true;
                GYESMelletiMunkavegzesDatumIgTextBox.Visible = true;
                GYESMelletiMunkavegzesDatumTolLabel.Visible = true;
                GYESMelletiMunkavegzesDatumTolTextBox.Visible = true;
            }
            else
            {
                GYESMelletiMunkavegzesDatumIgLabel.Enabled = false;
                GYESMelletiMunkavegzesDatumIgTextBox.Enabled = false;
                GYESMelletiMunkavegzesDatumTolLabel.Enabled = false;
                GYESMelletiMunkavegzesDatumTolTextBox.Enabled = false;
                GYESMelletiMunkavegzesDatumIgLabel.Visible = false;
                GYESMelletiMunkavegzesDatumIgTextBox.Visible = false;
                GYESMelletiMunkavegzesDatumTolLabel.Visible = false;
                GYESMelletiMunkavegzesDatumTolTextBox.Visible = false;
                GYESMelletiMunkavegzesDatumIgTextBox.Text = "";
                GYESMelletiMunkavegzesDatumTolTextBox.Text = "";
                errorProviderAll.SetError(GYESMelletiMunkavegzesDatumTolTextBox, "");
                errorProviderAll.SetError(GYESMelletiMunkavegzesDatumIgTextBox, "");
            }
        }

        /// <summary>
        /// Same show/hide-and-clear logic, applied to the Orokdij date pair.
        /// </summary>
        private void OrokdijMelletiMunkavegzesTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(OrokdijMelletiMunkavegzesTextBox, false)) return;

            if (OrokdijMelletiMunkavegzesTextBox.Text == "X")
            {
                OrokdijMelletiMunkavegzesDatumIgLabel.Enabled = true;
                OrokdijMelletiMunkavegzesDatumIgTextBox.Enabled = true;
                OrokdijMelletiMunkavegzesDatumTolLabel.Enabled = true;
                OrokdijMelletiMunkavegzesDatumTolTextBox.Enabled = true;
                OrokdijMelletiMunkavegzesDatumIgLabel.Visible = true;
                OrokdijMelletiMunkavegzesDatumIgTextBox.Visible = true;
                OrokdijMelletiMunkavegzesDatumTolLabel.Visible = true;
                OrokdijMelletiMunkavegzesDatumTolTextBox.Visible = true;
            }
            else
            {
                OrokdijMelletiMunkavegzesDatumIgLabel.Enabled = false;
                OrokdijMelletiMunkavegzesDatumIgTextBox.Enabled = false;
                OrokdijMelletiMunkavegzesDatumTolLabel.Enabled = false;
                OrokdijMelletiMunkavegzesDatumTolTextBox.Enabled = false;
                OrokdijMelletiMunkavegzesDatumIgLabel.Visible = false;
                OrokdijMelletiMunkavegzesDatumIgTextBox.Visible = false;
                OrokdijMelletiMunkavegzesDatumTolLabel.Visible = false;
                OrokdijMelletiMunkavegzesDatumTolTextBox.Visible = false;
                OrokdijMelletiMunkavegzesDatumIgTextBox.Text = "";
                OrokdijMelletiMunkavegzesDatumTolTextBox.Text = "";
                errorProviderAll.SetError(OrokdijMelletiMunkavegzesDatumTolTextBox, "");
                errorProviderAll.SetError(OrokdijMelletiMunkavegzesDatumIgTextBox, "");
            }
        }

        /// <summary>
        /// Here the trigger is a list selection rather than "X". Any non-null, non-empty id shows
        /// the date pair, and an empty or null selection hides and clears it.
        /// </summary>
        private void JarFizAlsoHatarNemAlkOkLista_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(JarFizAlsoHatarNemAlkOkLista, false)) return;

            if (JarFizAlsoHatarNemAlkOkLista.KivalasztottAzon.NotNullOrEmpty())
            {
                JarFizAlsoHatarNemDatumIgLabel.Enabled = true;
                JarFizAlsoHatarNemDatumIgTextBox.Enabled = true;
                JarFizAlsoHatarNemDatumTolLabel.Enabled = true;
                JarFizAlsoHatarNemDatumTolTextBox.Enabled = true;
                JarFizAlsoHatarNemDatumIgLabel.Visible = true;
                JarFizAlsoHatarNemDatumIgTextBox.Visible = true;
                JarFizAlsoHatarNemDatumTolLabel.Visible = true;
                JarFizAlsoHatarNemDatumTolTextBox.Visible = true;
            }
            else
            {
                JarFizAlsoHatarNemDatumIgLabel.Enabled = false;
                JarFizAlsoHatarNemDatumIgTextBox.Enabled = false;
                JarFizAlsoHatarNemDatumTolLabel.Enabled = false;
                JarFizAlsoHatarNemDatumTolTextBox.Enabled = false;
                JarFizAlsoHatarNemDatumIgLabel.Visible = false;
                JarFizAlsoHatarNemDatumIgTextBox.Visible = false;
                JarFizAlsoHatarNemDatumTolLabel.Visible = false;
                JarFizAlsoHatarNemDatumTolTextBox.Visible = false;
                JarFizAlsoHatarNemDatumIgTextBox.Text = "";
                JarFizAlsoHatarNemDatumTolTextBox.Text = "";
                errorProviderAll.SetError(JarFizAlsoHatarNemDatumTolTextBox, "");
                errorProviderAll.SetError(JarFizAlsoHatarNemDatumIgTextBox, "");
            }
        }

        /// <summary>
        /// The condition is inverted compared with the other toggles: the pair is hidden only when
        /// the selected id equals Allando.MegvaltozottMunkakepessegTipus.Nem0. With no selection,
        /// NullOrEmpty is true and the pair is shown. With Nem0 both parts are false, so the pair
        /// is hidden and cleared. Any other id shows the pair.
        /// </summary>
        private void MegvaltozottMunkakepessegTipusLista_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MegvaltozottMunkakepessegTipusLista, false)) return;

            if (MegvaltozottMunkakepessegTipusLista.KivalasztottAzon.NullOrEmpty() || MegvaltozottMunkakepessegTipusLista.KivalasztottAzon != Allando.MegvaltozottMunkakepessegTipus.Nem0)
            {

                MegvaltozottMunkakepessegTipusDatumIgLabel.Enabled = true;
                MegvaltozottMunkakepessegTipusDatumIgTextBox.Enabled = true;
                MegvaltozottMunkakepessegTipusDatumTolLabel.Enabled = true;
                MegvaltozottMunkakepessegTipusDatumTolTextBox.Enabled = true;
                MegvaltozottMunkakepessegTipusDatumIgLabel.Visible = true;
                MegvaltozottMunkakepessegTipusDatumIgTextBox.Visible = true;
                MegvaltozottMunkakepessegTipusDatumTolLabel.Visible = true;
                MegvaltozottMunkakepessegTipusDatumTolTextBox.Visible = true;
            }
            else
            {
                MegvaltozottMunkakepessegTipusDatumIgLabel.Enabled = false;
                MegvaltozottMunkakepessegTipusDatumIgTextBox.Enabled = false;
                MegvaltozottMunkakepessegTipusDatumTolLabel.Enabled = false;
                MegvaltozottMunkakepessegTipusDatumTolTextBox.Enabled = false;
                MegvaltozottMunkakepessegTipusDatumIgLabel.Visible = false;
                MegvaltozottMunkakepessegTipusDatumIgTextBox.Visible = false;
                MegvaltozottMunkakepessegTipusDatumTolLabel.Visible = false;
                MegvaltozottMunkakepessegTipusDatumTolTextBox.Visible = false;
                MegvaltozottMunkakepessegTipusDatumIgTextBox.Text = "";
                MegvaltozottMunkakepessegTipusDatumTolTextBox.Text = "";
                errorProviderAll.SetError(MegvaltozottMunkakepessegTipusDatumTolTextBox, "");
                errorProviderAll.SetError(MegvaltozottMunkakepessegTipusDatumIgTextBox, "");
            }
        }

        /// <summary>
        /// First the format of this box is checked, then the pair is checked together. The pair is
        /// always passed as (Tol, Ig), and the bool is true when the from box raised the event. The
        /// matching Ig handler passes false. Every from/to handler below repeats this two-call
        /// order.
        /// </summary>
        private void GYEDMelletiMunkavegzesDatumTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GYEDMelletiMunkavegzesDatumTolTextBox, false)) return;

            OsForm.DatumValidalas(GYEDMelletiMunkavegzesDatumTolTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(GYEDMelletiMunkavegzesDatumTolTextBox, GYEDMelletiMunkavegzesDatumIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// Same checks started from the to box, with the flag false, so the pair is re-checked
        /// whichever side the user edits last.
        /// </summary>
        private void GYEDMelletiMunkavegzesDatumIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GYEDMelletiMunkavegzesDatumIgTextBox, false)) return;

            OsForm.DatumValidalas(GYEDMelletiMunkavegzesDatumIgTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(GYEDMelletiMunkavegzesDatumTolTextBox, GYEDMelletiMunkavegzesDatumIgTextBox, false, errorProviderAll);
        }

        /// <summary>
        /// GYES from box: format check, then the pair check with the flag true.
        /// </summary>
        private void GYESMelletiMunkavegzesDatumTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GYESMelletiMunkavegzesDatumTolTextBox, false)) return;

            OsForm.DatumValidalas(GYESMelletiMunkavegzesDatumTolTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(GYESMelletiMunkavegzesDatumTolTextBox, GYESMelletiMunkavegzesDatumIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// GYES to box: format check, then the pair check with the flag false.
        /// </summary>
        private void GYESMelletiMunkavegzesDatumIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(GYESMelletiMunkavegzesDatumIgTextBox, false)) return;

            OsForm.DatumValidalas(GYESMelletiMunkavegzesDatumIgTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(GYESMelletiMunkavegzesDatumTolTextBox, GYESMelletiMunkavegzesDatumIgTextBox, false, errorProviderAll);
        }

        /// <summary>
        /// Orokdij from box; the same two calls with the flag true.
        /// </summary>
        private void OrokdijMelletiMunkavegzesDatumTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(OrokdijMelletiMunkavegzesDatumTolTextBox, false)) return;

            OsForm.DatumValidalas(OrokdijMelletiMunkavegzesDatumTolTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(OrokdijMelletiMunkavegzesDatumTolTextBox, OrokdijMelletiMunkavegzesDatumIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// Orokdij to box; the same two calls with the flag false.
        /// </summary>
        private void OrokdijMelletiMunkavegzesDatumIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(OrokdijMelletiMunkavegzesDatumIgTextBox, false)) return;

            OsForm.DatumValidalas(OrokdijMelletiMunkavegzesDatumIgTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(OrokdijMelletiMunkavegzesDatumTolTextBox, OrokdijMelletiMunkavegzesDatumIgTextBox, false, errorProviderAll);
        }

        /// <summary>
        /// Although named differently from the other handlers, this one gates and checks
        /// JarFizAlsoHatarNemDatumTolTextBox and passes true as the from-box flag.
        /// </summary>
        private void JarFizAlsoHatarNemDatumDatumTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(JarFizAlsoHatarNemDatumTolTextBox, false)) return;

            OsForm.DatumValidalas(JarFizAlsoHatarNemDatumTolTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(JarFizAlsoHatarNemDatumTolTextBox, JarFizAlsoHatarNemDatumIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// JarFizAlsoHatarNem to box; the pair is passed in the same (Tol, Ig) order, with the flag
        /// false.
        /// </summary>
        private void JarFizAlsoHatarNemDatumIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(JarFizAlsoHatarNemDatumIgTextBox, false)) return;

            OsForm.DatumValidalas(JarFizAlsoHatarNemDatumIgTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(JarFizAlsoHatarNemDatumTolTextBox, JarFizAlsoHatarNemDatumIgTextBox, false, errorProviderAll);
        }

        /// <summary>
        /// Shared-pair check for the MegvaltozottMunkakepesseg from box, flag true.
        /// </summary>
        private void MegvaltozottMunkakepessegTipusDatumTolTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MegvaltozottMunkakepessegTipusDatumTolTextBox, false)) return;

            OsForm.DatumValidalas(MegvaltozottMunkakepessegTipusDatumTolTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(MegvaltozottMunkakepessegTipusDatumTolTextBox, MegvaltozottMunkakepessegTipusDatumIgTextBox, true, errorProviderAll);
        }

        /// <summary>
        /// Shared-pair check for the MegvaltozottMunkakepesseg to box, flag false.
        /// </summary>
        private void MegvaltozottMunkakepessegTipusDatumIgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(MegvaltozottMunkakepessegTipusDatumIgTextBox, false)) return;

            OsForm.DatumValidalas(MegvaltozottMunkakepessegTipusDatumIgTextBox, errorProviderAll, true);
            OsForm.TolIgDatumEllenorzes(MegvaltozottMunkakepessegTipusDatumTolTextBox, MegvaltozottMunkakepessegTipusDatumIgTextBox, false, errorProviderAll);
        }

        /// <summary>
        /// This toggle works the other way round: "I" hides the Art1 label and checkbox and blanks
        /// the checkbox, while any other value, including empty, shows them.
        /// </summary>
        private void RendszeresEgyebJovedelemChBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(RendszeresEgyebJovedelemChBox, false)) return;

            if (RendszeresEgyebJovedelemChBox.Text == "I")
            {
                // The chained assignment sets Visible first and then gives Enabled the same value,
                // so both properties always match.
                RendszeresEgyebJovedelemArt1Label.Enabled = RendszeresEgyebJovedelemArt1Label.Visible = false;
                RendszeresEgyebJovedelemArt1ChBox.Enabled = RendszeresEgyebJovedelemArt1ChBox.Visible = false;
                RendszeresEgyebJovedelemArt1ChBox.Text = "";
            }
            else
            {
                RendszeresEgyebJovedelemArt1Label.Enabled = RendszeresEgyebJovedelemArt1Label.Visible = true;
                RendszeresEgyebJovedelemArt1ChBox.Enabled = RendszeresEgyebJovedelemArt1ChBox.Visible = true;
            }
        }

        /// <summary>
        /// This runs on Validated, after validation has finished, so it cannot cancel focus change.
        /// It only sets or clears the message. An empty FEOR selection is reported only when
        /// foglJellListaControl is Alkalmazott2. Any other combination clears the message, so
        /// changing that other list alone does not refresh it until this control validates again.
        /// </summary>
        private void fEORListaControl_Validated(object sender, EventArgs e)
        {
            if (fEORListaControl.KivalasztottAzon.NullOrEmpty() && foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Alkalmazott2)
                errorProviderAll.SetError(fEORListaControl, "Nem lehet üres!");
            else
                errorProviderAll.SetError(fEORListaControl, "");
        }

        /// <summary>
        /// The selected id is copied into jogviszony.ALKMINAZON every time focus leaves the list,
        /// with no validation. An empty selection is copied as well.
        /// </summary>
        private void nyenyiListaControl_Leave(object sender, EventArgs e)
        {
            jogviszony.ALKMINAZON = nyenyiListaControl.KivalasztottAzon;
        }
        /// <summary>
        /// Passing minus the control's height as the y offset places the hint directly above the
        /// list, left-aligned with it.
        /// </summary>
        private void regiFEORListaControl_Enter(object sender, EventArgs e)
        {
            toolTip.Show("2010.12.31-ig hatályos, a T1041-hez kell 2011 elötti jogviszony változásakor.", regiFEORListaControl, 0, -1 * regiFEORListaControl.Height);
        }
        /// <summary>
        /// Same placement as the old FEOR hint: directly above the list.
        /// </summary>
        private void fEORListaControl_Enter(object sender, EventArgs e)
        {
            toolTip.Show("2011.01.01-től hatályos.", fEORListaControl, 0, -1 * fEORListaControl.Height);
        }

        /// <summary>
        /// An x offset of minus the width and a y offset of plus the height put the hint below the
        /// box, shifted one box-width to the left.
        /// </summary>
        private void jogcDatumTextBox_Enter(object sender, EventArgs e)
        {
            toolTip.Show("Csak akkor kell kitölteni,\nha nem egyezik meg a belépés dátumával.", jogcDatumTextBox, -1 * jogcDatumTextBox.Width, jogcDatumTextBox.Height);
        }

        /// <summary>
        /// The hint is placed directly under the box, left-aligned with it.
        /// </summary>
        private void TorzsSzamTextBox_Enter(object sender, EventArgs e)
        {
            toolTip.Show("A mezőbe beírt szöveg kizárólag a tételes listán jelenik meg.", TorzsSzamTextBox, 0, TorzsSzamTextBox.Height );
        }

        private void onTevKltsgTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(onTevKltsgTextBox, false)) return;

            // Value is parsed with int.Parse. Text that is not a whole number makes it throw
            // instead of setting an error. For example, 51 sets the 50% message, while 50 or less
            // clears it.
            if (int.Parse(onTevKltsgTextBox.Value) > 50)
                errorProviderAll.SetError(onTevKltsgTextBox, "Az SZJA-tv. 47 (2) szerint a maximális költséghányad nem lehet több 50%-nál!");
            else
                errorProviderAll.SetError(onTevKltsgTextBox, "");
        }

        private void mashol_36oras_Validating(object sender, CancelEventArgs e)
        {
            // This handler is shared by the two I/N boxes, masholTagTextBox and mas36TextBox, and
            // acts on whichever one raised it. If sender is null, the KellEMutatni gate is
            // skipped, so a direct call with null still refreshes the fields and default codes.
            if (sender != null && !KellEMutatni(sender as Control, false)) return;

            // Only masholTagTextBox decides whether the other-company name and tax-number fields
            // are shown. Unlike most toggles here, hiding them leaves their text and any error in
            // place.
            if (masholTagTextBox.Text == "I")
            {
                masikVallAdoLabel.Enabled = true;
                masikVallAdoLabel.Visible = true;
                masikVallNevTextBox.Enabled = true;
                masikVallNevTextBox.Visible = true;
                masikVallNevLabel.Enabled = true;
                masikVallNevLabel.Visible = true;
                masikVallAdoTextBox.Enabled = true;
                masikVallAdoTextBox.Visible = true;
            }
            else
            {
                masikVallAdoLabel.Enabled = false;
                masikVallAdoLabel.Visible = false;
                masikVallNevTextBox.Enabled = false;
                masikVallNevTextBox.Visible = false;
                masikVallNevLabel.Enabled = false;
                masikVallNevLabel.Visible = false;
                masikVallAdoTextBox.Enabled = false;
                masikVallAdoTextBox.Visible = false;
            }

            // These rules apply only while foglModListaControl is MellekFoglalkozas2. N/N means
            // neither option is marked and gets one message. I/I means both are marked and gets
            // the other. Any mixed pair, or any other employment mode, clears the message. The
            // message is attached to the box that raised the event, so the other box may keep an
            // older message.
            if (masholTagTextBox.Text == "N" && mas36TextBox.Text == "N" && foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
                errorProviderAll.SetError(sender as TextBox, "Mellékfoglalkozású társas vállalkozó vagy tag másik vállalkozásban, vagy van 36 órát elérő más jogviszonya!");
            else if (masholTagTextBox.Text == "I" && mas36TextBox.Text == "I" && foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.MellekFoglalkozas2)
                errorProviderAll.SetError(sender as TextBox, "A tag másik vállalkozásban és a van 36 órát elérő más jogviszonya lehetőségek közül csak az egyiket lehet jelölni!");
            else
                errorProviderAll.SetError(sender as TextBox, "");

            // The default code recalculation runs on every pass that gets past the gate, whether
            // or not an error was set.
            AlapertAlkMinKodokBeallitasa();
        }

        private void masikVallAdoTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(masikVallAdoTextBox, false)) return;
            
            // Segedeszkoz.AdoszamEllenorzes returns the verdict; only a false result sets the
            // message, and a true one clears it.
            if (!Segedeszkoz.AdoszamEllenorzes(masikVallAdoTextBox.Text, true))
                errorProviderAll.SetError(masikVallAdoTextBox, "Hibás adószám!");
            else
                errorProviderAll.SetError(masikVallAdoTextBox, "");
        }

        /// <summary>
        /// Although this is a Validated handler, it is still gated by KellEMutatni.
        /// </summary>
        private void egyeniSZJAListaControl_Validated(object sender, EventArgs e)
        {
            if (!KellEMutatni(egyeniSZJAListaControl, false)) return;

            // The higher-tax checkbox appears only when all three conditions hold: the individual
            // tax choice is KATA4, the employment mode is FoFoglalkozas1, and the company's tax
            // method, compared as text, is KATA4. Otherwise it is hidden and reset to "N".
            // KATAValasztasaChBox_Validated writes the same controls from a different first
            // condition, so whichever of the two runs last sets the result.
            if (egyeniSZJAListaControl.KivalasztottAzon == Allando.EgyeniSZJAFizetesModja.KATA4 &&
                foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                Adatbazis.DB.vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4)
            {
                KATAMagasabbAdoLabel.Enabled = true;
                KATAMagasabbAdoLabel.Visible = true;
                KATAMagasabbAdoChBox.Enabled = true;
                KATAMagasabbAdoChBox.Visible = true;
            }
            else
            {
                KATAMagasabbAdoLabel.Enabled = false;
                KATAMagasabbAdoLabel.Visible = false;
                KATAMagasabbAdoChBox.Enabled = false;
                KATAMagasabbAdoChBox.Visible = false;
                KATAMagasabbAdoChBox.Text = "N";
            }

            // This rule tests the displayed KivalasztottElem, not KivalasztottAzon. The field is
            // required only when it is empty, the company type is Egyeni2 or Ostermelo3, and the
            // employment character is Ostermelo_Vallakozo1.
            if (egyeniSZJAListaControl.KivalasztottElem == "" &&
                (Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2 || Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3) &&
                foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                errorProviderAll.SetError(egyeniSZJAListaControl, "Egyéni vállalkozó esetén a mező kötelező!");
            else
                errorProviderAll.SetError(egyeniSZJAListaControl, "");
        }

        /// <summary>
        /// This mirrors the KATA block in egyeniSZJAListaControl_Validated, but it is triggered by
        /// the checkbox reading exactly "I". It has no KellEMutatni gate. In the else branch the
        /// checkbox is forced back to "N" even if the user had set it.
        /// </summary>
        private void KATAValasztasaChBox_Validated(object sender, EventArgs e)
        {
            if (KATAValasztasaChBox.Text == "I" &&
                foglModListaControl.KivalasztottAzon == Allando.FoglalkoztatasModja.FoFoglalkozas1 &&
                Adatbazis.DB.vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4)
            {
                KATAMagasabbAdoLabel.Enabled = true;
                KATAMagasabbAdoLabel.Visible = true;
                KATAMagasabbAdoChBox.Enabled = true;
                KATAMagasabbAdoChBox.Visible = true;
            }
            else
            {
                KATAMagasabbAdoLabel.Enabled = false;
                KATAMagasabbAdoLabel.Visible = false;
                KATAMagasabbAdoChBox.Enabled = false;
                KATAMagasabbAdoChBox.Visible = false;
                KATAMagasabbAdoChBox.Text = "N";
            }
        }

        /// <summary>
        /// "I" shows the start and end date boxes and their labels. Any other value hides them,
        /// blanks both dates and clears their errors. The start/end order is checked only in
        /// fogyKedvVegTextBox_Validating.
        /// </summary>
        private void fogyatKedvTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(fogyatKedvTextBox, false)) return;

            if (fogyatKedvTextBox.Text == "I")
            {
                fogyKedvKezdTextBox.Enabled = fogyKedvKezdTextBox.Visible = true;
                fogyKedvKezdLabel.Enabled = fogyKedvKezdLabel.Visible = true;
                fogyKedvVegTextBox.Enabled = fogyKedvVegTextBox.Visible = true;
                fogyKedvVegLabel.Enabled = fogyKedvVegLabel.Visible = true;
            }
            else
            {
                fogyKedvKezdTextBox.Enabled = fogyKedvKezdTextBox.Visible = false;
                fogyKedvKezdLabel.Enabled = fogyKedvKezdLabel.Visible = false;
                fogyKedvVegTextBox.Enabled = fogyKedvVegTextBox.Visible = false;
                fogyKedvVegLabel.Enabled = fogyKedvVegLabel.Visible = false;
                fogyKedvKezdTextBox.Text = "";
                errorProviderAll.SetError(fogyKedvKezdTextBox, "");
                fogyKedvVegTextBox.Text = "";
                errorProviderAll.SetError(fogyKedvVegTextBox, "");
            }
        }

        private void NincsSzochoJarulekChBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(NincsSzochoJarulekChBox, false)) return;

            // Only an exact "X" shows the dependent checkbox. Otherwise it is hidden and its text
            // is blanked, with no error to clear.
            if (NincsSzochoJarulekChBox.Text == "X")
            {
                TbjSzerintNemBiztositottChBox.Enabled = TbjSzerintNemBiztositottChBox.Visible = true;
            }
            else
            {
                TbjSzerintNemBiztositottChBox.Enabled = TbjSzerintNemBiztositottChBox.Visible = false;
                TbjSzerintNemBiztositottChBox.Text = "";
            }
        }

        private void fogyKedvKezdTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(fogyKedvKezdTextBox, false)) return;

            // The start date gets a format check only. Changing it later does not re-check the end
            // box's order message, which is refreshed only when the end box validates again.
            OsForm.DatumValidalas(fogyKedvKezdTextBox, errorProviderAll, true);
        }

        private void fogyKedvVegTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(fogyKedvVegTextBox, false)) return;

            DateTime veg = OsForm.DatumValidalas(fogyKedvVegTextBox, errorProviderAll, true);
            // The code treats a DateTime.MinValue result as no usable end date. In that case it
            // stops, leaving whatever DatumValidalas reported.
            if (veg == DateTime.MinValue)
                return;
            // The start box is read with null in place of errorProviderAll, so this call is not
            // given the form's error provider. Any message here lands only on the end box.
            DateTime kezd = OsForm.DatumValidalas(fogyKedvKezdTextBox, null, true);

            // The end date must be strictly later than a usable start date. For example, start 1
            // March with end 1 February, equal dates, or an empty start that reads as MinValue all
            // set the message. Start 1 February with end 1 March clears it.
            if (kezd >= veg || kezd == DateTime.MinValue)
                errorProviderAll.SetError(fogyKedvVegTextBox, "A vége dátum az érvényes kezdődatumnál későbbinek kell lennie!");
            else
                errorProviderAll.SetError(fogyKedvVegTextBox, "");
        }

        private void Anya4GyermekChBox_Validating(object sender, CancelEventArgs e)
        {
            // Same gate and show/hide-and-clear steps as fogyatKedvTextBox: "I" shows the
            // start/end boxes and labels, and any other value hides them, blanks both dates and
            // clears their errors.
            if (!KellEMutatni(Anya4GyermekChBox, false)) return;

            if (Anya4GyermekChBox.Text == "I")
            {
                Anya4GyermekKezdTextBox.Enabled = Anya4GyermekKezdTextBox.Visible = true;
                Anya4GyermekKezdLabel.Enabled = Anya4GyermekKezdLabel.Visible = true;
                Anya4GyermekVegTextBox.Enabled = Anya4GyermekVegTextBox.Visible = true;
                Anya4GyermekVegLabel.Enabled = Anya4GyermekVegLabel.Visible = true;
            }
            else
            {
                Anya4GyermekKezdTextBox.Enabled = Anya4GyermekKezdTextBox.Visible = false;
                Anya4GyermekKezdLabel.Enabled = Anya4GyermekKezdLabel.Visible = false;
                Anya4GyermekVegTextBox.Enabled = Anya4GyermekVegTextBox.Visible = false;
                Anya4GyermekVegLabel.Enabled = Anya4GyermekVegLabel.Visible = false;
                Anya4GyermekKezdTextBox.Text = "";
                errorProviderAll.SetError(Anya4GyermekKezdTextBox, "");
                Anya4GyermekVegTextBox.Text = "";
                errorProviderAll.SetError(Anya4GyermekVegTextBox, "");
            }
        }
    }
}

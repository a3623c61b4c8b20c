/*
 * Moves one person record, `szemely`, between the entity context and the form's controls, saves it
 * in a transaction, and drives tab navigation and keyboard shortcuts. `Show` calls
 * `AdatokBetoltese`, which either creates a new entity or refreshes an existing one and fills
 * every control. `Mentes` flushes any open sub-editors and grids, validates, checks inside a
 * serializable transaction that no other person of the same `VAzon` has the same `ADOAZON`, then
 * calls `AdatokMentese`, which writes the controls back and calls `SaveDB`. The methods share
 * `szemely`, `AktualisSzemelyAzon`, `eltartott` and `SzemlyeJogvFelvElottMenteve`, so loading must
 * come before any save.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.Objects.DataClasses;
using System.Data.Objects;
using System.Data;
using Ber.CustomControls;
using ClassExtensions;
using log4net;
using TXTextControl;

namespace Ber
{
    public partial class SzemelyTorzsForm : OsForm
    {
        #region Declares

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies every edited control into `szemely` and persists it with `SaveDB`. Names and
        /// address parts are trimmed; tax id, TAJ, phone, bank and e-mail fields are stored as
        /// typed. Any exception while assigning or saving is shown to the user with its inner
        /// message and turned into a false result, which `Mentes` answers with a rollback.
        /// `szemely` must already be set by `AdatokBetoltese`.
        /// </summary>
        private bool AdatokMentese()
        {
            var DB = Adatbazis.DB.DbForintBer;

            try
            {
                szemely.VEZNEV = vNevTextBox.Text.Trim();
                szemely.UTONEV = kNevTextBox.Text.Trim();
                szemely.EVEZNEV = eVnevTextBox.Text.Trim();
                szemely.EUTONEV = eKnevTextBox.Text.Trim();
                szemely.TITULUS = titulusListaControl.KivalasztottElem;
                szemely.ETITULUS = eTitulusListaControl.KivalasztottElem;
                szemely.NEVVALTDATUM = OsForm.DatumDBFormara(nevValtDatumMTextBox.Text);
                szemely.ADOAZON = adoTextBox.Text;
                szemely.TAJ = tajTextBox.Text;
                szemely.LVEZNEV = szVezNevTextBox.Text.Trim();
                szemely.LUTONEV = szKerNevTextBox.Text.Trim();
                szemely.AUTONEV = aKnevTextBox.Text.Trim();
                szemely.AVEZNEV = aVnevTextBox.Text.Trim();
                szemely.SZULHELY = szulHelyTextBox.Text.Trim();
                // `NEME` is stored as a bool that is true only when the selected id is exactly
                // "2". Any other id, including "3" or nothing selected, gives false.
                // `AdatokBetoltese` maps it back as true to "2" and false or null to "3".
                szemely.NEME = nemeListControl.KivalasztottAzon == "2";
                szemely.ALLAMPOLG = allamPolgListaControl.KivalasztottAzon;
                szemely.ISKVEGZ = iskVegzListaControl.KivalasztottAzon;
                szemely.IRSZAM = cimIrszamTextBox.Text;
                szemely.HELYSEG = cimHelysegTextBox.Text.Trim();
                szemely.KOZTNEV = cimKoztTextBox.Text.Trim();
                szemely.KOZTER = koztJellListaControl.KivalasztottElem;
                szemely.HAZSZAM = cimHszTextBox.Text.Trim();
                szemely.EPULET = cimEpuletTextBox.Text.Trim();
                szemely.LEPCSO = cimLepcsohazTextBox.Text.Trim();
                szemely.EMELET = cimEmeletTextBox.Text.Trim();
                szemely.AJTO = cimAjtoTextBox.Text.Trim();
                // True only for an exact "I". `vaneLevCimTextBox_TextChanged` normalizes the box
                // to "I" or "N", so the lowercase case does not reach this line.
                szemely.LEVVAN = vaneLevCimTextBox.Text == "I";
                szemely.LIRSZAM = lCimIrszamTextBox.Text.Trim();
                szemely.LHELYSEG = lCimHelysegTextBox.Text.Trim();
                szemely.LKOZTNEV = lCimKoztTextBox.Text.Trim();
                szemely.LKOZTER = lKoztJellListaControl.KivalasztottElem;
                szemely.LHAZSZAM = lCimHszTextBox.Text.Trim();
                szemely.LEPULET = lCimEpuletTextBox.Text.Trim();
                szemely.LLEPCSO = lCimLepcsohazTextBox.Text.Trim();
                szemely.LEMELET = lCimEmeletTextBox.Text.Trim();
                szemely.LAJTO = lCimAjtoTextBox.Text.Trim();
                szemely.Diak = (hallgatoeTextBox.Text == "I");
                szemely.SZULIDO = OsForm.DatumDBFormara(szulDatumTextBox.Text);
                szemely.TELEFON = telefonTextBox.Text;
                szemely.BANKSZ = szamalaszamTextBox.Text;
                szemely.SzamlavezetoBankNeve = bankNevTextBox.Text;
                szemely.EMAIL = emailTextBox.Text;
                // An empty selection stores null. Otherwise the text is parsed with
                // `decimal.Parse` under the current culture, so "1000" becomes 1000m. Text that
                // does not parse throws, lands in the catch below, and makes the whole save fail.
                szemely.EKHOMaximum = ekhoMaxLista.KivalasztottElem == "" ? null : (decimal?)decimal.Parse(ekhoMaxLista.KivalasztottElem);
                szemely.EGTTagallambanBiztositott = (egyebEGTTextBox.Text == "I");
                // Always writes a value, never null, because the load shows a null `HozottEKHO` as
                // 0.
                szemely.HozottEKHO = HozottEKHOCalcBox.ValueDecimal;
                szemely.NyugdijasIdoszakSzuneteltetes = nySzunTextBox.Text == "I";
                szemely.NyugdijasIdoszakSzunetKezdet = OsForm.DatumDBFormara(nyugSzunKezdTextBox.Text);
                szemely.NyugdijasIdoszakSzunetVeg = OsForm.DatumDBFormara(nyugSzunVegTextBox.Text);
                szemely.NyugdijasIdoszakKezdet = OsForm.DatumDBFormara(nyKezdTextBox.Text);
                szemely.NyugdijasIdoszakVeg = OsForm.DatumDBFormara(nyVegTextBox.Text);
                szemely.HazasTTipus = haztTipusLista.KivalasztottAzon;
                szemely.HazasTVezeteknev = haztVezNevTextBox.Text;
                szemely.HazasTUtonev = haztKerNevTextBox.Text;
                szemely.HazasTAdoazonosito = haztAdoTextBox.Text;
                szemely.HazasTValtozasDatum = OsForm.DatumDBFormara(haztValtDatumTextBox.Text);
                szemely.NYUGTSZ = nyTszamTextBox.Text;
                szemely.NYUGDKOD = nyKodListaControl.KivalasztottAzon;
                // The modification stamp uses local time and the logged-in user's name, and is
                // rewritten on every successful save.
                szemely.MODDATE = DateTime.Now;
                szemely.MODNEV = Globalis.Felhasznalo.Nev;
                szemely.DiakIgazolvanySzama = DiakIgSzamaTextBox.Text;
                szemely.OMAzonosito = OMAzonositoTextBox.Text;

                // Runs while `Mentes` holds a transaction opened on the same context connection,
                // and that transaction decides the commit or rollback.
                Adatbazis.DB.SaveDB();
            }
            catch (Exception hiba)
            {
                // The inner exception message goes in the parentheses, or nothing when there is no
                // inner exception.
                MsgBox.Show(String.Format("Hiba a mentés közben: {0}({1})"
                    , hiba.Message
                    , hiba.InnerException == null ? "" : hiba.InnerException.Message
                ), "Hiba", MsgButtons.OK, MsgBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Has three paths keyed by `AktualisSzemelyAzon`. With -1 it creates and registers a new
        /// entity and returns at once, leaving the controls as they are. With any other nonzero id
        /// it refreshes the company's persons and their child collections, then looks up the
        /// person. With 0 it skips the refresh and uses whatever `szemely` already holds. It
        /// returns false only when no person is available, after telling the user.
        /// </summary>
        private bool AdatokBetoltese()
        {
            // Cleared on every load, so the flag starts false for each opened record.
            SzemlyeJogvFelvElottMenteve = false;
            if (AktualisSzemelyAzon == -1)
            {
                // The new entity belongs to the current `VAzon` and is added to the context
                // unsaved. `AktualisSzemelyAzon` takes its `SZEMELYAZ` as it stands before any
                // save, and `Mentes` reassigns it after commit.
                szemely = new SZEMELY { VAzon = Globalis.AktualisVAzon };
                Adatbazis.DB.DbForintBer.AddToSZEMELY(szemely);
                AktualisSzemelyAzon = szemely.SZEMELYAZ;

                // Only for the two company types `Egyeni2` and `Ostermelo3`, and only when the
                // company's `SZEMELY` collection holds exactly one entry, name and address are
                // prefilled from the company through `CimEsNevMasolasCegbol`.
                if (Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2
                    || Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
                {
                    if (Adatbazis.DB.vallalat.SZEMELY.Count == 1)
                    {
                        CimEsNevMasolasCegbol();
                    }
                }

                // The new-person path returns here without loading the grids or controls.
                return true;
            }

            if (AktualisSzemelyAzon != 0)
            {
                // Refreshes the persons first, then their dependents, reminders, attachments and
                // qualifications through `SelectMany`, then the employment relations. After that
                // the person is looked up by id in the refreshed context.
                Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.SZEMELY);
                Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.SZEMELY.SelectMany(sz=>sz.ELTARTOTT));
                Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.SZEMELY.SelectMany(sz => sz.EMLEKEZ));
                Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.SZEMELY.SelectMany(sz => sz.Csatolmany));
                Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat.SZEMELY.SelectMany(sz => sz.Vegzettseg));
                Adatbazis.DB.JogviszonyokFrissitese();
                szemely = Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(s => s.SZEMELYAZ == AktualisSzemelyAzon);
            }

            // Null here means the id was not found after the refresh, or the id was 0 and
            // `szemely` had never been set.
            if (szemely == null)
            {
                MsgBox.Show("Az adatbázisban a kért objektum nem található!","Hiba!",MsgButtons.OK,MsgBoxIcon.Error);
                return false;
            }

            // The grid loaders read `szemely`, which is why they run only after the null check.
            VegzettsegGridBetoltese();
            CsatolmanyGridBetoltese();
            EltartottGridBetoltese();
            EmlekeztetoGridBetoltese();

            // The relation grid is filtered to this person's id before it is loaded with
            // `SpecTipus.Nincs`.
            jogViszDataGridView.SzemelyFilter = (szemely == null ? -1 : szemely.SZEMELYAZ);
            jogViszDataGridView.GridBetoltese(JogviszonyGrid.SpecTipus.Nincs);
            vNevTextBox.Text = szemely.VEZNEV;
            kNevTextBox.Text = szemely.UTONEV;
            eVnevTextBox.Text = szemely.EVEZNEV;
            eKnevTextBox.Text = szemely.EUTONEV;
            nevValtDatumMTextBox.Text = szemely.NEVVALTDATUM.toStringSpecHu();
            // An exception from any `...Ex` setter is caught and the control is flagged on
            // `errorProviderAll` through `ErvenytelenDBErtek`. One stored value the list cannot
            // show therefore does not stop the rest of the load.
            try
            {
                titulusListaControl.KivalasztottElemEx = szemely.TITULUS;
            }
            catch
            { ErvenytelenDBErtek(titulusListaControl, errorProviderAll); }
            try
            {
                eTitulusListaControl.KivalasztottElemEx = szemely.ETITULUS;
            }
            catch
            { ErvenytelenDBErtek(eTitulusListaControl, errorProviderAll); }
            nemeListControl.KivalasztottAzon = (szemely.NEME ?? false) ? "2" : "3";
            adoTextBox.Text = szemely.ADOAZON;
            szVezNevTextBox.Text = szemely.LVEZNEV;
            szKerNevTextBox.Text = szemely.LUTONEV;
            aVnevTextBox.Text = szemely.AVEZNEV;
            aKnevTextBox.Text = szemely.AUTONEV;
            szulHelyTextBox.Text = szemely.SZULHELY;
            szulDatumTextBox.Text = szemely.SZULIDO.toStringSpecHu();
            try
            {
                allamPolgListaControl.KivalasztottAzonEx = szemely.ALLAMPOLG;
            }
            catch
            { ErvenytelenDBErtek(allamPolgListaControl, errorProviderAll); }
            try
            {
                iskVegzListaControl.KivalasztottAzonEx = szemely.ISKVEGZ;
            }
            catch
            { ErvenytelenDBErtek(iskVegzListaControl, errorProviderAll); }
            cimIrszamTextBox.Text = szemely.IRSZAM;
            cimHelysegTextBox.Text = szemely.HELYSEG;
            cimKoztTextBox.Text = szemely.KOZTNEV;
            try
            {
                koztJellListaControl.KivalasztottElemEx = szemely.KOZTER;
            }
            catch
            { ErvenytelenDBErtek(koztJellListaControl, errorProviderAll); }
            cimHszTextBox.Text = szemely.HAZSZAM;
            cimEpuletTextBox.Text = szemely.EPULET;
            cimLepcsohazTextBox.Text = szemely.LEPCSO;
            cimEmeletTextBox.Text = szemely.EMELET;
            cimAjtoTextBox.Text = szemely.AJTO;
            vaneLevCimTextBox.Text = (szemely.LEVVAN ?? false) ? "I" : "N";
            lCimIrszamTextBox.Text = szemely.LIRSZAM;
            lCimHelysegTextBox.Text = szemely.LHELYSEG;
            lCimKoztTextBox.Text = szemely.LKOZTNEV;
            try
            {
                lKoztJellListaControl.KivalasztottElemEx = szemely.LKOZTER;
            }
            catch
            { ErvenytelenDBErtek(lKoztJellListaControl, errorProviderAll); }
            lCimHszTextBox.Text = szemely.LHAZSZAM;
            lCimEpuletTextBox.Text = szemely.LEPULET;
            lCimLepcsohazTextBox.Text = szemely.LLEPCSO;
            lCimEmeletTextBox.Text = szemely.LEMELET;
            lCimAjtoTextBox.Text = szemely.LAJTO;
            tajTextBox.Text = szemely.TAJ;
            hallgatoeTextBox.Text = szemely.Diak
                ? "I"
                : "N";
            telefonTextBox.Text = szemely.TELEFON;
            szamalaszamTextBox.Text = szemely.BANKSZ;
            bankNevTextBox.Text = szemely.SzamlavezetoBankNeve;
            emailTextBox.Text = szemely.EMAIL;
            // Formatted with `toStringNyomtatvany`. `AdatokMentese` parses the selection back with
            // `decimal.Parse`, or stores null when it is empty.
            ekhoMaxLista.KivalasztottElem = szemely.EKHOMaximum.toStringNyomtatvany();
            // A null stored value is shown as 0, so the next save writes 0 instead of null.
            HozottEKHOCalcBox.ValueDecimal = szemely.HozottEKHO ?? 0;
            egyebEGTTextBox.Text = (szemely.EGTTagallambanBiztositott ?? false)
                ? "I"
                : "N";
            nyTszamTextBox.Text = szemely.NYUGTSZ;
            try
            {
                nyKodListaControl.KivalasztottAzonEx = szemely.NYUGDKOD;
            }
            catch
            { ErvenytelenDBErtek(nyKodListaControl, errorProviderAll); }
            nySzunTextBox.Text = (szemely.NyugdijasIdoszakSzuneteltetes ?? false) ? "I" : "N";
            nyugSzunKezdTextBox.Text = szemely.NyugdijasIdoszakSzunetKezdet.toStringSpecHu();
            nyugSzunVegTextBox.Text = szemely.NyugdijasIdoszakSzunetVeg.toStringSpecHu();
            nyKezdTextBox.Text = szemely.NyugdijasIdoszakKezdet.toStringSpecHu();
            nyVegTextBox.Text = szemely.NyugdijasIdoszakVeg.toStringSpecHu();
            // Uses the plain `KivalasztottAzon` setter without a try block, unlike the other list
            // controls above.
            haztTipusLista.KivalasztottAzon = szemely.HazasTTipus;
            haztVezNevTextBox.Text = szemely.HazasTVezeteknev;
            haztKerNevTextBox.Text = szemely.HazasTUtonev;
            haztAdoTextBox.Text = szemely.HazasTAdoazonosito;
            haztValtDatumTextBox.Text = szemely.HazasTValtozasDatum.toStringSpecHu();
            DiakIgSzamaTextBox.Text = szemely.DiakIgazolvanySzama;
            OMAzonositoTextBox.Text = szemely.OMAzonosito;

            // Runs the validators at once, so stored values that fail validation are marked as
            // soon as the record opens.
            ValidateChildren();
            return true;
        }

        /// <summary>
        /// Resets the dependent editor group to a blank new entry. The text boxes are cleared; the
        /// street type is set to "1", the type to `Kedvezmenyezett1`, the entitlement to
        /// `GyermekUtan4`, `Anyak4ChBox` to "X" and `FogyatekkalEloChBox` to "N". All error marks
        /// in the group are then removed and focus is put on the first name box.
        /// </summary>
        private void EltartottGroupAlaphelyzet()
        {
            errorProviderAll.SetError(eAdoTextBox, "");
            gyerVezNevTextBox.Text = "";
            gyerKerNevTextBox.Text = "";
            aCsNevTextBox.Text = "";
            aUto1TextBox.Text = "";
            aUto2TextBox.Text = "";
            eTajTextBox.Text = "";
            eAdoTextBox.Text = "";
            eSzulIdoTextBox.Text = "";
            eSzulHelyTextBox.Text = "";
            eIrszamTextBox.Text = "";
            eHelysegTextBox.Text = "";
            eKozterulTextBox.Text = "";
            eKoztJellListaControl.KivalasztottElem = "1";
            eKodListaControl.KivalasztottAzon = Allando.EltartottTipus.Kedvezmenyezett1;
            jogcimLista.KivalasztottAzon = Allando.EltartottJogJogcim.GyermekUtan4;
            Anyak4ChBox.Text = "X";
            FogyatekkalEloChBox.Text = "N";
            eHSzTextBox.Text = "";
            eEpuletTextBox.Text = "";
            eLepcsoTextBox.Text = "";
            eEmeletTextBox.Text = "";
            eAjtoTextBox.Text = "";
            errorProviderSzulDatum.SetError(eSzulIdoTextBox, "");
            HibakTorlese(EltartottgroupBox, errorProviderAll);
            gyerVezNevTextBox.Focus();
        }

        #endregion

        #region Events

        /// <summary>
        /// When the user leaves the relation tab, `SzemlyeJogvFelvElottMenteve` is reset. The next
        /// button is hidden on the last tab and the previous button on the first. Focus goes to the
        /// page and then to its first working control. Opening the relation tab also calls
        /// `EgyszerusitettNapokBetolt`.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != jogviszonyPage)
            {
                SzemlyeJogvFelvElottMenteve = false;
            }
            if (tabControl.SelectedIndex == tabControl.TabPages.Count - 1)
            {
                KovetkezoMentesButton.Visible = false;
            }
            else
            {
                KovetkezoMentesButton.Visible = true;
            }
            if (tabControl.SelectedIndex == 0)
            {
                ElozoButton.Visible = false;
            }
            else
            {
                ElozoButton.Visible = true;
            }

            if (tabControl.SelectedTab == szemelyAdatokPage)
            {
                szemelyAdatokPage.Focus();
                vNevTextBox.Focus();
            }
            else if (tabControl.SelectedTab == nyugdijPage)
            {
                nyugdijPage.Focus();
                nyKezdTextBox.Focus();
            }
            else if (tabControl.SelectedTab == gyerekPage)
            {
                gyerekPage.Focus();
                haztTipusLista.Focus();
            }
            else if (tabControl.SelectedTab == emlekezPage)
            {
                emlekezPage.Focus();
                emlekztDataGridView.Focus();
            }
            else if (tabControl.SelectedTab == csatolPage)
            {
                csatolPage.Focus();
                CsatolmanyokDataGridView.Focus();
            }
            else if(tabControl.SelectedTab == jogviszonyPage)
            {
                jogviszonyPage.Focus();
                jogViszDataGridView.Focus();
                EgyszerusitettNapokBetolt();
            }
        }

        /// <summary>
        /// The base form is shown first, then the data load runs, timed between `StopperIndul` and
        /// `StopperVege`.
        /// </summary>
        public override void Show(bool Modal)
        {
            base.Show(Modal);
            Globalis.StopperIndul();
            AdatokBetoltese();
            Globalis.StopperVege("SzemelyTorzsFrom - adatbetöltés");
        }

        /// <summary>
        /// Normalizes the flag so that "i" or "I" becomes "I" and enables the mailing-address
        /// fields. Any other text, including empty, becomes "N" and disables them. For example,
        /// typing "x" leaves "N" with the mailing fields greyed out.
        /// </summary>
        private void vaneLevCimTextBox_TextChanged(object sender, EventArgs e)
        {
            if (vaneLevCimTextBox.Text == "i" || vaneLevCimTextBox.Text == "I")
            {
                vaneLevCimTextBox.Text = "I";
                lCimAjtoTextBox.Enabled = true;
                lCimEmeletTextBox.Enabled = true;
                lCimEpuletTextBox.Enabled = true;
                lCimHelysegTextBox.Enabled = true;
                lCimHszTextBox.Enabled = true;
                lCimIrszamTextBox.Enabled = true;
                lCimKoztTextBox.Enabled = true;
                lCimLepcsohazTextBox.Enabled = true;
                lKoztJellListaControl.Enabled = true;
            }
            else
            {
                vaneLevCimTextBox.Text = "N";
                lCimAjtoTextBox.Enabled = false;
                lCimEmeletTextBox.Enabled = false;
                lCimEpuletTextBox.Enabled = false;
                lCimHelysegTextBox.Enabled = false;
                lCimHszTextBox.Enabled = false;
                lCimIrszamTextBox.Enabled = false;
                lCimKoztTextBox.Enabled = false;
                lCimLepcsohazTextBox.Enabled = false;
                lKoztJellListaControl.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the key as handled up front and sets it back to unhandled only for keys it does
        /// not use. PageUp and PageDown move between tabs. Escape cancels the dependent editor when
        /// it is visible, otherwise the form. Ctrl+U, Ctrl+M and Ctrl+T press the matching button
        /// on every sub-page at once and rely on `PerformClick` acting only on buttons that are
        /// visible and enabled.
        /// </summary>
        private void tabControl_KeyDown(object sender, KeyEventArgs e)
        {
            // A key already handled by an earlier handler is left alone.
            if (e.Handled) return;
            e.Handled = true;

            if (e.KeyCode == Keys.PageUp)
            {
                ElozoButton_Click(null, null);
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                KovetkezoButton_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (EltartottgroupBox.Visible == true)
                {
                    EltartottElvetButton.PerformClick();
                }
                else
                {
                    MegseButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.U && e.Control)
            {
                EltartottUjButton.PerformClick();
                CsatUjButton.PerformClick();
                VegzettsegUjButton.PerformClick();
                EmlekUjButton.PerformClick();
            }
            else if (e.KeyCode == Keys.M && e.Control)
            {
                EltartottModositButton.PerformClick();
                CsatMegnyitButton.PerformClick();
                EmlekModositButton.PerformClick();
            }
            else if (e.KeyCode == Keys.S && e.Control)
            {
                EltartottOKButton.PerformClick();
            }
            else if (e.KeyCode == Keys.T && e.Control)
            {
                EltartottTorolButton.PerformClick();
                VegzettsegTorlesButton.PerformClick();
                CsatTorlesButton.PerformClick();
                EmlekTorlesButton.PerformClick();
            }
            else if (!EzTextBoxJellegu(this.ActiveControl))
            {
                if (e.KeyCode == Keys.U && tabControl.SelectedTab == jogviszonyPage)
                {
                    FelvitelJogviszonyButton.PerformClick();
                }
                else if (e.KeyCode == Keys.M && tabControl.SelectedTab == jogviszonyPage)
                {
                    JogviszonyModositasButton.PerformClick();
                }
                else if (e.KeyCode == Keys.T && tabControl.SelectedTab == jogviszonyPage)
                {
                    JogviszonyTorlesButton.PerformClick();
                }

                else if (e.KeyCode == Keys.Return && !e.Control)
                {
                    if (tabControl.SelectedTab == jogviszonyPage)
                    {
                        JogviszonyModositasButton.PerformClick();
                    }
                    else if (telefonTextBox.Focused || nyKodListaControl == this.ActiveControl)
                    {
                        KovetkezoButton_Click(null, null);
                    }
                    else
                    {
                        SelectNextControl(this.ActiveControl, true, true, true, false);
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Returns true only when the person was committed. The order is: optional confirmation,
        /// then flushing an open reminder or dependent editor, then saving the qualification and
        /// attachment grids, then validating the whole form. A false result from `VaneHiba` stops
        /// the save and hands the control it reports to `HibasKontrolKezeles`.
        /// </summary>
        private bool Mentes(bool KellKerdes)
        {
            if (KellKerdes 
                && MsgBoxDialogResult.No == MsgBox.Show("Menti az személy adatait?", "Személy mentése", MsgButtons.YesNo
                        , MsgBoxIcon.Question))
            {
                return false;
            }

            // The sub-editors are flushed only while their group box is enabled, meaning an edit
            // is in progress.
            if (EmlekSzovegGroupBox.Enabled) EmlekElmentButton_Click(null, null);
            if (EltartottgroupBox.Enabled) EltartottElmentButton_Click(null, null);

            VegzettsegGridMent();
            CsatolmanyGridMent();

            ValidateChildren();
            System.Windows.Forms.Control hibasKontrol;
            if (!VaneHiba(this, errorProviderAll, out hibasKontrol))
            {
                HibasKontrolKezeles(hibasKontrol);
                return false;
            }

            // A serializable transaction covers both the duplicate check and the save. Example:
            // saving tax id X for person 15 while person 22 of the same `VAzon` already has X
            // rolls back and returns false. The person's own row is excluded, so re-saving an
            // unchanged tax id passes.
            using (var Tran = Adatbazis.DB.DbForintBer.Connection.BeginTransaction(IsolationLevel.Serializable))
            {
                if (Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(
                    v => v.VAzon == Globalis.AktualisVAzon
                        && v.ADOAZON == adoTextBox.Text
                        && v.SZEMELYAZ != AktualisSzemelyAzon) != null)
                {
                    MsgBox.Hiba("Az adatbázisban felvettek egy személyt megegyező adószámmal egy másik munkaállomásról, a személy mentése sikertelen!", "Hiba!");
                    Tran.Rollback();
                    return false;
                }
                else if (!AdatokMentese())
                {
                    Tran.Rollback();
                    return false;

                }
                Tran.Commit();
            }

            // After commit the stored id replaces the -1 or old value, and the relation grid
            // filter follows it.
            AktualisSzemelyAzon = szemely.SZEMELYAZ;
            jogViszDataGridView.SzemelyFilter = szemely.SZEMELYAZ;
            return true;
        }

        /// <summary>
        /// The form closes only after a confirmed, successful save. `SzemelyTorzsBezarEvent` is
        /// raised before `Close`, when it has subscribers.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!Mentes(true)) return;
            if (SzemelyTorzsBezarEvent != null) SzemelyTorzsBezarEvent();
            Close();
        }

        /// <summary>
        /// Starts a new dependent: a fresh `ELTARTOTT` goes into `eltartott`, not into the context.
        /// The editor group is reset and shown, and the list's next button is hidden while editing.
        /// </summary>
        private void EltartottUjButton_Click(object sender, EventArgs e)
        {
            eltartott = new ELTARTOTT();
            EltartottGroupAlaphelyzet();
            eltartottListaPageNextButton.Visible = false;
            EltartottgroupBox.Visible = true;
            EltartottgroupBox.Enabled = true;
            gyerVezNevTextBox.Focus();
        }

        /// <summary>
        /// Copies the selected dependent into the editor. Does nothing when no row is selected.
        /// Most fields come from named grid cells, with a null cell shown as "". The birth date is
        /// read from the bound entity instead. A null `koztjel` or `ELTKOD` cell throws inside its
        /// try block and ends up flagged like an invalid value.
        /// </summary>
        private void EltartottModositButton_Click(object sender, EventArgs e)
        {
            if (eltartottDataGridView.SelectedRows.Count == 0) return;
            eltartott = (ELTARTOTT)eltartottDataGridView.SelectedRows[0].DataBoundItem;
            gyerVezNevTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["vnev"].Value ?? "").ToString();
            gyerKerNevTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["knev"].Value ?? "").ToString();
            aCsNevTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["acsnev"].Value ?? "").ToString();
            aUto1TextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["autonev1"].Value ?? "").ToString();
            aUto2TextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["autonev2"].Value ?? "").ToString();
            eTajTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["taj"].Value ?? "").ToString();
            eAdoTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["adoazon"].Value ?? "").ToString();
            eSzulIdoTextBox.Text = eltartott.SZULIDO.toStringSpecHu();
            eSzulHelyTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["szulhely"].Value ?? "").ToString();
            eIrszamTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["irszam"].Value ?? "").ToString();
            eHelysegTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["helyseg"].Value ?? "").ToString();
            eKozterulTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["kozter"].Value ?? "").ToString();
            try
            {
                eKoztJellListaControl.KivalasztottElemEx
                        = eltartottDataGridView.SelectedRows[0].Cells["koztjel"].Value.ToString();
            }
            catch
            { ErvenytelenDBErtek(eKoztJellListaControl, errorProviderAll); }
            eHSzTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["hazszam"].Value ?? "").ToString();
            eEpuletTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["epulet"].Value ?? "").ToString();
            eLepcsoTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["lepcso"].Value ?? "").ToString();
            eEmeletTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["emelet"].Value ?? "").ToString();
            eAjtoTextBox.Text = (eltartottDataGridView.SelectedRows[0].Cells["ajto"].Value ?? "").ToString();
            try
            {
                eKodListaControl.KivalasztottAzonEx
                    = eltartottDataGridView.SelectedRows[0].Cells["ELTKOD"].Value.ToString();
            }
            catch
            { ErvenytelenDBErtek(eKodListaControl, errorProviderAll); }
            jogcimLista.KivalasztottAzon = (eltartottDataGridView.SelectedRows[0].Cells["JogosultsagJogcim"].Value
                                       ?? "").ToString();
            // A null or false cell gives "", and true gives "X". The reset method instead defaults
            // this box to "X".
            Anyak4ChBox.Text = ((bool?)eltartottDataGridView.SelectedRows[0].Cells["Anyak4Kedvezmenybe"].Value ?? false)
                                    ? "X"
                                    : "";
            FogyatekkalEloChBox.Text = ((bool?)eltartottDataGridView.SelectedRows[0].Cells["FogyatekkalElo"].Value ?? false)
                                    ? "I"
                                    : "N";
            // Only the editor group is validated, so marks elsewhere on the form are not touched.
            ValidateChildren(EltartottgroupBox);
            eltartottListaPageNextButton.Visible = false;
            EltartottgroupBox.Visible = true;
            EltartottgroupBox.Enabled = true;
            EltartottgroupBox.SendToBack();
            gyerVezNevTextBox.Focus();
        }


        #endregion
    }
}

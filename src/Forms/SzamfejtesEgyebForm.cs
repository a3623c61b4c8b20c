/*
 * Builds one month's payroll calculation for a non-employment legal relationship around a single
 * SZEJUT allowance and the SzamfejtesEgyeb engine. The constructor sets up keyboard handling, then
 * loads or creates the SZAMFEJT record, then fills the controls. That order matters because
 * filling reads szamfejtes.szDB. Szamol reads the inputs back into the record and the allowance,
 * asks once about accumulated allowances, runs the engine and redraws with feltoltes set. Changing
 * the jogcím copies the chosen EGYEBJUT settings into the allowance and recalculates. Cancel
 * deletes a never-saved record before raising BezarEvent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Egyéb jogviszony (megbízás, felhasználási szerződés, osztalék…) havi számfejtése: egy egyéb juttatás (SZEJUT) a
    /// SzamfejtesEgyeb motorral. A két első darab (Ber/Szamfejtes: megjelenítés, mentés; ImportSuite: a BezarEventHandler)
    /// mellé ez a rész adja a konstruktort, a számfejtés betöltését, a beviteli mezők visszaírását és a hiányzó kezelőket.
    /// </summary>
    public partial class SzamfejtesEgyebForm
    {
        /// <summary>
        /// Raised by MegseButton_Click just before closing, so the listener hears about it even
        /// when an unsaved record has just been deleted.
        /// </summary>
        public event BezarEventHandler BezarEvent;

        /// <summary>
        /// The record's first SZEJUT, set while the controls are filled. When it is null, writeback
        /// stops after the cost centre and SZJA code, the jogcím change handler does nothing, and
        /// no computed values are shown at load.
        /// </summary>
        private SZEJUT juttatas;
        // új számfejtésnél, ha a jogviszonyon nincs egyéb juttatás: a jogcímet a felhasználó választja
        private bool UresLegyenaJogcim;
        // a korábbi hónapokban fel nem használt családi és házas kedvezményről kérdezni kell (új számfejtés, jogviszonyból frissítés)
        private bool KellCsaladiEsHazasHalmozottKerdestMutatni;
        private JogviszonyTorzsForm jogviszonyTorzsForm;
        private Szamfejtes_Levonas LevonasForm;
        private Form TBEllatasForm;
        // a vezérlők feltöltése közben a listák eseményei nem írnak a számfejtésbe
        private bool feltoltes;

        /// <param name="JogAzon">új számfejtés ehhez a jogviszonyhoz (ha SzamfejtesAzon null)</param>
        /// <param name="SzamfejtesAzon">meglévő számfejtés</param>
        public SzamfejtesEgyebForm(int? JogAzon, int? SzamfejtesAzon, bool csakMegtekintes = false, bool Onellelorzes = false)
        {
            InitializeComponent();
            CsakMegtekintes = csakMegtekintes;
            BillentyukezelesOsFormon = true;
            EscGomb = MegseButton;
            CtrlEnterGomb = MentesButton;
            // Must run before KontrollokInitializalasa, which reads the szamfejtes object created
            // here.
            SzamfejtesInitializalasa(JogAzon, SzamfejtesAzon, Onellelorzes);
            KontrollokInitializalasa();
        }

        protected override void SzamfejtesInitializalasa(int? JogAzon, int? SzamfejtesAzon, bool Onellelorzes)
        {
            SZAMFEJT szamfejt;
            if (SzamfejtesAzon != null)
            {
                UjSzamfejtes = false;
                // First throws if no record has this id, so a stale id fails here rather than
                // later.
                szamfejt = Adatbazis.DB.DbForintBer.SZAMFEJT.First(sz => sz.SZAMFAZON == SzamfejtesAzon);
                // In self-check mode the form works on whatever SzamfejtesMasolasa returns instead
                // of the loaded record.
                if (Onellelorzes) szamfejt = SzamfejtesMasolasa(szamfejt);
            }
            else
            {
                UjSzamfejtes = true;
                // A null JogAzon falls back to 0. The new record joins the context at once, which
                // is why Cancel has to delete it.
                szamfejt = new SZAMFEJT { JOGAZON = JogAzon ?? 0, GyorsVAzon = Globalis.AktualisVAzon };
                Adatbazis.DB.DbForintBer.AddToSZAMFEJT(szamfejt);
            }
            // The month comes from the global current month, narrowed to short for the engine.
            szamfejtes = new SzamfejtesEgyeb(szamfejt, (short)Globalis.AktualisHonapInt);
            // meglévő számfejtésnél a motor a tárolt időszakkal számol
            if (!UjSzamfejtes && szamfejt.SzamfejtesKezdet != DateTime.MinValue)
            {
                szamfejtes.SzamfejtesKezdet = szamfejt.SzamfejtesKezdet;
                szamfejtes.SzamfejtesVeg = szamfejt.SzamfejtesVeg;
            }
            // The jogcím must be chosen by hand only for a never-saved record (MODDATE null) whose
            // relationship has no JOGEJUT rows. This drives the initial focus and the Validating
            // error.
            UresLegyenaJogcim = szamfejt.MODDATE == null && !szamfejt.JOGVISZONY.JOGEJUT.Any();
            // Only new calculations ask the question, and only in their first Szamol.
            KellCsaladiEsHazasHalmozottKerdestMutatni = UjSzamfejtes;
        }

        /// <summary>
        /// A listák, a tárolt (nem számított) adatok és a láthatóság a számfejtésből; a számított részt a FormAdatokFrissitese írja ki.
        /// </summary>
        private void KontrollokInitializalasa()
        {
            // While this is true, selection events raised by ListaMegadas and KivalasztottAzon
            // assignments return early instead of writing into the record. It is reset at the end.
            feltoltes = true;
            SZAMFEJT sz = szamfejtes.szDB;
            juttatas = sz.SZEJUT.FirstOrDefault();
            Text = labelFH90.Text = "Egyéb jogviszony számfejtése - " + sz.NevVezeteknev + " " + sz.NevUtonev + " (" + Globalis.szamfejtesiEv + ". " + Segedeszkoz.HonapNev(sz.IDOSZAK).ToLower() + ")";

            // The cost centre list is shown and filled unless the company setting is Nincs1;
            // KontrollokbolAdatok applies the same test when reading it back.
            bool kellKoltseghely = Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1;
            kltsHelyLabel.Visible = kltsHelyListaControl.Visible = kellKoltseghely;
            if (kellKoltseghely)
                kltsHelyListaControl.ListaMegadas(Adatbazis.DB.vallalat.KTGHELY.OrderBy(k => k.Kod).Select(k => new ListBoxDataSource(k.Kod, k.KTGNEV)).ToList());
            // Keeps jogcímek that belong to the current VAzon or have a null or empty VAzon.
            // ToList runs the query before EGYEBAZ.ToString is called in memory.
            EgyebJuttatasokListaControl.ListaMegadas(Adatbazis.DB.DbForintBer.EGYEBJUT.Where(e => e.VAzon == Globalis.AktualisVAzon || e.VAzon == null || e.VAzon == "")
                .OrderBy(e => e.EGYEBAZ).ToList().Select(e => new ListBoxDataSource(e.EGYEBAZ.ToString(), e.EGYEBNEV)).ToList());
            SZJALenemvonLista.ListaMegadas(new Allando.SZJALEnemvonhatoKod());
            AlkMinosegeListaControl.ListaMegadas(CSVReader.NYENYI.OrderBy(n => n.NYENYIAZ).Select(n => new ListBoxDataSource(n.NYENYIAZ.ToString(), n.NYENYINEV)).ToList());

            MegnevezesTextBox.Text = sz.EgyebJogviszonyMegnevezese;
            szerzodesDatumTextBox.Text = sz.FelhasznalioSzerzodesDatum.toStringSpecHu();
            szerzDijAranyCalcBox.ValueDecimal = sz.FelhasznalioSzerzodesDijarany;
            tevTextBox.Text = sz.FelhasznalioSzerzodesTevekenyseg;
            AlkMinosegeListaControl.KivalasztottAzon = sz.AlkMinAzonosito;
            if (juttatas != null)
            {
                // Null day, rate or euro values are shown as 0.
                EURNapCalcBox.ValueDecimal = juttatas.NAP ?? 0;
                EURArfolyamCalcBox.ValueDecimal = juttatas.ARFOLYAM ?? 0;
                EUROsszegCalcBox.ValueDecimal = juttatas.EURO ?? 0;
            }

            FelosztasButton.Enabled = Globalis.Tulajdonos.MaxVerziosFunkciok;
            // TB-ellátást csak TB-kifizetőhely számfejt
            tbEllatasokLabel.Visible = tbEllatasokTextBox.Visible = TBEllatasokButton.Visible = Adatbazis.DB.vallalat.TBKIFHELY != Allando.TBKifizetoHely.NemN;
            TBEllatasokButton.Enabled = false;

            // On the data tab every text box, list and group box follows view-only mode, except
            // the kifizetendo, levonasok and tbEllatasok boxes, which keep their designed state.
            foreach (Control beviteli in OsszesKontroll(adatokTabPage).Where(k => k is TextBoxBase || k is ListaUserControl || k is GroupBox))
                if (beviteli != kifizetendoTextBox && beviteli != levonasokTextBox && beviteli != tbEllatasokTextBox) beviteli.Enabled = !CsakMegtekintes;
            SzamolButton.Enabled = !CsakMegtekintes;
            MentesButton.Text = CsakMegtekintes ? "Bezár (Ctrl-Ent)" : "Mentés (Ctrl-Ent)";
            AltalanosEventekBeallitasa(this);

            // Computed values are written only when there is an allowance to compute from.
            if (juttatas != null) FormAdatokFrissitese();
            feltoltes = false;
        }

        /// <summary>
        /// Beolvasás a vezérlőkből, számolás, kiírás. (Az első darab hívásai is ezt érik el.)
        /// </summary>
        private new void Szamol()
        {
            // In view-only mode nothing is read back or recalculated; the form is only redrawn
            // from the stored data.
            if (!CsakMegtekintes)
            {
                KontrollokbolAdatok();
                HalmozottKedvezmenyKerdes();
                szamfejtes.Szamol();
            }
            // The redraw runs with feltoltes set. Otherwise a list change it causes would reach
            // the jogcím handler, which calls Szamol again.
            feltoltes = true;
            FormAdatokFrissitese();
            feltoltes = false;
        }

        // a beviteli mezők a számfejtésbe (a kifizetés napját a Validating írja)
        private void KontrollokbolAdatok()
        {
            SZAMFEJT sz = szamfejtes.szDB;
            if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
                sz.KTGHELY = Adatbazis.DB.vallalat.KTGHELY.FirstOrDefault(k => k.Kod == kltsHelyListaControl.KivalasztottAzon);
            // An empty selection is stored as null, not as an empty code.
            sz.SZJALenemvonhatoKod = SZJALenemvonLista.KivalasztottAzon == "" ? null : SZJALenemvonLista.KivalasztottAzon;
            // Without an allowance only the record-level fields above are written.
            if (juttatas == null) return;

            // In EUR mode the day count, rate and euro amount are written; otherwise the manual
            // gross amount is. The manual tax base is written in both cases.
            if (EURSzerint())
            {
                juttatas.NAP = EURNapCalcBox.ValueDecimal;
                juttatas.ARFOLYAM = EURArfolyamCalcBox.ValueDecimal;
                juttatas.EURO = EUROsszegCalcBox.ValueDecimal;
            }
            else
            {
                juttatas.KeziOsszeg = BruttoJovedelemCalcBox.ValueDecimal_Kezi;
            }
            juttatas.KeziAdoAlap = AdoalapCalcBox.ValueDecimal_Kezi;
            // The four dividend advance fields are written only for dividend-type allowances.
            if (juttatas.OsztalekTipus)
            {
                sz.EgyebOsztalekElolegAlapja = OsztalekelolegAlapCalcBox.ValueDecimal;
                sz.EgyebOsztalekElolegAdoja = OsztalekelolegAdoCalcBox.ValueDecimal;
                sz.EgyebOsztalekElolegAlapjaTargyevi = OsztalekelolegTargyeviAlapCalcBox.ValueDecimal;
                sz.EgyebOsztalekElolegAdojaTargyevi = OsztalekelolegTargyeviAdoCalcBox.ValueDecimal;
            }
            // The comparison with true treats a null flag as false.
            if (sz.JOGVISZONY.VanHozottSzochjMaganszemely == true && juttatas.SzochjMaganszemelyKoteles)
                sz.MashonnanHozottSzochjMaganszemelyOsszeg = MashonnanHozotSzochjMagCalcBox.ValueDecimal;
        }

        private bool EURSzerint()
        {
            // EUR mode needs the Osszevon1 method and a non-zero LevonhatoEUR; both null and 0
            // give false.
            return juttatas.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && juttatas.LevonhatoEUR != null && juttatas.LevonhatoEUR != 0;
        }

        // a korábbról hozott (fel nem használt) családi és házas kedvezmény igénybevétele
        private void HalmozottKedvezmenyKerdes()
        {
            if (!KellCsaladiEsHazasHalmozottKerdestMutatni) return;
            // The flag is cleared before any test, so the question comes up at most once even when
            // there is nothing to ask.
            KellCsaladiEsHazasHalmozottKerdestMutatni = false;
            SZAMFEJT sz = szamfejtes.szDB;
            // For example, 5000 + 0 = 5000 triggers the question, whose default button is No; a
            // sum of 0 or less leaves the stored choice untouched.
            if (sz.ElozolegIgenybeNemVettEltartottKedv + sz.ElozolegIgenybeNemVettHazasKedv <= 0) return;
            sz.FelhalmozottCsaladiEsHazasKedvIgenybeveszi = MsgBox.Show("A személynek a korábbi hónapokból " +
                (sz.ElozolegIgenybeNemVettEltartottKedv + sz.ElozolegIgenybeNemVettHazasKedv).toStringHu() +
                " Ft fel nem használt családi és házas kedvezménye van. Ebben a számfejtésben érvényesíti?", "Kérdés",
                MsgButtons.YesNo, MsgBoxIcon.Question, MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes;
        }

        private void Figyelmeztetesek()
        {
            KozosFigyelmeztetesek(CsakMegtekintes, szamfejtes);
        }

        private void SzamfejtesEgyebForm_MegjelentEvent()
        {
            Figyelmeztetesek();
            // Focus goes to the jogcím list when it has to be chosen, otherwise to the gross
            // amount box.
            ActiveControl = UresLegyenaJogcim ? (Control)EgyebJuttatasokListaControl : BruttoJovedelemCalcBox;
        }

        private void SzamolButton_Click(object sender, EventArgs e)
        {
            Szamol();
        }

        // másik jogcím: a juttatás a jogcím beállításait kapja
        private void EgyebJuttatasokListaControl_SelectedItemChangedEvent()
        {
            // Ignored while filling, without an allowance, or in view-only mode. A non-numeric or
            // unknown id is also ignored.
            if (feltoltes || juttatas == null || CsakMegtekintes) return;
            int egyebaz;
            if (!int.TryParse(EgyebJuttatasokListaControl.KivalasztottAzon, out egyebaz)) return;
            EGYEBJUT jogcim = Adatbazis.DB.DbForintBer.EGYEBJUT.FirstOrDefault(j => j.EGYEBAZ == egyebaz);
            if (jogcim == null) return;
            // Clearing this lets the list's Validating drop its error once an id is selected.
            UresLegyenaJogcim = false;
            juttatas.EGYEBAZ = egyebaz;
            // juttatas is passed by ref, so the call may replace the field itself; the
            // recalculation then uses the new settings.
            Szamfejtes.MasolEgyebJut2Szamf(jogcim, ref juttatas);
            Szamol();
        }

        private void EgyebJuttatasokButton_Click(object sender, EventArgs e)
        {
            EgyebJuttatasokListaControl.Focus();
        }

        private void EgyebJuttatasokListaControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty string clears the error. It is set while a choice is still required or
            // nothing is selected.
            errorProviderAll.SetError(EgyebJuttatasokListaControl, UresLegyenaJogcim || EgyebJuttatasokListaControl.KivalasztottAzon == "" ? "A jogcím megadása kötelező!" : "");
        }

        private void szerzodesDatumTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OsForm.DatumValidalas(szerzodesDatumTextBox, errorProviderAll, true);
        }

        private void MegseButton_Click(object sender, EventArgs e)
        {
            // a még el nem mentett számfejtés nem marad meg
            if (!CsakMegtekintes && szamfejtes.szDB.MODDATE == null)
            {
                Adatbazis.DB.SzamfejtesTorlese(szamfejtes.szDB);
                Adatbazis.DB.SaveDB(true, true, false);
            }
            BezarEvent?.Invoke();
            Close(OsForm.MegjelenitesiMod.Lentrol);
        }
    }
}

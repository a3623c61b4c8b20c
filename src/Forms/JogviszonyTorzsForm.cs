/*
 * Edits one employment relationship of a person in a tabbed dialog. Load discards an empty
 * caller-made record, loads the data and then sets up the controls from the employment type and
 * mode. Whenever either of those changes, the Validating handlers reshape the visible fields. OK
 * runs a full validation and then a save. Any other close discards the context changes, and the
 * close event fires after every close. The linked tables (allowances, deductions, benefits,
 * history, long absence) are grids bound by reflection to the relationship's entity collections,
 * and each edited or deleted row is written to the database at once. The nested MezoTabla and
 * LapPanel lay out the labelled field tables and the page columns themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Jogviszony törzsadatai: egy személy egy jogviszonyának (JOGVISZONY) felvitele és módosítása.
    /// Ez a rész: konstruktorok, betöltés és mentés (OK/Mégse), a bezáráskor jelzett esemény, a foglalkoztatás
    /// jellegének és módjának kezelése, a teljes ellenőrzés, a jogviszonyhoz kapcsolt táblák (pótlékok, juttatások,
    /// levonások, TB-ellátások, előzmények, huzamos távollét) betöltése és soronkénti mentése.
    /// Új jogviszony: new JogviszonyTorzsForm(null, szemely).
    /// </summary>
    public partial class JogviszonyTorzsForm : OsForm
    {
        /// <summary>Az ablak bezárult (OK után DialogResult.OK, különben Cancel).</summary>
        public event JogviszonyTorzsBezarEventHandler JogviszonyTorzsBezarEvent;

        /// <summary>
        /// The edited relationship. Load may replace it, and a caller-made one without an
        /// employment type is dropped and left null, so the grid descriptors read this field every
        /// time instead of capturing it.
        /// </summary>
        private JOGVISZONY jogviszony;
        /// <summary>
        /// The owner person. A new relationship cannot be created without it.
        /// </summary>
        private SZEMELY szemely;
        /// <summary>
        /// The current company, taken once at construction.
        /// </summary>
        private VALLAL vallalt;

        // a foglalkoztatás jellege és módja, amelyre a vezérlők be vannak állítva
        private string beallitottJelleg;
        /// <summary>
        /// Together with beallitottJelleg, this records the type and mode the controls are
        /// currently configured for. While the type is still null, mode changes are ignored.
        /// </summary>
        private string beallitottMod;
        // a lapok a tervező szerinti sorrendben
        private readonly TabPage[] tervezoiLapok;

        /// <summary>
        /// Takes the person from the relationship itself. With a null relationship the person is
        /// null too, so Load refuses to open.
        /// </summary>
        public JogviszonyTorzsForm(JOGVISZONY jogviszony) : this(jogviszony, jogviszony == null ? null : jogviszony.SZEMELY)
        {
        }

        public JogviszonyTorzsForm(JOGVISZONY jogviszony, SZEMELY szemely)
        {
            InitializeComponent();
            this.jogviszony = jogviszony;
            // An explicitly passed person wins over the relationship's own.
            this.szemely = szemely ?? (jogviszony == null ? null : jogviszony.SZEMELY);
            vallalt = Adatbazis.DB.vallalat;
            // The pages are captured before anything removes a page, so
            // TervezoiAllapotVisszaallitasa can restore every page in the designer's order.
            tervezoiLapok = tabControl.TabPages.Cast<TabPage>().ToArray();

            BillentyukezelesOsFormon = true;
            EscGomb = megseButton;
            CtrlEnterGomb = okButton;
            FoTabControl = tabControl;
            GyorsTabValtas = true;
            AltalanosEventekBeallitasa(this);
            tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            // The grids are wired to their collections and the combo lists are filled here, before
            // Load runs.
            RacsokBeallitasa();
        }

        #region Betöltés, mentés, bezárás

        /// <summary>
        /// The steps run in this order: discard an empty caller-made record, check for a person,
        /// fill the lists and load the data, record the configured type and mode, then apply
        /// new-record defaults.
        /// </summary>
        private void JogviszonyTorzsForm_Load(object sender, EventArgs e)
        {
            // a hívó által létrehozott, még üres (jelleg nélküli) jogviszony helyett az AdatokBetoltese készít újat
            if (jogviszony != null && string.IsNullOrEmpty(jogviszony.FoglalkozasJellege)
                && (jogviszony.EntityState == EntityState.Added || jogviszony.EntityState == EntityState.Detached))
            {
                // An Added entity is removed from the context so that a later save does not insert
                // the empty record. A Detached one is simply dropped.
                if (jogviszony.EntityState == EntityState.Added) Adatbazis.DB.DbForintBer.DeleteObject(jogviszony);
                jogviszony = null;
            }
            bool uj = jogviszony == null;
            if (uj && szemely == null)
            {
                MsgBox.Hiba("Új jogviszony csak személyhez vehető fel!", "Hiba!");
                // Close is posted through BeginInvoke, so the form closes after the Load handler
                // has returned instead of from inside it.
                BeginInvoke((MethodInvoker)Close);
                return;
            }

            ListakBeallitasa();
            if (!AdatokBetoltese())
            {
                BeginInvoke((MethodInvoker)Close);
                return;
            }
            // Recording the loaded selections makes the Validating handlers treat them as already
            // applied, so the first validation pass does not reconfigure or reset anything.
            beallitottJelleg = foglJellListaControl.KivalasztottAzon;
            beallitottMod = foglModListaControl.KivalasztottAzon;

            if (uj)
            {
                // új jogviszony: a rejtett mezők alapértékei, biztosítási kód, szabadság a születési időből
                KontrollokAlaphelyzetbe();
                AlapertAlkMinKodokBeallitasa();
                // The handlers are called directly with null arguments, which works because
                // neither handler reads its sender or its event arguments.
                szabAlapaSzerkTextBox_Validating(null, null);
                szabTextBox_Validated(null, null);
                // Validation runs for its side effects (derived values and visibility), and the
                // errors are then cleared so that a fresh form opens without error icons.
                ValidateChildren(tabControl);
                HibakTorlese(tabControl, errorProviderAll);
            }
            else if (jogviszony.EntityState == EntityState.Added)
            {
                // A relationship that is still unsaved but already has a type keeps its type and
                // mode lists editable.
                foglJellListaControl.Enabled = foglModListaControl.Enabled = true;
            }
            eltarottPanel.Frissit(jogviszony, foglJellListaControl.KivalasztottAzon, foglModListaControl.KivalasztottAzon, szocSzovTextBox.Text == "I");
            // The long-absence table is enabled only once the relationship is no longer in the
            // Added state. The tab-change handler repeats this check.
            HuzamosTavolletGroupBox.Enabled = jogviszony.EntityState != EntityState.Added;
            ActiveControl = uj ? (Control)foglJellListaControl : belepDatumTextBox;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // a szerkesztett mező elhagyása: lefutnak a Leave/Validating eseményei
            DummyTextBox.Focus();
            // A failed validation or save returns early and leaves the dialog open with the data
            // intact. DialogResult is set only after both succeed.
            if (!TeljesValidalas(true)) return;
            if (!AdatokMentese()) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void megseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closing by the title-bar button, Esc, a failed load or any path other than OK is turned
        /// into Cancel, and the changes are discarded before the base handlers and the close event
        /// run.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                DialogResult = DialogResult.Cancel;
                ValtozasokElvetese();
            }
            base.OnFormClosed(e);
            // Subscribers are notified after the base close handling, on every close, and can tell
            // the outcome from DialogResult.
            JogviszonyTorzsBezarEvent?.Invoke();
        }

        // Mégse: a mentetlen új jogviszony és a panel új sorai kikerülnek a contextből, a meglévő jogviszony
        // (amelybe egy sikertelen mentés vagy a biztosítási kód mezője már írt) az adatbázisból újratöltődik
        private void ValtozasokElvetese()
        {
            // When a new relationship was refused or failed to load, there is nothing to discard.
            if (jogviszony == null) return;
            // The panel's own new rows are undone first. Then an Added relationship is removed
            // from the context, while a Modified one is handed to Ujratolt. Rows that the grids
            // already saved are left as they are.
            eltarottPanel.Visszavonas();
            if (jogviszony.EntityState == EntityState.Added) Adatbazis.DB.DbForintBer.DeleteObject(jogviszony);
            else if (jogviszony.EntityState == EntityState.Modified) Adatbazis.DB.Ujratolt(jogviszony);
        }

        #endregion

        #region Foglalkoztatás jellege és módja

        /// <summary>
        /// A jelleg kötelező. Első beállításkor (betöltés) a lapok és a vezérlők a jelleghez igazodnak; új jogviszonyban
        /// a jelleg váltásakor a vezérlők a tervező szerinti állapotból újra beállnak, a rejtetté váltak alapértéket kapnak.
        /// </summary>
        private void foglJellListaControl_Validating(object sender, CancelEventArgs e)
        {
            // An empty selection only sets the error. Reselecting the type that is already
            // configured changes nothing.
            string jelleg = foglJellListaControl.KivalasztottAzon;
            errorProviderAll.SetError(foglJellListaControl, jelleg == "" ? "A foglalkoztatás jellegét meg kell adni!" : "");
            if (jelleg == "" || jelleg == beallitottJelleg) return;

            // The very first configuration only applies the setup for the type. Every later change
            // first restores the designer's layout, because fields hidden under the previous type
            // have to reappear before the new configuration decides which to hide.
            bool elso = beallitottJelleg == null;
            beallitottJelleg = jelleg;
            if (elso)
            {
                KontrollKonfiguracioBeallitasa(true, true);
                return;
            }
            TervezoiAllapotVisszaallitasa();
            KontrollKonfiguracioBeallitasa(true, true);
            // a jelleg listájában nem szereplő mód helyett a lista első módja
            if (foglModListaControl.KivalasztottAzon == "")
                foglModListaControl.KivalasztottAzon = jelleg == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6
                    ? Allando.FoglalkoztatasModja.Alkalmi6 : Allando.FoglalkoztatasModja.FoFoglalkozas1;
            beallitottMod = foglModListaControl.KivalasztottAzon;
            HuzamosTavolletGroupBox.Enabled = jogviszony.EntityState != EntityState.Added;
            // Hidden controls get their default values back, and the insurance codes are
            // recomputed. Validation then runs and its errors are cleared, so the switch itself
            // shows no errors.
            KontrollokAlaphelyzetbe();
            AlapertAlkMinKodokBeallitasa();
            ValidateChildren(tabControl);
            HibakTorlese(tabControl, errorProviderAll);
            eltarottPanel.Frissit(jogviszony, jelleg, foglModListaControl.KivalasztottAzon, szocSzovTextBox.Text == "I");
        }

        /// <summary>A mód kötelező; váltásakor a tőle függő mezők (szocho-kedvezmények, KIVA, KATA, biztosítási kód) igazodnak.</summary>
        private void foglModListaControl_Validating(object sender, CancelEventArgs e)
        {
            string mod = foglModListaControl.KivalasztottAzon;
            // The missing-mode error is shown only when a type has been chosen, so an empty form
            // reports only the missing type.
            errorProviderAll.SetError(foglModListaControl, mod == "" && foglJellListaControl.KivalasztottAzon != "" ? "A foglalkoztatás módját meg kell adni!" : "");
            // A mode change before any type has been configured is ignored. The first type
            // configuration takes the mode along.
            if (mod == "" || mod == beallitottMod || beallitottJelleg == null) return;
            beallitottMod = mod;
            KontrollokLathatosaga();
            AlapertAlkMinKodokBeallitasa();
            // a mezőktől függő láthatóság újra (a KontrollokLathatosaga a csak elrejtett feliratokat is megmutatja)
            ValidateChildren(tabControl);
            HibakTorlese(tabControl, errorProviderAll);
            eltarottPanel.Frissit(jogviszony, foglJellListaControl.KivalasztottAzon, mod, szocSzovTextBox.Text == "I");
        }

        // a jelleg váltása előtt: minden lap a helyére, minden vezérlő engedélyezve és látható (ahogy a tervező hozza létre)
        private void TervezoiAllapotVisszaallitasa()
        {
            tabControl.SuspendLayout();
            // All pages are detached and then re-added in the captured order. This restores both
            // the order and any pages that the previous type had removed.
            foreach (TabPage lap in tervezoiLapok) lap.Parent = null;
            foreach (TabPage lap in tervezoiLapok) tabControl.TabPages.Add(lap);
            tabControl.ResumeLayout();
            // The control list is materialised before any changes are made, and every control
            // except the two dummies is made enabled and visible again.
            foreach (Control kontroll in OsszesKontroll(this).ToList())
            {
                if (kontroll == DummyTabControl || kontroll == DummyTextBox) continue;
                kontroll.Enabled = true;
                kontroll.Visible = true;
            }
        }

        #endregion

        #region Ellenőrzések

        /// <summary>
        /// Minden mező ellenőrzése (Validating/Validated), a jelleg és a mód megléte; hiba esetén (HibaKezeles) a hibás mező
        /// lapja előre jön és a hiba kiíródik. Igaz, ha nincs hiba.
        /// </summary>
        private bool TeljesValidalas(bool HibaKezeles)
        {
            // All child controls are validated first, and then the type and mode checks are rerun
            // directly, so their error texts are current before the errors are inspected.
            ValidateChildren(this);
            foglJellListaControl_Validating(null, null);
            foglModListaControl_Validating(null, null);

            Control hibas;
            // The result of VaneHiba is treated as "no error", and the first faulty control comes
            // back in hibas.
            bool rendben = VaneHiba(this, errorProviderAll, out hibas);
            // The mode is checked before the type, so when both are missing the type's list is the
            // control that gets reported.
            foreach (Control fejlec in new Control[] { foglModListaControl, foglJellListaControl })
            {
                if (errorProviderAll.GetError(fejlec) != "")
                {
                    rendben = false;
                    hibas = fejlec;
                }
            }
            if (rendben) return true;
            // When HibaKezeles is false, the caller only gets the answer and no page is switched.
            if (HibaKezeles) HibasKontrolKezeles(hibas);
            return false;
        }

        /// <summary>
        /// A szociális hozzájárulási adó (KIVA-s cégnél a KIVA) kedvezményei közül ugyanarra az időszakra egy jogviszonyban
        /// csak egy érvényesíthető: két bejelölt kedvezmény időszaka (a hiányzó kezdet vagy vég nyitott) nem fedheti egymást.
        /// </summary>
        private void SzocHoKedvezmenyekValidalasa()
        {
            // Each entry pairs a discount's checkbox with its optional from and to date fields.
            // Some discounts have only a month-style start field, and one has no dates at all.
            var kedvezmenyek = new[]
            {
                new { Jelolo = (Control)MunkaeroPiacraChBox, Tol = (Control)MunkaeroPiacraTolTextBox, Ig = (Control)MunkaeroPiacraIgTextBox },
                new { Jelolo = (Control)MunkaeroPiacra3GyerChBox, Tol = (Control)MunkaeroPiacra3GyerTolTextBox, Ig = (Control)MunkaeroPiacra3GyerIgTextBox },
                new { Jelolo = (Control)GyedetKovetoen3GYChBox, Tol = (Control)GyedetKovetoen3GYTolTextBox, Ig = (Control)GyedetKovetoen3GYIgTextBox },
                new { Jelolo = (Control)MegvaltozottMunkakepessegChBox, Tol = (Control)MegvaltozottMunkakepessegTolTextBox, Ig = (Control)MegvaltozottMunkakepessegIGTextBox },
                new { Jelolo = (Control)KutatoKedvChBox, Tol = (Control)KutatoKedvMTextBox, Ig = (Control)null },
                new { Jelolo = (Control)doktorjeloltekUtaniKedvTextBox, Tol = (Control)doktorjeloltekUtaniKedvMDateTextBox, Ig = (Control)null },
                new { Jelolo = (Control)egyebKozcFoglTextBox, Tol = (Control)null, Ig = (Control)null },
                new { Jelolo = (Control)VedettKoruChBox, Tol = (Control)VedettKoruMTextBox, Ig = (Control)null },
            };
            // Only visible, ticked discounts count. A missing or unparsable start becomes MinValue
            // and a missing end becomes MaxValue, so a discount with no dates overlaps any other
            // ticked one.
            var jeloltek = kedvezmenyek.Where(k => KellEMutatni(k.Jelolo) && k.Jelolo.Text == "I")
                .Select(k => new
                {
                    k.Jelolo,
                    Tol = (k.Tol == null ? null : DatumDBFormara(k.Tol.Text)) ?? DateTime.MinValue,
                    Ig = (k.Ig == null ? null : DatumDBFormara(k.Ig.Text)) ?? DateTime.MaxValue
                }).ToList();
            // Two intervals overlap when each starts no later than the other ends. For example,
            // 2024.01.01–2024.06.30 and an open-ended period from 2024.06.01 overlap, because
            // 01.01 ≤ MaxValue and 06.01 ≤ 06.30. The error goes on the panel that holds the
            // discounts.
            bool atfedes = jeloltek.Any(a => jeloltek.Any(b => a.Jelolo != b.Jelolo && a.Tol <= b.Ig && b.Tol <= a.Ig));
            errorProviderAll.SetError(szochoKIVAKEdvezmenyekLayoutPanel, atfedes
                ? "Ugyanarra az időszakra csak egy " + (SzocHoKedvLabel.Text.StartsWith("KIVA") ? "KIVA-" : "szocho-") + "kedvezmény érvényesíthető!"
                : "");
        }

        private void GyedetKovetoen3GYChBox_Validating(object sender, CancelEventArgs e)
        {
            // A hidden checkbox leaves its date fields untouched.
            if (!KellEMutatni(GyedetKovetoen3GYChBox)) return;

            bool van = GyedetKovetoen3GYChBox.Text == "I";
            foreach (Control datum in new Control[] { GyedetKovetoen3GYTolTextBox, GyedetKovetoen3GYIgTextBox })
            {
                // Unticking the box hides, disables and empties both date fields and clears their
                // errors. Ticking it shows them again.
                datum.Enabled = datum.Visible = van;
                if (van) continue;
                datum.Text = "";
                errorProviderAll.SetError(datum, "");
            }
            SzocHoKedvezmenyekValidalasa();
        }

        // nem kötelező dátum
        private void DatumTextBox_Validating(object sender, CancelEventArgs e)
        {
            Control datum = sender as Control;
            // Hidden date fields are not checked, and an empty value is accepted.
            if (datum == null || !KellEMutatni(datum)) return;
            DatumValidalas(datum, errorProviderAll, true);
        }

        // egyszerűsített foglalkoztatásban kötelező; nem lehet a belépés előtt
        private void kilepDatumTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!KellEMutatni(kilepDatumTextBox)) return;

            // Only the simplified employment type makes the exit date required. For every other
            // type an empty date passes.
            bool kotelezo = foglJellListaControl.KivalasztottAzon == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6;
            DateTime kilepes = DatumValidalas(kilepDatumTextBox, errorProviderAll, !kotelezo);
            DateTime? belepes = DatumDBFormara(belepDatumTextBox.Text);
            // A return of DateTime.MinValue means no usable exit date. The order check runs only
            // when both dates are present, and the entry date is parsed here without its own error
            // handling.
            if (kilepes != DateTime.MinValue && belepes.HasValue && kilepes < belepes.Value)
                errorProviderAll.SetError(kilepDatumTextBox, "A kilépés nem lehet korábbi a belépésnél!");
        }

        #endregion

        #region Lapok, billentyűk

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The check is repeated on every tab change, guarded against a relationship that was
            // refused at load.
            if (jogviszony != null) HuzamosTavolletGroupBox.Enabled = jogviszony.EntityState != EntityState.Added;
        }

        private void Munkakor_KeyDown(object sender, KeyEventArgs e)
        {
            // The handler for each page lists only that page's grids, so the keys act on the table
            // that is focused or on the first visible one.
            RacsBillentyu(e, huzamosTavolletGridView);
        }

        private void PotlekJuttat_KeyDown(object sender, KeyEventArgs e)
        {
            RacsBillentyu(e, berpotlekGridView, egyebJutGridView);
        }

        private void LevonasTBEllatas_KeyDown(object sender, KeyEventArgs e)
        {
            RacsBillentyu(e, levonasGridView, tbEllatasGridView);
        }

        private void MunkakoriElozmenyek_KeyDown(object sender, KeyEventArgs e)
        {
            RacsBillentyu(e, elozoHaviBerGridView, elozoMunkKorGridView, elozoMunkIdoGridView);
        }

        // a lap kijelölt táblájában: Ctrl+F új sor, Ctrl+T a sor törlése
        private void RacsBillentyu(KeyEventArgs e, params GridViewControl[] racsok)
        {
            // Only Ctrl combinations count. The focused grid is preferred, and otherwise the first
            // visible one is used.
            if (!e.Control) return;
            GridViewControl racs = racsok.FirstOrDefault(r => r.ContainsFocus) ?? racsok.FirstOrDefault(r => KellEMutatni(r));
            if (racs == null || !racs.Enabled) return;
            // The first visible column in display order receives the cursor on the new row. If
            // there is no such column, or the grid cannot add rows (NewRowIndex is -1), Ctrl+F
            // does nothing.
            DataGridViewColumn elso = racs.Columns.Cast<DataGridViewColumn>().Where(o => o.Visible).OrderBy(o => o.DisplayIndex).FirstOrDefault();
            if (e.KeyCode == Keys.F && elso != null && racs.NewRowIndex >= 0)
            {
                e.Handled = e.SuppressKeyPress = true;
                racs.Focus();
                racs.CurrentCell = racs.Rows[racs.NewRowIndex].Cells[elso.Index];
                racs.BeginEdit(true);
            }
            else if (e.KeyCode == Keys.T && racs.CurrentRow != null && !racs.CurrentRow.IsNewRow)
            {
                e.Handled = e.SuppressKeyPress = true;
                // The question defaults to the second button, so pressing Enter does not delete.
                // The row leaves the grid only if RacsSorTorlese succeeds.
                if (MsgBox.Kerdes("Törli a kijelölt sort?", "Törlés", MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes) return;
                DataGridViewRow sor = racs.CurrentRow;
                if (RacsSorTorlese(racs, sor)) racs.Rows.Remove(sor);
            }
        }

        #endregion

        #region Kapcsolt táblák

        // egy kapcsolt tábla: sorai a jogviszony egy gyűjteménye, oszlopai a sor azonos nevű mezői
        private sealed class RacsLeiro
        {
            /// <summary>
            /// This is the entity type of the rows. Its property names have to match the grid's
            /// column names.
            /// </summary>
            public Type Tipus;
            /// <summary>
            /// Returns the current relationship's collection, evaluated at call time.
            /// </summary>
            public Func<IEnumerable<EntityObject>> Sorok;
            /// <summary>
            /// Adds a new entity to that collection.
            /// </summary>
            public Action<EntityObject> Hozzaad;
        }

        /// <summary>
        /// Maps each grid to its descriptor. The shared handlers look up the sending grid here.
        /// </summary>
        private readonly Dictionary<GridViewControl, RacsLeiro> racsLeirok = new Dictionary<GridViewControl, RacsLeiro>();
        /// <summary>
        /// The culture used to turn cell text into decimals and other values.
        /// </summary>
        private static readonly CultureInfo Magyar = new CultureInfo("hu-HU");

        /// <summary>
        /// Both lambdas read the jogviszony field when they are called. So after Load replaces a
        /// new record, the grids follow the current relationship without being set up again.
        /// </summary>
        private void Racs<T>(GridViewControl racs, Func<JOGVISZONY, EntityCollection<T>> gyujtemeny) where T : EntityObject, new()
        {
            racsLeirok[racs] = new RacsLeiro
            {
                Tipus = typeof(T),
                Sorok = () => gyujtemeny(jogviszony).Cast<EntityObject>(),
                Hozzaad = sor => gyujtemeny(jogviszony).Add((T)sor)
            };
            racs.RowValidated += Racs_RowValidated;
            racs.UserDeletingRow += Racs_UserDeletingRow;
            // Grid data errors, for example a combo cell whose value is not in its list, are
            // suppressed instead of being thrown.
            racs.DataError += (s, e) => { e.ThrowException = false; };
        }

        private void RacsokBeallitasa()
        {
            Racs(huzamosTavolletGridView, j => j.HuzamosTavollet);
            Racs(berpotlekGridView, j => j.JOGPOTLEK);
            Racs(egyebJutGridView, j => j.JOGEJUT);
            Racs(levonasGridView, j => j.JOGLEVON);
            Racs(tbEllatasGridView, j => j.JOGTBELL);
            Racs(elozoHaviBerGridView, j => j.EHAVIBER);
            Racs(elozoMunkKorGridView, j => j.EMUNKAKOR);
            Racs(elozoMunkIdoGridView, j => j.EMUNKAIDO);

            DBForintBerEntities db = Adatbazis.DB.DbForintBer;
            string ceg = Globalis.AktualisVAzon;
            // Items with no company ID are shared by every company. Others are offered only to the
            // current company.
            Func<string, bool> cegeKozos = vazon => string.IsNullOrEmpty(vazon) || vazon == ceg;
            // Each table is fetched whole and then sorted in memory. The combo items carry the
            // numeric key as text plus a display name.
            KomboElemek(huzamosTavolletGridViewTAVOKAZ, db.TAVOK.ToList().OrderBy(t => t.TAVOKAZ).Select(t => new RacsElem(t.TAVOKAZ.ToString(), t.NEV)));
            KomboElemek(berpotlekGridViewPOTAZON, db.POTLEK.ToList().Where(p => cegeKozos(p.VAzon)).OrderBy(p => p.POTAZON).Select(p => new RacsElem(p.POTAZON.ToString(), p.POTNEV)));
            KomboElemek(egyebJutGridViewEGYEBAZ, db.EGYEBJUT.ToList().Where(j => cegeKozos(j.VAzon)).OrderBy(j => j.EGYEBAZ).Select(j => new RacsElem(j.EGYEBAZ.ToString(), j.EGYEBNEV)));
            KomboElemek(levonasGridViewLEVAZON, db.Levonas.ToList().Where(l => cegeKozos(l.VAzon)).OrderBy(l => l.LEVAZON).Select(l => new RacsElem(l.LEVAZON.ToString(), l.LEVNEV)));
            KomboElemek(tbEllatasGridViewELLAZON, db.TBELLATAS.ToList().OrderBy(t => t.ELLAZON).Select(t => new RacsElem(t.ELLAZON.ToString(), t.ELLNEV)));
            KomboElemek(elozoMunkIdoGridViewMUNKATR, new Allando.MunkaidoTipus().Select(m => new RacsElem(m.Azon, m.Szoveg)));
        }

        private static void KomboElemek(DataGridViewComboBoxColumn oszlop, IEnumerable<RacsElem> elemek)
        {
            // The old items are cleared first, so a repeated call replaces the list instead of
            // appending to it.
            oszlop.Items.Clear();
            oszlop.Items.AddRange(elemek.Cast<object>().ToArray());
        }

        private void HuzamosTavolletDataGridBetoltese() { RacsBetoltese(huzamosTavolletGridView); }
        private void EgyebJuttatasokGridBetoltese() { RacsBetoltese(egyebJutGridView); }
        private void BerpotlekGridBetoltese() { RacsBetoltese(berpotlekGridView); }
        private void LevGridBetoltese() { RacsBetoltese(levonasGridView); }
        private void TBellatasokGridBetoltese() { RacsBetoltese(tbEllatasGridView); }
        private void ElozoHaviBerDataGridBetoltese() { RacsBetoltese(elozoHaviBerGridView); }
        private void ElozoMunkKorDataGridBetoltese() { RacsBetoltese(elozoMunkKorGridView); }
        private void ElozoMunkIdoDataGridBetoltese() { RacsBetoltese(elozoMunkIdoGridView); }

        /// <summary>
        /// Rebuilds the grid from the collection. Each row's Tag holds its entity, which tells
        /// Racs_RowValidated whether to update or insert and tells deletion what to remove.
        /// </summary>
        private void RacsBetoltese(GridViewControl racs)
        {
            RacsLeiro leiro = racsLeirok[racs];
            racs.Rows.Clear();
            // With no relationship, the grid is left empty.
            if (jogviszony == null) return;
            // The collection is snapshotted before the rows are added.
            foreach (EntityObject sor in leiro.Sorok().ToList())
            {
                DataGridViewRow racsSor = racs.Rows[racs.Rows.Add()];
                racsSor.Tag = sor;
                foreach (DataGridViewColumn oszlop in racs.Columns)
                {
                    // Every column's Name has to be a property of the entity type, because the
                    // value is read by reflection.
                    object ertek = leiro.Tipus.GetProperty(oszlop.Name).GetValue(sor, null);
                    DataGridViewComboBoxColumn kombo = oszlop as DataGridViewComboBoxColumn;
                    // A combo cell receives the list item matching the stored code as text. Any
                    // other cell receives formatted text.
                    racsSor.Cells[oszlop.Index].Value = kombo != null ? RacsElem.Keres(kombo, Convert.ToString(ertek)) : CellaErtek(ertek);
                }
            }
            racs.ValidateAllCell();
        }

        private static object CellaErtek(object ertek)
        {
            if (ertek == null) return null;
            if (ertek is DateTime) return ((DateTime)ertek).toStringSpecHu();
            // Decimals show up to two decimals with a Hungarian comma. For example, 1234.5 gives
            // "1234,5" and 2 gives "2".
            if (ertek is decimal) return ((decimal)ertek).ToString("0.##", Magyar);
            return Convert.ToString(ertek, Magyar);
        }

        // a sor mentése, ha minden cellája értelmezhető (a nem nullázható számok és dátumok kötelezők)
        private void Racs_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            GridViewControl racs = (GridViewControl)sender;
            // The index guards ignore events for rows that have already been removed.
            if (e.RowIndex < 0 || e.RowIndex >= racs.Rows.Count) return;
            DataGridViewRow sor = racs.Rows[e.RowIndex];
            if (sor.IsNewRow || jogviszony == null) return;
            // A row that TeljesenUresSorTorles reports as empty, and that has no entity yet, is
            // not saved.
            if (TeljesenUresSorTorles(sor) && sor.Tag == null) return;

            RacsLeiro leiro = racsLeirok[racs];
            Dictionary<string, object> ertekek = new Dictionary<string, object>();
            bool hibas = false;
            foreach (DataGridViewColumn oszlop in racs.Columns)
            {
                DataGridViewCell cella = sor.Cells[oszlop.Index];
                Type tipus = leiro.Tipus.GetProperty(oszlop.Name).PropertyType;
                object ertek;
                // The code of a combo item, or the cell text, is parsed against the property's
                // type. A non-empty result is the error message for that cell.
                string hiba = CellaErtelmezese(RacsElem.Kod(cella.Value).Trim(), tipus, out ertek);
                cella.ErrorText = hiba;
                if (hiba != "") hibas = true;
                else ertekek[oszlop.Name] = ertek;
            }
            racs.ValidateAllCell();
            // If any cell is wrong, nothing is written. The errors stay shown on the cells.
            if (hibas) return;

            EntityObject entitas = sor.Tag as EntityObject;
            bool uj = entitas == null;
            // The entity type always has a parameterless constructor, because Racs requires new().
            if (uj) entitas = (EntityObject)Activator.CreateInstance(leiro.Tipus);
            bool valtozott = uj;
            foreach (KeyValuePair<string, object> ertek in ertekek)
            {
                System.Reflection.PropertyInfo mezo = leiro.Tipus.GetProperty(ertek.Key);
                // Equals compares the boxed values, so an unchanged field is not written again. An
                // existing row with no differences skips the save entirely.
                if (Equals(mezo.GetValue(entitas, null), ertek.Value)) continue;
                mezo.SetValue(entitas, ertek.Value, null);
                valtozott = true;
            }
            if (!valtozott) return;
            System.Reflection.PropertyInfo modDate = leiro.Tipus.GetProperty("MODDATE"), modNev = leiro.Tipus.GetProperty("MODNEV");
            // Audit fields are stamped only when the entity type has properties with these names.
            if (modDate != null) modDate.SetValue(entitas, DateTime.Now, null);
            if (modNev != null) modNev.SetValue(entitas, Globalis.Felhasznalo.Nev, null);
            if (uj)
            {
                // Storing the new entity in Tag makes the next edit of this row an update instead
                // of a second insert.
                leiro.Hozzaad(entitas);
                sor.Tag = entitas;
            }
            Adatbazis.DB.SaveDB(true, true, true);
        }

        private static string CellaErtelmezese(string szoveg, Type tipus, out object ertek)
        {
            ertek = null;
            // Non-nullable value types are required. Nullable types and strings may be empty.
            Type alap = Nullable.GetUnderlyingType(tipus);
            bool kotelezo = alap == null && tipus.IsValueType;
            alap = alap ?? tipus;
            if (alap == typeof(string))
            {
                // An empty string is stored as null rather than "".
                ertek = szoveg == "" ? null : szoveg;
                return "";
            }
            if (szoveg == "")
            {
                if (!kotelezo) return "";
                // An empty required decimal becomes 0. Any other empty required type is an error.
                if (alap == typeof(decimal)) { ertek = 0m; return ""; }
                return "Kötelező adat!";
            }
            if (alap == typeof(DateTime))
            {
                DateTime? datum = DatumDBFormara(szoveg);
                ertek = datum;
                return datum.HasValue ? "" : "Hibás dátum! (éééé.hh.nn)";
            }
            decimal szam;
            // Spaces are removed before parsing, so "1 500" reads as 1500.
            if (!Segedeszkoz.tryToDecimal(szoveg.Replace(" ", ""), out szam)) return "Hibás szám!";
            try
            {
                // Convert.ChangeType rounds half to even for integer targets, so 2.5 becomes 2. A
                // value out of range for the target type, such as 300 for a byte, throws and is
                // reported as a bad number.
                ertek = Convert.ChangeType(szam, alap, Magyar);
                return "";
            }
            catch (Exception)
            {
                return "Hibás szám!";
            }
        }

        private void Racs_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // If the database delete fails, the grid's own deletion is cancelled and the row
            // stays.
            if (!RacsSorTorlese((GridViewControl)sender, e.Row)) e.Cancel = true;
        }

        private bool RacsSorTorlese(GridViewControl racs, DataGridViewRow sor)
        {
            EntityObject entitas = sor.Tag as EntityObject;
            // A row that was never saved can be removed without touching the database.
            if (entitas == null) return true;
            try
            {
                // The delete is committed at once. On failure the entity is passed to Ujratolt and
                // false keeps the grid row.
                Adatbazis.DB.DbForintBer.DeleteObject(entitas);
                Adatbazis.DB.SaveDB(true, true, false);
                return true;
            }
            catch (Exception)
            {
                Adatbazis.DB.Ujratolt(entitas);
                return false;
            }
        }

        #endregion

        #region Elrendezés

        // A tárolók maguk rendezik el a regisztrált elemeiket; a többi gyermekük (a Mono ErrorProvider-e
        // a hibás vezérlő szülőjébe tett ikonablaka) a helyén marad. Nyilvánosak: az OsForm hibakeresése
        // csak nyilvános típusú vezérlőn keres hibát (a mezőtáblán is lehet).

        /// <summary>
        /// Címzett mezőtábla: soronként felirat és mező (vagy egymás mellett több mező). Párosított feliratnál
        /// a felirat a mezővel együtt látszik, és ha a mező le van tiltva, szürke (a kód csak a mezőt kapcsolja). Az elrejtett sorok
        /// helye nem marad üresen; a tábla mérete a tartalmáé.
        /// </summary>
        public sealed class MezoTabla : Panel
        {
            /// <summary>
            /// A title or note row has a label and an empty field array. A field row has the label,
            /// which may be null, followed by one or more fields.
            /// </summary>
            private sealed class Sor_
            {
                public Control Felirat;
                public Control[] Mezok;
            }

            private readonly List<Sor_> sorok = new List<Sor_>();
            /// <summary>
            /// Tavolsag is the vertical gap between rows. IkonHely is the width kept free to the
            /// right of the last field for the error icon.
            /// </summary>
            private const int Tavolsag = 4, IkonHely = 22;

            public MezoTabla()
            {
                Margin = new Padding(3, 3, 12, 10);
                // The panel starts tiny. OnLayout sizes it to its contents when it is not docked.
                Size = new Size(10, 10);
            }

            /// <summary>
            /// Rows are laid out in the order they are added.
            /// </summary>
            private void UjSor(Control felirat, params Control[] mezok)
            {
                sorok.Add(new Sor_ { Felirat = felirat, Mezok = mezok });
                if (felirat != null) Controls.Add(felirat);
                foreach (Control mezo in mezok) Controls.Add(mezo);
            }

            public void Cim(string szoveg)
            {
                if (string.IsNullOrEmpty(szoveg)) return;
                // An empty title adds no row. Otherwise a bold label is created from the panel's
                // font.
                Cim(new Label { Text = szoveg, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
            }

            public void Cim(Label cim)
            {
                cim.AutoSize = true;
                UjSor(cim);
            }

            public void Megjegyzes(Label megjegyzes)
            {
                megjegyzes.AutoSize = true;
                megjegyzes.ForeColor = SystemColors.GrayText;
                UjSor(megjegyzes);
            }

            public void Sor(Label felirat, Control mezo, bool parositott)
            {
                Sor(felirat, new[] { mezo }, parositott);
            }

            public void Sor(Label felirat, Control[] mezok, bool parositott)
            {
                UjSor(felirat, mezok);
                if (!parositott) return;
                // A paired label is visible if any of its fields is visible by its own flag, and
                // enabled if any of them is enabled. It is updated only when a field's state
                // changes, not at the time of the call.
                EventHandler igazit = (s, e) =>
                {
                    felirat.Visible = mezok.Any(SajatLathatosag);
                    felirat.Enabled = mezok.Any(m => m.Enabled);
                };
                foreach (Control mezo in mezok)
                {
                    mezo.EnabledChanged += igazit;
                    mezo.VisibleChanged += igazit;
                }
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                // The label column is as wide as the widest visible label in a row that has
                // fields, plus 6. For example, labels 80 and 120 pixels wide give 126.
                int feliratSzelesseg = sorok.Where(r => r.Mezok.Length > 0 && r.Felirat != null && SajatLathatosag(r.Felirat))
                    .Select(r => r.Felirat.PreferredSize.Width).DefaultIfEmpty(0).Max() + 6;
                int y = Padding.Top + 2, szelesseg = 0;
                foreach (Sor_ sor in sorok)
                {
                    List<Control> latszo = sor.Mezok.Where(SajatLathatosag).ToList();
                    bool feliratLatszik = sor.Felirat != null && SajatLathatosag(sor.Felirat);
                    // A row whose label and fields are all hidden takes no space.
                    if (!feliratLatszik && latszo.Count == 0) continue;
                    int magassag = Math.Max(feliratLatszik ? sor.Felirat.PreferredSize.Height : 0, latszo.Select(m => m.Height).DefaultIfEmpty(0).Max());
                    int x = Padding.Left + 2;
                    if (sor.Mezok.Length == 0)
                    {
                        // Title and note rows start at the left edge and get 2 extra pixels of
                        // spacing.
                        sor.Felirat.Location = new Point(x, y + 2);
                        szelesseg = Math.Max(szelesseg, x + sor.Felirat.PreferredSize.Width);
                        y += magassag + Tavolsag + 2;
                        continue;
                    }
                    // The label and the fields are centred vertically in the row's height. For
                    // example, a 15-pixel label beside a 20-pixel field sits 2 pixels lower.
                    if (feliratLatszik) sor.Felirat.Location = new Point(x, y + (magassag - sor.Felirat.PreferredSize.Height) / 2);
                    x += feliratSzelesseg;
                    foreach (Control mezo in latszo)
                    {
                        mezo.Location = new Point(x, y + (magassag - mezo.Height) / 2);
                        x += mezo.Width + 6;
                    }
                    // The panel's width is the furthest row end plus the icon space.
                    szelesseg = Math.Max(szelesseg, x + IkonHely);
                    y += magassag + Tavolsag;
                }
                if (Dock == DockStyle.None)
                {
                    Size uj = new Size(szelesseg + Padding.Right, y + Padding.Bottom + 2);
                    // The size is assigned only when it differs, which avoids a needless resize
                    // and another layout pass.
                    if (uj != Size) Size = uj;
                }
            }
        }

        /// <summary>
        /// Egy lap tartalma: az elemek (mezőtáblák, csoportok, gombok) felülről lefelé, és ha a lap alja elfogy, a következő oszlopban.
        /// </summary>
        public sealed class LapPanel : Panel
        {
            public LapPanel()
            {
                // AutoScroll lets the columns run past the visible width.
                AutoScroll = true;
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                int x = 6, y = 6, oszlopSzelesseg = 0;
                // UserControl children are left where they are. Hidden children take no space.
                foreach (Control elem in Controls.Cast<Control>().Where(c => !(c is UserControl) && SajatLathatosag(c)))
                {
                    // a lap magassága a görgetősáv nélkül (a sáv megjelenése ne rendezze át a lapot)
                    if (y > 6 && y + elem.Height > Height - SystemInformation.HorizontalScrollBarHeight - 4)
                    {
                        x += oszlopSzelesseg + 12;
                        y = 6;
                        oszlopSzelesseg = 0;
                    }
                    // Adding AutoScrollPosition, which is negative while scrolled, keeps the
                    // positions correct in a scrolled page.
                    Point hely = new Point(x + AutoScrollPosition.X, y + AutoScrollPosition.Y);
                    if (elem.Location != hely) elem.Location = hely;
                    // Each element's bottom margin sets the gap below it. A column is as wide as
                    // its widest element, and the next column starts 12 pixels to its right.
                    y += elem.Height + elem.Margin.Bottom;
                    oszlopSzelesseg = Math.Max(oszlopSzelesseg, elem.Width);
                }
            }
        }

        #endregion
    }
}

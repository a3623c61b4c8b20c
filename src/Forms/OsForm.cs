using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A program ablakainak őse: felugró megjelenítés a főablak fölött, gombok billentyűkről,
    /// dátum- és egyéb ellenőrzések, közös hibajelző (errorProviderAll) és tooltip.
    /// </summary>
    public partial class OsForm : Form
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(OsForm));

        /// <summary>Honnan csússzon be (ill. merre csússzon ki) az ablak.</summary>
        public enum MegjelenitesiMod { Jobbrol, Lentrol, Fentrol, Balrol }

        public delegate void MegjelentEventHandler();
        /// <summary>Az ablak megjelent (a beúszás után).</summary>
        public event MegjelentEventHandler MegjelentEvent;

        /// <summary>Betöltés/animáció fut: addig a billentyűparancsok nem hatnak.</summary>
        public static bool AnimacioFolyamatban { get; set; }

        protected IContainer components;
        private readonly Container sajatKomponensek = new Container();
        protected ErrorProvider errorProviderAll;
        protected ToolTip toolTip;

        private const int AnimacioLepesek = 8;
        private Point? beuszasCel;

        public OsForm()
        {
            errorProviderAll = new ErrorProvider(sajatKomponensek) { ContainerControl = this };
            toolTip = new ToolTip(sajatKomponensek);
            KeyPreview = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) sajatKomponensek.Dispose();
            base.Dispose(disposing);
        }

        #region Megjelenítés

        /// <summary>Az ablak alapértelmezett beúszási iránya.</summary>
        public MegjelenitesiMod Megjelenites { get; set; }

        /// <summary>Keret színe és vastagsága (0: nincs keret).</summary>
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderWidth <= 0) return;
            using (Pen toll = new Pen(BorderColor, BorderWidth) { Alignment = PenAlignment.Inset })
            {
                e.Graphics.DrawRectangle(toll, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        /// <summary>
        /// A formot a főablak közepére teszi és megjeleníti (Merrol felől beúszva, ha Animacio).
        /// Modalis: a hívó ablak letiltva marad, amíg ez be nem zárul. A hívás nem vár: erre való a VarAmigKeszenlesz.
        /// </summary>
        public static void PopupFormBeallitas(Form form, MegjelenitesiMod Merrol, bool Animacio = true, bool Modalis = false)
        {
            Rectangle fo = Program.foForm != null && !Program.foForm.IsDisposed ? Program.foForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            Rectangle kepernyo = Screen.FromRectangle(fo).WorkingArea;
            Point cel = new Point(
                Math.Max(kepernyo.X, Math.Min(fo.X + (fo.Width - form.Width) / 2, kepernyo.Right - form.Width)),
                Math.Max(kepernyo.Y, Math.Min(fo.Y + (fo.Height - form.Height) / 2, kepernyo.Bottom - form.Height)));
            form.StartPosition = FormStartPosition.Manual;
            OsForm osForm = form as OsForm;
            if (osForm == null)
            {
                form.Location = cel;
                Megmutat(form, Modalis);
                return;
            }
            osForm.Megjelenites = Merrol;
            osForm.beuszasCel = Animacio ? cel : (Point?)null;
            osForm.Location = Animacio ? osForm.Eltolva(cel, Merrol) : cel;
            osForm.Show(Modalis);
        }

        /// <summary>Megjeleníti az ablakot a hívó ablak fölött; Modal: a hívó letiltva, amíg ez nyitva van.</summary>
        public virtual void Show(bool Modal)
        {
            Megmutat(this, Modal);
        }

        private static void Megmutat(Form form, bool modalis)
        {
            Form tulajdonos = Form.ActiveForm != null && Form.ActiveForm != form ? Form.ActiveForm : Program.foForm;
            if (tulajdonos == null || tulajdonos == form || tulajdonos.IsDisposed)
            {
                form.Show();
                return;
            }
            if (modalis)
            {
                tulajdonos.Enabled = false;
                form.FormClosed += (s, e) => { tulajdonos.Enabled = true; tulajdonos.Activate(); };
            }
            form.Show(tulajdonos);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (beuszasCel.HasValue) Csusztat(beuszasCel.Value);
            beuszasCel = null;
            MegjelentEvent?.Invoke();
        }

        /// <summary>Kicsúszik Merre felé, majd bezárul.</summary>
        public void Close(MegjelenitesiMod Merre)
        {
            if (Visible && WindowState == FormWindowState.Normal) Csusztat(Eltolva(Location, Merre));
            Close();
        }

        /// <summary>Vár (az üzenetek feldolgozása mellett), amíg az ablak be nem zárul vagy el nem rejtik.</summary>
        public void VarAmigKeszenlesz()
        {
            while (!IsDisposed && Visible)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private Point Eltolva(Point hely, MegjelenitesiMod irany)
        {
            switch (irany)
            {
                case MegjelenitesiMod.Jobbrol: return new Point(hely.X + Width / 3, hely.Y);
                case MegjelenitesiMod.Balrol: return new Point(hely.X - Width / 3, hely.Y);
                case MegjelenitesiMod.Fentrol: return new Point(hely.X, hely.Y - Height / 3);
                default: return new Point(hely.X, hely.Y + Height / 3);
            }
        }

        private void Csusztat(Point hova)
        {
            Point honnan = Location;
            AnimacioFolyamatban = true;
            try
            {
                for (int lepes = 1; lepes <= AnimacioLepesek; lepes++)
                {
                    Location = new Point(honnan.X + (hova.X - honnan.X) * lepes / AnimacioLepesek,
                                         honnan.Y + (hova.Y - honnan.Y) * lepes / AnimacioLepesek);
                    Update();
                    Thread.Sleep(10);
                }
            }
            finally
            {
                AnimacioFolyamatban = false;
            }
        }

        #endregion

        #region Billentyűkezelés

        /// <summary>Az alábbi gombokat az OsForm nyomja meg a billentyűkre.</summary>
        public bool BillentyukezelesOsFormon { get; set; }
        public Button EscGomb { get; set; }          // Esc
        public Button EnterGomb { get; set; }        // Enter (nem szövegmezőben)
        public Button CtrlEnterGomb { get; set; }    // Ctrl+Enter
        public Button CtrlTorlesGomb { get; set; }   // Ctrl+T
        public Button CtrlNyomtatGomb { get; set; }  // Ctrl+N
        public Button TorlesGomb { get; set; }       // T (nem szövegmezőben)
        public Button FelvitelGomb { get; set; }     // F (nem szövegmezőben)
        public Button ModositGomb { get; set; }      // M (nem szövegmezőben)
        public Button RiportGomb { get; set; }       // L (nem szövegmezőben)

        /// <summary>GyorsTabValtas: Ctrl+Tab / Ctrl+Shift+Tab lapoz a FoTabControl fülei között.</summary>
        public TabControl FoTabControl { get; set; }
        public bool GyorsTabValtas { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (AnimacioFolyamatban) return true;
            if (BillentyukezelesOsFormon && Billentyuparancs(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private bool Billentyuparancs(Keys billentyu)
        {
            Control aktiv = BelsoAktiv(ActiveControl);
            // cellaszerkesztés, lenyitott lista: az Esc és az Enter az övék
            bool szerkeszt = aktiv is IDataGridViewEditingControl || (aktiv is ComboBox && ((ComboBox)aktiv).DroppedDown);
            bool szovegben = EzTextBoxJellegu(aktiv);
            Button gomb = null;
            switch (billentyu)
            {
                case Keys.Escape: gomb = szerkeszt ? null : EscGomb; break;
                case Keys.Enter: gomb = szovegben ? null : EnterGomb; break;
                case Keys.Control | Keys.Enter: gomb = CtrlEnterGomb; break;
                case Keys.Control | Keys.T: gomb = CtrlTorlesGomb; break;
                case Keys.Control | Keys.N: gomb = CtrlNyomtatGomb; break;
                case Keys.T: gomb = szovegben ? null : TorlesGomb; break;
                case Keys.F: gomb = szovegben ? null : FelvitelGomb; break;
                case Keys.M: gomb = szovegben ? null : ModositGomb; break;
                case Keys.L: gomb = szovegben ? null : RiportGomb; break;
                case Keys.Control | Keys.Tab:
                case Keys.Control | Keys.Shift | Keys.Tab:
                    if (!GyorsTabValtas || FoTabControl == null || FoTabControl.TabCount == 0) return false;
                    int irany = (billentyu & Keys.Shift) == Keys.Shift ? -1 : 1;
                    FoTabControl.SelectedIndex = (FoTabControl.SelectedIndex + irany + FoTabControl.TabCount) % FoTabControl.TabCount;
                    return true;
            }
            if (gomb == null || !gomb.Visible || !gomb.Enabled) return false;
            gomb.PerformClick();
            return true;
        }

        // a felhasználói vezérlőkön (ListaUserControl…) belül a ténylegesen aktív vezérlő
        private static Control BelsoAktiv(Control kontroll)
        {
            while (kontroll is ContainerControl && ((ContainerControl)kontroll).ActiveControl != null)
                kontroll = ((ContainerControl)kontroll).ActiveControl;
            return kontroll;
        }

        /// <summary>Szöveget fogad-e a vezérlő (ott a betűk gépelésre valók, nem gyorsgombok).</summary>
        public static bool EzTextBoxJellegu(Control kontroll)
        {
            kontroll = BelsoAktiv(kontroll);
            return kontroll is TextBoxBase || kontroll is ComboBox || kontroll is UpDownBase
                || kontroll is DateTimePicker || kontroll is IDataGridViewEditingControl;
        }

        /// <summary>A szövegmezőkbe lépve kijelöli a tartalmukat.</summary>
        public void AltalanosEventekBeallitasa(Control szulo)
        {
            foreach (Control kontroll in OsszesKontroll(szulo).OfType<TextBoxBase>())
                kontroll.Enter += TextBoxs_Enter;
        }

        protected void TextBoxs_Enter(object sender, EventArgs e)
        {
            TextBoxBase szoveg = sender as TextBoxBase;
            if (szoveg == null) return;
            // az egérkattintás is mozgatja a kurzort: a kijelölés utána fusson
            if (szoveg.IsHandleCreated) szoveg.BeginInvoke((MethodInvoker)szoveg.SelectAll);
            else szoveg.SelectAll();
        }

        #endregion

        #region Ellenőrzések

        private const string TolIgHiba = "A kezdő dátum nem lehet későbbi a záró dátumnál!";
        private const string ErvenytelenDBErtekHiba = "Az adatbázisban tárolt érték nem szerepel a listában, válasszon újat!";

        private static bool UresDatum(string szoveg)
        {
            return (szoveg ?? "").Trim(' ', '.', ':', '_').Length == 0;
        }

        /// <summary>"éééé.hh.nn" (vagy "ééééhhnn") szöveg az adatbázisba: üres vagy hibás szövegre null.</summary>
        public static DateTime? DatumDBFormara(string szoveg)
        {
            return UresDatum(szoveg) ? null : Segedeszkoz.DatumStringbol(szoveg.Trim());
        }

        /// <summary>
        /// A vezérlő dátumát (Ido: "óó:pp" időpontját) ellenőrzi és a hibát a hibajelzőre (ha nem null) teszi.
        /// Üres vagy hibás értékre DateTime.MinValue.
        /// </summary>
        public static DateTime DatumValidalas(Control kontroll, ErrorProvider hibaJelzo, bool LehetUres = false, bool Ido = false)
        {
            DateTime ertek = DateTime.MinValue;
            string hiba = "";
            if (UresDatum(kontroll.Text))
            {
                if (!LehetUres) hiba = Ido ? "Az időpont megadása kötelező!" : "A dátum megadása kötelező!";
            }
            else if (Ido)
            {
                string[] reszek = kontroll.Text.Trim().Split(':');
                int ora, perc;
                if (reszek.Length == 2 && int.TryParse(reszek[0], out ora) && int.TryParse(reszek[1], out perc)
                    && ora >= 0 && perc >= 0 && perc < 60 && (ora < 24 || (ora == 24 && perc == 0)))
                    ertek = DateTime.MinValue.AddMinutes(ora * 60 + perc);
                else
                    hiba = "Hibás időpont! (óó:pp)";
            }
            else
            {
                DateTime? datum = DatumDBFormara(kontroll.Text);
                if (datum.HasValue) ertek = datum.Value;
                else hiba = "Hibás dátum! (éééé.hh.nn)";
            }
            if (hibaJelzo != null) hibaJelzo.SetError(kontroll, hiba);
            return ertek;
        }

        /// <summary>
        /// Kezdő és záró dátum sorrendje: a hiba az éppen ellenőrzött mezőre kerül (TolValidalas: a kezdőre).
        /// Üres vagy hibás dátum mellett nincs sorrendhiba.
        /// </summary>
        public static void TolIgDatumEllenorzes(Control tol, Control ig, bool TolValidalas, ErrorProvider hibaJelzo)
        {
            Control ellenorzott = TolValidalas ? tol : ig;
            Control masik = TolValidalas ? ig : tol;
            DateTime? kezdet = DatumDBFormara(tol.Text), veg = DatumDBFormara(ig.Text);
            if (hibaJelzo.GetError(masik) == TolIgHiba) hibaJelzo.SetError(masik, "");
            if (kezdet.HasValue && veg.HasValue && kezdet.Value > veg.Value) hibaJelzo.SetError(ellenorzott, TolIgHiba);
            else if (hibaJelzo.GetError(ellenorzott) == TolIgHiba) hibaJelzo.SetError(ellenorzott, "");
        }

        /// <summary>A listában nem szereplő adatbázis-érték jelzése a hibajelzőn (null: csak naplóz).</summary>
        public static void ErvenytelenDBErtek(Control kontroll, ErrorProvider hibaJelzo)
        {
            log.Warn("Érvénytelen adatbázis-érték: " + kontroll.Name);
            if (hibaJelzo != null) hibaJelzo.SetError(kontroll, ErvenytelenDBErtekHiba);
        }

        /// <summary>Mint fent; Jelolni: az errorProviderAll-on is megjelöli.</summary>
        public void ErvenytelenDBErtek(Control kontroll, bool Jelolni)
        {
            ErvenytelenDBErtek(kontroll, Jelolni ? errorProviderAll : null);
        }

        public void ErvenytelenDBErtekAll(Control kontroll)
        {
            ErvenytelenDBErtek(kontroll, errorProviderAll);
        }

        /// <summary>A vezérlő elhagyásakor leveszi róla az érvénytelen adatbázis-érték jelzését (a többi hibáját nem).</summary>
        protected void ErvenytelenDBErtek_Leave(object sender, EventArgs e)
        {
            Control kontroll = sender as Control;
            if (kontroll != null && errorProviderAll.GetError(kontroll) == ErvenytelenDBErtekHiba) errorProviderAll.SetError(kontroll, "");
        }

        /// <summary>
        /// Látszik-e (kell-e kezelni) a vezérlő: a program a Visible-t és az Enabled-et együtt állítja,
        /// és az Enabled a szülőket is figyeli (a rejtett fülre tett lapokat is), a form megjelenése előtt is.
        /// DefNonVisibleHasznalt: az elrejtett (saját Visible-je hamis) vezérlő sem kell; a nem látszó fülön,
        /// a még meg nem jelent formon lévő vezérlő ettől még kell.
        /// </summary>
        public static bool KellEMutatni(Control kontroll, bool DefNonVisibleHasznalt = false)
        {
            if (kontroll == null || !kontroll.Enabled) return false;
            return !DefNonVisibleHasznalt || SajatLathatosag(kontroll);
        }

        private static readonly FieldInfo monoLathato = typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo netAllapot = typeof(Control).GetMethod("GetState", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(int) }, null);

        /// <summary>
        /// A vezérlő saját Visible értéke (a Visible a szülők láthatóságát is figyeli): Mono is_visible, .NET GetState(STATE_VISIBLE).
        /// </summary>
        public static bool SajatLathatosag(Control kontroll)
        {
            if (monoLathato != null) return (bool)monoLathato.GetValue(kontroll);
            if (netAllapot != null) return (bool)netAllapot.Invoke(kontroll, new object[] { 0x2 });
            return kontroll.Visible;
        }

        /// <summary>
        /// A szülő összes vezérlője a tárolókon (panel, csoport, fül) át; az összetett vezérlők
        /// (felhasználói vezérlő, rács) belsejét nem bontja ki.
        /// </summary>
        public static IEnumerable<Control> OsszesKontroll(Control szulo)
        {
            // pillanatkép: a bejárás közben (pl. SetError hatására) a szülőbe kerülő vezérlők nem zavarják meg;
            // a Mono ErrorProvider-ének ikonablakai nem a form vezérlői
            foreach (Control kontroll in szulo.Controls.Cast<Control>().ToList())
            {
                if (kontroll.GetType().DeclaringType == typeof(ErrorProvider)) continue;
                yield return kontroll;
                if (kontroll is Panel || kontroll is GroupBox || kontroll is TabControl || kontroll is SplitContainer)
                    foreach (Control belso in OsszesKontroll(kontroll))
                        yield return belso;
            }
        }

        private static readonly MethodInfo onValidating = typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo onValidated = typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Csak a szülőn belüli vezérlők Validating/Validated eseményeit futtatja; hamis, ha valamelyik visszautasított.</summary>
        public bool ValidateChildren(Control szulo)
        {
            bool rendben = true;
            foreach (Control kontroll in OsszesKontroll(szulo).Where(k => k.CausesValidation).ToList())
            {
                CancelEventArgs e = new CancelEventArgs();
                onValidating.Invoke(kontroll, new object[] { e });
                if (e.Cancel) rendben = false;
                else onValidated.Invoke(kontroll, new object[] { EventArgs.Empty });
            }
            return rendben;
        }

        /// <summary>Igaz, ha a szülőn belül nincs hibás (engedélyezett) vezérlő; különben elsoHibas az első.</summary>
        public static bool VaneHiba(Control szulo, ErrorProvider hibaJelzo, out Control elsoHibas)
        {
            elsoHibas = HibaJelolhetok(szulo).FirstOrDefault(k => k.Enabled && hibaJelzo.GetError(k) != "");
            return elsoHibas == null;
        }

        // Amire hiba tehető. (A Mono ErrorProvider-e a lekérdezett vezérlő szülőjébe ikonablakot tesz:
        // a fülre nem lehet, a saját belső ablakaira nem kell; ezért lista, nem bejárás közben.)
        private static List<Control> HibaJelolhetok(Control szulo)
        {
            return OsszesKontroll(szulo).Where(k => !(k is TabPage) && !(k is Label) && k.GetType().IsVisible).ToList();
        }

        /// <summary>A hibás vezérlő fülét előre hozza, ráteszi a fókuszt és kiírja a hibát.</summary>
        public void HibasKontrolKezeles(Control hibasKontrol)
        {
            if (hibasKontrol == null) return;
            for (Control kontroll = hibasKontrol; kontroll != null && kontroll != this; kontroll = kontroll.Parent)
            {
                TabPage lap = kontroll as TabPage;
                if (lap != null && lap.Parent is TabControl) ((TabControl)lap.Parent).SelectedTab = lap;
            }
            hibasKontrol.Focus();
            MsgBox.Figyelmeztetes(errorProviderAll.GetError(hibasKontrol), "Hibás adat!");
        }

        public static void HibakTorlese(Control szulo, ErrorProvider hibaJelzo)
        {
            if (!(szulo is TabPage)) hibaJelzo.SetError(szulo, "");
            foreach (Control kontroll in HibaJelolhetok(szulo)) hibaJelzo.SetError(kontroll, "");
        }

        #endregion

        /// <summary>Üzenet a felhasználónak az ablak címével: Hiba esetén hibaként, egyébként figyelmeztetésként.</summary>
        public void Uzenet(string szoveg, bool Hiba = false)
        {
            if (Hiba) MsgBox.Hiba(szoveg, Text);
            else MsgBox.Figyelmeztetes(szoveg, Text);
        }

        /// <summary>Cégválasztó lista: a cégek kód és név szerint, elöl (ha nem MindenCegNelkul) az üres "minden cég" elemmel.</summary>
        public static void CegSzuroBetoltes(ListaUserControl lista, bool MindenCegNelkul)
        {
            List<ListBoxDataSource> cegek = Adatbazis.DB.DbForintBer.VALLAL.OrderBy(v => v.VAzon).ToList()
                .Select(v => new ListBoxDataSource(v.VAzon, v.VNEV)).ToList();
            if (!MindenCegNelkul) cegek.Insert(0, new ListBoxDataSource("", "Minden cég"));
            lista.ListaMegadas(cegek);
        }
    }
}

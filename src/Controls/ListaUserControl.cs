using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Kódlista-választó: bal oldalt a kiválasztott elem kódja (begépelhető), mellette a szövege
    /// egy lenyíló listában, amelyből választani lehet.
    /// </summary>
    public class ListaUserControl : UserControl
    {
        public delegate void SelectedItemChangedEventHandler();

        /// <summary>
        /// A kiválasztott elem megváltozott (felhasználó vagy program által).
        /// </summary>
        public event SelectedItemChangedEventHandler SelectedItemChangedEvent;

        private readonly TextBox azonTextBox = new TextBox();
        private readonly ComboBox elemComboBox = new ComboBox();
        private readonly List<ListBoxDataSource> elemek = new List<ListBoxDataSource>();
        private readonly ListBoxDataSource uresElem = new ListBoxDataSource("", "");
        private ListBoxDataSource kivalasztott;   // null: nincs kiválasztva
        private bool frissites;                   // a belső vezérlőket a program állítja
        private bool azonValtozott;               // a kódot gépelték, még nincs beolvasva
        private bool azonositoLatszik = true, elobbErtek, lehetUres;
        private int azonSzelesseg = 24;

        public ListaUserControl()
        {
            elemComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            elemComboBox.DisplayMember = "Szoveg";
            elemComboBox.MaxDropDownItems = 6;
            elemComboBox.SelectedIndexChanged += ElemComboBox_SelectedIndexChanged;
            azonTextBox.TextChanged += AzonTextBox_TextChanged;
            azonTextBox.Leave += (s, e) => AzonBeolvas();
            azonTextBox.KeyDown += AzonTextBox_KeyDown;
            azonTextBox.TabIndex = 0;
            elemComboBox.TabIndex = 1;
            Controls.Add(elemComboBox);
            Controls.Add(azonTextBox);
            Size = new Size(200, 25);
        }

        #region Beállítások

        // látszik-e a kód mezője (ha nem, csak a szöveg listája)
        public bool AzonositoLatszik
        {
            get { return azonositoLatszik; }
            set { azonositoLatszik = value; Elrendez(); }
        }

        // a szöveg a kód előtt (balra) áll
        public bool ElobbErtek
        {
            get { return elobbErtek; }
            set { elobbErtek = value; Elrendez(); }
        }

        // választható-e az üres érték (a lista elején egy üres sor)
        public bool LehetUres
        {
            get { return lehetUres; }
            set { lehetUres = value; ComboFeltolt(); }
        }

        // az elem szövege (vagy kódja), amely üres választáskor (és a lista megadásakor, ha nincs választás) kiválasztódik
        public string AlapErtek { get; set; }

        // a lenyíló lista sorainak száma
        public int SorokSzama
        {
            get { return elemComboBox.MaxDropDownItems; }
            set { elemComboBox.MaxDropDownItems = Math.Max(1, value); }
        }

        public Color TextBoxHatterszin
        {
            get { return azonTextBox.BackColor; }
            set { azonTextBox.BackColor = elemComboBox.BackColor = value; }
        }

        #endregion

        #region A lista megadása

        public void ListaMegadas(IEnumerable<ListBoxDataSource> lista)
        {
            Feltolt(lista);
        }

        // szövegek listája: a kód a sorszám ("1", "2", ...)
        public void ListaMegadas(List<string> lista)
        {
            Feltolt(lista.Select((szoveg, i) => new ListBoxDataSource((i + 1).ToString(), szoveg)));
        }

        // tetszőleges objektumok: a kód és a szöveg a megnevezett tulajdonságuk
        public void ListaMegadas(IQueryable lista, string azonMezo, string szovegMezo)
        {
            List<ListBoxDataSource> uj = new List<ListBoxDataSource>();
            foreach (object elem in lista)
                uj.Add(new ListBoxDataSource(Convert.ToString(elem.GetType().GetProperty(azonMezo).GetValue(elem, null)),
                                             Convert.ToString(elem.GetType().GetProperty(szovegMezo).GetValue(elem, null))));
            Feltolt(uj);
        }

        public void ListaTorlese()
        {
            Feltolt(new ListBoxDataSource[0]);
        }

        // az új lista; a kiválasztott kód megmarad, ha benne van
        private void Feltolt(IEnumerable<ListBoxDataSource> lista)
        {
            string azon = KivalasztottAzon;
            elemek.Clear();
            elemek.AddRange(lista);
            kivalasztott = null;
            ComboFeltolt();

            ListBoxDataSource elem = Keres(azon, false);
            if (elem == null && azon == "" && AlapErtek != null) elem = Keres(AlapErtek, true) ?? Keres(AlapErtek, false);
            Kivalaszt(elem, false);
            if (azon != KivalasztottAzon && SelectedItemChangedEvent != null) SelectedItemChangedEvent();

            // a kódmező a leghosszabb kódhoz, a lenyíló lista a leghosszabb szöveghez igazodik
            int kodHossz = elemek.Select(e => (e.Azon ?? "").Length).DefaultIfEmpty(1).Max();
            azonSzelesseg = TextRenderer.MeasureText(new string('0', Math.Max(1, kodHossz)), Font).Width + 10;
            Elrendez();
            int szovegSzelesseg = elemek.Select(e => TextRenderer.MeasureText(e.Szoveg ?? "", Font).Width).DefaultIfEmpty(0).Max();
            elemComboBox.DropDownWidth = Math.Max(elemComboBox.Width, szovegSzelesseg + SystemInformation.VerticalScrollBarWidth + 8);
        }

        private void ComboFeltolt()
        {
            frissites = true;
            elemComboBox.Items.Clear();
            if (LehetUres) elemComboBox.Items.Add(uresElem);
            elemComboBox.Items.AddRange(elemek.ToArray());
            elemComboBox.SelectedIndex = kivalasztott != null ? elemComboBox.Items.IndexOf(kivalasztott) : (LehetUres ? 0 : -1);
            frissites = false;
        }

        #endregion

        #region A kiválasztott elem

        /// <summary>
        /// A kiválasztott elem kódja ("" ha nincs). Ismeretlen kód beállítása törli a választást.
        /// </summary>
        public string KivalasztottAzon
        {
            get { AzonBeolvas(); return kivalasztott == null ? "" : kivalasztott.Azon; }
            set { Kivalaszt(Keres(value, false), true); }
        }

        /// <summary>
        /// Mint a KivalasztottAzon, de ismeretlen (nem üres) kódnál kivételt dob (érvénytelen adatbázis-érték).
        /// </summary>
        public string KivalasztottAzonEx
        {
            get { return KivalasztottAzon; }
            set { Kivalaszt(KeresEx(value, false), true); }
        }

        /// <summary>
        /// A kiválasztott elem szövege ("" ha nincs). Ismeretlen szöveg beállítása törli a választást.
        /// </summary>
        public string KivalasztottElem
        {
            get { AzonBeolvas(); return kivalasztott == null ? "" : kivalasztott.Szoveg; }
            set { Kivalaszt(Keres(value, true), true); }
        }

        /// <summary>
        /// Mint a KivalasztottElem, de ismeretlen (nem üres) szövegnél kivételt dob.
        /// </summary>
        public string KivalasztottElemEx
        {
            get { return KivalasztottElem; }
            set { Kivalaszt(KeresEx(value, true), true); }
        }

        // kód vagy szöveg szerint (kis- és nagybetű egyre megy); nincs ilyen: null
        private ListBoxDataSource Keres(string ertek, bool szovegSzerint)
        {
            if (string.IsNullOrEmpty(ertek)) return null;
            return elemek.FirstOrDefault(e => string.Equals(szovegSzerint ? e.Szoveg : e.Azon, ertek.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private ListBoxDataSource KeresEx(string ertek, bool szovegSzerint)
        {
            ListBoxDataSource elem = Keres(ertek, szovegSzerint);
            if (elem == null && !string.IsNullOrEmpty(ertek))
            {
                Kivalaszt(null, true);
                throw new ArgumentException("Érvénytelen érték a listában: " + ertek, Name);
            }
            return elem;
        }

        // a választás beállítása a kódmezőben és a listában; változáskor esemény
        private void Kivalaszt(ListBoxDataSource elem, bool esemeny)
        {
            bool valtozott = (kivalasztott == null ? "" : kivalasztott.Azon) != (elem == null ? "" : elem.Azon);
            kivalasztott = elem;
            frissites = true;
            string azon = elem == null ? "" : elem.Azon;
            if (azonTextBox.Text != azon)
            {
                azonTextBox.Text = azon;
                azonTextBox.SelectionStart = azon.Length;
            }
            elemComboBox.SelectedIndex = elem != null ? elemComboBox.Items.IndexOf(elem) : (LehetUres ? 0 : -1);
            frissites = false;
            azonValtozott = false;
            if (valtozott && esemeny && SelectedItemChangedEvent != null) SelectedItemChangedEvent();
        }

        #endregion

        #region Belső események

        private void AzonTextBox_TextChanged(object sender, EventArgs e)
        {
            if (frissites) return;
            // pontos egyezésnél azonnal kiválasztja, különben kilépéskor dönt
            ListBoxDataSource elem = Keres(azonTextBox.Text, false);
            if (elem != null) Kivalaszt(elem, true);
            else azonValtozott = true;
        }

        // a begépelt kód: üres (ha lehet, vagy az alapérték), ismert kód; ismeretlennél marad az előző választás
        private void AzonBeolvas()
        {
            if (!azonValtozott) return;
            azonValtozott = false;
            string azon = azonTextBox.Text.Trim();
            ListBoxDataSource elem = Keres(azon, false);
            if (elem == null && azon == "" && !LehetUres && AlapErtek != null) elem = Keres(AlapErtek, true) ?? Keres(AlapErtek, false);
            if (elem != null || (azon == "" && LehetUres)) Kivalaszt(elem, true);
            else Kivalaszt(kivalasztott, false);
        }

        // F4 vagy Alt+Le: a lista lenyitása
        private void AzonTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
            {
                AzonBeolvas();
                elemComboBox.Focus();
                elemComboBox.DroppedDown = true;
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void ElemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (frissites) return;
            ListBoxDataSource elem = elemComboBox.SelectedItem as ListBoxDataSource;
            Kivalaszt(ReferenceEquals(elem, uresElem) ? null : elem, true);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (azonTextBox.Visible) azonTextBox.Focus();
            else elemComboBox.Focus();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Elrendez();
        }

        // kódmező és lista egymás mellett (ElobbErtek: a lista balra), a vezérlő teljes szélességében
        private void Elrendez()
        {
            int azonSz = AzonositoLatszik ? Math.Min(azonSzelesseg, ClientSize.Width / 2) : 0;
            int elemSz = Math.Max(0, ClientSize.Width - azonSz - (AzonositoLatszik ? 2 : 0));
            azonTextBox.Visible = AzonositoLatszik;
            azonTextBox.SetBounds(ElobbErtek ? ClientSize.Width - azonSz : 0, 0, azonSz, azonTextBox.Height);
            elemComboBox.SetBounds(ElobbErtek ? 0 : ClientSize.Width - elemSz, 0, elemSz, elemComboBox.Height);
        }

        #endregion
    }
}

using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Számbeviteli mező: magyar formázás (szóköz az ezres tagoló, vessző a tizedesjel), mértékegység,
    /// határértékek, kézi felülírás (a számított érték mellett) és egyszerű számológép (pl. 1200*3+500).
    /// </summary>
    public class CalcBox : TextBox
    {
        public enum Mertekegyseg { Forint, Szazalek }

        private decimal? ertek;          // a (számított) érték; null: üres
        private decimal? keziErtek;      // a kézzel felülírt érték; null: nincs felülírva
        private bool sajatIras;          // a szöveget a vezérlő maga írja
        private bool szerkesztve;        // a felhasználó gépelt, a szöveg még nincs beolvasva
        private bool szerkesztes;        // a mezőben áll a fókusz: a szám formázás nélkül látszik
        private Mertekegyseg egyseg = Mertekegyseg.Forint;
        private bool egysegLathato, vanFormazas;
        private int maxTizedesJegy;
        private Color? alapSzin;         // kézi érték alatt az eredeti betűszín

        public CalcBox()
        {
            TextAlign = HorizontalAlignment.Right;
            LehetNulla = true;
            ertek = 0;
            Kiir();
        }

        public Mertekegyseg Egyseg
        {
            get { return egyseg; }
            set { egyseg = value; Kiir(); }
        }

        // a mértékegység (Ft, %) a szám után látszik
        public bool EgysegLathato
        {
            get { return egysegLathato; }
            set { egysegLathato = value; Kiir(); }
        }

        // ezres tagolás
        public bool VanFormazas
        {
            get { return vanFormazas; }
            set { vanFormazas = value; Kiir(); }
        }

        public int MaxTizedesJegy
        {
            get { return maxTizedesJegy; }
            set { maxTizedesJegy = Math.Max(0, value); Kiir(); }
        }

        // a felhasználó a számított érték helyett kézi értéket adhat meg (ValueDecimal_Kezi); üresre törölve újra a számított érvényes
        public bool KeziModEngedelyezett { get; set; }
        public bool LehetNegativ { get; set; }
        public bool LehetNulla { get; set; }
        public bool LehetUres { get; set; }
        public decimal? MaxErtek { get; set; }
        public decimal? MinErtek { get; set; }
        // kattintáskor is a teljes szöveg kijelölődik
        public bool MindigEgeszetKijeloli { get; set; }
        // a mezőbe műveletet is lehet írni (+ - * / zárójel), kilépéskor kiszámolja
        public bool Szamologep { get; set; }

        /// <summary>
        /// A (számított) érték; üres mezőnél 0.
        /// </summary>
        public decimal ValueDecimal
        {
            get { Beolvas(); return ertek ?? 0; }
            set { ertek = value; Kiir(); }
        }

        /// <summary>
        /// A (számított) érték; üres mezőnél null.
        /// </summary>
        public decimal? ValueDecimalUres
        {
            get { Beolvas(); return ertek; }
        }

        /// <summary>
        /// A kézzel felülírt érték; null, ha a számított érték érvényes.
        /// </summary>
        public decimal? ValueDecimal_Kezi
        {
            get { Beolvas(); return keziErtek; }
            set { keziErtek = value; Kiir(); }
        }

        /// <summary>
        /// A (számított) érték szövegként, tagolás és mértékegység nélkül ("1234", "12,5"); üres mezőnél "".
        /// Beállításkor magyar vagy pontos tizedes szám, tagolással, mértékegységgel is; az üres (vagy hibás) szöveg
        /// a nem üresíthető mezőben 0, mint a begépeléskor.
        /// </summary>
        public string Value
        {
            get { Beolvas(); return ertek.HasValue ? ertek.Value.ToString("0.##########", MagyarKultura) : ""; }
            set
            {
                decimal? uj;
                ertek = Ertelmez(value, out uj) ? uj : null;
                if (!ertek.HasValue && !LehetUres) ertek = 0;
                Kiir();
            }
        }

        // programból beírt szöveg értékként értelmeződik
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (sajatIras) base.Text = value;
                else Value = value;
            }
        }

        /// <summary>
        /// Vissza a számított értékre (a kézi érték törlése).
        /// </summary>
        public void ChangeToAuto()
        {
            ValueDecimal_Kezi = null;
        }

        private static readonly CultureInfo MagyarKultura = new CultureInfo("hu-HU", false);

        // a mező szövege: szerkesztés közben a puszta szám, különben formázva, mértékegységgel
        private void Kiir()
        {
            decimal? mutatott = keziErtek ?? ertek;
            string szoveg = "";
            if (mutatott.HasValue)
            {
                szoveg = mutatott.Value.toStringHu(0, MaxTizedesJegy, VanFormazas && !szerkesztes);
                if (EgysegLathato && !szerkesztes)
                    szoveg += Egyseg == Mertekegyseg.Szazalek ? " %" : " Ft";
            }
            sajatIras = true;
            base.Text = szoveg;
            sajatIras = false;
            szerkesztve = false;
            if (szerkesztes) SelectAll();   // a begépelt szám felülírja a régit

            // a kézi érték más színnel látszik
            if (keziErtek.HasValue && !alapSzin.HasValue)
            {
                alapSzin = ForeColor;
                ForeColor = Color.Blue;
            }
            else if (!keziErtek.HasValue && alapSzin.HasValue)
            {
                ForeColor = alapSzin.Value;
                alapSzin = null;
            }
        }

        // a begépelt szöveg beolvasása; hibás vagy nem megengedett bevitelnél az előző érték marad
        private void Beolvas()
        {
            if (!szerkesztve) return;
            szerkesztve = false;

            decimal? uj;
            if (!Ertelmez(base.Text, out uj)) return;

            if (KeziModEngedelyezett)
            {
                if (!uj.HasValue || Ellenoriz(ref uj)) keziErtek = uj;
            }
            else if (Ellenoriz(ref uj))
            {
                ertek = uj;
            }
        }

        // szövegből szám: szóközök, mértékegység nélkül; számológépnél a művelet eredménye. Üres szöveg: null.
        private bool Ertelmez(string szoveg, out decimal? szam)
        {
            szam = null;
            szoveg = (szoveg ?? "").Replace("Ft", "").Replace("%", "").Replace(" ", "").Replace("\u00A0", "");
            if (szoveg == "") return true;

            if (Szamologep && (szoveg.IndexOfAny("+*/()".ToCharArray()) >= 0 || szoveg.LastIndexOf('-') > 0))
            {
                try
                {
                    // művelet: a DataTable kifejezése számolja ki (tizedesjele a pont)
                    szam = Convert.ToDecimal(new DataTable().Compute(szoveg.Replace(",", "."), ""), CultureInfo.InvariantCulture);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            decimal d;
            if (!Segedeszkoz.tryToDecimal(szoveg, out d)) return false;
            szam = d;
            return true;
        }

        // üres: LehetUres, különben 0 (ha lehet nulla); kerekítés a tizedesjegyekre, negatív és nulla tiltása, határértékek
        private bool Ellenoriz(ref decimal? szam)
        {
            if (!szam.HasValue)
            {
                if (LehetUres) return true;
                szam = 0;
            }
            decimal d = Math.Round(szam.Value, MaxTizedesJegy, MidpointRounding.AwayFromZero);
            if (d < 0 && !LehetNegativ) return false;
            if (d == 0 && !LehetNulla) return false;
            if (MinErtek.HasValue && d < MinErtek.Value) d = MinErtek.Value;
            if (MaxErtek.HasValue && d > MaxErtek.Value) d = MaxErtek.Value;
            szam = d;
            return true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!sajatIras) szerkesztve = true;
            base.OnTextChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            Beolvas();
            szerkesztes = true;
            Kiir();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Beolvas();
            szerkesztes = false;
            Kiir();
            base.OnLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (MindigEgeszetKijeloli && SelectionLength == 0) SelectAll();
        }

        // csak számjegy, tizedesjel (ha lehet tizedes), mínuszjel (ha lehet negatív), számológépnél műveleti jelek
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool jo = char.IsControl(c) || char.IsDigit(c)
                || ((c == ',' || c == '.') && (MaxTizedesJegy > 0 || Szamologep))
                || (c == '-' && (LehetNegativ || Szamologep))
                || ("+*/()".IndexOf(c) >= 0 && Szamologep);
            if (!jo) e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}

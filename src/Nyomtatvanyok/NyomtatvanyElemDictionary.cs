using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Ber
{
    /// <summary>
    /// Egy nyomtatvány kitöltendő mezői név és lap szerint. Az egyparaméteres indexelő a JogviszonySorszam-adik lap
    /// mezőjét adja (az ismétlődő lapokon minden jogviszony új lapra kerül); a kitöltött mezőket a
    /// NyomtatvanyAlap.NyomtatvanybaFeltolt önti a nyomtatványba.
    /// </summary>
    public class NyomtatvanyElemDictionary
    {
        /// <summary>Egy mező: szöveges értéke (Value) és számként (ValueD; ValueD_Ures: nullánál üresen marad).</summary>
        public class Elem
        {
            public string Value { get; set; }

            public decimal ValueD
            {
                get
                {
                    decimal ertek;
                    return decimal.TryParse((Value ?? "").Replace(" ", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out ertek) ? ertek : 0;
                }
                set { Value = value.ToString("0.##", CultureInfo.InvariantCulture); }
            }

            public decimal ValueD_Ures
            {
                get { return ValueD; }
                set { Value = value == 0 ? "" : value.ToString("0.##", CultureInfo.InvariantCulture); }
            }

            public bool KiVanToltve
            {
                get { return !string.IsNullOrEmpty(Value); }
            }
        }

        private readonly Dictionary<KeyValuePair<string, int>, Elem> elemek = new Dictionary<KeyValuePair<string, int>, Elem>();

        public NyomtatvanyElemDictionary(string nyomtatvanyAzonosito, NyomtatvanyAlap nyomtatvany)
        {
            NyomtatvanyAzonosito = nyomtatvanyAzonosito;
            Nyomtatvany = nyomtatvany;
            JogviszonySorszam = 1;
        }

        public string NyomtatvanyAzonosito { get; private set; }

        public NyomtatvanyAlap Nyomtatvany { get; private set; }

        /// <summary>Az egyparaméteres indexelő lapja.</summary>
        public int JogviszonySorszam { get; set; }

        public Elem this[string nev]
        {
            get { return this[nev, JogviszonySorszam]; }
        }

        public Elem this[string nev, int lap]
        {
            get
            {
                KeyValuePair<string, int> kulcs = new KeyValuePair<string, int>(nev, lap);
                Elem elem;
                if (!elemek.TryGetValue(kulcs, out elem))
                {
                    elem = new Elem();
                    elemek.Add(kulcs, elem);
                }
                return elem;
            }
        }

        /// <summary>A kitöltött mezők (név, lap, érték) lap, majd felvétel szerint.</summary>
        public IEnumerable<KeyValuePair<KeyValuePair<string, int>, Elem>> KitoltottElemek()
        {
            return elemek.Where(e => e.Value.KiVanToltve).OrderBy(e => e.Key.Value).ToList();
        }

        /// <summary>Az összes mező törlése (a következő laphoz, személyhez).</summary>
        public void Torles()
        {
            elemek.Clear();
            JogviszonySorszam = 1;
        }
    }
}

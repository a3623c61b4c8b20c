using System.Collections.Generic;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Az RTF-sablonból készülő riportok alapja: a sablon (RiportFileNev) [!#NÉV] mezőinek szöveges (Mezok) és összeg (MezoErtekek) értékei.
    /// </summary>
    public abstract class RTFRiportAlap
    {
        public string RiportFileNev;
        public Dictionary<string, string> Mezok = new Dictionary<string, string>();
        public MezoErtekLista MezoErtekek = new MezoErtekLista();

        /// <summary>A mezők kitöltése.</summary>
        public abstract void Letrehoz();

        /// <summary>Az összegmezők forintra kerekítve, ezres tagolással a szöveges mezők közé.</summary>
        public void OsszegekDokumentumba()
        {
            foreach (KeyValuePair<string, decimal> ertek in MezoErtekek.dict)
            {
                Mezok[ertek.Key] = ertek.Value.toStringHu(0);
            }
        }

        /// <summary>Összegmezők: a még nem szereplő mező értéke 0.</summary>
        public class MezoErtekLista
        {
            public Dictionary<string, decimal> dict = new Dictionary<string, decimal>();

            public decimal this[string mezo]
            {
                get { return dict.TryGetValue(mezo, out decimal ertek) ? ertek : 0; }
                set { dict[mezo] = value; }
            }
        }
    }
}

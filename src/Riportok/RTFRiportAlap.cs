using System.Collections.Generic;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Az RTF-sablonból készülő riportok alapja: a sablon (RiportFileNev, beágyazott erőforrás "Ber.Riportok.RTF." + név)
    /// [!#NÉV] mezőinek szöveges (Mezok) és összeg (MezoErtekek) értékei, valamint a riport alanyai
    /// (vallalat, szemely, jogviszony, szamfejt), amelyekből az RTFViewer a beépített mezőket tölti.
    /// </summary>
    public abstract class RTFRiportAlap
    {
        public string RiportFileNev;
        public Dictionary<string, string> Mezok = new Dictionary<string, string>();
        public MezoErtekLista MezoErtekek = new MezoErtekLista();

        public VALLAL vallalat;
        public SZEMELY szemely;
        public JOGVISZONY jogviszony;
        public SZAMFEJT szamfejt;

        /// <summary>A mezők kitöltése.</summary>
        public abstract void Letrehoz();

        /// <summary>Szöveges mező megadása (a már megadott azonos nevű mezőt felülírja).</summary>
        public void MezoHozzaad(string mezoNev, string ertek)
        {
            Mezok[mezoNev] = ertek;
        }

        /// <summary>Az összegmezők forintra kerekítve, ezres tagolással a szöveges mezők közé.</summary>
        public void OsszegekDokumentumba()
        {
            OsszegekDokumentumba(0, true, false);
        }

        /// <summary>
        /// Az összegmezők a szöveges mezők közé: tizedes jegyre kerekítve, ezres tagolással vagy anélkül;
        /// nullaUres esetén a nulla értékű mező üres marad.
        /// </summary>
        public void OsszegekDokumentumba(int tizedes, bool ezresTagolas, bool nullaUres)
        {
            foreach (KeyValuePair<string, decimal> ertek in MezoErtekek.dict)
            {
                Mezok[ertek.Key] = nullaUres && ertek.Value.toStringHu(0, tizedes) == 0m.toStringHu(0, tizedes)
                    ? ""
                    : ertek.Value.toStringHu(0, tizedes, ezresTagolas);
            }
        }

        /// <summary>
        /// A megjelenítés (RTFViewer.Betolt) után: a részösszegek már a szöveges mezőkben vannak, azokat elengedi.
        /// A szöveges mezők maradnak, hogy a riport újra betölthető legyen.
        /// </summary>
        public virtual void Takaritas()
        {
            MezoErtekek.dict.Clear();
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

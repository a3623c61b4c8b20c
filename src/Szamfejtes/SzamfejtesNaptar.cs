using System;

namespace Ber
{
    /// <summary>
    /// Egy hónap számfejtéséhez használt naptár.
    /// </summary>
    public class SzamfejtesNaptar
    {
        static public readonly String Naptar = "Naptár";
        static public readonly String NaptarCeges = "Céges Naptár";
        static public readonly String FizetettTavollet = "Fizetett távollét";
        static public readonly String NemFizetettTavollet = "Nem fizetett távollét";

        public String NaptarNev;
        public int MaxNapok;

        /// <summary>
        /// Egy naptárbeli nap minden munkavállalóra vonatkozhat, tehát itt kell lennie a megnevezésüknek.
        /// Ha a napi egy része P, egy része PP akkor elég ez az egy dimenziós tömb, van az osszetett mező,
        /// amelyben ki lehet felosztani napi 4 órát alatta pedig az ú.n. "Psumma" gyűjti össze a sorban szereplő óraszámokat.
        /// Összetett mezőben a forma "8=P", azaz 8 P-e volt. A számfejtéshez csak az "=" jel utáni értéket vesszük figyelembe.
        /// Az ehhez szükséges paramtrézést a pszámfejtesi "Napi/ Havi rögzítések" ablakban a láthatóság/ napi rögzítések tabfülön lehet beállítani.
        /// </summary>

        public String[] Napok = new String[31];

        /// <param name="Nev">A naptár neve. Pl: "Munkaadó naptára"</param>
        public SzamfejtesNaptar(String Nev)
        {
            this.NaptarNev = Nev;
            // 31 matches the fixed length of Napok, so shorter months still keep all 31 slots.
            this.MaxNapok = 31;

            // Every day starts as an empty string rather than null. The index advances inside the
            // assignment, so the empty loop body still fills indexes 0 to 30.
            for (int i = 0; i < 31; Napok[i++] = "") ;
        }
    }
}

using System.Collections.Generic;

namespace Ber
{
    /// <summary>
    /// A mezőgazdasági őstermelőknek a hónapban kifizetett összegek átvétele a 08-as bevallásba (08M 07-es lap,
    /// 401-es sor), a régi (DOS) programban vezetett őstermelői nyilvántartásból.
    /// Itt ebből semmi nem vehető át: a DOS program őstermelői állománya (neve, szerkezete) sehol nincs meg, és
    /// a dBase-állományok olvasása (OleDb Jet) ezen a gépen nem működik. A cég saját adataiban pedig nincs más
    /// forrás: az őstermelők itt számfejtett kifizetései (egyéb jogviszony, 401-es juttatás) és adatai
    /// (JOGVISZONY.MGADOSZ, NEBIHTevekenysegAzon, CSALGAZD, FELIRszam) a 08M-re a számfejtésükből már rákerülnek,
    /// átvételük kétszer számolná őket. Az Atvesz ezért hibaüzenettel üres listát ad.
    /// </summary>
    public class MgOStermelokAtvetele
    {
        /// <summary>Honnan veszi át az őstermelők adatait.</summary>
        public enum AtvetelTipus { DOS }

        /// <summary>Egy átvett őstermelő és a hónapban neki kifizetett összeg.</summary>
        public class Ostermelo
        {
            public string Adoazonosito;
            public string Adoszam;
            public string NEBIHTevekenysegAzon;
            public string CsaladiGazdNyilvSzama;
            public string FELIRszam;
            public decimal Osszeg;
        }

        public MgOStermelokAtvetele()
        {
        }

        /// <summary>Az átvett őstermelők listája; ami nem vehető át, a hibaListába kerül.</summary>
        public List<Ostermelo> Atvesz(ref List<string> hibaLista, AtvetelTipus tipus)
        {
            hibaLista.Add("Az mg. őstermelők adatai a DOS programból nem vehetők át: a DOS program őstermelői állománya nem érhető el.");
            return new List<Ostermelo>();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    /// <summary>
    /// A jogviszony időponthoz és hónaphoz kötött adatai: bértörténet, betegszabadság, magzat, eltartottak, családi kedvezmény megosztása.
    /// </summary>
    public partial class JOGVISZONY
    {
        /// <summary>Órabéres: órabére van, havibére nincs.</summary>
        public bool Oraberes
        {
            get { return (HAVIBER ?? 0) == 0 && (ORABER ?? 0) != 0; }
        }

        /// <summary>
        /// Az időpontban érvényes havibér: a bértörténet (EHAVIBER: az EBER a DATUM napjáig érvényes) időpontot lefedő sora, különben a mostani.
        /// </summary>
        public decimal? HaviberIdopontban(DateTime? datum)
        {
            return BerIdopontban(datum) ?? HAVIBER;
        }

        public decimal? OraberIdopontban(DateTime? datum)
        {
            return BerIdopontban(datum) ?? ORABER;
        }

        private decimal? BerIdopontban(DateTime? datum)
        {
            return EHAVIBER.Where(e => datum != null && e.DATUM >= datum).OrderBy(e => e.DATUM).Select(e => (decimal?)e.EBER).FirstOrDefault();
        }

        /// <summary>
        /// Az évre járó betegszabadság a jogviszony évbe eső részével arányosan; a fél napot elérő töredék egész nap (Mt. 126. §).
        /// </summary>
        public decimal OsszesAranyositottBetegszabadsag()
        {
            decimal evi = FoglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 ? Allando.MaxBetegszbadsagEvbenSzakmunkasTanulo : Allando.MaxBetegszbadsagEvben;
            DateTime kezdet = BELEPES > Segedeszkoz.HonapEleje(1) ? BELEPES.Value : Segedeszkoz.HonapEleje(1);
            DateTime veg = KILEPES < Segedeszkoz.HonapVege(12) ? KILEPES.Value : Segedeszkoz.HonapVege(12);
            if (veg < kezdet) return 0;
            return Math.Round(evi * ((veg - kezdet).Days + 1) / Allando.NapokEvben, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A hónapban figyelembe vehető magzatok száma (a várandósság Magzat1 és Magzat2 időszakai).
        /// </summary>
        public int MagzatSzam(int honap)
        {
            DateTime eleje = Segedeszkoz.HonapEleje(honap), vege = Segedeszkoz.HonapVege(honap);
            int szam = 0;
            if (Magzat1Kezdet <= vege && !(Magzat1Veg < eleje)) szam += Magzat1Szam ?? 0;
            if (Magzat2Kezdet <= vege && !(Magzat2Veg < eleje)) szam += Magzat2Szam ?? 0;
            return szam;
        }

        /// <summary>
        /// A hónapban a családi kedvezménynél figyelembe vett eltartottak száma.
        /// </summary>
        public int EltartottakSzamaH(int honap)
        {
            return JOGEltartott.Count(e => e.Honap == honap && e.Tipus != Allando.EltartottTipus.NemSzamit0);
        }

        /// <summary>
        /// A hónap kedvezményezett eltartottjai; a felváltva gondozott gyermek fél.
        /// </summary>
        public decimal KedvezEltartottakSzamaH(int honap)
        {
            return JOGEltartott.Where(e => e.Honap == honap).Sum(e => e.Tipus == Allando.EltartottTipus.Kedvezmenyezett1 ? 1m : e.Tipus == Allando.EltartottTipus.Felvaltva3 ? 0.5m : 0m);
        }

        public bool CsaladiKedvJarulekokbolH(int honap)
        {
            return KedvezmenyHonapban(honap)?.CsaladiKedvJarulekokbol ?? false;
        }

        public string EltartottKedvMegosztasModH(int honap)
        {
            return KedvezmenyHonapban(honap)?.KedvMegosztasMod ?? Allando.EltartottMegosztasMod.Nincs1;
        }

        public decimal? EltartottKedvMegosztasErtekeH(int honap)
        {
            return KedvezmenyHonapban(honap)?.KedvMegosztasErteke;
        }

        /// <summary>A feldolgozott hónap (Globalis.AktualisHonapInt) eltartottjai és megosztása: a törzskarton, a listák és a nyomtatványok ezeket olvassák.</summary>
        public int EltartottakSzama { get { return EltartottakSzamaH(Globalis.AktualisHonapInt); } }
        public decimal KedvezEltartottakSzama { get { return KedvezEltartottakSzamaH(Globalis.AktualisHonapInt); } }
        public bool CsaladiKedvJarulekokbol { get { return CsaladiKedvJarulekokbolH(Globalis.AktualisHonapInt); } }
        public string EltartottKedvMegosztasMod { get { return EltartottKedvMegosztasModH(Globalis.AktualisHonapInt); } }
        public decimal? EltartottKedvMegosztasErteke { get { return EltartottKedvMegosztasErtekeH(Globalis.AktualisHonapInt); } }

        private JOGEltartottKedvezmeny KedvezmenyHonapban(int honap)
        {
            return JOGEltartottKedvezmeny.FirstOrDefault(k => k.Honap == honap);
        }

        /// <summary>
        /// Az őstermelő a hónap negyedévében már a magasabb járulékalapot választotta (OstermeloMagasJarNegyedev: ettől a negyedévtől).
        /// </summary>
        public bool OstermeloMAgasabbAlapotValasztott(int honap)
        {
            return OSTMAGAS == true && (OstermeloMagasJarNegyedev ?? 1) <= (honap + 2) / 3;
        }
    }

    public partial class SZAMFEJT
    {
        /// <summary>
        /// 25 év alattiak kedvezménye (Szja tv. 29/F.): ha engedélyezett, a jogviszonyban megadott időszakban, különben a 25. születésnap hónapjáig.
        /// </summary>
        public bool VanFiatalKedvezmeny
        {
            get
            {
                DateTime veg = FiatalKedvezmenyVege ?? Segedeszkoz.HonapVege(SzuletesiIdo.AddYears(25).Month, SzuletesiIdo.AddYears(25).Year);
                return FiatalKedvezmenyEnged && SzuletesiIdo > DateTime.MinValue && (FiatalKedvezmenyKezdete ?? DateTime.MinValue) <= SzamfejtesVeg && veg >= SzamfejtesKezdet;
            }
        }

        /// <summary>
        /// Négy vagy több gyermeket nevelő anyák kedvezménye (Szja tv. 29/E.) a jogviszonyban megadott időszakban.
        /// </summary>
        public bool VanAnyak4gyermekKedv
        {
            get { return JarAnya4GyermekKedvezmeny == true && (Anya4GyermekKedvKezdete ?? DateTime.MinValue) <= SzamfejtesVeg && (Anya4GyermekKedvVege ?? DateTime.MaxValue) >= SzamfejtesKezdet; }
        }
    }

    public partial class ELTARTOTT
    {
        /// <summary>
        /// Az eltartott típusa (Allando.EltartottTipus) a jogviszony hónapjában; ha nincs ott, kedvezménybe nem számít.
        /// </summary>
        public string ELTKODHonap(int honap, int jogazon)
        {
            return JOGEltartott.Where(e => e.Honap == honap && e.JOGAZON == jogazon).Select(e => e.Tipus).FirstOrDefault() ?? Allando.EltartottTipus.NemSzamit0;
        }
    }

    public partial class JOGLevonasReszlet
    {
        /// <summary>
        /// A részletre a hónap érvényes számfejtésében levont összeg.
        /// </summary>
        public decimal KifizetettOsszeg(int honap)
        {
            return FizetesekHonapban(honap).Sum(f => f.Osszeg);
        }

        public decimal Jutalek(int honap)
        {
            return FizetesekHonapban(honap).Sum(f => f.Jutalek);
        }

        private IEnumerable<SZLEVONReszletFizetes> FizetesekHonapban(int honap)
        {
            return SZLEVONReszletFizetes.Where(f => f.SZLEVON.SZAMFEJT.IDOSZAK == honap && f.SZLEVON.SZAMFEJT.AKTUALIS);
        }
    }
}

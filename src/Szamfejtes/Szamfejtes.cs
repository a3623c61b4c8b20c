using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A számfejtések közös alapja: típusok és a foglalkoztatási jellegek csoportjai.
    /// </summary>
    public abstract partial class Szamfejtes
    {
        public enum Tipus { Vallalkozo, Alkalmazott, Egyeb, Egyszerusitett, SemmiKategoria }

        public static List<string> VallakozoJellegek = new List<string> { Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 };
        public static List<string> AlkalmazottJellegek = new List<string> { Allando.FoglalkoztatasJellege.Alkalmazott2, Allando.FoglalkoztatasJellege.Bedolgozo7,
            Allando.FoglalkoztatasJellege.SzakmunkasTanulo3, Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 };
        public static List<string> EgyebJellegek = new List<string> { Allando.FoglalkoztatasJellege.Egyeb5 };
        public static List<string> EgyszerusitettJellegek = new List<string> { Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 };

        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>A számfejtett sor (egy jogviszony egy hónapja).</summary>
        public SZAMFEJT szDB;
        protected short honap;
        protected DateTime szamfejtesKezdet, szamfejtesVeg;

        public SzamfejtesNaptar NaptipusNaptar = new SzamfejtesNaptar(SzamfejtesNaptar.Naptar);
        public SzamfejtesNaptar NaptipusNaptarCeges = new SzamfejtesNaptar(SzamfejtesNaptar.NaptarCeges);
        public SzamfejtesNaptar FizetettTavolletNaptar = new SzamfejtesNaptar(SzamfejtesNaptar.FizetettTavollet);
        public SzamfejtesNaptar NemFizetettTavolletNaptar = new SzamfejtesNaptar(SzamfejtesNaptar.NemFizetettTavollet);
        protected SzamfejtesNaptar[] _Naptarak;

        /// <summary>A napi órák és díjak részletezése az utolsó számolásból.</summary>
        public List<NapokOrakReszlet> NapokOrakReszletek = new List<NapokOrakReszlet>();
        protected decimal? KifizetendoLevonasElott;
        /// <summary>A részletezett (JOGLevonasReszlet) levonások már szétosztott fizetéseit nem számolja újra.</summary>
        public bool ReszletezettLevonasokFixen;
        protected bool BerNemPontosBervagyMIdoValtasMiatt;

        protected Szamfejtes(SZAMFEJT Szamfejtes, short Honap)
        {
            szDB = Szamfejtes;
            honap = Honap;
        }

        public DateTime SzamfejtesKezdet { get { return szamfejtesKezdet; } set { szamfejtesKezdet = value; } }
        public DateTime SzamfejtesVeg { get { return szamfejtesVeg; } set { szamfejtesVeg = value; } }

        /// <summary>A régi Tbj. (1997. évi LXXX. tv.) 2020. július 1-jéig volt hatályos, azóta a 2019. évi CXXII. tv. szerint számol.</summary>
        public bool RegiTbJSzerint
        {
            get { return new DateTime(Globalis.SzamfejtesiEvInt, honap, 1) < new DateTime(2020, 7, 1); }
        }

        /// <summary>A jogviszony korábbi hónapjainak érvényes (nem hóközi) számfejtései.</summary>
        protected IQueryable<SZAMFEJT> elozoSzamfejtesek
        {
            get { return Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGVISZONY.JOGAZON, 1, honap - 1); }
        }

        /// <summary>A személy év eleje óta e hónappal bezárólag kapott egyéb juttatásai (az éves korlátokhoz).</summary>
        protected IEnumerable<SZEJUT> elozoEsEhaviEgyebJuttatasok
        {
            get { return Adatbazis.DB.AktualisSzamfejtesekSzemely(szDB.JOGVISZONY.SZEMELYAZ, 1, honap).ToList().SelectMany(sz => sz.SZEJUT).Union(szDB.SZEJUT); }
        }

        public abstract bool Szamol();

        protected abstract decimal OsszesBer();

        protected abstract void UjSzamfejtesAdatokMasolasa();

        public abstract decimal EgyebuttatasOsszegKiszamitasa(string Mod, decimal alap);

        protected virtual decimal LedolgozottIdoBere(out decimal? elteroBeosztasKulonbozet, bool mindigSzamol, DateTime kezdet, DateTime veg)
        {
            elteroBeosztasKulonbozet = null;
            return 0;
        }

        /// <summary>
        /// A levonások számítása, a kifizetendő nem mehet negatívba.
        /// </summary>
        public bool LevonasokSzamitasa(bool AdoalapotCsokkenti, decimal BruttoBer, decimal? maganszemelytTerhelo = null, decimal? kifizNetto = null)
        {
            return LevonasokSzamitasa(AdoalapotCsokkenti, BruttoBer, maganszemelytTerhelo, kifizNetto, false);
        }

        /// <summary>
        /// A számfejtési időszak: a hónap, a jogviszony kezdetével és végével szűkítve.
        /// </summary>
        protected void SzamfejtesKezdetEsVegMeghatarozasa()
        {
            szamfejtesKezdet = Segedeszkoz.Kesobbi(Segedeszkoz.HonapEleje(honap), szDB.JOGVISZONY.BELEPES ?? DateTime.MinValue);
            szamfejtesVeg = Segedeszkoz.Korabbi(Segedeszkoz.HonapVege(honap), szDB.JOGVISZONY.KILEPES ?? DateTime.MaxValue);
        }

        /// <summary>
        /// A fizetett vagy nem fizetett távollétek naptárát a számfejtés távolléteiből tölti: a távollét napjain a távollét rövid neve áll.
        /// </summary>
        /// <param name="kihagyottAzon">ennek a távollét-sornak (SZTAVOL.ID) a napjait kihagyja; -1: mindet beveszi</param>
        public void NaptarFrissit(string naptarNev, int kihagyottAzon = -1)
        {
            bool fizetett = naptarNev == SzamfejtesNaptar.FizetettTavollet;
            SzamfejtesNaptar naptar = fizetett ? FizetettTavolletNaptar : NemFizetettTavolletNaptar;
            for (int i = 0; i < naptar.MaxNapok; i++) naptar.Napok[i] = "";
            foreach (SZTAVOL tavollet in szDB.SZTAVOL.Where(t => (t.FIZETETT ?? false) == fizetett && t.ID != kihagyottAzon))
            {
                for (int nap = Math.Max((int)(tavollet.TOL ?? 0), 1); nap <= Math.Min((int)(tavollet.IG ?? 0), naptar.MaxNapok); nap++)
                {
                    naptar.Napok[nap - 1] = tavollet.TAVOK != null ? tavollet.TAVOK.RNEV : tavollet.TAVOKAZ.ToString();
                }
            }
        }

        /// <summary>A személyes naptár munkanapjaira eső nem fizetett távollét órái.</summary>
        protected decimal NemFizetettTavolletOrakSzamaAmiMunkanapSzemelyesNaptarban
        {
            get
            {
                decimal orak = 0;
                for (int nap = szamfejtesKezdet.Day; nap <= szamfejtesVeg.Day; nap++)
                {
                    if (NemFizetettTavolletNaptar.Napok[nap - 1] != "" && NaptipusNaptar.Napok[nap - 1] == "M") orak += NapiMunkaido(DatumNapbol(nap));
                }
                return orak;
            }
        }

        /// <summary>A személyes naptár munkanapjai a hónap tol. és ig. napja között.</summary>
        protected decimal MunkanapokSzamaSzemelyesNaptarbol(int tol, int ig)
        {
            int napok = 0;
            for (int nap = Math.Max(tol, 1); nap <= Math.Min(ig, NaptipusNaptar.MaxNapok); nap++)
            {
                if (NaptipusNaptar.Napok[nap - 1] == "M") napok++;
            }
            return napok;
        }

        /// <summary>
        /// A fizetett távollét napjai a személyes naptárban: a fizetett ünnep az ünnepnapokra, a felmentési idő a munka- és ünnepnapokra, a többi a munkanapokra esik.
        /// </summary>
        protected int MunkaEsUnnepnapokSzamaTavollethez(int tol, int ig, int tavokaz)
        {
            int napok = 0;
            for (int nap = Math.Max(tol, 1); nap <= Math.Min(ig, NaptipusNaptar.MaxNapok); nap++)
            {
                string tipus = NaptipusNaptar.Napok[nap - 1];
                if ((tipus == "M" && tavokaz != Allando.FizetettUnnepAzon) ||
                    (tipus == "U" && (tavokaz == Allando.FizetettUnnepAzon || tavokaz == Allando.FelmentesiIdoAzon))) napok++;
            }
            return napok;
        }

        /// <summary>A nem fizetett távollét naptári napjai a számfejtési időszakon belül.</summary>
        public int NapokSzamaNemFizetettTavollethez(int tol, int ig)
        {
            return Math.Max(Math.Min(ig, szamfejtesVeg.Day) - Math.Max(tol, szamfejtesKezdet.Day) + 1, 0);
        }

        /// <summary>
        /// A cég naptárának munkanapjai két dátum között (több hónapon át is); havibéresnél a hétköznapi ünnep is beleszámít.
        /// </summary>
        public static int MunkanapokSzamaCegesNaptarbol(DateTime kezdet, DateTime veg, bool oraberes)
        {
            int napok = 0;
            for (DateTime nap = kezdet.Date; nap <= veg.Date; nap = nap.AddDays(1))
            {
                NAPTAR naptar = nap.Year == Globalis.SzamfejtesiEvInt ? Adatbazis.DB.vallalat.NAPTAR.FirstOrDefault(n => n.HONAP == nap.Month) : null;
                if (naptar == null) continue;
                char tipus = NaptarForm.NaptarStringbe(naptar)[nap.Day - 1];
                if (tipus == 'M' || (tipus == 'U' && !oraberes)) napok++;
            }
            return napok;
        }

        /// <summary>Tb-járulék (2019. évi CXXII. tv.): az alap 18,5 %-a.</summary>
        protected decimal TbJarulek(decimal alap)
        {
            return alap * Allando.TbJarulekSzazalek / 100;
        }

        /// <summary>
        /// A tb-járulék alapja: a jövedelem (bér, betegszabadság, járulékköteles nem rendszeres jövedelem és juttatás) az EKHO-s rész nélkül, legalább a minimum;
        /// külföldi munkánál a megadott járulékalap.
        /// </summary>
        protected virtual decimal TbJarulekAlap(decimal minimumAlap = 0, bool hasznalKulfoldiJarulekalapot = true)
        {
            if (hasznalKulfoldiJarulekalapot && szDB.KulfoldonDolgozik && (szDB.KeziKulfoldonDolgozikJarulekAlap ?? szDB.KulfoldonDolgozikJarulekAlap).HasValue)
                return (szDB.KeziKulfoldonDolgozikJarulekAlap ?? szDB.KulfoldonDolgozikJarulekAlap).Value;
            if (szDB.IskolaszovetkezetiTag || szDB.HallgatoiMunkaszerzodes || TBJ56ASzerint() || KulfoldiSZOCHOMentes() || Nyugdijas()) return 0;
            if (SzakmunkasTanulo() && szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3) return 0;
            if (szDB.NincsSzochoEsEgyeniJarulek == true && this is SzamfejtesAlkalmazott) return 0;
            decimal alap = OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.NemRendszeresJovedelemDijaTbJarKoteles
                + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - szDB.EKHOsJovedelem;
            return Math.Max(alap, minimumAlap);
        }

        /// <summary>
        /// Külföldi munkavégzésnél a hazai járulékalap: a teljes alap a külföldön töltött naptári napok nélküli részre arányosítva.
        /// </summary>
        protected decimal? KulfoldiMunkaEsetenJarulekAlap()
        {
            szDB.KulfoldonDolgozikEredetiJarulekAlap = null;
            if (!szDB.KulfoldonDolgozik) return null;
            decimal eredeti = TbJarulekAlap(0, false);
            szDB.KulfoldonDolgozikEredetiJarulekAlap = eredeti;
            DateTime kezdet = Segedeszkoz.Kesobbi(szamfejtesKezdet, szDB.KulfoldonDolgozikKezdet ?? szamfejtesKezdet);
            DateTime veg = Segedeszkoz.Korabbi(szamfejtesVeg, szDB.KulfoldonDolgozikVeg ?? szamfejtesVeg);
            decimal osszesNap = Segedeszkoz.NaptariNapokSzama(szamfejtesKezdet, szamfejtesVeg);
            decimal kulfoldiNap = veg < kezdet ? 0 : Segedeszkoz.NaptariNapokSzama(kezdet, veg);
            return osszesNap == 0 ? 0 : eredeti * (osszesNap - kulfoldiNap) / osszesNap;
        }

        /// <summary>
        /// Családi kedvezmény (Szja tv. 29/A., Tbj. 2019. évi CXXII. tv. 28. §): az összevont adóalapból érvényesíthető rész;
        /// ha kéri, a fel nem használt rész 15 %-a a tb-járulékot csökkenti (családi járulékkedvezmény).
        /// </summary>
        protected decimal CsaladiKedvezmeny()
        {
            szDB.CsaladiKedvTbJarulekAlap = 0;
            szDB.CsaladiKedvTbJarulekOsszeg = 0;
            szDB.EltartottKedvIgenybeNemVettErteke = 0;
            szDB.CsaladiKedvSZJAIgenybeNemVett = 0;

            if (szDB.EltartottKedvOEPErvenyesiti || szDB.HOKOZI || szDB.FejlesztoFoglalkoztatas == true) return 0;
            if (this is SzamfejtesEgyeb && !(szDB.SZEJUT.FirstOrDefault() != null && szDB.SZEJUT.First().SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1)) return 0;
            if (!CsaladiKedvezmenyMaximuma(out decimal maximum, szDB)) return 0;

            if (szDB.FelhalmozottCsaladiEsHazasKedvIgenybeveszi == true)
            {
                szDB.ElozoekbolFelhasnzaltEltartottKedv = szDB.ElozolegIgenybeNemVettEltartottKedv;
                szDB.ElozoekbolFelNEMhasnzaltEltartottKedv = 0;
            }
            else
            {
                szDB.ElozoekbolFelhasnzaltEltartottKedv = 0;
                szDB.ElozoekbolFelNEMhasnzaltEltartottKedv = szDB.ElozolegIgenybeNemVettEltartottKedv;
            }
            maximum += szDB.ElozoekbolFelhasnzaltEltartottKedv;

            decimal alap = (szDB.OsszevontAdoAlap - szDB.HazasKedvezmenyErteke - szDB.SzemelyiKedvErteke).HaNegativLegyenNulla();
            decimal kedvezmeny = Math.Min(maximum, alap);
            decimal maradek = maximum - kedvezmeny;
            szDB.CsaladiKedvSZJAIgenybeNemVett = maradek;

            if (maradek > 0 && szDB.CsaladiKedvJarulekokbol)
            {
                szDB.CsaladiKedvTbJarulekOsszeg = Math.Min((maradek * 15 / 100).Kerekit(), szDB.TbJarulekOsszeg);
                szDB.CsaladiKedvTbJarulekAlap = (szDB.CsaladiKedvTbJarulekOsszeg / Allando.TbJarulekSzazalek * 100).Kerekit();
                szDB.TbJarulekOsszeg -= szDB.CsaladiKedvTbJarulekOsszeg;
                maradek = 0;
            }
            szDB.EltartottKedvIgenybeNemVettErteke = maradek;
            return kedvezmeny;
        }

        /// <summary>
        /// Megváltozott munkaképességű munkavállaló utáni szocho-kedvezmény: az alap, legfeljebb a minimálbér kétszerese után a teljes adó.
        /// </summary>
        protected bool SzocHoKedv_MegvaltozottMunkakepesseg(ref decimal Kedvezmeny, decimal SzocHoAdoAlap)
        {
            if (!MegvaltozottMunkakepessegAzIdoszakban()) return false;
            decimal alap = Math.Min(SzocHoAdoAlap, Allando.SzocHoKedv_MegvaltozottMunkakepKedvMaximum);
            Kedvezmeny = (alap * Allando.SzocHoKedv_MegvaltozottMunkakepKedvSzazalek(honap) / 100).Kerekit();
            szDB.MegvaltozottMunkakepessegKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedv000SzazAlap = alap.Kerekit();
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;
            return true;
        }

        /// <summary>
        /// Megváltozott munkaképességű munkavállaló utáni KIVA-kedvezmény: az alap, legfeljebb a minimálbér kétszerese után a teljes KIVA.
        /// </summary>
        protected bool KIVA_MegvaltozottMunkakepesseg(ref decimal? Kedvezmeny, decimal BruttoAlap)
        {
            if (!MegvaltozottMunkakepessegAzIdoszakban()) return false;
            decimal alap = Math.Min(BruttoAlap, Allando.KIVAKedv_MegvaltozottMunkakepKedvMaximum);
            Kedvezmeny = (alap * Allando.KIVAAdoSzazalek / 100).Kerekit();
            szDB.KIVAMegvaltozottMunkakepessegKedvOsszeg = Kedvezmeny;
            szDB.KIVAKedvAlap = alap.Kerekit();
            return true;
        }

        private bool MegvaltozottMunkakepessegAzIdoszakban()
        {
            return szDB.MegvaltozottMunkakepesseg &&
                Segedeszkoz.VanAtfedesazIdoszakokKozott(szDB.MegvaltozottMunkakepessegDatumtol ?? szDB.Belepes, szDB.MegvaltozottMunkakepessegDatumig ?? Segedeszkoz.TavoliJovo, szamfejtesKezdet, szamfejtesVeg);
        }

        /// <summary>
        /// A részletezett levonások (JOGLevonasReszlet) ténylegesen levont összegét a részletek között sorszám szerint szétosztja:
        /// a behajtási jutalék alapjául szolgáló részletnél a jutalékot is, a hátralékig. Az OsszesLevonandoOsszeg az idén levonandó
        /// (az előző évi átvétel az előző években kifizetettet már levonta belőle, és az ElozoEvekKifizetettOsszeg-be tette).
        /// </summary>
        protected void LevonasSzetosztas()
        {
            foreach (SZLEVON levonas in szDB.SZLEVON.Where(l => l.JOGLEVON != null && l.JOGLEVON.JOGLevonasReszlet.Count > 0).ToList())
            {
                if (ReszletezettLevonasokFixen && levonas.SZLEVONReszletFizetes.Count > 0) continue;
                foreach (SZLEVONReszletFizetes regi in levonas.SZLEVONReszletFizetes.ToList()) Adatbazis.DB.DbForintBer.DeleteObject(regi);

                decimal maradek = levonas.TENYLEV ?? 0;
                foreach (JOGLevonasReszlet reszlet in levonas.JOGLEVON.JOGLevonasReszlet.OrderBy(r => r.Sorszam))
                {
                    decimal kifizetett = reszlet.SZLEVONReszletFizetes.Where(f => f.SZLEVON != null && f.SZLEVON.SZAMFEJT != null && f.SZLEVON.SZAMFEJT.AKTUALIS).Sum(f => f.Osszeg);
                    decimal hatralek = (reszlet.OsszesLevonandoOsszeg - kifizetett).HaNegativLegyenNulla();
                    decimal szorzo = reszlet.BehajtasiJutalekAlapja ? 1 + levonas.JOGLEVON.JutalekSzazalek / 100 : 1;
                    decimal osszeg = Math.Min(hatralek, (maradek / szorzo).Kerekit());
                    if (osszeg > 0)
                    {
                        SZLEVONReszletFizetes fizetes = new SZLEVONReszletFizetes { Osszeg = osszeg, Jutalek = (osszeg * (szorzo - 1)).Kerekit() };
                        levonas.SZLEVONReszletFizetes.Add(fizetes);
                        reszlet.SZLEVONReszletFizetes.Add(fizetes);
                        maradek -= fizetes.Osszeg + fizetes.Jutalek;
                    }
                    reszlet.OsszesHatralek = hatralek - Math.Max(osszeg, 0);
                }
            }
        }

        /// <summary>
        /// A 08-as bevalláshoz a hónap munkaidő-szakaszainak aránya (legfeljebb három, heti munkaidő-változásonként).
        /// </summary>
        protected void Szetoszt08hoz()
        {
            List<Segedeszkoz.OsszefuzottHistory> szakaszok = Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, szamfejtesKezdet, szamfejtesVeg);
            decimal osszesNap = Segedeszkoz.NaptariNapokSzama(szamfejtesKezdet, szamfejtesVeg);
            decimal?[] aranyok = new decimal?[3];
            for (int i = 0; i < szakaszok.Count && i < 3 && osszesNap > 0; i++)
                aranyok[i] = Segedeszkoz.NaptariNapokSzama(szakaszok[i].Kezdet, szakaszok[i].Veg) / osszesNap;
            szDB.MIdo08Arany1 = aranyok[0];
            szDB.MIdo08Arany2 = aranyok[1];
            szDB.MIdo08Arany3 = aranyok[2];
        }
    }
}

namespace Ber
{
    /// <summary>
    /// Egy nap órái és díjai a számfejtés részletezéséhez.
    /// </summary>
    public class NapokOrakReszlet
    {
        public DateTime Datum;
        public decimal Orak, SzamoltOrak, CegesErtek, SzemelyesErtek;
        public bool Tavollet;

        public NapokOrakReszlet(DateTime datum, decimal orak, decimal szamoltOrak, decimal cegesErtek, decimal szemelyesErtek, bool tavollet = false)
        {
            Datum = datum;
            Orak = orak;
            SzamoltOrak = szamoltOrak;
            CegesErtek = cegesErtek;
            SzemelyesErtek = szemelyesErtek;
            Tavollet = tavollet;
        }
    }
}

using ClassExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ber
{
    /// <summary>
    /// A havi összesítő kimutatás számítása: az év hónapjainak érvényes számfejtéseiből és a kézzel bevitt
    /// (kontírelemhez rögzített) értékekből a kontírelemek havi értékei, ezerre kerekítve görgetett eltéréssel.
    /// </summary>
    public partial class OsszesitoSzamitas
    {
        /// <summary>
        /// Az összesített cég.
        /// </summary>
        private VALLAL vallalat;

        /// <summary>
        /// A kontírelemek havi értékei (kontírazonosító, dinamikus elemnél azonosító + dinamikus azonosító szerint).
        /// </summary>
        private OsszesitoAdatDictionary ossz;

        /// <summary>
        /// Kontírazonosítónként az eddigi hónapok pontos és ezerre kerekített értékei: a kerekítési eltérés a következő hónapba görgetődik.
        /// </summary>
        private Dictionary<string, List<KerekitesAdat>> KerekitesGongyoleg;

        public OsszesitoSzamitas() : this(null)
        {
        }

        /// <param name="ceg">az összesített cég; null: az aktuális cég. A számfejtések és a kontírozás az aktuális cégből jönnek, ezért más cég nem adható meg.</param>
        public OsszesitoSzamitas(VALLAL ceg)
        {
            if (ceg != null && ceg.VAzon != Globalis.AktualisVAzon)
                throw new ArgumentException("Az összesítő csak az aktuális céget tudja számolni.", "ceg");

            vallalat = ceg ?? Adatbazis.DB.vallalat;
            ossz = new OsszesitoAdatDictionary();
            KerekitesGongyoleg = new Dictionary<string, List<KerekitesAdat>>();
        }

        /// <summary>
        /// Az év minden hónapjának összesítése (1.-12. hó), a hónapok sorrendjében, hogy az ezres kerekítés eltérése görgetődjön.
        /// </summary>
        /// <param name="koltseghelyenkent">csak a koltseghelyKod költséghely számfejtései (és bevitt értékei)</param>
        /// <param name="koltseghelyKod">a költséghely kódja; "": a költséghely nélküli számfejtések</param>
        /// <param name="szemelyek">csak ezeknek a személyeknek a számfejtései; null: mindenkié</param>
        /// <param name="jogviszonyok">csak ezeknek a jogviszonyoknak a számfejtései; null: mindegyiké</param>
        /// <param name="koltseghelyFelosztas">költséghelyenként a számfejtések költséghely-felosztása szerint arányosítva (különben a számfejtés költséghelye szerint)</param>
        public void Szamol(bool koltseghelyenkent = false, string koltseghelyKod = "", List<SZEMELY> szemelyek = null,
                           List<JOGVISZONY> jogviszonyok = null, bool koltseghelyFelosztas = false)
        {
            koltseghelyKod = koltseghelyKod ?? "";

            ossz = new OsszesitoAdatDictionary();
            KerekitesGongyoleg = new Dictionary<string, List<KerekitesAdat>>();

            // minden kontírelem sora létezik (a fejlécsorokat is lekérdezi a számítás); a 0. hónapba nem kerül érték
            ossz.AktualisHonap = 0;
            foreach (KontirElem elem in Adatbazis.DB.DbForintBer.KontirElem.ToList())
                ossz[elem.Azonosito] = null;

            Dictionary<string, decimal[]> bevittAdatok = BevittAdatok(koltseghelyenkent, koltseghelyKod);
            bool uresKoltseghelyesek = !koltseghelyenkent || koltseghelyKod == "";

            HashSet<int> szemelyAzonositok = szemelyek == null ? null : new HashSet<int>(szemelyek.Select(s => s.SZEMELYAZ));
            HashSet<int> jogviszonyAzonositok = jogviszonyok == null ? null : new HashSet<int>(jogviszonyok.Select(j => j.JOGAZON));

            for (short honap = 1; honap <= Allando.HonapokEvben; honap++)
            {
                List<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek(honap, honap).ToList();
                if (szemelyAzonositok != null)
                    szamfejtesek = szamfejtesek.Where(s => szemelyAzonositok.Contains(s.JOGVISZONY.SZEMELYAZ)).ToList();
                if (jogviszonyAzonositok != null)
                    szamfejtesek = szamfejtesek.Where(s => jogviszonyAzonositok.Contains(s.JOGAZON)).ToList();

                List<Tuple<object, PropertyInfo, object>> eredetiErtekek = null;
                if (koltseghelyenkent)
                {
                    if (koltseghelyFelosztas)
                    {
                        // a Felosztas a számfejtés sorait helyben arányosítja: az eredeti értékek a hónap után visszaállnak
                        eredetiErtekek = FelosztandoErtekek(szamfejtesek);
                        szamfejtesek = Felosztas(koltseghelyKod, szamfejtesek);
                    }
                    else
                        szamfejtesek = szamfejtesek.Where(s => SzamfejtesKoltseghelye(s) == koltseghelyKod).ToList();
                }

                ossz.AktualisHonap = honap;
                try
                {
                    SzamolHonap(honap, szamfejtesek, bevittAdatok, uresKoltseghelyesek);
                }
                finally
                {
                    if (eredetiErtekek != null)
                        foreach (var e in eredetiErtekek)
                            e.Item2.SetValue(e.Item1, e.Item3, null);
                }
            }
        }

        /// <summary>
        /// A kontírelem értéke a hónapban; null, ha nincs ilyen elem vagy nincs értéke.
        /// </summary>
        /// <param name="kontirAzon">kontírazonosító (dinamikus elemnél azonosító + dinamikus azonosító)</param>
        public System.Decimal? AdatLekerdez(string kontirAzon, int honap)
        {
            if (kontirAzon == null || !ossz.Elements.ContainsKey(kontirAzon))
                return null;

            return ossz.Elements[kontirAzon].ErtekLekerdez(honap);
        }

        /// <summary>
        /// A kontírelem értéke az aktuális hónapban.
        /// </summary>
        public System.Decimal? AdatLekerdez(string kontirAzon)
        {
            return AdatLekerdez(kontirAzon, Globalis.AktualisHonapInt);
        }

        /// <summary>
        /// A cég kontírozási sorához (főkönyvi feladás) tartozó érték a hónapban, forintra kerekítve; 0, ha nincs értéke.
        /// </summary>
        public System.Decimal? AdatLekerdez(KontirElemAdat kontirElem, int honap)
        {
            return AdatLekerdez(Kulcs(kontirElem), honap).Kerekit();
        }

        /// <summary>
        /// A cég kontírozási sorának megnevezése a főkönyvi feladáshoz (dinamikus elemnél a pótlék, juttatás stb. neve).
        /// </summary>
        public String MegnevezesLekerdez(KontirElemAdat kontirElem)
        {
            OsszesitoAdat adat;
            if (!ossz.Elements.TryGetValue(Kulcs(kontirElem), out adat))
            {
                adat = new OsszesitoAdat(kontirElem.KontirAzon);
                int dinamikusAzonosito;
                if (int.TryParse(kontirElem.DinamukisAzon, out dinamikusAzonosito))
                    adat.DinamikusAzonositoBeallit(dinamikusAzonosito);
            }
            return adat.MegnevezesKontir;
        }

        /// <summary>
        /// Az aktuális hónap érvényes számfejtéseinek költséghely-kódjai ("": költséghely nélkül), rendezve.
        /// </summary>
        /// <param name="koltseghelyFelosztas">a felosztott számfejtéseknél a felosztás költséghelyei (különben a számfejtés költséghelye)</param>
        public List<string> HasznaltKoltseghelyKodok(bool koltseghelyFelosztas)
        {
            List<string> kodok = new List<string>();
            foreach (SZAMFEJT sz in Adatbazis.DB.AktualisSzamfejtesek(Globalis.AktualisHonapInt, Globalis.AktualisHonapInt).ToList())
            {
                if (koltseghelyFelosztas && sz.SzamfejtFelosztas.Count() > 0)
                    kodok.AddRange(sz.SzamfejtFelosztas.Select(f => f.KTGHELY1 == null ? "" : f.KTGHELY1.Kod ?? ""));
                else
                    kodok.Add(SzamfejtesKoltseghelye(sz));
            }
            return kodok.Distinct().OrderBy(k => k).ToList();
        }

        /// <summary>
        /// Az összesítő kimutatás sorai a hónapokra, a riport sorrendjében: a mindig látszó kontírelemek, és a feltétellel
        /// látszók, ha van értékük vagy a csoportjuk látszik; fejlécsor kiemelve.
        /// </summary>
        public List<OsszesitoKimutatasRiport.OsszesitoSor> KimutatasSorok(int honapTol, int honapIg)
        {
            List<OsszesitoKimutatasRiport.OsszesitoSor> sorok = new List<OsszesitoKimutatasRiport.OsszesitoSor>();
            foreach (OsszesitoAdat adat in ossz.Elements.Values.Where(a => a.kontirElem != null).OrderBy(a => a.Sorrend))
            {
                Latszik latszik = adat.kontirElem.Lathatosag;
                if (latszik == Latszik.Nem || latszik == Latszik.Rejtett) continue;
                if (latszik == Latszik.Feltetellel && !adat.VanNemNullErtek(honapTol, honapIg) && !adat.FeltetellelLatszik_mostLatszik) continue;

                object sor = new OsszesitoKimutatasRiport.OsszesitoSor
                {
                    Megnevezes = honapTol == honapIg ? adat.MegnevezesAlloRiport : adat.MegnevezesFekvoRiport,
                    Kiemelt = adat.kontirElem.Fejlecsor == true,
                    Osszes = adat.OsszegLekerdez(honapTol, honapIg),
                    Konyveles = adat.Konyveles
                };
                for (int honap = honapTol; honap <= honapIg; honap++)
                    sor.GetType().GetProperty("Ho" + honap.ToString("D2")).SetValue(sor, adat.ErtekLekerdezRiport(honap), null);
                sorok.Add((OsszesitoKimutatasRiport.OsszesitoSor)sor);
            }
            return sorok;
        }

        private static string Kulcs(KontirElemAdat kontirElem)
        {
            return kontirElem.KontirAzon + (kontirElem.DinamukisAzon ?? "");
        }

        private static string SzamfejtesKoltseghelye(SZAMFEJT sz)
        {
            return sz.KTGHELY == null ? "" : sz.KTGHELY.Kod ?? "";
        }

        /// <summary>
        /// A cég kézzel bevitt értékei kontírazonosítónként, havonta (0. elem: január); költséghelyenként csak a költséghelyé
        /// ("": a költséghely nélküliek), különben a költséghelyekre felosztottak összege.
        /// </summary>
        private Dictionary<string, decimal[]> BevittAdatok(bool koltseghelyenkent, string koltseghelyKod)
        {
            Dictionary<string, decimal[]> bevittAdatok = new Dictionary<string, decimal[]>();

            int? koltseghely = null;
            if (koltseghelyenkent && koltseghelyKod != "")
            {
                KTGHELY k = vallalat.KTGHELY.FirstOrDefault(kh => kh.Kod == koltseghelyKod);
                if (k == null)
                    return bevittAdatok;
                koltseghely = k.KTGHELYAZON;
            }

            foreach (KontirElemAdat adat in vallalat.KontirElemAdat.Where(a => a.KontirAzon != null))
            {
                foreach (KontirElemAdatErtek ertek in adat.KontirElemAdatErtek)
                {
                    if (ertek.Honap < 1 || ertek.Honap > Allando.HonapokEvben)
                        continue;
                    if (koltseghelyenkent && ertek.Koltseghely != koltseghely)
                        continue;

                    if (!bevittAdatok.ContainsKey(adat.KontirAzon))
                        bevittAdatok[adat.KontirAzon] = new decimal[Allando.HonapokEvben];
                    bevittAdatok[adat.KontirAzon][ertek.Honap - 1] += ertek.Ertek;
                }
            }
            return bevittAdatok;
        }

        /// <summary>
        /// A számfejtések és kapcsolt soraik felosztandó mezőinek (CSVReader.Felosztas) jelenlegi értékei.
        /// </summary>
        private List<Tuple<object, PropertyInfo, object>> FelosztandoErtekek(List<SZAMFEJT> szamfejtesek)
        {
            List<Tuple<object, PropertyInfo, object>> ertekek = new List<Tuple<object, PropertyInfo, object>>();
            foreach (SZAMFEJT sz in szamfejtesek)
            {
                IEnumerable<object> sorok = new object[] { sz }.Concat(sz.SZBERPOT).Concat(sz.SZEJUT).Concat(sz.SZLEVON)
                                                               .Concat(sz.SZNEMREND).Concat(sz.SZTAVOL).Concat(sz.SZTBEL);
                foreach (object sor in sorok)
                    foreach (var mezo in CSVReader.Felosztas.Where(f => f.TablaNev == sor.GetType().Name))
                    {
                        PropertyInfo p = sor.GetType().GetProperty(mezo.MezoNev);
                        if (p != null)
                            ertekek.Add(Tuple.Create(sor, p, p.GetValue(sor, null)));
                    }
            }
            return ertekek;
        }
    }
}

/*
 * Collects monthly values for summary lines, rounds them to thousands and splits payroll records
 * across cost centers. Each OsszesitoAdat wraps one KontirElem row and holds twelve nullable
 * monthly values, display names and booking accounts. It finds its row in static lists that
 * ListakFrissitese fills, and the OsszesitoAdatDictionary constructor calls that method, so a
 * dictionary must exist before any OsszesitoAdat is built. The dictionary stores entries by
 * identifier and reads or writes only the month last given to AktualisHonap. EzerreKerekit writes
 * values through that dictionary, carrying rounding differences forward in KerekitesGongyoleg.
 * Felosztas picks the records that belong to a cost center, and Aranyosit and MezoAranyosit scale
 * their fields in place through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using ClassExtensions;

namespace Ber
{
    public partial class OsszesitoSzamitas
    {
        /// <summary>
        /// Logger named after the declaring type; Aranyosit and MezoAranyosit report
        /// field-splitting problems through it.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Compared against kontirElem.Lathatosag when a row's value or sum is zero. In the shown
        /// formatting methods, Nem and Rejtett both give an empty string.
        /// </summary>
        public enum Latszik
        {
            /// <summary>
            /// soha nem jelenik meg
            /// </summary>
            Nem = 0,
            /// <summary>
            /// mindig megjelenik
            /// </summary>
            Igen = 1,
            /// <summary>
            /// ha 0-tól eltérő érték van a sorban, akkor 0-val jelenik meg
            /// </summary>
            Feltetellel = 2,
            /// <summary>
            /// ács2-es riportban sose jelenik meg
            /// </summary>
            Rejtett = 3
        };

        /// <summary>
        /// One record per nonzero EzerreKerekit call: the exact input, the thousand-rounded value
        /// stored for it, and the month, which is null when the caller passes none.
        /// </summary>
        private struct KerekitesAdat
        {
            public decimal PontosErtek;
            public decimal KerekitettErtek;
            /// <summary>
            /// A null month fails the quarter filter in EzerreKerekit, because comparing a null
            /// int? with an int is false, so such entries are left out of quarter sums.
            /// </summary>
            public int? Honap;
        }

        /// <summary>
        /// Önálló classként kezeli, hogy áttérjen vagy visszatérjen "a kisebbik rossz"-ra.
        /// </summary>
        private class OsszesitoAdat
        {
            /// <summary>
            /// Prefix put before the names of dynamic sub-rows that DinamikusAzonositoBeallit
            /// builds.
            /// </summary>
            private const string Bekezdes = " -";
            public KontirElem kontirElem;	//az adatbázis kontirelem táblájában lévő azonosítójú sor.

            /// <summary>
            /// Shared by all instances and filled only by ListakFrissitese. The constructor
            /// searches elemek, so it fails while the list is still unloaded.
            /// </summary>
            private static System.Collections.Generic.List<KontirElem> elemek;
            private static System.Collections.Generic.List<KontirElemAdat> adatok;

            /// <summary>
            /// Null means no value was set for that month, which the formatting methods treat like
            /// zero.
            /// </summary>
            private System.Decimal?[] Ertek = new System.Decimal?[12];	//a tárolt értéket január szerint indexeljük, tehát a 0. index a januári.
            /// <summary>
            /// Cleared by the constructor and by EzerreKerekit. When true, a Feltetellel row whose
            /// value is zero prints as "0" instead of an empty string.
            /// </summary>
            public bool FeltetellelLatszik_mostLatszik { get; set; }		//ha a kontirelem lathatóság azt mondja, hogy feltételhez kötött megjelenés, akkor ez igazból igazat ad, ha 1 hónapban is van nem 0 érték.
            public String Megnevezes;
            public String MegnevezesAlloRiport;
            public String MegnevezesFekvoRiport;
            public String MegnevezesKontir;
            public String Konyveles;
            public String Tartozik;
            public String Kovetel;

            /// <summary>
            /// Reloads element definitions from DbForintBer and the booking rows from vallalat.
            /// Instances built afterwards see the new lists, and existing ones keep the names they
            /// already copied.
            /// </summary>
            public static void ListakFrissitese()
            {
                elemek = Adatbazis.DB.DbForintBer.KontirElem.ToList<KontirElem>();
                adatok = Adatbazis.DB.vallalat.KontirElemAdat.ToList<KontirElemAdat>();
            }

            /// <summary>
            /// Report ordering key; empty when no KontirElem matched the identifier.
            /// </summary>
            public String Sorrend
            {
                get
                {
                    if (kontirElem == null)
                        return "";

                    return kontirElem.RiportSorrend;
                }
            }

            /// <summary>
            /// Takes the first element with a matching Azonosito. Each missing name falls back to
            /// the previous one: AlloRiport to the long name, FekvoRiport to AlloRiport, Kontir to
            /// FekvoRiport. If only the long name is filled, all four end up equal. An unknown
            /// identifier leaves the other names null.
            /// </summary>
            public OsszesitoAdat(String KontirAzonosito)
            {
                kontirElem = elemek.FirstOrDefault((KontirElem e) => { return e.Azonosito == KontirAzonosito; });

                if (kontirElem != null)
                {
                    this.Megnevezes = kontirElem.MegnevezesHosszu;
                    this.MegnevezesAlloRiport = kontirElem.MegnevezesAlloRiport;
                    if (MegnevezesAlloRiport.NullOrEmpty())
                        MegnevezesAlloRiport = Megnevezes;

                    MegnevezesFekvoRiport = kontirElem.MegnevezesFekvoRiport;
                    if (MegnevezesFekvoRiport.NullOrEmpty())
                        MegnevezesFekvoRiport = MegnevezesAlloRiport;

                    MegnevezesKontir = kontirElem.MegnevezesKontir;
                    if (MegnevezesKontir.NullOrEmpty())
                        MegnevezesKontir = MegnevezesFekvoRiport;
                }
                else
                    this.Megnevezes = "Hiba! Nincs kitöltve!";

                // Dinamikus null also passes this test. Dynamic elements get their booking text
                // later in DinamikusAzonositoBeallit. Only the first booking row for the element
                // is used, and it is used only if neither account equals the empty string.
                if (kontirElem != null && kontirElem.Dinamikus != true)
                {
                    KontirElemAdat elem = adatok.FirstOrDefault<KontirElemAdat>((KontirElemAdat a) => { return a.KontirAzon == kontirElem.Azonosito; });
                    if (elem != null)
                        if (elem.TartozikSzamla != "" && elem.KovetelSzamla != "")
                        {
                            Konyveles = elem.KonyvNaplo + " T:" + elem.TartozikSzamla + "/K:" + elem.KovetelSzamla;
                            Tartozik = elem.TartozikSzamla;
                            Kovetel = elem.KovetelSzamla;
                        }
                }

                FeltetellelLatszik_mostLatszik = false;
            }

            private String DinamikusAzonosito;

            /// <summary>
            /// Month is 1-based and stored at index honap-1. Out-of-range months are silently
            /// ignored, and null is stored as given.
            /// </summary>
            public void ErtekBeallit(int honap, System.Decimal? ertek)
            {
                if (honap < 1 || honap > 12)
                    return;

                this.Ertek[honap - 1] = ertek;

            }

            /// <summary>
            /// Returns null both for an out-of-range month and for a month never set.
            /// </summary>
            public System.Decimal? ErtekLekerdez(int honap)
            {
                if (honap < 1 || honap > 12)
                    return null;

                return this.Ertek[honap - 1];
            }

            /// <summary>
            /// Sums months tol..ig inclusive; for example tol=1, ig=3 reads indices 0 to 2. Each
            /// month passes through Kerekit before it is added, and null counts as 0. There is no
            /// range check, so the caller keeps 1 ≤ tol and ig ≤ 12.
            /// </summary>
            public String OsszegLekerdez(int tol, int ig)
            {
                System.Decimal szum = 0.0m;

                for (int counter = tol - 1; counter < ig; counter++)
                    szum += this.Ertek[counter].HasValue ? this.Ertek[counter].Value.Kerekit() : 0;

                // A nonzero sum is formatted with the toStringHu extension. A zero sum depends on
                // visibility: Igen gives "0", Feltetellel gives "0" only while the flag is set,
                // and everything else gives "".
                if (szum != 0.0m)
                    return szum.toStringHu(0, 0);
                else
                {
                    if (this.kontirElem == null)
                        return "";
                    if (this.kontirElem.Lathatosag == OsszesitoSzamitas.Latszik.Igen)
                        return "0";
                    else if (this.kontirElem.Lathatosag == OsszesitoSzamitas.Latszik.Feltetellel)
                        if (FeltetellelLatszik_mostLatszik)
                            return "0";
                }

                return "";
            }

            /// <summary>
            /// Inclusive month range; unset months count as zero. An invalid range returns true so
            /// the caller treats the row as having data. Only honapTol &lt; 1 and honapIg &gt; 12
            /// are checked.
            /// </summary>
            public Boolean VanNemNullErtek(int honapTol, int honapIg)
            {
                if (honapTol < 1 || honapIg > 12)	//rossz paraméter, nem tudunk tovább keresgélni
                    return true;
                for (int i = honapTol - 1; i <= honapIg - 1; i++)
                    if (this.Ertek[i].HasValue && this.Ertek[i].Value != 0.0m)		//van 0-tól eltérő érték
                        return true;
                return false;		//nincs nem null érték.
            }

            /// <summary>
            /// Single-month version of OsszegLekerdez, with the same zero and visibility rules. The
            /// stored value is formatted without Kerekit. An out-of-range month gives the text
            /// "Hiba!".
            /// </summary>
            public String ErtekLekerdezRiport(int honap)
            {
                if (honap < 1 || honap > 12)
                    return "Hiba!";

                if (this.Ertek[honap - 1].HasValue && this.Ertek[honap - 1] != 0)
                    return this.Ertek[honap - 1].toStringHu(0, 0);

                if (this.kontirElem == null)
                    return "";

                if (this.kontirElem.Lathatosag == OsszesitoSzamitas.Latszik.Igen)
                    return "0";
                else if (this.kontirElem.Lathatosag == OsszesitoSzamitas.Latszik.Feltetellel)
                    if (FeltetellelLatszik_mostLatszik)
                        return "0";

                return "";
            }

            /// <summary>
            /// Turns a generic element into a sub-row for one item id. The booking text is taken
            /// from the row matching both the element and the dynamic id. Tartozik and Kovetel keep
            /// their constructor values.
            /// </summary>
            public void DinamikusAzonositoBeallit(int Azonosito)
            {
                if (kontirElem == null)
                    return;

                DinamikusAzonosito = Azonosito.ToString();
                KontirElemAdat elem = adatok.FirstOrDefault<KontirElemAdat>((KontirElemAdat a) => { return (a.KontirAzon == kontirElem.Azonosito) && (a.DinamukisAzon == DinamikusAzonosito); });
                if (elem != null)
                {
                    Konyveles = elem.KonyvNaplo + " T:" + elem.TartozikSzamla + "/K:" + elem.KovetelSzamla;
                }

                // For the listed element identifiers, the name comes from the row in POTLEK,
                // NemRend, EGYEBJUT, TBELLATAS or Levonas whose id equals Azonosito, prefixed with
                // Bekezdes. Levonas rows also get their id in parentheses.
                if (kontirElem.Azonosito == "alk_berpot" || kontirElem.Azonosito == "kozf_berpot" || kontirElem.Azonosito == "egysz_berpot")
                {
                    POTLEK p = Adatbazis.DB.DbForintBer.POTLEK.FirstOrDefault(e => e.POTAZON == Azonosito);
                    Megnevezes = Bekezdes + p.POTNEV;
                }
                else if (kontirElem.Azonosito == "alk_nemrendsz" || kontirElem.Azonosito == "kozf_nemrendsz")
                {
                    NemRend n = Adatbazis.DB.DbForintBer.NemRend.FirstOrDefault(e => e.NEMRAZ == Azonosito);
                    Megnevezes = Bekezdes + n.NEMRNEV;
                }
                else if (kontirElem.Azonosito == "egyeb_egyebjut" || kontirElem.Azonosito == "alkval_egyebjut")
                {
                    EGYEBJUT e = Adatbazis.DB.DbForintBer.EGYEBJUT.FirstOrDefault(ee => ee.EGYEBAZ == Azonosito);
                    Megnevezes = Bekezdes + e.EGYEBNEV;
                }
                else if (kontirElem.Azonosito == "tb")
                {
                    TBELLATAS e = Adatbazis.DB.DbForintBer.TBELLATAS.FirstOrDefault(ee => ee.ELLAZON == Azonosito);
                    Megnevezes = Megnevezes = Bekezdes + e.ELLNEV;
                }
                else if (kontirElem.Azonosito == "levon")
                {
                    Levonas l = Adatbazis.DB.DbForintBer.Levonas.FirstOrDefault(ll=> ll.LEVAZON == Azonosito);
                    Megnevezes = Megnevezes = Bekezdes + l.LEVNEV + "(" + l.LEVAZON.ToString() + ")";
                }
                

                // All name variants are reset to Megnevezes. For identifiers not listed above,
                // this drops the constructor's per-report fallbacks in favour of the long name.
                MegnevezesAlloRiport = MegnevezesFekvoRiport = MegnevezesKontir = Megnevezes;
            }
        }

        /// <summary>
        /// Identifier-keyed store whose indexer always works on one month. AktualisHonap must be
        /// set first. At its default of 0, writes are ignored by ErtekBeallit and reads return
        /// null.
        /// </summary>
        private class OsszesitoAdatDictionary
        {
            private Dictionary<String, OsszesitoAdat> dict = new Dictionary<string, OsszesitoAdat>();
            public System.Collections.Generic.Dictionary<String, OsszesitoAdat> Elements
            {
                get { return dict; }
            }

            private int _AktualisHonap;
            public int AktualisHonap
            {
                set { _AktualisHonap = value; }
            }

            /// <summary>
            /// Every new dictionary reloads the static lists shared by all OsszesitoAdat instances.
            /// </summary>
            public OsszesitoAdatDictionary()
            {
                OsszesitoAdat.ListakFrissitese();
            }

            /// <summary>
            /// A read of a missing key returns null. The first write for a key creates the entry,
            /// even when the value is null.
            /// </summary>
            public System.Decimal? this[String FixAzonosito]
            {
                get
                {
                    if (!dict.ContainsKey(FixAzonosito))
                        return null;

                    return dict[FixAzonosito].ErtekLekerdez(_AktualisHonap);
                }
                set
                {
                    if (!dict.ContainsKey(FixAzonosito))
                    {
                        OsszesitoAdat adat = new OsszesitoAdat(FixAzonosito);
                        adat.ErtekBeallit(_AktualisHonap, value);
                        dict[FixAzonosito] = adat;
                    }
                    else
                        dict[FixAzonosito].ErtekBeallit(_AktualisHonap, value);
                }
            }
            /// <summary>
            /// Moves the fixed entry under the key FixAzonosito plus the id, e.g. "tb" and 5 become
            /// "tb5". If that key exists, only the current month's value is copied into it.
            /// Otherwise the same object is re-keyed and converted by DinamikusAzonositoBeallit.
            /// The fixed key is then removed, so a later write to it starts a new entry. Returns
            /// false if the fixed key is absent.
            /// </summary>
            public Boolean DinamikusAzonositoBealit(String FixAzonosito, int DinamikusAzonosito)
            {
                if (!dict.ContainsKey(FixAzonosito))
                    return false;

                if (dict.ContainsKey(FixAzonosito + DinamikusAzonosito.ToString()))
                    dict[FixAzonosito + DinamikusAzonosito.ToString()].ErtekBeallit(_AktualisHonap, dict[FixAzonosito].ErtekLekerdez(_AktualisHonap));
                else
                {
                    dict[FixAzonosito + DinamikusAzonosito.ToString()] = dict[FixAzonosito];
                    dict[FixAzonosito + DinamikusAzonosito.ToString()].DinamikusAzonositoBeallit(DinamikusAzonosito);
                }
                dict.Remove(FixAzonosito);
                return true;
            }
            public void Clear()
            {
                dict.Clear();
            }

        }

        /// <summary>
        /// Rounds to thousands while carrying the accumulated difference between exact and rounded
        /// values. Null or zero stores 0, clears the flag and records nothing. Example: earlier
        /// entries total 1400 exact and 1000 rounded; a new 1300 gives (1300+1400-1000)/1000 = 1.7,
        /// which rounds to 2, so 2000 is stored. Totals then match: 2700 exact against 3000
        /// rounded.
        /// </summary>
        private void EzerreKerekit(System.Decimal? ertek, ref OsszesitoAdatDictionary ossz, string Azonosito, int? honap = null, bool negyedevElejetol = false)
        {
            if (ertek == null || ertek == 0)
            {
                ossz[Azonosito] = 0;
                // Elements[Azonosito] exists here because the indexer write just above creates the
                // entry.
                ossz.Elements[Azonosito].FeltetellelLatszik_mostLatszik = false;
                return;
            }

            // The carry list for each identifier is created on first use and is only ever appended
            // to.
            if (!KerekitesGongyoleg.ContainsKey(Azonosito))
                KerekitesGongyoleg[Azonosito] = new List<KerekitesAdat>();

            //egy negyedévre visszamenőleg összegyűjtjük a előzőleg már kerekített és még nem ezres értékeket
            decimal Pontos = 0;
            decimal Kerekitett = 0;
            // Without negyedevElejetol, every earlier entry counts. With it, only entries whose
            // month is at least the Kezdet month that NegyedEvKiszamol returns for honap in the
            // calculation year. A missing honap is taken as January.
            if (!negyedevElejetol)
            {
                Pontos = KerekitesGongyoleg[Azonosito].Sum(k => (decimal?)k.PontosErtek) ?? 0;
                Kerekitett = KerekitesGongyoleg[Azonosito].Sum(k => (decimal?)k.KerekitettErtek) ?? 0;
            }
            else
            {
                Segedeszkoz.NegyedEv Negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt, honap ?? 1, 1), false);
                Pontos = KerekitesGongyoleg[Azonosito].Where(k => k.Honap >= Negyedev.Kezdet.Month).Sum(k => (decimal?)k.PontosErtek) ?? 0;
                Kerekitett = KerekitesGongyoleg[Azonosito].Where(k => k.Honap >= Negyedev.Kezdet.Month).Sum(k => (decimal?)k.KerekitettErtek) ?? 0;
            }

            // AwayFromZero makes 2.5 thousand become 3000 and -2.5 thousand become -3000.
            ossz[Azonosito] = Math.Round(((ertek ?? 0) + Pontos - Kerekitett) / 1000, MidpointRounding.AwayFromZero) * 1000;
            ossz.Elements[Azonosito].FeltetellelLatszik_mostLatszik = false;

            KerekitesAdat adat = default(KerekitesAdat);
            adat.PontosErtek = ertek ?? 0;
            // Read back through the indexer at the current month. If AktualisHonap is invalid, the
            // write was ignored and 0 is recorded as the rounded value.
            adat.KerekitettErtek = ossz[Azonosito] ?? 0;
            adat.Honap = honap;
            KerekitesGongyoleg[Azonosito].Add(adat);

        }

        /// <summary>
        /// Signed difference, in thousands, between Ezeres and the exact value rounded to
        /// thousands. Example: Ezeres 2 and 2700 give 2-3 = -1. No difference gives "", and a
        /// positive difference gets a leading "+".
        /// </summary>
        private string EzresKerekitesKulonbseg(decimal Ezeres, decimal pontosErtek)
        {
            string s = "";
            decimal a = Ezeres - Math.Round(pontosErtek / 1000, MidpointRounding.AwayFromZero);

            if (a < 0)
                s = a.toStringHu(0, 0);
            else if (a > 0)
                s = "+" + a.toStringHu(0, 0);

            return s;
        }

        #region Számfejtés átszámítása koltsghelyekre

        /// <summary>
        /// Returns the records that belong to the cost center and scales their fields in place when
        /// they belong only partly. The same SZAMFEJT objects are returned and changed.
        /// </summary>
        private List<SZAMFEJT> Felosztas(string koltseghelyKod, List<SZAMFEJT> szamfejtesek)
        {
            List<SZAMFEJT> szamfejtLista = new List<SZAMFEJT>();

            foreach (SZAMFEJT sz in szamfejtesek)
            {
                List<decimal> aranyok = new List<decimal>();

                SzamfejtFelosztas kivalasztott = KTGHelySora(koltseghelyKod, sz);

                bool maradekKepzes = false;
                // Example: split measures 50, 30 and 20 give 100. Choosing the second row gives
                // one ratio, 0.3. Choosing the first (lowest ID) row gives the other rows' ratios
                // 0.3 and 0.2, and remainder mode leaves the field at its value minus the others'
                // rounded shares.
                decimal mertek = sz.SzamfejtFelosztas.Sum(szf => (decimal?)szf.Mertek) ?? 0;

                // If split rows exist but their measures sum to zero, no ratio is added and the
                // record is skipped.
                if (kivalasztott != null && mertek != 0)
                {
                    if (sz.SzamfejtFelosztas.OrderBy(szf => szf.ID).First() == kivalasztott && kivalasztott.Mertek != mertek)
                    {
                        maradekKepzes = true;
                        foreach (SzamfejtFelosztas f in sz.SzamfejtFelosztas.Where(szf => szf != kivalasztott))
                            aranyok.Add(f.Mertek / mertek);
                    }
                    else
                        aranyok.Add(kivalasztott.Mertek / mertek);
                }
                else if (sz.SzamfejtFelosztas.Count() == 0)
                {
                    if (koltseghelyKod == "")
                    {
                        if (sz.KTGHELY == null)
                            aranyok.Add(1);
                    }
                    else
                    {
                        if (sz.KTGHELY != null && sz.KTGHELY.Kod == koltseghelyKod)
                            aranyok.Add(1);
                    }
                }


                if (aranyok.Count == 0)     //nem felosztandó mezőben vannak, vagy nem adtuk hozzá a kintlévőket.
                    continue;

                szamfejtLista.Add(sz);
                // A first ratio of 1 means a full share, so the fields stay unchanged.
                if ((aranyok.First() != 1))
                    Aranyosit(sz, aranyok, maradekKepzes);
            }

            return szamfejtLista;
        }

        /// <summary>
        /// Applies every CSVReader.Felosztas field definition to the record and to each child row
        /// of the matching table. ed ends at zero only when the applications total the definition
        /// count. Two SZBERPOT rows count a SZBERPOT definition twice, and a table with no child
        /// rows counts it zero times.
        /// </summary>
        private void Aranyosit(SZAMFEJT sz, List<decimal> aranyok, bool maradekKepzes)
        {
            int ed = CSVReader.Felosztas.Count();

            //szmfejt
            foreach (var item in CSVReader.Felosztas.Where(f => f.TablaNev == "SZAMFEJT"))
            {
                MezoAranyosit(sz, aranyok, maradekKepzes, item);
                ed--;
            }

            foreach (var szBerPot in sz.SZBERPOT)
            {
                foreach (var item in CSVReader.Felosztas.Where(f => f.TablaNev == "SZBERPOT"))
                {
                    MezoAranyosit(szBerPot, aranyok, maradekKepzes, item);
                    ed--;
                }
            }

            foreach (var szEgyebJut in sz.SZEJUT)
            {
                foreach (var item in CSVReader.Felosztas.Where(f => f.TablaNev == "SZEJUT"))
                {
                    MezoAranyosit(szEgyebJut, aranyok, maradekKepzes, item);
                    ed--;
                }
            }

            foreach (var szLevon in sz.SZLEVON)
            {
                foreach (var item in CSVReader.Felosztas.Where(f => f.TablaNev == "SZLEVON"))
                {
                    MezoAranyosit(szLevon, aranyok, maradekKepzes, item);
                    ed--;
                }
            }

            foreach (var szNemrend in sz.SZNEMREND)
            {
                foreach (var item in CSVReader.Felosztas.Where(f => f.TablaNev == "SZNEMREND"))
                {
                    MezoAranyosit(szNemrend, aranyok, maradekKepzes, item);
                    ed--;
                }
            }

            foreach (var szPot in sz.SZTAVOL)
            {
                foreach (var item in CSVReader.Felosztas.Where(f => f.TablaNev == "SZTAVOL"))
                {
                    MezoAranyosit(szPot, aranyok, maradekKepzes, item);
                    ed--;
                }
            }

            foreach (var szPot in sz.SZTBEL)
            {
                foreach (var item in CSVReader.Felosztas.Where(f => f.TablaNev == "SZTBEL"))
                {
                    MezoAranyosit(szPot, aranyok, maradekKepzes, item);
                    ed--;
                }
            }


            if (ed != 0)
                log.Error(String.Format("Nem minden mező lett felosztva,  az ellenőrző összeg {0}.", ed));
        }

        /// <summary>
        /// The object's runtime type name must equal the definition's table name. A null field is
        /// left alone. Any exception, such as a missing property or a non-decimal value, is logged
        /// and leaves the field unchanged.
        /// </summary>
        private void MezoAranyosit(Object sz, List<decimal> aranyok, bool maradekKepzes, Konstans.Felosztas mezoDefinicio)
        {
            try
            {
                if (sz.GetType().Name != mezoDefinicio.TablaNev)
                {
                    log.Error(String.Format("Hiba a mező felosztása közben, rossz táblanév:{0} - {1}", mezoDefinicio.TablaNev, mezoDefinicio.MezoNev));
                    return;
                }

                decimal? ert = (decimal?)sz.GetType().GetProperty(mezoDefinicio.MezoNev).GetValue(sz, null);
                if (ert == null)
                    return;

                decimal? ossz = new decimal?(0);

                // Each share is rounded separately with KerekitNull before summing. In remainder
                // mode the field keeps the value minus these shares, so it absorbs the rounding.
                foreach (var a in aranyok)
                    ossz = ossz + ((ert * a).KerekitNull());

                if (maradekKepzes == true)
                    sz.GetType().GetProperty(mezoDefinicio.MezoNev).SetValue(sz, (ert - ossz), null);
                else
                    sz.GetType().GetProperty(mezoDefinicio.MezoNev).SetValue(sz, ossz, null);
            }
            catch (Exception ex)
            {
                log.Error(String.Format("Hiba a mező felosztása közben:{0} - {1}", mezoDefinicio.TablaNev, mezoDefinicio.MezoNev), ex);
            }

        }

        /// <summary>
        /// An empty or null code selects the first split row without a cost center. Otherwise the
        /// first row whose cost center Kod equals the code is returned, or null.
        /// </summary>
        private SzamfejtFelosztas KTGHelySora(string koltseghelyKod, SZAMFEJT sz)
        {
            if (koltseghelyKod.NullOrEmpty())
                return sz.SzamfejtFelosztas.FirstOrDefault(szf => szf.KTGHELY1 == null);
            else
                return sz.SzamfejtFelosztas.FirstOrDefault(szf => (szf.KTGHELY1 != null) && (szf.KTGHELY1.Kod == koltseghelyKod));
        }

        #endregion

    }
}

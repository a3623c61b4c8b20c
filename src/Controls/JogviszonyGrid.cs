using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Ber.CustomControls
{
    /// <summary>
    /// Az aktuális cég (SzemelyFilter esetén egy személy) jogviszonyai: név, adóazonosító jel, TAJ szám,
    /// foglalkoztatás jellege és módja, belépés, kilépés, munkakör (Megjegyzes esetén a megjegyzés is).
    /// A sor Tag-je a JOGAZON; Kivalasztas esetén a KIVALASZT oszlopban több jogviszony jelölhető ki.
    /// </summary>
    public class JogviszonyGrid : TorzsGrid
    {
        /// <summary>Különleges lista a jogviszonyokból; a hívók mind a teljes listát (Nincs) kérik.</summary>
        public enum SpecTipus { Nincs }

        public JogviszonyGrid() { }

        public JogviszonyGrid(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>Csak ennek a személynek (SZEMELYAZ) a jogviszonyai; null: a cég összes jogviszonya.</summary>
        [DefaultValue(null)]
        public int? SzemelyFilter { get; set; }

        /// <summary>A jogviszony megjegyzése (MEGJ) is látszik.</summary>
        [DefaultValue(false)]
        public bool Megjegyzes { get; set; }

        protected override IEnumerable<KeyValuePair<string, string>> Oszlopok()
        {
            yield return new KeyValuePair<string, string>("NEV", "Név");
            yield return new KeyValuePair<string, string>("ADOAZON", "Adóazonosító jel");
            yield return new KeyValuePair<string, string>("TAJ", "TAJ szám");
            yield return new KeyValuePair<string, string>("JELLEG", "Foglalkoztatás jellege");
            yield return new KeyValuePair<string, string>("FOGMOD", "Foglalkoztatás módja");
            yield return new KeyValuePair<string, string>("BELEPES", "Belépés");
            yield return new KeyValuePair<string, string>("KILEPES", "Kilépés");
            yield return new KeyValuePair<string, string>("MUNKAKOR", "Munkakör");
            // MEGJ must stay the last column so that the row arrays line up with the columns.
            if (Megjegyzes) yield return new KeyValuePair<string, string>("MEGJ", "Megjegyzés");
        }

        /// <summary>
        /// A jogviszonyok betöltése (Tipus és SzemelyFilter szerint), név, majd belépés szerint.
        /// tol/ig: csak az ebben az időszakban (is) fennálló jogviszonyok; csakAktivak: a meg nem adott határ
        /// helyett az aktuális hónap; csakKilepettek: csak a megszűnt (kilépési dátumos) jogviszonyok.
        /// </summary>
        public void GridBetoltese(SpecTipus spec = SpecTipus.Nincs, DateTime? tol = null, DateTime? ig = null, bool csakAktivak = false, bool csakKilepettek = false)
        {
            // Materialized here, so every later filter and the sort run in memory on the loaded
            // objects.
            IEnumerable<JOGVISZONY> jogviszonyok = SzemelyFilter.HasValue
                ? Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => j.SZEMELYAZ == SzemelyFilter.Value).ToList()
                : Adatbazis.DB.Jogviszonyok(false).ToList();
            if (tol.HasValue || ig.HasValue || csakAktivak)
            {
                // Without csakAktivak a missing bound stays open (MinValue/MaxValue); with it, the
                // missing start becomes the first day of the current month: its last day plus one
                // day is the first of the next month, minus one month is the first of this one.
                DateTime kezdet = tol ?? (csakAktivak ? Segedeszkoz.HonapVege(Globalis.AktualisHonapInt).AddDays(1).AddMonths(-1) : DateTime.MinValue);
                DateTime veg = ig ?? (csakAktivak ? Segedeszkoz.HonapVege(Globalis.AktualisHonapInt) : DateTime.MaxValue);
                // Keeps every jogviszony that overlaps the interval, bounds included; a null
                // BELEPES or KILEPES counts as open on that side.
                jogviszonyok = jogviszonyok.Where(j => (j.BELEPES == null || j.BELEPES <= veg) && (j.KILEPES == null || j.KILEPES >= kezdet));
            }
            Allando.FoglalkoztatasJellege jellegek = new Allando.FoglalkoztatasJellege();
            Allando.FoglalkoztatasModja modok = new Allando.FoglalkoztatasModja();
            // SZEMELYAZ keeps the rows of different people with the same name apart; within one
            // person the jogviszonyok follow each other by BELEPES.
            List<JOGVISZONY> lista = jogviszonyok.Where(j => TipusbaTartozik(j) && (!csakKilepettek || j.KILEPES != null))
                .OrderBy(j => j.SZEMELY.VEZNEV).ThenBy(j => j.SZEMELY.UTONEV).ThenBy(j => j.SZEMELYAZ).ThenBy(j => j.BELEPES).ToList();
            // Each row's values must follow the order of Oszlopok; MEGJ is always supplied last,
            // even when its column is not shown.
            SorokBetoltese(lista.Select(j => new KeyValuePair<int, object[]>(j.JOGAZON, new object[]
            {
                Segedeszkoz.TeljesNev(j.SZEMELY, Segedeszkoz.NevTipus.Mostani), j.SZEMELY.ADOAZON, j.SZEMELY.TAJ,
                jellegek.KeresSzoveg(j.FoglalkozasJellege), modok.KeresSzoveg(j.FOGMOD), Datum(j.BELEPES), Datum(j.KILEPES), j.MUNKAKOR, j.MEGJ
            })));
        }

        /// <summary>Az aktuális sor jogviszonyának azonosítója (JOGAZON); nincs sor: null.</summary>
        public int? AktualisJogviszony()
        {
            return AktualisAzon();
        }

        /// <summary>Az aktuális sor jogviszonya; nincs sor (vagy már nincs az adatbázisban): null.</summary>
        public JOGVISZONY AktualisJogviszonyObjektum()
        {
            int? azon = AktualisJogviszony();
            // Re-read from the database, so a row whose record has since been deleted gives null.
            return azon.HasValue ? Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => j.JOGAZON == azon.Value) : null;
        }

        /// <summary>Az r. sor jogviszonyának azonosítója.</summary>
        public int? SorJogazon(int r)
        {
            return SorAzon(r);
        }

        /// <summary>A KIVALASZT oszlopban bejelölt jogviszonyok azonosítói.</summary>
        public List<int> Kivalsztottjogviszonyok()
        {
            return KivalasztottAzonok();
        }

        /// <summary>A bejelölt jogviszonyok; ha nincs bejelölt, az aktuális sor jogviszonya (ha van).</summary>
        public List<int> KivalsztottjogviszonyokVagyAktivJogviszony()
        {
            List<int> kivalasztott = Kivalsztottjogviszonyok();
            if (kivalasztott.Count == 0 && AktualisJogviszony().HasValue) kivalasztott.Add(AktualisJogviszony().Value);
            return kivalasztott;
        }
    }
}

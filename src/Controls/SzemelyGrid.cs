using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Ber.CustomControls
{
    /// <summary>
    /// Az aktuális cég személyei név szerint: név, adóazonosító jel, TAJ szám, születési idő, lakcím.
    /// A sor Tag-je a SZEMELYAZ.
    /// </summary>
    public class SzemelyGrid : TorzsGrid
    {
        public SzemelyGrid() { }

        public SzemelyGrid(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        protected override IEnumerable<KeyValuePair<string, string>> Oszlopok()
        {
            yield return new KeyValuePair<string, string>("NEV", "Név");
            yield return new KeyValuePair<string, string>("ADOAZON", "Adóazonosító jel");
            yield return new KeyValuePair<string, string>("TAJ", "TAJ szám");
            yield return new KeyValuePair<string, string>("SZULIDO", "Születési idő");
            yield return new KeyValuePair<string, string>("CIM", "Lakcím");
        }

        /// <summary>
        /// A cég személyei (Tipus esetén azok, akiknek ilyen jogviszonyuk van);
        /// csakKilepettek: csak akiknek van megszűnt (kilépési dátumos) ilyen jogviszonyuk.
        /// </summary>
        public void GridBetoltese(bool csakKilepettek)
        {
            List<SZEMELY> szemelyek = Adatbazis.DB.Szemelyek().ToList()
                .Where(sz => (Tipus == null && !csakKilepettek)
                    || sz.JOGVISZONY.Any(j => TipusbaTartozik(j) && (!csakKilepettek || j.KILEPES != null)))
                .OrderBy(sz => sz.VEZNEV).ThenBy(sz => sz.UTONEV).ThenBy(sz => sz.SZEMELYAZ).ToList();
            SorokBetoltese(szemelyek.Select(sz => new KeyValuePair<int, object[]>(sz.SZEMELYAZ, new object[]
            {
                Segedeszkoz.TeljesNev(sz, Segedeszkoz.NevTipus.Mostani), sz.ADOAZON, sz.TAJ, Datum(sz.SZULIDO), Segedeszkoz.TeljesCim(sz)
            })));
        }

        /// <summary>Az aktuális sor személyének azonosítója (SZEMELYAZ); nincs sor: null.</summary>
        public int? AktualisSzemely()
        {
            return AktualisAzon();
        }

        /// <summary>Az aktuális sor személye; nincs sor (vagy már nincs az adatbázisban): null.</summary>
        public SZEMELY AktualisSzemelyObjektum()
        {
            int? azon = AktualisSzemely();
            return azon.HasValue ? Adatbazis.DB.DbForintBer.SZEMELY.FirstOrDefault(sz => sz.SZEMELYAZ == azon.Value) : null;
        }
    }
}

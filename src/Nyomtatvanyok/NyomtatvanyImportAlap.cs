using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Ber
{
    /// <summary>A bevallásból átvehető személy.</summary>
    public struct Adozo
    {
        public string Nev;
        public string Adozonosito;
        public string TAJ;
        public string SzuletesiIdo;
    }

    /// <summary>
    /// Egy ÁNYK bevállás-állomány (nyomtatvanyok) átvétele új cégbe: Megnyit (a cég adatai), AdozoLista (a személyes
    /// lapok személyei), Atvesz (a kiválasztott személyek a cégbe); a mezőket az AktualisNyomtatvany-ból név
    /// (és lap) szerint olvassa, a hibákat a hibaLista gyűjti.
    /// </summary>
    public abstract class NyomtatvanyImportAlap
    {
        public nyomtatvanyok Nyomtatvanyok;

        public string FileNev;

        public nyomtatvany AktualisNyomtatvany;

        public List<string> hibaLista = new List<string>();

        /// <summary>Az éppen átvett személy neve és adóazonosítója (a hibaüzenetekhez).</summary>
        public string FeldolgozottSzemelyNev = "";

        public string FeldolgozottSzemelyAdoszam = "";

        public abstract bool Megnyit(out string CegNev, out string Azonosito);

        public abstract List<Adozo> AdozoLista();

        public abstract VALLAL Atvesz(List<string> adoazonositok, string VAzon);

        /// <summary>Az aktuális nyomtatvány mezője (lap: az ismétlődő lap sorszáma); nincs ilyen mező: "".</summary>
        protected string StringErtek(string nev, int? lap = null)
        {
            string eazon = (lap ?? 1) == 1 ? nev : nev + ":" + lap;
            mezo m = AktualisNyomtatvany.mezok.FirstOrDefault(x => x.eazon == eazon);
            return m == null || m.Value == null ? "" : m.Value;
        }

        protected decimal? DecimalErtek(string nev, int lap = 1)
        {
            decimal ertek;
            return decimal.TryParse(StringErtek(nev, lap).Replace(" ", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out ertek) ? ertek : (decimal?)null;
        }

        protected DateTime? DatumErtek(string nev, int lap = 1)
        {
            return KonvertalDatum(StringErtek(nev, lap));
        }

        /// <summary>Az ÁNYK dátuma (ééééhhnn) dátumként; üres vagy hibás: null.</summary>
        protected DateTime? KonvertalDatum(string datum)
        {
            DateTime ertek;
            return DateTime.TryParseExact(datum, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ertek) ? ertek : (DateTime?)null;
        }

        protected void Hibauzenet(string uzenet)
        {
            hibaLista.Add(FeldolgozottSzemelyNev + " (" + FeldolgozottSzemelyAdoszam + "): " + uzenet);
        }
    }
}

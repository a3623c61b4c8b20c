/*
 * Extension methods shared across the program: Hungarian number text with space grouping and comma
 * decimals, away-from-zero rounding, dotted date text, null-tolerant string helpers, month lookups
 * in keyed arrays, and reflection helpers for entities. Most overloads for nullable values map
 * null to blank text, null, 0 or false and otherwise call the non-nullable version. Clone and
 * CopyDifferentType copy scalar properties by reflection; GetMaxLengthFromDBForintber parses the
 * embedded DBForintBerModel.csdl once and caches its root in a static field; Compare takes its
 * field list and equality test from SorOsszehasonlito.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ClassExtensions
{
    public static class MyExtensions
    {
        // magyar számforma: szóköz az ezres tagoló, vessző a tizedesjel
        private static readonly NumberFormatInfo MagyarSzamForma = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = " " };

        #region Számok

        // hossz: ennyi karakterre jobbra igazítva (0: nincs igazítás), tizedes: tizedesjegyek száma
        public static string toStringHu(this decimal ertek, int hossz = 0, int tizedes = 0, bool ezresTagolas = true)
        {
            // Rounds first so a midpoint goes away from zero: 1234.5m with tizedes 0 becomes 1235
            // and prints "1 235" with N0, "1235" with F0, and "   1 235" with hossz 8; -2.5m
            // prints "-3".
            decimal kerekitett = Math.Round(ertek, tizedes, MidpointRounding.AwayFromZero);
            return kerekitett.ToString((ezresTagolas ? "N" : "F") + tizedes, MagyarSzamForma).PadLeft(hossz);
        }

        public static string toStringHu(this decimal? ertek, int hossz = 0, int tizedes = 0, bool ezresTagolas = true)
        {
            // Null yields hossz spaces, so padded columns stay aligned.
            return ertek.HasValue ? ertek.Value.toStringHu(hossz, tizedes, ezresTagolas) : "".PadLeft(hossz);
        }

        public static string toStringHu(this int ertek)
        {
            // Goes through the decimal overload with its defaults: 1234567 prints "1 234 567".
            return ((decimal)ertek).toStringHu();
        }

        public static string toStringOsszeg(this decimal ertek)
        {
            // The toStringOsszeg overloads are toStringHu with its defaults: no padding, no
            // decimals, grouped.
            return ertek.toStringHu();
        }

        public static string toStringOsszeg(this decimal? ertek)
        {
            return ertek.toStringHu();
        }

        public static string toStringOsszeg(this int ertek)
        {
            return ertek.toStringHu();
        }

        // mint a toStringOsszeg, de nulla és üres érték helyett üres szöveg
        public static string toStringOsszegUres(this decimal ertek, int tizedes = 0, bool ezresTagolas = true)
        {
            // The zero test runs before rounding, so 0.4m with tizedes 0 prints "0" while exactly
            // 0 prints "".
            return ertek == 0 ? "" : ertek.toStringHu(0, tizedes, ezresTagolas);
        }

        public static string toStringOsszegUres(this decimal? ertek, int tizedes = 0, bool ezresTagolas = true)
        {
            return ertek.HasValue ? ertek.Value.toStringOsszegUres(tizedes, ezresTagolas) : "";
        }

        // nyomtatványmezőbe: tagolás nélkül
        public static string toStringNyomtatvany(this decimal ertek)
        {
            // Custom format with no grouping and at most two decimals: 1234.567m gives "1234,57",
            // 1200m gives "1200", 0.5m gives "0,5".
            return ertek.ToString("0.##", MagyarSzamForma);
        }

        public static string toStringNyomtatvany(this decimal? ertek)
        {
            return ertek.HasValue ? ertek.Value.toStringNyomtatvany() : "";
        }

        // egész forintra kerekít
        public static decimal Kerekit(this decimal ertek)
        {
            // AwayFromZero rather than the default banker's rounding: 2.5 becomes 3 and -2.5
            // becomes -3, where the default would give 2 and -2.
            return Math.Round(ertek, 0, MidpointRounding.AwayFromZero);
        }

        public static decimal Kerekit(this decimal? ertek)
        {
            // Null counts as 0 here; KerekitNull keeps null instead.
            return (ertek ?? 0).Kerekit();
        }

        public static decimal? KerekitNull(this decimal? ertek)
        {
            return ertek.HasValue ? ertek.Value.Kerekit() : (decimal?)null;
        }

        public static decimal Kerekit2(this decimal ertek)
        {
            // Same midpoint rule at two decimals: 1.005m becomes 1.01.
            return Math.Round(ertek, 2, MidpointRounding.AwayFromZero);
        }

        public static decimal HaNegativLegyenNulla(this decimal ertek)
        {
            return ertek < 0 ? 0 : ertek;
        }

        public static decimal? HaNegativLegyenNulla(this decimal? ertek)
        {
            // Lifted comparison: null < 0 is false, so null comes back as null, not 0.
            return ertek < 0 ? 0 : ertek;
        }

        #endregion

        #region Dátumok

        // "2022.01.31" (kellPont: "2022.01.31."); üres dátum és DateTime.MinValue: ""
        public static string toStringSpecHu(this DateTime datum, bool kellPont = false)
        {
            // Only the exact MinValue is blanked; any other value prints, with its time of day
            // dropped.
            if (datum == DateTime.MinValue) return "";
            // Invariant culture keeps the Gregorian year and digits regardless of the machine's
            // culture; the dots in the pattern are literal.
            return datum.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture) + (kellPont ? "." : "");
        }

        public static string toStringSpecHu(this DateTime? datum, bool kellPont = false)
        {
            return datum.HasValue ? datum.Value.toStringSpecHu(kellPont) : "";
        }

        // a tol..ig időszakba esik-e (a határokat is beleértve)
        public static bool In(this DateTime datum, DateTime tol, DateTime ig)
        {
            // Compares full DateTime values, time included: a datum at 10:00 on ig's day falls
            // outside when ig is at midnight.
            return tol <= datum && datum <= ig;
        }

        public static bool In(this DateTime? datum, DateTime tol, DateTime ig)
        {
            return datum.HasValue && datum.Value.In(tol, ig);
        }

        #endregion

        #region Szövegek

        public static string Left(this string szoveg, int hossz)
        {
            // Null or a negative length gives "" instead of the exception Substring would throw.
            if (szoveg == null || hossz < 0) return "";

            if (hossz >= szoveg.Length) return szoveg;

            return szoveg.Substring(0, hossz);
        }

        // pontosan hossz karakter: szóközzel kiegészítve vagy levágva
        public static string FixHossz(this string szoveg, int hossz)
        {
            // Null becomes hossz spaces; "abc" with 5 gives "abc  ", "abcdef" with 3 gives "abc";
            // a negative hossz makes PadRight throw.
            return (szoveg ?? "").PadRight(hossz).Substring(0, hossz);
        }

        public static bool NullOrEmpty(this string szoveg)
        {
            return string.IsNullOrEmpty(szoveg);
        }

        public static bool NotNullOrEmpty(this string szoveg)
        {
            return !string.IsNullOrEmpty(szoveg);
        }

        // a szöveg egész számként; ha nem szám, 0
        public static int toInt(this string szoveg)
        {
            int ertek;
            // TryParse with the current culture: "12a", null, "" and out-of-range text such as
            // "99999999999" all give 0, the same as "0".
            return int.TryParse(szoveg, out ertek) ? ertek : 0;
        }

        // Path.GetDirectoryName, de null helyett ""
        public static string GetDirectoryNameEx(this string utvonal)
        {
            if (string.IsNullOrEmpty(utvonal)) return "";
            // GetDirectoryName returns null for a root path such as "C:\"; that case also becomes
            // "".
            return Path.GetDirectoryName(utvonal) ?? "";
        }

        #endregion

        #region Egyéb

        // havi értékek (0. elem = január) kulcs szerint; nincs ilyen kulcs vagy hónap: null
        public static decimal? GetValueOrNull(this Dictionary<string, decimal[]> szotar, string kulcs, int honap)
        {
            decimal[] ertekek;
            // honap is 1-based, so honap 3 reads ertekek[2]; a missing key, a null array, honap 0
            // or honap past the array end all give null. A null kulcs makes TryGetValue throw.
            if (!szotar.TryGetValue(kulcs, out ertekek) || ertekek == null || honap < 1 || honap > ertekek.Length) return null;
            return ertekek[honap - 1];
        }

        public static decimal GetValueOrZero(this Dictionary<string, decimal[]> szotar, string kulcs, int honap)
        {
            // A missing value and a stored 0 both come back as 0.
            return szotar.GetValueOrNull(kulcs, honap) ?? 0;
        }

        // az azonos nevű és típusú egyszerű (szám, szöveg, dátum, logikai, felsorolás) tulajdonságok átmásolása
        public static void CopyDifferentType(this object cel, object forras)
        {
            foreach (PropertyInfo forrasMezo in forras.GetType().GetProperties())
            {
                PropertyInfo celMezo = cel.GetType().GetProperty(forrasMezo.Name);
                // The type must match exactly, so int on one side and int? on the other is
                // skipped; properties absent from the target are skipped too.
                if (celMezo == null || !celMezo.CanWrite || !forrasMezo.CanRead || celMezo.PropertyType != forrasMezo.PropertyType) continue;
                // Indexers are skipped because GetValue without index arguments would throw for
                // them.
                if (forrasMezo.GetIndexParameters().Length > 0) continue;
                // Unwraps Nullable so int? passes the simple-type test like int.
                Type tipus = Nullable.GetUnderlyingType(forrasMezo.PropertyType) ?? forrasMezo.PropertyType;
                // Other reference types, such as EntityCollection or EntityReference navigation
                // properties, are left out so relationships are not shared; a byte[] is copied as
                // the same array reference.
                if (!(tipus.IsPrimitive || tipus.IsEnum || tipus == typeof(string) || tipus == typeof(decimal) || tipus == typeof(DateTime)
                    || tipus == typeof(TimeSpan) || tipus == typeof(Guid) || tipus == typeof(byte[]))) continue;
                celMezo.SetValue(cel, forrasMezo.GetValue(forras, null), null);
            }
        }

        // a törzstáblák egész kulcsa a felhasználó adta kód, nem az adatbázis osztja: a másolat is megkapja
        static readonly Type[] kodKulcsuTablak = { typeof(Ber.POTLEK), typeof(Ber.NemRend), typeof(Ber.EGYEBJUT), typeof(Ber.Levonas), typeof(Ber.TBELLATAS), typeof(Ber.Biztosito) };

        // az entitás másolata a kapcsolatai nélkül: minden tárolt mező, az adatbázis osztotta egész azonosító kivételével
        public static object Clone(this System.Data.Objects.DataClasses.EntityObject entitas)
        {
            // Needs a public parameterless constructor, which Activator.CreateInstance requires.
            object uj = Activator.CreateInstance(entitas.GetType());
            bool kodKulcs = kodKulcsuTablak.Contains(entitas.GetType());
            foreach (PropertyInfo mezo in entitas.GetType().GetProperties())
            {
                var attr = (System.Data.Objects.DataClasses.EdmScalarPropertyAttribute)Attribute.GetCustomAttribute(mezo, typeof(System.Data.Objects.DataClasses.EdmScalarPropertyAttribute));
                // Only properties marked EdmScalarProperty are copied, so navigation properties,
                // EntityKey and EntityState are skipped. A key is skipped only when it is int or
                // long and the type is not code-keyed: a cloned SzamfejtFelosztas gets KtgHely,
                // Mertek, MODDATE, MODNEV and SZAMFAZON but keeps ID at 0, a POTLEK clone keeps
                // its key, and a VALLAL clone keeps its string VAzon.
                if (attr == null || (attr.EntityKeyProperty && !kodKulcs && (mezo.PropertyType == typeof(int) || mezo.PropertyType == typeof(long)))) continue;
                mezo.SetValue(uj, mezo.GetValue(entitas, null), null);
            }
            return uj;
        }

        /// <summary>
        /// Root of the parsed model, loaded on first use and kept for the life of the process.
        /// </summary>
        static System.Xml.Linq.XElement modellDBForintBer;

        // az entitás oszlopának legnagyobb hossza a DBForintBerModel szerint (MaxLength); nincs megadva: korlátlan
        public static int GetMaxLengthFromDBForintber(this System.Data.Objects.DataClasses.EntityObject entitas, string oszlopNev)
        {
            // The resource name must match the embedded DBForintBerModel.csdl exactly; if it is
            // absent the stream is null and XDocument.Load throws.
            if (modellDBForintBer == null)
                using (Stream s = typeof(MyExtensions).Assembly.GetManifestResourceStream("DBForintBerModel.csdl"))
                    modellDBForintBer = System.Xml.Linq.XDocument.Load(s).Root;
            // Matches EntityType elements by local name, so the XML namespace does not matter, and
            // compares them with the CLR class name only. The first property with the given Name
            // and a MaxLength wins; a MaxLength such as "Max" fails to parse and gives
            // int.MaxValue, as does a column without one.
            foreach (var tipus in modellDBForintBer.Elements())
                if (tipus.Name.LocalName == "EntityType" && (string)tipus.Attribute("Name") == entitas.GetType().Name)
                    foreach (var mezo in tipus.Elements())
                        if ((string)mezo.Attribute("Name") == oszlopNev && mezo.Attribute("MaxLength") != null)
                        {
                            int hossz;
                            return int.TryParse((string)mezo.Attribute("MaxLength"), NumberStyles.Integer, CultureInfo.InvariantCulture, out hossz) ? hossz : int.MaxValue;
                        }
            return int.MaxValue;
        }

        // új sor a megadott cellaértékekkel, a sor Tag-jében a tag
        public static int AddTagged(this DataGridViewRowCollection sorok, object tag, params object[] ertekek)
        {
            // Values fill the cells in column order; the Tag is set after Add, so a handler firing
            // during Add still sees a null Tag.
            int index = sorok.Add(ertekek);
            sorok[index].Tag = tag;
            return index;
        }

        // az első tárolt mező neve, amelyben a két entitás eltér (ahogy a SorOsszehasonlito veti össze őket), a kihagyott mezők nélkül; nincs eltérés: ""
        public static string Compare(this object egyik, object masik, List<string> kihagyottMezok)
        {
            // Properties are listed from egyik's type and read from masik with the same
            // PropertyInfo, so masik must be of that type or GetValue throws; a null
            // kihagyottMezok throws once a property is checked.
            PropertyInfo elter = Ber.SorOsszehasonlito.HasonlitottMezok(egyik.GetType(), null)
                .FirstOrDefault(m => !kihagyottMezok.Contains(m.Name) && !Ber.SorOsszehasonlito.Egyezik(m.GetValue(egyik, null), m.GetValue(masik, null)));
            return elter == null ? "" : elter.Name;
        }

        #endregion
    }
}

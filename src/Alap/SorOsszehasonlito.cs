/*
 * Compares one entity with every row of a table, property by property, using reflection over the
 * properties marked as scalar in the model. Hasonlit returns one result per candidate row, listing
 * the names of the properties that differ. The static helpers map an Allando.TorzsTipus to its
 * code and name property names, and to the matching set of the current database context.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace Ber
{
    /// <summary>
    /// Egy törzssor (bérpótlék, nem rendszeres juttatás, egyéb juttatás, levonás, TB ellátás, biztosító) összevetése
    /// a törzs soraival: soronként az eltérő tárolt mezők (a módosítás adatai és a cég nélkül; a kód csak ha kérik).
    /// </summary>
    public class SorOsszehasonlito
    {
        /// <summary>
        /// Once Hasonlit has filled the result, kulonbsegekSzama equals elteroMezok.Count.
        /// </summary>
        public class HasonlitasEredmeny
        {
            public EntityObject sor;
            public int kulonbsegekSzama;
            public List<string> elteroMezok = new List<string>();
        }

        /// <summary>
        /// Properties with these names are never compared, whatever the entity type.
        /// </summary>
        private static readonly string[] NemHasonlitott = { "MODDATE", "MODNEV", "VAzon" };

        private readonly EntityObject vizsgalando;
        private readonly IEnumerable<EntityObject> lehetosegek;

        public SorOsszehasonlito(EntityObject vizsgalando, IEnumerable<EntityObject> lehetosegek)
        {
            this.vizsgalando = vizsgalando;
            this.lehetosegek = lehetosegek;
        }

        /// <summary>A törzs minden sorára az eltérések; kodotIs: a kódot (a kulcsot) is összeveti.</summary>
        public List<HasonlitasEredmeny> Hasonlit(bool kodotIs, Allando.TorzsTipus tipus)
        {
            List<HasonlitasEredmeny> eredmenyek = new List<HasonlitasEredmeny>();
            foreach (EntityObject sor in lehetosegek)
            {
                HasonlitasEredmeny eredmeny = new HasonlitasEredmeny { sor = sor };
                // The properties come from vizsgalando's type, so every candidate must be of that
                // same type. Without kodotIs, the property named by KodMezo is left out.
                foreach (PropertyInfo mezo in HasonlitottMezok(vizsgalando.GetType(), kodotIs ? null : KodMezo(tipus)))
                {
                    if (!Egyezik(mezo.GetValue(vizsgalando, null), mezo.GetValue(sor, null)))
                        eredmeny.elteroMezok.Add(mezo.Name);
                }
                eredmeny.kulonbsegekSzama = eredmeny.elteroMezok.Count;
                eredmenyek.Add(eredmeny);
            }
            return eredmenyek;
        }

        /// <summary>A tárolt mezők, a kihagyottak nélkül (a megjelenítő ablak is ezeket mutatja).</summary>
        public static List<PropertyInfo> HasonlitottMezok(Type tipus, string kihagyottKod)
        {
            return tipus.GetProperties()
                .Where(p => Attribute.IsDefined(p, typeof(EdmScalarPropertyAttribute)))
                .Where(p => !NemHasonlitott.Contains(p.Name) && p.Name != kihagyottKod)
                .ToList();
        }

        internal static bool Egyezik(object a, object b)
        {
            // Both values come from the same property. Strings are compared after trimming, with
            // null read as empty, so "AB " matches "AB" and null matches "".
            if (a is string || b is string)
                return ((string)a ?? "").Trim() == ((string)b ?? "").Trim();
            // All other values use static object.Equals: two nulls match, and boxed decimals match
            // by numeric value, so 1.0 equals 1.00.
            return Equals(a, b);
        }

        /// <summary>A törzs kódmezőjének neve.</summary>
        public static string KodMezo(Allando.TorzsTipus tipus)
        {
            switch (tipus)
            {
                case Allando.TorzsTipus.Berpotlek: return "POTAZON";
                case Allando.TorzsTipus.NemRendszeresJovedelem: return "NEMRAZ";
                case Allando.TorzsTipus.EgyebJuttatas: return "EGYEBAZ";
                case Allando.TorzsTipus.Levonas: return "LEVAZON";
                case Allando.TorzsTipus.TBellatas: return "ELLAZON";
                // Biztosito and any other type fall back to Azon.
                default: return "Azon";
            }
        }

        /// <summary>A törzs kódmezőjének és megnevezés-mezőjének neve, valamint a kettő vesszővel elválasztva.</summary>
        public static void TorzsInformacio(Allando.TorzsTipus tipus, out string azonMezo, out string nevMezo, out string mezoNevek)
        {
            azonMezo = KodMezo(tipus);
            // The order of the two Replace calls matters. POTAZON becomes POTNEV through the first
            // call, while NEMRAZ has no AZON and becomes NEMRNEV through the second. Swapping them
            // would turn POTAZON into POTNEVON.
            nevMezo = azonMezo == "Azon" ? "Nev" : azonMezo.Replace("AZON", "NEV").Replace("AZ", "NEV");
            mezoNevek = azonMezo + "," + nevMezo;
        }

        /// <summary>A törzssor kódja.</summary>
        public static int TorzsKod(EntityObject sor, Allando.TorzsTipus tipus)
        {
            // If the entity's type lacks the code property, GetProperty returns null and this call
            // throws.
            return Convert.ToInt32(sor.GetType().GetProperty(KodMezo(tipus)).GetValue(sor, null));
        }

        /// <summary>A mostani adatbázis törzstáblája.</summary>
        public static IEnumerable<EntityObject> TorzsTabla(Allando.TorzsTipus tipus)
        {
            // Returns the context's entity set itself, so every enumeration of the result queries
            // the database again.
            var db = Adatbazis.DB.DbForintBer;
            switch (tipus)
            {
                case Allando.TorzsTipus.Berpotlek: return db.POTLEK;
                case Allando.TorzsTipus.NemRendszeresJovedelem: return db.NemRend;
                case Allando.TorzsTipus.EgyebJuttatas: return db.EGYEBJUT;
                case Allando.TorzsTipus.Levonas: return db.Levonas;
                case Allando.TorzsTipus.TBellatas: return db.TBELLATAS;
                default: return db.Biztosito;
            }
        }
    }
}

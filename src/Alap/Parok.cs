/*
 * Small generic holders whose values are set once through their constructors. Three of them are
 * structs compared by value, two are classes compared by reference, and the last is an attribute
 * that attaches one string to a field.
 */
using System;

namespace Ber
{
    // Érték-párok/hármasok: struct, hogy a Distinct() érték szerint hasonlítson.
    public struct fq<T1, T2, T3>
    {
        /// <summary>
        /// Get-only auto-properties can be set only in the constructor, so a value never changes
        /// after creation. default(fq) leaves all three at their type defaults.
        /// </summary>
        public T1 Ertek { get; }
        public T2 Kod { get; }
        public T3 Meddig { get; }

        public fq(T1 ertek, T2 kod, T3 meddig)
        {
            Ertek = ertek;
            Kod = kod;
            Meddig = meddig;
        }
    }

    public struct fr<T1, T2>
    {
        public T1 Ertek { get; }
        public T2 Meddig { get; }

        public fr(T1 ertek, T2 meddig)
        {
            Ertek = ertek;
            Meddig = meddig;
        }
    }

    public struct fs<T1, T2, T3>
    {
        public T1 Kod { get; }
        public T2 Meddig { get; }
        public T3 ErtekS { get; }

        public fs(T1 kod, T2 meddig, T3 ertekS)
        {
            Kod = kod;
            Meddig = meddig;
            ErtekS = ertekS;
        }
    }

    // Kombó elem (ValueMember = "Azon", DisplayMember = "Szoveg").
    public class q<T1, T2>
    {
        /// <summary>
        /// Because q is a class, it compares by reference, so two items with equal Azon and Szoveg
        /// still count as different for Distinct or Contains.
        /// </summary>
        public T1 Azon { get; }
        public T2 Szoveg { get; }

        public q(T1 azon, T2 szoveg)
        {
            Azon = azon;
            Szoveg = szoveg;
        }

        // a Mono kombója az Items elemeinél a DisplayMember helyett ezt mutatja
        public override string ToString() { return Convert.ToString(Szoveg); }
    }

    // Riport sora (TBKifLetszamRiport): a nevek a riport adathalmazának mezői.
    public class bc<T1, T2, T3>
    {
        public T1 JogviszonyKod { get; }
        public T2 AlkalmazottFo { get; }
        public T3 VallakozoFo { get; }

        public bc(T1 jogviszonyKod, T2 alkalmazottFo, T3 vallakozoFo)
        {
            JogviszonyKod = jogviszonyKod;
            AlkalmazottFo = alkalmazottFo;
            VallakozoFo = vallakozoFo;
        }
    }

    /// <summary>
    /// The attribute is allowed on fields only and, since AllowMultiple stays false, at most once
    /// per field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string Value { get; private set; }

        public StringValueAttribute(string value)
        {
            Value = value;
        }
    }
}

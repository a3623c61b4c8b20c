/*
 * Pairs a code with its display text. A subclass of ListBoxDataSourceSet defines a list by
 * declaring public static ListBoxDataSource fields, which enumeration collects by reflection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ber
{
    // Egy kód és a hozzá tartozó szöveg (a listák egy eleme). Stringként a kódot adja.
    public class ListBoxDataSource
    {
        public string Azon { get; private set; }
        public string Szoveg { get; private set; }

        public ListBoxDataSource(string kod, string szoveg)
        {
            Azon = kod;
            Szoveg = szoveg;
        }

        /// <summary>
        /// A null element converts to a null string instead of throwing, so an item can be used
        /// directly wherever a code string is expected.
        /// </summary>
        public static implicit operator string(ListBoxDataSource elem)
        {
            return ReferenceEquals(elem, null) ? null : elem.Azon;
        }

        public override string ToString()
        {
            return Azon;
        }
    }

    // Az Allando kódlistáinak őse: elemei a leszármazott osztály public static ListBoxDataSource mezői, deklarálási sorrendben.
    public class ListBoxDataSourceSet : IEnumerable<ListBoxDataSource>
    {
        /// <summary>
        /// Returns the Szoveg of the first item whose Azon equals kod, or an empty string when no
        /// item matches.
        /// </summary>
        public string KeresSzoveg(string kod)
        {
            ListBoxDataSource elem = this.FirstOrDefault(e => e.Azon == kod);
            return ReferenceEquals(elem, null) ? "" : elem.Szoveg;
        }

        public IEnumerator<ListBoxDataSource> GetEnumerator()
        {
            // DeclaredOnly leaves out fields inherited from a base set, and the fields are read
            // again on every enumeration.
            return GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(f => f.FieldType == typeof(ListBoxDataSource))
                .Select(f => (ListBoxDataSource)f.GetValue(null))
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

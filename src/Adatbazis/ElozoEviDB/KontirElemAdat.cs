/*
 * Maps the previous-year KontirElemAdat entity, keyed by ID, as an EntityObject of scalar columns
 * only. It holds a Tartozik and a Kovetel account string, each with its own bool KoltsegHelyBontva
 * flag, plus journal, text and identifier strings.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="KontirElemAdat")]
    public partial class KontirElemAdat : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// EF matches this property to the model's property by name, so keep DinamukisAzon spelled
        /// as it is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string DinamukisAzon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KontirAzon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KonyvNaplo { get; set; }
        /// <summary>
        /// The two KoltseghelyBontva flags are independent, non-nullable bools that read false on a
        /// new object. Either side's flag can be true on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KovetelKoltseghelyBontva { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KovetelSzamla { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Szoveg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TartozikKoltseghelyBontva { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TartozikSzamla { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Vazon { get; set; }

    }
}

/*
 * Maps the KontirElem entity, keyed by the string Azonosito, to a class of optional flags and
 * display strings. KontirElemAdat points to it through its KontirElem navigation property. Every
 * column except the key and Lathatosag is nullable.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="KontirElem")]
    public partial class KontirElem : EntityObject
    {
        /// <summary>
        /// The CLR string type can still hold null even though the model marks this key
        /// non-nullable, so the attribute, not the type, carries the non-null rule.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public string Azonosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? Adatbevitel { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdonemKod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? Dinamikus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? Fejlecsor { get; set; }
        /// <summary>
        /// Lathatosag is the only non-nullable column besides the key, and its type is declared in
        /// OsszesitoSzamitas.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public OsszesitoSzamitas.Latszik Lathatosag { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Megnevezes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MegnevezesAlloRiport { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MegnevezesFekvoRiport { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MegnevezesHosszu { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MegnevezesKontir { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string RiportSorrend { get; set; }
    }
}

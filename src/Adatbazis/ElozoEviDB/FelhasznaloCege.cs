/*
 * Previous-year link row pairing a FelhasznaloNev with a VAzon, keyed by its own int ID.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="FelhasznaloCege")]
    public partial class FelhasznaloCege : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// FelhasznaloNev is nullable and has no reference property here; it matches the
        /// Felhasznalo key by value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FelhasznaloNev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

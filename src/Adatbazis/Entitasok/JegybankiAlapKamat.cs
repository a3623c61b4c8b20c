/*
 * Maps the JegybankiAlapKamat entity: a decimal Kamat keyed by the DateTime Datumig, whose time
 * part also counts toward key equality.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="JegybankiAlapKamat")]
    public partial class JegybankiAlapKamat : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public DateTime Datumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Kamat { get; set; }
    }
}

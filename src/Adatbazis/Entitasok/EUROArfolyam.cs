/*
 * Maps DBForintBerModel.EUROArfolyam, keyed by Datumig alone. Each DateTime value, compared to the
 * tick, can hold one Arfolyam, so two times on the same day are distinct keys.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="EUROArfolyam")]
    public partial class EUROArfolyam : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public DateTime Datumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Arfolyam { get; set; }
    }
}

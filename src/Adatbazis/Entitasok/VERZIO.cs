/*
 * Entity Framework object for VERZIO, keyed by Ev instead of a separate ID, so there is at most
 * one row per Ev. Each row holds a Verzio int and a decimal UtolsoLekezeltUzenetSzama.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="VERZIO")]
    public partial class VERZIO : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int Ev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal UtolsoLekezeltUzenetSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Verzio { get; set; }
    }
}

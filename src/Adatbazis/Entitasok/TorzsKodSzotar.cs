/*
 * Entity Framework object for TorzsKodSzotar, keyed by ID, pairing a RegiAzon with an UjAzon under
 * a TorzsTipus. All four are required ints, so an Allando.TorzsTipus value must be cast to int to
 * be stored or compared here.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="TorzsKodSzotar")]
    public partial class TorzsKodSzotar : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int RegiAzon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int TorzsTipus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int UjAzon { get; set; }
    }
}

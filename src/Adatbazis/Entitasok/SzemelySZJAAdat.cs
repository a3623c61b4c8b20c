/*
 * Entity Framework object for SzemelySZJAAdat, keyed by ID. It has a required SZEMELYAZ, a
 * nullable K91Jogviszony string and a required VanHozottAdat flag that reads false on a new object
 * until set.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="SzemelySZJAAdat")]
    public partial class SzemelySZJAAdat : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string K91Jogviszony { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZEMELYAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool VanHozottAdat { get; set; }
    }
}

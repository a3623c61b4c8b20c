/*
 * Entity Framework object for the SZJAAdatlapAdat type of DBForintBerModel, keyed by ID. Only
 * Cimke and StringErtek may be null, so SzamErtek and SZEMELYAZ read 0 on a new object until they
 * are assigned.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="SZJAAdatlapAdat")]
    public partial class SZJAAdatlapAdat : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Cimke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string StringErtek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzamErtek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZEMELYAZ { get; set; }
    }
}

/*
 * Maps the KilepoAdatlapAdat entity, an int-keyed row that pairs an optional Cimke and a required
 * JOGAZON with a text value, a numeric value, or both.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="KilepoAdatlapAdat")]
    public partial class KilepoAdatlapAdat : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Cimke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        /// <summary>
        /// StringErtek and SzamErtek are both nullable, and nothing here requires exactly one of
        /// them to be set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string StringErtek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SzamErtek { get; set; }
    }
}

/*
 * Maps DBForintBerModel.EGBiztJarulekElozoEv onto an EntityObject subclass keyed by ID. Every
 * column is required: Ho and JOGAZON are ints, and the other three are decimal amounts.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="EGBiztJarulekElozoEv")]
    public partial class EGBiztJarulekElozoEv : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// Ho has no range check here, so the class accepts any int, including 0 or 13.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Ho { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszeresJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszeresJuttatasJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal RendszeresJarulekAlap { get; set; }
    }
}

/*
 * Previous-year entity pairing a date and a decimal with a JOGAZON value, keyed by ID.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="EHAVIBER")]
    public partial class EHAVIBER : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime DATUM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EBER { get; set; }
        /// <summary>
        /// JOGAZON is a plain int with no navigation property here, so the link is by value alone.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
    }
}

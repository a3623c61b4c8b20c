/*
 * Maps the previous-year JOGTBELL entity as a plain EntityObject keyed by JOGTBELLAZ. It holds int
 * ELLAZON and JOGAZON values and has no navigation properties.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="JOGTBELL")]
    public partial class JOGTBELL : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int JOGTBELLAZ { get; set; }
        /// <summary>
        /// ELLATAS and ELTARTAZ are both nullable, so a row may have neither.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ELLATAS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int ELLAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? ELTARTAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }

    }
}

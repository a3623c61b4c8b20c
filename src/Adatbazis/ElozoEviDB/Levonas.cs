/*
 * Maps the previous-year Levonas entity as an EntityObject keyed by LEVAZON, the entity each
 * JOGLEVON reaches through its Levonas reference. It holds LEVNEV with NevAngol and NevNemet,
 * several flags and the MODDATE/MODNEV pair. It has no navigation properties of its own.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="Levonas")]
    public partial class Levonas : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int LEVAZON { get; set; }
        /// <summary>
        /// ADLAPSOR has the same name and type as the column on NemRend.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ADLAPSOR { get; set; }
        /// <summary>
        /// ADOACSOKK and KIFKORLAT are nullable bools with three states. BIRVEGZ and MILLAPRA are
        /// plain bools that read false until set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? ADOACSOKK { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool BIRVEGZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BRUNET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KIFKORLAT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEVNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool MILLAPRA { get; set; }
        /// <summary>
        /// MODDATE is non-nullable and defaults to DateTime.MinValue on a new object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevAngol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevNemet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

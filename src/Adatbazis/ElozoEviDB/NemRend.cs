/*
 * Maps the previous-year NemRend entity as an EntityObject keyed by NEMRAZ. It holds NEMRNEV with
 * NevAngol and NevNemet, several code strings, the MODDATE/MODNEV pair and four non-nullable bool
 * flags that read false on a new object.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="NemRend")]
    public partial class NemRend : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int NEMRAZ { get; set; }
        /// <summary>
        /// ADLAPSOR has the same name and type as the column on Levonas. Like KONV08 and OEPKod, it
        /// may be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ADLAPSOR { get; set; }
        /// <summary>
        /// Anyak4GyermekNEMErvenyesitheto is a plain bool, so a missing value reads as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Anyak4GyermekNEMErvenyesitheto { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KONV08 { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NEMRJELL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NEMRNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevAngol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevNemet { get; set; }
        /// <summary>
        /// NYJKOT, SZOCHOKOT and TbJarulekKoteles are plain bools as well, so false cannot be told
        /// apart from an unset value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NYJKOT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string OEPKod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SZOCHOKOT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TbJarulekKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

/*
 * Maps one JOGEltartottKedvezmeny row of the DBForintBerElozoEvModel model as an Entity Framework
 * EntityObject. Rows are identified by ID and carry an int Honap, a JOGAZON value and two sharing
 * settings.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="JOGEltartottKedvezmeny")]
    public partial class JOGEltartottKedvezmeny : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool CsaladiKedvJarulekokbol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Honap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        /// <summary>
        /// KedvMegosztasErteke is non-nullable, so a new object holds 0 until it is set, while
        /// KedvMegosztasMod beside it may stay null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KedvMegosztasErteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KedvMegosztasMod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
    }
}

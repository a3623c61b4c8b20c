/*
 * Previous-year entity giving optional FEORSZAM and MUNKAKOR strings for a JOGAZON value up to the
 * MEDDIG date, keyed by ID.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="EMUNKAKOR")]
    public partial class EMUNKAKOR : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FEORSZAM { get; set; }
        /// <summary>
        /// JOGAZON and MEDDIG are required while both text fields may be null; JOGAZON links by
        /// value only.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MEDDIG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MUNKAKOR { get; set; }
    }
}

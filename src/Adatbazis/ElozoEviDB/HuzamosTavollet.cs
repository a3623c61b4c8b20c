/*
 * Previous-year entity for a dated period against a JOGVISZONY, with a TAVOKAZ value and audit
 * fields, keyed by ID.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="HuzamosTavollet")]
    public partial class HuzamosTavollet : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// DATUMIG is nullable while DATUMTOL is required, so a period can be left open with no
        /// closing date.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? DATUMIG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime DATUMTOL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// TAVOKAZ is a plain int; no navigation property here resolves it to another entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int TAVOKAZ { get; set; }

        /// <summary>
        /// Single end of FK_HuzamosTavollet_JOGVISZONY, kept alongside the JOGAZON int above.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_HuzamosTavollet_JOGVISZONY", "JOGVISZONY")]
        public JOGVISZONY JOGVISZONY
        {
            // Value is null while the related JOGVISZONY is not loaded, unless lazy loading is on
            // for the context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_HuzamosTavollet_JOGVISZONY", "JOGVISZONY").Value; }
            // Assigning Value changes the relationship tracked by the context; assigning null
            // removes it.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_HuzamosTavollet_JOGVISZONY", "JOGVISZONY").Value = value; }
        }
    }
}

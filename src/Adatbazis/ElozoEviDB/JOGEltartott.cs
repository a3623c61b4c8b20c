/*
 * Previous-year entity joining one ELTARTOTT to one JOGVISZONY for a given Honap value, with an
 * optional Tipus string and audit fields, keyed by ID.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="JOGEltartott")]
    public partial class JOGEltartott : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// ELTARTAZ, Honap and JOGAZON are required ints; this class declares no uniqueness across
        /// them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int ELTARTAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Honap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Tipus { get; set; }

        /// <summary>
        /// Reference end of FK_JOGEltartott_ELTARTOTT; ELTARTOTT.JOGEltartott is the collection on
        /// the other side, and EF keeps both in step when either changes on tracked objects.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGEltartott_ELTARTOTT", "ELTARTOTT")]
        public ELTARTOTT ELTARTOTT
        {
            // Null while the ELTARTOTT is not loaded, unless lazy loading is on.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ELTARTOTT>("DBForintBerElozoEvModel.FK_JOGEltartott_ELTARTOTT", "ELTARTOTT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ELTARTOTT>("DBForintBerElozoEvModel.FK_JOGEltartott_ELTARTOTT", "ELTARTOTT").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGEltartott_JOGVISZONY", "JOGVISZONY")]
        public JOGVISZONY JOGVISZONY
        {
            // JOGVISZONY is read and set the same way through FK_JOGEltartott_JOGVISZONY; setting
            // null removes the link.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGEltartott_JOGVISZONY", "JOGVISZONY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGEltartott_JOGVISZONY", "JOGVISZONY").Value = value; }
        }
    }
}

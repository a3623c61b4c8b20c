/*
 * Maps the previous-year JOGPOTLEK entity, keyed by JOGPOTAZ, as an EntityObject that joins a
 * JOGVISZONY to a POTLEK and stores a decimal POTMERT for that pair. Both ends are navigation
 * references whose getters and setters go through the RelationshipManager on every call.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="JOGPOTLEK")]
    public partial class JOGPOTLEK : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int JOGPOTAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        /// <summary>
        /// POTAZON has the same name and type as POTLEK's entity key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int POTAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal POTMERT { get; set; }

        /// <summary>
        /// Reads or assigns the related JOGVISZONY through FK_JOGPOTLEK_JOGVISZONY. A null Value
        /// means no related entity is attached or loaded.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGPOTLEK_JOGVISZONY", "JOGVISZONY")]
        public JOGVISZONY JOGVISZONY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGPOTLEK_JOGVISZONY", "JOGVISZONY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGPOTLEK_JOGVISZONY", "JOGVISZONY").Value = value; }
        }
        /// <summary>
        /// Reads or assigns the related POTLEK through FK_JOGPOTLEK_POTLEK in the same way. Setting
        /// it replaces the current link.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGPOTLEK_POTLEK", "POTLEK")]
        public POTLEK POTLEK
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_JOGPOTLEK_POTLEK", "POTLEK").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_JOGPOTLEK_POTLEK", "POTLEK").Value = value; }
        }
    }
}

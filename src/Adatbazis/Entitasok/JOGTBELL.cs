/*
 * Maps DBForintBerModel.JOGTBELL onto an EntityObject subclass keyed by JOGTBELLAZ. It has
 * required ELLAZON and JOGAZON ints, nullable ELLATAS and ELTARTAZ, and a single TBELLATAS
 * reference reached through the RelationshipManager.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="JOGTBELL")]
    public partial class JOGTBELL : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int JOGTBELLAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ELLATAS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int ELLAZON { get; set; }
        /// <summary>
        /// ELTARTAZ is int?, so a row may have no value, which is distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? ELTARTAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }

        /// <summary>
        /// The getter yields null until the related TBELLATAS is loaded or attached. Setting null
        /// through the setter clears the link.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGTBELL_TBELLATAS", "TBELLATAS")]
        public TBELLATAS TBELLATAS
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TBELLATAS>("DBForintBerModel.FK_JOGTBELL_TBELLATAS", "TBELLATAS").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TBELLATAS>("DBForintBerModel.FK_JOGTBELL_TBELLATAS", "TBELLATAS").Value = value; }
        }
    }
}

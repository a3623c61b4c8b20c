/*
 * Maps DBForintBerModel.ElozoTavollet onto an EntityObject subclass keyed by ID. It holds two
 * required dates, a JOGAZON and a TavolletOKAzonosito, and exposes its related TAVOK entity
 * through the RelationshipManager that EntityObject provides.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="ElozoTavollet")]
    public partial class ElozoTavollet : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime DatumIg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime DatumTol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int TavolletOKAzonosito { get; set; }

        /// <summary>
        /// The property reaches the relationship through an IEntityWithRelationships cast because
        /// EntityObject implements RelationshipManager explicitly. Reading it returns the
        /// reference's Value, which is null if the related TAVOK is not loaded or attached.
        /// Assigning an entity replaces the relationship, and assigning null removes it.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_ElozoTavollet_TAVOK", "TAVOK")]
        public TAVOK TAVOK
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TAVOK>("DBForintBerModel.FK_ElozoTavollet_TAVOK", "TAVOK").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TAVOK>("DBForintBerModel.FK_ElozoTavollet_TAVOK", "TAVOK").Value = value; }
        }
    }
}

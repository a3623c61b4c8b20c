/*
 * Maps the int-keyed KontirElemAdatErtek entity: a decimal Ertek with an int Honap and an optional
 * Koltseghely. It exposes a KTGHELY reference through the RelationshipManager.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="KontirElemAdatErtek")]
    public partial class KontirElemAdatErtek : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Ertek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Honap { get; set; }
        /// <summary>
        /// Koltseghely is nullable, so a value with no Koltseghely stores null rather than zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? Koltseghely { get; set; }
        /// <summary>
        /// This is a non-nullable int of the same type as KontirElemAdat.ID, the key at the other
        /// end of the FK_KontirElemAdatErtek_KontirElemAdat association.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int KontirElemAdatID { get; set; }

        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_KontirElemAdatErtek_KTGHELY", "KTGHELY")]
        public KTGHELY KTGHELY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerModel.FK_KontirElemAdatErtek_KTGHELY", "KTGHELY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerModel.FK_KontirElemAdatErtek_KTGHELY", "KTGHELY").Value = value; }
        }
    }
}

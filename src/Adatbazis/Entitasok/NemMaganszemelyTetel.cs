/*
 * Maps the int-keyed NemMaganszemelyTetel entity, an Alap and Osszeg decimal pair with an int
 * Honap. Each row is tied to one NemMaganszemely through a reference navigation property.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="NemMaganszemelyTetel")]
    public partial class NemMaganszemelyTetel : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Alap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Honap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int NemMaganszemelyID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Osszeg { get; set; }

        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_NemMaganszemelyTetel_NemMaganszemely", "NemMaganszemely")]
        public NemMaganszemely NemMaganszemely
        {
            // The getter yields null until the related NemMaganszemely is loaded into the context,
            // and the setter removes the link when given null. The relationship string is the
            // attribute's namespace and association name joined by a dot.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NemMaganszemely>("DBForintBerModel.FK_NemMaganszemelyTetel_NemMaganszemely", "NemMaganszemely").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NemMaganszemely>("DBForintBerModel.FK_NemMaganszemelyTetel_NemMaganszemely", "NemMaganszemely").Value = value; }
        }
    }
}

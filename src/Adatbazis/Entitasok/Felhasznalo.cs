/*
 * Maps DBForintBerModel.Felhasznalo onto an EntityObject subclass whose key is the string
 * FelhasznaloNev. It exposes its FelhasznaloCege rows as a collection.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="Felhasznalo")]
    public partial class Felhasznalo : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public string FelhasznaloNev { get; set; }

        /// <summary>
        /// The property has only a getter, so membership changes go through Add and Remove on the
        /// returned EntityCollection.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_FelhasznaloCege_Felhasznalo", "FelhasznaloCege")]
        public EntityCollection<FelhasznaloCege> FelhasznaloCege
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FelhasznaloCege>("DBForintBerModel.FK_FelhasznaloCege_Felhasznalo", "FelhasznaloCege"); }
        }
    }
}

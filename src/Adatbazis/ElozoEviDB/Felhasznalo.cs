/*
 * Previous-year user entity keyed by the string FelhasznaloNev, with its FelhasznaloCege rows
 * reachable as a collection.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="Felhasznalo")]
    public partial class Felhasznalo : EntityObject
    {
        /// <summary>
        /// The key is a string, so the name itself identifies the row and is the value
        /// FelhasznaloCege.FelhasznaloNev holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public string FelhasznaloNev { get; set; }

        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_FelhasznaloCege_Felhasznalo", "FelhasznaloCege")]
        public EntityCollection<FelhasznaloCege> FelhasznaloCege
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FelhasznaloCege>("DBForintBerElozoEvModel.FK_FelhasznaloCege_Felhasznalo", "FelhasznaloCege"); }
        }
    }
}

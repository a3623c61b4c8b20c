/*
 * Maps the int-keyed KontirElemAdat entity, which holds nullable string columns and two required
 * bools. It links up to one KontirElem and down to a collection of KontirElemAdatErtek rows. Both
 * links go through the RelationshipManager that EntityObject provides, and each is selected by an
 * association string that repeats the attribute's namespace and association name.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="KontirElemAdat")]
    public partial class KontirElemAdat : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string DinamukisAzon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KontirAzon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KonyvNaplo { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KovetelKoltseghelyBontva { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KovetelSzamla { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Szoveg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TartozikKoltseghelyBontva { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TartozikSzamla { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Vazon { get; set; }

        /// <summary>
        /// The getter returns the related KontirElem only once it is in the context, through
        /// Include, Load or lazy loading; until then it is null. Assigning null removes the
        /// relationship but leaves the KontirElem entity itself in place.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_KontirElemAdat_KontirElem", "KontirElem")]
        public KontirElem KontirElem
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KontirElem>("DBForintBerModel.FK_KontirElemAdat_KontirElem", "KontirElem").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KontirElem>("DBForintBerModel.FK_KontirElemAdat_KontirElem", "KontirElem").Value = value; }
        }
        /// <summary>
        /// This property has no setter. Rows are linked and unlinked through Add and Remove on the
        /// returned EntityCollection, which holds the rows the context has loaded for this
        /// KontirElemAdat.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_KontirElemAdatErtek_KontirElemAdat", "KontirElemAdatErtek")]
        public EntityCollection<KontirElemAdatErtek> KontirElemAdatErtek
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KontirElemAdatErtek>("DBForintBerModel.FK_KontirElemAdatErtek_KontirElemAdat", "KontirElemAdatErtek"); }
        }
    }
}

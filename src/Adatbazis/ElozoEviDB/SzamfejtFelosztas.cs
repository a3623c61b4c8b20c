/*
 * Maps one SzamfejtFelosztas row: a non-nullable Mertek decimal tied to SZAMFAZON, an optional
 * KtgHely int, and a KTGHELY1 link to a KTGHELY entity that is read through the
 * RelationshipManager.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SzamfejtFelosztas")]
    public partial class SzamfejtFelosztas : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// This column is nullable, so a row may have no KtgHely value. The KTGHELY1 link is a
        /// separate property, and nothing here sets it from this column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? KtgHely { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Mertek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }

        /// <summary>
        /// The property is named KTGHELY1, while its type and role are KTGHELY, so code and queries
        /// must use the name KTGHELY1.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SzamfejtFelosztas_KTGHELY", "KTGHELY")]
        public KTGHELY KTGHELY1
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerElozoEvModel.FK_SzamfejtFelosztas_KTGHELY", "KTGHELY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerElozoEvModel.FK_SzamfejtFelosztas_KTGHELY", "KTGHELY").Value = value; }
        }
    }
}

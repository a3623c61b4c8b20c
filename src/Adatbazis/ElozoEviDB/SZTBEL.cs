/*
 * Maps one row of the SZTBEL entity in the DBForintBerElozoEvModel model, with ID as the entity
 * key. It has two single-valued links, ELTARTOTT and SZAMFEJT, and each one is resolved through
 * the RelationshipManager by its association name. The int columns ELTARTAZ and SZAMFAZON sit
 * beside those links, but the property code does not copy values between a link and its int
 * column.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZTBEL")]
    public partial class SZTBEL : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BevallasKod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EBJelentesSora { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ELLATAS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int ELLAZON { get; set; }
        /// <summary>
        /// This column is nullable, unlike ELLAZON and SZAMFAZON, so it may be left empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? ELTARTAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EVHO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KapcsolodoTavolletKod { get; set; }
        /// <summary>
        /// This MODDATE is non-nullable, unlike the one in SZTAVOL, so if it is never assigned it
        /// stays DateTime.MinValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// NyugdijJarKoteles, ELLAZON and SZAMFAZON are the only non-nullable scalars apart from ID
        /// and MODDATE, and they read false or 0 until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NyugdijJarKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SZJATipus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TappenzJellege { get; set; }

        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZTBEL_ELTARTOTT", "ELTARTOTT")]
        public ELTARTOTT ELTARTOTT
        {
            // Returns the related ELTARTOTT, or null when none is loaded or attached; the lookup
            // succeeds only if FK_SZTBEL_ELTARTOTT matches the model's association name exactly.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ELTARTOTT>("DBForintBerElozoEvModel.FK_SZTBEL_ELTARTOTT", "ELTARTOTT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ELTARTOTT>("DBForintBerElozoEvModel.FK_SZTBEL_ELTARTOTT", "ELTARTOTT").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZTBELLATAS_SZAMFEJTES", "SZAMFEJT")]
        public SZAMFEJT SZAMFEJT
        {
            // This link uses a separate association from the ELTARTOTT link and reads the SZAMFEJT
            // end in the same way; assigning null removes the relationship from this end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_SZTBELLATAS_SZAMFEJTES", "SZAMFEJT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_SZTBELLATAS_SZAMFEJTES", "SZAMFEJT").Value = value; }
        }
    }
}

/*
 * Maps the SZBERPOT entity type of the DBForintBerElozoEvModel Entity Framework model onto a CLR
 * class derived from EntityObject. EdmScalarProperty attributes mark the key and the nullability
 * of each column. Two navigation properties reach the related POTLEK and SZAMFEJT entities through
 * the relationship manager of the owning ObjectContext.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZBERPOT")]
    public partial class SZBERPOT : EntityObject
    {
        /// <summary>
        /// ID is the only key property, so EF identifies tracked instances by it and will not track
        /// two objects with the same ID in one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziOraber { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? Mertek { get; set; }
        /// <summary>
        /// Unlike SZEJUT, SZEMELY and SZLEVON, this class has a nullable MODDATE, so null is a
        /// valid stored state here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Nap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ORA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ORABER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? Osszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int POTAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzamitasoMod { get; set; }
        /// <summary>
        /// Szorzo is a nullable short, so it holds either null or a value in the range
        /// -32768..32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? Szorzo { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int TavolletiDijbaSzamit { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Tulora100AlattAltMunkarend { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TulorabaSzamit { get; set; }

        /// <summary>
        /// The association and role strings must match the model exactly, since they are resolved
        /// only at runtime. Value is null until the related POTLEK is loaded or attached, and
        /// assigning null removes the link.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZBERPOT_POTLEK", "POTLEK")]
        public POTLEK POTLEK
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_SZBERPOT_POTLEK", "POTLEK").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_SZBERPOT_POTLEK", "POTLEK").Value = value; }
        }
        /// <summary>
        /// The name FK_BERPOTLEK_SZAMFEJTES does not follow this class name, so keep the exact
        /// string rather than deriving it from the class name when editing.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_BERPOTLEK_SZAMFEJTES", "SZAMFEJT")]
        public SZAMFEJT SZAMFEJT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_BERPOTLEK_SZAMFEJTES", "SZAMFEJT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_BERPOTLEK_SZAMFEJTES", "SZAMFEJT").Value = value; }
        }
    }
}

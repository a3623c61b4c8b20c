/*
 * Entity Framework object for the SZLEVON type of DBForintBerModel, keyed by ID. Besides its
 * scalar columns, it reaches the related JOGLEVON, Levonas and SZAMFEJT entities and a collection
 * of SZLEVONReszletFizetes rows. Each of these goes through the object's RelationshipManager,
 * using an association name from the model. The navigation properties hold no state of their own:
 * every get and set is passed on to the relationship manager.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="SZLEVON")]
    public partial class SZLEVON : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdatlapSor { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool AdoalapotCsokkenti { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool BerelolegLevonasa { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BruttoNettoKifiz { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HaviOsszesLevonhatoNettoSzaz { get; set; }
        /// <summary>
        /// JOGLEVAZ is the only nullable int among the identifier columns, so a row may exist
        /// without a JOGLEVON. LEVAZON and SZAMFAZON cannot be null and read 0 on a new object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? JOGLEVAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int LEVAZON { get; set; }
        /// <summary>
        /// LEVFT, LEVSZAZ, MinLevonando, OsszesenLevonando and TENYLEV are nullable decimals, so
        /// null stays distinct from 0 for them. MaxLevonhato and the other non-nullable decimals
        /// read 0 until they are assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVFT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVSZAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MaxLevonhato { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? MinLevonando { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NemKevesebbOregNyugdij { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? OsszesenLevonando { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesFizetnedoJutalek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesFizetnedoKamat { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Sorrend { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? TENYLEV { get; set; }

        /// <summary>
        /// The reference is looked up by the full association name, namespace included, and by the
        /// role name, and a string that does not match the model makes the lookup throw. Get
        /// returns the related entity held in the reference, or null if there is none; set replaces
        /// the relationship, and null removes it.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZLEVON_JOGLEVON", "JOGLEVON")]
        public JOGLEVON JOGLEVON
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGLEVON>("DBForintBerModel.FK_SZLEVON_JOGLEVON", "JOGLEVON").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGLEVON>("DBForintBerModel.FK_SZLEVON_JOGLEVON", "JOGLEVON").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZLEVON_Levonas", "Levonas")]
        public Levonas Levonas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerModel.FK_SZLEVON_Levonas", "Levonas").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerModel.FK_SZLEVON_Levonas", "Levonas").Value = value; }
        }
        /// <summary>
        /// The association is named FK_SZLEVONAS_SZAMFEJTES, which differs from this entity's name,
        /// so it must be written exactly as the model spells it.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZLEVONAS_SZAMFEJTES", "SZAMFEJT")]
        public SZAMFEJT SZAMFEJT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerModel.FK_SZLEVONAS_SZAMFEJTES", "SZAMFEJT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerModel.FK_SZLEVONAS_SZAMFEJTES", "SZAMFEJT").Value = value; }
        }
        /// <summary>
        /// This property has only a getter: callers change the returned EntityCollection itself
        /// with Add and Remove. The collection holds only the rows that are loaded into or attached
        /// to the context.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZLEVONReszletFizetes_SZLEVON", "SZLEVONReszletFizetes")]
        public EntityCollection<SZLEVONReszletFizetes> SZLEVONReszletFizetes
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZLEVONReszletFizetes>("DBForintBerModel.FK_SZLEVONReszletFizetes_SZLEVON", "SZLEVONReszletFizetes"); }
        }
    }
}

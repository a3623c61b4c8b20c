/*
 * Maps the SZLEVON entity type of the DBForintBerElozoEvModel model to an EntityObject subclass
 * with decimal, integer and flag columns. Three navigation references reach JOGLEVON, Levonas and
 * SZAMFEJT, and one collection holds SZLEVONReszletFizetes rows. That collection and
 * SZLEVONReszletFizetes.SZLEVON are the two ends of the same FK_SZLEVONReszletFizetes_SZLEVON
 * association, so within one context the relationship manager keeps them in step.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZLEVON")]
    public partial class SZLEVON : EntityObject
    {
        /// <summary>
        /// ID is the only key, and EF will not track two SZLEVON instances with the same ID in one
        /// context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdatlapSor { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool AdoalapotCsokkenti { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool BerelolegLevonasa { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BruttoNettoKifiz { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HaviOsszesLevonhatoNettoSzaz { get; set; }
        /// <summary>
        /// JOGLEVAZ is the only nullable int here, while LEVAZON is required. A null JOGLEVAZ is a
        /// storable state distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? JOGLEVAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int LEVAZON { get; set; }
        /// <summary>
        /// LEVFT and LEVSZAZ are both nullable, so either, both or neither may hold a value. This
        /// class does not choose between them or compute one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVFT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVSZAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MaxLevonhato { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? MinLevonando { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NemKevesebbOregNyugdij { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? OsszesenLevonando { get; set; }
        /// <summary>
        /// OsszesFizetnedoJutalek and OsszesFizetnedoKamat are required decimals that default to 0
        /// on a new instance. Nothing here sums them from the SZLEVONReszletFizetes rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesFizetnedoJutalek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesFizetnedoKamat { get; set; }
        /// <summary>
        /// Sorrend is a required int that defaults to 0, so new instances share that value until it
        /// is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Sorrend { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? TENYLEV { get; set; }

        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVON_JOGLEVON", "JOGLEVON")]
        public JOGLEVON JOGLEVON
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGLEVON>("DBForintBerElozoEvModel.FK_SZLEVON_JOGLEVON", "JOGLEVON").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGLEVON>("DBForintBerElozoEvModel.FK_SZLEVON_JOGLEVON", "JOGLEVON").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVON_Levonas", "Levonas")]
        public Levonas Levonas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_SZLEVON_Levonas", "Levonas").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_SZLEVON_Levonas", "Levonas").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVONAS_SZAMFEJTES", "SZAMFEJT")]
        public SZAMFEJT SZAMFEJT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_SZLEVONAS_SZAMFEJTES", "SZAMFEJT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_SZLEVONAS_SZAMFEJTES", "SZAMFEJT").Value = value; }
        }
        /// <summary>
        /// This collection is getter-only, so SZLEVONReszletFizetes rows are added or removed
        /// through the returned EntityCollection. It contains only the rows already loaded or
        /// attached, for example after calling Load.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVONReszletFizetes_SZLEVON", "SZLEVONReszletFizetes")]
        public EntityCollection<SZLEVONReszletFizetes> SZLEVONReszletFizetes
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZLEVONReszletFizetes>("DBForintBerElozoEvModel.FK_SZLEVONReszletFizetes_SZLEVON", "SZLEVONReszletFizetes"); }
        }
    }
}

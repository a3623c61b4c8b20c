/*
 * Maps the previous-year JOGLEVON entity, keyed by JOGLEVAZ, as an EntityObject with scalar
 * columns and three navigation properties resolved through its RelationshipManager. The
 * JOGLevonasReszlet collection leads to the detail rows, and each of those holds its own
 * SZLEVONReszletFizetes collection. The computed OsszesKifizetettOsszeg walks that chain and sums
 * the payments. The JOGVISZONY and Levonas properties read and write the single entity at the
 * other end of their associations.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="JOGLEVON")]
    public partial class JOGLEVON : EntityObject
    {
        /// <summary>
        /// Entity key: EF identifies and tracks the object by this value. JOGLevonasReszlet carries
        /// a column of the same name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int JOGLEVAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Hatralek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JutalekJogosult { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JutalekJogosultBankszamlaszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JutalekJogosultCim { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal JutalekSzazalek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int LEVAZON { get; set; }
        /// <summary>
        /// LEVFT, LEVMAX, LEVSZAZ and LEVSZMIN are nullable, so null is distinct from 0. Readers
        /// must check HasValue or use GetValueOrDefault before doing arithmetic.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVFT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEVHAT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEVKOZL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVMAX { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVSZAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LEVSZMIN { get; set; }
        /// <summary>
        /// LEVTILTMER, like SZAZMAX and the kamat totals, is non-nullable and reads 0 on a new
        /// object until it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LEVTILTMER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Megjegyzes { get; set; }
        /// <summary>
        /// These two totals are stored columns, unlike OsszesKifizetettOsszeg, which is recomputed
        /// from the detail rows on every read.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesFizetnedoKamat { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesKifizetettKamat { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Sorrend { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SZAZMAX { get; set; }

        /// <summary>
        /// Returns the EntityCollection for FK_JOGLevonasReszlet_JOGLEVON. The relationship name
        /// needs the DBForintBerElozoEvModel prefix, and the role name must match the model. There
        /// is no setter, so callers add or remove items on the returned collection.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGLevonasReszlet_JOGLEVON", "JOGLevonasReszlet")]
        public EntityCollection<JOGLevonasReszlet> JOGLevonasReszlet
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGLevonasReszlet>("DBForintBerElozoEvModel.FK_JOGLevonasReszlet_JOGLEVON", "JOGLevonasReszlet"); }
        }
        /// <summary>
        /// Gets or sets the single related JOGVISZONY through the EntityReference of
        /// FK_JOGLEVON_JOGVISZONY. Value is null when no related entity is attached or loaded, and
        /// assigning null removes the link.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGLEVON_JOGVISZONY", "JOGVISZONY")]
        public JOGVISZONY JOGVISZONY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGLEVON_JOGVISZONY", "JOGVISZONY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGLEVON_JOGVISZONY", "JOGVISZONY").Value = value; }
        }
        /// <summary>
        /// Uses the same pattern for Levonas over FK_JOGLEVON_Levonas. Each get or set looks the
        /// reference up again through the RelationshipManager instead of caching it.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGLEVON_Levonas", "Levonas")]
        public Levonas Levonas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_JOGLEVON_Levonas", "Levonas").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_JOGLEVON_Levonas", "Levonas").Value = value; }
        }
    }
}

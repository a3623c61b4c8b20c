/*
 * Maps the previous-year JOGLevonasReszlet entity, keyed by ID, as an EntityObject that appears in
 * a JOGLEVON's JOGLevonasReszlet collection. Each detail row owns a collection of
 * SZLEVONReszletFizetes rows. The computed OsszesKifizetettOsszeg and OsszesKifizetettJutalek sums
 * enumerate that collection's Osszeg and Jutalek values.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="JOGLevonasReszlet")]
    public partial class JOGLevonasReszlet : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Bankszamlaszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool BehajtasiJutalekAlapja { get; set; }
        /// <summary>
        /// CsakOlvashato is a nullable bool with three states, so test null separately from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? CsakOlvashato { get; set; }
        /// <summary>
        /// The two ElozoEvek amounts are nullable, but OsszesHatralek and OsszesLevonandoOsszeg are
        /// not. Only the former can be absent, and the latter read 0 when unset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ElozoEvekJutalekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ElozoEvekKifizetettOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGLEVAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Jogosult { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JogosultCim { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Megnevezes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesHatralek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesLevonandoOsszeg { get; set; }
        /// <summary>
        /// Sorszam is a decimal, not an int, so it sorts and compares as a number that may have a
        /// fractional part.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Sorszam { get; set; }

        /// <summary>
        /// Returns the EntityCollection for FK_SZLEVONReszletFizetes_JOGLevonasReszlet. The payment
        /// and commission sums enumerate it, so they reflect whatever the collection holds when
        /// they are read.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVONReszletFizetes_JOGLevonasReszlet", "SZLEVONReszletFizetes")]
        public EntityCollection<SZLEVONReszletFizetes> SZLEVONReszletFizetes
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZLEVONReszletFizetes>("DBForintBerElozoEvModel.FK_SZLEVONReszletFizetes_JOGLevonasReszlet", "SZLEVONReszletFizetes"); }
        }
    }
}

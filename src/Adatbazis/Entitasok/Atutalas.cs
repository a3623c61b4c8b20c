/*
 * Maps the conceptual entity type DBForintBerModel.Atutalas onto an EntityObject subclass, so that
 * an Entity Framework ObjectContext can materialize and track its rows. Each EdmScalarProperty
 * attribute marks whether its column is the key and whether it may be null.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="Atutalas")]
    public partial class Atutalas : EntityObject
    {
        /// <summary>
        /// ID is the sole key and is required. Every other column in this class is nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdonemKod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdonemMegnevezes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdonemRovidNev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Bizsonylatszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Kozlemeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NVAzon { get; set; }
        /// <summary>
        /// Osszeg is decimal?, so null is distinct from 0m. Lifted arithmetic such as Osszeg + 100m
        /// also gives null when Osszeg is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? Osszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Szamlaszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Tipus { get; set; }
    }
}

/*
 * Previous-year entity storing a date and an optional text against a person id, keyed by ID.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="EMLEKEZ")]
    public partial class EMLEKEZ : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime EMLEKD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EMLEKSZ { get; set; }
        /// <summary>
        /// SZEMELYAZ is kept as a plain int; no navigation property links it to a person object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZEMELYAZ { get; set; }
    }
}

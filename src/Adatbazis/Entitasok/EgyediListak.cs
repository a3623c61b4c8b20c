/*
 * Maps DBForintBerModel.EgyediListak onto an EntityObject subclass keyed by ID, with two nullable
 * strings and a nullable count.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="EgyediListak")]
    public partial class EgyediListak : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FileNev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Megnevezes { get; set; }
        /// <summary>
        /// Peldanyszam is int?, so a row may carry no value at all rather than 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? Peldanyszam { get; set; }
    }
}

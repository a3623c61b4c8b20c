/*
 * Previous-year entity recording a file name and a note against a person id, keyed by ID.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="Csatolmany")]
    public partial class Csatolmany : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FILENEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MEGJEGYZES { get; set; }
        /// <summary>
        /// SZEMELYAZ is a plain int with no navigation property, so the link to a person row is
        /// kept by value only.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZEMELYAZ { get; set; }
    }
}

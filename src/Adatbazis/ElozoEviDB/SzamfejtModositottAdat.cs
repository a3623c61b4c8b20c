/*
 * Maps the SzamfejtModositottAdat entity as only an ID key and a non-nullable SZAMFAZON int, with
 * no navigation properties.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SzamfejtModositottAdat")]
    public partial class SzamfejtModositottAdat : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
    }
}

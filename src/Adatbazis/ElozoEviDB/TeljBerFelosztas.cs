/*
 * Maps the TeljBerFelosztas entity as only an ID key and a non-nullable SZAMFAZON int, with no
 * other columns or navigation properties.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="TeljBerFelosztas")]
    public partial class TeljBerFelosztas : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
    }
}

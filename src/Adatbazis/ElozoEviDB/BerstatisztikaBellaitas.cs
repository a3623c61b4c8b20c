/*
 * Previous-year entity with only an int key and a nullable VAzon string, tied to the
 * BerstatisztikaBellaitas type of DBForintBerElozoEvModel.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="BerstatisztikaBellaitas")]
    public partial class BerstatisztikaBellaitas : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

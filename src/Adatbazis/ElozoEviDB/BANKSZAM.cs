/*
 * Maps one BANKSZAM row of the previous-year model to a CLR object, matched by the namespace and
 * type name in the attribute; the two non-nullable value types hold their defaults on a fresh
 * instance.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="BANKSZAM")]
    public partial class BANKSZAM : EntityObject
    {
        /// <summary>
        /// ID is the entity key; EF identifies tracked instances by it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BANKNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NemElsodleges { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SZAMLASZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

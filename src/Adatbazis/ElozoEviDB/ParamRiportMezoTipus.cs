/*
 * Maps the previous-year ParamRiportMezoTipus entity, keyed by Azonosito, as an EntityObject of
 * scalar columns. It holds ASNev, a MegjelenitettNev, an OszlopSQL string, a Tipus string, a
 * LekerdzesAzonosito and a non-nullable ListabanLatszik flag.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="ParamRiportMezoTipus")]
    public partial class ParamRiportMezoTipus : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int Azonosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ASNev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LekerdzesAzonosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool ListabanLatszik { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MegjelenitettNev { get; set; }
        /// <summary>
        /// OszlopSQL is stored as plain nullable text. It, like MegjelenitettNev, must be
        /// null-checked before use.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string OszlopSQL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Tipus { get; set; }
    }
}

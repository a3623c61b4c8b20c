/*
 * Previous-year entity holding dated decimal and integer values per VAzon, with an int key; every
 * column except VAzon is non-nullable.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="CegAutoAdo")]
    public partial class CegAutoAdo : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// Ig and Tol are non-nullable, so an unset one holds DateTime.MinValue; nothing here
        /// checks that Tol comes before Ig.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime Ig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int KornyVedelmiOsztaly { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KW { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NyilvNemSzerepel { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime Tol { get; set; }
        /// <summary>
        /// Decimal rather than double, so stored values come back exactly as written.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TulajdoniHanyad { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

/*
 * Maps the previous-year POTLEK entity as an EntityObject keyed by POTAZON, the entity each
 * JOGPOTLEK reaches through its POTLEK reference. Besides POTNEV, NevAngol, NevNemet and the
 * modification pair, it holds POTLJELL and POTMOD strings, a nullable short and a nullable int. It
 * also has five non-nullable bool flags.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="POTLEK")]
    public partial class POTLEK : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int POTAZON { get; set; }
        /// <summary>
        /// EUTUL48 is a plain bool and reads false until set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EUTUL48 { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevAngol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevNemet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string POTLJELL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string POTMOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string POTNEV { get; set; }
        /// <summary>
        /// POTSZORZO is a nullable short. Arithmetic on it in C# widens to int, so check HasValue
        /// first and cast back when storing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? POTSZORZO { get; set; }
        /// <summary>
        /// TAVDIJBA is a nullable int, so null is distinct from 0. TAVDIJSP and TAVDTTBE beside it
        /// are plain bools.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? TAVDIJBA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TAVDIJSP { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TAVDTTBE { get; set; }
        /// <summary>
        /// Tulora100AlattAltMunkarend and TULORABA are separate flags, and either can be true
        /// without the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Tulora100AlattAltMunkarend { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TULORABA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

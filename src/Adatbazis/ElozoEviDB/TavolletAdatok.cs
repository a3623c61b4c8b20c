/*
 * Maps one TavolletAdatok row of hour and amount figures, keyed by ID. JOGAZON and the Idoszak
 * date are plain columns, and there are no navigation properties, so related data can only be
 * found by matching JOGAZON. Every decimal except FizetettTavolletOra is non-nullable and reads 0
 * if it is never assigned.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="TavolletAdatok")]
    public partial class TavolletAdatok : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal BeosztasSzerintiOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyebPotlekOsszeg { get; set; }
        /// <summary>
        /// This is the only nullable figure, so null here is not the same as 0. A LINQ Sum over
        /// decimal? skips nulls, so totals that must count missing values have to handle them
        /// explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? FizetettTavolletOra { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so if it is never assigned it holds DateTime.MinValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime Idoszak { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LedolgozottOra { get; set; }
        /// <summary>
        /// Most figures come in Ora and Osszeg pairs, for example MuszakiEjszakaiPotlekOra and
        /// MuszakiEjszakaiPotlekOsszeg. The class holds each value independently and computes
        /// neither one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MuszakiEjszakaiPotlekOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MuszakiEjszakaiPotlekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NettoBerOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TeljesitmenyberesOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TeljesitmenyberOsszege { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal UgyeletiKeszenletiPotlekOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal UgyeletiKeszenletiPotlekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal VasarnapPotlekNap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal VasarnapPotlekOsszeg { get; set; }
    }
}

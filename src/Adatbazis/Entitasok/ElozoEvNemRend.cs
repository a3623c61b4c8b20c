/*
 * Maps DBForintBerModel.ElozoEvNemRend onto an EntityObject subclass keyed by ID. Every column
 * except Jelleg and MODNEV is required. A loaded row therefore always supplies Ev, Honap, its
 * DateTime values, JOGAZON, JogCim and Osszeg.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="ElozoEvNemRend")]
    public partial class ElozoEvNemRend : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Ev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Honap { get; set; }
        /// <summary>
        /// IdoszakKezdete and IdoszakVege are stored independently. The class does not check that
        /// the start precedes the end, nor that either date falls within the Ev and Honap given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime IdoszakKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime IdoszakVege { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Jelleg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JogCim { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime KifizetesNapja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// Osszeg is a required decimal, so it reads 0m on a new instance and is never null when
        /// loaded from the store.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Osszeg { get; set; }
    }
}

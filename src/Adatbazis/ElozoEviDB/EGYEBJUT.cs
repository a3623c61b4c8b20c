/*
 * Maps one previous-year EGYEBJUT row, keyed by EGYEBAZ, to an object with mostly nullable
 * settings; JOGEJUT rows point to it through FK_JOGEJUT_EGYEBJUT, and this side carries no
 * navigation collection back to them.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="EGYEBJUT")]
    public partial class EGYEBJUT : EntityObject
    {
        /// <summary>
        /// EGYEBAZ is the key, the value JOGEJUT.EGYEBAZ holds on rows linked to this entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int EGYEBAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ADLAPSOR { get; set; }
        /// <summary>
        /// Most flags here are bool?, so null is a third state distinct from false; code reading
        /// them must choose how to treat null, for example GetValueOrDefault() reads null as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? Anyak4GyermekNEMErvenyesitheto { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? BerenKivuliErthatFT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? BerenKivuliErthatSzaz { get; set; }
        /// <summary>
        /// Biztosito is only an int? value, not a navigation property, so no related object is
        /// loaded from it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? Biztosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EGYEBNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EUROradij { get; set; }
        /// <summary>
        /// HaviBerenKivuli and KifizetendoOsszegben are non-nullable, so every row has a definite
        /// true or false here, false on a new instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool HaviBerenKivuli { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KifizetendoOsszegben { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? LevonasAlapja { get; set; }
        /// <summary>
        /// LevonhatoEUR, LevonhatoFT and LevonhatoSzazalek are independent nullable decimals; this
        /// type sets no rule that only one of them is filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LevonhatoEUR { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LevonhatoFT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LevonhatoSzazalek { get; set; }
        /// <summary>
        /// MODDATE cannot be null; a new instance holds DateTime.MinValue until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string N08Sor { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NemEredmenyezFoglalk { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevAngol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevNemet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NYJKOT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzamitasiMod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SZJAMerteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzochjJuttatasokUtaniMunkaltatoKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzochjMaganszemelyKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SZOCHOKOT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? TAPIGNR { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TermeszetbeniTipus { get; set; }
        /// <summary>
        /// VAzon is a nullable string, so rows with a null VAzon are not matched by an equality
        /// filter against a non-null value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
    }
}

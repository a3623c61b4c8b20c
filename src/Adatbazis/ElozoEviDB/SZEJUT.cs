/*
 * Maps the SZEJUT entity type of the DBForintBerElozoEvModel model to an EntityObject subclass
 * with many decimal, flag and text columns. Each property's EdmScalarProperty attribute must agree
 * with its CLR type: nullable columns use decimal?, bool?, int? or string, and required ones use
 * plain value types. The EGYEBJUT and SZAMFEJT navigation properties resolve related entities by
 * association name through the context's relationship manager.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZEJUT")]
    public partial class SZEJUT : EntityObject
    {
        /// <summary>
        /// ID is the only key property. EF keys tracked instances on it and will not track a second
        /// object with the same ID in one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdatlapSor { get; set; }
        /// <summary>
        /// Required decimal columns such as AdoAlap, BerenKivuliOsszeg and OSSZEG start at 0 on a
        /// new instance. An amount that is never set is therefore stored as zero rather than
        /// rejected.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal AdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Anyak4GyermekNEMErvenyesitheto { get; set; }
        /// <summary>
        /// ARFOLYAM and EURO are stored independently. This class derives neither from the other,
        /// nor from any amount column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ARFOLYAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Bankszamlaszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? BerenKivuliErthatFT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? BerenKivuliErthatSzaz { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal BerenKivuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? Biztosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int EGYEBAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EgyeniJarulekKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHOEGTOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHOMunkaadoOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHONyugdijasOssszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHOsJovedelem { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHOSZJAMaganszemelyOszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHOTbJarulekMaganszemelyOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EURO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? GongyolitettBerenKivuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool HaviBerenkivuli { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? JogviszonyOsszeg { get; set; }
        /// <summary>
        /// The Kezi-prefixed columns are nullable and sit beside required counterparts: KeziAdoAlap
        /// beside AdoAlap, and KeziOsszeg beside OSSZEG. Null and 0 are distinct values here, so a
        /// null KeziOsszeg holds nothing while 0 holds an explicit zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziAdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziBerenKivuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KifizetendoOsszegben { get; set; }
        /// <summary>
        /// LevonasAlapja is a three-state bool?. Null, false and true can all be stored, so readers
        /// must handle null before treating it as a flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? LevonasAlapja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LevonhatoEUR { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LevonhatoFT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? LevonhatoSzazalek { get; set; }
        /// <summary>
        /// MODDATE is a required DateTime, so a new instance carries DateTime.MinValue until it is
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string N08Sor { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? NAP { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NemEredmenyezFoglalk { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? Oraszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OSSZEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string OsszegSzamitasiMod { get; set; }
        /// <summary>
        /// OsztalekElolegTipus and OsztalekTipus are independent required flags, and nothing in
        /// this class stops both from being true at once.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool OsztalekElolegTipus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool OsztalekTipus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Rendszeres { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzamitasiMod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SZJAMerteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzochjJuttatasokUtaniMunkaltatoKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzochjMaganszemelyKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzocialisHozAdoKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TermeszetbeniTipus { get; set; }

        /// <summary>
        /// Reaches EGYEBJUT through FK_SZEJUT_EGYEBJUT. Value is null until the related entity is
        /// loaded, for example with Include or with Load on the reference, or until it is attached.
        /// Assigning null removes the link.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZEJUT_EGYEBJUT", "EGYEBJUT")]
        public EGYEBJUT EGYEBJUT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EGYEBJUT>("DBForintBerElozoEvModel.FK_SZEJUT_EGYEBJUT", "EGYEBJUT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EGYEBJUT>("DBForintBerElozoEvModel.FK_SZEJUT_EGYEBJUT", "EGYEBJUT").Value = value; }
        }
        /// <summary>
        /// The SZAMFEJT link uses FK_JUTTATAS_SZAMFEJTES, a name that differs from this class name.
        /// The string must match the model exactly because it is resolved at runtime, not at
        /// compile time.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JUTTATAS_SZAMFEJTES", "SZAMFEJT")]
        public SZAMFEJT SZAMFEJT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_JUTTATAS_SZAMFEJTES", "SZAMFEJT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_JUTTATAS_SZAMFEJTES", "SZAMFEJT").Value = value; }
        }
    }
}

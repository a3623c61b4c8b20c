/*
 * Maps the DBForintBerModel entity type JOGVISZONY to an EntityObject subclass that holds one
 * row's scalar columns and exposes its relationships. Scalars are auto-properties whose
 * EdmScalarProperty attributes give the key and the nullability. The CLR type follows that flag:
 * IsNullable=false columns use bool, int, short, decimal or DateTime, and the rest use Nullable<T>
 * or string. The navigation properties at the end resolve named associations through
 * EntityObject's RelationshipManager, so those names must match the model. Most return child
 * collections, while KTGHELY1 and SZEMELY are single references.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="JOGVISZONY")]
    public partial class JOGVISZONY : EntityObject
    {
        /// <summary>
        /// JOGAZON alone forms the key, so an ObjectContext tracks at most one JOGVISZONY per
        /// value. Attaching a second instance with an already tracked JOGAZON throws. With the
        /// default merge option, a query returning that key hands back the instance already
        /// tracked. EGBiztJarulekElozoEv, ElozoEvNemRend, ElozoTavollet and JOGTBELL each carry a
        /// required int JOGAZON column as well.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int JOGAZON { get; set; }
        /// <summary>
        /// ALAPSZAB is a short?, so it holds -32768 to 32767, and null and 0 are separate states.
        /// An int result must be cast on assignment, and in an unchecked context (short)40000
        /// silently becomes -25536.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? ALAPSZAB { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ALKMINAZON { get; set; }
        /// <summary>
        /// Anya4GyermekKedvKezdete and Anya4GyermekKedvVege are separate nullable columns. A start
        /// without an end, or an end before the start, can be stored, because the attributes
        /// enforce no pairing, so readers must handle a null bound themselves. The same holds for
        /// every other Kezdete/Vege and Datumtol/Datumig pair in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Anya4GyermekKedvKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Anya4GyermekKedvVege { get; set; }
        /// <summary>
        /// BELEPES and KILEPES are both DateTime?, so a row can have BELEPES set while KILEPES is
        /// null, meaning it has no end value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? BELEPES { get; set; }
        /// <summary>
        /// Flags in this class come in two shapes. bool? flags such as BenzinkutKedvErvenyesit have
        /// three states, so a test must be written as == true or with GetValueOrDefault() rather
        /// than used directly in an if. Flags marked IsNullable=false, such as
        /// BeosztasNelkOrakKezelese below, are plain bool and start as false on a new instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? BenzinkutKedvErvenyesit { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool BeosztasNelkOrakKezelese { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BERFIZMOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BERFORM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool BESZKOVET { get; set; }
        /// <summary>
        /// CsaladiKedvErvenyesitesModja, CSALGAZD and the other code-like string columns are free
        /// text. This class checks neither their length nor their allowed values, so any such limit
        /// comes from outside it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string CsaladiKedvErvenyesitesModja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string CSALGAZD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? DoktorjeloltUtaniKedv { get; set; }
        /// <summary>
        /// DoktorjeloltUtaniKedvDatumtol has only a start column, with no matching end column in
        /// this class. The same shape recurs for KutatokUtaniKedvDatumtol,
        /// SzocSzovetkezetTagjaDatumtol and VedettKoruKedvDatumtol.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? DoktorjeloltUtaniKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EGYHAZISZEM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? EgyszJovIgEmailbanElkuldveDatum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EgyszKotelezoenFizBer { get; set; }
        /// <summary>
        /// The EKHO-named columns mix shapes. EKHO36Oras, EKHOHivatasosSportolo and EKHOValasztasa
        /// are bool?, EKHOsKozteherTeljesites is a required bool, and NemEKHOSzerintAdozoOsszeg
        /// further down is a decimal?.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EKHO36Oras { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EKHOHivatasosSportolo { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EKHOsKozteherTeljesites { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EKHOValasztasa { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ELLEVONMOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? EltartottKedvNyilatBekovDatum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? EltartottKedvNyilatDatum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? ELTERO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EVSZJAMOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FejlesztoFoglalkoztatas { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FELIRszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FEOR9VEletkoerAlapjanTiltas { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FEORREGI { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FEORSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FiatalKedvezmenyEnged { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? FiatalKedvezmenyKezdete { get; set; }
        /// <summary>
        /// FiatalKedvezmenyMaxOsszeg is decimal?, while HazasKedvMaxOsszeg is a required decimal.
        /// On a new instance the first reads null and the second reads 0m, and a loaded row can
        /// never give null for the second.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? FiatalKedvezmenyMaxOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? FiatalKedvezmenyVege { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FoglalkozasJellege { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FOGMOD { get; set; }
        /// <summary>
        /// GyedetKoveto3GYKedv and its two bounds are independent columns. A true flag with both
        /// dates null, or a false flag with dates filled, can both be stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? GyedetKoveto3GYKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GyedetKoveto3GYKedvDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GyedetKoveto3GYKedvDatumtol { get; set; }
        /// <summary>
        /// GYEDMelletiMunkavegzes and GYESMelletiMunkavegzes are required bools whose ranges are
        /// nullable dates. This differs from GyedetKoveto3GYKedv, whose flag is itself nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool GYEDMelletiMunkavegzes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GYEDMelletiMunkavegzesDatumIg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GYEDMelletiMunkavegzesDatumTol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool GYESMelletiMunkavegzes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GYESMelletiMunkavegzesDatumIg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GYESMelletiMunkavegzesDatumTol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool HallgatoiMunkaszerzodes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? HatarozottIdejuSzerzodes { get; set; }
        /// <summary>
        /// HAVIBER and ORABER are both decimal?. Both may be set, or both may be null, and this
        /// class does not choose between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HAVIBER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? HazasKedvKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HazasKedvMaxOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? HazasKedvVege { get; set; }
        /// <summary>
        /// HETIMIDO is a required decimal. It holds fractional values such as 37.5 exactly in
        /// memory and reads 0m on a new instance until it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HETIMIDO { get; set; }
        /// <summary>
        /// The Hozott amounts are all decimal?, so null is kept apart from zero. Lifted operators
        /// propagate null: 1000m + HozottTbJarulekAlap gives null when HozottTbJarulekAlap is null.
        /// Totals therefore need ?? 0m or GetValueOrDefault() on each term.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottEddigiEgyszFoglNapok { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottElozoEgbiztJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottElozolegKivettBetegszabadsagNapok { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottElozoNyugdijJarulekAlap { get; set; }
        /// <summary>
        /// HozottJarulekAdatokIgazolasra is the one required column in the Hozott group, a plain
        /// bool that stays false until it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool HozottJarulekAdatokIgazolasra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottMunkaPiaciJarLevont { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottNyugdijJarulekKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottNyugdijJarulekLevont { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottPenzbEgbiztJarulekKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottPenzbEgbiztJarulekLevont { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottTbJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottTbJarulekKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottTbJarulekLevont { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottTermEgbiztJarulekKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottTermEgbiztJarulekLevont { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? IALAPSZAB { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? ISKSZOVTAG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? JarAnya4GyermekKedvezmeny { get; set; }
        /// <summary>
        /// JarHazasKedvezmeny is a required bool between two bool? flags, JarAnya4GyermekKedvezmeny
        /// and JarSzemelyiKedv, so only it always has a definite value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool JarHazasKedvezmeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? JarSzemelyiKedv { get; set; }
        /// <summary>
        /// The JarulekFizAlsoHatarNemAlkalmazott group is two DateTime? columns and a string, all
        /// nullable. The string may be present without either date, and the dates may be present
        /// without the string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? JarulekFizAlsoHatarNemAlkalmazottDatumIg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? JarulekFizAlsoHatarNemAlkalmazottDatumTol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JarulekFizAlsoHatarNemAlkalmazottOk { get; set; }
        /// <summary>
        /// JOGCIMAZON is a nullable string and JOGCIMDAT is a separate nullable DateTime. Either
        /// may be set without the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JOGCIMAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? JOGCIMDAT { get; set; }
        /// <summary>
        /// KATAMagasabbAdoValasztasa is required while KATAValasztasa is bool?. The first may
        /// therefore read true while the second is null or false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KATAMagasabbAdoValasztasa { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KATAValasztasa { get; set; }
        /// <summary>
        /// KERETHO is a required short, so it reads 0 on a new instance and a loaded row always
        /// carries a value. It shares the -32768 to 32767 range of the other short columns
        /// ALAPSZAB, SZABEGY and SZABGYER.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public short KERETHO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KIFNAP { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KILEPES { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? KILEPOK { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KIVAMagasabbAlap { get; set; }
        /// <summary>
        /// KoronaAlkalmazottNovEgyenilegNemErvenyesit is a required bool. The flags around it,
        /// KIVAMagasabbAlap, KOZCELUFOGL and KozfoglMunkszunDijazas, are bool?.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KoronaAlkalmazottNovEgyenilegNemErvenyesit { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KOZCELUFOGL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KozfoglMunkszunDijazas { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KTGELSZ { get; set; }
        /// <summary>
        /// KTGHELY is a nullable int column. It is a separate CLR member from KTGHELY1, the
        /// navigation property below that returns the related KTGHELY entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? KTGHELY { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KULFDOLG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KULFDOLGIG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KULFDOLGTOL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KutatokUtaniKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KutatokUtaniKedvDatumtol { get; set; }
        /// <summary>
        /// Magzat1 and Magzat2 are two fixed slots, each made of a start date, an int? count and an
        /// end date. There is no third slot, and each slot may be partly filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Magzat1Kezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? Magzat1Szam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Magzat1Veg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Magzat2Kezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? Magzat2Szam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Magzat2Veg { get; set; }
        /// <summary>
        /// MASHOL36 and MASHOLTAG are bool? flags, and MASHOLASZ and MASHOLNEV are nullable
        /// strings. Each of them may be filled alone.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MASHOL36 { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MASHOLASZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MASHOLNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MASHOLTAG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MasikTagallambanBiztositott { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? MaximalisEvesTulorakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MEGJ { get; set; }
        /// <summary>
        /// MegvaltozottMunkakepesseg has two independent date ranges: one beside the flag and one
        /// beside the MegvaltozottMunkakepessegTipus string. The class keeps four separate nullable
        /// bounds and ties neither range to the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MegvaltozottMunkakepesseg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MegvaltozottMunkakepessegDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MegvaltozottMunkakepessegDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MegvaltozottMunkakepessegTipus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MegvaltozottMunkakepessegTipusDatumIg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MegvaltozottMunkakepessegTipusDatumTol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MGADOSZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MgOstJarulekfizNemKotelezett { get; set; }
        /// <summary>
        /// MinimumJarulekAlap and MinimumJarulekAlapTagSzocho are strings, not numbers. Any numeric
        /// reading of them needs parsing and can fail on text that is not a number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MinimumJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MinimumJarulekAlapTagSzocho { get; set; }
        /// <summary>
        /// MODDATE is DateTime? here, whereas Biztosito and ElozoEvNemRend declare a required
        /// DateTime MODDATE. A JOGVISZONY row may therefore have no value in it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// The MunkaeroPiacra group holds two flag-and-range sets plus a request flag with its own
        /// single date. Every member of the group is nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MunkaeroPiacra3GyerKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacra3GyerKedvDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacra3GyerKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MunkaeroPiacraAdokedvKerelem { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacraGyerKedvKerelemDatum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MunkaeroPiacraKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacraKedvDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacraKedvDatumtol { get; set; }
        /// <summary>
        /// MunkakepessegCsokkenesSzazalek is a decimal? with no range check here, so the class
        /// accepts any decimal, including a negative one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? MunkakepessegCsokkenesSzazalek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MUNKAKOR { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MUNKATR { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkKeretKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MVISZONY { get; set; }
        /// <summary>
        /// NAPKEZD and NAPVEG are nullable strings. Comparing them orders them character by
        /// character, so "9" sorts after "10".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NAPKEZD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NAPVEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NEBIHTevekenysegAzon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? NemEKHOSzerintAdozoOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NincsSzochoEsEgyeniJarulek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NyugdijasSzovetkezetTag { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ONALLSZAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ORABER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? OrokdijMelletiMunkavegzes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? OrokdijMelletiMunkavegzesDatumIg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? OrokdijMelletiMunkavegzesDatumTol { get; set; }
        /// <summary>
        /// The columns from OstermeloMagasJarNegyedev to OSTNEMH mix an int?, a string, a decimal?
        /// and two bool? flags, all nullable and unchecked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? OstermeloMagasJarNegyedev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string OSTERMIG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? OSTHAVI { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? OSTMAGAS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? OSTNEMH { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? OSZTONDIJAS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string REGSZAM { get; set; }
        /// <summary>
        /// RendszeresJovedelem and RendszeresJovedelemArt1 are separate bool? columns, so they can
        /// disagree or both be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? RendszeresJovedelem { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? RendszeresJovedelemArt1 { get; set; }
        /// <summary>
        /// The SZAB columns use three numeric types. SzabadsagEgyebAranyositando is int?, SZABEGY
        /// and SZABGYER are short?, and SZABELEV and SZABTENYL are decimal?. Only the decimal ones
        /// hold fractions such as 2.5. Assigning 2.5m to the others needs an explicit cast, which
        /// truncates it to 2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? SzabadsagEgyebAranyositando { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? SZABEGY { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SZABELEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? SZABGYER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SZABTENYL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzakkepzesiSzerzodes { get; set; }
        /// <summary>
        /// SzakkepzesiSzerzodesMtModosNelkul is the only required column among the
        /// SzakkepzesiSzerzodes members. The rest are bool?, and SzakkepzesiSzerzodesMtSzerintBere
        /// is a decimal?.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzakkepzesiSzerzodesMtModosNelkul { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzakkepzesiSzerzodesMtSzerint { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SzakkepzesiSzerzodesMtSzerintBere { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzakkepzesiSzerzodesNemDualis { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzakkepzettsegetNemIgenyloMunkakor { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SZAKMTEBE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzakmunkasTanuloKepzseiIdeje { get; set; }
        /// <summary>
        /// SZEMELYAZ is a required int that sits beside the SZEMELY navigation property below. A
        /// new instance reads 0 until it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZEMELYAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzemelyiKedvKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzemelyiKedvVege { get; set; }
        /// <summary>
        /// SzochoTvCsokkKedv is a nullable string, not a flag, even though the columns around it
        /// are bool? or DateTime?.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzochoTvCsokkKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzocSzovetkezetTagja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzocSzovetkezetTagjaDatumtol { get; set; }
        /// <summary>
        /// TAVDIJNAP and TAVDIJORA are decimal? amounts, and TavolletiDijSzamitasiMod is a nullable
        /// string. This class derives none of them from the others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? TAVDIJNAP { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? TAVDIJORA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TavolletiDijSzamitasiMod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? TbjszerintNemBiztositott { get; set; }
        /// <summary>
        /// Torzsszam and UtalasKozlemeny are free nullable strings, with no length check here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Torzsszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string UtalasKozlemeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? UTMUNKNAP { get; set; }
        /// <summary>
        /// UTMUNKNAP and UtolsoBiztBejelentesDatum are DateTime? values. The class enforces no
        /// ordering against BELEPES or KILEPES.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? UtolsoBiztBejelentesDatum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? VanHozottSzochjMaganszemely { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? VedettKoruKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? VedettKoruKedvDatumtol { get; set; }

        /// <summary>
        /// Each collection property returns the EntityCollection that the RelationshipManager holds
        /// for the named association and role. There is no setter, so callers change membership
        /// with Add, Remove or Clear on the returned collection instead of replacing it. Reading it
        /// does not call Load, so on a tracked instance it holds only children already loaded or
        /// attached, unless lazy loading or an explicit Load fills it.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_EGBiztJarulekElozoEv_JOGVISZONY", "EGBiztJarulekElozoEv")]
        public EntityCollection<EGBiztJarulekElozoEv> EGBiztJarulekElozoEv
        {
            // The relationship name passed here is namespace-qualified: DBForintBerModel plus the
            // association name. The attribute above gives the namespace and name separately. Both
            // must name the same association in the loaded model, and the second argument is the
            // role at the far end, matching the attribute's third argument.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EGBiztJarulekElozoEv>("DBForintBerModel.FK_EGBiztJarulekElozoEv_JOGVISZONY", "EGBiztJarulekElozoEv"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_EHAVIBER_JOGVISZONY", "EHAVIBER")]
        public EntityCollection<EHAVIBER> EHAVIBER
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EHAVIBER>("DBForintBerModel.FK_EHAVIBER_JOGVISZONY", "EHAVIBER"); }
        }
        /// <summary>
        /// ElozoEvNemRend and ElozoTavollet hold the entities mapped in their own classes, each of
        /// which also has a required int JOGAZON. This class itself reads neither of those JOGAZON
        /// columns.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_ElozoEvNemRend_JOGVISZONY", "ElozoEvNemRend")]
        public EntityCollection<ElozoEvNemRend> ElozoEvNemRend
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ElozoEvNemRend>("DBForintBerModel.FK_ElozoEvNemRend_JOGVISZONY", "ElozoEvNemRend"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_ElozoTavollet_JOGVISZONY", "ElozoTavollet")]
        public EntityCollection<ElozoTavollet> ElozoTavollet
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ElozoTavollet>("DBForintBerModel.FK_ElozoTavollet_JOGVISZONY", "ElozoTavollet"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_EMUNKAIDO_JOGVISZONY", "EMUNKAIDO")]
        public EntityCollection<EMUNKAIDO> EMUNKAIDO
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EMUNKAIDO>("DBForintBerModel.FK_EMUNKAIDO_JOGVISZONY", "EMUNKAIDO"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_EMUNKAKOR_JOGVISZONY", "EMUNKAKOR")]
        public EntityCollection<EMUNKAKOR> EMUNKAKOR
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EMUNKAKOR>("DBForintBerModel.FK_EMUNKAKOR_JOGVISZONY", "EMUNKAKOR"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_HuzamosTavollet_JOGVISZONY", "HuzamosTavollet")]
        public EntityCollection<HuzamosTavollet> HuzamosTavollet
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<HuzamosTavollet>("DBForintBerModel.FK_HuzamosTavollet_JOGVISZONY", "HuzamosTavollet"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGEJUT_JOGVISZONY", "JOGEJUT")]
        public EntityCollection<JOGEJUT> JOGEJUT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGEJUT>("DBForintBerModel.FK_JOGEJUT_JOGVISZONY", "JOGEJUT"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGEltartott_JOGVISZONY", "JOGEltartott")]
        public EntityCollection<JOGEltartott> JOGEltartott
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGEltartott>("DBForintBerModel.FK_JOGEltartott_JOGVISZONY", "JOGEltartott"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGEltartottKedvezmeny_JOGVISZONY", "JOGEltartottKedvezmeny")]
        public EntityCollection<JOGEltartottKedvezmeny> JOGEltartottKedvezmeny
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGEltartottKedvezmeny>("DBForintBerModel.FK_JOGEltartottKedvezmeny_JOGVISZONY", "JOGEltartottKedvezmeny"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGLEVON_JOGVISZONY", "JOGLEVON")]
        public EntityCollection<JOGLEVON> JOGLEVON
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGLEVON>("DBForintBerModel.FK_JOGLEVON_JOGVISZONY", "JOGLEVON"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGPOTLEK_JOGVISZONY", "JOGPOTLEK")]
        public EntityCollection<JOGPOTLEK> JOGPOTLEK
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGPOTLEK>("DBForintBerModel.FK_JOGPOTLEK_JOGVISZONY", "JOGPOTLEK"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGTBELL_JOGVISZONY", "JOGTBELL")]
        public EntityCollection<JOGTBELL> JOGTBELL
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGTBELL>("DBForintBerModel.FK_JOGTBELL_JOGVISZONY", "JOGTBELL"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_KilepoAdatlapAdat_JOGVISZONY", "KilepoAdatlapAdat")]
        public EntityCollection<KilepoAdatlapAdat> KilepoAdatlapAdat
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KilepoAdatlapAdat>("DBForintBerModel.FK_KilepoAdatlapAdat_JOGVISZONY", "KilepoAdatlapAdat"); }
        }
        /// <summary>
        /// The reference to KTGHELY is named KTGHELY1 because the scalar KTGHELY property already
        /// uses that name, and C# allows only one member per name in a class. The getter returns
        /// EntityReference.Value, which is null when no related entity is loaded or attached. The
        /// setter replaces the relationship, and assigning null removes it.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGVISZONY_KTGHELY", "KTGHELY")]
        public KTGHELY KTGHELY1
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerModel.FK_JOGVISZONY_KTGHELY", "KTGHELY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerModel.FK_JOGVISZONY_KTGHELY", "KTGHELY").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_MunkPJarulekNegyedevek_JOGVISZONY", "MunkPJarulekNegyedevek")]
        public EntityCollection<MunkPJarulekNegyedevek> MunkPJarulekNegyedevek
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MunkPJarulekNegyedevek>("DBForintBerModel.FK_MunkPJarulekNegyedevek_JOGVISZONY", "MunkPJarulekNegyedevek"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZAMFEJT_JOGVISZONY", "SZAMFEJT")]
        public EntityCollection<SZAMFEJT> SZAMFEJT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZAMFEJT>("DBForintBerModel.FK_SZAMFEJT_JOGVISZONY", "SZAMFEJT"); }
        }
        /// <summary>
        /// SZEMELY works like KTGHELY1. It yields one related entity through EntityReference.Value,
        /// returns null when that entity is not loaded, and is replaced or cleared through the
        /// setter.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JOGVISZONY_SZEMELY", "SZEMELY")]
        public SZEMELY SZEMELY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZEMELY>("DBForintBerModel.FK_JOGVISZONY_SZEMELY", "SZEMELY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZEMELY>("DBForintBerModel.FK_JOGVISZONY_SZEMELY", "SZEMELY").Value = value; }
        }
        /// <summary>
        /// TavolletAdatok, ElozoTavollet and HuzamosTavollet are three separate associations. An
        /// entity added to one of these collections does not appear in the other two.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_TavolletAdatok_JOGVISZONY", "TavolletAdatok")]
        public EntityCollection<TavolletAdatok> TavolletAdatok
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TavolletAdatok>("DBForintBerModel.FK_TavolletAdatok_JOGVISZONY", "TavolletAdatok"); }
        }
    }
}

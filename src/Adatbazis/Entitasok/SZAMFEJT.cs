/*
 * Maps one row of the SZAMFEJT entity in the DBForintBerModel model, keyed by the int SZAMFAZON,
 * to an object that Entity Framework's ObjectContext reads from and writes to the store. Almost
 * every member is a flat scalar column declared as an auto-property with an EdmScalarProperty
 * attribute, so the class stores values and computes none of them. Eight navigation properties at
 * the end expose collections of child entities. Each goes through the RelationshipManager that
 * EntityObject supplies and is tied to a named association. On a new instance, non-nullable
 * value-type columns read 0, false or DateTime.MinValue until they are assigned.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="SZAMFEJT")]
    public partial class SZAMFEJT : EntityObject
    {
        /// <summary>
        /// This is the entity key. The ObjectStateManager tracks at most one SZAMFEJT per SZAMFAZON
        /// value, so attaching a second instance with the same value fails.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int SZAMFAZON { get; set; }
        /// <summary>
        /// Nullable strings in this class can be null or empty, and those are different values both
        /// to the store and to any comparison.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Adoazonosito { get; set; }
        /// <summary>
        /// This is a non-nullable bool, so false is both the unset value on a new instance and an
        /// explicit false. There is no third state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool AKTUALIS { get; set; }
        /// <summary>
        /// Non-nullable decimals such as AlapBer start at 0m on a new instance. A NULL in their
        /// column cannot be materialized into them, because decimal cannot hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal AlapBer { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AlkMinAzonosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AlkMinNyugdijKod { get; set; }
        /// <summary>
        /// AltalanyAdoHalmozottArbevetel is decimal?, while AltalanyAdoKoltseghanyad and
        /// AtalanyAdoTargyhaviAdoalap are plain decimal. Only the first can record a missing value
        /// apart from zero, so readers test HasValue before using Value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? AltalanyAdoHalmozottArbevetel { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal AltalanyAdoKoltseghanyad { get; set; }
        /// <summary>
        /// The two Anya4GyermekKedv DateTime? values are independent columns. Either may be null on
        /// its own, and nothing in this class checks their order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Anya4GyermekKedvKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Anya4GyermekKedvVege { get; set; }
        /// <summary>
        /// These two non-nullable decimals share a stem, and one carries the suffix Sum. Both
        /// default to 0m and are set separately; nothing here derives one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Anya4GyermekSZJAKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Anya4GyermekSZJAKedvOsszegSum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal AtalanyAdoTargyhaviAdoalap { get; set; }
        /// <summary>
        /// Belepes is a non-nullable DateTime, so it is DateTime.MinValue on a new instance until
        /// assigned. By contrast, the nullable Kilepes further down reads null when unset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime Belepes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool BeosztasNelkOrakKezelese { get; set; }
        /// <summary>
        /// This is int? rather than int, so an absent BerelolegLevonasAzonosito is null, not 0. It
        /// is a plain column with no navigation property behind it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? BerelolegLevonasAzonosito { get; set; }
        /// <summary>
        /// BerezesiForma and BERFIZMOD are free strings; the attributes set no length or allowed
        /// values for them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BerezesiForma { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BERFIZMOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal BerpotlekokBere { get; set; }
        /// <summary>
        /// BetegszabadsagKorrekcioNap is int?, while BetegszabadsagKorrekcioPenz is a non-nullable
        /// decimal, so only the Nap side can be missing. A row with Nap null still carries a Penz
        /// value, which is 0m by default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? BetegszabadsagKorrekcioNap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal BetegszabadsagKorrekcioPenz { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal BetegszabadsagSzorzo { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal BetegSzabEllatasDija { get; set; }
        /// <summary>
        /// Alap/Osszeg pairs such as CegetTerheloTbJarulekAlap and CegetTerheloTbJarulekOsszeg
        /// recur throughout the class as two independent non-nullable decimals. No code here
        /// computes one from the other, so updating one leaves the other as it was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CegetTerheloTbJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CegetTerheloTbJarulekOsszeg { get; set; }
        /// <summary>
        /// CsaladiKedvJarulekokbol is a plain bool. It is followed by four CsaladiKedv Alap/Osszeg
        /// decimal pairs and CsaladiKedvSZJAIgenybeNemVett, all non-nullable and independent of the
        /// flag in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool CsaladiKedvJarulekokbol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvNyugdijjarAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvNyugdijjarOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvPenzbenijarAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvPenzbenijarOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvSZJAIgenybeNemVett { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvTbJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvTbJarulekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvTermbenijarAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal CsaladiKedvTermbenijarOsszeg { get; set; }
        /// <summary>
        /// Diak is one of many non-nullable bool flags in the class. Each reads false on a new
        /// instance, and a NULL column cannot load into it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Diak { get; set; }
        /// <summary>
        /// DoktorjeloltUtaniKedv follows a layout repeated for several groups: a non-nullable bool,
        /// a DateTime? and a decimal? amount. The flag does not force the date or the amount to
        /// have values, so code reading the amount still handles null when the flag is true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool DoktorjeloltUtaniKedv { get; set; }
        /// <summary>
        /// The flag can be true while DoktorjeloltUtaniKedvDatumtol is null. A lifted comparison
        /// such as date &gt;= DoktorjeloltUtaniKedvDatumtol is false when it is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? DoktorjeloltUtaniKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? DoktorjeloltUtaniKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EGTTag { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EgyebJogviszonyMegnevezese { get; set; }
        /// <summary>
        /// Six EgyebJuttatasokDija decimals split one stem into separate non-nullable columns. Each
        /// keeps its own value, and none is a sum of the others in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyebJuttatasokDijaAdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles { get; set; }
        /// <summary>
        /// The lower-case initial is part of the property name as the model maps it, so code and
        /// queries spell it exactly this way.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyebJuttatasokDijaAnyak4GyerErv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyebJuttatasokDijaKifizetendobenMegj { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyebJuttatasokDijaNemAdoAlap { get; set; }
        /// <summary>
        /// This bool? has three states: null when no answer is stored, otherwise true or false. A
        /// test such as == true treats null the same as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EgyebLeszeMasJovedelmeKerdes { get; set; }
        /// <summary>
        /// EgyebOsztalekElolegAdoja is non-nullable, while its two Targyevi companions are
        /// decimal?. So the Targyevi values can be absent, but the base value can never be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyebOsztalekElolegAdoja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EgyebOsztalekElolegAdojaTargyevi { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EgyebOsztalekElolegAlapjaTargyevi { get; set; }
        /// <summary>
        /// EgyebSzerzodesTipusa is a nullable int with no enumeration or range attached in this
        /// class, so any int or null can be stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? EgyebSzerzodesTipusa { get; set; }
        /// <summary>
        /// EgyeniVallalkozoSZJASzamitasiMod is a nullable string with no fixed list of values in
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EgyeniVallalkozoSZJASzamitasiMod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EgyhaziSzemely { get; set; }
        /// <summary>
        /// EgyszerusitettKozteher is a non-nullable decimal, whereas EgyszKotelezoenFizBer, despite
        /// the shared stem, is a nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EgyszerusitettKozteher { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EgyszKotelezoenFizBer { get; set; }
        /// <summary>
        /// The EKHO block mixes types. It has the bool? flags EKHO36Oras and EKHOHivatasosSportolo
        /// and the decimal? EKHOFelsoHatara. It also has non-nullable decimal amounts and two
        /// required bools, EKHOsKozteherTeljesites and EKHOSzerintAdozik. HozottEKHO further down
        /// is a plain decimal as well.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EKHO36Oras { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EKHOEGTOsszeg { get; set; }
        /// <summary>
        /// Null here means no EKHOFelsoHatara is stored. Under C# lifted-operator rules, a
        /// comparison such as amount &gt; EKHOFelsoHatara is false when it is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHOFelsoHatara { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EKHOHivatasosSportolo { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EKHOMunkaadoOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EKHONyugdijasOssszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EKHOsJovedelem { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EKHOsKozteherTeljesites { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EKHOSzerintAdozik { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EKHOSZJAMaganszemelyOszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EKHOTbJarulekMaganszemelyOsszeg { get; set; }
        /// <summary>
        /// Four Elozoekbol decimals pair a Felhasnzalt column with a FelNEMhasnzalt column for both
        /// EltartottKedv and HazasKedv. All start at 0m and are stored separately, so no sum of
        /// them is kept anywhere in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozoekbolFelhasnzaltEltartottKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozoekbolFelhasnzaltHazasKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozoekbolFelNEMhasnzaltEltartottKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozoekbolFelNEMhasnzaltHazasKedv { get; set; }
        /// <summary>
        /// Next come the Elozoleg decimals: two IgenybeNemVett amounts and five Napok values. All
        /// are decimal, so a value such as 0.5 can be stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozolegIgenybeNemVettEltartottKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozolegIgenybeNemVettHazasKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozolegKivetBetegszabadsagKorrNapok { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozolegKivettBetegszabadsagNapok { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozolegKivettSzabadsagNapok { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozolegMegvaltottSzabadsagNapok { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal ElozolegTulvettSzabadsagNapok { get; set; }
        /// <summary>
        /// EltartottakSzama is int, while KedvezEltartottakSzama further down is decimal. A value
        /// such as 1.5 fits only the latter, and nothing here ties the two together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int EltartottakSzama { get; set; }
        /// <summary>
        /// EltartottKedvezmenyErteke and EltartottKedvIgenybeNemVettErteke are required decimals
        /// stored separately; no difference or sum of them is kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EltartottKedvezmenyErteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EltartottKedvIgenybeNemVettErteke { get; set; }
        /// <summary>
        /// EltartottKedvMegosztasErteke (decimal?) and EltartottKedvMegosztasMod (string) are both
        /// optional and set independently, so a stored Mod with a null Erteke can be represented.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EltartottKedvMegosztasErteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EltartottKedvMegosztasMod { get; set; }
        /// <summary>
        /// EltartottKedvOEPErvenyesiti is a required bool. The ELTEROMUNK, FejlesztoFoglalkoztatas
        /// and FelhalmozottCsaladiEsHazasKedvIgenybeveszi flags that follow are bool? and can be
        /// null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EltartottKedvOEPErvenyesiti { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? ElteroBeosztasKulonbozet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? ELTEROMUNK { get; set; }
        /// <summary>
        /// These are two EUSzolgaltatasiJarulek decimal? values, and for each one null and 0m are
        /// distinct states.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EUSzolgaltatasiJarulekKedvezmeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EUSzolgaltatasiJarulekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FejlesztoFoglalkoztatas { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FelhalmozottCsaladiEsHazasKedvIgenybeveszi { get; set; }
        /// <summary>
        /// The FelhasznalioSzerzodes trio mixes a DateTime?, a required decimal and a nullable
        /// string. So Dijarany always holds a number, 0m by default, even when the date is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? FelhasznalioSzerzodesDatum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FelhasznalioSzerzodesDijarany { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FelhasznalioSzerzodesTevekenyseg { get; set; }
        /// <summary>
        /// FEOR9esKedvezmeny is bool?, while FEOR9VEletkoerAlapjanTiltas is a required bool.
        /// FEORSzam and FEORSzamRegi are two separate nullable strings with no link between them
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FEOR9esKedvezmeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool FEOR9VEletkoerAlapjanTiltas { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FEORSzam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FEORSzamRegi { get; set; }
        /// <summary>
        /// FiatalKedvezmenySZJAKedvOsszegSum is a non-nullable decimal on its own. Unlike the
        /// Anya4Gyermek columns above, it has no matching column without Sum.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FiatalKedvezmenySZJAKedvOsszegSum { get; set; }
        /// <summary>
        /// There are five Fiz decimals. FizTavolletNapokSzama is decimal, while
        /// NemFizTavolletNapokSzama further down is int, so only the first can hold a value such as
        /// 2.5.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizetettTavolletOrakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizKereseptelenTavolOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizTavolletBere { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizTavolletNapokSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizUnnOra { get; set; }
        /// <summary>
        /// FOGJEL and FOGMOD are nullable strings with no stated length or allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FOGJEL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FOGMOD { get; set; }
        /// <summary>
        /// GyedetKoveto3GYKedv carries two DateTime? values, with Datumig listed before Datumtol,
        /// plus a decimal? amount. Either date can be null independently, and the class does not
        /// compare them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool GyedetKoveto3GYKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GyedetKoveto3GYKedvDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? GyedetKoveto3GYKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? GyedetKoveto3GYKedvOsszeg { get; set; }
        /// <summary>
        /// GyorsVAzon is a nullable string. The VAzon on NAPTAR and the Vazon on KontirElemAdat are
        /// also strings, but no relationship to either is declared here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string GyorsVAzon { get; set; }
        /// <summary>
        /// HallgatoiMunkaszerzodes is a required bool next to a required decimal. The decimal is 0m
        /// by default whatever the flag says.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool HallgatoiMunkaszerzodes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HallgatoiMunkSzerzAdomentesOsszegSZJA { get; set; }
        /// <summary>
        /// HaviBer, AlapBer, OraBer, OsszesBer and TeljesitmenyBer are independent non-nullable
        /// decimals, and no property here derives one from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HaviBer { get; set; }
        /// <summary>
        /// The HazasKedv group has three non-nullable decimals and two DateTime? values.
        /// HazasKedvMaxOsszeg is just another stored decimal; the class compares it with nothing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HazasKedvezmenyErteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HazasKedvIgenybeNemVettErteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? HazasKedvKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HazasKedvMaxOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? HazasKedvVege { get; set; }
        /// <summary>
        /// HETIMIDO is decimal, so a value such as 37.5 can be stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HETIMIDO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool HOKOZI { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HozottEKHO { get; set; }
        /// <summary>
        /// IDOSZAK is the only short in the class, so its range is -32768 to 32767, and assigning
        /// it from an int needs an explicit cast.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public short IDOSZAK { get; set; }
        /// <summary>
        /// INTCegetTerheloTbJarulekAlap is decimal?, while CegetTerheloTbJarulekAlap above is a
        /// non-nullable decimal. The two are separate columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? INTCegetTerheloTbJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string IskolaiVegzettseg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool IskolaszovetkezetiTag { get; set; }
        /// <summary>
        /// JarAnya4GyermekKedvezmeny is bool?, but JarHazasKedvezmeny and JarSzemelyiKedv are
        /// required bools, so only the first can be left unanswered.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? JarAnya4GyermekKedvezmeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool JarHazasKedvezmeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool JarSzemelyiKedv { get; set; }
        /// <summary>
        /// JOGAZON is a required plain int, not a navigation property. KilepoAdatlapAdat and
        /// MunkPJarulekNegyedevek also carry a JOGAZON int with the same name and type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        /// <summary>
        /// The KATA block has two required bools and a required decimal, so KATAOsszeg reads 0m
        /// even when KATA is false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KATA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KATAMagasabbAdoValasztasa { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KATAOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KedvezEltartottakSzama { get; set; }
        /// <summary>
        /// KERETHO is int?, and MunkKeretKezdete further down is DateTime?. Both may be null, and
        /// nothing here requires one to be set when the other is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? KERETHO { get; set; }
        /// <summary>
        /// The Kezi values split by nullability. KeziAlapBer and the two KeziLedolgozott counts are
        /// decimal?, so for them null stays distinct from 0m. KeziTavolletiDijNapra and
        /// KeziTavolletiDijOrara are required decimals that read 0m when unset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziAlapBer { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziLedolgozottNapokSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziLedolgozottOrakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KeziTavolletiDijNapra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KeziTavolletiDijOrara { get; set; }
        /// <summary>
        /// KifizetedoOsszeg is decimal?. LINQ Sum over a nullable sequence skips nulls, so in a
        /// total null and 0m contribute the same, but they differ when read one at a time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KifizetedoOsszeg { get; set; }
        /// <summary>
        /// KifizetesNapjaString and KIFNAP are separate columns, a string and a DateTime?. The
        /// class does no parsing or formatting between them, so each is set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KifizetesNapjaString { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KIFNAP { get; set; }
        /// <summary>
        /// Kilepes is DateTime?, while Belepes is required. HasValue tells rows with a Kilepes
        /// apart from rows without one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? Kilepes { get; set; }
        /// <summary>
        /// The KIVA block is mostly decimal? amounts plus the bool? KIVAMagasabbAlap. Only
        /// KIVAMunkaltatoBerenKivuliOsszeg and KIVAMunkaltatoNEMBerenKivuliOsszeg are required
        /// decimals that default to 0m.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAAdoOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAAlap { get; set; }
        /// <summary>
        /// Several KIVA amounts share stems with other groups in the class, such as
        /// KIVADoktorjeloltUtaniKedvOsszeg beside DoktorjeloltUtaniKedvOsszeg. Each is its own
        /// column, and nothing here copies values between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVADoktorjeloltUtaniKedvOsszeg { get; set; }
        /// <summary>
        /// Adding KIVA decimal? amounts with + gives null if any operand is null. Use
        /// GetValueOrDefault() or ?? 0m when a total has to count missing values as zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAGyedetKoveto3GY2EvKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAGyedetKoveto3GY3EvKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAKedvAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAKutatasFejlTevKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAKutatokUtaniKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KIVAMagasabbAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAMegvaltozottMunkakepessegKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAMunkaeroPiacra3Gyer1KedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAMunkaeroPiacra3Gyer2KedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAMunkaeroPiacraKedv1Osszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVAMunkaeroPiacraKedv2Osszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KIVAMunkaltatoBerenKivuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KIVAMunkaltatoNEMBerenKivuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KIVASzakkepzNemIgenyloMunkKedvOsszeg { get; set; }
        /// <summary>
        /// KoltsegHely is int?, like Koltseghely on KontirElemAdatErtek, but here it is a plain
        /// column with no KTGHELY navigation property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? KoltsegHely { get; set; }
        /// <summary>
        /// KozfoglalkoztatasiKedv is a required bool, while KozfoglMunkszunDijazas is bool? and can
        /// be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KozfoglalkoztatasiKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? KozfoglMunkszunDijazas { get; set; }
        /// <summary>
        /// KulfoldonDolgozik is a required bool followed by four decimal? amounts and two DateTime?
        /// values. The flag does not constrain them, so amounts can be stored while the flag is
        /// false, or be null while it is true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KulfoldonDolgozik { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KulfoldonDolgozikAdokotelesOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KulfoldonDolgozikAdomentesOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KulfoldonDolgozikEredetiJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KulfoldonDolgozikJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KulfoldonDolgozikKezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KulfoldonDolgozikVeg { get; set; }
        /// <summary>
        /// KutatokUtaniKedv has only a Datumtol date, as do DoktorjeloltUtaniKedv and
        /// VedettKoruKedv. The Gyedet, Megvaltozott and MunkaeroPiacra groups carry both Datumtol
        /// and Datumig.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KutatokUtaniKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KutatokUtaniKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KutatokUtaniKedvOsszeg { get; set; }
        /// <summary>
        /// LedolgozottNapokSzama and LedolgozottOrakSzama are required decimals, while the Kezi
        /// versions above are decimal?. Both pairs are stored, and nothing in this class chooses
        /// one pair over the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LedolgozottNapokSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LedolgozottOrakSzama { get; set; }
        /// <summary>
        /// LevonasokDijaAdoAlap and LevonasokDijaNemAdoAlap are independent required decimals.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LevonasokDijaAdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LevonasokDijaNemAdoAlap { get; set; }
        /// <summary>
        /// Mashol36orasJogviszony and MasVallalkozasbanTag are required bools.
        /// MasikTagallambanBiztositott is bool?, and MashonnanHozottSzochjMaganszemelyOsszeg is a
        /// required decimal.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Mashol36orasJogviszony { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MashonnanHozottSzochjMaganszemelyOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MasikTagallambanBiztositott { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool MasVallalkozasbanTag { get; set; }
        /// <summary>
        /// MegvaltozottMunkakepesseg lists Datumig before Datumtol, as the Gyedet and
        /// MunkaeroPiacra groups do. Property order has no effect on the mapping, which matches
        /// columns by name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool MegvaltozottMunkakepesseg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MegvaltozottMunkakepessegDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MegvaltozottMunkakepessegDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? MegvaltozottMunkakepessegKedvOsszeg { get; set; }
        /// <summary>
        /// MgOstJarulekfizNemKotelezett is bool?, so true, false and null are three separate stored
        /// states, and reading .Value throws when it is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? MgOstJarulekfizNemKotelezett { get; set; }
        /// <summary>
        /// MinimumJarulekAlap and MinimumJarulekAlapTagSzocho are strings, not decimals, despite
        /// the Alap stem. Using them in arithmetic needs parsing, and a null or unparsable value
        /// can be stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MinimumJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MinimumJarulekAlapTagSzocho { get; set; }
        /// <summary>
        /// MODDATE and MODNEV are nullable plain auto-properties, and nothing in this class fills
        /// them when the entity is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// MunkaeroPiaciJarulekAlap and MunkaeroPiaciJarulekOsszeg form another independent
        /// Alap/Osszeg pair of required decimals.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MunkaeroPiaciJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MunkaeroPiaciJarulekOsszeg { get; set; }
        /// <summary>
        /// Two MunkaeroPiacra groups follow the bool, Datumig, Datumtol, decimal? layout.
        /// MunkaeroPiacra3GyerKedv and MunkaeroPiacraKedv are separate flags, and as far as this
        /// class goes both may be true at once.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool MunkaeroPiacra3GyerKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacra3GyerKedvDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacra3GyerKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? MunkaeroPiacra3GyerKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool MunkaeroPiacraKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacraKedvDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkaeroPiacraKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? MunkaeroPiacraKedvOsszeg { get; set; }
        /// <summary>
        /// These four counts differ in type. MunkaEsUnnepnapokSzamaCeges,
        /// MunkaEsUnnepnapokSzamaSzemelyes and MunkanapokSzamaCeges are int, but
        /// MunkanapokSzamaSzemelyes is decimal, so 20.5 fits only the last. Casting it to int
        /// truncates 20.5 to 20.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int MunkaEsUnnepnapokSzamaCeges { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int MunkaEsUnnepnapokSzamaSzemelyes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int MunkanapokSzamaCeges { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal MunkanapokSzamaSzemelyes { get; set; }
        /// <summary>
        /// MunkaviszonyNemFizetMPiaciJar is a required bool kept separate from the MunkaeroPiaci
        /// pair. The class does not zero that pair when the flag is true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool MunkaviszonyNemFizetMPiaciJar { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MunkKeretKezdete { get; set; }
        /// <summary>
        /// This string property has the same name as the NAPTAR entity class. In an expression
        /// inside SZAMFEJT the simple name NAPTAR means this property, so reaching the class's
        /// static members from here takes Ber.NAPTAR. No navigation property links the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NAPTAR { get; set; }
        /// <summary>
        /// NemEKHOSzerintAdozoOsszeg is decimal?, while the EKHO amounts above are required.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? NemEKHOSzerintAdozoOsszeg { get; set; }
        /// <summary>
        /// NemFizTavolletNapokSzama is int, so unlike FizTavolletNapokSzama it cannot store a
        /// fractional value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int NemFizTavolletNapokSzama { get; set; }
        /// <summary>
        /// There are six NemOsszevonando decimals, all required. NemOsszevonandoSZJA_ keeps its
        /// trailing underscore in the mapped name and is written with it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemOsszevonandoAdoalap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemOsszevonandoOsztalekElolegOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemOsszevonandoOsztalekElolegSZJA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemOsszevonandoOsztalekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemOsszevonandoOsztalekSZJA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemOsszevonandoSZJA_ { get; set; }
        /// <summary>
        /// There are six NemRendszere decimals, all required and independent. The Jutalom variants
        /// are stored next to the plain ones, not summed into them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszereJovedelemDijaAnyak4GyerErv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszeresJovedelemDija { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszeresJovedelemDijaNyugdijJarKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszeresJovedelemDijaTbJarKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NemRendszeresJovedelemDijaTbJarKotelesJutalom { get; set; }
        /// <summary>
        /// NevTitulus, NevUtonev and NevVezeteknev are separate nullable strings. Concatenating
        /// them with + treats a null part as empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevTitulus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevUtonev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevVezeteknev { get; set; }
        /// <summary>
        /// NincsSzochoEsEgyeniJarulek is bool?, so null is a state of its own, distinct from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NincsSzochoEsEgyeniJarulek { get; set; }
        /// <summary>
        /// The Nyugdijas columns are a required bool, NyugdijasIdoszakSzuneteltetes, and four
        /// DateTime? values. The bool does not force the Szunet dates to be set, and no date order
        /// is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakKezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NyugdijasIdoszakSzuneteltetes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakSzunetKezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakSzunetVeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakVeg { get; set; }
        /// <summary>
        /// NyugdijasSzovetkezetTag is bool?, unlike the required SzocSzovetkezetTagja flag further
        /// down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NyugdijasSzovetkezetTag { get; set; }
        /// <summary>
        /// NyugdijJarulekAlap and NyugdijjJarulekOsszeg form a required Alap/Osszeg pair. Refer to
        /// the second by its exact spelling, with jj.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NyugdijJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NyugdijjJarulekOsszeg { get; set; }
        /// <summary>
        /// OnalloTevKoltseghanyad is a required decimal and is 0m on a new instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OnalloTevKoltseghanyad { get; set; }
        /// <summary>
        /// ONELL is a required bool, and ONELLSZAMF is an int? of the same type as SZAMFAZON. No
        /// navigation property backs ONELLSZAMF, and nothing here requires it to be set when ONELL
        /// is true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool ONELL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? ONELLSZAMF { get; set; }
        /// <summary>
        /// OraBer, OsszesBer, OsszesLehetsegesSzabadsag, OsszevontAdoAlap and
        /// OstermeloHaviJarulekAlap are required decimals stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OraBer { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesBer { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszesLehetsegesSzabadsag { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsszevontAdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OstermeloHaviJarulekAlap { get; set; }
        /// <summary>
        /// OsztonDijas is a required bool. OsztondijasAdomentesOsszeg is a required decimal that
        /// keeps its value whatever the flag says.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool OsztonDijas { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OsztondijasAdomentesOsszeg { get; set; }
        /// <summary>
        /// These are two more required Alap/Osszeg pairs: PenzbeliEgeszsegBiztJarulek here and
        /// TermEgeszsegBiztJarulek near the end.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal PenzbeliEgeszsegBiztJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal PenzbeliEgeszsegBiztJarulekOsszeg { get; set; }
        /// <summary>
        /// RegiTbjSzerint is a required bool. TbjszerintNemBiztositott below is bool?, and neither
        /// constrains the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool RegiTbjSzerint { get; set; }
        /// <summary>
        /// The Szakkepzesi columns are two required bools and a required decimal.
        /// SzakkepzesiSzerzodesAdomentesOsszegSZJA reads 0m when unset, whatever the flags say.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzakkepzesiSzerzodes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzakkepzesiSzerzodesAdomentesOsszegSZJA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzakkepzesiSzerzodesMtModosNelkul { get; set; }
        /// <summary>
        /// SzakkepzettsegetNemIgenyloMunkakor (bool?) and SzakkepzNemIgenyloMunkKedvOsszeg
        /// (decimal?) are both optional. KIVASzakkepzNemIgenyloMunkKedvOsszeg is a separate column
        /// with the same stem.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzakkepzettsegetNemIgenyloMunkakor { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SzakkepzNemIgenyloMunkKedvOsszeg { get; set; }
        /// <summary>
        /// The Szakm columns mix types. SzakmKiesoMunkanapSzama is decimal?, and
        /// SzakmTanJarulekFizMod and SzakmunkasTanuloKepzseiIdeje are strings.
        /// SzakmunkasTanuloAdomentesOsszegSZJA is a required decimal, and
        /// SzakmunkasTanuloAdomentesOsszegSZJAKezi is bool?.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SzakmKiesoMunkanapSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzakmTanJarulekFizMod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzakmunkasTanuloAdomentesOsszegSZJA { get; set; }
        /// <summary>
        /// This flag is bool?, so a stored null differs from an explicit false. It does not by
        /// itself change the decimal above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? SzakmunkasTanuloAdomentesOsszegSZJAKezi { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzakmunkasTanuloKepzseiIdeje { get; set; }
        /// <summary>
        /// SzamfejtesKezdet and SzamfejtesVeg are required DateTime values with no ordering check
        /// here. Both read DateTime.MinValue on a new instance until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime SzamfejtesKezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime SzamfejtesVeg { get; set; }
        /// <summary>
        /// SzemelyiKedvKezdete and SzemelyiKedvVege are DateTime? values, like the Kezdete/Vege
        /// pairs of Anya4GyermekKedv and HazasKedv above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzemelyiKedvKezdete { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzemelyiKedvVege { get; set; }
        /// <summary>
        /// In the SZJA block, SZJAAlap, SZJALenemvonhatoOsszeg, SZJAMerteke and the two
        /// SZJAMunkaltato values are required decimals. SZJAElolegLevonasModja and
        /// SZJALenemvonhatoKod are nullable strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SZJAAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SZJAElolegLevonasModja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SZJALenemvonhatoKod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SZJALenemvonhatoOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SZJAMerteke { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SZJAMunkaltatoBerenKivuli { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SZJAMunkaltatoNemBerenKivuli { get; set; }
        /// <summary>
        /// There are eight Szochj decimals, all required, arranged as Alap/Osszeg pairs and
        /// BerenKivuli/NEMBerenKivuli pairs. None is computed here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMaganszemelyAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMaganszemelyOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMunkaltatoBerenKivuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMunkaltatoNEMBerenKivuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMunkaltatoOsszevonandoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMunkaltatoOsszevonandoOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMunkaltatoSzakmunkasTanuloAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzochjMunkaltatoSzakmunkasTanuloOsszeg { get; set; }
        /// <summary>
        /// The SzocHo amounts are required decimals except SzochoKedv000SzazAlap,
        /// SzochoKedv050SzazAlap and SzochoKedv_KozfoglalkoztatasiKedvOsszeg, which are decimal?.
        /// SzochoKedvDatumig and SzochoKedvDatumtol are DateTime?.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzocHoAdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzocHoAdoAlapMinJarNelkul { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzocHoAdoBruttoAlap { get; set; }
        /// <summary>
        /// The two SzochoKedv SzazAlap values are separate nullable columns, and adding them with +
        /// yields null if either is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SzochoKedv000SzazAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SzochoKedv050SzazAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? SzochoKedv_KozfoglalkoztatasiKedvOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzochoKedvDatumig { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzochoKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzocHoKedvezmeny { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal SzocHoOsszeg { get; set; }
        /// <summary>
        /// SzocSzovetkezetTagja is a required bool with a DateTime? SzocSzovetkezetTagjaDatumtol.
        /// The date may be null even when the flag is true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzocSzovetkezetTagja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SzocSzovetkezetTagjaDatumtol { get; set; }
        /// <summary>
        /// SzuletesiIdo is a required DateTime and is DateTime.MinValue on a new instance until
        /// set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime SzuletesiIdo { get; set; }
        /// <summary>
        /// TavolletiDijSzamitasiMod is a nullable string. KeziTavolletiDijNapra and
        /// KeziTavolletiDijOrara above are stored independently of it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TavolletiDijSzamitasiMod { get; set; }
        /// <summary>
        /// There are five TBEllatas_ decimals, all required, and the underscore is part of each
        /// mapped name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TBEllatas_BTappenzSZJAEloleg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TBEllatas_GYEDNyugdijjarulekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TBEllatas_GYEDSZJAEloleg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TBEllatas_TappenzSZJAEloleg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TBEllatas_TGYESSZJAEloleg { get; set; }
        /// <summary>
        /// TBJA56BiztFoglJarulekAlap and TBJA56BiztFoglJarulekOsszeg are the only decimal?
        /// Alap/Osszeg pair among the Tb columns. TbJarulekAlap, TbJarulekOsszeg and their FelszDij
        /// variants are required.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? TBJA56BiztFoglJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? TBJA56BiztFoglJarulekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TbJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TbJarulekAlapFelszDij { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TbJarulekOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TbJarulekOsszegFelszDij { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? TbjszerintNemBiztositott { get; set; }
        /// <summary>
        /// TeljesitemenyBeresOra, TeljesitmenyBer and TeljesitmenySzazalek are required decimals,
        /// and this class does not compute TeljesitmenyBer from the other two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TeljesitemenyBeresOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TeljesitmenyBer { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TeljesitmenySzazalek { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TermEgeszsegBiztJarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TermEgeszsegBiztJarulekOsszeg { get; set; }
        /// <summary>
        /// UtolsoMunkanap is DateTime? and independent of Kilepes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? UtolsoMunkanap { get; set; }
        /// <summary>
        /// VallalatAdofizetesModja is a required int, and VallalatTipus is a nullable string.
        /// Neither is checked against a list here, so any int can be stored, including 0 on a new
        /// instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int VallalatAdofizetesModja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VallalatTipus { get; set; }
        /// <summary>
        /// The five VallalkozoiSZJA values are decimal?, while VallalkozoLevontEgyeniJarulekok is
        /// required. Arithmetic across the five yields null if any operand is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? VallalkozoiSZJAArbevetel { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? VallalkozoiSZJAAthozottVeszteseg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? VallalkozoiSZJAEloleg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? VallalkozoiSZJAErtekcsokkenes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? VallalkozoiSZJAKoltseg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal VallalkozoLevontEgyeniJarulekok { get; set; }
        /// <summary>
        /// VedettKoruKedv follows the bool, Datumtol, decimal? layout of DoktorjeloltUtaniKedv and
        /// KutatokUtaniKedv.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool VedettKoruKedv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? VedettKoruKedvDatumtol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? VedettKoruKedvOsszeg { get; set; }

        /// <summary>
        /// This is a collection navigation over the FK_SzamfejtFelosztas_SZAMFEJT association. It
        /// is read-only, so SzamfejtFelosztas rows are linked by Add and unlinked by Remove on the
        /// returned EntityCollection. It lists only what the context has loaded, unless Load() is
        /// called or lazy loading runs.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SzamfejtFelosztas_SZAMFEJT", "SzamfejtFelosztas")]
        public EntityCollection<SzamfejtFelosztas> SzamfejtFelosztas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SzamfejtFelosztas>("DBForintBerModel.FK_SzamfejtFelosztas_SZAMFEJT", "SzamfejtFelosztas"); }
        }
        /// <summary>
        /// SzamfejtModositottAdat follows the same pattern. The relationship string passed to
        /// GetRelatedCollection is the attribute's namespace and association name joined by a dot,
        /// and renaming one without the other makes the lookup fail at runtime.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SzamfejtModositottAdat_SZAMFEJT", "SzamfejtModositottAdat")]
        public EntityCollection<SzamfejtModositottAdat> SzamfejtModositottAdat
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SzamfejtModositottAdat>("DBForintBerModel.FK_SzamfejtModositottAdat_SZAMFEJT", "SzamfejtModositottAdat"); }
        }
        /// <summary>
        /// SZBERPOT children come through FK_BERPOTLEK_SZAMFEJTES, whose name differs from the
        /// property's. The association string, not the property name, selects the relationship.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_BERPOTLEK_SZAMFEJTES", "SZBERPOT")]
        public EntityCollection<SZBERPOT> SZBERPOT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZBERPOT>("DBForintBerModel.FK_BERPOTLEK_SZAMFEJTES", "SZBERPOT"); }
        }
        /// <summary>
        /// SZEJUT children come through FK_JUTTATAS_SZAMFEJTES. Like every collection here it has
        /// no setter, so the property cannot be replaced with another collection.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_JUTTATAS_SZAMFEJTES", "SZEJUT")]
        public EntityCollection<SZEJUT> SZEJUT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZEJUT>("DBForintBerModel.FK_JUTTATAS_SZAMFEJTES", "SZEJUT"); }
        }
        /// <summary>
        /// SZLEVON children come through FK_SZLEVONAS_SZAMFEJTES. Remove on the returned collection
        /// only drops the link; deleting the child row is a separate step.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZLEVONAS_SZAMFEJTES", "SZLEVON")]
        public EntityCollection<SZLEVON> SZLEVON
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZLEVON>("DBForintBerModel.FK_SZLEVONAS_SZAMFEJTES", "SZLEVON"); }
        }
        /// <summary>
        /// SZNEMREND children come through FK_SZNEMRENDSZERESJUT_SZAMFEJETES, spelled as in the
        /// model, and the string in the getter repeats it exactly.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZNEMREND")]
        public EntityCollection<SZNEMREND> SZNEMREND
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZNEMREND>("DBForintBerModel.FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZNEMREND"); }
        }
        /// <summary>
        /// SZTBEL children come through FK_SZTBELLATAS_SZAMFEJTES. Iterating the collection before
        /// it is loaded yields only what the context already holds for this SZAMFEJT.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZTBELLATAS_SZAMFEJTES", "SZTBEL")]
        public EntityCollection<SZTBEL> SZTBEL
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZTBEL>("DBForintBerModel.FK_SZTBELLATAS_SZAMFEJTES", "SZTBEL"); }
        }
        /// <summary>
        /// TeljBerFelosztas children come through FK_TeljBerFelosztas_SZAMFEJT, the last of the
        /// eight collections. Like SzamfejtFelosztas, its association is named after the child
        /// type.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_TeljBerFelosztas_SZAMFEJT", "TeljBerFelosztas")]
        public EntityCollection<TeljBerFelosztas> TeljBerFelosztas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TeljBerFelosztas>("DBForintBerModel.FK_TeljBerFelosztas_SZAMFEJT", "TeljBerFelosztas"); }
        }
    }
}

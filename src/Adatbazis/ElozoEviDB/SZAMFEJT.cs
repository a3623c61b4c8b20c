/*
 * Maps the previous-year SZAMFEJT entity as an EntityObject keyed by SZAMFAZON. The attributed
 * properties are the mapped columns: the JOGAZON value, IDOSZAK and flag fields, hour counts,
 * amounts and several strings. The private fields that follow carry no mapping attribute and start
 * at their type defaults. Decimals and ints start at 0, bools at false, strings and nullable types
 * at null. The three plain DateTime fields start at DateTime.MinValue.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    /// <summary>Az előző évi számfejtés sora: a fej (entitás, kulcs), az átvétel által olvasott, a többi darabban nem szereplő oszlopok, és a Telsatia/Forras darabok tulajdonságainak mezői.</summary>
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZAMFEJT")]
    public partial class SZAMFEJT : EntityObject
    {
        /// <summary>
        /// Entity key: EF tracks the object by SZAMFAZON, which is also the key name on NORA.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int SZAMFAZON { get; set; }
        /// <summary>
        /// JOGAZON is a non-nullable int, while KoltsegHely is a nullable int, so a row may lack
        /// the latter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public int? KoltsegHely { get; set; }
        /// <summary>
        /// IDOSZAK is a short. Arithmetic on it yields int, so cast back when assigning.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public short IDOSZAK { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool AKTUALIS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool HOKOZI { get; set; }
        /// <summary>
        /// KeziLedolgozottOrakSzama is nullable beside the non-nullable LedolgozottOrakSzama, so
        /// null here is distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziLedolgozottOrakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LedolgozottOrakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizetettTavolletOrakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizUnnOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal FizKereseptelenTavolOra { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NAPTAR { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal TeljesitmenyBer { get; set; }
        /// <summary>
        /// KifizetedoOsszeg is, with KeziLedolgozottOrakSzama, one of only two nullable decimals
        /// among these columns. Read it with GetValueOrDefault or a HasValue check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KifizetedoOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LevonasokDijaAdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal LevonasokDijaNemAdoAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int NemFizTavolletNapokSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FOGJEL { get; set; }
        /// <summary>
        /// EKHOSzerintAdozik and KATA are plain bools. Each has its own non-nullable amount,
        /// EKHOsJovedelem or KATAOsszeg, that stays 0 unless set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool EKHOSzerintAdozik { get; set; }
        /// <summary>
        /// This property name starts with a lower-case letter. EF matches it to the model property
        /// by name, so keep the casing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal EKHOsJovedelem { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal KATAOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KATA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EgyeniVallalkozoSZJASzamitasiMod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VallalatTipus { get; set; }
        /// <summary>
        /// KIFNAP is a nullable DateTime, unlike the three plain DateTime fields further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? KIFNAP { get; set; }

        /// <summary>
        /// These day-count fields are decimals and can hold fractions. The two _FelmentesiIdo
        /// counts after them are ints and cannot.
        /// </summary>
        private decimal _ElozolegKivetBetegszabadsagKorrNapok;
        private decimal _OsszesLehetsegesSzabadsag;
        private decimal _ElozolegKivettSzabadsagNapok;
        private decimal _ElozolegTulvettSzabadsagNapok;
        private decimal _ElozolegMegvaltottSzabadsagNapok;
        private int _FelmentesiIdoTargyhoNapok;
        private int _FelmentesiIdoOsszesNapok;
        private decimal _ElozolegIgenybeNemVettEltartottKedv;
        /// <summary>
        /// _MunkKeretKezdete is a nullable DateTime and stays null until it is assigned.
        /// </summary>
        private System.Nullable<global::System.DateTime> _MunkKeretKezdete;
        private int _MunkaEsUnnepnapokSzamaSzemelyes;
        private decimal _KeziTavolletiDijOrara;
        private decimal _KeziTavolletiDijNapra;
        private string _TavolletiDijSzamitasiMod;
        private decimal _EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles;
        /// <summary>
        /// From here, each ...Alap field is followed directly by its matching ...Osszeg field. All
        /// of them are plain decimals starting at 0.
        /// </summary>
        private decimal _NyugdijJarulekAlap;
        private decimal _NyugdijjJarulekOsszeg;
        private decimal _TermEgeszsegBiztJarulekAlap;
        private decimal _TermEgeszsegBiztJarulekOsszeg;
        private decimal _PenzbeliEgeszsegBiztJarulekAlap;
        private decimal _PenzbeliEgeszsegBiztJarulekOsszeg;
        private decimal _MunkaeroPiaciJarulekAlap;
        private decimal _MunkaeroPiaciJarulekOsszeg;
        private decimal _NemRendszeresJovedelemDijaNyugdijJarKoteles;
        private decimal _NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom;
        private decimal _TeljesitemenyBeresOra;
        private decimal _SzocHoAdoAlap;
        private decimal _SzocHoAdoBruttoAlap;
        private decimal _SzocHoOsszeg;
        /// <summary>
        /// _SzakkepzettsegetNemIgenyloMunkakor is a nullable bool with three states. The four
        /// ...Kedv flags that follow are plain bools.
        /// </summary>
        private System.Nullable<bool> _SzakkepzettsegetNemIgenyloMunkakor;
        /// <summary>
        /// Each of the four ...Kedv bools is paired with a nullable ...Datumtol date and, further
        /// down, a nullable ...KedvOsszeg amount. A true flag with a null date can exist, so
        /// readers must check both.
        /// </summary>
        private bool _TartosAllaskeresoKedv;
        private System.Nullable<global::System.DateTime> _TartosAllaskeresoKedvDatumtol;
        private bool _GyedetKovetoKedv;
        private System.Nullable<global::System.DateTime> _GyedetKovetoKedvDatumtol;
        private bool _SzabadValZonaKedv;
        private System.Nullable<global::System.DateTime> _SzabadValZonaKedvDatumtol;
        private bool _KutatokUtaniKedv;
        private System.Nullable<global::System.DateTime> _KutatokUtaniKedvDatumtol;
        /// <summary>
        /// _SzuletesiIdo is a plain DateTime, so an unset value reads as DateTime.MinValue (year
        /// 1), not null.
        /// </summary>
        private global::System.DateTime _SzuletesiIdo;
        private System.Nullable<decimal> _SzakkepzNemIgenyloMunkKedvOsszeg;
        private System.Nullable<decimal> _TartosAllaskeresoKedvOsszeg;
        private System.Nullable<decimal> _GyedetKovetoKedvOsszeg;
        private System.Nullable<decimal> _SzabadValZonaKedvOsszeg;
        private System.Nullable<decimal> _KutatokUtaniKedvOsszeg;
        /// <summary>
        /// _SzochoKedvDatumtol and _SzochoKedvDatumig hold a range as two nullable dates. Either
        /// end may be null, and nothing here checks that the start comes first.
        /// </summary>
        private System.Nullable<global::System.DateTime> _SzochoKedvDatumtol;
        private System.Nullable<global::System.DateTime> _SzochoKedvDatumig;
        private string _AlkMinNyugdijKod;
        private string _AlkMinAzonosito;
        /// <summary>
        /// _SzamfejtesKezdet and _SzamfejtesVeg are plain DateTime values that default to
        /// DateTime.MinValue.
        /// </summary>
        private global::System.DateTime _SzamfejtesKezdet;
        private global::System.DateTime _SzamfejtesVeg;
        private decimal _EgyebJuttatasokDijaKifizetendobenMegj;
        /// <summary>
        /// Both Korona... bools are nullable, so each has three states.
        /// </summary>
        private global::System.Nullable<global::System.Boolean> _KoronaAlkalmazottNovEgyenilegNemErvenyesit;
        private global::System.Nullable<global::System.Boolean> _KoronaAlklamazottNovErvenyesit;
        /// <summary>
        /// _SzochjBerenKivuliAlap and _SzochjNEMBerenKivuliAlap are the only non-nullable decimals
        /// in this last group, and they start at 0.
        /// </summary>
        private global::System.Decimal _SzochjBerenKivuliAlap;
        private global::System.Decimal _SzochjNEMBerenKivuliAlap;
        private global::System.Nullable<global::System.Decimal> _KoronaSzakkepzesiJMunkaltatoBerenKivuliAlap;
        /// <summary>
        /// The three _MIdo08Arany values are nullable decimals, so null is distinct from 0.
        /// </summary>
        private global::System.Nullable<global::System.Decimal> _MIdo08Arany1;
        private global::System.Nullable<global::System.Decimal> _MIdo08Arany2;
        private global::System.Nullable<global::System.Decimal> _MIdo08Arany3;
        private global::System.Nullable<global::System.Decimal> _KoronaKATAOsszeg;
        /// <summary>
        /// _SzakhjBrCsokkKedv is a string, the same type as the SzakhjBrCsokkKedv property on
        /// JOGVISZONY. The nullable amounts, bases and _SzakhjBrCsokkKedvCeges flag after it stay
        /// null until set.
        /// </summary>
        private global::System.String _SzakhjBrCsokkKedv;
        private global::System.Nullable<global::System.Decimal> _SzakhjBrCsokkKedvTeljesOsszeg;
        private global::System.Nullable<global::System.Decimal> _SzakhjBrCsokkKedvFelOsszeg;
        private global::System.Nullable<global::System.Decimal> _SzakhjBrCsokkKedvTeljesAlap;
        private global::System.Nullable<global::System.Decimal> _SzakhjBrCsokkKedvFelAlap;
        private global::System.Nullable<global::System.Boolean> _SzakhjBrCsokkKedvCeges;
        /// <summary>
        /// Both _Backup... fields are nullable decimals and start at null.
        /// </summary>
        private global::System.Nullable<global::System.Decimal> _BackupSzakkepzesiJarulekKedvAlap;
        private global::System.Nullable<global::System.Decimal> _BackupSzakkepzesiKedvOsszesOsszeg;
    }
}

/*
 * Adds scalar properties to the partial SZAMFEJT entity, an Entity Framework EntityObject: decimal
 * amounts and day counts, int day counts, bool flags, plain and nullable DateTime values, and
 * strings. Every getter returns a private field named after its property with a leading
 * underscore. Every setter runs the same three steps in order: report the change as pending, pass
 * the value through StructuralObject.SetValidValue and store it, then report the change as done.
 * The change tracker relies on that pairing to record the old value and mark the column modified.
 * No setter here computes one value from another or checks related properties, so these setters do
 * not keep bases and amounts, or flags and their dates, consistent.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Ber.ElozoEviDB {
    
    public partial class SZAMFEJT : EntityObject {
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozolegKivetBetegszabadsagKorrNapok {
            // Reads the stored decimal as it is, with no rounding or recomputation, so a value set
            // as 2.5m comes back as 2.5m.
            get {
                return _ElozolegKivetBetegszabadsagKorrNapok;
            }
            set {
                // Has to come before the field is overwritten, because at this point the change
                // tracker and any PropertyChanging listener still see the old value and can keep
                // it as the original.
                this.ReportPropertyChanging("ElozolegKivetBetegszabadsagKorrNapok");
                // For a non-nullable decimal there is no null case to reject, so SetValidValue
                // hands the value back and it is stored as given, including zero or a negative
                // number.
                _ElozolegKivetBetegszabadsagKorrNapok = StructuralObject.SetValidValue(value);
                // Runs only after the assignment. It marks the property modified and raises
                // PropertyChanged. An EntityObject reports its changes through these calls rather
                // than through a snapshot comparison, so without this call the new value would not
                // count as changed.
                this.ReportPropertyChanged("ElozolegKivetBetegszabadsagKorrNapok");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal OsszesLehetsegesSzabadsag {
            // Returns the stored total. Nothing here links it to ElozolegKivettSzabadsagNapok,
            // ElozolegTulvettSzabadsagNapok or ElozolegMegvaltottSzabadsagNapok, which are read
            // and written independently.
            get {
                return _OsszesLehetsegesSzabadsag;
            }
            set {
                // The string passed here is how the tracker identifies the member, so it must stay
                // identical to the property name if the property is ever renamed.
                this.ReportPropertyChanging("OsszesLehetsegesSzabadsag");
                // Stores the new decimal unchecked, so a total smaller than the days already taken
                // is accepted as it is.
                _OsszesLehetsegesSzabadsag = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OsszesLehetsegesSzabadsag");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozolegKivettSzabadsagNapok {
            // Returns the decimal as last assigned, or as it was loaded when the entity was
            // materialized.
            get {
                return _ElozolegKivettSzabadsagNapok;
            }
            set {
                // Worked case: changing the value from 3m to 5m makes the tracker see 3 here, then
                // the field becomes 5 and the next line marks the column modified, so a save
                // writes 5.
                this.ReportPropertyChanging("ElozolegKivettSzabadsagNapok");
                // The day count is a decimal, so fractional days such as 0.5m are kept as they
                // are.
                _ElozolegKivettSzabadsagNapok = StructuralObject.SetValidValue(value);
                // Has to use the same name string as the Changing call above, so that the pending
                // change it opened is the one that gets completed.
                this.ReportPropertyChanged("ElozolegKivettSzabadsagNapok");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozolegTulvettSzabadsagNapok {
            // Returns the stored decimal. It is a separate value from
            // ElozolegKivettSzabadsagNapok, and neither getter derives one from the other.
            get {
                return _ElozolegTulvettSzabadsagNapok;
            }
            set {
                // Reported before the write, like every setter in this class, so listeners can
                // compare the old and new values across the two notifications.
                this.ReportPropertyChanging("ElozolegTulvettSzabadsagNapok");
                // No sign or range check is made here, so any decimal, including zero, is stored.
                _ElozolegTulvettSzabadsagNapok = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozolegTulvettSzabadsagNapok");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozolegMegvaltottSzabadsagNapok {
            // Returns the stored decimal with no adjustment.
            get {
                return _ElozolegMegvaltottSzabadsagNapok;
            }
            set {
                // Opens the change notification for this member. Each such call is paired with the
                // ReportPropertyChanged call two lines below.
                this.ReportPropertyChanging("ElozolegMegvaltottSzabadsagNapok");
                // Stored as given. Setting it does not change OsszesLehetsegesSzabadsag or the
                // other day counts.
                _ElozolegMegvaltottSzabadsagNapok = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozolegMegvaltottSzabadsagNapok");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int FelmentesiIdoTargyhoNapok {
            // Returns a whole-day int, so unlike the decimal day counts above it cannot hold half
            // days.
            get {
                return _FelmentesiIdoTargyhoNapok;
            }
            set {
                // Reported before the assignment, so the tracker can keep the original int for the
                // update.
                this.ReportPropertyChanging("FelmentesiIdoTargyhoNapok");
                // No check compares this value with FelmentesiIdoOsszesNapok, so a value of 10 is
                // accepted even when the total is 5.
                _FelmentesiIdoTargyhoNapok = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FelmentesiIdoTargyhoNapok");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int FelmentesiIdoOsszesNapok {
            // Returns the stored int count, whose default is zero.
            get {
                return _FelmentesiIdoOsszesNapok;
            }
            set {
                // The name here must match the property exactly, because it identifies the member
                // being changed.
                this.ReportPropertyChanging("FelmentesiIdoOsszesNapok");
                // Ints pass through SetValidValue unchanged, so negative numbers are not rejected
                // here.
                _FelmentesiIdoOsszesNapok = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FelmentesiIdoOsszesNapok");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozolegIgenybeNemVettEltartottKedv {
            // Returns the stored decimal as it is.
            get {
                return _ElozolegIgenybeNemVettEltartottKedv;
            }
            set {
                // Has to precede the assignment so the old decimal is still in the field when the
                // tracker looks at it.
                this.ReportPropertyChanging("ElozolegIgenybeNemVettEltartottKedv");
                // Stored unchanged. No related flag or date in this class controls whether it may
                // be non-zero.
                _ElozolegIgenybeNemVettEltartottKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozolegIgenybeNemVettEltartottKedv");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> MunkKeretKezdete {
            // Nullable date, matching IsNullable=true. A null result means no value is stored, not
            // a default date.
            get {
                return _MunkKeretKezdete;
            }
            set {
                // Reported before the field changes, including when the change is from a date to
                // null or from null to a date.
                this.ReportPropertyChanging("MunkKeretKezdete");
                // For a Nullable<DateTime>, SetValidValue accepts null and stores it, so assigning
                // null clears the value.
                _MunkKeretKezdete = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MunkKeretKezdete");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MunkaEsUnnepnapokSzamaSzemelyes {
            // Returns the stored int count of days.
            get {
                return _MunkaEsUnnepnapokSzamaSzemelyes;
            }
            set {
                // Opens the notification; the field is still unchanged at this point.
                this.ReportPropertyChanging("MunkaEsUnnepnapokSzamaSzemelyes");
                // Stored as given, with no limit checked against the length of any period in this
                // class.
                _MunkaEsUnnepnapokSzamaSzemelyes = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MunkaEsUnnepnapokSzamaSzemelyes");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal KeziTavolletiDijOrara {
            // Returns the stored decimal. It is independent of KeziTavolletiDijNapra.
            get {
                return _KeziTavolletiDijOrara;
            }
            set {
                // Reported before the write so the original rate stays available to the tracker.
                this.ReportPropertyChanging("KeziTavolletiDijOrara");
                // Worked case: setting this to 1500m stores 1500 here and leaves
                // KeziTavolletiDijNapra as it was, because nothing converts between the two.
                _KeziTavolletiDijOrara = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KeziTavolletiDijOrara");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal KeziTavolletiDijNapra {
            // Returns the stored decimal, which is separate from KeziTavolletiDijOrara.
            get {
                return _KeziTavolletiDijNapra;
            }
            set {
                // The name string must match this property, not its hourly counterpart, or the
                // change would be reported against the wrong member.
                this.ReportPropertyChanging("KeziTavolletiDijNapra");
                // Stored unchanged, with no range check.
                _KeziTavolletiDijNapra = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KeziTavolletiDijNapra");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TavolletiDijSzamitasiMod {
            // May return null, because the setter below accepts null for this column.
            get {
                return _TavolletiDijSzamitasiMod;
            }
            set {
                // Reported before the string is replaced, so the previous text is still visible to
                // the tracker.
                this.ReportPropertyChanging("TavolletiDijSzamitasiMod");
                // The second argument true tells SetValidValue that null is allowed, so null is
                // stored as is, while any other string is stored unchanged.
                _TavolletiDijSzamitasiMod = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TavolletiDijSzamitasiMod");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles {
            // Returns the stored decimal as it is.
            get {
                return _EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles;
            }
            set {
                // Reported before the field is overwritten, which every setter in this class does.
                this.ReportPropertyChanging("EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles");
                // Stored unchanged. No tax or contribution amount in this class is recalculated
                // from it.
                _EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal NyugdijJarulekAlap {
            // Returns the stored base amount. It is independent of NyugdijjJarulekOsszeg, which is
            // stored separately.
            get {
                return _NyugdijJarulekAlap;
            }
            set {
                // Reported before the base is replaced.
                this.ReportPropertyChanging("NyugdijJarulekAlap");
                // Changing the base does not recompute NyugdijjJarulekOsszeg; the two must be
                // assigned separately to stay in step.
                _NyugdijJarulekAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NyugdijJarulekAlap");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal NyugdijjJarulekOsszeg {
            // Returns the stored amount under the property name as spelled.
            get {
                return _NyugdijjJarulekOsszeg;
            }
            set {
                // The string must match the property name exactly as spelled, double j included,
                // or it would not name this member.
                this.ReportPropertyChanging("NyugdijjJarulekOsszeg");
                // Stored as given, even if it does not correspond to NyugdijJarulekAlap.
                _NyugdijjJarulekOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NyugdijjJarulekOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TermEgeszsegBiztJarulekAlap {
            // Returns the stored base. Its amount lives in TermEgeszsegBiztJarulekOsszeg.
            get {
                return _TermEgeszsegBiztJarulekAlap;
            }
            set {
                // Reported before the assignment, so the tracker records the base it replaces.
                this.ReportPropertyChanging("TermEgeszsegBiztJarulekAlap");
                // Stored unchanged. The amount property is not touched.
                _TermEgeszsegBiztJarulekAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TermEgeszsegBiztJarulekAlap");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TermEgeszsegBiztJarulekOsszeg {
            // Returns the stored amount without deriving it from TermEgeszsegBiztJarulekAlap.
            get {
                return _TermEgeszsegBiztJarulekOsszeg;
            }
            set {
                // Opens the change notification for this member before the write.
                this.ReportPropertyChanging("TermEgeszsegBiztJarulekOsszeg");
                // Stored as given, with no check against the base.
                _TermEgeszsegBiztJarulekOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TermEgeszsegBiztJarulekOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal PenzbeliEgeszsegBiztJarulekAlap {
            // Returns the stored base. Its paired amount is PenzbeliEgeszsegBiztJarulekOsszeg.
            get {
                return _PenzbeliEgeszsegBiztJarulekAlap;
            }
            set {
                // Reported before the field changes.
                this.ReportPropertyChanging("PenzbeliEgeszsegBiztJarulekAlap");
                // No computation follows, so updating the base leaves the stored amount as it was.
                _PenzbeliEgeszsegBiztJarulekAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PenzbeliEgeszsegBiztJarulekAlap");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal PenzbeliEgeszsegBiztJarulekOsszeg {
            // Returns the stored amount exactly as assigned.
            get {
                return _PenzbeliEgeszsegBiztJarulekOsszeg;
            }
            set {
                // Opens the change notification for this member before the write.
                this.ReportPropertyChanging("PenzbeliEgeszsegBiztJarulekOsszeg");
                // Stored unchanged.
                _PenzbeliEgeszsegBiztJarulekOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PenzbeliEgeszsegBiztJarulekOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal MunkaeroPiaciJarulekAlap {
            // Returns the stored base. Its paired amount is MunkaeroPiaciJarulekOsszeg.
            get {
                return _MunkaeroPiaciJarulekAlap;
            }
            set {
                // Reported before the assignment, so the old base can be kept as the original.
                this.ReportPropertyChanging("MunkaeroPiaciJarulekAlap");
                // Stored as given, with no recalculation of the amount.
                _MunkaeroPiaciJarulekAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MunkaeroPiaciJarulekAlap");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal MunkaeroPiaciJarulekOsszeg {
            // Returns the stored amount.
            get {
                return _MunkaeroPiaciJarulekOsszeg;
            }
            set {
                // The name passed must stay in step with the property name.
                this.ReportPropertyChanging("MunkaeroPiaciJarulekOsszeg");
                // Stored unchanged, even when it does not match the base.
                _MunkaeroPiaciJarulekOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MunkaeroPiaciJarulekOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal NemRendszeresJovedelemDijaNyugdijJarKoteles {
            // Returns the stored decimal. It is separate from the property ending in Jutalom
            // below.
            get {
                return _NemRendszeresJovedelemDijaNyugdijJarKoteles;
            }
            set {
                // Reported before the write.
                this.ReportPropertyChanging("NemRendszeresJovedelemDijaNyugdijJarKoteles");
                // Stored unchanged. The Jutalom variant is not adjusted.
                _NemRendszeresJovedelemDijaNyugdijJarKoteles = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NemRendszeresJovedelemDijaNyugdijJarKoteles");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom {
            // Returns its own stored decimal, which is not a portion computed from
            // NemRendszeresJovedelemDijaNyugdijJarKoteles.
            get {
                return _NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom;
            }
            set {
                // The longer name string distinguishes this member from the one above; mixing them
                // up would report the change against the wrong property.
                this.ReportPropertyChanging("NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom");
                // Stored as given.
                _NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TeljesitemenyBeresOra {
            // Returns a decimal hour count, so fractional hours are kept.
            get {
                return _TeljesitemenyBeresOra;
            }
            set {
                // Reported before the assignment.
                this.ReportPropertyChanging("TeljesitemenyBeresOra");
                // Stored unchanged, with no range check.
                _TeljesitemenyBeresOra = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TeljesitemenyBeresOra");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal SzocHoAdoAlap {
            // Returns the stored base, which is separate from SzocHoAdoBruttoAlap and
            // SzocHoOsszeg.
            get {
                return _SzocHoAdoAlap;
            }
            set {
                // Reported before the field is replaced.
                this.ReportPropertyChanging("SzocHoAdoAlap");
                // Stored as given. Neither SzocHoAdoBruttoAlap nor SzocHoOsszeg changes with it.
                _SzocHoAdoAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzocHoAdoAlap");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal SzocHoAdoBruttoAlap {
            // Returns its own stored decimal, which is not derived from SzocHoAdoAlap.
            get {
                return _SzocHoAdoBruttoAlap;
            }
            set {
                // Reported before the write.
                this.ReportPropertyChanging("SzocHoAdoBruttoAlap");
                // Stored unchanged, so nothing keeps it at or above SzocHoAdoAlap.
                _SzocHoAdoBruttoAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzocHoAdoBruttoAlap");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal SzocHoOsszeg {
            // Returns the stored amount, which is assigned independently of both bases.
            get {
                return _SzocHoOsszeg;
            }
            set {
                // Opens the change notification for this member before the write.
                this.ReportPropertyChanging("SzocHoOsszeg");
                // Stored as given.
                _SzocHoOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzocHoOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<bool> SzakkepzettsegetNemIgenyloMunkakor {
            // Nullable bool, so there are three states: true, false, and null for no value stored.
            get {
                return _SzakkepzettsegetNemIgenyloMunkakor;
            }
            set {
                // Reported before the field changes, including a change from false to null.
                this.ReportPropertyChanging("SzakkepzettsegetNemIgenyloMunkakor");
                // SetValidValue accepts null for a Nullable<bool>, so null is stored rather than
                // being turned into false.
                _SzakkepzettsegetNemIgenyloMunkakor = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakkepzettsegetNemIgenyloMunkakor");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool TartosAllaskeresoKedv {
            // Plain bool with no null state, unlike SzakkepzettsegetNemIgenyloMunkakor.
            get {
                return _TartosAllaskeresoKedv;
            }
            set {
                // Reported before the flag flips.
                this.ReportPropertyChanging("TartosAllaskeresoKedv");
                // Stored as given. The matching date and amount properties are neither set nor
                // cleared when the flag changes.
                _TartosAllaskeresoKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TartosAllaskeresoKedv");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> TartosAllaskeresoKedvDatumtol {
            // Nullable date. The setters do not require it to be filled when TartosAllaskeresoKedv
            // is true.
            get {
                return _TartosAllaskeresoKedvDatumtol;
            }
            set {
                // Reported before the date is replaced.
                this.ReportPropertyChanging("TartosAllaskeresoKedvDatumtol");
                // Null is accepted and stored.
                _TartosAllaskeresoKedvDatumtol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TartosAllaskeresoKedvDatumtol");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool GyedetKovetoKedv {
            // Returns the stored flag.
            get {
                return _GyedetKovetoKedv;
            }
            set {
                // Reported before the assignment.
                this.ReportPropertyChanging("GyedetKovetoKedv");
                // Stored as given. GyedetKovetoKedvDatumtol and GyedetKovetoKedvOsszeg are left
                // untouched.
                _GyedetKovetoKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKovetoKedv");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> GyedetKovetoKedvDatumtol {
            // Nullable date, where null means no start date is stored.
            get {
                return _GyedetKovetoKedvDatumtol;
            }
            set {
                // Reported before the field changes.
                this.ReportPropertyChanging("GyedetKovetoKedvDatumtol");
                // Null passes through SetValidValue and is stored.
                _GyedetKovetoKedvDatumtol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKovetoKedvDatumtol");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool SzabadValZonaKedv {
            // Returns the stored flag.
            get {
                return _SzabadValZonaKedv;
            }
            set {
                // Reported before the flag is replaced.
                this.ReportPropertyChanging("SzabadValZonaKedv");
                // Stored as given. The related date and amount are independent of it.
                _SzabadValZonaKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzabadValZonaKedv");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> SzabadValZonaKedvDatumtol {
            // Nullable date, whose value is not tied to SzabadValZonaKedv by this code.
            get {
                return _SzabadValZonaKedvDatumtol;
            }
            set {
                // Reported before the write.
                this.ReportPropertyChanging("SzabadValZonaKedvDatumtol");
                // Null is accepted and stored.
                _SzabadValZonaKedvDatumtol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzabadValZonaKedvDatumtol");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool KutatokUtaniKedv {
            // Returns the stored flag.
            get {
                return _KutatokUtaniKedv;
            }
            set {
                // Reported before the assignment.
                this.ReportPropertyChanging("KutatokUtaniKedv");
                // Stored as given. KutatokUtaniKedvDatumtol and KutatokUtaniKedvOsszeg are not
                // changed.
                _KutatokUtaniKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KutatokUtaniKedv");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> KutatokUtaniKedvDatumtol {
            // Nullable date, where null means no value is stored.
            get {
                return _KutatokUtaniKedvDatumtol;
            }
            set {
                // Reported before the date changes.
                this.ReportPropertyChanging("KutatokUtaniKedvDatumtol");
                // Null is stored as null.
                _KutatokUtaniKedvDatumtol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KutatokUtaniKedvDatumtol");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime SzuletesiIdo {
            // Non-nullable DateTime, so a value is always returned, never null.
            get {
                return _SzuletesiIdo;
            }
            set {
                // Reported before the date is replaced.
                this.ReportPropertyChanging("SzuletesiIdo");
                // Stored as given. No range check is made against the dates of any period.
                _SzuletesiIdo = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzuletesiIdo");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> SzakkepzNemIgenyloMunkKedvOsszeg {
            // Nullable decimal, so null, meaning no amount, is kept distinct from zero.
            get {
                return _SzakkepzNemIgenyloMunkKedvOsszeg;
            }
            set {
                // Reported before the assignment.
                this.ReportPropertyChanging("SzakkepzNemIgenyloMunkKedvOsszeg");
                // Null is accepted. Nothing checks it against SzakkepzettsegetNemIgenyloMunkakor.
                _SzakkepzNemIgenyloMunkKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakkepzNemIgenyloMunkKedvOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> TartosAllaskeresoKedvOsszeg {
            // Nullable decimal amount, separate from the TartosAllaskeresoKedv flag.
            get {
                return _TartosAllaskeresoKedvOsszeg;
            }
            set {
                // Reported before the write.
                this.ReportPropertyChanging("TartosAllaskeresoKedvOsszeg");
                // Stored as given; a non-null amount is accepted even while the flag is false.
                _TartosAllaskeresoKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TartosAllaskeresoKedvOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> GyedetKovetoKedvOsszeg {
            // Returns the stored nullable amount.
            get {
                return _GyedetKovetoKedvOsszeg;
            }
            set {
                // Reported before the field changes.
                this.ReportPropertyChanging("GyedetKovetoKedvOsszeg");
                // Null or any decimal is stored unchanged.
                _GyedetKovetoKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKovetoKedvOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> SzabadValZonaKedvOsszeg {
            // Returns the stored nullable amount.
            get {
                return _SzabadValZonaKedvOsszeg;
            }
            set {
                // Reported before the assignment.
                this.ReportPropertyChanging("SzabadValZonaKedvOsszeg");
                // Stored as given, independent of SzabadValZonaKedv.
                _SzabadValZonaKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzabadValZonaKedvOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> KutatokUtaniKedvOsszeg {
            // Returns the stored nullable amount.
            get {
                return _KutatokUtaniKedvOsszeg;
            }
            set {
                // Reported before the write.
                this.ReportPropertyChanging("KutatokUtaniKedvOsszeg");
                // Stored as given, independent of KutatokUtaniKedv.
                _KutatokUtaniKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KutatokUtaniKedvOsszeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> SzochoKedvDatumtol {
            // Nullable start date, paired by name with SzochoKedvDatumig.
            get {
                return _SzochoKedvDatumtol;
            }
            set {
                // Reported before the field changes.
                this.ReportPropertyChanging("SzochoKedvDatumtol");
                // Stored without comparing it to SzochoKedvDatumig.
                _SzochoKedvDatumtol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzochoKedvDatumtol");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> SzochoKedvDatumig {
            // Nullable end date, where null means no end date is stored.
            get {
                return _SzochoKedvDatumig;
            }
            set {
                // Reported before the assignment.
                this.ReportPropertyChanging("SzochoKedvDatumig");
                // Stored as given, so an end earlier than SzochoKedvDatumtol is not rejected here.
                _SzochoKedvDatumig = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzochoKedvDatumig");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string AlkMinNyugdijKod {
            // Non-nullable string column, matching IsNullable=false.
            get {
                return _AlkMinNyugdijKod;
            }
            set {
                // Runs before the validation on the next line, so assigning null reports a pending
                // change that never completes.
                this.ReportPropertyChanging("AlkMinNyugdijKod");
                // The argument false makes SetValidValue throw a ConstraintException for null. The
                // field then keeps its old value and the Changed notification is not raised.
                _AlkMinNyugdijKod = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("AlkMinNyugdijKod");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string AlkMinAzonosito {
            // Returns the stored string. The setter below does not let it be set to null.
            get {
                return _AlkMinAzonosito;
            }
            set {
                // Reported before the value is checked and stored.
                this.ReportPropertyChanging("AlkMinAzonosito");
                // Null throws a ConstraintException here, exactly as for AlkMinNyugdijKod, and the
                // field keeps its previous string.
                _AlkMinAzonosito = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("AlkMinAzonosito");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime SzamfejtesKezdet {
            // Non-nullable DateTime, the start of a pair with SzamfejtesVeg.
            get {
                return _SzamfejtesKezdet;
            }
            set {
                // Reported before the date is replaced.
                this.ReportPropertyChanging("SzamfejtesKezdet");
                // Stored without comparing it to SzamfejtesVeg.
                _SzamfejtesKezdet = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzamfejtesKezdet");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime SzamfejtesVeg {
            // Non-nullable DateTime closing the pair that begins with SzamfejtesKezdet.
            get {
                return _SzamfejtesVeg;
            }
            set {
                // Reported before the assignment.
                this.ReportPropertyChanging("SzamfejtesVeg");
                // Stored as given, so nothing here rejects an end before SzamfejtesKezdet.
                _SzamfejtesVeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzamfejtesVeg");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal EgyebJuttatasokDijaKifizetendobenMegj {
            // Returns its own stored decimal. It is separate from
            // EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles, and neither is derived from the
            // other.
            get {
                return _EgyebJuttatasokDijaKifizetendobenMegj;
            }
            set {
                // Reported before the field is overwritten.
                this.ReportPropertyChanging("EgyebJuttatasokDijaKifizetendobenMegj");
                // Stored unchanged, with no range check.
                _EgyebJuttatasokDijaKifizetendobenMegj = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EgyebJuttatasokDijaKifizetendobenMegj");
            }
        }

    }
    
}

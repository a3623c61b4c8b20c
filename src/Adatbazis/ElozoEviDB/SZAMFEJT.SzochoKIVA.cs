/*
 * Keeps scalar state of the SZAMFEJT entity for an Entity Framework object context: Boolean flags,
 * Decimal amounts and DateTime bounds, each held in a private field behind a public property.
 * Reads return the field with no side effects. Every setter runs the same fixed sequence: a
 * partial Changing hook, ReportPropertyChanging, the store through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook. That sequence lets the change tracker and
 * any PropertyChanged listeners see each write. No property here reads or updates another, so
 * nothing in this code keeps related fields consistent, such as a flag and its dates or an amount
 * and its base.
 */
namespace Ber.ElozoEviDB
{
    #region Előre definiált típusok

    #region Entitások

    public partial class SZAMFEJT : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Nullable flag with three states: null, true and false. IsNullable=true in the attribute
        /// agrees with the Nullable&lt;Boolean&gt; type. EntityKeyProperty=false keeps it out of
        /// the entity key, so changing it never alters the entity's identity in the object context.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> NyugdijasSzovetkezetTag
        {
            // Returns the backing field directly. There is no change notification, no loading and
            // no default substitution, so it yields null when nothing has been assigned or loaded.
            get
            {
                return _NyugdijasSzovetkezetTag;
            }
            // The setter has no equality check, so assigning the value it already holds still runs
            // both hooks and both change reports.
            set
            {
                // Runs first, so a Changing implementation sees the incoming value while the field
                // still holds the old one. If it throws, nothing below runs, and the field and the
                // tracker stay as they were. With no implementing declaration, the call does
                // nothing and its argument is not evaluated.
                OnNyugdijasSzovetkezetTagChanging(value);
                // Tells the change tracker the property is about to change, before the field is
                // written, so the old value is still in place when it is captured. The string has
                // to match the property name known to the model, so renaming the property without
                // changing this string breaks tracking for it.
                ReportPropertyChanging("NyugdijasSzovetkezetTag");
                // Stores what SetValidValue returns rather than the raw argument. It sits between
                // the two report calls, so tracking sees the old value at the first report and the
                // new one at the second.
                _NyugdijasSzovetkezetTag = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                // Completes the pair opened by ReportPropertyChanging for the same name, and the
                // tracker expects the two in this order. This is also the point where
                // PropertyChanged listeners, such as data bindings, hear of the new value.
                ReportPropertyChanged("NyugdijasSzovetkezetTag");
                // Runs last, after listeners have been told, so a Changed implementation reads the
                // stored value. If that implementation assigns other properties, each of those
                // assignments runs its own full notification sequence.
                OnNyugdijasSzovetkezetTagChanged();
            }
        }
        /// <summary>
        /// Backing field. It is null by default, so a newly constructed entity reports null until a
        /// value is set or loaded.
        /// </summary>
        private global::System.Nullable<global::System.Boolean> _NyugdijasSzovetkezetTag;
        /// <summary>
        /// The partial hooks let other parts of the class react to writes without editing this
        /// code. Because value is passed by value and the hook returns void, a Changing hook cannot
        /// alter what gets stored; it can only observe the value, act elsewhere or throw.
        /// </summary>
        partial void OnNyugdijasSzovetkezetTagChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnNyugdijasSzovetkezetTagChanged();
    
        /// <summary>
        /// Another tri-state flag. A test written as EKHOHivatasosSportolo == true treats null the
        /// same as false, while reading .Value throws InvalidOperationException when the flag is
        /// null, so each check has to decide how null counts.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> EKHOHivatasosSportolo
        {
            get
            {
                return _EKHOHivatasosSportolo;
            }
            set
            {
                OnEKHOHivatasosSportoloChanging(value);
                ReportPropertyChanging("EKHOHivatasosSportolo");
                // Null is a legal value here. Both the attribute and the property type allow it,
                // so this store accepts a cleared flag.
                _EKHOHivatasosSportolo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EKHOHivatasosSportolo");
                OnEKHOHivatasosSportoloChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _EKHOHivatasosSportolo;
        partial void OnEKHOHivatasosSportoloChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnEKHOHivatasosSportoloChanged();
    
        /// <summary>
        /// A nullable flag kept apart from EKHOHivatasosSportolo. Neither setter reads the other,
        /// so both can be true at once, or one can be null while the other is set.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> EKHO36Oras
        {
            get
            {
                return _EKHO36Oras;
            }
            set
            {
                // A Changing implementation for this flag would receive the new bool? before the
                // old one is overwritten, including null when the flag is being cleared.
                OnEKHO36OrasChanging(value);
                ReportPropertyChanging("EKHO36Oras");
                _EKHO36Oras = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EKHO36Oras");
                OnEKHO36OrasChanged();
            }
        }
        /// <summary>
        /// Starts as null, not false. Code that needs false for an unset flag has to convert it
        /// explicitly, for example with GetValueOrDefault().
        /// </summary>
        private global::System.Nullable<global::System.Boolean> _EKHO36Oras;
        partial void OnEKHO36OrasChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnEKHO36OrasChanged();
    
        /// <summary>
        /// Non-nullable decimal: IsNullable=false and the plain Decimal type mean null can't be
        /// assigned, and a new entity holds 0 until it is set or loaded. Decimal works in base ten,
        /// so a sum such as 0.1m + 0.2m gives exactly 0.3m, with no binary rounding drift.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMaganszemelyOsszeg
        {
            get
            {
                // Always yields a number; an amount that was never set reads as 0m.
                return _SzochjMaganszemelyOsszeg;
            }
            set
            {
                OnSzochjMaganszemelyOsszegChanging(value);
                ReportPropertyChanging("SzochjMaganszemelyOsszeg");
                _SzochjMaganszemelyOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMaganszemelyOsszeg");
                OnSzochjMaganszemelyOsszegChanged();
            }
        }
        /// <summary>
        /// Starts at 0m, which cannot be told apart from an amount deliberately set to zero.
        /// </summary>
        private global::System.Decimal _SzochjMaganszemelyOsszeg;
        partial void OnSzochjMaganszemelyOsszegChanging(global::System.Decimal value);
        partial void OnSzochjMaganszemelyOsszegChanged();
    
        /// <summary>
        /// Shares a name stem with SzochjMaganszemelyOsszeg but is not linked to it in code.
        /// Setting one does not recompute the other, so any relation between an amount and its base
        /// is kept only by the code that assigns both.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMaganszemelyAlap
        {
            get
            {
                return _SzochjMaganszemelyAlap;
            }
            set
            {
                // The setter itself applies no range check, so any decimal value, negative ones
                // included, passes into SetValidValue unchanged by this code.
                OnSzochjMaganszemelyAlapChanging(value);
                ReportPropertyChanging("SzochjMaganszemelyAlap");
                _SzochjMaganszemelyAlap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMaganszemelyAlap");
                OnSzochjMaganszemelyAlapChanged();
            }
        }
        /// <summary>
        /// Zero by default, like the other non-nullable decimal fields in this class.
        /// </summary>
        private global::System.Decimal _SzochjMaganszemelyAlap;
        partial void OnSzochjMaganszemelyAlapChanging(global::System.Decimal value);
        partial void OnSzochjMaganszemelyAlapChanged();
    
        /// <summary>
        /// Has a sibling, SzochjMunkaltatoNEMBerenKivuliOsszeg. Each has its own field and
        /// notifications, so a caller that moves an amount from one to the other raises two
        /// separate changing/changed pairs, one per property.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMunkaltatoBerenKivuliOsszeg
        {
            get
            {
                return _SzochjMunkaltatoBerenKivuliOsszeg;
            }
            set
            {
                OnSzochjMunkaltatoBerenKivuliOsszegChanging(value);
                ReportPropertyChanging("SzochjMunkaltatoBerenKivuliOsszeg");
                // Only this property's field is written. The NEM counterpart keeps its value
                // whatever is assigned here.
                _SzochjMunkaltatoBerenKivuliOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMunkaltatoBerenKivuliOsszeg");
                OnSzochjMunkaltatoBerenKivuliOsszegChanged();
            }
        }
        private global::System.Decimal _SzochjMunkaltatoBerenKivuliOsszeg;
        partial void OnSzochjMunkaltatoBerenKivuliOsszegChanging(global::System.Decimal value);
        partial void OnSzochjMunkaltatoBerenKivuliOsszegChanged();
    
        /// <summary>
        /// This amount and the BerenKivuli amount both default to 0m, so their sum on a fresh
        /// entity is 0m + 0m = 0m, never null. That differs from the nullable amounts further down.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMunkaltatoNEMBerenKivuliOsszeg
        {
            get
            {
                return _SzochjMunkaltatoNEMBerenKivuliOsszeg;
            }
            set
            {
                // The hook receives a plain decimal, so it never sees null for this property.
                OnSzochjMunkaltatoNEMBerenKivuliOsszegChanging(value);
                ReportPropertyChanging("SzochjMunkaltatoNEMBerenKivuliOsszeg");
                _SzochjMunkaltatoNEMBerenKivuliOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMunkaltatoNEMBerenKivuliOsszeg");
                OnSzochjMunkaltatoNEMBerenKivuliOsszegChanged();
            }
        }
        /// <summary>
        /// Backing store read by the getter and written only by the setter above.
        /// </summary>
        private global::System.Decimal _SzochjMunkaltatoNEMBerenKivuliOsszeg;
        partial void OnSzochjMunkaltatoNEMBerenKivuliOsszegChanging(global::System.Decimal value);
        partial void OnSzochjMunkaltatoNEMBerenKivuliOsszegChanged();
    
        /// <summary>
        /// Non-nullable amount with a matching base property, SzochjMunkaltatoSzakmunkasTanuloAlap.
        /// The two are stored independently, and neither setter reads the other.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMunkaltatoSzakmunkasTanuloOsszeg
        {
            get
            {
                return _SzochjMunkaltatoSzakmunkasTanuloOsszeg;
            }
            set
            {
                OnSzochjMunkaltatoSzakmunkasTanuloOsszegChanging(value);
                ReportPropertyChanging("SzochjMunkaltatoSzakmunkasTanuloOsszeg");
                // A write here reports only SzochjMunkaltatoSzakmunkasTanuloOsszeg as changed; the
                // base property stays unreported and unchanged.
                _SzochjMunkaltatoSzakmunkasTanuloOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMunkaltatoSzakmunkasTanuloOsszeg");
                OnSzochjMunkaltatoSzakmunkasTanuloOsszegChanged();
            }
        }
        private global::System.Decimal _SzochjMunkaltatoSzakmunkasTanuloOsszeg;
        partial void OnSzochjMunkaltatoSzakmunkasTanuloOsszegChanging(global::System.Decimal value);
        partial void OnSzochjMunkaltatoSzakmunkasTanuloOsszegChanged();
    
        /// <summary>
        /// Base value for the SzakmunkasTanulo group. It holds 0m until assigned, so code dividing
        /// the amount by this base on a fresh entity would divide by zero and throw
        /// DivideByZeroException for decimal.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMunkaltatoSzakmunkasTanuloAlap
        {
            get
            {
                return _SzochjMunkaltatoSzakmunkasTanuloAlap;
            }
            set
            {
                OnSzochjMunkaltatoSzakmunkasTanuloAlapChanging(value);
                ReportPropertyChanging("SzochjMunkaltatoSzakmunkasTanuloAlap");
                // The new base is stored without touching the SzakmunkasTanulo amount, so any
                // amount derived from an earlier base stays as it was.
                _SzochjMunkaltatoSzakmunkasTanuloAlap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMunkaltatoSzakmunkasTanuloAlap");
                OnSzochjMunkaltatoSzakmunkasTanuloAlapChanged();
            }
        }
        private global::System.Decimal _SzochjMunkaltatoSzakmunkasTanuloAlap;
        partial void OnSzochjMunkaltatoSzakmunkasTanuloAlapChanging(global::System.Decimal value);
        partial void OnSzochjMunkaltatoSzakmunkasTanuloAlapChanged();
    
        /// <summary>
        /// Non-nullable decimal amount of the Osszevonando pair. Like the other Szochj amounts, it
        /// reads 0m when unset and cannot hold null.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMunkaltatoOsszevonandoOsszeg
        {
            get
            {
                return _SzochjMunkaltatoOsszevonandoOsszeg;
            }
            set
            {
                OnSzochjMunkaltatoOsszevonandoOsszegChanging(value);
                ReportPropertyChanging("SzochjMunkaltatoOsszevonandoOsszeg");
                // The stored value is exactly what SetValidValue returns. This code does no
                // rounding, so a value such as 1234.5678m keeps all its decimal places until the
                // database column's precision applies.
                _SzochjMunkaltatoOsszevonandoOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMunkaltatoOsszevonandoOsszeg");
                OnSzochjMunkaltatoOsszevonandoOsszegChanged();
            }
        }
        private global::System.Decimal _SzochjMunkaltatoOsszevonandoOsszeg;
        partial void OnSzochjMunkaltatoOsszevonandoOsszegChanging(global::System.Decimal value);
        partial void OnSzochjMunkaltatoOsszevonandoOsszegChanged();
    
        /// <summary>
        /// Base counterpart of SzochjMunkaltatoOsszevonandoOsszeg. The model marks it non-nullable,
        /// matching the plain Decimal type.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal SzochjMunkaltatoOsszevonandoAlap
        {
            get
            {
                return _SzochjMunkaltatoOsszevonandoAlap;
            }
            set
            {
                OnSzochjMunkaltatoOsszevonandoAlapChanging(value);
                ReportPropertyChanging("SzochjMunkaltatoOsszevonandoAlap");
                // Writes only this base. The amount property beside it has to be set through its
                // own setter if it should follow.
                _SzochjMunkaltatoOsszevonandoAlap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochjMunkaltatoOsszevonandoAlap");
                OnSzochjMunkaltatoOsszevonandoAlapChanged();
            }
        }
        private global::System.Decimal _SzochjMunkaltatoOsszevonandoAlap;
        partial void OnSzochjMunkaltatoOsszevonandoAlapChanging(global::System.Decimal value);
        partial void OnSzochjMunkaltatoOsszevonandoAlapChanged();
    
        /// <summary>
        /// Non-nullable amount kept alongside the SzochjMaganszemely pair, with its own field and
        /// notifications. Assigning it does not change SzochjMaganszemelyOsszeg, so a total
        /// combining both has to be computed by the reader.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal MashonnanHozottSzochjMaganszemelyOsszeg
        {
            get
            {
                return _MashonnanHozottSzochjMaganszemelyOsszeg;
            }
            set
            {
                OnMashonnanHozottSzochjMaganszemelyOsszegChanging(value);
                ReportPropertyChanging("MashonnanHozottSzochjMaganszemelyOsszeg");
                // Decimal in, decimal out. Like every other non-nullable setter here, this one has
                // no path that stores null.
                _MashonnanHozottSzochjMaganszemelyOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MashonnanHozottSzochjMaganszemelyOsszeg");
                OnMashonnanHozottSzochjMaganszemelyOsszegChanged();
            }
        }
        private global::System.Decimal _MashonnanHozottSzochjMaganszemelyOsszeg;
        partial void OnMashonnanHozottSzochjMaganszemelyOsszegChanging(global::System.Decimal value);
        partial void OnMashonnanHozottSzochjMaganszemelyOsszegChanged();
    
        /// <summary>
        /// Nullable decimal, unlike the Szochj amounts above, so null means "no value" and is
        /// distinct from 0m. Lifted arithmetic spreads null: 1000m + SzochoKedv050SzazAlap is null
        /// when this property is null, while GetValueOrDefault() maps null to 0m.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> SzochoKedv050SzazAlap
        {
            get
            {
                return _SzochoKedv050SzazAlap;
            }
            set
            {
                OnSzochoKedv050SzazAlapChanging(value);
                ReportPropertyChanging("SzochoKedv050SzazAlap");
                // Null is stored as given. The setter does not turn null into zero, so readers
                // still see the difference between unset and zero.
                _SzochoKedv050SzazAlap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SzochoKedv050SzazAlap");
                OnSzochoKedv050SzazAlapChanged();
            }
        }
        /// <summary>
        /// Null by default, so a new entity starts with no value here rather than 0m.
        /// </summary>
        private global::System.Nullable<global::System.Decimal> _SzochoKedv050SzazAlap;
        partial void OnSzochoKedv050SzazAlapChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnSzochoKedv050SzazAlapChanged();
    
        /// <summary>
        /// Nullable start date that shares its stem with the VedettKoruKedv flag. The setter never
        /// consults the flag, so a date can be stored while the flag is false, or left null while
        /// it is true. Any time-of-day part is kept as given.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> VedettKoruKedvDatumtol
        {
            get
            {
                return _VedettKoruKedvDatumtol;
            }
            set
            {
                OnVedettKoruKedvDatumtolChanging(value);
                ReportPropertyChanging("VedettKoruKedvDatumtol");
                // The DateTime, including its time part and Kind, is stored as passed after
                // SetValidValue, with no truncation to a date done in this code.
                _VedettKoruKedvDatumtol = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VedettKoruKedvDatumtol");
                OnVedettKoruKedvDatumtolChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _VedettKoruKedvDatumtol;
        partial void OnVedettKoruKedvDatumtolChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnVedettKoruKedvDatumtolChanged();
    
        /// <summary>
        /// Non-nullable Boolean, false by default. Unlike the nullable flags earlier in the class,
        /// it has no unknown state, so an unset entity reads as false.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean VedettKoruKedv
        {
            get
            {
                return _VedettKoruKedv;
            }
            set
            {
                OnVedettKoruKedvChanging(value);
                ReportPropertyChanging("VedettKoruKedv");
                // Setting the flag does not fill in or clear VedettKoruKedvDatumtol or
                // VedettKoruKedvOsszeg. Each of them changes only through its own setter.
                _VedettKoruKedv = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VedettKoruKedv");
                OnVedettKoruKedvChanged();
            }
        }
        /// <summary>
        /// False on construction, so a new entity reads as not having this flag set.
        /// </summary>
        private global::System.Boolean _VedettKoruKedv;
        partial void OnVedettKoruKedvChanging(global::System.Boolean value);
        partial void OnVedettKoruKedvChanged();
    
        /// <summary>
        /// Non-nullable flag heading a group of three fields: itself, MunkaeroPiacraKedvDatumtol
        /// and MunkaeroPiacraKedvDatumig. The group has no shared validation, and each member is
        /// set and reported on its own.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean MunkaeroPiacraKedv
        {
            get
            {
                return _MunkaeroPiacraKedv;
            }
            set
            {
                OnMunkaeroPiacraKedvChanging(value);
                ReportPropertyChanging("MunkaeroPiacraKedv");
                // Only this flag is written; the date range beside it keeps whatever values it
                // already had.
                _MunkaeroPiacraKedv = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacraKedv");
                OnMunkaeroPiacraKedvChanged();
            }
        }
        private global::System.Boolean _MunkaeroPiacraKedv;
        partial void OnMunkaeroPiacraKedvChanging(global::System.Boolean value);
        partial void OnMunkaeroPiacraKedvChanged();
    
        /// <summary>
        /// Start of a range whose end is MunkaeroPiacraKedvDatumig. The two setters run
        /// independently, so they can be assigned in either order, and nothing here checks that the
        /// start falls on or before the end.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> MunkaeroPiacraKedvDatumtol
        {
            get
            {
                return _MunkaeroPiacraKedvDatumtol;
            }
            set
            {
                OnMunkaeroPiacraKedvDatumtolChanging(value);
                ReportPropertyChanging("MunkaeroPiacraKedvDatumtol");
                // Storing a start later than the stored end succeeds, because this setter reads no
                // other field.
                _MunkaeroPiacraKedvDatumtol = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacraKedvDatumtol");
                OnMunkaeroPiacraKedvDatumtolChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _MunkaeroPiacraKedvDatumtol;
        partial void OnMunkaeroPiacraKedvDatumtolChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnMunkaeroPiacraKedvDatumtolChanged();
    
        /// <summary>
        /// End of the MunkaeroPiacraKedv range. A null end with a set start can be stored, and
        /// comparisons need a rule for that case: with d a DateTime, d &lt;=
        /// MunkaeroPiacraKedvDatumig is false when this is null, as are &lt;, &gt; and &gt;=.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> MunkaeroPiacraKedvDatumig
        {
            get
            {
                return _MunkaeroPiacraKedvDatumig;
            }
            set
            {
                OnMunkaeroPiacraKedvDatumigChanging(value);
                ReportPropertyChanging("MunkaeroPiacraKedvDatumig");
                // Null clears the end date in the field and in tracking alike; the start date is
                // left as it was.
                _MunkaeroPiacraKedvDatumig = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacraKedvDatumig");
                OnMunkaeroPiacraKedvDatumigChanged();
            }
        }
        /// <summary>
        /// Null by default, so a range read from a fresh entity has neither bound.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> _MunkaeroPiacraKedvDatumig;
        partial void OnMunkaeroPiacraKedvDatumigChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnMunkaeroPiacraKedvDatumigChanged();
    
        /// <summary>
        /// Non-nullable flag for a second group that mirrors the MunkaeroPiacraKedv group: a flag,
        /// a start date and an end date. Its values are separate from the first group, so setting
        /// one group leaves the other as it was.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean MunkaeroPiacra3GyerKedv
        {
            get
            {
                return _MunkaeroPiacra3GyerKedv;
            }
            set
            {
                OnMunkaeroPiacra3GyerKedvChanging(value);
                ReportPropertyChanging("MunkaeroPiacra3GyerKedv");
                // Writes this flag alone; the 3Gyer date bounds and amounts are not touched.
                _MunkaeroPiacra3GyerKedv = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacra3GyerKedv");
                OnMunkaeroPiacra3GyerKedvChanged();
            }
        }
        private global::System.Boolean _MunkaeroPiacra3GyerKedv;
        partial void OnMunkaeroPiacra3GyerKedvChanging(global::System.Boolean value);
        partial void OnMunkaeroPiacra3GyerKedvChanged();
    
        /// <summary>
        /// Start bound for the 3Gyer group. It is nullable and unchecked against the end bound or
        /// the flag, like the bounds of the first group.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> MunkaeroPiacra3GyerKedvDatumtol
        {
            get
            {
                return _MunkaeroPiacra3GyerKedvDatumtol;
            }
            set
            {
                OnMunkaeroPiacra3GyerKedvDatumtolChanging(value);
                ReportPropertyChanging("MunkaeroPiacra3GyerKedvDatumtol");
                // The tracker records only this property as changing; the matching Datumig field
                // keeps its value.
                _MunkaeroPiacra3GyerKedvDatumtol = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacra3GyerKedvDatumtol");
                OnMunkaeroPiacra3GyerKedvDatumtolChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _MunkaeroPiacra3GyerKedvDatumtol;
        partial void OnMunkaeroPiacra3GyerKedvDatumtolChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnMunkaeroPiacra3GyerKedvDatumtolChanged();
    
        /// <summary>
        /// End bound for the 3Gyer group. Comparing a DateTime with it while it is null yields
        /// false for every ordering operator, so a null end never tests as before or after a given
        /// date.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> MunkaeroPiacra3GyerKedvDatumig
        {
            get
            {
                return _MunkaeroPiacra3GyerKedvDatumig;
            }
            set
            {
                OnMunkaeroPiacra3GyerKedvDatumigChanging(value);
                ReportPropertyChanging("MunkaeroPiacra3GyerKedvDatumig");
                // A null end date is stored as null; no open-ended default date is put in its
                // place.
                _MunkaeroPiacra3GyerKedvDatumig = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacra3GyerKedvDatumig");
                OnMunkaeroPiacra3GyerKedvDatumigChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _MunkaeroPiacra3GyerKedvDatumig;
        partial void OnMunkaeroPiacra3GyerKedvDatumigChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnMunkaeroPiacra3GyerKedvDatumigChanged();
    
        /// <summary>
        /// Nullable amount that goes with the VedettKoruKedv flag by name. It can be null, zero or
        /// any decimal whatever the flag holds, since neither setter reads the other.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> VedettKoruKedvOsszeg
        {
            get
            {
                return _VedettKoruKedvOsszeg;
            }
            set
            {
                OnVedettKoruKedvOsszegChanging(value);
                ReportPropertyChanging("VedettKoruKedvOsszeg");
                // Stored as given. Clearing the flag does not set this back to null, and setting
                // it here does not set the flag.
                _VedettKoruKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VedettKoruKedvOsszeg");
                OnVedettKoruKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _VedettKoruKedvOsszeg;
        partial void OnVedettKoruKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnVedettKoruKedvOsszegChanged();
    
        /// <summary>
        /// Nullable amount for the MunkaeroPiacraKedv group. Readers that total it with
        /// non-nullable amounts get a decimal? result: 100m + MunkaeroPiacraKedvOsszeg is 100m plus
        /// the amount, or null when the amount is null.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> MunkaeroPiacraKedvOsszeg
        {
            get
            {
                return _MunkaeroPiacraKedvOsszeg;
            }
            set
            {
                OnMunkaeroPiacraKedvOsszegChanging(value);
                ReportPropertyChanging("MunkaeroPiacraKedvOsszeg");
                // Null and 0m are distinct states here. Writing 0m gives a value, while writing
                // null gives none.
                _MunkaeroPiacraKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacraKedvOsszeg");
                OnMunkaeroPiacraKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _MunkaeroPiacraKedvOsszeg;
        partial void OnMunkaeroPiacraKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnMunkaeroPiacraKedvOsszegChanged();
    
        /// <summary>
        /// Nullable amount for the 3Gyer group, kept separate from MunkaeroPiacraKedvOsszeg. The
        /// two are never summed or compared in this code.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> MunkaeroPiacra3GyerKedvOsszeg
        {
            get
            {
                return _MunkaeroPiacra3GyerKedvOsszeg;
            }
            set
            {
                OnMunkaeroPiacra3GyerKedvOsszegChanging(value);
                ReportPropertyChanging("MunkaeroPiacra3GyerKedvOsszeg");
                // Only this field changes; the flag and dates of the 3Gyer group stay as they
                // were.
                _MunkaeroPiacra3GyerKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MunkaeroPiacra3GyerKedvOsszeg");
                OnMunkaeroPiacra3GyerKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _MunkaeroPiacra3GyerKedvOsszeg;
        partial void OnMunkaeroPiacra3GyerKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnMunkaeroPiacra3GyerKedvOsszegChanged();
    
        /// <summary>
        /// First of a run of nullable KIVA amounts. Adding them with + gives null if any one is
        /// null, e.g. 2000m + null + 500m is null, while Enumerable.Sum over the same decimal?
        /// values skips nulls and returns 2500m.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAKutatokUtaniKedvOsszeg
        {
            get
            {
                return _KIVAKutatokUtaniKedvOsszeg;
            }
            set
            {
                OnKIVAKutatokUtaniKedvOsszegChanging(value);
                ReportPropertyChanging("KIVAKutatokUtaniKedvOsszeg");
                // The hook, both reports and the changed hook run in that order around the store,
                // so tracking records the old decimal? and then the new one for this KIVA amount.
                _KIVAKutatokUtaniKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAKutatokUtaniKedvOsszeg");
                OnKIVAKutatokUtaniKedvOsszegChanged();
            }
        }
        /// <summary>
        /// Null until assigned, so this amount does not take part in totals that skip nulls until a
        /// value is present.
        /// </summary>
        private global::System.Nullable<global::System.Decimal> _KIVAKutatokUtaniKedvOsszeg;
        partial void OnKIVAKutatokUtaniKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAKutatokUtaniKedvOsszegChanged();
    
        /// <summary>
        /// Nullable KIVA amount with its own field; setting it leaves every other KIVA amount as it
        /// was.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAKutatasFejlTevKedvOsszeg
        {
            get
            {
                return _KIVAKutatasFejlTevKedvOsszeg;
            }
            set
            {
                OnKIVAKutatasFejlTevKedvOsszegChanging(value);
                ReportPropertyChanging("KIVAKutatasFejlTevKedvOsszeg");
                // Negative or zero amounts pass through, because the setter has no check of its
                // own.
                _KIVAKutatasFejlTevKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAKutatasFejlTevKedvOsszeg");
                OnKIVAKutatasFejlTevKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAKutatasFejlTevKedvOsszeg;
        partial void OnKIVAKutatasFejlTevKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAKutatasFejlTevKedvOsszegChanged();
    
        /// <summary>
        /// Nullable KIVA amount. Reading .Value on it while it is null throws
        /// InvalidOperationException, so readers that need a number use HasValue or
        /// GetValueOrDefault().
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAMegvaltozottMunkakepessegKedvOsszeg
        {
            get
            {
                return _KIVAMegvaltozottMunkakepessegKedvOsszeg;
            }
            set
            {
                OnKIVAMegvaltozottMunkakepessegKedvOsszegChanging(value);
                ReportPropertyChanging("KIVAMegvaltozottMunkakepessegKedvOsszeg");
                // Assigning the value already held still raises both reports, because there is no
                // comparison with the old value before the store.
                _KIVAMegvaltozottMunkakepessegKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAMegvaltozottMunkakepessegKedvOsszeg");
                OnKIVAMegvaltozottMunkakepessegKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAMegvaltozottMunkakepessegKedvOsszeg;
        partial void OnKIVAMegvaltozottMunkakepessegKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAMegvaltozottMunkakepessegKedvOsszegChanged();
    
        /// <summary>
        /// Nullable KIVA amount, stored and reported on its own like the others in this run.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVADoktorjeloltUtaniKedvOsszeg
        {
            get
            {
                return _KIVADoktorjeloltUtaniKedvOsszeg;
            }
            set
            {
                OnKIVADoktorjeloltUtaniKedvOsszegChanging(value);
                ReportPropertyChanging("KIVADoktorjeloltUtaniKedvOsszeg");
                // The stored decimal? keeps the scale it was given; this code does no rounding.
                _KIVADoktorjeloltUtaniKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVADoktorjeloltUtaniKedvOsszeg");
                OnKIVADoktorjeloltUtaniKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVADoktorjeloltUtaniKedvOsszeg;
        partial void OnKIVADoktorjeloltUtaniKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVADoktorjeloltUtaniKedvOsszegChanged();
    
        /// <summary>
        /// Nullable KIVA amount; null and 0m remain two separate states after saving and reading
        /// back, as the column is marked nullable.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVASzakkepzNemIgenyloMunkKedvOsszeg
        {
            get
            {
                return _KIVASzakkepzNemIgenyloMunkKedvOsszeg;
            }
            set
            {
                OnKIVASzakkepzNemIgenyloMunkKedvOsszegChanging(value);
                ReportPropertyChanging("KIVASzakkepzNemIgenyloMunkKedvOsszeg");
                // Only this property's name is reported, so listeners filtering PropertyChanged by
                // name see just KIVASzakkepzNemIgenyloMunkKedvOsszeg.
                _KIVASzakkepzNemIgenyloMunkKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVASzakkepzNemIgenyloMunkKedvOsszeg");
                OnKIVASzakkepzNemIgenyloMunkKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVASzakkepzNemIgenyloMunkKedvOsszeg;
        partial void OnKIVASzakkepzNemIgenyloMunkKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVASzakkepzNemIgenyloMunkKedvOsszegChanged();
    
        /// <summary>
        /// First of two numbered nullable KIVA amounts. KIVAMunkaeroPiacraKedv1Osszeg and
        /// KIVAMunkaeroPiacraKedv2Osszeg are independent fields; neither is derived from the other
        /// or from MunkaeroPiacraKedvOsszeg.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAMunkaeroPiacraKedv1Osszeg
        {
            get
            {
                return _KIVAMunkaeroPiacraKedv1Osszeg;
            }
            set
            {
                OnKIVAMunkaeroPiacraKedv1OsszegChanging(value);
                ReportPropertyChanging("KIVAMunkaeroPiacraKedv1Osszeg");
                // Writing this amount leaves KIVAMunkaeroPiacraKedv2Osszeg and the non-KIVA
                // MunkaeroPiacraKedvOsszeg unchanged.
                _KIVAMunkaeroPiacraKedv1Osszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAMunkaeroPiacraKedv1Osszeg");
                OnKIVAMunkaeroPiacraKedv1OsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAMunkaeroPiacraKedv1Osszeg;
        partial void OnKIVAMunkaeroPiacraKedv1OsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAMunkaeroPiacraKedv1OsszegChanged();
    
        /// <summary>
        /// Second numbered amount of the pair. When both are null their lifted sum is null, and
        /// when only one is null the sum is null as well, e.g. 300m + null gives null.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAMunkaeroPiacraKedv2Osszeg
        {
            get
            {
                return _KIVAMunkaeroPiacraKedv2Osszeg;
            }
            set
            {
                OnKIVAMunkaeroPiacraKedv2OsszegChanging(value);
                ReportPropertyChanging("KIVAMunkaeroPiacraKedv2Osszeg");
                // Stored independently of the first numbered amount, with its own change report.
                _KIVAMunkaeroPiacraKedv2Osszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAMunkaeroPiacraKedv2Osszeg");
                OnKIVAMunkaeroPiacraKedv2OsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAMunkaeroPiacraKedv2Osszeg;
        partial void OnKIVAMunkaeroPiacraKedv2OsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAMunkaeroPiacraKedv2OsszegChanged();
    
        /// <summary>
        /// First numbered nullable amount of the 3Gyer KIVA pair. It has no link to
        /// MunkaeroPiacra3GyerKedvOsszeg or to the 3Gyer flag.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAMunkaeroPiacra3Gyer1KedvOsszeg
        {
            get
            {
                return _KIVAMunkaeroPiacra3Gyer1KedvOsszeg;
            }
            set
            {
                OnKIVAMunkaeroPiacra3Gyer1KedvOsszegChanging(value);
                ReportPropertyChanging("KIVAMunkaeroPiacra3Gyer1KedvOsszeg");
                // Null is stored as null; no fallback value is put in its place.
                _KIVAMunkaeroPiacra3Gyer1KedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAMunkaeroPiacra3Gyer1KedvOsszeg");
                OnKIVAMunkaeroPiacra3Gyer1KedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAMunkaeroPiacra3Gyer1KedvOsszeg;
        partial void OnKIVAMunkaeroPiacra3Gyer1KedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAMunkaeroPiacra3Gyer1KedvOsszegChanged();
    
        /// <summary>
        /// Second numbered amount of the 3Gyer KIVA pair, with the same nullable rules as the
        /// first.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAMunkaeroPiacra3Gyer2KedvOsszeg
        {
            get
            {
                return _KIVAMunkaeroPiacra3Gyer2KedvOsszeg;
            }
            set
            {
                OnKIVAMunkaeroPiacra3Gyer2KedvOsszegChanging(value);
                ReportPropertyChanging("KIVAMunkaeroPiacra3Gyer2KedvOsszeg");
                // Only this amount is reported; the first 3Gyer amount keeps its value.
                _KIVAMunkaeroPiacra3Gyer2KedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAMunkaeroPiacra3Gyer2KedvOsszeg");
                OnKIVAMunkaeroPiacra3Gyer2KedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAMunkaeroPiacra3Gyer2KedvOsszeg;
        partial void OnKIVAMunkaeroPiacra3Gyer2KedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAMunkaeroPiacra3Gyer2KedvOsszegChanged();
    
        /// <summary>
        /// Non-nullable KIVA amount, unlike the nullable run above. Adding it to one of those lifts
        /// the result to decimal?, so KIVAMunkaltatoBerenKivuliOsszeg + KIVAKutatokUtaniKedvOsszeg
        /// is null when the second term is null.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal KIVAMunkaltatoBerenKivuliOsszeg
        {
            get
            {
                return _KIVAMunkaltatoBerenKivuliOsszeg;
            }
            set
            {
                OnKIVAMunkaltatoBerenKivuliOsszegChanging(value);
                ReportPropertyChanging("KIVAMunkaltatoBerenKivuliOsszeg");
                // Always stores a number; a fresh entity reads 0m here before any assignment.
                _KIVAMunkaltatoBerenKivuliOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAMunkaltatoBerenKivuliOsszeg");
                OnKIVAMunkaltatoBerenKivuliOsszegChanged();
            }
        }
        private global::System.Decimal _KIVAMunkaltatoBerenKivuliOsszeg;
        partial void OnKIVAMunkaltatoBerenKivuliOsszegChanging(global::System.Decimal value);
        partial void OnKIVAMunkaltatoBerenKivuliOsszegChanged();
    
        /// <summary>
        /// Non-nullable KIVA amount paired with KIVAMunkaltatoBerenKivuliOsszeg. On a fresh entity
        /// both are 0m, so their sum is 0m and never null.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal KIVAMunkaltatoNEMBerenKivuliOsszeg
        {
            get
            {
                return _KIVAMunkaltatoNEMBerenKivuliOsszeg;
            }
            set
            {
                OnKIVAMunkaltatoNEMBerenKivuliOsszegChanging(value);
                ReportPropertyChanging("KIVAMunkaltatoNEMBerenKivuliOsszeg");
                // Writes this amount alone; the BerenKivuli amount keeps its value.
                _KIVAMunkaltatoNEMBerenKivuliOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAMunkaltatoNEMBerenKivuliOsszeg");
                OnKIVAMunkaltatoNEMBerenKivuliOsszegChanged();
            }
        }
        private global::System.Decimal _KIVAMunkaltatoNEMBerenKivuliOsszeg;
        partial void OnKIVAMunkaltatoNEMBerenKivuliOsszegChanging(global::System.Decimal value);
        partial void OnKIVAMunkaltatoNEMBerenKivuliOsszegChanged();
    
        /// <summary>
        /// Nullable KIVA amount in a group of four Gyedet fields. Each has its own field, so a
        /// caller choosing one of them for a person leaves the other three as they were unless it
        /// clears them explicitly.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAGyedetKoveto1Ev2EvKedvOsszeg
        {
            get
            {
                return _KIVAGyedetKoveto1Ev2EvKedvOsszeg;
            }
            set
            {
                OnKIVAGyedetKoveto1Ev2EvKedvOsszegChanging(value);
                ReportPropertyChanging("KIVAGyedetKoveto1Ev2EvKedvOsszeg");
                // Storing a value here does not null out the other Gyedet amounts.
                _KIVAGyedetKoveto1Ev2EvKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAGyedetKoveto1Ev2EvKedvOsszeg");
                OnKIVAGyedetKoveto1Ev2EvKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAGyedetKoveto1Ev2EvKedvOsszeg;
        partial void OnKIVAGyedetKoveto1Ev2EvKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAGyedetKoveto1Ev2EvKedvOsszegChanged();
    
        /// <summary>
        /// Another nullable Gyedet amount, separate from KIVAGyedetKoveto1Ev2EvKedvOsszeg; both may
        /// hold values at once.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAGyedetKoveto3EvKedvOsszeg
        {
            get
            {
                return _KIVAGyedetKoveto3EvKedvOsszeg;
            }
            set
            {
                OnKIVAGyedetKoveto3EvKedvOsszegChanging(value);
                ReportPropertyChanging("KIVAGyedetKoveto3EvKedvOsszeg");
                // Null clears this amount only; the remaining Gyedet amounts are unaffected.
                _KIVAGyedetKoveto3EvKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAGyedetKoveto3EvKedvOsszeg");
                OnKIVAGyedetKoveto3EvKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAGyedetKoveto3EvKedvOsszeg;
        partial void OnKIVAGyedetKoveto3EvKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAGyedetKoveto3EvKedvOsszegChanged();
    
        /// <summary>
        /// Nullable Gyedet amount with the 3GY3Ev suffix, stored and reported independently of the
        /// 3GY2Ev amount that follows.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAGyedetKoveto3GY3EvKedvOsszeg
        {
            get
            {
                return _KIVAGyedetKoveto3GY3EvKedvOsszeg;
            }
            set
            {
                OnKIVAGyedetKoveto3GY3EvKedvOsszegChanging(value);
                ReportPropertyChanging("KIVAGyedetKoveto3GY3EvKedvOsszeg");
                // Tracking records old and new values for this property alone.
                _KIVAGyedetKoveto3GY3EvKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAGyedetKoveto3GY3EvKedvOsszeg");
                OnKIVAGyedetKoveto3GY3EvKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAGyedetKoveto3GY3EvKedvOsszeg;
        partial void OnKIVAGyedetKoveto3GY3EvKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAGyedetKoveto3GY3EvKedvOsszegChanged();
    
        /// <summary>
        /// Nullable Gyedet amount with the 3GY2Ev suffix. It can coexist with the 3GY3Ev value;
        /// nothing here limits the group to one non-null amount.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVAGyedetKoveto3GY2EvKedvOsszeg
        {
            get
            {
                return _KIVAGyedetKoveto3GY2EvKedvOsszeg;
            }
            set
            {
                OnKIVAGyedetKoveto3GY2EvKedvOsszegChanging(value);
                ReportPropertyChanging("KIVAGyedetKoveto3GY2EvKedvOsszeg");
                // Assigning it raises its own changing/changed pair without touching the other 3GY
                // amount.
                _KIVAGyedetKoveto3GY2EvKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVAGyedetKoveto3GY2EvKedvOsszeg");
                OnKIVAGyedetKoveto3GY2EvKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVAGyedetKoveto3GY2EvKedvOsszeg;
        partial void OnKIVAGyedetKoveto3GY2EvKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVAGyedetKoveto3GY2EvKedvOsszegChanged();
    
        /// <summary>
        /// Nullable KIVA amount, first of two TartosAllaskereso fields. Like the Gyedet group, each
        /// field is set and cleared independently.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVATartosAllaskereso1Ev2EvKedvOsszeg
        {
            get
            {
                return _KIVATartosAllaskereso1Ev2EvKedvOsszeg;
            }
            set
            {
                OnKIVATartosAllaskereso1Ev2EvKedvOsszegChanging(value);
                ReportPropertyChanging("KIVATartosAllaskereso1Ev2EvKedvOsszeg");
                // Only this amount is written; the 3Ev counterpart keeps its value.
                _KIVATartosAllaskereso1Ev2EvKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVATartosAllaskereso1Ev2EvKedvOsszeg");
                OnKIVATartosAllaskereso1Ev2EvKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVATartosAllaskereso1Ev2EvKedvOsszeg;
        partial void OnKIVATartosAllaskereso1Ev2EvKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVATartosAllaskereso1Ev2EvKedvOsszegChanged();
    
        /// <summary>
        /// Second TartosAllaskereso amount. If both are non-null, a lifted sum adds them, e.g. 400m
        /// + 600m gives 1000m.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KIVATartosAllaskereso3EvKedvOsszeg
        {
            get
            {
                return _KIVATartosAllaskereso3EvKedvOsszeg;
            }
            set
            {
                OnKIVATartosAllaskereso3EvKedvOsszegChanging(value);
                ReportPropertyChanging("KIVATartosAllaskereso3EvKedvOsszeg");
                // A null assignment is kept as null, so readers can tell it apart from 0m.
                _KIVATartosAllaskereso3EvKedvOsszeg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KIVATartosAllaskereso3EvKedvOsszeg");
                OnKIVATartosAllaskereso3EvKedvOsszegChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _KIVATartosAllaskereso3EvKedvOsszeg;
        partial void OnKIVATartosAllaskereso3EvKedvOsszegChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnKIVATartosAllaskereso3EvKedvOsszegChanged();
    
        /// <summary>
        /// Nullable flag. Read with GetValueOrDefault(), null becomes false, while a test with ==
        /// false is false for null; the two readings differ exactly when the flag is unset.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> MgOstJarulekfizNemKotelezett
        {
            get
            {
                return _MgOstJarulekfizNemKotelezett;
            }
            set
            {
                OnMgOstJarulekfizNemKotelezettChanging(value);
                ReportPropertyChanging("MgOstJarulekfizNemKotelezett");
                // Null, true and false all reach the field unchanged, as the model marks the
                // column nullable.
                _MgOstJarulekfizNemKotelezett = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MgOstJarulekfizNemKotelezett");
                OnMgOstJarulekfizNemKotelezettChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _MgOstJarulekfizNemKotelezett;
        partial void OnMgOstJarulekfizNemKotelezettChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnMgOstJarulekfizNemKotelezettChanged();
    
        /// <summary>
        /// Nullable flag with its own field and notifications; no amount or date property in this
        /// class reads it.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> FEOR9esKedvezmeny
        {
            get
            {
                return _FEOR9esKedvezmeny;
            }
            set
            {
                OnFEOR9esKedvezmenyChanging(value);
                ReportPropertyChanging("FEOR9esKedvezmeny");
                // Only this flag is reported as changed; no other field is set from it.
                _FEOR9esKedvezmeny = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FEOR9esKedvezmeny");
                OnFEOR9esKedvezmenyChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _FEOR9esKedvezmeny;
        partial void OnFEOR9esKedvezmenyChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnFEOR9esKedvezmenyChanged();
    
        /// <summary>
        /// Nullable flag. A negation such as !TbjszerintNemBiztositott is a bool? that stays null
        /// when the flag is null, so an if needs == true, == false or a default to compile and to
        /// handle the unset case.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> TbjszerintNemBiztositott
        {
            get
            {
                return _TbjszerintNemBiztositott;
            }
            set
            {
                OnTbjszerintNemBiztositottChanging(value);
                ReportPropertyChanging("TbjszerintNemBiztositott");
                // A null written here stays null in the field, so the flag's unknown state
                // survives a round trip.
                _TbjszerintNemBiztositott = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TbjszerintNemBiztositott");
                OnTbjszerintNemBiztositottChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _TbjszerintNemBiztositott;
        partial void OnTbjszerintNemBiztositottChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnTbjszerintNemBiztositottChanged();
    
        /// <summary>
        /// Nullable flag that shares a stem with Anya4GyermekKedvKezdete and Anya4GyermekKedvVege.
        /// Setting it fills neither date, and the dates do not set it.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> JarAnya4GyermekKedvezmeny
        {
            get
            {
                return _JarAnya4GyermekKedvezmeny;
            }
            set
            {
                OnJarAnya4GyermekKedvezmenyChanging(value);
                ReportPropertyChanging("JarAnya4GyermekKedvezmeny");
                // The flag alone changes; its start and end dates keep their values.
                _JarAnya4GyermekKedvezmeny = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("JarAnya4GyermekKedvezmeny");
                OnJarAnya4GyermekKedvezmenyChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _JarAnya4GyermekKedvezmeny;
        partial void OnJarAnya4GyermekKedvezmenyChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnJarAnya4GyermekKedvezmenyChanged();
    
        /// <summary>
        /// Nullable start date for the Anya4Gyermek range. Nothing here checks it against
        /// Anya4GyermekKedvVege or against the JarAnya4GyermekKedvezmeny flag.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> Anya4GyermekKedvKezdete
        {
            get
            {
                return _Anya4GyermekKedvKezdete;
            }
            set
            {
                OnAnya4GyermekKedvKezdeteChanging(value);
                ReportPropertyChanging("Anya4GyermekKedvKezdete");
                // A start later than the stored end is accepted, since this setter reads no other
                // field.
                _Anya4GyermekKedvKezdete = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Anya4GyermekKedvKezdete");
                OnAnya4GyermekKedvKezdeteChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _Anya4GyermekKedvKezdete;
        partial void OnAnya4GyermekKedvKezdeteChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnAnya4GyermekKedvKezdeteChanged();
    
        /// <summary>
        /// Nullable end date of the Anya4Gyermek range. With the start set and this null, a check
        /// such as d &lt;= Anya4GyermekKedvVege is false for every DateTime d, so an open end never
        /// tests as containing d.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> Anya4GyermekKedvVege
        {
            get
            {
                return _Anya4GyermekKedvVege;
            }
            set
            {
                OnAnya4GyermekKedvVegeChanging(value);
                ReportPropertyChanging("Anya4GyermekKedvVege");
                // Stores the end date as given. Clearing it to null leaves the start date and the
                // flag as they were.
                _Anya4GyermekKedvVege = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Anya4GyermekKedvVege");
                OnAnya4GyermekKedvVegeChanged();
            }
        }
        /// <summary>
        /// Null by default; with its start field, also null, a fresh entity holds no Anya4Gyermek
        /// range.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> _Anya4GyermekKedvVege;
        partial void OnAnya4GyermekKedvVegeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnAnya4GyermekKedvVegeChanged();
    }

    #endregion
    
    #endregion
}

/*
 * Holds one SZAMFEJT row as an Entity Framework ObjectContext entity: each public property maps
 * one scalar column and keeps its value in a private backing field. Every setter runs the same
 * three steps. ReportPropertyChanging comes first, then the value is stored through
 * StructuralObject.SetValidValue, then ReportPropertyChanged. This is how the ObjectStateManager
 * learns the original value and marks the column modified, so SaveChanges writes only properties
 * changed through their setters. The class checks no rules between fields; each property is stored
 * independently.
 */
namespace Ber.ElozoEviDB
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    public partial class SZAMFEJT : EntityObject
    {
        #region Primitive Properties

        /// <summary>
        /// EntityKeyProperty=false keeps this column out of the entity key, so it may change after
        /// the object is attached. EF refuses changes to key properties of a tracked entity.
        /// IsNullable=true matches the Nullable&lt;decimal&gt; type, so null is a storable value
        /// meaning "no value".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> ElteroBeosztasKulonbozet
        {
            // The getter returns the backing field with no conversion, lazy loading or context
            // access, so reading never changes tracking state.
            get
            {
                return _ElteroBeosztasKulonbozet;
            }
            set
            {
                // This must run before the field is assigned. The tracker records the current
                // value here as the original for the UPDATE, and PropertyChanging listeners still
                // see the old value.
                this.ReportPropertyChanging("ElteroBeosztasKulonbozet");
                // For a Nullable<decimal>, SetValidValue hands back the value as given. Null is
                // accepted and nothing is rounded here, so any scale limit is applied only by the
                // store on save.
                _ElteroBeosztasKulonbozet = StructuralObject.SetValidValue(value);
                // Runs after the assignment. It marks the property modified in its
                // ObjectStateEntry and raises PropertyChanged. EF expects it to pair with the
                // preceding ReportPropertyChanging for the same name, and the string must match
                // the mapped property name exactly.
                this.ReportPropertyChanged("ElteroBeosztasKulonbozet");
            }
        }
        /// <summary>
        /// Writing this field directly bypasses both notifications. The change stays invisible to
        /// the tracker and to SaveChanges until a setter runs.
        /// </summary>
        private Nullable<decimal> _ElteroBeosztasKulonbozet;

        /// <summary>
        /// EdmScalarProperty is the short form of the same attribute the other properties spell
        /// out. IsNullable=false with a plain decimal means a newly constructed entity reads 0 here
        /// until something assigns it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal AtalanyAdoTargyhaviAdoalap
        {
            get
            {
                // Returns the stored value; the value 0 cannot tell "never set" from "set to
                // zero".
                return _AtalanyAdoTargyhaviAdoalap;
            }
            set
            {
                this.ReportPropertyChanging("AtalanyAdoTargyhaviAdoalap");
                // SetValidValue returns a non-null decimal as given, so a value such as 12345.678
                // reaches the store unchanged and the column's scale decides what is kept.
                _AtalanyAdoTargyhaviAdoalap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AtalanyAdoTargyhaviAdoalap");
            }
        }
        private decimal _AtalanyAdoTargyhaviAdoalap;

        /// <summary>
        /// Non-nullable bool: a new entity reads false until assigned, and an unset flag is stored
        /// the same as an explicit false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool MunkaviszonyNemFizetMPiaciJar
        {
            get
            {
                // Plain read of the cached flag; no query is issued.
                return _MunkaviszonyNemFizetMPiaciJar;
            }
            set
            {
                this.ReportPropertyChanging("MunkaviszonyNemFizetMPiaciJar");
                // A bool passes through SetValidValue unchanged. Only the two notifications around
                // it do real work.
                _MunkaviszonyNemFizetMPiaciJar = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MunkaviszonyNemFizetMPiaciJar");
            }
        }
        private bool _MunkaviszonyNemFizetMPiaciJar;

        /// <summary>
        /// Nullable DateTime column: null means no date stored. No partner start-date property
        /// appears here; the value stands alone in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GyedetKovetoKedvDatumig
        {
            get
            {
                // Returns whatever DateTime was assigned, including any time-of-day part, since
                // nothing strips it.
                return _GyedetKovetoKedvDatumig;
            }
            set
            {
                this.ReportPropertyChanging("GyedetKovetoKedvDatumig");
                // SetValidValue keeps the DateTime and its Kind as passed. Values outside the
                // store's date range are rejected only at save time, not here.
                _GyedetKovetoKedvDatumig = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKovetoKedvDatumig");
            }
        }
        private Nullable<global::System.DateTime> _GyedetKovetoKedvDatumig;

        /// <summary>
        /// Non-nullable flag; defaults to false on a new object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool KATAMagasabbAdoValasztasa
        {
            get
            {
                return _KATAMagasabbAdoValasztasa;
            }
            set
            {
                // Same pattern as every setter here: Changing, assign, Changed. Reordering these
                // steps would record the new value as the original.
                this.ReportPropertyChanging("KATAMagasabbAdoValasztasa");
                _KATAMagasabbAdoValasztasa = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KATAMagasabbAdoValasztasa");
            }
        }
        private bool _KATAMagasabbAdoValasztasa;

        /// <summary>
        /// Non-nullable flag read together by name with DoktorjeloltUtaniKedvDatumtol and
        /// DoktorjeloltUtaniKedvOsszeg. This class never reads or sets one of them from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool DoktorjeloltUtaniKedv
        {
            get
            {
                return _DoktorjeloltUtaniKedv;
            }
            set
            {
                this.ReportPropertyChanging("DoktorjeloltUtaniKedv");
                // Assigning false does not clear the related date or amount; each keeps its own
                // value.
                _DoktorjeloltUtaniKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DoktorjeloltUtaniKedv");
            }
        }
        private bool _DoktorjeloltUtaniKedv;

        /// <summary>
        /// Nullable start date for the DoktorjeloltUtaniKedv group. It can be set whether or not
        /// the flag above is true, and the class accepts either combination.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DoktorjeloltUtaniKedvDatumtol
        {
            get
            {
                return _DoktorjeloltUtaniKedvDatumtol;
            }
            set
            {
                this.ReportPropertyChanging("DoktorjeloltUtaniKedvDatumtol");
                // A null here is a normal stored state, not an error.
                _DoktorjeloltUtaniKedvDatumtol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DoktorjeloltUtaniKedvDatumtol");
            }
        }
        private Nullable<global::System.DateTime> _DoktorjeloltUtaniKedvDatumtol;

        /// <summary>
        /// Nullable amount: null and 0 are distinct values, and both can be saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> DoktorjeloltUtaniKedvOsszeg
        {
            get
            {
                return _DoktorjeloltUtaniKedvOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("DoktorjeloltUtaniKedvOsszeg");
                // Any decimal, including a negative one, is accepted; no range check exists in
                // this setter.
                _DoktorjeloltUtaniKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DoktorjeloltUtaniKedvOsszeg");
            }
        }
        private Nullable<decimal> _DoktorjeloltUtaniKedvOsszeg;

        /// <summary>
        /// Non-nullable flag, false by default on a new entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool CsaladiKedvJarulekokbol
        {
            get
            {
                return _CsaladiKedvJarulekokbol;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvJarulekokbol");
                // Changing the flag does not recompute any of the CsaladiKedv amounts below.
                _CsaladiKedvJarulekokbol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvJarulekokbol");
            }
        }
        private bool _CsaladiKedvJarulekokbol;

        /// <summary>
        /// Non-nullable flag with the usual false default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool EKHOsKozteherTeljesites
        {
            get
            {
                return _EKHOsKozteherTeljesites;
            }
            set
            {
                this.ReportPropertyChanging("EKHOsKozteherTeljesites");
                // Only this column is marked modified; no other property of the row changes as a
                // side effect.
                _EKHOsKozteherTeljesites = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EKHOsKozteherTeljesites");
            }
        }
        private bool _EKHOsKozteherTeljesites;

        /// <summary>
        /// First of three Alap/Osszeg pairs (Nyugdijjar, Penzbenijar, Termbenijar). They are plain
        /// stored values; no code here derives an Osszeg from its Alap.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CsaladiKedvNyugdijjarAlap
        {
            get
            {
                // Returns the stored base; 0 on a new entity.
                return _CsaladiKedvNyugdijjarAlap;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvNyugdijjarAlap");
                // Setting the base leaves CsaladiKedvNyugdijjarOsszeg untouched, so keeping the
                // pair in step is up to the code that fills them.
                _CsaladiKedvNyugdijjarAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvNyugdijjarAlap");
            }
        }
        private decimal _CsaladiKedvNyugdijjarAlap;

        /// <summary>
        /// Stored independently of CsaladiKedvNyugdijjarAlap, even though they share a name prefix.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CsaladiKedvNyugdijjarOsszeg
        {
            get
            {
                return _CsaladiKedvNyugdijjarOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvNyugdijjarOsszeg");
                // Non-nullable decimal, so null can never be assigned through this property.
                _CsaladiKedvNyugdijjarOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvNyugdijjarOsszeg");
            }
        }
        private decimal _CsaladiKedvNyugdijjarOsszeg;

        /// <summary>
        /// Base of the Penzbenijar pair; defaults to 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CsaladiKedvPenzbenijarAlap
        {
            get
            {
                return _CsaladiKedvPenzbenijarAlap;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvPenzbenijarAlap");
                // Like the other decimals, the value passes through SetValidValue unchanged.
                _CsaladiKedvPenzbenijarAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvPenzbenijarAlap");
            }
        }
        private decimal _CsaladiKedvPenzbenijarAlap;

        /// <summary>
        /// Amount of the Penzbenijar pair, stored independently of its base.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CsaladiKedvPenzbenijarOsszeg
        {
            get
            {
                return _CsaladiKedvPenzbenijarOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvPenzbenijarOsszeg");
                // Marks only this column modified.
                _CsaladiKedvPenzbenijarOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvPenzbenijarOsszeg");
            }
        }
        private decimal _CsaladiKedvPenzbenijarOsszeg;

        /// <summary>
        /// Base of the Termbenijar pair.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CsaladiKedvTermbenijarAlap
        {
            get
            {
                return _CsaladiKedvTermbenijarAlap;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvTermbenijarAlap");
                // No link to the other pairs; each pair is updated on its own.
                _CsaladiKedvTermbenijarAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvTermbenijarAlap");
            }
        }
        private decimal _CsaladiKedvTermbenijarAlap;

        /// <summary>
        /// Amount of the Termbenijar pair.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CsaladiKedvTermbenijarOsszeg
        {
            get
            {
                return _CsaladiKedvTermbenijarOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvTermbenijarOsszeg");
                // Same three-step notification sequence as all other setters.
                _CsaladiKedvTermbenijarOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvTermbenijarOsszeg");
            }
        }
        private decimal _CsaladiKedvTermbenijarOsszeg;

        /// <summary>
        /// Flag heading a group with GyedetKoveto3GYKedvDatumtol, GyedetKoveto3GYKedvDatumig and
        /// GyedetKoveto3GYKedvOsszeg. The class does not enforce any relation among the four.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool GyedetKoveto3GYKedv
        {
            get
            {
                return _GyedetKoveto3GYKedv;
            }
            set
            {
                this.ReportPropertyChanging("GyedetKoveto3GYKedv");
                // Assigning false leaves the related dates and amount as they were.
                _GyedetKoveto3GYKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKoveto3GYKedv");
            }
        }
        private bool _GyedetKoveto3GYKedv;

        /// <summary>
        /// Nullable start date of the GyedetKoveto3GYKedv group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GyedetKoveto3GYKedvDatumtol
        {
            get
            {
                return _GyedetKoveto3GYKedvDatumtol;
            }
            set
            {
                this.ReportPropertyChanging("GyedetKoveto3GYKedvDatumtol");
                // Accepted without checking it against GyedetKoveto3GYKedvDatumig.
                _GyedetKoveto3GYKedvDatumtol = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKoveto3GYKedvDatumtol");
            }
        }
        private Nullable<global::System.DateTime> _GyedetKoveto3GYKedvDatumtol;

        /// <summary>
        /// Nullable end date. Nothing here stops it from being earlier than
        /// GyedetKoveto3GYKedvDatumtol, and such a pair is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GyedetKoveto3GYKedvDatumig
        {
            get
            {
                return _GyedetKoveto3GYKedvDatumig;
            }
            set
            {
                this.ReportPropertyChanging("GyedetKoveto3GYKedvDatumig");
                // Null is allowed and stores an open end.
                _GyedetKoveto3GYKedvDatumig = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKoveto3GYKedvDatumig");
            }
        }
        private Nullable<global::System.DateTime> _GyedetKoveto3GYKedvDatumig;

        /// <summary>
        /// Nullable amount for the same group; null is distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> GyedetKoveto3GYKedvOsszeg
        {
            get
            {
                return _GyedetKoveto3GYKedvOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("GyedetKoveto3GYKedvOsszeg");
                // Passed through SetValidValue unchanged.
                _GyedetKoveto3GYKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GyedetKoveto3GYKedvOsszeg");
            }
        }
        private Nullable<decimal> _GyedetKoveto3GYKedvOsszeg;

        /// <summary>
        /// First of five non-nullable TBEllatas_ decimals. Each defaults to 0 and is stored on its
        /// own, with no sum or cross-check computed here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TBEllatas_TGYESSZJAEloleg
        {
            get
            {
                return _TBEllatas_TGYESSZJAEloleg;
            }
            set
            {
                this.ReportPropertyChanging("TBEllatas_TGYESSZJAEloleg");
                // Setting this value does not affect the other TBEllatas_ columns.
                _TBEllatas_TGYESSZJAEloleg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TBEllatas_TGYESSZJAEloleg");
            }
        }
        private decimal _TBEllatas_TGYESSZJAEloleg;

        /// <summary>
        /// Second TBEllatas_ value; defaults to 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TBEllatas_TappenzSZJAEloleg
        {
            get
            {
                return _TBEllatas_TappenzSZJAEloleg;
            }
            set
            {
                this.ReportPropertyChanging("TBEllatas_TappenzSZJAEloleg");
                // Only this column is reported changed.
                _TBEllatas_TappenzSZJAEloleg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TBEllatas_TappenzSZJAEloleg");
            }
        }
        private decimal _TBEllatas_TappenzSZJAEloleg;

        /// <summary>
        /// Third TBEllatas_ value, independent of TBEllatas_TappenzSZJAEloleg despite the similar
        /// name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TBEllatas_BTappenzSZJAEloleg
        {
            get
            {
                return _TBEllatas_BTappenzSZJAEloleg;
            }
            set
            {
                this.ReportPropertyChanging("TBEllatas_BTappenzSZJAEloleg");
                // The same Changing, assign, Changed order applies here.
                _TBEllatas_BTappenzSZJAEloleg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TBEllatas_BTappenzSZJAEloleg");
            }
        }
        private decimal _TBEllatas_BTappenzSZJAEloleg;

        /// <summary>
        /// Fourth TBEllatas_ value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TBEllatas_GYEDSZJAEloleg
        {
            get
            {
                return _TBEllatas_GYEDSZJAEloleg;
            }
            set
            {
                this.ReportPropertyChanging("TBEllatas_GYEDSZJAEloleg");
                // No validation beyond the non-null decimal type.
                _TBEllatas_GYEDSZJAEloleg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TBEllatas_GYEDSZJAEloleg");
            }
        }
        private decimal _TBEllatas_GYEDSZJAEloleg;

        /// <summary>
        /// Fifth TBEllatas_ value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TBEllatas_GYEDNyugdijjarulekOsszeg
        {
            get
            {
                return _TBEllatas_GYEDNyugdijjarulekOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("TBEllatas_GYEDNyugdijjarulekOsszeg");
                // Stored as given; no rounding happens in the setter.
                _TBEllatas_GYEDNyugdijjarulekOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TBEllatas_GYEDNyugdijjarulekOsszeg");
            }
        }
        private decimal _TBEllatas_GYEDNyugdijjarulekOsszeg;

        /// <summary>
        /// Non-nullable decimal, 0 on a new entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CsaladiKedvSZJAIgenybeNemVett
        {
            get
            {
                return _CsaladiKedvSZJAIgenybeNemVett;
            }
            set
            {
                this.ReportPropertyChanging("CsaladiKedvSZJAIgenybeNemVett");
                // Independent of the CsaladiKedv Alap/Osszeg pairs above.
                _CsaladiKedvSZJAIgenybeNemVett = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CsaladiKedvSZJAIgenybeNemVett");
            }
        }
        private decimal _CsaladiKedvSZJAIgenybeNemVett;

        /// <summary>
        /// Nullable int: null means no identifier stored, which is different from 0. Callers must
        /// not read .Value without checking HasValue, or an InvalidOperationException follows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> BerelolegLevonasAzonosito
        {
            get
            {
                return _BerelolegLevonasAzonosito;
            }
            set
            {
                this.ReportPropertyChanging("BerelolegLevonasAzonosito");
                // Nothing here checks that the number refers to an existing row. No association
                // property is declared for it in this class.
                _BerelolegLevonasAzonosito = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BerelolegLevonasAzonosito");
            }
        }
        private Nullable<int> _BerelolegLevonasAzonosito;

        /// <summary>
        /// Non-nullable flag heading the HazasKedv group; false on a new entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool JarHazasKedvezmeny
        {
            get
            {
                return _JarHazasKedvezmeny;
            }
            set
            {
                this.ReportPropertyChanging("JarHazasKedvezmeny");
                // Setting false does not reset HazasKedvKezdete, HazasKedvVege or any HazasKedv
                // amount.
                _JarHazasKedvezmeny = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("JarHazasKedvezmeny");
            }
        }
        private bool _JarHazasKedvezmeny;

        /// <summary>
        /// Nullable start date of the HazasKedv group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HazasKedvKezdete
        {
            get
            {
                return _HazasKedvKezdete;
            }
            set
            {
                this.ReportPropertyChanging("HazasKedvKezdete");
                // Not compared with HazasKedvVege on assignment.
                _HazasKedvKezdete = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HazasKedvKezdete");
            }
        }
        private Nullable<global::System.DateTime> _HazasKedvKezdete;

        /// <summary>
        /// Nullable end date; any value, including one before HazasKedvKezdete, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HazasKedvVege
        {
            get
            {
                return _HazasKedvVege;
            }
            set
            {
                this.ReportPropertyChanging("HazasKedvVege");
                // Null stores no end date.
                _HazasKedvVege = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HazasKedvVege");
            }
        }
        private Nullable<global::System.DateTime> _HazasKedvVege;

        /// <summary>
        /// Non-nullable decimal. Nothing in this class caps HazasKedvezmenyErteke or the other
        /// HazasKedv amounts by it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal HazasKedvMaxOsszeg
        {
            get
            {
                return _HazasKedvMaxOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("HazasKedvMaxOsszeg");
                // Stored as given, 0 by default.
                _HazasKedvMaxOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HazasKedvMaxOsszeg");
            }
        }
        private decimal _HazasKedvMaxOsszeg;

        /// <summary>
        /// Non-nullable flag with the usual false default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool FEOR9VEletkoerAlapjanTiltas
        {
            get
            {
                return _FEOR9VEletkoerAlapjanTiltas;
            }
            set
            {
                this.ReportPropertyChanging("FEOR9VEletkoerAlapjanTiltas");
                // Same notification sequence; only this column becomes modified.
                _FEOR9VEletkoerAlapjanTiltas = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FEOR9VEletkoerAlapjanTiltas");
            }
        }
        private bool _FEOR9VEletkoerAlapjanTiltas;

        /// <summary>
        /// Three-state flag: true, false or null. A null value makes .Value throw, and a test like
        /// == true treats null the same as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> FelhalmozottCsaladiEsHazasKedvIgenybeveszi
        {
            get
            {
                return _FelhalmozottCsaladiEsHazasKedvIgenybeveszi;
            }
            set
            {
                this.ReportPropertyChanging("FelhalmozottCsaladiEsHazasKedvIgenybeveszi");
                // SetValidValue accepts null because the type is nullable.
                _FelhalmozottCsaladiEsHazasKedvIgenybeveszi = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FelhalmozottCsaladiEsHazasKedvIgenybeveszi");
            }
        }
        private Nullable<bool> _FelhalmozottCsaladiEsHazasKedvIgenybeveszi;

        /// <summary>
        /// Non-nullable decimal in the HazasKedv group; 0 until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal HazasKedvezmenyErteke
        {
            get
            {
                return _HazasKedvezmenyErteke;
            }
            set
            {
                this.ReportPropertyChanging("HazasKedvezmenyErteke");
                // Independent of HazasKedvMaxOsszeg, so no limit is applied here.
                _HazasKedvezmenyErteke = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HazasKedvezmenyErteke");
            }
        }
        private decimal _HazasKedvezmenyErteke;

        /// <summary>
        /// Non-nullable decimal; its name is used exactly as spelled, and it must match the mapped
        /// property name for the notifications to work.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozoekbolFelhasnzaltHazasKedv
        {
            get
            {
                return _ElozoekbolFelhasnzaltHazasKedv;
            }
            set
            {
                this.ReportPropertyChanging("ElozoekbolFelhasnzaltHazasKedv");
                // The name string passed to both Report calls must stay identical to the property
                // name above.
                _ElozoekbolFelhasnzaltHazasKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozoekbolFelhasnzaltHazasKedv");
            }
        }
        private decimal _ElozoekbolFelhasnzaltHazasKedv;

        /// <summary>
        /// Counterpart of ElozoekbolFelhasnzaltHazasKedv with the same spelling. The two values are
        /// stored separately and nothing here makes them add up.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozoekbolFelNEMhasnzaltHazasKedv
        {
            get
            {
                return _ElozoekbolFelNEMhasnzaltHazasKedv;
            }
            set
            {
                this.ReportPropertyChanging("ElozoekbolFelNEMhasnzaltHazasKedv");
                // Stored as given; 0 by default.
                _ElozoekbolFelNEMhasnzaltHazasKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozoekbolFelNEMhasnzaltHazasKedv");
            }
        }
        private decimal _ElozoekbolFelNEMhasnzaltHazasKedv;

        /// <summary>
        /// Non-nullable decimal; 0 on a new entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal HazasKedvIgenybeNemVettErteke
        {
            get
            {
                return _HazasKedvIgenybeNemVettErteke;
            }
            set
            {
                this.ReportPropertyChanging("HazasKedvIgenybeNemVettErteke");
                // No link to the other HazasKedv values is maintained.
                _HazasKedvIgenybeNemVettErteke = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HazasKedvIgenybeNemVettErteke");
            }
        }
        private decimal _HazasKedvIgenybeNemVettErteke;

        /// <summary>
        /// Non-nullable decimal stored independently of HazasKedvIgenybeNemVettErteke.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozolegIgenybeNemVettHazasKedv
        {
            get
            {
                return _ElozolegIgenybeNemVettHazasKedv;
            }
            set
            {
                this.ReportPropertyChanging("ElozolegIgenybeNemVettHazasKedv");
                // The usual Changing, assign, Changed order.
                _ElozolegIgenybeNemVettHazasKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozolegIgenybeNemVettHazasKedv");
            }
        }
        private decimal _ElozolegIgenybeNemVettHazasKedv;

        /// <summary>
        /// Nullable string column: the second argument true to SetValidValue lets null through.
        /// That call checks only for null, not length or content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string EgyszKotelezoenFizBer
        {
            get
            {
                return _EgyszKotelezoenFizBer;
            }
            set
            {
                this.ReportPropertyChanging("EgyszKotelezoenFizBer");
                // An empty string and null are different stored values here.
                _EgyszKotelezoenFizBer = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("EgyszKotelezoenFizBer");
            }
        }
        private string _EgyszKotelezoenFizBer;

        /// <summary>
        /// Three-state flag; null is a valid stored state separate from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> NincsSzochoEsEgyeniJarulek
        {
            get
            {
                return _NincsSzochoEsEgyeniJarulek;
            }
            set
            {
                this.ReportPropertyChanging("NincsSzochoEsEgyeniJarulek");
                // Nullable bool passes through SetValidValue unchanged.
                _NincsSzochoEsEgyeniJarulek = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NincsSzochoEsEgyeniJarulek");
            }
        }
        private Nullable<bool> _NincsSzochoEsEgyeniJarulek;

        /// <summary>
        /// Non-nullable string: SetValidValue with false throws a ConstraintException when null is
        /// assigned. The backing field still starts as null on a newly constructed entity until a
        /// value is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string MinimumJarulekAlapTagSzocho
        {
            get
            {
                return _MinimumJarulekAlapTagSzocho;
            }
            set
            {
                this.ReportPropertyChanging("MinimumJarulekAlapTagSzocho");
                // Because the exception is thrown before the field changes, a rejected null leaves
                // the old value in place. The PropertyChanging notification has already been
                // raised at that point.
                _MinimumJarulekAlapTagSzocho = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("MinimumJarulekAlapTagSzocho");
            }
        }
        private string _MinimumJarulekAlapTagSzocho;

        /// <summary>
        /// Nullable string; null is accepted by SetValidValue(value, true).
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SZJALenemvonhatoKod
        {
            get
            {
                return _SZJALenemvonhatoKod;
            }
            set
            {
                this.ReportPropertyChanging("SZJALenemvonhatoKod");
                // No format check on the code is made here; any string is stored.
                _SZJALenemvonhatoKod = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SZJALenemvonhatoKod");
            }
        }
        private string _SZJALenemvonhatoKod;

        /// <summary>
        /// Three-state flag; null, false and true are all storable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> SzakmunkasTanuloAdomentesOsszegSZJAKezi
        {
            get
            {
                return _SzakmunkasTanuloAdomentesOsszegSZJAKezi;
            }
            set
            {
                this.ReportPropertyChanging("SzakmunkasTanuloAdomentesOsszegSZJAKezi");
                // Same pattern as the other Nullable<bool> setters.
                _SzakmunkasTanuloAdomentesOsszegSZJAKezi = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakmunkasTanuloAdomentesOsszegSZJAKezi");
            }
        }
        private Nullable<bool> _SzakmunkasTanuloAdomentesOsszegSZJAKezi;

        /// <summary>
        /// Non-nullable string, so assigning null throws a ConstraintException. A new entity reads
        /// null here until the setter is called.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string GyorsVAzon
        {
            get
            {
                return _GyorsVAzon;
            }
            set
            {
                this.ReportPropertyChanging("GyorsVAzon");
                // An empty string passes this check, because only null is rejected.
                _GyorsVAzon = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GyorsVAzon");
            }
        }
        private string _GyorsVAzon;

        /// <summary>
        /// Nullable decimal; a non-whole value such as 2.5 is accepted, since the type is decimal
        /// rather than int.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> SzakmKiesoMunkanapSzama
        {
            get
            {
                return _SzakmKiesoMunkanapSzama;
            }
            set
            {
                this.ReportPropertyChanging("SzakmKiesoMunkanapSzama");
                // Stored unchanged; any scale limit comes from the column at save time.
                _SzakmKiesoMunkanapSzama = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakmKiesoMunkanapSzama");
            }
        }
        private Nullable<decimal> _SzakmKiesoMunkanapSzama;

        /// <summary>
        /// Three-state flag; null is distinct from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> KozfoglMunkszunDijazas
        {
            get
            {
                return _KozfoglMunkszunDijazas;
            }
            set
            {
                this.ReportPropertyChanging("KozfoglMunkszunDijazas");
                // Only this column is marked modified.
                _KozfoglMunkszunDijazas = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KozfoglMunkszunDijazas");
            }
        }
        private Nullable<bool> _KozfoglMunkszunDijazas;

        /// <summary>
        /// Nullable DateTime: null means no value is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EmailbanElkuldveDatum
        {
            get
            {
                return _EmailbanElkuldveDatum;
            }
            set
            {
                this.ReportPropertyChanging("EmailbanElkuldveDatum");
                // The DateTime is kept with its time-of-day and Kind exactly as passed.
                _EmailbanElkuldveDatum = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EmailbanElkuldveDatum");
            }
        }
        private Nullable<global::System.DateTime> _EmailbanElkuldveDatum;

        /// <summary>
        /// Nullable decimal; null and 0 are distinct stored states.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> SzochoKedv000SzazAlap
        {
            get
            {
                return _SzochoKedv000SzazAlap;
            }
            set
            {
                this.ReportPropertyChanging("SzochoKedv000SzazAlap");
                // Passed through SetValidValue without rounding.
                _SzochoKedv000SzazAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzochoKedv000SzazAlap");
            }
        }
        private Nullable<decimal> _SzochoKedv000SzazAlap;

        /// <summary>
        /// Three-state flag; reading .Value on null throws.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> KIVAMagasabbAlap
        {
            get
            {
                return _KIVAMagasabbAlap;
            }
            set
            {
                this.ReportPropertyChanging("KIVAMagasabbAlap");
                // The same notification pair as every other setter.
                _KIVAMagasabbAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KIVAMagasabbAlap");
            }
        }
        private Nullable<bool> _KIVAMagasabbAlap;

        /// <summary>
        /// Three-state flag, the last mapped scalar in this partial class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> FejlesztoFoglalkoztatas
        {
            get
            {
                return _FejlesztoFoglalkoztatas;
            }
            set
            {
                this.ReportPropertyChanging("FejlesztoFoglalkoztatas");
                // As everywhere above, this setter must keep Changing before the assignment and
                // Changed after it, so that tracking records the original value correctly.
                _FejlesztoFoglalkoztatas = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FejlesztoFoglalkoztatas");
            }
        }
        private Nullable<bool> _FejlesztoFoglalkoztatas;

        #endregion
    }
}

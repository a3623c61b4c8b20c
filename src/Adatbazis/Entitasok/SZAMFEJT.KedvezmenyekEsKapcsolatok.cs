/*
 * Holds one portion of the mapped columns and relationships of the SZAMFEJT entity, an Entity
 * Framework EntityObject whose other members live in further parts of the partial class. Each
 * scalar property keeps its value in a private backing field and sends every write through the
 * same three steps: tell the change tracker a change is coming, store the value via
 * StructuralObject.SetValidValue, then report the change as done. The ObjectContext can then
 * record which columns to write on the next SaveChanges. The navigation properties have no fields
 * of their own and read and write through the RelationshipManager, using the relationship and role
 * names given in the model attributes.
 */
namespace Ber {
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    

    public partial class SZAMFEJT : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// A nullable decimal mapped with IsNullable=true, so its column may hold NULL. A newly
        /// constructed instance starts at null, not 0, so callers have to check HasValue or
        /// coalesce before doing arithmetic with it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> INTCegetTerheloTbJarulekOsszeg
        {
            get
            {
                // Returns the backing field as is. Reading never touches the change tracker or the
                // database, so it is cheap and has no side effects.
                return _INTCegetTerheloTbJarulekOsszeg;
            }
            set
            {
                // This call must run before the field is overwritten so the tracker can keep the
                // current value as the original. The string must match the mapped property name
                // exactly, or the tracker cannot find the member it is asked about.
                this.ReportPropertyChanging("INTCegetTerheloTbJarulekOsszeg");
                // For Nullable<decimal> the library overload returns its argument unchanged, null
                // included, so this line stores exactly what the caller passed.
                _INTCegetTerheloTbJarulekOsszeg = StructuralObject.SetValidValue(value);
                // Runs after the assignment. It raises PropertyChanged for bound listeners and,
                // when a context tracks this entity, records the property as modified. When no
                // context is attached, no state is recorded.
                this.ReportPropertyChanged("INTCegetTerheloTbJarulekOsszeg");
            }
        }
        /// <summary>
        /// Writing this field directly skips both notifications, so an attached context would not
        /// see the change and SaveChanges would not write it.
        /// </summary>
        private Nullable<decimal> _INTCegetTerheloTbJarulekOsszeg;
    
        /// <summary>
        /// Nullable&lt;bool&gt; has three states: true, false and null, where null is stored as
        /// NULL. A test such as value == true treats null the same as false, and so does
        /// GetValueOrDefault().
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi
        {
            get
            {
                return _SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi;
            }
            set
            {
                this.ReportPropertyChanging("SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi");
                _SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi");
            }
        }
        private Nullable<bool> _SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi;
    
        /// <summary>
        /// Like KulfoldiIdoszakJarulekAlap below, this is a nullable decimal. An unset value stays
        /// null and is lost from a sum unless coalesced: in C#, 100m + null gives null, not 100m.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> KeziKulfoldonDolgozikJarulekAlap
        {
            get
            {
                return _KeziKulfoldonDolgozikJarulekAlap;
            }
            set
            {
                this.ReportPropertyChanging("KeziKulfoldonDolgozikJarulekAlap");
                _KeziKulfoldonDolgozikJarulekAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KeziKulfoldonDolgozikJarulekAlap");
            }
        }
        private Nullable<decimal> _KeziKulfoldonDolgozikJarulekAlap;
    
        /// <summary>
        /// Stored and tracked separately from KeziKulfoldonDolgozikJarulekAlap. Setting one never
        /// changes the other, so any link between them is up to the code that fills them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> KulfoldiIdoszakJarulekAlap
        {
            get
            {
                return _KulfoldiIdoszakJarulekAlap;
            }
            set
            {
                this.ReportPropertyChanging("KulfoldiIdoszakJarulekAlap");
                _KulfoldiIdoszakJarulekAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KulfoldiIdoszakJarulekAlap");
            }
        }
        private Nullable<decimal> _KulfoldiIdoszakJarulekAlap;
    
        /// <summary>
        /// A plain decimal with IsNullable=false. The CLR default is 0, so a new instance that
        /// never has this set is inserted as 0 rather than NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal SzemelyiKedvErteke
        {
            get
            {
                return _SzemelyiKedvErteke;
            }
            set
            {
                this.ReportPropertyChanging("SzemelyiKedvErteke");
                _SzemelyiKedvErteke = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzemelyiKedvErteke");
            }
        }
        private decimal _SzemelyiKedvErteke;
    
        /// <summary>
        /// Unlike the nullable properties above, 0 is the only way to say "nothing" here, because
        /// there is no unset state to tell apart from zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozoekbolFelNEMhasnzaltSzemelyiKedv
        {
            get
            {
                return _ElozoekbolFelNEMhasnzaltSzemelyiKedv;
            }
            set
            {
                this.ReportPropertyChanging("ElozoekbolFelNEMhasnzaltSzemelyiKedv");
                _ElozoekbolFelNEMhasnzaltSzemelyiKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozoekbolFelNEMhasnzaltSzemelyiKedv");
            }
        }
        private decimal _ElozoekbolFelNEMhasnzaltSzemelyiKedv;
    
        /// <summary>
        /// Another plain decimal. Its setter follows the same sequence as every other scalar
        /// property, so assigning it on an attached entity marks it for update just like the
        /// others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozoekbolFelhasnzaltSzemelyiKedv
        {
            get
            {
                return _ElozoekbolFelhasnzaltSzemelyiKedv;
            }
            set
            {
                this.ReportPropertyChanging("ElozoekbolFelhasnzaltSzemelyiKedv");
                _ElozoekbolFelhasnzaltSzemelyiKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozoekbolFelhasnzaltSzemelyiKedv");
            }
        }
        private decimal _ElozoekbolFelhasnzaltSzemelyiKedv;
    
        /// <summary>
        /// Each of these decimals is tracked on its own. Nothing in this class keeps them
        /// consistent with each other, so any relation between them is maintained by the
        /// calculating code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal SzemelyiKedvIgenybeNemVettErteke
        {
            get
            {
                return _SzemelyiKedvIgenybeNemVettErteke;
            }
            set
            {
                this.ReportPropertyChanging("SzemelyiKedvIgenybeNemVettErteke");
                _SzemelyiKedvIgenybeNemVettErteke = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzemelyiKedvIgenybeNemVettErteke");
            }
        }
        private decimal _SzemelyiKedvIgenybeNemVettErteke;
    
        /// <summary>
        /// Non-nullable, so the context always sends a concrete number for this column on insert; a
        /// skipped assignment shows up as 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ElozolegIgenybeNemVettSzemelyiKedv
        {
            get
            {
                return _ElozolegIgenybeNemVettSzemelyiKedv;
            }
            set
            {
                this.ReportPropertyChanging("ElozolegIgenybeNemVettSzemelyiKedv");
                _ElozolegIgenybeNemVettSzemelyiKedv = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElozolegIgenybeNemVettSzemelyiKedv");
            }
        }
        private decimal _ElozolegIgenybeNemVettSzemelyiKedv;
    
        /// <summary>
        /// Decimal keeps fractional values exactly, so 7.5 is stored without binary rounding. The
        /// precision and scale of the database column still limit what survives a save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal NemFizTavOrakAmiMunkanapSzemelyesNaptarban
        {
            get
            {
                return _NemFizTavOrakAmiMunkanapSzemelyesNaptarban;
            }
            set
            {
                this.ReportPropertyChanging("NemFizTavOrakAmiMunkanapSzemelyesNaptarban");
                _NemFizTavOrakAmiMunkanapSzemelyesNaptarban = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NemFizTavOrakAmiMunkanapSzemelyesNaptarban");
            }
        }
        private decimal _NemFizTavOrakAmiMunkanapSzemelyesNaptarban;
    
        /// <summary>
        /// Same storage rules as the property above. Writing it through the setter is required for
        /// the change to be saved; only this path reports it to the tracker.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal FelmentesiIdoreEsoUnnepnapOrakOraberesnek
        {
            get
            {
                return _FelmentesiIdoreEsoUnnepnapOrakOraberesnek;
            }
            set
            {
                this.ReportPropertyChanging("FelmentesiIdoreEsoUnnepnapOrakOraberesnek");
                _FelmentesiIdoreEsoUnnepnapOrakOraberesnek = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FelmentesiIdoreEsoUnnepnapOrakOraberesnek");
            }
        }
        private decimal _FelmentesiIdoreEsoUnnepnapOrakOraberesnek;
    
        /// <summary>
        /// A nullable DateTime where null means no date is stored. A DateTime value also carries a
        /// time of day, so comparing it to a calendar date may need .Date on both sides.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> MunkaeroPiacraGyerKedvKerelemDatum
        {
            get
            {
                return _MunkaeroPiacraGyerKedvKerelemDatum;
            }
            set
            {
                this.ReportPropertyChanging("MunkaeroPiacraGyerKedvKerelemDatum");
                _MunkaeroPiacraGyerKedvKerelemDatum = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MunkaeroPiacraGyerKedvKerelemDatum");
            }
        }
        private Nullable<System.DateTime> _MunkaeroPiacraGyerKedvKerelemDatum;
    
        /// <summary>
        /// Nullable&lt;bool&gt;, so code reading it has to decide on its own how to treat null,
        /// because the property supplies no default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> KoronaAlkalmazottNovEgyenilegNemErvenyesit
        {
            get
            {
                return _KoronaAlkalmazottNovEgyenilegNemErvenyesit;
            }
            set
            {
                this.ReportPropertyChanging("KoronaAlkalmazottNovEgyenilegNemErvenyesit");
                _KoronaAlkalmazottNovEgyenilegNemErvenyesit = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KoronaAlkalmazottNovEgyenilegNemErvenyesit");
            }
        }
        private Nullable<bool> _KoronaAlkalmazottNovEgyenilegNemErvenyesit;
    
        /// <summary>
        /// A plain decimal defaulting to 0. Together with SzochjNEMBerenKivuliAlap below it forms
        /// two separate columns, and neither setter touches the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal SzochjBerenKivuliAlap
        {
            get
            {
                return _SzochjBerenKivuliAlap;
            }
            set
            {
                this.ReportPropertyChanging("SzochjBerenKivuliAlap");
                _SzochjBerenKivuliAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzochjBerenKivuliAlap");
            }
        }
        private decimal _SzochjBerenKivuliAlap;
    
        /// <summary>
        /// Non-nullable like its neighbour above. Saving an entity where both are 0 writes two
        /// zeros, not NULLs.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal SzochjNEMBerenKivuliAlap
        {
            get
            {
                return _SzochjNEMBerenKivuliAlap;
            }
            set
            {
                this.ReportPropertyChanging("SzochjNEMBerenKivuliAlap");
                _SzochjNEMBerenKivuliAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzochjNEMBerenKivuliAlap");
            }
        }
        private decimal _SzochjNEMBerenKivuliAlap;
    
        /// <summary>
        /// The first of three parallel nullable decimals, MIdo08Arany1 to MIdo08Arany3, all handled
        /// the same way. Each can be null independently; for example 1 can be set while 2 and 3
        /// stay null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> MIdo08Arany1
        {
            get
            {
                return _MIdo08Arany1;
            }
            set
            {
                this.ReportPropertyChanging("MIdo08Arany1");
                _MIdo08Arany1 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MIdo08Arany1");
            }
        }
        private Nullable<decimal> _MIdo08Arany1;
    
        /// <summary>
        /// Same notification and storage path as MIdo08Arany1. Changing it reports only this
        /// property name, so only this column is marked modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> MIdo08Arany2
        {
            get
            {
                return _MIdo08Arany2;
            }
            set
            {
                this.ReportPropertyChanging("MIdo08Arany2");
                _MIdo08Arany2 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MIdo08Arany2");
            }
        }
        private Nullable<decimal> _MIdo08Arany2;
    
        /// <summary>
        /// The last of the three. Nothing here requires the three values to add up to any total or
        /// to be filled in order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> MIdo08Arany3
        {
            get
            {
                return _MIdo08Arany3;
            }
            set
            {
                this.ReportPropertyChanging("MIdo08Arany3");
                _MIdo08Arany3 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MIdo08Arany3");
            }
        }
        private Nullable<decimal> _MIdo08Arany3;
    
        /// <summary>
        /// A plain decimal, so a missing amount is stored as 0. Whatever fills it is also
        /// responsible for keeping it within FiatalKedvezmenyMaxOsszeg; this setter does no such
        /// check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal FiatalKedvezmenySZJAKedvOsszeg
        {
            get
            {
                return _FiatalKedvezmenySZJAKedvOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("FiatalKedvezmenySZJAKedvOsszeg");
                _FiatalKedvezmenySZJAKedvOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FiatalKedvezmenySZJAKedvOsszeg");
            }
        }
        private decimal _FiatalKedvezmenySZJAKedvOsszeg;
    
        /// <summary>
        /// A non-nullable bool, so a new instance starts false and is saved as false unless set.
        /// There is no third state here, unlike the Nullable&lt;bool&gt; properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool FiatalKedvezmenyEnged
        {
            get
            {
                return _FiatalKedvezmenyEnged;
            }
            set
            {
                this.ReportPropertyChanging("FiatalKedvezmenyEnged");
                _FiatalKedvezmenyEnged = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FiatalKedvezmenyEnged");
            }
        }
        private bool _FiatalKedvezmenyEnged;
    
        /// <summary>
        /// Together with FiatalKedvezmenyVege this gives a pair of nullable dates. Either may be
        /// null while the other is set, and nothing in this class requires the start to come before
        /// the end.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> FiatalKedvezmenyKezdete
        {
            get
            {
                return _FiatalKedvezmenyKezdete;
            }
            set
            {
                this.ReportPropertyChanging("FiatalKedvezmenyKezdete");
                _FiatalKedvezmenyKezdete = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FiatalKedvezmenyKezdete");
            }
        }
        private Nullable<System.DateTime> _FiatalKedvezmenyKezdete;
    
        /// <summary>
        /// Setting this does not check it against FiatalKedvezmenyKezdete; an end date earlier than
        /// the start is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> FiatalKedvezmenyVege
        {
            get
            {
                return _FiatalKedvezmenyVege;
            }
            set
            {
                this.ReportPropertyChanging("FiatalKedvezmenyVege");
                _FiatalKedvezmenyVege = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FiatalKedvezmenyVege");
            }
        }
        private Nullable<System.DateTime> _FiatalKedvezmenyVege;
    
        /// <summary>
        /// A non-nullable amount defaulting to 0. It is kept apart from FiatalKedvezmenyEnged and
        /// the dates, so changing the flag leaves this value unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal FiatalKedvezmenyMaxOsszeg
        {
            get
            {
                return _FiatalKedvezmenyMaxOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("FiatalKedvezmenyMaxOsszeg");
                _FiatalKedvezmenyMaxOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FiatalKedvezmenyMaxOsszeg");
            }
        }
        private decimal _FiatalKedvezmenyMaxOsszeg;
    
        /// <summary>
        /// A plain decimal written through the standard setter. Values set on a detached instance
        /// are kept in memory and are written only if the entity is later added or attached and
        /// saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal EgyebOsztalekElolegAlapja
        {
            get
            {
                return _EgyebOsztalekElolegAlapja;
            }
            set
            {
                this.ReportPropertyChanging("EgyebOsztalekElolegAlapja");
                _EgyebOsztalekElolegAlapja = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EgyebOsztalekElolegAlapja");
            }
        }
        private decimal _EgyebOsztalekElolegAlapja;
    
        /// <summary>
        /// Non-nullable with default 0, like the other amounts in this group. A negative value is
        /// accepted here, since the setter does not check its range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal AtalanyadozoTargyhaviAdomentesAlap
        {
            get
            {
                return _AtalanyadozoTargyhaviAdomentesAlap;
            }
            set
            {
                this.ReportPropertyChanging("AtalanyadozoTargyhaviAdomentesAlap");
                _AtalanyadozoTargyhaviAdomentesAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AtalanyadozoTargyhaviAdomentesAlap");
            }
        }
        private decimal _AtalanyadozoTargyhaviAdomentesAlap;
    
        /// <summary>
        /// The only string in this part. Passing true to SetValidValue allows null, which matches
        /// IsNullable=true; with false, the library would throw ConstraintException on null. Length
        /// is not checked here, so an over-long value surfaces only when saving.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SzochoTvCsokkKedv
        {
            get
            {
                return _SzochoTvCsokkKedv;
            }
            set
            {
                this.ReportPropertyChanging("SzochoTvCsokkKedv");
                _SzochoTvCsokkKedv = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SzochoTvCsokkKedv");
            }
        }
        private string _SzochoTvCsokkKedv;
    
        /// <summary>
        /// The flag at the head of a group of five Benzinkut columns. Setting it to false or null
        /// does not clear the four amounts that follow; they keep whatever was last assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> BenzinkutKedvErvenyesit
        {
            get
            {
                return _BenzinkutKedvErvenyesit;
            }
            set
            {
                this.ReportPropertyChanging("BenzinkutKedvErvenyesit");
                _BenzinkutKedvErvenyesit = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BenzinkutKedvErvenyesit");
            }
        }
        private Nullable<bool> _BenzinkutKedvErvenyesit;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> BenzinkutSzocHoKedvezmeny
        {
            // Nullable, so an amount that was never calculated stays null and can be told apart
            // from a calculated 0.
            get
            {
                return _BenzinkutSzocHoKedvezmeny;
            }
            set
            {
                this.ReportPropertyChanging("BenzinkutSzocHoKedvezmeny");
                _BenzinkutSzocHoKedvezmeny = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BenzinkutSzocHoKedvezmeny");
            }
        }
        private Nullable<decimal> _BenzinkutSzocHoKedvezmeny;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> BenzinkutSzocHoOsszeg
        {
            // Stored separately from BenzinkutSzocHoKedvezmeny, so the class does not derive one
            // from the other.
            get
            {
                return _BenzinkutSzocHoOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("BenzinkutSzocHoOsszeg");
                _BenzinkutSzocHoOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BenzinkutSzocHoOsszeg");
            }
        }
        private Nullable<decimal> _BenzinkutSzocHoOsszeg;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> BenzinkutKIVAAlap
        {
            // A nullable decimal in the same group. Reading it on an instance just loaded from the
            // database returns the column value, or null where the row holds NULL.
            get
            {
                return _BenzinkutKIVAAlap;
            }
            set
            {
                this.ReportPropertyChanging("BenzinkutKIVAAlap");
                _BenzinkutKIVAAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BenzinkutKIVAAlap");
            }
        }
        private Nullable<decimal> _BenzinkutKIVAAlap;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> BenzinkutKIVAAdoOsszeg
        {
            // The last Benzinkut amount. Like the rest, it is written only through this setter's
            // notification sequence.
            get
            {
                return _BenzinkutKIVAAdoOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("BenzinkutKIVAAdoOsszeg");
                _BenzinkutKIVAAdoOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BenzinkutKIVAAdoOsszeg");
            }
        }
        private Nullable<decimal> _BenzinkutKIVAAdoOsszeg;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> SzakkepzesiSzerzodesMtSzerint
        {
            // A nullable flag followed by the amount it sits next to and a ...Kezi flag. All three
            // are nullable, so any combination, including all null, can be stored.
            get
            {
                return _SzakkepzesiSzerzodesMtSzerint;
            }
            set
            {
                this.ReportPropertyChanging("SzakkepzesiSzerzodesMtSzerint");
                _SzakkepzesiSzerzodesMtSzerint = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakkepzesiSzerzodesMtSzerint");
            }
        }
        private Nullable<bool> _SzakkepzesiSzerzodesMtSzerint;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> SzakkepzesiSzerzodesMtSzerintBere
        {
            // A nullable decimal kept apart from the two flags around it; setting the flags never
            // recalculates this amount.
            get
            {
                return _SzakkepzesiSzerzodesMtSzerintBere;
            }
            set
            {
                this.ReportPropertyChanging("SzakkepzesiSzerzodesMtSzerintBere");
                _SzakkepzesiSzerzodesMtSzerintBere = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakkepzesiSzerzodesMtSzerintBere");
            }
        }
        private Nullable<decimal> _SzakkepzesiSzerzodesMtSzerintBere;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> SzakkepzesiSzerzodesMtSzerintBereKezi
        {
            // A Nullable<bool> with no default; null, false and true are each saved as written.
            get
            {
                return _SzakkepzesiSzerzodesMtSzerintBereKezi;
            }
            set
            {
                this.ReportPropertyChanging("SzakkepzesiSzerzodesMtSzerintBereKezi");
                _SzakkepzesiSzerzodesMtSzerintBereKezi = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakkepzesiSzerzodesMtSzerintBereKezi");
            }
        }
        private Nullable<bool> _SzakkepzesiSzerzodesMtSzerintBereKezi;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> EKHOMunkaadoOsszegIdeiglenes
        {
            // A nullable decimal. Assigning it on an attached entity marks the column modified
            // like any other property, so a value set here is saved on the next SaveChanges unless
            // it is reset first.
            get
            {
                return _EKHOMunkaadoOsszegIdeiglenes;
            }
            set
            {
                this.ReportPropertyChanging("EKHOMunkaadoOsszegIdeiglenes");
                _EKHOMunkaadoOsszegIdeiglenes = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EKHOMunkaadoOsszegIdeiglenes");
            }
        }
        private Nullable<decimal> _EKHOMunkaadoOsszegIdeiglenes;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> SzakkepzesiSzerzodesNemDualis
        {
            // A nullable flag, independent of SzakkepzesiSzerzodesMtSzerint above; the class does
            // not stop both from being true at once.
            get
            {
                return _SzakkepzesiSzerzodesNemDualis;
            }
            set
            {
                this.ReportPropertyChanging("SzakkepzesiSzerzodesNemDualis");
                _SzakkepzesiSzerzodesNemDualis = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakkepzesiSzerzodesNemDualis");
            }
        }
        private Nullable<bool> _SzakkepzesiSzerzodesNemDualis;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY")]
        public JOGVISZONY JOGVISZONY
        {
            // Looks up the reference through the RelationshipManager on every read, by
            // relationship name and target role. It returns the related JOGVISZONY, or null when
            // none is present among the tracked entities.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY").Value;
            }
            // Assigning an entity sets the relationship, and assigning null removes it. This is
            // the way to detach JOGVISZONY, because the Reference setter below ignores null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself, hidden from designers by Browsable(false). Through
        /// it, callers can check IsLoaded, call Load, or read EntityKey to get the related key
        /// without loading the row.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOGVISZONY> JOGVISZONYReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY");
            }
            set
            {
                // A null value is ignored, so assigning null here leaves the current reference in
                // place. Only a non-null reference reaches InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOGVISZONY>("DBForintBerModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZAMFEJT_KTGHELY", "KTGHELY")]
        public KTGHELY KTGHELY
        {
            // XmlIgnore and SoapIgnore keep this property out of XML and SOAP serialization, while
            // DataMember keeps it in data-contract serialization. A WCF-style payload can
            // therefore carry the related KTGHELY, but plain XML serialization of the entity
            // cannot.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerModel.FK_SZAMFEJT_KTGHELY", "KTGHELY").Value;
            }
            // Goes through the same EntityReference object as KTGHELYReference. A value set here
            // can be seen right away through KTGHELYReference.Value.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerModel.FK_SZAMFEJT_KTGHELY", "KTGHELY").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<KTGHELY> KTGHELYReference
        {
            get
            {
                // Returns the same reference object that KTGHELY reads, so checking IsLoaded here
                // tells whether KTGHELY can be expected to come back non-null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerModel.FK_SZAMFEJT_KTGHELY", "KTGHELY");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<KTGHELY>("DBForintBerModel.FK_SZAMFEJT_KTGHELY", "KTGHELY", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_SZAMFEJT_LEVONAS", "Levonas")]
        public Levonas Levonas
        {
            get
            {
                // The relationship and role strings must match the
                // EdmRelationshipNavigationProperty attribute above. The getter, the setter and
                // LevonasReference all pass the same pair, so they share one reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerModel.FK_SZAMFEJT_LEVONAS", "Levonas").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerModel.FK_SZAMFEJT_LEVONAS", "Levonas").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Levonas> LevonasReference
        {
            get
            {
                // Gives access to the Levonas reference without reading Value, which is useful for
                // loading it on demand or checking its key.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerModel.FK_SZAMFEJT_LEVONAS", "Levonas");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Levonas>("DBForintBerModel.FK_SZAMFEJT_LEVONAS", "Levonas", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_NORA_SZAMFEJT", "NORA")]
        public NORA NORA
        {
            get
            {
                // The relationship name lists NORA first, unlike the other three. The role
                // argument "NORA" is still what picks the NORA end, so it is the role, not the
                // order in the name, that decides what is returned.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NORA>("DBForintBerModel.FK_NORA_SZAMFEJT", "NORA").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NORA>("DBForintBerModel.FK_NORA_SZAMFEJT", "NORA").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NORA> NORAReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NORA>("DBForintBerModel.FK_NORA_SZAMFEJT", "NORA");
            }
            set
            {
                // A non-null reference is handed to InitializeRelatedReference, which connects a
                // reference built elsewhere, such as by a deserializer, to this entity's
                // RelationshipManager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NORA>("DBForintBerModel.FK_NORA_SZAMFEJT", "NORA", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK__SZTAVOL__000000000000538C", "SZTAVOL")]
        public EntityCollection<SZTAVOL> SZTAVOL
        {
            get
            {
                // Unlike the four single references above, this end is a collection. The getter
                // returns an EntityCollection, created on first access, that may be empty until
                // related SZTAVOL rows are loaded or tracked. Adding an item creates the
                // relationship, and removing one drops it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZTAVOL>("DBForintBerModel.FK__SZTAVOL__000000000000538C", "SZTAVOL");
            }
            set
            {
                // A null value is ignored, so the collection cannot be cleared by assigning null.
                // Use Remove or Clear on the collection instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SZTAVOL>("DBForintBerModel.FK__SZTAVOL__000000000000538C", "SZTAVOL", value);
                }
            }
        }

        #endregion
    
    }
}

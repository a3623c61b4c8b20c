/*
 * Defines the scalar columns and relationships of the SZAMFEJT entity in the Entity Framework
 * ObjectContext model DBForintBerElozoEvModel, as one part of a partial class. Each scalar
 * property reads its private field directly. On write, it puts the assignment between
 * ReportPropertyChanging and ReportPropertyChanged, so the change tracker and property-change
 * listeners see both the old and the new value. The navigation properties keep no state of their
 * own. They ask the RelationshipManager for the EntityReference or EntityCollection registered
 * under a fixed relationship name and role name, so the entity and its related objects share one
 * relationship graph. Single-valued relationships appear twice: once as the related entity and
 * once as its Reference object. One-to-many relationships appear as collections.
 */
namespace Ber.ElozoEviDB {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;        
    
    
    public partial class SZAMFEJT : EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// A nullable flag that keeps null, true or false as given, so callers must treat null as a
        /// third state distinct from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> KoronaAlkalmazottNovEgyenilegNemErvenyesit
        {
            // Returns the stored field without calling the change tracker, so a read never marks
            // the entity modified.
            get
            {
                return _KoronaAlkalmazottNovEgyenilegNemErvenyesit;
            }
            set
            {
                // Must run before the assignment because, while the entity is attached, the state
                // manager uses this call to capture the original value. The string has to match
                // the mapped property name or the report fails.
                this.ReportPropertyChanging("KoronaAlkalmazottNovEgyenilegNemErvenyesit");
                // For a Nullable<Boolean>, SetValidValue passes the value through unchanged, null
                // included, so no validation happens here.
                _KoronaAlkalmazottNovEgyenilegNemErvenyesit = StructuralObject.SetValidValue(value);
                // Raised after the field holds the new value, so an attached entity becomes
                // Modified and PropertyChanged subscribers read the updated value. Moving it
                // before the assignment would report stale data.
                this.ReportPropertyChanged("KoronaAlkalmazottNovEgyenilegNemErvenyesit");
            }
        }
    
        /// <summary>
        /// Same nullable, tracked pattern as the flag above. The property is spelled
        /// KoronaAlklamazottNovErvenyesit, and each string in its setter repeats that spelling, so
        /// renaming one without the others breaks tracking.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> KoronaAlklamazottNovErvenyesit
        {
            get
            {
                return _KoronaAlklamazottNovErvenyesit;
            }
            set
            {
                this.ReportPropertyChanging("KoronaAlklamazottNovErvenyesit");
                _KoronaAlklamazottNovErvenyesit = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KoronaAlklamazottNovErvenyesit");
            }
        }
    
        /// <summary>
        /// A non-nullable decimal, so a new entity reads 0 here until it is set, and the mapping's
        /// IsNullable=false means the column holds no database null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal SzochjBerenKivuliAlap
        {
            get
            {
                return _SzochjBerenKivuliAlap;
            }
            set
            {
                // No range or sign check is made in this setter, so a negative value is stored as
                // given.
                this.ReportPropertyChanging("SzochjBerenKivuliAlap");
                _SzochjBerenKivuliAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzochjBerenKivuliAlap");
            }
        }
    
        /// <summary>
        /// Has the same type and setter shape as SzochjBerenKivuliAlap, and nothing in this class
        /// keeps the two amounts consistent with each other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal SzochjNEMBerenKivuliAlap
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

        /// <summary>
        /// Nullable decimal, so null and 0 are different stored states. Code that adds it up must
        /// decide how to treat null, for example with GetValueOrDefault().
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KoronaSzakkepzesiJMunkaltatoBerenKivuliAlap
        {
            get
            {
                return _KoronaSzakkepzesiJMunkaltatoBerenKivuliAlap;
            }
            set
            {
                this.ReportPropertyChanging("KoronaSzakkepzesiJMunkaltatoBerenKivuliAlap");
                _KoronaSzakkepzesiJMunkaltatoBerenKivuliAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KoronaSzakkepzesiJMunkaltatoBerenKivuliAlap");
            }
        }

        /// <summary>
        /// First of three nullable decimals, MIdo08Arany1 to MIdo08Arany3, with identical
        /// accessors. Each is tracked separately, so setting one marks only that property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> MIdo08Arany1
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> MIdo08Arany2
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> MIdo08Arany3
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

        /// <summary>
        /// Nullable decimal amount that accepts null on write and returns it unchanged on read,
        /// like the other nullable scalars.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> KoronaKATAOsszeg
        {
            get
            {
                return _KoronaKATAOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("KoronaKATAOsszeg");
                _KoronaKATAOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("KoronaKATAOsszeg");
            }
        }
    
        /// <summary>
        /// The only string scalar in this part of the class. Its setter differs from the numeric
        /// ones by passing a nullability flag to SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SzakhjBrCsokkKedv
        {
            get
            {
                return _SzakhjBrCsokkKedv;
            }
            set
            {
                this.ReportPropertyChanging("SzakhjBrCsokkKedv");
                // The second argument true tells SetValidValue that null is allowed, so null is
                // stored; with false it would throw on null instead. An empty string is kept as it
                // is, not turned into null.
                _SzakhjBrCsokkKedv = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SzakhjBrCsokkKedv");
            }
        }
    
        /// <summary>
        /// First of four nullable decimals that follow the SzakhjBrCsokkKedv string. No code here
        /// derives one from another, so each must be set explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> SzakhjBrCsokkKedvTeljesOsszeg
        {
            get
            {
                return _SzakhjBrCsokkKedvTeljesOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("SzakhjBrCsokkKedvTeljesOsszeg");
                _SzakhjBrCsokkKedvTeljesOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakhjBrCsokkKedvTeljesOsszeg");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> SzakhjBrCsokkKedvFelOsszeg
        {
            get
            {
                return _SzakhjBrCsokkKedvFelOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("SzakhjBrCsokkKedvFelOsszeg");
                _SzakhjBrCsokkKedvFelOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakhjBrCsokkKedvFelOsszeg");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> SzakhjBrCsokkKedvTeljesAlap
        {
            get
            {
                return _SzakhjBrCsokkKedvTeljesAlap;
            }
            set
            {
                this.ReportPropertyChanging("SzakhjBrCsokkKedvTeljesAlap");
                _SzakhjBrCsokkKedvTeljesAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakhjBrCsokkKedvTeljesAlap");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> SzakhjBrCsokkKedvFelAlap
        {
            get
            {
                return _SzakhjBrCsokkKedvFelAlap;
            }
            set
            {
                this.ReportPropertyChanging("SzakhjBrCsokkKedvFelAlap");
                _SzakhjBrCsokkKedvFelAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakhjBrCsokkKedvFelAlap");
            }
        }
    
        /// <summary>
        /// A nullable boolean placed among the SzakhjBrCsokkKedv values. Its setter keeps the same
        /// Changing, assign, Changed order as the numeric properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> SzakhjBrCsokkKedvCeges
        {
            get
            {
                return _SzakhjBrCsokkKedvCeges;
            }
            set
            {
                this.ReportPropertyChanging("SzakhjBrCsokkKedvCeges");
                _SzakhjBrCsokkKedvCeges = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SzakhjBrCsokkKedvCeges");
            }
        }

        /// <summary>
        /// The two Backup values are ordinary tracked columns. Writing them goes through the same
        /// change reporting as any other property, so copying values into them marks the entity
        /// modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> BackupSzakkepzesiJarulekKedvAlap
        {
            get
            {
                return _BackupSzakkepzesiJarulekKedvAlap;
            }
            set
            {
                this.ReportPropertyChanging("BackupSzakkepzesiJarulekKedvAlap");
                _BackupSzakkepzesiJarulekKedvAlap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BackupSzakkepzesiJarulekKedvAlap");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> BackupSzakkepzesiKedvOsszesOsszeg
        {
            get
            {
                return _BackupSzakkepzesiKedvOsszesOsszeg;
            }
            set
            {
                this.ReportPropertyChanging("BackupSzakkepzesiKedvOsszesOsszeg");
                _BackupSzakkepzesiKedvOsszesOsszeg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BackupSzakkepzesiKedvOsszesOsszeg");
            }
        }

        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY")]
        public JOGVISZONY JOGVISZONY
        {
            // Returns the JOGVISZONY entity held by the FK_SZAMFEJT_JOGVISZONY reference. It can
            // be null when the related entity is not in memory, and JOGVISZONYReference.Load()
            // fetches it explicitly.
            get
            {
                // The container-qualified relationship name and the role name must match the
                // EdmRelationshipNavigationPropertyAttribute above and the model, or the
                // RelationshipManager cannot find the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY").Value;
            }
            // Assigning Value changes the relationship itself: a new entity replaces the old link,
            // and null removes it. The change is saved with the context like any other edit.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOGVISZONY> JOGVISZONYReference
        {
            // Exposes the EntityReference object rather than the entity, which gives access to
            // Load, IsLoaded and EntityKey. BrowsableAttribute(false) hides it from designers.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY");
            }
            set
            {
                // A null value is ignored, leaving the existing reference in place. A non-null one
                // goes to InitializeRelatedReference, which attaches a DataContract-deserialized
                // reference to this entity's RelationshipManager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_SZAMFEJT_JOGVISZONY", "JOGVISZONY", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZAMFEJT_KTGHELY", "KTGHELY")]
        public KTGHELY KTGHELY
        {
            // Same reference pattern as JOGVISZONY, for FK_SZAMFEJT_KTGHELY. XmlIgnore and
            // SoapIgnore keep the related entity out of XML and SOAP serialization, while
            // DataMember keeps it in DataContract serialization.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerElozoEvModel.FK_SZAMFEJT_KTGHELY", "KTGHELY").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerElozoEvModel.FK_SZAMFEJT_KTGHELY", "KTGHELY").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<KTGHELY> KTGHELYReference
        {
            get
            {
                // Reads the same relationship end that the KTGHELY property uses, so a value set
                // through KTGHELY is seen through KTGHELYReference.Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<KTGHELY>("DBForintBerElozoEvModel.FK_SZAMFEJT_KTGHELY", "KTGHELY");
            }
            set
            {
                // Null is skipped here, as in the other Reference setters, so assigning null
                // cannot clear the relationship; clearing goes through KTGHELY = null instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<KTGHELY>("DBForintBerElozoEvModel.FK_SZAMFEJT_KTGHELY", "KTGHELY", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZAMFEJT_LEVONAS", "Levonas")]
        public Levonas Levonas
        {
            // Same get and set through FK_SZAMFEJT_LEVONAS. The role name is the mixed-case
            // Levonas, and the string must keep that exact case to match the model.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_SZAMFEJT_LEVONAS", "Levonas").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_SZAMFEJT_LEVONAS", "Levonas").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Levonas> LevonasReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_SZAMFEJT_LEVONAS", "Levonas");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Levonas>("DBForintBerElozoEvModel.FK_SZAMFEJT_LEVONAS", "Levonas", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_NORA_SZAMFEJT", "NORA")]
        public NORA NORA
        {
            // The relationship FK_NORA_SZAMFEJT is reached through GetRelatedReference, so from
            // this entity NORA is a single reference and each SZAMFEJT has at most one NORA
            // through this property.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NORA>("DBForintBerElozoEvModel.FK_NORA_SZAMFEJT", "NORA").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NORA>("DBForintBerElozoEvModel.FK_NORA_SZAMFEJT", "NORA").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NORA> NORAReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NORA>("DBForintBerElozoEvModel.FK_NORA_SZAMFEJT", "NORA");
            }
            set
            {
                // As in the other Reference setters, only non-null values reach
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NORA>("DBForintBerElozoEvModel.FK_NORA_SZAMFEJT", "NORA", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK__SZTAVOL__000000000000538C", "SZTAVOL")]
        public EntityCollection<SZTAVOL> SZTAVOL
        {
            // Returns the EntityCollection of SZTAVOL rows for this entity. Adding or removing
            // items changes the relationship and is tracked, and Load() on the collection fetches
            // its members from the database.
            get
            {
                // The relationship name carries a numeric suffix that must be reproduced exactly,
                // because it is the key the RelationshipManager uses to find this end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZTAVOL>("DBForintBerElozoEvModel.FK__SZTAVOL__000000000000538C", "SZTAVOL");
            }
            set
            {
                // The collection cannot be replaced this way: null is ignored, and a non-null
                // value goes to InitializeRelatedCollection for deserialization. To change
                // members, use Add and Remove on the collection the getter returns.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SZTAVOL>("DBForintBerElozoEvModel.FK__SZTAVOL__000000000000538C", "SZTAVOL", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_BERPOTLEK_SZAMFEJTES", "SZBERPOT")]
        public EntityCollection<SZBERPOT> SZBERPOT
        {
            // SZBERPOT collection over FK_BERPOTLEK_SZAMFEJTES. The relationship name differs from
            // the property and role name, so both strings must be kept as written.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZBERPOT>("DBForintBerElozoEvModel.FK_BERPOTLEK_SZAMFEJTES", "SZBERPOT");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SZBERPOT>("DBForintBerElozoEvModel.FK_BERPOTLEK_SZAMFEJTES", "SZBERPOT", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JUTTATAS_SZAMFEJTES", "SZEJUT")]
        public EntityCollection<SZEJUT> SZEJUT
        {
            // SZEJUT collection with the same shape: the getter returns the tracked collection,
            // and the setter only initializes it for serialization.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZEJUT>("DBForintBerElozoEvModel.FK_JUTTATAS_SZAMFEJTES", "SZEJUT");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SZEJUT>("DBForintBerElozoEvModel.FK_JUTTATAS_SZAMFEJTES", "SZEJUT", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SzamfejtFelosztas_SZAMFEJT", "SzamfejtFelosztas")]
        public EntityCollection<SzamfejtFelosztas> SzamfejtFelosztas
        {
            // SzamfejtFelosztas collection through FK_SzamfejtFelosztas_SZAMFEJT. An empty
            // collection means no related rows are in memory, not necessarily none in the
            // database, until it is loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SzamfejtFelosztas>("DBForintBerElozoEvModel.FK_SzamfejtFelosztas_SZAMFEJT", "SzamfejtFelosztas");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SzamfejtFelosztas>("DBForintBerElozoEvModel.FK_SzamfejtFelosztas_SZAMFEJT", "SzamfejtFelosztas", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SzamfejtModositottAdat_SZAMFEJT", "SzamfejtModositottAdat")]
        public EntityCollection<SzamfejtModositottAdat> SzamfejtModositottAdat
        {
            // SzamfejtModositottAdat collection. Items added here are linked to this entity and,
            // when this entity is attached, are added to the context as well.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SzamfejtModositottAdat>("DBForintBerElozoEvModel.FK_SzamfejtModositottAdat_SZAMFEJT", "SzamfejtModositottAdat");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SzamfejtModositottAdat>("DBForintBerElozoEvModel.FK_SzamfejtModositottAdat_SZAMFEJT", "SzamfejtModositottAdat", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVONAS_SZAMFEJTES", "SZLEVON")]
        public EntityCollection<SZLEVON> SZLEVON
        {
            // Removing an item from this SZLEVON collection removes its relationship to this
            // entity; whether the SZLEVON row itself is deleted is not decided here.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZLEVON>("DBForintBerElozoEvModel.FK_SZLEVONAS_SZAMFEJTES", "SZLEVON");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SZLEVON>("DBForintBerElozoEvModel.FK_SZLEVONAS_SZAMFEJTES", "SZLEVON", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZNEMREND")]
        public EntityCollection<SZNEMREND> SZNEMREND
        {
            // SZNEMREND collection whose getter and setter repeat the same relationship and role
            // strings, so a rename must change both places.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZNEMREND>("DBForintBerElozoEvModel.FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZNEMREND");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SZNEMREND>("DBForintBerElozoEvModel.FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZNEMREND", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZTBELLATAS_SZAMFEJTES", "SZTBEL")]
        public EntityCollection<SZTBEL> SZTBEL
        {
            // SZTBEL collection over FK_SZTBELLATAS_SZAMFEJTES. The RelationshipManager creates
            // the collection on first request, so the getter returns a collection object rather
            // than null, even for a new entity.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZTBEL>("DBForintBerElozoEvModel.FK_SZTBELLATAS_SZAMFEJTES", "SZTBEL");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SZTBEL>("DBForintBerElozoEvModel.FK_SZTBELLATAS_SZAMFEJTES", "SZTBEL", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_TeljBerFelosztas_SZAMFEJT", "TeljBerFelosztas")]
        public EntityCollection<TeljBerFelosztas> TeljBerFelosztas
        {
            // TeljBerFelosztas collection. Read it, Add or Remove items, and the context's
            // SaveChanges persists the link changes.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TeljBerFelosztas>("DBForintBerElozoEvModel.FK_TeljBerFelosztas_SZAMFEJT", "TeljBerFelosztas");
            }
            set
            {
                // Null is ignored, and a non-null collection is passed to
                // InitializeRelatedCollection to attach a deserialized set.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TeljBerFelosztas>("DBForintBerElozoEvModel.FK_TeljBerFelosztas_SZAMFEJT", "TeljBerFelosztas", value);
                }
            }
        }
        #endregion

    }
}

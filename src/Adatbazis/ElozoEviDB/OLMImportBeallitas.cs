/*
 * Holds one OLMImportBeallitas row of the DBForintBerElozoEvModel model as an Entity Framework
 * EntityObject, so an ObjectContext can load, track and save it. Each scalar property keeps its
 * value in a private field, and every set runs a partial Changing hook, reports the change to the
 * tracker before and after the write, and then runs a partial Changed hook. The POTLEK and VALLAL
 * navigation properties keep no field of their own. They read and write through the relationship
 * manager, using the association and role names given in their attributes.
 * CreateOLMImportBeallitas builds a detached instance with every non-nullable property filled.
 */
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    #region Entitás objektumok

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="OLMImportBeallitas")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class OLMImportBeallitas : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OLMImportBeallitas object.
        /// </summary>
        /// <param name="nev">Initial value of the Nev property.</param>
        /// <param name="vAzon">Initial value of the VAzon property.</param>
        /// <param name="mODDATE">Initial value of the MODDATE property.</param>
        /// <param name="mODNEV">Initial value of the MODNEV property.</param>
        /// <param name="id">Initial value of the ID property.</param>
        public static OLMImportBeallitas CreateOLMImportBeallitas(global::System.String nev, global::System.String vAzon, global::System.DateTime mODDATE, global::System.String mODNEV, global::System.Int32 id)
        {
            // The new instance belongs to no context, so these assignments are tracked only once
            // it is added or attached. Only the five non-nullable properties are set; Sorszam and
            // POTAZON stay null. Passing null for nev, vAzon or mODNEV throws in the matching
            // setter, which rejects null, and no object is returned.
            OLMImportBeallitas olmImportBeallitas = new OLMImportBeallitas();
            olmImportBeallitas.Nev = nev;
            olmImportBeallitas.VAzon = vAzon;
            olmImportBeallitas.MODDATE = mODDATE;
            olmImportBeallitas.MODNEV = mODNEV;
            olmImportBeallitas.ID = id;
            return olmImportBeallitas;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Sorszam
        {
            get
            {
                return _Sorszam;
            }
            set
            {
                // The hook sees the incoming value while _Sorszam still holds the old one. A
                // partial method with no implementing declaration in another part of the class is
                // dropped together with its calls.
                OnSorszamChanging(value);
                // This must come before the field is written. For an attached entity, the tracker
                // captures the current value here as the original, and listeners get
                // PropertyChanging.
                ReportPropertyChanging("Sorszam");
                // For a Nullable<int>, SetValidValue returns the value as given, so null, zero and
                // negatives are all stored unchanged.
                _Sorszam = StructuralObject.SetValidValue(value);
                // Marks Sorszam as modified on an attached entity and raises PropertyChanged.
                // There is no equality check, so assigning 3 over 3 still goes through every step.
                ReportPropertyChanged("Sorszam");
                OnSorszamChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _Sorszam;
        partial void OnSorszamChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnSorszamChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Nev
        {
            get
            {
                return _Nev;
            }
            set
            {
                OnNevChanging(value);
                ReportPropertyChanging("Nev");
                // The false argument makes SetValidValue reject null, matching IsNullable=false.
                // Nev = null throws before _Nev changes, but after OnNevChanging and
                // ReportPropertyChanging have already run.
                _Nev = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Nev");
                OnNevChanged();
            }
        }
        private global::System.String _Nev;
        partial void OnNevChanging(global::System.String value);
        partial void OnNevChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> POTAZON
        {
            get
            {
                return _POTAZON;
            }
            set
            {
                OnPOTAZONChanging(value);
                ReportPropertyChanging("POTAZON");
                // Null clears the value. This setter only stores the integer and does not touch
                // the POTLEK navigation property.
                _POTAZON = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("POTAZON");
                OnPOTAZONChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _POTAZON;
        partial void OnPOTAZONChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnPOTAZONChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VAzon
        {
            get
            {
                return _VAzon;
            }
            set
            {
                OnVAzonChanging(value);
                ReportPropertyChanging("VAzon");
                // Rejects null like Nev, which is why vAzon is a required argument of
                // CreateOLMImportBeallitas.
                _VAzon = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VAzon");
                OnVAzonChanged();
            }
        }
        private global::System.String _VAzon;
        partial void OnVAzonChanging(global::System.String value);
        partial void OnVAzonChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime MODDATE
        {
            get
            {
                return _MODDATE;
            }
            set
            {
                OnMODDATEChanging(value);
                ReportPropertyChanging("MODDATE");
                // DateTime is a value type, so no null check applies. A MODDATE that was never set
                // keeps DateTime.MinValue, the field's default.
                _MODDATE = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MODDATE");
                OnMODDATEChanged();
            }
        }
        private global::System.DateTime _MODDATE;
        partial void OnMODDATEChanging(global::System.DateTime value);
        partial void OnMODDATEChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MODNEV
        {
            get
            {
                return _MODNEV;
            }
            set
            {
                OnMODNEVChanging(value);
                ReportPropertyChanging("MODNEV");
                // Null is rejected here, as it is for Nev and VAzon.
                _MODNEV = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MODNEV");
                OnMODNEVChanged();
            }
        }
        private global::System.String _MODNEV;
        partial void OnMODNEVChanging(global::System.String value);
        partial void OnMODNEVChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // ID is the entity key, so unlike the other setters this one does nothing when the
                // value is unchanged: setting 7 over 7 raises no events and leaves the tracker
                // alone. On an entity already loaded from the database, changing the key makes
                // ReportPropertyChanging throw, so set ID before attaching.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_OLMBEALLITAS_POTLEK", "POTLEK")]
        public POTLEK POTLEK
        {
            get
            {
                // Returns the related POTLEK held by the reference. It is null when no POTLEK is
                // related or when the related one is not in the context.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_OLMBEALLITAS_POTLEK", "POTLEK").Value;
            }
            // Assigning a POTLEK relates it to this entity, and assigning null removes the
            // relation. The association and role strings must match those declared in the model,
            // or the call throws.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_OLMBEALLITAS_POTLEK", "POTLEK").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<POTLEK> POTLEKReference
        {
            get
            {
                // Returns the EntityReference that the POTLEK property wraps. Use it to Load the
                // related row or to read its EntityKey.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_OLMBEALLITAS_POTLEK", "POTLEK");
            }
            set
            {
                // A null value is ignored, so POTLEKReference = null leaves the current reference
                // in place. A non-null value is installed through InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<POTLEK>("DBForintBerElozoEvModel.FK_OLMBEALLITAS_POTLEK", "POTLEK", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_VALLALAT_OLMBEALLITAS", "VALLAL")]
        public VALLAL VALLAL
        {
            get
            {
                // Follows the same pattern as POTLEK, but through FK_VALLALAT_OLMBEALLITAS.
                // XmlIgnore and SoapIgnore stop XmlSerializer from following this link.
                // DataMember, together with IsReference=true on the class, lets the data contract
                // serializer carry it without looping.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VALLAL>("DBForintBerElozoEvModel.FK_VALLALAT_OLMBEALLITAS", "VALLAL").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VALLAL>("DBForintBerElozoEvModel.FK_VALLALAT_OLMBEALLITAS", "VALLAL").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VALLAL> VALLALReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VALLAL>("DBForintBerElozoEvModel.FK_VALLALAT_OLMBEALLITAS", "VALLAL");
            }
            set
            {
                // Null is ignored here too; only a non-null reference replaces the one the
                // relationship manager holds.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VALLAL>("DBForintBerElozoEvModel.FK_VALLALAT_OLMBEALLITAS", "VALLAL", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}

/*
 * Maps the DBForintBerModel entity ParamRiportMezo onto an Entity Framework EntityObject keyed by
 * Azonosito. It has seven required columns, the optional RelacioAzonosito and RelacioErtek
 * strings, and many-to-one links to ParamRiport and ParamRiportMezoTipus. The ParamRiport link is
 * the other end of the association behind ParamRiport.ParamRiportMezo, so the relationship manager
 * can reach the same pairing from either side. Every scalar setter runs a Changing hook, a change
 * report, a validated store through StructuralObject.SetValidValue, a completion report and a
 * Changed hook. The factory assigns the required columns through those setters, and both
 * navigation properties read and write only through the RelationshipManager.
 */
using System.Data.Objects.DataClasses;

namespace Ber
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="ParamRiportMezo")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ParamRiportMezo : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ParamRiportMezo object.
        /// </summary>
        /// <param name="azonosito">Initial value of the Azonosito property.</param>
        /// <param name="riportAzonosito">Initial value of the RiportAzonosito property.</param>
        /// <param name="sorszam">Initial value of the Sorszam property.</param>
        /// <param name="nevRiporton">Initial value of the NevRiporton property.</param>
        /// <param name="mezoTipusAzonosito">Initial value of the MezoTipusAzonosito property.</param>
        /// <param name="riportonRejtettMezo">Initial value of the RiportonRejtettMezo property.</param>
        /// <param name="rendezes">Initial value of the Rendezes property.</param>
        public static ParamRiportMezo CreateParamRiportMezo(global::System.Int32 azonosito, global::System.Int32 riportAzonosito, global::System.String sorszam, global::System.String nevRiporton, global::System.Int32 mezoTipusAzonosito, global::System.Boolean riportonRejtettMezo, global::System.Int32 rendezes)
        {
            // Takes all seven required values, leaving only RelacioAzonosito and RelacioErtek
            // null. No ParamRiport or ParamRiportMezoTipus is attached by this method, even though
            // RiportAzonosito and MezoTipusAzonosito are given.
            ParamRiportMezo paramRiportMezo = new ParamRiportMezo();
            // The key is assigned first. Its guarded setter fires nothing when azonosito is 0,
            // because the field already holds 0 on a new object.
            paramRiportMezo.Azonosito = azonosito;
            paramRiportMezo.RiportAzonosito = riportAzonosito;
            paramRiportMezo.Sorszam = sorszam;
            paramRiportMezo.NevRiporton = nevRiporton;
            paramRiportMezo.MezoTipusAzonosito = mezoTipusAzonosito;
            paramRiportMezo.RiportonRejtettMezo = riportonRejtettMezo;
            paramRiportMezo.Rendezes = rendezes;
            return paramRiportMezo;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Azonosito
        {
            get
            {
                return _Azonosito;
            }
            set
            {
                // Re-assigning the current Azonosito returns at once. Only a new value runs the
                // hooks and is reported to the tracker as a key change.
                if (_Azonosito != value)
                {
                    OnAzonositoChanging(value);
                    ReportPropertyChanging("Azonosito");
                    _Azonosito = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Azonosito");
                    OnAzonositoChanged();
                }
            }
        }
        private global::System.Int32 _Azonosito;
        partial void OnAzonositoChanging(global::System.Int32 value);
        partial void OnAzonositoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 RiportAzonosito
        {
            get
            {
                return _RiportAzonosito;
            }
            set
            {
                // RiportAzonosito is a required int with no null state. An instance made with new
                // holds 0 here until assigned, and this setter stores the number without touching
                // the ParamRiport navigation property.
                OnRiportAzonositoChanging(value);
                ReportPropertyChanging("RiportAzonosito");
                _RiportAzonosito = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RiportAzonosito");
                OnRiportAzonositoChanged();
            }
        }
        private global::System.Int32 _RiportAzonosito;
        partial void OnRiportAzonositoChanging(global::System.Int32 value);
        partial void OnRiportAzonositoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Sorszam
        {
            get
            {
                return _Sorszam;
            }
            set
            {
                OnSorszamChanging(value);
                ReportPropertyChanging("Sorszam");
                // Sorszam is a required string here, not a number. If values are compared as
                // strings, "10" orders before "2". Null throws.
                _Sorszam = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Sorszam");
                OnSorszamChanged();
            }
        }
        private global::System.String _Sorszam;
        partial void OnSorszamChanging(global::System.String value);
        partial void OnSorszamChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NevRiporton
        {
            get
            {
                return _NevRiporton;
            }
            set
            {
                OnNevRiportonChanging(value);
                ReportPropertyChanging("NevRiporton");
                // NevRiporton is required: false makes SetValidValue throw on null, and the
                // previous value is kept.
                _NevRiporton = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NevRiporton");
                OnNevRiportonChanged();
            }
        }
        private global::System.String _NevRiporton;
        partial void OnNevRiportonChanging(global::System.String value);
        partial void OnNevRiportonChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RelacioAzonosito
        {
            get
            {
                return _RelacioAzonosito;
            }
            set
            {
                OnRelacioAzonositoChanging(value);
                ReportPropertyChanging("RelacioAzonosito");
                // RelacioAzonosito accepts null, so a field can have no value in this column.
                _RelacioAzonosito = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RelacioAzonosito");
                OnRelacioAzonositoChanged();
            }
        }
        private global::System.String _RelacioAzonosito;
        partial void OnRelacioAzonositoChanging(global::System.String value);
        partial void OnRelacioAzonositoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RelacioErtek
        {
            get
            {
                return _RelacioErtek;
            }
            set
            {
                OnRelacioErtekChanging(value);
                ReportPropertyChanging("RelacioErtek");
                // RelacioErtek also accepts null. The setters do not require it to be set together
                // with RelacioAzonosito, so either can be present without the other.
                _RelacioErtek = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RelacioErtek");
                OnRelacioErtekChanged();
            }
        }
        private global::System.String _RelacioErtek;
        partial void OnRelacioErtekChanging(global::System.String value);
        partial void OnRelacioErtekChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 MezoTipusAzonosito
        {
            get
            {
                return _MezoTipusAzonosito;
            }
            set
            {
                OnMezoTipusAzonositoChanging(value);
                ReportPropertyChanging("MezoTipusAzonosito");
                // MezoTipusAzonosito is a required int, stored independently of the
                // ParamRiportMezoTipus navigation property by this setter.
                _MezoTipusAzonosito = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MezoTipusAzonosito");
                OnMezoTipusAzonositoChanged();
            }
        }
        private global::System.Int32 _MezoTipusAzonosito;
        partial void OnMezoTipusAzonositoChanging(global::System.Int32 value);
        partial void OnMezoTipusAzonositoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean RiportonRejtettMezo
        {
            get
            {
                return _RiportonRejtettMezo;
            }
            set
            {
                OnRiportonRejtettMezoChanging(value);
                ReportPropertyChanging("RiportonRejtettMezo");
                // A bool with no null state; an instance made with new holds false until assigned.
                _RiportonRejtettMezo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RiportonRejtettMezo");
                OnRiportonRejtettMezoChanged();
            }
        }
        private global::System.Boolean _RiportonRejtettMezo;
        partial void OnRiportonRejtettMezoChanging(global::System.Boolean value);
        partial void OnRiportonRejtettMezoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Rendezes
        {
            get
            {
                return _Rendezes;
            }
            set
            {
                OnRendezesChanging(value);
                ReportPropertyChanging("Rendezes");
                // Rendezes is a required int and defaults to 0 on an instance made with new,
                // because it has no null state.
                _Rendezes = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Rendezes");
                OnRendezesChanged();
            }
        }
        private global::System.Int32 _Rendezes;
        partial void OnRendezesChanging(global::System.Int32 value);
        partial void OnRendezesChanged();

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiport")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ParamRiport ParamRiport
        {
            get
            {
                // Follows FK_PARAMRIPORT_PARAMRIPORTMEZO toward the ParamRiport role. It returns
                // null when no report is related or the reference is not loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ParamRiport>("DBForintBerModel.FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiport").Value;
            }
            // Setting a report here records the same association that appears in that report's
            // ParamRiportMezo collection, and null removes this field from it.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ParamRiport>("DBForintBerModel.FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiport").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<ParamRiport> ParamRiportReference
        {
            get
            {
                // Returns the EntityReference for the parent report, which can be loaded or
                // inspected without reading Value.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ParamRiport>("DBForintBerModel.FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiport");
            }
            set
            {
                // A null assignment is ignored, so this setter only installs a reference, as a
                // serializer does when it rebuilds the graph.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ParamRiport>("DBForintBerModel.FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiport", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBForintBerModel", "FK_PARAMRIPORTMEZO_PARAMRIPORTMEZOTIPUS", "ParamRiportMezoTipus")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ParamRiportMezoTipus ParamRiportMezoTipus
        {
            get
            {
                // Follows FK_PARAMRIPORTMEZO_PARAMRIPORTMEZOTIPUS toward the ParamRiportMezoTipus
                // role, returning null when nothing is related or the reference is not loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ParamRiportMezoTipus>("DBForintBerModel.FK_PARAMRIPORTMEZO_PARAMRIPORTMEZOTIPUS", "ParamRiportMezoTipus").Value;
            }
            // Assigning relates the given ParamRiportMezoTipus through the relationship manager,
            // and null removes the link.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ParamRiportMezoTipus>("DBForintBerModel.FK_PARAMRIPORTMEZO_PARAMRIPORTMEZOTIPUS", "ParamRiportMezoTipus").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<ParamRiportMezoTipus> ParamRiportMezoTipusReference
        {
            get
            {
                // Gives direct access to the ParamRiportMezoTipus EntityReference, as
                // ParamRiportReference does for the parent report.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ParamRiportMezoTipus>("DBForintBerModel.FK_PARAMRIPORTMEZO_PARAMRIPORTMEZOTIPUS", "ParamRiportMezoTipus");
            }
            set
            {
                // Null is ignored here as well; only a non-null reference replaces the one the
                // relationship manager holds for this association.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ParamRiportMezoTipus>("DBForintBerModel.FK_PARAMRIPORTMEZO_PARAMRIPORTMEZOTIPUS", "ParamRiportMezoTipus", value);
                }
            }
        }

        #endregion

    }

    #endregion

}

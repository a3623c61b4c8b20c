/*
 * Maps one ParamRiport row of the DBForintBerElozoEvModel model to a change-tracked Entity
 * Framework entity keyed by Azonosito. Its scalar properties hold the required LekerdzesAzonosito,
 * Nev and Szerkesztheto values and the optional SQL, MODDATE and MODNEV values. Each is written
 * through the same sequence: partial hook, tracker report, SetValidValue, tracker report, partial
 * hook. The ParamRiportMezo property exposes the collection end of FK_PARAMRIPORT_PARAMRIPORTMEZO.
 * Its items reach back to this entity through their own ParamRiport reference, so a link made on
 * one side shows on the other.
 */
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    #region Entitás objektumok

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="ParamRiport")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ParamRiport : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ParamRiport object.
        /// </summary>
        /// <param name="azonosito">Initial value of the Azonosito property.</param>
        /// <param name="lekerdzesAzonosito">Initial value of the LekerdzesAzonosito property.</param>
        /// <param name="nev">Initial value of the Nev property.</param>
        /// <param name="szerkesztheto">Initial value of the Szerkesztheto property.</param>
        public static ParamRiport CreateParamRiport(global::System.Int32 azonosito, global::System.String lekerdzesAzonosito, global::System.String nev, global::System.Boolean szerkesztheto)
        {
            // Only the four required properties are set. SQL, MODDATE and MODNEV stay null, and
            // the ParamRiportMezo collection starts empty. The instance stays detached until it is
            // added to a context.
            ParamRiport paramRiport = new ParamRiport();
            paramRiport.Azonosito = azonosito;
            paramRiport.LekerdzesAzonosito = lekerdzesAzonosito;
            paramRiport.Nev = nev;
            paramRiport.Szerkesztheto = szerkesztheto;
            return paramRiport;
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
                // The key setter skips everything when the value is unchanged: assigning 4 over 4
                // raises no events. On an entity already loaded from the database, changing
                // Azonosito makes ReportPropertyChanging throw.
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
        public global::System.String LekerdzesAzonosito
        {
            get
            {
                return _LekerdzesAzonosito;
            }
            set
            {
                OnLekerdzesAzonositoChanging(value);
                ReportPropertyChanging("LekerdzesAzonosito");
                // The false argument makes LekerdzesAzonosito required, so null throws before the
                // field changes.
                _LekerdzesAzonosito = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LekerdzesAzonosito");
                OnLekerdzesAzonositoChanged();
            }
        }
        private global::System.String _LekerdzesAzonosito;
        partial void OnLekerdzesAzonositoChanging(global::System.String value);
        partial void OnLekerdzesAzonositoChanged();
    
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
                // Nev is required as well; a null value throws a constraint exception here.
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
        public global::System.String SQL
        {
            get
            {
                return _SQL;
            }
            set
            {
                OnSQLChanging(value);
                ReportPropertyChanging("SQL");
                // SQL accepts null. SetValidValue checks only for null and neither inspects nor
                // alters the text.
                _SQL = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SQL");
                OnSQLChanged();
            }
        }
        private global::System.String _SQL;
        partial void OnSQLChanging(global::System.String value);
        partial void OnSQLChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> MODDATE
        {
            get
            {
                return _MODDATE;
            }
            set
            {
                OnMODDATEChanging(value);
                ReportPropertyChanging("MODDATE");
                // Unlike MODDATE on OLMImportBeallitas, this one is nullable, so a ParamRiport can
                // have no modification date at all.
                _MODDATE = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MODDATE");
                OnMODDATEChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _MODDATE;
        partial void OnMODDATEChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnMODDATEChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // The true argument allows null, so MODNEV is optional here.
                _MODNEV = StructuralObject.SetValidValue(value, true);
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean Szerkesztheto
        {
            get
            {
                return _Szerkesztheto;
            }
            set
            {
                OnSzerkeszthetoChanging(value);
                ReportPropertyChanging("Szerkesztheto");
                // There is no equality check, so setting false over false still reports a
                // modification to the tracker.
                _Szerkesztheto = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Szerkesztheto");
                OnSzerkeszthetoChanged();
            }
        }
        private global::System.Boolean _Szerkesztheto;
        partial void OnSzerkeszthetoChanging(global::System.Boolean value);
        partial void OnSzerkeszthetoChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiportMezo")]
        public global::System.Data.Objects.DataClasses.EntityCollection<ParamRiportMezo> ParamRiportMezo
        {
            get
            {
                // Returns the live EntityCollection. It holds only the ParamRiportMezo entities
                // that are loaded or added in the context, and calling Load on it fetches the
                // rest. Adding an item also sets that item's ParamRiport reference, because both
                // ends share FK_PARAMRIPORT_PARAMRIPORTMEZO.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ParamRiportMezo>("DBForintBerElozoEvModel.FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiportMezo");
            }
            set
            {
                // A null collection is ignored, so assigning null does not clear the property. A
                // non-null EntityCollection is installed through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ParamRiportMezo>("DBForintBerElozoEvModel.FK_PARAMRIPORT_PARAMRIPORTMEZO", "ParamRiportMezo", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}

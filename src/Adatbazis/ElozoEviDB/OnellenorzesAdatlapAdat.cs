/*
 * Represents one OnellenorzesAdatlapAdat row of the DBForintBerElozoEvModel model as a
 * change-tracked Entity Framework entity keyed by ID. It holds the required Cimke, VAzon, Idoszak
 * and Nyomtatvany values and two optional values: StringErtek as text and SzamErtek as a decimal.
 * Its single navigation property links it to a VALLAL through FK_ONELLENORZESADAT_VALLAL. Every
 * scalar setter passes its value through StructuralObject.SetValidValue, between the tracker's
 * changing and changed reports, with partial hooks on either side. CreateOnellenorzesAdatlapAdat
 * fills all non-nullable properties on a detached instance.
 */
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    #region Entitás objektumok

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="OnellenorzesAdatlapAdat")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class OnellenorzesAdatlapAdat : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OnellenorzesAdatlapAdat object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="cimke">Initial value of the Cimke property.</param>
        /// <param name="vAzon">Initial value of the VAzon property.</param>
        /// <param name="idoszak">Initial value of the Idoszak property.</param>
        /// <param name="nyomtatvany">Initial value of the Nyomtatvany property.</param>
        public static OnellenorzesAdatlapAdat CreateOnellenorzesAdatlapAdat(global::System.Int32 id, global::System.String cimke, global::System.String vAzon, global::System.Int16 idoszak, global::System.String nyomtatvany)
        {
            // Sets ID first, then the four other required values; StringErtek and SzamErtek stay
            // null. A null cimke, vAzon or nyomtatvany throws in its setter, and the partly filled
            // object is never returned.
            OnellenorzesAdatlapAdat onellenorzesAdatlapAdat = new OnellenorzesAdatlapAdat();
            onellenorzesAdatlapAdat.ID = id;
            onellenorzesAdatlapAdat.Cimke = cimke;
            onellenorzesAdatlapAdat.VAzon = vAzon;
            onellenorzesAdatlapAdat.Idoszak = idoszak;
            onellenorzesAdatlapAdat.Nyomtatvany = nyomtatvany;
            return onellenorzesAdatlapAdat;
        }
        #endregion
        #region Primitive Properties
    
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
                // Only a different key runs the hooks and notifications, so writing 12 over 12
                // does nothing. On an entity already loaded from the database, a new key makes
                // ReportPropertyChanging throw, so set ID before attaching.
                if (_ID != value)
                {
                    // This order is the same in every setter. The Changing hook sees the new value
                    // while the field still holds the old one. The tracker reports then bracket
                    // the write, and the Changed hook runs last.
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Cimke
        {
            get
            {
                return _Cimke;
            }
            set
            {
                OnCimkeChanging(value);
                ReportPropertyChanging("Cimke");
                // The false argument marks the value as required, so Cimke = null throws a
                // constraint exception and _Cimke keeps its previous value.
                _Cimke = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Cimke");
                OnCimkeChanged();
            }
        }
        private global::System.String _Cimke;
        partial void OnCimkeChanging(global::System.String value);
        partial void OnCimkeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String StringErtek
        {
            get
            {
                return _StringErtek;
            }
            set
            {
                OnStringErtekChanging(value);
                ReportPropertyChanging("StringErtek");
                // The true argument allows null. StringErtek is the only string property in this
                // class that can be cleared this way.
                _StringErtek = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StringErtek");
                OnStringErtekChanged();
            }
        }
        private global::System.String _StringErtek;
        partial void OnStringErtekChanging(global::System.String value);
        partial void OnStringErtekChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> SzamErtek
        {
            get
            {
                return _SzamErtek;
            }
            set
            {
                OnSzamErtekChanging(value);
                ReportPropertyChanging("SzamErtek");
                // A nullable decimal passes through SetValidValue unchanged. Null and values such
                // as 1234.50 are stored exactly as given, with no rounding.
                _SzamErtek = StructuralObject.SetValidValue(value);
                // There is no equality check, so assigning the same SzamErtek again still reports
                // a change to the tracker and raises PropertyChanged.
                ReportPropertyChanged("SzamErtek");
                OnSzamErtekChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _SzamErtek;
        partial void OnSzamErtekChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnSzamErtekChanged();
    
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
                // Null is rejected, as for Cimke and Nyomtatvany.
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
        public global::System.Int16 Idoszak
        {
            get
            {
                return _Idoszak;
            }
            set
            {
                OnIdoszakChanging(value);
                ReportPropertyChanging("Idoszak");
                // The Int16 type limits Idoszak to -32768 through 32767. An int such as 40000
                // needs an explicit cast, which in an unchecked context wraps to -25536 before it
                // reaches this setter.
                _Idoszak = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Idoszak");
                OnIdoszakChanged();
            }
        }
        private global::System.Int16 _Idoszak;
        partial void OnIdoszakChanging(global::System.Int16 value);
        partial void OnIdoszakChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Nyomtatvany
        {
            get
            {
                return _Nyomtatvany;
            }
            set
            {
                OnNyomtatvanyChanging(value);
                ReportPropertyChanging("Nyomtatvany");
                // Required like Cimke; a null Nyomtatvany throws before the field changes.
                _Nyomtatvany = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Nyomtatvany");
                OnNyomtatvanyChanged();
            }
        }
        private global::System.String _Nyomtatvany;
        partial void OnNyomtatvanyChanging(global::System.String value);
        partial void OnNyomtatvanyChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_ONELLENORZESADAT_VALLAL", "VALLAL")]
        public Ber.ElozoEviDB.VALLAL VALLAL
        {
            get
            {
                // Reads the related VALLAL from the relationship manager. It is null when no
                // VALLAL is related or when the related one is not loaded into the context.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ber.ElozoEviDB.VALLAL>("DBForintBerElozoEvModel.FK_ONELLENORZESADAT_VALLAL", "VALLAL").Value;
            }
            // Assigning a VALLAL relates it through FK_ONELLENORZESADAT_VALLAL, and assigning null
            // removes the relation. The string pair must name the association and role declared in
            // the model.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ber.ElozoEviDB.VALLAL>("DBForintBerElozoEvModel.FK_ONELLENORZESADAT_VALLAL", "VALLAL").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Ber.ElozoEviDB.VALLAL> VALLALReference
        {
            get
            {
                // Returns the EntityReference itself, which lets callers Load the related VALLAL
                // or read its EntityKey without going through the Value property.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ber.ElozoEviDB.VALLAL>("DBForintBerElozoEvModel.FK_ONELLENORZESADAT_VALLAL", "VALLAL");
            }
            set
            {
                // Null is ignored, leaving the current reference as it was. A non-null reference
                // is installed through InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Ber.ElozoEviDB.VALLAL>("DBForintBerElozoEvModel.FK_ONELLENORZESADAT_VALLAL", "VALLAL", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}

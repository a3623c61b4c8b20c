/*
 * Maps the SZEMELY entity type of the DBForintBerElozoEvModel model to an EntityObject subclass
 * made up mostly of nullable string, date and flag columns. SZEMELYAZ, not an ID column, is its
 * entity key. Five navigation properties expose EntityCollection instances for Csatolmany,
 * ELTARTOTT, EMLEKEZ, JOGVISZONY and Vegzettseg. One reference reaches VALLAL, and all of them are
 * resolved by association name through the context's relationship manager.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZEMELY")]
    public partial class SZEMELY : EntityObject
    {
        /// <summary>
        /// The key is SZEMELYAZ rather than an ID property, so code keyed on ID for the other
        /// entities cannot be reused here unchanged. EF will not track two instances with the same
        /// SZEMELYAZ in one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int SZEMELYAZ { get; set; }
        /// <summary>
        /// Only SZEMELYAZ, Diak and MODDATE are required, so readers must expect null in every
        /// other scalar property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ADOAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AJTO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ALLAMPOLG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AUTONEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AVEZNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BANKSZ { get; set; }
        /// <summary>
        /// Diak is a required bool that defaults to false on a new instance. DiakIgazolvanySzama is
        /// a separate nullable string, and this class does not tie the two together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Diak { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string DiakIgazolvanySzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? EGTTagallambanBiztositott { get; set; }
        /// <summary>
        /// EKHOMaximum and HozottEKHO are nullable decimals stored as set, and this class computes
        /// neither from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? EKHOMaximum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EMAIL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EMELET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EPULET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ETITULUS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EUTONEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EVEZNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HazasTAdoazonosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HazasTTipus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HazasTUtonev { get; set; }
        /// <summary>
        /// The five HazasT columns are each nullable and can be set or left null independently of
        /// one another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? HazasTValtozasDatum { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HazasTVezeteknev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HAZSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HELYSEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? HozottEKHO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string IRSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ISKVEGZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KOZTER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KOZTNEV { get; set; }
        /// <summary>
        /// Several L-prefixed columns sit beside unprefixed ones, such as LAJTO and AJTO, LHAZSZAM
        /// and HAZSZAM, and LIRSZAM and IRSZAM. LEPCSO, however, is itself unprefixed and its
        /// L-prefixed counterpart is LLEPCSO, so the prefix cannot be stripped blindly when pairing
        /// columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LAJTO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEMELET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEPCSO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEPULET { get; set; }
        /// <summary>
        /// LEVVAN is a three-state bool?, so null must be handled separately from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? LEVVAN { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LHAZSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LHELYSEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LIRSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LKOZTER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LKOZTNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LLEPCSO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LUTONEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LVEZNEV { get; set; }
        /// <summary>
        /// MODDATE is required, so a new instance holds DateTime.MinValue until it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// NEME is a nullable bool with three storable states: null, false and true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NEME { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NEVVALTDATUM { get; set; }
        /// <summary>
        /// The five NyugdijasIdoszak columns are all nullable. Nothing in this class compares any
        /// of them with another, or relates the Szuneteltetes flag to the dates.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakKezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? NyugdijasIdoszakSzuneteltetes { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakSzunetKezdet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakSzunetVeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? NyugdijasIdoszakVeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NYUGDKOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NYUGTSZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string OMAzonosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzamlavezetoBankNeve { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SZULHELY { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SZULIDO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TAJ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TELEFON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TITULUS { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string UTCA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string UTONEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VEZNEV { get; set; }

        /// <summary>
        /// Collection navigation properties have only a getter, so members are added or removed
        /// through the returned EntityCollection. That collection holds only the related entities
        /// already loaded or attached, for example after Load or an Include in the query.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_Csatolmany_SZEMELY", "Csatolmany")]
        public EntityCollection<Csatolmany> Csatolmany
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Csatolmany>("DBForintBerElozoEvModel.FK_Csatolmany_SZEMELY", "Csatolmany"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_ELTARTOTT_SZEMELY", "ELTARTOTT")]
        public EntityCollection<ELTARTOTT> ELTARTOTT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ELTARTOTT>("DBForintBerElozoEvModel.FK_ELTARTOTT_SZEMELY", "ELTARTOTT"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_EMLEKEZ_SZEMELY", "EMLEKEZ")]
        public EntityCollection<EMLEKEZ> EMLEKEZ
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EMLEKEZ>("DBForintBerElozoEvModel.FK_EMLEKEZ_SZEMELY", "EMLEKEZ"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGVISZONY_SZEMELY", "JOGVISZONY")]
        public EntityCollection<JOGVISZONY> JOGVISZONY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGVISZONY_SZEMELY", "JOGVISZONY"); }
        }
        /// <summary>
        /// VALLAL is the only single-valued reference on this class. Value is null until the
        /// related entity is loaded or attached, and setting it to null removes the link.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZEMELY_VALLAL", "VALLAL")]
        public VALLAL VALLAL
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VALLAL>("DBForintBerElozoEvModel.FK_SZEMELY_VALLAL", "VALLAL").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VALLAL>("DBForintBerElozoEvModel.FK_SZEMELY_VALLAL", "VALLAL").Value = value; }
        }
        /// <summary>
        /// The collections use association names of the form FK_&lt;child&gt;_SZEMELY, but the
        /// reference uses FK_SZEMELY_VALLAL. Each string must match the model exactly because it is
        /// resolved at runtime.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_Vegzettseg_SZEMELY", "Vegzettseg")]
        public EntityCollection<Vegzettseg> Vegzettseg
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Vegzettseg>("DBForintBerElozoEvModel.FK_Vegzettseg_SZEMELY", "Vegzettseg"); }
        }
    }
}

/*
 * Maps one VALLAL row of the DBForintBerElozoEvModel model. It has a string entity key, VAzon,
 * sixty-one scalar columns, and thirteen one-to-many links. Each link is an EntityCollection
 * fetched from the RelationshipManager by association name. The scalars only store values, so no
 * code here ties flags such as VANLEVCIM or VanBevEllenjegyz to the columns beside them. The
 * collections have getters only: related rows are added or removed through the returned
 * collection, and what it holds depends on what the context has loaded or attached.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="VALLAL")]
    public partial class VALLAL : EntityObject
    {
        /// <summary>
        /// The key is a string, so it must be given a non-null value before the object is attached
        /// or saved. On the .NET side keys compare by exact string value, so "A1" and "a1" are two
        /// different keys.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public string VAzon { get; set; }
        /// <summary>
        /// This is a non-nullable int, so it reads 0 until it is assigned, and the class does not
        /// check it against any set of allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int AdofizetesModja { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ADOSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AJTO { get; set; }
        /// <summary>
        /// ALAKUL and CEGVEGE are nullable dates, so a row may have neither, and nothing here
        /// requires CEGVEGE to come after ALAKUL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? ALAKUL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? BETSZABSZ { get; set; }
        /// <summary>
        /// BevEllenjegyzAdoszm, BevEllenjegyzIgszam and BevEllenjegyzNev are nullable strings, and
        /// they can be set or left null whatever VanBevEllenjegyz holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BevEllenjegyzAdoszm { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BevEllenjegyzIgszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BevEllenjegyzNev { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Cegjegyzekszam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? CEGVEGE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EBNYILV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EMAIL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EMELET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EPULET { get; set; }
        /// <summary>
        /// FELSZKOD, LEZARTHO, MAXTORA and NAPTARKUL are short? values with a range of -32768 to
        /// 32767. An int must be cast to fit, and an unchecked cast of 40000 yields -25536.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? FELSZKOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string FELVEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HAZSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HELYSEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string IRSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KELLKTG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KoronaMentessegNov { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KOZTER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KSHSZAM { get; set; }
        /// <summary>
        /// This is a non-nullable bool that is false until assigned, the same as VanBevEllenjegyz
        /// and VANLEVCIM.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool KtghelyFelosztasMasolas { get; set; }
        /// <summary>
        /// LAJTO, LEMELET, LEPULET, LHAZSZAM, LHELYSEG, LIRSZAM, LKOZTER, LLEPCSO and LUTCA are the
        /// names AJTO, EMELET, EPULET, HAZSZAM, HELYSEG, IRSZAM, KOZTER, LEPCSO and UTCA with an L
        /// in front; note that LEPCSO itself belongs to the unprefixed set. All eighteen are
        /// independent nullable strings, and none is filled from another column or from VANLEVCIM.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LAJTO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEMELET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEPCSO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEPULET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? LEZARTHO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LHAZSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LHELYSEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LIRSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LKOZTER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LLEPCSO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LUTCA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? MAXTORA { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MEP { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MJBEOSZT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MJNEV { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so it holds DateTime.MinValue until it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MunkaltatoiJogkEMail { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MunkaltatoiJogkTelefon { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? NAPTARKUL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TBFOLYO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TBj56AAllam { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TBj56AAzonosito { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TBj56ATipus { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TBKIFHELY { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TBTORZSSZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TELEFON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string UGYINT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string UgyintezoEmail { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string UTCA { get; set; }
        /// <summary>
        /// This is a non-nullable decimal rather than an integer type, so it reads 0 until it is
        /// set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal UtolsoLekezeltUzenetSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool VanBevEllenjegyz { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool VANLEVCIM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VKEPV { get; set; }
        /// <summary>
        /// Every string column except the key VAzon is marked nullable, VNEV included, so code that
        /// formats or compares these columns must handle null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VTIPUS { get; set; }

        /// <summary>
        /// Each collection property below follows the same pattern. The getter passes an
        /// association name and a target role to the RelationshipManager and returns the
        /// EntityCollection. There is no setter, so rows are linked with Add and unlinked with
        /// Remove on that collection. An empty collection may only mean the rows were not loaded
        /// yet; EntityCollection.IsLoaded and Load tell the two cases apart.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_BANKSZAM_VALLAL", "BANKSZAM")]
        public EntityCollection<BANKSZAM> BANKSZAM
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BANKSZAM>("DBForintBerElozoEvModel.FK_BANKSZAM_VALLAL", "BANKSZAM"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_BerstatisztikaBellaitas_VALLAL", "BerstatisztikaBellaitas")]
        public EntityCollection<BerstatisztikaBellaitas> BerstatisztikaBellaitas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BerstatisztikaBellaitas>("DBForintBerElozoEvModel.FK_BerstatisztikaBellaitas_VALLAL", "BerstatisztikaBellaitas"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_CegAutoAdo_VALLAL", "CegAutoAdo")]
        public EntityCollection<CegAutoAdo> CegAutoAdo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CegAutoAdo>("DBForintBerElozoEvModel.FK_CegAutoAdo_VALLAL", "CegAutoAdo"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_EGYEBJUT_VALLAL", "EGYEBJUT")]
        public EntityCollection<EGYEBJUT> EGYEBJUT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EGYEBJUT>("DBForintBerElozoEvModel.FK_EGYEBJUT_VALLAL", "EGYEBJUT"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_KontirElemAdat_VALLAL", "KontirElemAdat")]
        public EntityCollection<KontirElemAdat> KontirElemAdat
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KontirElemAdat>("DBForintBerElozoEvModel.FK_KontirElemAdat_VALLAL", "KontirElemAdat"); }
        }
        /// <summary>
        /// This is a collection over FK_KTGHELY_VALLAL, which is a different association from
        /// FK_SzamfejtFelosztas_KTGHELY, the one behind the single KTGHELY1 link in
        /// SzamfejtFelosztas.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_KTGHELY_VALLAL", "KTGHELY")]
        public EntityCollection<KTGHELY> KTGHELY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KTGHELY>("DBForintBerElozoEvModel.FK_KTGHELY_VALLAL", "KTGHELY"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_Levonas_VALLAL", "Levonas")]
        public EntityCollection<Levonas> Levonas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Levonas>("DBForintBerElozoEvModel.FK_Levonas_VALLAL", "Levonas"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_NemMaganszemely_VALLAL", "NemMaganszemely")]
        public EntityCollection<NemMaganszemely> NemMaganszemely
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NemMaganszemely>("DBForintBerElozoEvModel.FK_NemMaganszemely_VALLAL", "NemMaganszemely"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_NemRend_VALLAL", "NemRend")]
        public EntityCollection<NemRend> NemRend
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NemRend>("DBForintBerElozoEvModel.FK_NemRend_VALLAL", "NemRend"); }
        }
        /// <summary>
        /// The name FK_VALLALAT_OLMBEALLITAS does not follow the FK_role_VALLAL form of the
        /// neighbouring names, but because the lookup is by name, the string must still match the
        /// model exactly.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_VALLALAT_OLMBEALLITAS", "OLMImportBeallitas")]
        public EntityCollection<OLMImportBeallitas> OLMImportBeallitas
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OLMImportBeallitas>("DBForintBerElozoEvModel.FK_VALLALAT_OLMBEALLITAS", "OLMImportBeallitas"); }
        }
        /// <summary>
        /// Here the association name uses ONELLENORZESADAT while the role is
        /// OnellenorzesAdatlapAdat, and only these exact strings are looked up.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_ONELLENORZESADAT_VALLAL", "OnellenorzesAdatlapAdat")]
        public EntityCollection<OnellenorzesAdatlapAdat> OnellenorzesAdatlapAdat
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OnellenorzesAdatlapAdat>("DBForintBerElozoEvModel.FK_ONELLENORZESADAT_VALLAL", "OnellenorzesAdatlapAdat"); }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_POTLEK_VALLAL", "POTLEK")]
        public EntityCollection<POTLEK> POTLEK
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<POTLEK>("DBForintBerElozoEvModel.FK_POTLEK_VALLAL", "POTLEK"); }
        }
        /// <summary>
        /// When adding or removing SZEMELY rows inside a loop over this collection, copy it first,
        /// for example with ToList, because changing a collection while enumerating it is not
        /// allowed.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZEMELY_VALLAL", "SZEMELY")]
        public EntityCollection<SZEMELY> SZEMELY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SZEMELY>("DBForintBerElozoEvModel.FK_SZEMELY_VALLAL", "SZEMELY"); }
        }
    }
}

/*
 * Maps the SZNEMREND entity type of the DBForintBerElozoEvModel model to an EntityObject subclass.
 * It has a required OSSZEG, an optional KeziOsszeg and NAPOK, and several required flags.
 * References to NemRend and SZAMFEJT are resolved by association name through the context's
 * relationship manager.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZNEMREND")]
    public partial class SZNEMREND : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AdatlapSor { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Anyak4GyermekNEMErvenyesitheto { get; set; }
        /// <summary>
        /// KeziOsszeg is nullable beside the required OSSZEG, so null and 0 are distinct states,
        /// and this class derives neither value from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? NAPOK { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int NEMRAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NEMRJELL { get; set; }
        /// <summary>
        /// NyugdijJarulekKoteles, SzocHoKoteles and TbJarulekKoteles are required flags that
        /// default to false on a new instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool NyugdijJarulekKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OSSZEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool SzocHoKoteles { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool TbJarulekKoteles { get; set; }

        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZNEMREND_NemRend", "NemRend")]
        public NemRend NemRend
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NemRend>("DBForintBerElozoEvModel.FK_SZNEMREND_NemRend", "NemRend").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NemRend>("DBForintBerElozoEvModel.FK_SZNEMREND_NemRend", "NemRend").Value = value; }
        }
        /// <summary>
        /// This association is named FK_SZNEMRENDSZERESJUT_SZAMFEJETES. Its exact spelling,
        /// SZAMFEJETES, must be kept, because the string is matched against the model only at
        /// runtime.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZAMFEJT")]
        public SZAMFEJT SZAMFEJT
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZAMFEJT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK_SZNEMRENDSZERESJUT_SZAMFEJETES", "SZAMFEJT").Value = value; }
        }
    }
}

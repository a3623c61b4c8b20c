/*
 * Maps one row of the SZTAVOL entity in the DBForintBerElozoEvModel Entity Framework model to an
 * object. Each attribute-tagged property is a column, and ID is the entity key. SZAMFEJT is a
 * single related entity that is fetched from the object's RelationshipManager by association name,
 * not held in a field. The scalar properties only store values; the attributes tell the framework
 * which column is the key and which columns may be null.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZTAVOL")]
    public partial class SZTAVOL : EntityObject
    {
        /// <summary>
        /// This is the entity key, so one context cannot have two SZTAVOL instances with the same
        /// ID attached at the same time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FIZETETT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? IG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KerekitesNelkuliOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziNapokSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziOrakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? KeziOsszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// NapokSzama is non-nullable, unlike the other day, hour and amount columns here, so if it
        /// is never assigned it holds 0 rather than null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal NapokSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? OrakSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public decimal? Osszeg { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZAMFAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int TAVOKAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public short? TOL { get; set; }

        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK__SZTAVOL__000000000000538C", "SZAMFEJT")]
        public SZAMFEJT SZAMFEJT
        {
            // Value is the related SZAMFEJT, or null when none is loaded or attached. The
            // relationship string and role string must exactly match the names in the model.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK__SZTAVOL__000000000000538C", "SZAMFEJT").Value; }
            // Assigning a SZAMFEJT re-points the relationship, and assigning null removes it from
            // this end.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZAMFEJT>("DBForintBerElozoEvModel.FK__SZTAVOL__000000000000538C", "SZAMFEJT").Value = value; }
        }
    }
}

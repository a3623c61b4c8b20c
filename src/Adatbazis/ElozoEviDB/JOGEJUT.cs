/*
 * Previous-year entity linking one EGYEBJUT to one JOGVISZONY with a decimal OSSZEG, an optional
 * Bankszamlaszam and an optional OsszegSzamitasiMod string, keyed by JOGEJUTAZ.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="JOGEJUT")]
    public partial class JOGEJUT : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int JOGEJUTAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string Bankszamlaszam { get; set; }
        /// <summary>
        /// EGYEBAZ and JOGAZON are non-nullable ints kept next to the two navigation properties
        /// below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int EGYEBAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        /// <summary>
        /// OSSZEG is a non-nullable decimal, so a new instance holds 0 until set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal OSSZEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string OsszegSzamitasiMod { get; set; }

        /// <summary>
        /// Reference end of FK_JOGEJUT_EGYEBJUT; EGYEBJUT has no collection back, so this link is
        /// navigable only from this side.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGEJUT_EGYEBJUT", "EGYEBJUT")]
        public EGYEBJUT EGYEBJUT
        {
            // Returns null until the EGYEBJUT is loaded, for example by Include or Load, unless
            // lazy loading is on.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EGYEBJUT>("DBForintBerElozoEvModel.FK_JOGEJUT_EGYEBJUT", "EGYEBJUT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EGYEBJUT>("DBForintBerElozoEvModel.FK_JOGEJUT_EGYEBJUT", "EGYEBJUT").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGEJUT_JOGVISZONY", "JOGVISZONY")]
        public JOGVISZONY JOGVISZONY
        {
            // JOGVISZONY follows the same pattern: null while unloaded, and setting it changes the
            // relationship tracked by the context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGEJUT_JOGVISZONY", "JOGVISZONY").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGVISZONY>("DBForintBerElozoEvModel.FK_JOGEJUT_JOGVISZONY", "JOGVISZONY").Value = value; }
        }
    }
}

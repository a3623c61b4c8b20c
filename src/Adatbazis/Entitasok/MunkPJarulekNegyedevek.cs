/*
 * Maps the int-keyed MunkPJarulekNegyedevek entity: a row of required ints JOGAZON, Ev and Negyed
 * plus the decimals JarulekAlap and HonapokSzama.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="MunkPJarulekNegyedevek")]
    public partial class MunkPJarulekNegyedevek : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Ev { get; set; }
        /// <summary>
        /// HonapokSzama is decimal rather than int, so a fractional count such as 1.5 can be
        /// stored. Ev and Negyed get no range check here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal HonapokSzama { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal JarulekAlap { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int Negyed { get; set; }
    }
}

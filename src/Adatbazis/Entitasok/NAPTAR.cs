using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="NAPTAR")]
    public partial class NAPTAR : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int HONAP { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VAzon { get; set; }
        // a hónap napjainak típusa napi egy betűvel (M munkanap, S szabadnap, P pihenőnap, U ünnepnap), a hónapon túli napok '0'
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NAPOK { get; set; }
    }
}

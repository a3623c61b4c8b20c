using System;
using System.Data.Objects.DataClasses;
using System.Linq;

namespace Ber.ElozoEviDB
{
    // Az előző évi modell oszlopai és számított mezői, amelyeket az előző évi adatok átvétele olvas, de az idei sémában nincsenek.
    // Az idei program által írt fájlban hiányzó oszlop üresként (alapértékkel) olvasódik be.

    public partial class JOGVISZONY
    {
        /// <summary>A jogviszony vége: a kilépés dátuma (null: tart).</summary>
        public DateTime? JOGVISZONYVEGE { get { return KILEPES; } }
        public DateTime? VEGE { get { return KILEPES; } }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SzakhjBrCsokkKedv { get; set; }
    }

    public partial class EMLEKEZ
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? EMLIDO { get; set; }
    }

    public partial class CegAutoAdo
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NEV { get; set; }
    }

    public partial class JOGLEVON
    {
        /// <summary>A levonásból eddig (a részletekre) kifizetett összeg.</summary>
        public decimal OsszesKifizetettOsszeg { get { return JOGLevonasReszlet.Sum(r => r.OsszesKifizetettOsszeg); } }
    }

    public partial class JOGLevonasReszlet
    {
        /// <summary>A részletre a számfejtésekben kifizetett összeg.</summary>
        public decimal OsszesKifizetettOsszeg { get { return SZLEVONReszletFizetes.Sum(f => f.Osszeg); } }
        /// <summary>A részletre a számfejtésekben kifizetett jutalék.</summary>
        public decimal OsszesKifizetettJutalek { get { return SZLEVONReszletFizetes.Sum(f => f.Jutalek); } }
    }
}

using System.Collections.Generic;

namespace Ber
{
    /// <summary>
    /// A számfejtések közös alapja: típusok és a foglalkoztatási jellegek csoportjai.
    /// </summary>
    public abstract partial class Szamfejtes
    {
        public enum Tipus { Vallalkozo, Alkalmazott, Egyeb, Egyszerusitett }

        public static List<string> VallakozoJellegek = new List<string> { Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 };
        public static List<string> AlkalmazottJellegek = new List<string> { Allando.FoglalkoztatasJellege.Alkalmazott2, Allando.FoglalkoztatasJellege.Bedolgozo7,
            Allando.FoglalkoztatasJellege.SzakmunkasTanulo3, Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 };
        public static List<string> EgyebJellegek = new List<string> { Allando.FoglalkoztatasJellege.Egyeb5 };
        public static List<string> EgyszerusitettJellegek = new List<string> { Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 };
    }
}

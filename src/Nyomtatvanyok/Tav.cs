namespace Ber
{
    /// <summary>
    /// Távollétek.
    /// </summary>
    public static class Tav
    {
        /// <summary>
        /// Távollét-kódok (TAVOK.TAVOKAZ).
        /// </summary>
        public static class Tk
        {
            /// <summary>Egyéni vállalkozás szüneteltetése (huzamos távollétként a vállalkozói jogviszonyon).</summary>
            public const int EgyediVallSzuneteltetes = Allando.EgyenVallSzunetTavolletAzon;
        }
    }
}

/*
 * Keeps program-wide static state: the fixed payroll year and the year before it, a settable
 * current month, and single shared holders for the user, the licence owner and application paths.
 * A two-digit month string and the last day of that month are derived from the current month. The
 * paths read Settings.Default and fall back to folders under application data, or beside the
 * executable, when a setting is empty. A one-slot stopwatch logs the milliseconds between
 * StopperIndul and StopperVege.
 */
using System;
using System.IO;
using Ber.Properties;

namespace Ber
{
    /// <summary>
    /// A program egészére érvényes adatok: számfejtési év, aktuális hónap és cég, felhasználó, tulajdonos, alkalmazás adatai.
    /// </summary>
    public static class Globalis
    {
        public const int SzamfejtesiEvInt = 2022;
        /// <summary>
        /// Derived at compile time from the payroll year, so 2022 gives 2021.
        /// </summary>
        public const int ElozoSzamfejtesiEvInt = SzamfejtesiEvInt - 1;
        public static readonly string szamfejtesiEv = SzamfejtesiEvInt.ToString();

        /// <summary>
        /// Must stay within 1–12, because AktualisSzamfejtesiDatum builds a DateTime from it and
        /// that throws outside the range; with 2 it gives 2022-02-28.
        /// </summary>
        public static int AktualisHonapInt = 1;
        /// <summary>
        /// Zero-padded to two digits, so month 3 reads "03".
        /// </summary>
        public static string AktualisHonap { get { return AktualisHonapInt.ToString("00"); } }
        // a számfejtett hónap utolsó napja
        public static DateTime AktualisSzamfejtesiDatum { get { return new DateTime(SzamfejtesiEvInt, AktualisHonapInt, DateTime.DaysInMonth(SzamfejtesiEvInt, AktualisHonapInt)); } }
        public static string AktualisVAzon = "";

        // nincs bejelentkezés: a rendszergazda dolgozik
        public static readonly FelhasznaloAdatok Felhasznalo = new FelhasznaloAdatok();
        public static readonly TulajdonosAdatok Tulajdonos = new TulajdonosAdatok();
        public static readonly ApplikaciosAdatok kozoasApplikaciosAdatok = new ApplikaciosAdatok();

        public static string ANYKHelye
        {
            get { return kozoasApplikaciosAdatok.ANYKHelye; }
            // Writes through to the shared ApplikaciosAdatok instance, so this property and
            // kozoasApplikaciosAdatok.ANYKHelye hold the same value.
            set { kozoasApplikaciosAdatok.ANYKHelye = value; }
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Globalis));
        /// <summary>
        /// One shared start time: a second StopperIndul before StopperVege overwrites it, and
        /// StopperVege with no start measures from DateTime.MinValue.
        /// </summary>
        private static DateTime stopperKezdet;
        public static void StopperIndul() { stopperKezdet = DateTime.Now; }
        public static void StopperVege(string megnevezes) { log.Info(megnevezes + ": " + (DateTime.Now - stopperKezdet).TotalMilliseconds + " ms"); }

        /// <summary>
        /// A licenc tulajdonosa. Regisztrációs kódot a program nem olvas be, ezért demó változatként fut.
        /// </summary>
        public class TulajdonosAdatok
        {
            public string Nev { get { return ""; } }
            public string Adoszam { get { return ""; } }
            /// <summary>
            /// Fixed values: the owner's name and tax number are always empty and Demo is always
            /// true.
            /// </summary>
            public bool Demo { get { return true; } }
            public bool MaxVerziosFunkciok { get { return false; } }
        }

        public class FelhasznaloAdatok
        {
            public string Nev = "Rendszergazda";
            public bool Riportkeszito { get { return false; } }
            public bool Admin() { return true; }
            public bool Berszamfejto() { return false; }
        }

        public class ApplikaciosAdatok
        {
            public string AdatKonyvtar
            {
                get
                {
                    // An empty setting falls back to the roaming application data folder combined
                    // with Allando.CegNev and Allando.ProgramNev.
                    return Settings.Default.AdatKonyvtar != "" ? Settings.Default.AdatKonyvtar :
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Allando.CegNev, Allando.ProgramNev);
                }
            }
            /// <summary>
            /// The database file sits in AdatKonyvtar, so changing that setting moves where the
            /// .sdf is looked for.
            /// </summary>
            public string SQLCEDBEleresiUt { get { return Path.Combine(AdatKonyvtar, Allando.ProgramNev + ".sdf"); } }
            // üresen a program mellé másolt ÁNYK-helyettesítő (stubs/ANYK) mappája
            public string ANYKHelye = Settings.Default.ANYKHelye != "" ? Settings.Default.ANYKHelye : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ANYK") + Path.DirectorySeparatorChar;
            public bool HasznalCegLogo = false;
            public string CegLogoEleresiUt { get { return AdatKonyvtar; } }
            public bool LokalisHasznalat = true;
        }
    }
}

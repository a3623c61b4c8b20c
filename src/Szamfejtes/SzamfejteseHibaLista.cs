/*
 * Defines payroll problem entries: a severity enum and a struct that links an employment, a
 * message, and an optional form and control for correcting it. HozzaAd builds an entry from its
 * arguments, with severity defaulting to Hiba.
 */
using static Ber.Adatbazis;
using System.Windows.Forms;

namespace Ber
{
    public class SzamfejteseHibaLista
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private struct Hiba
        {
            public JOGVISZONY jogviszony;
            public string Szoveg;
            public HibaTipus hibaTipus;
            public Form JavitoForm;
            public Control JavitoKontrol;
        }
        /// <summary>
        /// Severity levels, from informational through warning to error.
        /// </summary>
        public enum HibaTipus
        {
            Infomacio,
            Figyelmeztetes,
            Hiba
        };

        /// <summary>
        /// The form and control arguments are optional and default to null.
        /// </summary>
        public void HozzaAd(JOGVISZONY jogviszony, string Szoveg, HibaTipus hibaTipus = HibaTipus.Hiba, Form JavitoForm = null, Control JavitoKontrol = null)
        {
            new Hiba
            {
                jogviszony = jogviszony,
                Szoveg = Szoveg,
                hibaTipus = hibaTipus,
                JavitoForm = JavitoForm,
                JavitoKontrol = JavitoKontrol
            };
        }
    }
}

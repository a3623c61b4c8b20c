using System;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    /// <summary>
    /// Bérstatisztika: az aktuális cég átlagos statisztikai állományi létszáma a hónapokban (a KSH módszere szerint:
    /// a munkaviszonyban állók a hónap naptári napjainak arányában, a szakmunkástanulók és a tartósan távollévők
    /// — gyed, gyes, gyet, gyermekgondozás miatti fizetés nélküli szabadság — napjai nélkül), költséghelyenként is.
    /// </summary>
    public class Berstatisztika
    {
        /// <summary>Az első hónap.</summary>
        public int HonapTol = 1;

        /// <summary>Az utolsó hónap.</summary>
        public int HonapIg = Allando.HonapokEvben;

        /// <summary>A létszámok kerekítése (tizedesjegyek).</summary>
        public int Tizedesjegy = 1;

        /// <summary>A létszám költséghelyenként (a számfejtés költséghelye szerint) is.</summary>
        public bool Koltseghelyenkent;

        /// <summary>Csak ezeknek a költséghelyeknek (KTGHELY.Kod; "": a költséghely nélküliek) a számfejtései (null: mind).</summary>
        public List<string> KoltseghelySzuresKodok;

        // Tartós távollétek: napjaikon a munkavállaló nem tartozik a statisztikai létszámba.
        private static readonly int[] TartosTavollet = { Allando.GYEDAzon, Allando.GYESAzon, Allando.FizNelkGyermekAzon, Allando.GYETAzon };

        // Költséghelyenként (Koltseghelyenkent nélkül egy, "" kulcsú sor) a hónapok statisztikai létszámának összege.
        private Dictionary<string, decimal> letszamHonapokOsszege = new Dictionary<string, decimal>();

        /// <summary>A létszámok kiszámítása az aktuális cég érvényes számfejtéseiből.</summary>
        public void Letrehoz()
        {
            letszamHonapokOsszege.Clear();
            List<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek(Szamfejtes.Tipus.Alkalmazott, HonapTol, HonapIg).ToList()
                .Where(sz => sz.FOGJEL != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
                .Where(sz => KoltseghelySzuresKodok == null || KoltseghelySzuresKodok.Contains(Koltseghely(sz))).ToList();

            foreach (SZAMFEJT sz in szamfejtesek)
            {
                int naptariNapok = DateTime.DaysInMonth(Globalis.SzamfejtesiEvInt, sz.IDOSZAK);
                HashSet<int> napok = new HashSet<int>();
                for (DateTime nap = sz.SzamfejtesKezdet.Date; nap <= sz.SzamfejtesVeg.Date; nap = nap.AddDays(1))
                    if (nap.Month == sz.IDOSZAK) napok.Add(nap.Day);
                foreach (SZTAVOL tav in sz.SZTAVOL.Where(t => TartosTavollet.Contains(t.TAVOKAZ)))
                    for (int nap = tav.TOL ?? 1; nap <= (tav.IG ?? naptariNapok); nap++)
                        napok.Remove(nap);

                string kulcs = Koltseghelyenkent ? Koltseghely(sz) : "";
                decimal letszam;
                letszamHonapokOsszege.TryGetValue(kulcs, out letszam);
                letszamHonapokOsszege[kulcs] = letszam + (decimal)napok.Count / naptariNapok;
            }
        }

        private static string Koltseghely(SZAMFEJT sz)
        {
            return sz.KTGHELY == null ? "" : sz.KTGHELY.Kod ?? "";
        }

        /// <summary>Az átlagos statisztikai állományi létszám a hónapokban (a költséghelyek összege), Tizedesjegy-re kerekítve.</summary>
        public decimal AtlagosStatisztikaiLetszam()
        {
            int honapok = Math.Max(1, HonapIg - HonapTol + 1);
            return Math.Round(letszamHonapokOsszege.Values.Sum() / honapok, Tizedesjegy, MidpointRounding.AwayFromZero);
        }
    }
}

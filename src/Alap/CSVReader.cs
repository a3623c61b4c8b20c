/*
 * Loads code tables from CSV files embedded in the assembly and exposes each one as a lazily
 * filled static list of the small record classes in Ber.Konstans. On first access, each getter
 * calls Beolvas with the resource's base name and a lambda that maps one row's fields, by
 * position, to a record. Beolvas skips the header and blank lines, and hands each remaining line
 * to Mezok, which splits it on ';' outside double quotes. The lists are shared, so a change made
 * to one is seen by every later reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Ber
{
    // Kódtáblák a beágyazott Ber.Adatok.<Név>.csv erőforrásokból (UTF-8, ';' elválasztó, első sor fejléc),
    // első használatkor beolvasva. Idézőjelek közé tett mezőben ';' és szélső szóköz is lehet.
    public static class CSVReader
    {
        /// <summary>
        /// Each cache stays null until its property is first read. After a successful load, every
        /// later read returns the same list instance.
        /// </summary>
        private static List<Konstans.Orszag> orszag;
        private static List<Konstans.FEOR> feor;
        private static List<Konstans.FEOR93> feor93;
        private static List<Konstans.JOGCIM> jogcim;
        private static List<Konstans.NYENYI> nyenyi;
        private static List<Konstans.Forditas> forditas;
        private static List<Konstans.Felosztas> felosztas;
        private static List<Konstans.MunkakoriLeiras> munkakoriLeiras;

        public static List<Konstans.Orszag> Orszag
        {
            get { return orszag ?? (orszag = Beolvas("Orszag", m => new Konstans.Orszag { OrszagAzon = m[0], ISO3166 = m[1], AllamNev = m[2] })); }
        }

        public static List<Konstans.FEOR> FEOR
        {
            get { return feor ?? (feor = Beolvas("FEOR", m => new Konstans.FEOR { FEORSZAM = m[0], FEORNEV = m[1] })); }
        }

        public static List<Konstans.FEOR93> FEOR93
        {
            get { return feor93 ?? (feor93 = Beolvas("FEOR93", m => new Konstans.FEOR93 { FEORSZAM = m[0], FEORNEV = m[1] })); }
        }

        public static List<Konstans.JOGCIM> JOGCIM
        {
            get { return jogcim ?? (jogcim = Beolvas("JOGCIM", m => new Konstans.JOGCIM { JOGCIMAZON = m[0], JOGCIMMEGN = m[1] })); }
        }

        public static List<Konstans.NYENYI> NYENYI
        {
            // int.Parse throws on a non-numeric first field. The exception leaves the cache null,
            // so the next read repeats the whole load.
            get { return nyenyi ?? (nyenyi = Beolvas("NYENYI", m => new Konstans.NYENYI { NYENYIAZ = int.Parse(m[0]), NYENYINEV = m[1] })); }
        }

        public static List<Konstans.Forditas> Forditas
        {
            get { return forditas ?? (forditas = Beolvas("Forditas", m => new Konstans.Forditas { Magyar = m[0], Angol = m[1], Nemet = m[2] })); }
        }

        public static List<Konstans.Felosztas> Felosztas
        {
            get { return felosztas ?? (felosztas = Beolvas("Felosztas", m => new Konstans.Felosztas { TablaNev = m[0], MezoNev = m[1] })); }
        }

        public static List<Konstans.MunkakoriLeiras> MunkakoriLeiras
        {
            get { return munkakoriLeiras ?? (munkakoriLeiras = Beolvas("MunkakoriLeiras", m => new Konstans.MunkakoriLeiras { FEORSzam = m[0], Leiras = m[1] })); }
        }

        private static List<T> Beolvas<T>(string nev, Func<string[], T> sorbol)
        {
            // For nev "FEOR", this reads the resource Ber.Adatok.FEOR.csv from the assembly that
            // contains CSVReader.
            string eroforras = "Ber.Adatok." + nev + ".csv";
            List<T> lista = new List<T>();
            using (Stream stream = typeof(CSVReader).Assembly.GetManifestResourceStream(eroforras))
            {
                if (stream == null) throw new InvalidOperationException("Hiányzó erőforrás: " + eroforras);
                using (StreamReader olvaso = new StreamReader(stream, Encoding.UTF8))
                {
                    // The first line is the header and is dropped. On an empty resource, ReadLine
                    // returns null and the list comes back empty.
                    olvaso.ReadLine();
                    string sor;
                    while ((sor = olvaso.ReadLine()) != null)
                    {
                        // Lines holding only whitespace are skipped, so trailing blank lines add
                        // no records.
                        if (sor.Trim() == "") continue;
                        // The mapping lambdas index fields by position, so a row with fewer fields
                        // than a lambda reads makes it throw IndexOutOfRangeException.
                        lista.Add(sorbol(Mezok(sor)));
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Splits one line on ';' outside double quotes, without trimming. For a;"b;c";"d""e" it
        /// returns a, b;c and d"e, and a trailing ';' yields an extra empty field.
        /// </summary>
        private static string[] Mezok(string sor)
        {
            List<string> mezok = new List<string>();
            StringBuilder mezo = new StringBuilder();
            bool idezetben = false;
            for (int i = 0; i < sor.Length; i++)
            {
                char c = sor[i];
                if (idezetben)
                {
                    // Inside quotes, a doubled quote stands for one literal quote, and i is moved
                    // past the second quote.
                    if (c == '"' && i + 1 < sor.Length && sor[i + 1] == '"')
                    {
                        mezo.Append('"');
                        i++;
                    }
                    else if (c == '"') idezetben = false;
                    else mezo.Append(c);
                }
                else if (c == '"') idezetben = true;
                else if (c == ';')
                {
                    mezok.Add(mezo.ToString());
                    mezo.Clear();
                }
                else mezo.Append(c);
            }
            // The last field has no ';' after it, so it is added here, even when it is empty.
            mezok.Add(mezo.ToString());
            return mezok.ToArray();
        }
    }
}

namespace Ber.Konstans
{
    public class Orszag
    {
        public string OrszagAzon { get; set; }
        public string ISO3166 { get; set; }
        public string AllamNev { get; set; }
    }

    public class FEOR
    {
        public string FEORSZAM { get; set; }
        public string FEORNEV { get; set; }
    }

    public class FEOR93
    {
        public string FEORSZAM { get; set; }
        public string FEORNEV { get; set; }
    }

    public class JOGCIM
    {
        public string JOGCIMAZON { get; set; }
        public string JOGCIMMEGN { get; set; }
    }

    /// <summary>
    /// NYENYIAZ is the only numeric field among these records; the others keep the CSV text
    /// unchanged.
    /// </summary>
    public class NYENYI
    {
        public int NYENYIAZ { get; set; }
        public string NYENYINEV { get; set; }
    }

    public class Forditas
    {
        public string Magyar { get; set; }
        public string Angol { get; set; }
        public string Nemet { get; set; }
    }

    public class Felosztas
    {
        public string TablaNev { get; set; }
        public string MezoNev { get; set; }
    }

    public class MunkakoriLeiras
    {
        public string FEORSzam { get; set; }
        public string Leiras { get; set; }
    }
}

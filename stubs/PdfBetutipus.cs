// Shared by the stand-ins that write PDF with PDFsharp (TX Text Control's and ReportViewer's): PDFsharp's
// core build has no fonts of its own, it takes them from one font resolver set once per process.
// PdfBetutipus.Beallit() sets that resolver (TrueType files found on the machine: DejaVu, Liberation,
// Bitstream Vera or Windows' own, any other .ttf as a last resort) once, and leaves in place a resolver
// that someone else has already set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace Stubs
{
    public static class PdfBetutipus
    {
        private static readonly object zar = new object();

        /// <summary>Sets the shared font resolver unless a resolver is already set; safe to call any number of times.</summary>
        public static void Beallit()
        {
            lock (zar)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = PdfBetutipusFeloldo.Peldany;
                }
            }
        }
    }

    /// <summary>
    /// Maps any family name onto one of three looks — sans (Arial, Verdana, …), serif (Times, Georgia, …) and
    /// monospace (Courier, Consolas, …) — in regular, bold, italic and bold italic, from the TrueType files found.
    /// A missing bold or italic file is simulated from the regular face.
    /// </summary>
    internal sealed class PdfBetutipusFeloldo : IFontResolver
    {
        internal static readonly PdfBetutipusFeloldo Peldany = new PdfBetutipusFeloldo();

        private enum Csalad { Sans, Serif, Mono }

        // file names per family, in the order regular, bold, italic, bold italic; first family found wins
        private static readonly Dictionary<Csalad, string[][]> jeloltek = new Dictionary<Csalad, string[][]>
        {
            [Csalad.Sans] = new[]
            {
                new[] { "DejaVuSans.ttf", "DejaVuSans-Bold.ttf", "DejaVuSans-Oblique.ttf", "DejaVuSans-BoldOblique.ttf" },
                new[] { "LiberationSans-Regular.ttf", "LiberationSans-Bold.ttf", "LiberationSans-Italic.ttf", "LiberationSans-BoldItalic.ttf" },
                new[] { "arial.ttf", "arialbd.ttf", "ariali.ttf", "arialbi.ttf" },
                new[] { "Vera.ttf", "VeraBd.ttf", "VeraIt.ttf", "VeraBI.ttf" },
                new[] { "NotoSans-Regular.ttf", "NotoSans-Bold.ttf", "NotoSans-Italic.ttf", "NotoSans-BoldItalic.ttf" },
            },
            [Csalad.Serif] = new[]
            {
                new[] { "DejaVuSerif.ttf", "DejaVuSerif-Bold.ttf", "DejaVuSerif-Italic.ttf", "DejaVuSerif-BoldItalic.ttf" },
                new[] { "LiberationSerif-Regular.ttf", "LiberationSerif-Bold.ttf", "LiberationSerif-Italic.ttf", "LiberationSerif-BoldItalic.ttf" },
                new[] { "times.ttf", "timesbd.ttf", "timesi.ttf", "timesbi.ttf" },
                new[] { "VeraSe.ttf", "VeraSeBd.ttf", null, null },
                new[] { "NotoSerif-Regular.ttf", "NotoSerif-Bold.ttf", "NotoSerif-Italic.ttf", "NotoSerif-BoldItalic.ttf" },
            },
            [Csalad.Mono] = new[]
            {
                new[] { "DejaVuSansMono.ttf", "DejaVuSansMono-Bold.ttf", "DejaVuSansMono-Oblique.ttf", "DejaVuSansMono-BoldOblique.ttf" },
                new[] { "LiberationMono-Regular.ttf", "LiberationMono-Bold.ttf", "LiberationMono-Italic.ttf", "LiberationMono-BoldItalic.ttf" },
                new[] { "cour.ttf", "courbd.ttf", "couri.ttf", "courbi.ttf" },
                new[] { "VeraMono.ttf", "VeraMoBd.ttf", "VeraMoIt.ttf", "VeraMoBI.ttf" },
                new[] { "NotoSansMono-Regular.ttf", "NotoSansMono-Bold.ttf", null, null },
            },
        };

        private readonly object zar = new object();
        private Dictionary<string, string> fajlok;                 // file name (lower case) -> path
        private readonly Dictionary<string, string> arcok = new Dictionary<string, string>();   // face name -> path
        private readonly Dictionary<string, byte[]> adatok = new Dictionary<string, byte[]>();

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            lock (zar)
            {
                Csalad csalad = CsaladNevbol(familyName);
                int stilus = (bold ? 1 : 0) + (italic ? 2 : 0);
                string ut = Fajl(csalad, stilus);
                if (ut != null)
                {
                    return new FontResolverInfo(ArcNev(ut));
                }
                // the style is missing: simulate it from the regular (or any) face
                ut = Fajl(csalad, 0) ?? Fajl(Csalad.Sans, 0) ?? BarmelyikFajl();
                if (ut == null)
                {
                    throw new InvalidOperationException(
                        "Nem található TrueType betűtípus a PDF-hez (például a fonts-dejavu-core csomag: /usr/share/fonts/truetype/dejavu).");
                }
                return new FontResolverInfo(ArcNev(ut), bold, italic);
            }
        }

        public byte[] GetFont(string faceName)
        {
            lock (zar)
            {
                if (!adatok.TryGetValue(faceName, out byte[] bajtok))
                {
                    bajtok = File.ReadAllBytes(arcok[faceName]);
                    adatok[faceName] = bajtok;
                }
                return bajtok;
            }
        }

        private static Csalad CsaladNevbol(string nev)
        {
            string n = (nev ?? "").ToLowerInvariant();
            if (n.Contains("mono") || n.Contains("courier") || n.Contains("consol") || n.Contains("lucida console")
                || n.Contains("fixed") || n.Contains("typewriter"))
            {
                return Csalad.Mono;
            }
            if ((n.Contains("serif") && !n.Contains("sans")) || n.Contains("times") || n.Contains("georgia")
                || n.Contains("garamond") || n.Contains("cambria") || n.Contains("book") || n.Contains("roman")
                || n.Contains("palatino") || n.Contains("century"))
            {
                return Csalad.Serif;
            }
            return Csalad.Sans;
        }

        private string Fajl(Csalad csalad, int stilus)
        {
            foreach (string[] sor in jeloltek[csalad])
            {
                // a family counts only if its regular face is there
                if (sor[0] == null || !Fajlok().ContainsKey(sor[0].ToLowerInvariant()))
                {
                    continue;
                }
                string nev = sor[stilus];
                return nev != null && Fajlok().TryGetValue(nev.ToLowerInvariant(), out string ut) ? ut : null;
            }
            return null;
        }

        private string BarmelyikFajl()
        {
            return Fajlok().OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Value).FirstOrDefault();
        }

        private string ArcNev(string ut)
        {
            string nev = "Ber#" + Path.GetFileNameWithoutExtension(ut);
            arcok[nev] = ut;
            return nev;
        }

        private Dictionary<string, string> Fajlok()
        {
            if (fajlok != null)
            {
                return fajlok;
            }
            fajlok = new Dictionary<string, string>();
            var mappak = new List<string> { "/usr/share/fonts", "/usr/local/share/fonts", "/usr/lib/mono/fonts" };
            string haz = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (!string.IsNullOrEmpty(haz))
            {
                mappak.Add(Path.Combine(haz, ".fonts"));
                mappak.Add(Path.Combine(haz, ".local/share/fonts"));
            }
            string win = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (!string.IsNullOrEmpty(win))
            {
                mappak.Add(win);
            }
            foreach (string mappa in mappak.Where(Directory.Exists))
            {
                try
                {
                    foreach (string ut in Directory.EnumerateFiles(mappa, "*.*", SearchOption.AllDirectories))
                    {
                        if (ut.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase))
                        {
                            string kulcs = Path.GetFileName(ut).ToLowerInvariant();
                            if (!fajlok.ContainsKey(kulcs))
                            {
                                fajlok[kulcs] = ut;
                            }
                        }
                    }
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
            }
            return fajlok;
        }
    }
}

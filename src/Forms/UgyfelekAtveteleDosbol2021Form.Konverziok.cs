/*
 * Converts raw string codes read from the source tables into the values and constants of the new
 * data model, and pulls payroll history into existing employment records. Each Konvertal method
 * maps one field: it returns a constant, a parsed value or null, and on bad input it usually
 * reports through Hibauzenet and falls back to a default. AtveszSzamfejtesiAdatok finds the
 * JOGVISZONY when none is given, repeating the KonvertalFoglalkoztatas mapping to match it. It
 * then fills absence data from WTAVDIJ, and calls the TP and earnings loaders with the same
 * SZEMSZAM. The button handlers turn the error grid into a report, delete stored code mappings,
 * and toggle the KELL column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;

using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using static Ber.Allando;
using Ber.Konstans;
using log4net;


namespace Ber
{


    public partial class UgyfelekAtveteleDosbol2021Form: OsForm
    {
        #region Konverzio


        #region Konverzio

        /// <summary>
        /// Expects a four-digit year followed by the quarter, e.g. "20213". The quarter is returned
        /// only when the year is the payroll year in Globalis.SzamfejtesiEvInt. Any other valid
        /// year, earlier or later, yields quarter 1.
        /// </summary>
        private int? KonvertalOstermeloMEgemeltJarNegyedev(string ertek, JOGVISZONY jogviszony)
        {
            // A string shorter than five characters cannot hold both a year and a quarter, so it
            // gives null without a message.
            if (ertek.Length < 5)
            {
                return null;
            }

            try
            {
                int ev = int.Parse(ertek.Left(4));
                // Substring(4) takes everything after the year, so "202112" parses as 12 and is
                // then rejected by the range check.
                int negyedev = int.Parse(ertek.Substring(4));

                if (negyedev < 1 || negyedev > 4)
                {
                    // Throwing sends out-of-range quarters into the catch, so they get the same
                    // message and null result as unparsable input.
                    throw new Exception();
                }

                // With SzamfejtesiEvInt 2021, "20213" returns 3, while "20203" and "20223" both
                // return 1.
                if (ev == Globalis.SzamfejtesiEvInt)
                {
                    return negyedev;
                }

                return 1;

            }
            catch
            {
                Hibauzenet($@"Nem konvertálható az Mg.őstermelő magasabb választott járulékának kezdő negyedéve!");
                return null;
            }
        }


        /// <summary>
        /// Only "T" and "A" pass through unchanged. Anything else, including empty, becomes
        /// TModszerT. The message appears only when Szamfejtes.TipusJellegbol classifies the
        /// employment type as Alkalmazott, so FoglalkozasJellege must already be set.
        /// </summary>
        private string KonvertalTavolletiDijSzamMod(string ertek, JOGVISZONY jogviszony)
        {
            if (ertek != "T" && ertek != "A")
            {
                if (Szamfejtes.TipusJellegbol(jogviszony.FoglalkozasJellege) == Szamfejtes.Tipus.Alkalmazott)
                {
                    Hibauzenet($@"Tárgyévben a távolléti díj kiszámításához csak a T módszer használható, ez lett beállítva beállítva!");
                }
                return Allando.TavolletiDijSzamMod.TModszerT;
            }
            else
            {
                return ertek;
            }



        }

        /// <summary>
        /// Keeps the code only if some CSVReader.JOGCIM entry has the same JOGCIMAZON. Unknown
        /// codes become empty without any message.
        /// </summary>
        private string KonvertalJogCimAzonosito(string ertek)
        {
            if (ertek == "") { return ""; }

            if (CSVReader.JOGCIM.FirstOrDefault(j => j.JOGCIMAZON == ertek) == null)
            {
                #region
                return "";
                #endregion
            }

            return ertek;
        }


        /// <summary>
        /// Only an exact "I" gives true. Every other value, empty included, gives false, so null is
        /// never returned.
        /// </summary>
        private bool? KonvertalKozceluFogl(string ertek, string fogjel)
        {
            if (ertek == "I")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The year comes from the first four characters and the month from the last two, with the
        /// day fixed at 1. For example, "202103" gives 2021-03-01.
        /// </summary>
        private DateTime? KonvertalKerteHoKezdet(string ertek)
        {
            if (ertek == "") { return null; }

            try
            {

                // A month outside 1–12, e.g. "202113", makes the DateTime constructor throw, which
                // leads to the message and a null result.
                return new DateTime(int.Parse(ertek.Left(4)), int.Parse(Segedeszkoz.Right(ertek, 2)), 1);
            }
            catch
            {
                #region
                Hibauzenet($@"A kerethó kezdete érték hibás!");
                return null;
                #endregion
            }

        }

        /// <summary>
        /// Maps the three known codes to fixed ceilings: "1" gives 60,000,000, "2" gives
        /// 250,000,000 and "3" gives 500,000,000. Empty gives null silently, while any other code
        /// gives null with a message.
        /// </summary>
        private decimal? KonvertalEKHOMaximum(string ertek)
        {
            if (ertek == "") { return null; }

            if (ertek == "1")
            {
                #region
                return 60000000;
                #endregion
            }
            else if (ertek == "2")
            {
                #region
                return 250000000;
                #endregion
            }
            else if (ertek == "3")
            {
                #region
                return 500000000;
                #endregion
            }
            else
            {
                #region
                Hibauzenet($@"Hibás EKHO maximum mező!");
                return null;
                #endregion
            }


        }

        private string KonvertalSzakmunkJarulekFizetes(string ertek, bool szakmunkastanulo)
        {
            // Codes are checked against the Azon values listed by a fresh SzakmunkasTanJarulekFiz
            // instance. Unknown or empty codes fall back to ElsoFelevtol1 without a message.
            if (new Allando.SzakmunkasTanJarulekFiz().ToList().Any(l => l.Azon == ertek) == false || ertek == "")
            {
                return Allando.SzakmunkasTanJarulekFiz.ElsoFelevtol1;
            }

            return ertek;

        }

        /// <summary>
        /// The order of checks decides which message is shown. Empty gives the NincsNyil0 default
        /// silently, an unlisted code gives the "invalid" message, and a listed but unhandled code
        /// gives the other message.
        /// </summary>
        private string KonvertalKoltsegelszamolasiNyilatkozat(string ertek)
        {
            if (ertek == "")
            {
                return Allando.KoltsegelszamoloasiNyilatkozat.NincsNyil0;
            }
            if (new Allando.KoltsegelszamoloasiNyilatkozat().ToList().Any(l => l.Azon == ertek) == false)
            {
                Hibauzenet($@"Nem érvényes vagy üres a költségelszámolási nyilatkozat értéke, az alapértelmezett NINCS lett beállítva!");
                return Allando.KoltsegelszamoloasiNyilatkozat.NincsNyil0;
            }

            // These checks run after the list check, so "4" and "5" are listed codes that are
            // still replaced by NincsNyil0.
            if (ertek == "4" || ertek == "5")
            {
                Hibauzenet($@"A költségelszámolási nyilatkozat olyan értéket tartalmaz, amit az új program nem kezel, az alapértelmezett NINCS lett beállítva!");
                return Allando.KoltsegelszamoloasiNyilatkozat.NincsNyil0;
            }

            return ertek;
        }

        /// <summary>
        /// Results go out through the two ref parameters, which start as copies of the raw values.
        /// The checks then override them in a fixed precedence: bedolgozo first, then raw jelleg
        /// "4", then any egyszerűsített code, then közfoglalkoztatás. Each earlier case returns
        /// before the later ones can apply.
        /// </summary>
        private void KonvertalFoglalkoztatas(string jellege, string modja, string egyszerusitettFoglalkoztatas, bool bedolgozo, bool kozFoglalkoztatas, ref string ujFogJel, ref string ujFogMod)
        {
            ujFogJel = jellege;
            ujFogMod = modja;

            // Valid raw codes are "1" to "5". This default can still be overridden by the
            // bedolgozó, egyszerűsített or közfoglalkoztatás branches below.
            if (jellege != "1" && jellege != "2" && jellege != "3" && jellege != "4" && jellege != "5")
            {
                Hibauzenet($@"Nem érvényes a foglalkoztatás jelleg értéke, az alapértelmezett ALKLAMAZOTT lett beállítva!");
                ujFogJel = Allando.FoglalkoztatasJellege.Alkalmazott2;
            }

            // An invalid mode is reset here. An egyszerűsített sub-code can later replace this
            // default with its own mode.
            if (modja != "1" && modja != "2" && modja != "3" && modja != "4" && modja != "5")
            {
                Hibauzenet($@"Nem érvényes a foglalkoztatás módja, az alapértelmezett FŐFOGLALKOZÁSÚ lett beállítva!");
                ujFogMod = Allando.FoglalkoztatasModja.FoFoglalkozas1;
            }

            //ha bedolgozó
            if (bedolgozo)
            {
                #region
                // Returning here leaves the mode as computed above and ignores the egyszerűsített
                // and közfoglalkoztatás flags.
                ujFogJel = Allando.FoglalkoztatasJellege.Bedolgozo7;
                return;
                #endregion
            }

            // ha segítő családtag
            if (jellege == "4")
            {
                #region
                ujFogJel = Allando.FoglalkoztatasJellege.Alkalmazott2;
                Hibauzenet($@"Az új programban nincs segítő családtag foglalkoztatási jelleg, helyette az alapértelmezett ALKALMAZOTT lett beállítva!");
                return;
                #endregion
            }

            //egyszerűsített foglalkoztatás
            if (egyszerusitettFoglalkoztatas != "")
            {
                #region
                ujFogJel = Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6;

                if (egyszerusitettFoglalkoztatas == "1")
                {
                    #region
                    ujFogMod = Allando.FoglalkoztatasModja.Alkalmi6;

                    return;
                    #endregion
                }
                else if (egyszerusitettFoglalkoztatas == "2")
                {
                    #region
                    ujFogMod = Allando.FoglalkoztatasModja.TurisztIdeny8;

                    return;
                    #endregion
                }
                else if (egyszerusitettFoglalkoztatas == "3")
                {
                    #region
                    ujFogMod = Allando.FoglalkoztatasModja.MezogazdIdeny7;

                    return;
                    #endregion
                }
                else if (egyszerusitettFoglalkoztatas == "4")
                {
                    #region
                    ujFogMod = Allando.FoglalkoztatasModja.FilmipariStatiszta9;

                    return;
                    #endregion
                }
                else
                {
                    // An unknown sub-code still keeps the egyszerűsített jelleg and falls back to
                    // Alkalmi6.
                    ujFogMod = Allando.FoglalkoztatasModja.Alkalmi6;
                    Hibauzenet($@"Nem érvényes a foglalkoztatás módja értéke, az alapértelmezett ALKALMI lett beállítva!");
                    return;
                }
                #endregion
            }

            //közfoglalkoztatott
            if (kozFoglalkoztatas)
            {
                #region
                ujFogJel = Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4;

                if (ujFogMod != Allando.FoglalkoztatasModja.FoFoglalkozas1)
                {
                    #region
                    Hibauzenet($@"Nem érvényes a foglalkoztatás módja, az alapértelmezett FŐFOGLALKOZÁSÚ lett beállítva!");

                    ujFogMod = Allando.FoglalkoztatasModja.FoFoglalkozas1;
                    #endregion
                }
                #endregion
            }


        }

        /// <summary>
        /// Unknown or empty codes become Ido1. The message is shown only for Alkalmazott2,
        /// Bedolgozo7 and Kozfoglalkoztatott4 employments, which is why
        /// jogviszony.FoglalkozasJellege must be set before this call.
        /// </summary>
        private string KonvertalBerezesiForma(string ertek, JOGVISZONY jogviszony)
        {
            if (new Allando.BerezesiForma().ToList().Any(l => l.Azon == ertek) == false || ertek == "")
            {
                if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2 || jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Bedolgozo7 || jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
                {
                    Hibauzenet($@"Nem érvényes vagy üres a bérezési forma értéke, az alapértelmezett IDŐ lett beállítva!");
                }

                return Allando.BerezesiForma.Ido1;
            }

            return ertek;
        }

        /// <summary>
        /// Digits "1"–"9" map to themselves, "A"–"F" to 10–15 and "G"–"J" to 40–43. For example,
        /// "H" gives 41. Empty gives null silently, and any other code gives null with a message.
        /// </summary>
        private int? KonvertalHuzamosTavollet(string ertek)
        {
            #region
            if (ertek.Length == 0)
            {
                return null;
            }

            if (ertek == "1") { return 1; }
            if (ertek == "2") { return 2; }
            if (ertek == "3") { return 3; }
            if (ertek == "4") { return 4; }
            if (ertek == "5") { return 5; }
            if (ertek == "6") { return 6; }
            if (ertek == "7") { return 7; }
            if (ertek == "8") { return 8; }
            if (ertek == "9") { return 9; }
            if (ertek == "A") { return 10; }
            if (ertek == "B") { return 11; }
            if (ertek == "C") { return 12; }
            if (ertek == "D") { return 13; }
            if (ertek == "E") { return 14; }
            if (ertek == "F") { return 15; }
            if (ertek == "G") { return 40; }
            if (ertek == "H") { return 41; }
            if (ertek == "I") { return 42; }
            if (ertek == "J") { return 43; }

            Hibauzenet($@"Nem érvényes a huzamos távollét kódja, az alapértelmezett ÜRES lett beállítva!");
            return null;
            #endregion
        }


        /// <summary>
        /// "A", "B" and "C" become 10, 11 and 12. Any other integer string is returned as parsed
        /// with no range check, so "7" gives 7 and "-3" gives -3. Only empty or unparsable input
        /// gives null.
        /// </summary>
        private int? KonvertalKilepesOk(string ertek)
        {
            if (ertek == "")
            {
                return null;
            }
            if (ertek == "A")
            {
                return 10;
            }
            if (ertek == "B")
            {
                return 11;
            }
            if (ertek == "C")
            {
                return 12;
            }

            int ret;

            if (int.TryParse(ertek, out ret))
            {
                return ret;
            }

            Hibauzenet($@"Nem érvényes kilépés oka érték, az alapértelmezett ÜRES lett beállítva!");
            return null;

        }

        /// <summary>
        /// "1" and "3" both become Tarsas1, "4" becomes Tarsas1 with a message, and "5" becomes
        /// Ostermelo3. Every other value, empty included, becomes Tarsas1 with a message.
        /// </summary>
        private string KonvertalVTIPUS(string VTipus, VALLAL vallalat)
        {
            if (VTipus == "1")
            {
                return Allando.VallalkozasTipusa.Tarsas1;
            }
            else if (VTipus == "2")
            {
                return Allando.VallalkozasTipusa.Egyeni2;
            }
            else if (VTipus == "3")
            {
                return Allando.VallalkozasTipusa.Tarsas1;
            }
            else if (VTipus == "4")
            {
                Hibauzenet($@"A vállalkozás típusa célszervezet, ezt az új program társas vállalkozásként kezeli!");
                return Allando.VallalkozasTipusa.Tarsas1;
            }
            else if (VTipus == "5")
            {
                return Allando.VallalkozasTipusa.Ostermelo3;
            }
            else
            {
                Hibauzenet($@"Ismeretlen vállalkozás típus,a program társas vállalkozásként kezeli!");
                return Allando.VallalkozasTipusa.Tarsas1;
            }


        }

        /// <summary>
        /// Values 1 to 5 are returned as parsed. Anything else silently becomes TAO1, whose Azon is
        /// read with int.Parse and so must be numeric.
        /// </summary>
        private int KonvertalAdofizetesModja(string adofizetesModja)
        {
            int ret;

            if (int.TryParse(adofizetesModja, out ret))
            {
                if (ret >= 1 && ret <= 5)
                {
                    return ret;
                }
            }

            return int.Parse(Allando.AdofizetesModja.TAO1.Azon);

        }

        /// <summary>
        /// An unknown or empty code becomes NemN with a message. A valid "I" paired with rehab "R"
        /// is turned into "N" silently.
        /// </summary>
        private string KonvertalTBKifizetoHely(string ertek,  string rehab)
        {
            if (new Allando.TBKifizetoHely().ToList().Any(l => l.Azon == ertek) == false || ertek == "")
            {
                Hibauzenet($@"Nem érvényes vagy üres a TB kifizetőhely értéke, az alapértelmezett NEM lett beállítva!");
                return Allando.TBKifizetoHely.NemN;
            }
            if (ertek == "I" && rehab == "R")
            {
                return "N";
            }

            return ertek;
        }

        /// <summary>
        /// "I" becomes Van2 and "N" becomes Nincs1. Everything else, empty included, becomes Nincs1
        /// with a message.
        /// </summary>
        private string KonvertalKoltseghely(string ertek)
        {
            if (ertek == "I")
            {
                return Allando.KoltseghelyTipusa.Van2;
            }
            else if (ertek == "N")
            {
                return Allando.KoltseghelyTipusa.Nincs1;
            }
            else
            {
                Hibauzenet($@"Nem érvényes vagy üres a költésghely értéke, az alapértelmezett NINCS lett beállítva!");
                return Allando.KoltseghelyTipusa.Nincs1;
            }
        }

        /// <summary>
        /// Empty or "0" gives 70 silently. Parsed values below 70, and unparsable text, give 70
        /// with a message. Values of 70 or more are kept with no upper bound, e.g. "85" gives 85.
        /// Parsing uses the current culture's decimal separator.
        /// </summary>
        private decimal KonvertalBetegszabadsagArany(string ertek)
        {
            if (ertek == "" || ertek == "0")
            {
                return 70;
            }

            decimal ret;

            if (decimal.TryParse(ertek, out ret))
            {
                if (ret < 70)
                {
                    Hibauzenet($@"Nem érvényes vagy üres a betegszabadság % érték, az alapértelmezett  70% lett beállítva!");
                    return 70;
                }
                else
                {
                    return ret;
                }
            }
            else
            {
                Hibauzenet($@"Nem érvényes vagy üres a betegszabadság % érték, az alapértelmezett  70% lett beállítva!");
                return 70;
            }
        }

        /// <summary>
        /// Only 1 to 3 are accepted. Empty gives null silently, while out-of-range or unparsable
        /// values give null with a message.
        /// </summary>
        private short? KonvertalFelszamolasKod(string ertek)
        {
            if (ertek == "")
            {
                return null;
            }

            short ret;

            if (short.TryParse(ertek, out ret))
            {
                if (ret >= 1 && ret <= 3)
                {
                    return ret;
                }
                else
                {
                    Hibauzenet($@"Nem érvényes vagy üres a felszámolás kód érték!");
                    return null;
                }
            }
            else
            {
                Hibauzenet($@"Nem érvényes vagy üres a felszámolás kód érték!");
                return null;
            }
        }
        private string KonvertalFelszamolasVege(string ertek)
        {
            // Because of the &&, empty passes through unchanged. Only a non-empty code missing
            // from FelszamolasTipus is replaced by empty, with a message.
            if (new Allando.FelszamolasTipus().ToList().Any(l => l.Azon == ertek) == false && ertek != "")
            {
                Hibauzenet($@"Nem érvényes vagy üres a felszámolás vége érték!");
                return "";
            }

            return ertek;
        }

        /// <summary>
        /// "1" and "4" become VallalSZJA1, "2" and "3" become Atalanyado2, and "5" becomes KATA4.
        /// Empty stays empty, and any other value becomes VallalSZJA1 with a message.
        /// </summary>
        private string KonvertalEgyeniVallSZJAMod(string ertek)
        {
            if (ertek == "")
            {
                return "";
            }

            if (ertek == "1")
            {
                return Allando.EgyeniSZJAFizetesModja.VallalSZJA1;
            }
            else if (ertek == "2")
            {
                return Allando.EgyeniSZJAFizetesModja.Atalanyado2;
            }
            else if (ertek == "3")
            {
                return Allando.EgyeniSZJAFizetesModja.Atalanyado2;
            }
            else if (ertek == "4")
            {
                return Allando.EgyeniSZJAFizetesModja.VallalSZJA1;
            }
            else if (ertek == "5")
            {
                return Allando.EgyeniSZJAFizetesModja.KATA4;
            }
            else
            {
                Hibauzenet($@"Nem érvényes az egyéni vállakozó adófízetési módja, az alapértelmezett VÁLLALKOZÓI SZJA lett beállítva!");
                return Allando.EgyeniSZJAFizetesModja.VallalSZJA1;
            }

        }


        /// <summary>
        /// Source values 1 to 3 are valid, but only 3 maps to DolgozonkentEltero2, while 1 and 2
        /// both map to Altalanos1. Invalid input also gives Altalanos1, after a message. The result
        /// is parsed from the constant, so it must be numeric.
        /// </summary>
        private short KonvertalNaptarHasznalat(string ertek)
        {
            short ret;

            if (!short.TryParse(ertek, out ret) || ret < 1 || ret > 3)
            {
                Hibauzenet($@"Nem érvényes vagy üres a naptártípus érték, az alapértelmezett ÁLTALÁNOS CÉGS NAPTÁR lett beállítva!");
                return short.Parse(Allando.NaptarTipus.Altalanos1);
            }

            if (ret == 3)
            {
                return short.Parse(Allando.NaptarTipus.DolgozonkentEltero2);
            }

            return short.Parse(Allando.NaptarTipus.Altalanos1);
        }

        /// <summary>
        /// Empty stays empty without a message. A code missing from the Tbj56A list is also
        /// blanked, but with a message.
        /// </summary>
        private string KonvertalTBj56ATipus(string ertek)
        {
            if (ertek == "")
            {
                return "";
            }

            if (new Allando.Tbj56A().ToList().Any(l => l.Azon == ertek) == false)
            {
                Hibauzenet($@"Nem érvényes vagy üres a TBJ 87 érték!");
                return "";
            }

            return ertek;

        }

        /// <summary>
        /// Empty input and any code not found in CSVReader.Orszag both become the literal "348".
        /// Only the unknown-code case shows a message.
        /// </summary>
        private string KonvertalAllampolgarsag(string ertek)
        {
            if (ertek == "")
            {
                return "348";
            }

            if (CSVReader.Orszag.FirstOrDefault(o => o.OrszagAzon == ertek) == null)
            {
                Hibauzenet($@"Ismertlen állampolgárság kód, az alapértelmezett MAGYAR lett beállítva!");
                return "348";
            }

            return ertek;

        }

        /// <summary>
        /// Empty becomes NemReszesul0 silently. A code missing from the NyugdijKod08 list becomes
        /// the same default, with a message.
        /// </summary>
        private string KonvertalNyugKod08(string ertek)
        {
            if (ertek == "")
            {
                return Allando.NyugdijKod08.NemReszesul0;
            }

            if (new Allando.NyugdijKod08().ToList().Any(l => l.Azon == ertek) == false)
            {
                Hibauzenet($@"Nem érvényes a nyugdíjas kód értéke, az alapértelmezett NEM RÉSZESÜL lett beállítva!");
                return Allando.NyugdijKod08.NemReszesul0;
            }

            return ertek;
        }

        #endregion


        /// <summary>
        /// Builds one HibaLista per HibaGridView row from the formatted NEV1, ADOAZON1 and UZENET
        /// cells, with the shared RiportCim as title. The list feeds the AtvetelHibaLista.rdlc
        /// report under the data set name "DataSet".
        /// </summary>
        private void ListaButton_Click(object sender, EventArgs e)
        {
            List<object> listaSource = new List<object>();

            //Feltöltés
            foreach (DataGridViewRow soar in HibaGridView.Rows)
            {
                HibaLista hibaSor;
                #region

                hibaSor = new HibaLista();

                hibaSor.Cim = RiportCim;
                hibaSor.Nev = soar.Cells["NEV1"].FormattedValue.ToString();
                hibaSor.Adoazon = soar.Cells["ADOAZON1"].FormattedValue.ToString();
                hibaSor.Uzenet = soar.Cells["UZENET"].FormattedValue.ToString();


                listaSource.Add(hibaSor);
                #endregion
            }

            RiportEgyszeru riportPeldany;
            riportPeldany = new RiportEgyszeru("DataSet", "AtvetelHibaLista.rdlc", listaSource.AsQueryable());

            ReportForm rep = new ReportForm(riportPeldany);

            // This form is disabled around showing and waiting on the report form, and is
            // re-enabled and focused afterwards.
            this.Enabled = false;
            PopupFormBeallitas(rep, MegjelenitesiMod.Lentrol);
            rep.VarAmigKeszenlesz();
            this.Enabled = true;
            this.Focus();
        }


        private void SzotarTorolButton_Click(object sender, EventArgs e)
        {
            // Deletes only after the user answers Yes.
            if (MsgBox.Show("Valóban törölni akarja a letárolt kódkapcsolatokat!", "Figyelem!", MsgButtons.YesNo, MsgBoxIcon.Question) == MsgBoxDialogResult.Yes)
            {
                #region
                // ToList takes a snapshot first, so deleting entities does not change the sequence
                // being iterated. SaveDB then persists all deletions in one call.
                foreach (TorzsKodSzotar hiba in Adatbazis.DB.DbForintBer.TorzsKodSzotar.ToList())
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(hiba);
                }

                Adatbazis.DB.SaveDB(true);
                #endregion
            }
        }

        /// <summary>
        /// Double-clicking the KELL header inverts every editable KELL checkbox, while read-only
        /// cells keep their value.
        /// </summary>
        private void SzemelyGridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            System.Windows.Forms.DataGridViewCell aktualisCella = SzemelyGridView.CurrentCell;
            // Clearing the current cell before changing values ends any edit in progress. The
            // saved cell is restored at the end.
            SzemelyGridView.CurrentCell = null;

            if (SzemelyGridView.Columns[e.ColumnIndex].Name == "KELL")
            {
                #region
                foreach (DataGridViewRow row in SzemelyGridView.Rows)
                {
                    DataGridViewCell cell = row.Cells["KELL"];

                    // Reads FormattedValue as bool, so the KELL column must be a checkbox column.
                    if (cell.ReadOnly == false) { cell.Value = !(bool)cell.FormattedValue; };
                }
                #endregion
            }

            SzemelyGridView.Enabled = true;
            SzemelyGridView.CurrentCell = aktualisCella;
        }


        /// <summary>
        /// When no employment is passed in, the method looks one up. It repeats the same
        /// jelleg/mode conversion used at import, which reports the same invalid-value messages,
        /// and finds the person whose ADOAZON equals the first 10 characters of SZEMSZAM. The three
        /// loaders below then run with whatever jogviszony results, null included.
        /// </summary>
        private void AtveszSzamfejtesiAdatok(DataRow regiSzemely, JOGVISZONY jogviszony, ref VALLAL vallalat)
        {
            if (jogviszony == null)
            {
                string ujFogJell = "";
                string ujFogMod = "";

                // Either the KOZCELU or the KOZFOGL flag being "I" counts as közfoglalkoztatás.
                KonvertalFoglalkoztatas(regiSzemely["FOGJEL"].ToString(), regiSzemely["FOMENY"].ToString(), regiSzemely["EGYSZFOGL"].ToString(), regiSzemely["BEDOLG"].ToString() == "I", regiSzemely["KOZCELU"].ToString() == "I" || regiSzemely["KOZFOGL"].ToString() == "I", ref ujFogJell, ref ujFogMod);

                DateTime? belepes = KonvertalDatum(regiSzemely["BELEPES"].ToString(), "Belépés");
                if (!belepes.HasValue)
                {
                    // A missing or unparsable entry date falls back to Segedeszkoz.HonapEleje(1,
                    // null). A match below then needs that exact value stored as BELEPES.
                    belepes = Segedeszkoz.HonapEleje(1, null);
                }

                string adoszam = regiSzemely["SZEMSZAM"].ToString().Left(10);

                SZEMELY szemely = vallalat.SZEMELY.FirstOrDefault(sz => sz.ADOAZON == adoszam);

                if (szemely != null)
                {
                    List<JOGVISZONY> jogviszonyok = szemely.JOGVISZONY.Where(j => j.FoglalkozasJellege == ujFogJell && j.FOGMOD == ujFogMod && j.BELEPES == belepes).ToList();

                    // An employment is adopted only when exactly one matches jelleg, mode and
                    // entry date. Zero or several matches leave jogviszony null.
                    if (jogviszonyok.Count() == 1)
                    {
                        #region
                        jogviszony = jogviszonyok.First();
                        #endregion
                    }
                }

            }

            // Absence data is skipped when NemKellTavolletiAdatAtvetel is set, but the TP and
            // earnings loaders always run with the same SZEMSZAM.
            if (NemKellTavolletiAdatAtvetel == false)
            {
                TavolletAdatokAtvetele(jogviszony, regiSzemely["SZEMSZAM"].ToString());
            }

            TP_AllaskerJarAdatokAtvetele(jogviszony, regiSzemely["SZEMSZAM"].ToString());
                
            KeresetiAdatokAtvetele(jogviszony, regiSzemely["SZEMSZAM"].ToString());
        }

        private void TavolletAdatokAtvetele(JOGVISZONY jogviszony, string SZEMSZAM)
        {
       
            try
            {
                // Only the first WTAVDIJ row for this person and the employment's
                // FoglalkozasJellege is used. Both values are embedded in the query text through
                // SqlSzoveg.
                DataTable tavollet = Segedeszkoz.BeolvasDFBTable(vallalatPath, $@"select * FROM WTAVDIJ WHERE SZEMSZAM = '{SqlSzoveg(SZEMSZAM)}' AND FOGJEL = '{SqlSzoveg(jogviszony.FoglalkozasJellege)}'");

                if (tavollet.Rows.Count < 1) { return; }

                DataRow sor = tavollet.Rows[0];

                    decimal kozosSzabadsagKiNemVett;

                    // Covers July to December of the year before the payroll year. With
                    // SzamfejtesiEvInt 2021, the periods run from 2020-07-01 to 2020-12-01,
                    // reading columns like LEORA07 through LEORA12.
                    for (int i = 7; i <= 12; i++)
                    {
                        DateTime idoszak = new DateTime(Globalis.SzamfejtesiEvInt -1 ,i,1);


                        TavolletAdatok tavolletAdat = jogviszony.TavolletAdatok.FirstOrDefault(t => t.Idoszak == idoszak);

                        // Reuses an existing record for the month or adds a new one, so repeated
                        // imports overwrite values instead of duplicating months.
                        if (tavolletAdat == null)
                        {
                            tavolletAdat = new TavolletAdatok();
                            jogviszony.TavolletAdatok.Add(tavolletAdat);
                            tavolletAdat.Idoszak = idoszak;
                        }
                        tavolletAdat.Idoszak = idoszak;

                        // Each field uses its column name plus the two-digit month. Empty or
                        // unparsable values become 0 through ?? 0.
                        tavolletAdat.LedolgozottOra = KonvertalDecimal(sor["LEORA" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;
                        tavolletAdat.BeosztasSzerintiOra = KonvertalDecimal(sor["BEOMIDO" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;
                        tavolletAdat.TeljesitmenyberOsszege = KonvertalDecimal(sor["TELJBER" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;
                        // For non-time-based pay, performance-pay hours copy the worked hours. For
                        // Ido1 the existing TeljesitmenyberesOra is left untouched.
                        if (jogviszony.BERFORM != Allando.BerezesiForma.Ido1)
                        {
                            tavolletAdat.TeljesitmenyberesOra = tavolletAdat.LedolgozottOra;
                        }

                        tavolletAdat.MuszakiEjszakaiPotlekOra = KonvertalDecimal(sor["MUSZORA" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;
                        tavolletAdat.MuszakiEjszakaiPotlekOsszeg  = KonvertalDecimal(sor["MUSZPOT" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;

                        tavolletAdat.UgyeletiKeszenletiPotlekOra = KonvertalDecimal(sor["UGYORA" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;
                        tavolletAdat.UgyeletiKeszenletiPotlekOsszeg = KonvertalDecimal(sor["UGYPOT" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;

                        tavolletAdat.EgyebPotlekOsszeg = KonvertalDecimal(sor["EGYPOT" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;

                        tavolletAdat.VasarnapPotlekNap = KonvertalDecimal(sor["VASNAP" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;
                        tavolletAdat.VasarnapPotlekOsszeg  = KonvertalDecimal(sor["VASPOT" + i.ToString("D2")].ToString(), $@"távollét adat") ?? 0;
                    }

                    kozosSzabadsagKiNemVett = KonvertalDecimal(sor["SZABKINEM"].ToString(), "távollét adat - ki nem vett szabadság") ?? 0;
                    // SZABELEV must be set before the next call, because IdoaranyosSzabadsag takes
                    // it along with the allowance fields and the entry and exit dates to recompute
                    // SZABTENYL.
                    jogviszony.SZABELEV = kozosSzabadsagKiNemVett;

                    jogviszony.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(jogviszony, (int?)jogviszony.ALAPSZAB, (int?)jogviszony.SZABGYER, jogviszony.SzabadsagEgyebAranyositando, jogviszony.SZABELEV, (int?)jogviszony.SZABEGY, jogviszony.BELEPES, jogviszony.KILEPES);




            }
            catch (Exception ex)
            {
                // The message names WTAVDIJ, but this catch takes any exception in the block,
                // conversion and calculation included. Months already written before the failure
                // keep their new values.
                log.Error($@"Nincs meg a WTAVDIJ tábla", ex);
            }
            
        }

        /// <summary>
        /// Sums SZABNAP over every ALKTB21 row of the person where EZREGI is null. Unparsable
        /// counts add 0, so rows of 2, 3.5 and empty give 5.5. Any exception is logged and the
        /// method returns 0.
        /// </summary>
        private decimal OsszesKivettSzabadsag(JOGVISZONY jogviszony, string SZEMSZAM)
        {

            try
            {
                DataTable tavollet = Segedeszkoz.BeolvasDFBTable(vallalatPath, $@"select HONAP,SZABNAP FROM ALKTB21 WHERE EZREGI IS NULL AND SZEMSZAM = '{SqlSzoveg(SZEMSZAM)}'");

                decimal ret;
                ret = 0;

                foreach (DataRow sor in tavollet.Rows)
                {
                    int? honap = KonvertalInt(sor["HONAP"].ToString(), $@"TP adat");

                    ret += KonvertalDecimal(sor["SZABNAP"].ToString(), $@"kivett szabadnap") ?? 0;
                }

                return ret;


            }
            catch (Exception ex)
            {
                log.Error($@"Nincs meg a ALKTB tábla", ex);

                return 0;
            }
        }

        #endregion

    }
}

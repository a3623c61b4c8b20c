/*
 * Builds the field values for an RTF certificate report about one person's tax data. Letrehoz
 * reads tagged values from the person's SZJAAdatlapAdat and fills MezoErtekek with named fields
 * (FEJLEC, M30_I, M30_II and others), most of them a block of text rows. Each block is built up in
 * one string that is passed by ref through SorHozzaad, stored under its field name, then emptied
 * before the next block. SorHozzaad lays out the row number and label and asks MezoHozzaad for
 * each fixed-width column; a row is kept only when a column has a value or visibility is forced.
 * The mindenSorLAtszik flag forces every row and the header text to appear.
 */
using System.Linq;
using ClassExtensions;

namespace Ber
{
    public class SZJAM30IgazolasRiport : RTFRiportAlap
    {
        /// <summary>
        /// When true, every row is printed even if all its columns are blank, FEJLEC gets the tax
        /// number text, and a form feed is appended after section III.
        /// </summary>
        private bool mindenSorLAtszik;

        public SZJAM30IgazolasRiport(SZEMELY Szemely, bool MindenSorLAtszik)
        {
            szemely = Szemely;
            mindenSorLAtszik = MindenSorLAtszik;
            RiportFileNev = "M30.rtf";
        }

        /// <summary>
        /// Marks a column that takes no space at all: MezoHozzaad returns an empty string for it,
        /// whereas a null tag still yields a blank column.
        /// </summary>
        private const string SPAN = "SPAN";
        public override void Letrehoz()
        {

            // Both reloads run before any value is read, so the rows below see the data as it is
            // stored now.
            Adatbazis.DB.Ujratolt(szemely);
            Adatbazis.DB.Ujratolt(szemely.SzemelySZJAAdat);

            // First throws if the person has no SzemelySZJAAdat record.
            var szjaAdat = szemely.SzemelySZJAAdat.First();

            // Cleared first so no field from an earlier run stays in the output.
            MezoErtekek.dict.Clear();
            MezoHozzaad("HOZOTT_ADAT", szjaAdat.VanHozottAdat ? "I": "N");
            if(mindenSorLAtszik)
                MezoHozzaad("FEJLEC", "Munkáltató, kifizető adószáma: "+ Segedeszkoz.AdoszamFormazasa(Adatbazis.DB.vallalat.ADOSZAM)+"                     Munkavállaló adóazonosító jele: " + szemely.ADOAZON);
            else
                MezoHozzaad("FEJLEC", "");

            // Collects the rows of the current section; it is stored with MezoHozzaad under a
            // field name and reset after each section.
            var nyomtatando = "";

            SorHozzaad(1 ,"Munkaviszonyból származó bérjövedelem az érdekképviseleti tagdíj nélkül ", SPAN,  SPAN, SPAN, "1-D", ref nyomtatando);
            SorHozzaad(2, "Munkaviszonnyal kapcsolatos költségtérítés      ", null, "2-B", "2-C", "2-D", ref nyomtatando);
            SorHozzaad(3 ,"Külszolgálatért kapott jövedelem                ", null, "3-B", "3-C", "3-D", ref nyomtatando);
            SorHozzaad(4, "Más bérjövedelem                                ", null, null, null, "4-D", ref nyomtatando);
            SorHozzaad(5, "Más nem önálló tevékenységből származó jövedelmek           ", SPAN, SPAN, null, "5-D", ref nyomtatando);
            SorHozzaad(6, "Nem önálló tevékenységgel kapcsolatos\n    költségtérítés                                  ", null, "6-B", "6-C", "6-D", ref nyomtatando);
            SorHozzaad(7, "Önálló tevékenységből származó jövedelem        ", null, "7-B", "7-C", "7-D", ref nyomtatando);
            SorHozzaad(8, " A 7. sorból az ingatlan-bérbeadásból származó\n     jövedelem                                      ", null, "8-B", "8-C", "8-D", ref nyomtatando);
            SorHozzaad(9, " A 7. sorból az európai parlamenti képviselő\n     e tevékenységéből származó jövedelme           ", null, "9-B", "9-C", "9-D", ref nyomtatando);
            SorHozzaad(10, " A 7. sorból a helyi önkormányzati képviselő\n     e tevékenységéből származó jövedelme           ", null, "10-B", "10-C", "10-D", ref nyomtatando);
            SorHozzaad(11, " A 7. sorból a választott könyvvizsgáló\n     e tevékenységéből származó jövedelme           ", null, "11-B", "11-C", "11-D", ref nyomtatando);
            SorHozzaad(12, " A 7. sorból a magánszemély által nem egyéni\n     vállalkozóként kötött, díjazás ellenében történő\n     munkavégzésre irányuló más szerződés alapján\n     folytatott tevékenységéből származó jövedelem  ", null, "12-B", "12-C", "12-D", ref nyomtatando);
            SorHozzaad(18, "Egyéb jogcímen kapott jövedelem                 ", null, "18-B", "18-C", "18-D", ref nyomtatando);
            SorHozzaad(20, "A kettős adóztatást kizáró egyezmény alapján\n    külföldön adózott, de a külföldön megfizetett adó\n    beszámításával belföldön is adóköteles jövedelem", null, "20-B", "20-C", "20-D", ref nyomtatando);
            SorHozzaad(21, "A kettős adóztatást kizáró egyezmény hiányában\n    külföldön is adózott jövedelem                  ", null, "21-B", "21-C", "21-D", ref nyomtatando);
            // mindigLatszik makes the total row print even when it is zero, shown as "0"; ujSor
            // false leaves off the trailing newline.
            SorHozzaad(22, "Az összevont adóalapba tartozó jövedelmek összege           \n    (az 1-7. és a 18-21. sorok \"d\" oszlopainak együttes összege)", SPAN, SPAN, null, "22-D", ref nyomtatando, true, false, false);

            MezoHozzaad("M30_I", nyomtatando);
            nyomtatando = "";

            // The two null columns before 65-B print as blank padding, so the value lines up under
            // the same column as the D values of section I.
            SorHozzaad(65, "Levont adóelőleg összege                                   ", null, null, null, "65-B", ref nyomtatando, mindigLatszik: true, ujSor: false);

            MezoHozzaad("M30_Ib", nyomtatando);
            nyomtatando = "";


            // MezoALatszik makes all four columns print; the tags ending in B to E fill the A to D
            // positions, and the shorter overload passes no fifth column.
            SorHozzaad(165, "Árfolyamnyereségből származó jövedelem és adója", "165-B", "165-C", "165-D", "165-E", ref nyomtatando, MezoALatszik: true);
            SorHozzaad(167, "Osztalék címén megszerzett jövedelem és adója  ", "167-B", "167-C", "167-D", "167-E", ref nyomtatando, MezoALatszik: true);
            SorHozzaad(168, "A privatizációs lízing jövedelme és adója      ", "168-B", "168-C", "168-D", "168-E", ref nyomtatando, MezoALatszik: true);
            SorHozzaad(173, "A vállalkozásból kivont jövedelem és adója     ", "173-B", "173-C", "173-D", "173-E", ref nyomtatando, MezoALatszik: true);
            SorHozzaad(175, "Egyéb forrásadós jövedelmek és ezek adója      ", "175-B", "175-C", "175-D", "175-E", ref nyomtatando, MezoALatszik: true);

            var ForrasAdoJovedelemJellege = "";
            // The string value of tag 175-A is preferred; if it is null the number is formatted
            // instead, and if both are null the text stays empty.
            var f = szemely.SZJAAdatlapAdat.FirstOrDefault(m => m.Cimke == "175-A");
            if( f != null)
            {
                ForrasAdoJovedelemJellege = f.StringErtek;
                if( ForrasAdoJovedelemJellege ==null)
                {
                    if (f.SzamErtek == null)
                        ForrasAdoJovedelemJellege = "";
                    else
                        ForrasAdoJovedelemJellege = f.SzamErtek.toStringHu();
                }
            }

            // The description line is added only when it has non-space content or all rows are
            // forced.
            if (mindenSorLAtszik || ForrasAdoJovedelemJellege.Trim()!="")
                nyomtatando += "    A jövedelem megnevezése: "+ForrasAdoJovedelemJellege+"\n";


            SorHozzaad(176, "A külön adózó jövedelmek és adójuk összege     ", "176-B", "176-C", "176-D", "176-E", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);

            SorHozzaad(67, "Levont (forrás)adó összege                     ", null, null, null, "67-E", ref nyomtatando, mindigLatszik: true, MezoALatszik: true, ujSor: false);


            MezoHozzaad("M30_II", nyomtatando);
            nyomtatando = "";


            SorHozzaad(608, "Az adóelőleg megállapításánál figyelembe vett négy   \n    vagy több gyermeket nevelő anyák kedvezménye               ", null, null, null, "608-B", ref nyomtatando);
            SorHozzaad(609, "Az adóelőleg megállapításánál figyelembe vett 25 év  \n    alatti fiatalok kedvezménye                                ", null, null, null, "609-B", ref nyomtatando);
            SorHozzaad(610, "Az adóelőleg megállapításánál figyelembe vett súlyos   \n    fogyatékosság miatti kedvezmény (személyi kedvezmény) összege                      ", SPAN, SPAN, SPAN, "610-B", ref nyomtatando);
            SorHozzaad(611, "Az adóelőleg megállapításánál figyelembe vett első házasok kedvezményének összege  ", SPAN, SPAN, SPAN, "611-B", ref nyomtatando);
            SorHozzaad(612, "Az adóelőleg megállapításánál figyelembe vett családi kedvezmény összege           ", SPAN, SPAN, SPAN, "612-B", ref nyomtatando);

            SorHozzaad(55, "A bevételből levont érdekképviseleti tagdíj                ", null, null, null, "55-B", ref nyomtatando);
            SorHozzaad(56, "A 2022-ben kifizetett osztalékelőleg                   \n            Az osztalékelőlegből levont adó                    ", null, "56-A", null, "56-B", ref nyomtatando);
            SorHozzaad(57, "A kettős adóztatást kizáró egyezmény szerint belföldön  \n    az adó alól mentesített jövedelem                          ", null, null, null, "57-B", ref nyomtatando);

            // The form-feed character goes at the end of section III only in full mode.
            if (mindenSorLAtszik)
                nyomtatando += "\f";

            MezoHozzaad("M30_III", nyomtatando);
            nyomtatando = "";

            // Monthly rows always print, with "0" in place of missing or zero values; row 13 holds
            // the IV_13 tags.
            SorHozzaad(1, "Január                                         ", "IV_1-A", "IV_1-B", "IV_1-C", "IV_1-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(2, "Február                                        ", "IV_2-A", "IV_2-B", "IV_2-C", "IV_2-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(3, "Március                                        ", "IV_3-A", "IV_3-B", "IV_3-C", "IV_3-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(4, "Április                                        ", "IV_4-A", "IV_4-B", "IV_4-C", "IV_4-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(5, "Május                                          ", "IV_5-A", "IV_5-B", "IV_5-C", "IV_5-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(6, "Június                                         ", "IV_6-A", "IV_6-B", "IV_6-C", "IV_6-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(7, "Július                                         ", "IV_7-A", "IV_7-B", "IV_7-C", "IV_7-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(8, "Augusztus                                      ", "IV_8-A", "IV_8-B", "IV_8-C", "IV_8-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(9, "Szeptember                                     ", "IV_9-A", "IV_9-B", "IV_9-C", "IV_9-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(10, "Október                                        ", "IV_10-A", "IV_10-B", "IV_10-C", "IV_10-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(11, "November                                       ", "IV_11-A", "IV_11-B", "IV_11-C", "IV_11-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(12, "December                                       ", "IV_12-A", "IV_12-B", "IV_12-C", "IV_12-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);
            SorHozzaad(13, "Összesen:                                      ", "IV_13-A", "IV_13-B", "IV_13-C", "IV_13-D", ref nyomtatando, mindigLatszik: true, MezoALatszik: true);

            MezoHozzaad("M30_IV", nyomtatando);
            nyomtatando = "";

            SorHozzaad(286, "A Szocho tv. 1. § (1)-(3) bekezdés szerinti összevont adóalapba tartozó\n    adóalap számításnál figyelembe vett jövedelmek és más jövedelmek összege           ", SPAN, SPAN, SPAN, "286-B", ref nyomtatando);
            SorHozzaad(287, "A Szocho tv. 1. § (5) bekezdés a)-d) pontjai szerinti külön adózó\n    jövedelmek összege                                                                 ", SPAN, SPAN, SPAN, "287-B", ref nyomtatando);
            SorHozzaad(289, "Kifizető által a magánszemély Szocho tv. 1. § (5) bekezdés\n    a)-d) pontjai szerinti jövedelme után levont szociális\n    hozzájárulási adó alapja (a) és adója (b)                  ", null, "289-A", null, "289-B", ref nyomtatando);

            MezoHozzaad("M30_V", nyomtatando);
            nyomtatando = "";

            string m30MegjegyzesOsztalekEloleg = "";

            // Over all payroll records of the person's Egyeb5 relationships, sums
            // EgyebOsztalekElolegAdoja minus its EgyebOsztalekElolegAdojaTargyevi part, with null
            // taken as 0. For example 100000 and 40000 give 60000. Only a non-zero sum produces
            // the remark, with the year as four digits.
            decimal f25 = szemely.JOGVISZONY.Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5).SelectMany(j => j.SZAMFEJT).Sum(sz => sz.EgyebOsztalekElolegAdoja - (sz.EgyebOsztalekElolegAdojaTargyevi ?? 0));
            if (f25 != 0)
                m30MegjegyzesOsztalekEloleg = Globalis.ElozoSzamfejtesiEvInt.ToString("D4") + ". évben felvett osztalékelőlegből levont adó összege:  " + f25.toStringHu();
            MezoHozzaad("M30_MEGJEGYZES", m30MegjegyzesOsztalekEloleg);
        }



        /// <summary>
        /// Overload without a fifth column: passes null for MezoE, so MezoE is skipped.
        /// </summary>
        private void SorHozzaad(int Sorszam, string Nev, string MezoA, string MezoB, string MezoC, string MezoD, ref string nyomtatando, bool mindigLatszik = false, bool MezoALatszik = false, bool ujSor= true)
        {
            SorHozzaad(Sorszam, Nev, MezoA, MezoB, MezoC, MezoD, null ,  ref nyomtatando, mindigLatszik,MezoALatszik, ujSor);
        }

        /// <summary>
        /// Builds one row: the row number cut to width 3 by Segedeszkoz.Right after three spaces of
        /// padding, then the label, then the columns. The row is appended to nyomtatando only if it
        /// passes the visibility test.
        /// </summary>
        private void SorHozzaad(int Sorszam, string Nev, string MezoA, string MezoB, string MezoC, string MezoD, string MezoE , ref string nyomtatando, bool mindigLatszik = false, bool MezoALatszik = false, bool ujSor = true)
        {
            var SOR = "";
            SOR += Segedeszkoz.Right("   " + Sorszam, 3)+" ";
            SOR += Nev;

            var SORB = "";
            // Column A is left out unless MezoALatszik is set, which shifts the remaining columns
            // left.
            if (MezoALatszik)
                SORB += MezoHozzaad(MezoA, mindigLatszik);
            SORB += MezoHozzaad(MezoB, mindigLatszik);
            SORB += MezoHozzaad(MezoC, mindigLatszik);
            SORB += MezoHozzaad(MezoD, mindigLatszik);
            // Only the full overload can supply MezoE; utolso makes it one character narrower than
            // the others.
            if (MezoE != null)
                SORB += MezoHozzaad(MezoE, mindigLatszik, utolso:true);


            // A column with a null tag, or a missing or zero value without mindigLatszik, is all
            // spaces, so a row made only of such columns is dropped.
            if (SORB.Trim() != "" || mindigLatszik || mindenSorLAtszik)
            {
                nyomtatando += SOR + SORB;
                if( ujSor)
                    nyomtatando += "\n";
            }

        }

        /// <summary>
        /// Returns one column of text. It starts from twelve spaces and appends the value formatted
        /// by toStringHu(11) plus a space; a missing or zero value adds nothing, or "0 " when
        /// mindigLatszik is set. The result is passed to Segedeszkoz.Right with width 12, or 11 for
        /// the last column.
        /// </summary>
        private string MezoHozzaad(string mezoNev, bool mindigLatszik, bool utolso = false)
        {
            if (mezoNev == SPAN)
                return "";
            var s = "            ";

            if (mezoNev != null)
            {
                var adat = szemely.SZJAAdatlapAdat.FirstOrDefault(m => m.Cimke == mezoNev);
                // Zero is treated the same as a missing value, so it prints blank unless forced.
                if (adat != null && adat.SzamErtek != null && adat.SzamErtek != 0)
                    s += adat.SzamErtek.toStringHu(11) + " ";
                else
                {
                    if (mindigLatszik)
                        s += "0 ";
                }
            }

            if (utolso)
                return Segedeszkoz.Right(s, 11);
            return Segedeszkoz.Right(s, 12);
        }

    }
}

/*
 * Calculates the TB payer-office settlement for the current month and fills the fields of an RTF
 * document with the results. Letrehoz runs Szamol first, which fills MezoErtekek and Mezok, and
 * then OsszegekDokumentumba, which writes those values into the document. Szamol loads the month's
 * payroll records, sums the benefit amounts for each benefit code, adds a 1% cost reimbursement
 * and derives the E22 and E30 totals. The two static methods compute the one-third sick-pay
 * contribution and the 1% reimbursement, without rounding, from any list of benefit rows.
 */
using ClassExtensions;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    public class TBKifizetohelyiElszamolasRiport : RTFRiportAlap
    {
        /// <summary>
        /// Szamol fills both lists; BeallasKodOeeszege reads tbellatasok, so it may only be called
        /// after Szamol has loaded them.
        /// </summary>
        List<SZAMFEJT> szamfejtesek;
        List<SZTBEL> tbellatasok;

        public TBKifizetohelyiElszamolasRiport()
        {
            RiportFileNev = "TB_kifhelyi_elszamolas.rtf";
        }
        public override void Letrehoz()
        {
            Szamol();
            OsszegekDokumentumba();

        }

        public void Szamol()
        {

            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese();
            szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek((short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt).ToList();
            // Flattens the benefit rows of every payroll record into one list, which every
            // per-code sum uses.
            tbellatasok = szamfejtesek.SelectMany(sz => sz.SZTBEL).ToList();

            // Clearing the values first keeps the results of an earlier run from being added into
            // this one.
            MezoErtekek.dict.Clear();
            Mezok["601001"] = "";
            Mezok["601301"] = "";
            Mezok["601003"] = "";
            Mezok["601013"] = "";
            Mezok["601010"] = "";
            Mezok["601005"] = "";
            Mezok["601007"] = "";
            Mezok["601008"] = "";
            Mezok["601009"] = "";
            Mezok["601101"] = "";
            Mezok["601503"] = "";
            Mezok["601103"] = "";
            Mezok["601115"] = "";
            Mezok["601111"] = "";
            Mezok["601105"] = "";
            Mezok["601107"] = "";
            Mezok["601108"] = "";
            Mezok["601110"] = "";


            Mezok["601201"] = "";
            Mezok["601203"] = "";
            Mezok["603001"] = "";
            Mezok["604001"] = "";
            Mezok["604003"] = "";
            Mezok["604004"] = "";
            Mezok["604002"] = "";

            decimal osszesKtgHozzaj;
            // Loops over every benefit code in the TBELLATAS table, not only the codes present
            // this month; a code with no rows adds 0.
            foreach (var kod in Adatbazis.DB.DbForintBer.TBELLATAS.Select(tb => tb.BEVKOD).Distinct())
            {
                decimal beallas = BeallasKodOeeszege(kod);
                MezoErtekek[kod] += beallas;
            }


            // Adds up the same 18 codes that KifizetohelyiKtgTerites lists.
            osszesKtgHozzaj = MezoErtekek["601001"] + MezoErtekek["601301"] +
                              MezoErtekek["601003"] + MezoErtekek["601013"] +
                              MezoErtekek["601010"] + MezoErtekek["601005"] +
                              MezoErtekek["601007"] + MezoErtekek["601008"] +
                              MezoErtekek["601009"] + MezoErtekek["601101"] +
                              MezoErtekek["601503"] + MezoErtekek["601103"] +
                              MezoErtekek["601115"] + MezoErtekek["601111"] +
             MezoErtekek["601105"] + MezoErtekek["601107"] +
             MezoErtekek["601108"] + MezoErtekek["601110"];
            // The rounded 1% reimbursement is added with += onto anything already summed under
            // 601201; for example, 100000 gives 1000.
            MezoErtekek["601201"] +=  (osszesKtgHozzaj * 0.01M).Kerekit();
            Mezok["601203"] = "";


            // E22 is the total claimed: the reimbursement, 601203 and the benefit total.
            MezoErtekek["E22"] = MezoErtekek["601201"] + MezoErtekek["601203"] + osszesKtgHozzaj;
            // The contribution is a third of the sick pay under 601003 and 601103, each rounded
            // separately; 30000 gives 10000.
            MezoErtekek["602001"] = (MezoErtekek["601003"] * 1 / 3).Kerekit();
            MezoErtekek["602002"] = (MezoErtekek["601103"] * 1 / 3).Kerekit();

            decimal E30;
            // E30 is E22 minus the one-third contributions and the amounts under codes 603001 and
            // 604001 to 604004.
            E30 = MezoErtekek["E22"] - (MezoErtekek["602001"] + MezoErtekek["602002"] + MezoErtekek["603001"] + MezoErtekek["604001"] + MezoErtekek["604003"] + MezoErtekek["604004"] + MezoErtekek["604002"]);


            MezoErtekek["E30"] = E30;

            // A zero E22 or E30 is removed from the numeric values and given the text "0" in Mezok
            // instead.
            if (MezoErtekek["E22"] == 0)
            {
                MezoErtekek.dict.Remove("E22");
                Mezok["E22"] = "0";
            }
            if (MezoErtekek["E30"] == 0)
            {
                MezoErtekek.dict.Remove("E30");
                Mezok["E30"] = "0";
            }

        }

        /// <summary>
        /// Sums the ELLATAS amounts for codes 601003 and 601103; the nullable Sum with ?? 0 gives 0
        /// for an empty list, and the result is divided by 3 without rounding.
        /// </summary>
        public static decimal TappenzHozzajarules1per3(List<SZTBEL> tbellatasok)
        {
            decimal ossz = (tbellatasok.Where(tb => tb.TBELLATAS.BEVKOD == "601003").Sum(tb => (decimal?)tb.ELLATAS) ?? 0) +
                           (tbellatasok.Where(tb => tb.TBELLATAS.BEVKOD == "601103").Sum(tb => (decimal?)tb.ELLATAS) ?? 0);

            return ossz / 3;
        }
        /// <summary>
        /// Returns 1% of the benefits under the listed codes without rounding, whereas Szamol
        /// rounds the same value.
        /// </summary>
        public static decimal KifizetohelyiKtgTerites(List<SZTBEL> tbellatasok)
        {
            List<string> kodok = new List<string>
            {
                "601001", "601003", "601005",
                "601007", "601010", "601008",
                "601009", "601301", "601101",
                "601103", "601115", "601111",
             "601105", "601107", "601108",
             "601110", "601503", "601013"
            };

            // Összeadás a megadott kódok alapján
            decimal ossz = tbellatasok
                .Where(tb => kodok.Contains(tb.TBELLATAS.BEVKOD))
                .Sum(tb => (decimal?)tb.ELLATAS) ?? 0;
    
            return ossz * 0.01M;

        }

        /// <summary>
        /// Sums the ELLATAS amounts of the loaded benefit rows with the given code and returns 0
        /// when there are none.
        /// </summary>
        decimal BeallasKodOeeszege(string kod)
        {
            var kifiz = tbellatasok.Where(tb => tb.TBELLATAS.BEVKOD == kod).Sum(tb => (decimal?)tb.ELLATAS);
            if (kifiz == null)
            {
                return 0M;
            }
            return (decimal)kifiz;
        }
    }
}

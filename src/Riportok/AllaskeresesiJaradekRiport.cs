/*
 * Builds the field values for an RTF report about one jogviszony, chosen by JogAzon. Callers set
 * JogAzon, OsszesJArulekAlap and HonapokOsszege before calling Letrehoz, which refreshes the
 * calculation tables, clears the previous field values and loads the jogviszony. It then fills the
 * quarter start, the contribution totals, up to three long absences, the termination reason and
 * the wage at exit. OsszegekDokumentumba runs last, only after every field is set.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using System.Data.Common;
    using ClassExtensions;


    public class AllaskeresesiJaradekRiport : RTFRiportAlap
    {
        public int JogAzon { get; set; }
        public decimal OsszesJArulekAlap { get; set; }
        public decimal HonapokOsszege { get; set; }
        public bool MegszunesOkaMindig { get; set; }
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        public AllaskeresesiJaradekRiport() : base()
        {
            RiportFileNev = "Allaskeresesi jaradek.rtf";
        }

        public override void Letrehoz()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            // Clearing first keeps values from an earlier run out of this report.
            MezoErtekek.dict.Clear();
            // When no jogviszony has this JogAzon, the method returns with the cleared fields, and
            // OsszegekDokumentumba is not called.
            jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => j.JOGAZON == JogAzon).FirstOrDefault();
            if (jogviszony == null)
            {
                return;
            }
            szemely = jogviszony.SZEMELY;

            Segedeszkoz.NegyedEv ne = Segedeszkoz.NegyedEvKiszamol(-4, jogviszony.KILEPES);
            Mezok["15NEGYEDEV_KEZDET"] = ne.Kezdet.toStringSpecHu();
            Mezok["16_MUNK_JAR"] = (OsszesJArulekAlap).toStringHu(10, 0, true);
            // The written-out amount uses the total rounded to an integer, while field 16 shows it
            // with no decimals.
            Mezok["16B_MUNK_JAR_SZOVEG"] = Segedeszkoz.SzovegesSzam((int)OsszesJArulekAlap.Kerekit());
            Mezok["17_HONAPOK"] = (HonapokOsszege).toStringHu(10, 2);

            // Absences with TAVOKAZ 19, 6 or 11 from the jogviszony's calculations for months 1 to
            // 12 are merged into continuous periods. Only merged periods longer than 30 calendar
            // days are kept.
            List<Segedeszkoz.OsszefuzottTavollet> temp = Segedeszkoz.TavolletekOsszefuzese(Adatbazis.DB.AktualisSzamfejtesekJogviszony(JogAzon, 1, 12).SelectMany(j => j.SZTAVOL).Where(t => t.TAVOKAZ == 19
                                                                                                                                                                       || t.TAVOKAZ == 6
                                                                                                                                                                       || t.TAVOKAZ == 11).ToList()
                                                                                           ).Where(t => t.NaptariNapokSzama > 30).ToList();
            // The slots A, B and C take the first three kept periods in list order. Each empty
            // slot gets empty strings, so every slot key always has a value.
            if (temp.Count > 0)
            {
                Mezok["19A_KEZD"] = temp[0].Kezdet.toStringSpecHu();
                Mezok["19A_VEG"] = temp[0].Veg.toStringSpecHu();
            }
            else
            {
                Mezok["19A_KEZD"] = "";
                Mezok["19A_VEG"] = "";
            }

            if (temp.Count > 1)
            {
                Mezok["19B_KEZD"] = temp[1].Kezdet.toStringSpecHu();
                Mezok["19B_VEG"] = temp[1].Veg.toStringSpecHu();
            }
            else
            {
                Mezok["19B_KEZD"] = "";
                Mezok["19B_VEG"] = "";
            }

            if (temp.Count > 2)
            {
                Mezok["19C_KEZD"] = temp[2].Kezdet.toStringSpecHu();
                Mezok["19C_VEG"] = temp[2].Veg.toStringSpecHu();
            }
            else
            {
                Mezok["19C_KEZD"] = "";
                Mezok["19C_VEG"] = "";
            }

            Allando.KilepesOk ko = new Allando.KilepesOk();
            // Egyeb5 employment always gets the fixed text; any other employment looks up the text
            // for its KILEPOK code.
            if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                Mezok["MEGSZUNES_OKA"] = "Munkavégzésre irányuló egyéb jogviszony megszűnése";
            }
            else
            {
                Mezok["MEGSZUNES_OKA"] = ko.KeresSzoveg(jogviszony.KILEPOK.ToString());
            }

            // With no exit date, the wage is evaluated at the end of the current month.
            DateTime kilepes = jogviszony.KILEPES ?? Segedeszkoz.HonapVege(Globalis.AktualisHonapInt);
            if (jogviszony.Oraberes)
            {
                Mezok["21_BEREZES"] = (jogviszony.OraberIdopontban(kilepes)).toStringHu() + "  Ft/óra";
            }
            else
            {
                Mezok["21_BEREZES"] = (jogviszony.HaviberIdopontban(kilepes)).toStringHu() + "  Ft/hó";
            }

            // A fourth or later period is only logged with the surname; it is never written to the
            // report.
            if (temp.Count > 3)
            {
                log.ErrorFormat("Tul sok 30 napnal hosszabb tavollet az allaskeresesi jaradek riportban, nev:{0}", jogviszony.SZEMELY.VEZNEV);
            }
            OsszegekDokumentumba();
        }
    }
}

/*
 * Calculates per-period pay figures for one payroll record: base monthly or hourly pay, absence
 * days, prorated weekly and daily working time, day calendars, the payout date and the deductions.
 * Most methods read the shared szDB record and the period bounds (SzamfejtesKezdet/SzamfejtesVeg,
 * also read as szamfejtesKezdet/szamfejtesVeg). They prorate the history lists that Segedeszkoz
 * returns, weighting each segment by its share of days. NaptarMasolasa fills the NaptipusNaptar
 * and NaptipusNaptarCeges day arrays, and TavolletEsKiesoNapokSzamaSzemelyes reads NaptipusNaptar.
 * LevonasokSzamitasa walks the deductions by Sorrend and writes TENYLEV on each row. It also
 * lowers a running payable, so each later row sees less.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;
using System.Data;
using System.Windows.Forms;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using static Ber.Allando;
using Ber.Properties;
using ClassExtensions;

namespace Ber
{
    public abstract partial class Szamfejtes
    {
        //Lehetőség van a szamfejtes újraszámolására, a már beigényelt dolgok megtartására
        public virtual void UjraInitializalas()
        {
            // When ModositottakEAzAdatok reports true for the record, the method stops and nothing
            // is reset or copied.
            if (ModositottakEAzAdatok(szDB))
            {
                return;
            }

            // KIFNAP is cleared only when the record's month equals the current payroll month.
            // Records for other months keep it.
            if (honap == Globalis.AktualisSzamfejtesiDatum.Month)
            {
                szDB.KIFNAP = null;
            }

            SzamfejtesAdatokMasolasa(honap,false);

        }

        //
        //Ez megmondja, hogy a megadott periodus részben vagy egészben érintette-e valamelyik huzamoson tavollet.
        //
        protected bool HTEgyIdoszakban(DateTime naptol, DateTime napig)
        {
            // Returns at the first absence that overlaps the given range, even a partial overlap.
            // An empty absence collection gives false.
            foreach (HuzamosTavollet ht in szDB.JOGVISZONY.HuzamosTavollet)
            {
                if (Segedeszkoz.VanAtfedesazIdoszakokKozott(ht.DATUMTOL, ht.DATUMIG, naptol, napig))
                {
                    return true;
                }
            }
            return false;
        }

        //
        //Ez számá ki a havi berelemet amennyiben a dolgozó nem oraberes
        //
        private decimal HaviBer()
        {

            // Hourly employees get 0 here, and OraBer returns 0 for everyone else, so at most one
            // of the two is non-zero.
            if (szDB.JOGVISZONY.Oraberes)
            {
                return 0;
            }

            // The simplified subclass skips proration and uses the stored HAVIBER, with null read
            // as 0.
            if (this is SzamfejtesEgyszerusitett)
            {
                return (szDB.JOGVISZONY.HAVIBER == null) ? 0 : szDB.JOGVISZONY.HAVIBER.GetValueOrDefault();
            }

            List<Segedeszkoz.OsszefuzottHistory> os;

            //Ez a hány munkanapból áll a hónap a személy saját naptára szerint
            decimal MunkaNapokaHonapjaSzemelySajatNaptarSzerint;

            //Ez azt fogja jelenteni, hogy a mennyit keres egy nap a személy, vagy ha több is volt akkor összesen
            decimal BerMunkaNapokaHonapjaSzemelySajatNaptarSzerint;


            os = Segedeszkoz.OsszefuzBer(szDB.JOGVISZONY, SzamfejtesKezdet, SzamfejtesVeg, false);
            //Ez a hány munkanapból áll a hónap a személy saját naptára szerint
            MunkaNapokaHonapjaSzemelySajatNaptarSzerint = MunkanapokSzamaSzemelyesNaptarbol(SzamfejtesKezdet.Day, SzamfejtesVeg.Day);
            //Ez azt fogja jelenteni, hogy a mennyit keres egy nap a személy, vagy ha több is volt akkor összesen
            BerMunkaNapokaHonapjaSzemelySajatNaptarSzerint = 0;
            // No working days in the personal calendar would make the proration below divide by
            // zero. Instead the pay in force on the last day of the period is used, and it stays 0
            // if that history is empty.
            if (MunkaNapokaHonapjaSzemelySajatNaptarSzerint == 0)
            {
                os = Segedeszkoz.OsszefuzBer(szDB.JOGVISZONY, SzamfejtesVeg, SzamfejtesVeg, false);
                if (os.Count != 0)
                    BerMunkaNapokaHonapjaSzemelySajatNaptarSzerint = os.First().Ertek;
            }
            else
            {
                foreach (Segedeszkoz.OsszefuzottHistory o in os)
                {
                    decimal ossz = MunkanapokSzamaSzemelyesNaptarbol(o.Kezdet.Day, o.Veg.Day);
                    // Each pay segment is weighted by its share of working days. With 20 working
                    // days, 8 days at 300000 and 12 days at 330000 give 8/20*300000 + 12/20*330000
                    // = 120000 + 198000 = 318000.
                    BerMunkaNapokaHonapjaSzemelySajatNaptarSzerint += ossz / MunkaNapokaHonapjaSzemelySajatNaptarSzerint * o.Ertek;
                }
            }
            return BerMunkaNapokaHonapjaSzemelySajatNaptarSzerint;
        }

        //
        //Ez számítja ki, hogy mennyi az óradíj, amennyiben a dolgozó óraberes
        //
        public decimal OraBer()
        {

            if (!szDB.JOGVISZONY.Oraberes)
            {
                return 0;
            }

            if (this is SzamfejtesEgyszerusitett)
            {
                return (szDB.JOGVISZONY.ORABER == null) ? 0 : szDB.JOGVISZONY.ORABER.GetValueOrDefault();
            }

            // Non-simplified hourly pay is the rate in force on the last day of the period. No
            // proration is done.
            return Segedeszkoz.OsszefuzBer(szDB.JOGVISZONY, SzamfejtesVeg, SzamfejtesVeg, true).First().Ertek;
        }

        //
        //Ez számítja ki, hogy hány nap van EGYEDÜL szabadságon ill. kieső idő
        // Az adott hónapból amikor a dolgozó nem volt "kintlétben"
        protected decimal TavolletEsKiesoNapokSzamaSzemelyes(int tol, int ig)
        {
            // The calendar is refreshed with NemFizetettTavollet before counting, because the loop
            // reads NemFizetettTavolletNaptar.
            NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet,-1);//ki kell normalizáljuk behelyetesitve a napokat mindenhova ahova kell
            int nap = 0;
            // tol and ig are 1-based day numbers, so the loop turns them into 0-based indexes and
            // stops at NaptipusNaptar.MaxNapok. With tol=1 and ig=31 in a 30-day array, indexes 0
            // to 29 are visited.
            for (int d = tol - 1; d < Math.Min(NaptipusNaptar.MaxNapok, ig); d++)
            {
                // A day counts once if either its day type is "0" or it has a non-empty entry in
                // the unpaid-absence calendar. A day matching both is not counted twice.
                if (NaptipusNaptar.Napok[d] == "0")
                {  //ha 0 ,akkor vagy szabadsag vagy TB kaputták
                    nap += 1;
                }

                else
                    if (NemFizetettTavolletNaptar.Napok[d] != "")
                {  //ha  benne van a naptárban akkor is levonja
                    nap += 1;
                }
            }
            return nap;
        }

        //
        //Ez számítja ki a 40 órát meg nem haladó heti munkaidőt, a naptári napok szerint arányosítva
        //
        public decimal HetiMunkaidoAranyositashozMaxal()
        {
            List<Segedeszkoz.OsszefuzottHistory> os = new List<Segedeszkoz.OsszefuzottHistory>();
            // The denominator is the calendar days of the whole period, not working days.
            decimal MarkaNapokaHonapjaSzemelySajatNaptaraSzerint = Segedeszkoz.NaptariNapokSzama(SzamfejtesKezdet, SzamfejtesVeg);

            os = Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, SzamfejtesKezdet, SzamfejtesVeg, false);
            decimal Munkaido = 0;
            foreach (Segedeszkoz.OsszefuzottHistory o in os)
            {
                decimal ossz = Segedeszkoz.NaptariNapokSzama(o.Kezdet, o.Veg);
                // Example: in a 30-day period, 10 days at 20 hours and 20 days at 40 hours give
                // 10/30*20 + 20/30*40 ≈ 6.67 + 26.67 = 33.33 weekly hours.
                Munkaido += ossz / MarkaNapokaHonapjaSzemelySajatNaptaraSzerint * o.Ertek;
            }
            // A 48-hour schedule comes back as 40.
            return Math.Min(Munkaido, 40); //legfeljebb 40 órat ad vissza 8 órásnak számít.
        }

        //
        //Ez adja vissza a heti munkaidot, a szamfejtesi idoszak utolso munkaido bejegyzese szerint
        //
        public decimal HetiMunkaido()
        {
            // Sorting by Veg takes the segment that ends latest, so a mid-period change yields the
            // newer hours.
            return Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, SzamfejtesKezdet, SzamfejtesVeg, false).OrderBy(o => o.Veg).Last().Ertek;
        }

        public void NaptarMasolasa()
        {
            // The record's NAPTAR string is edited in place, one character per day of the month.
            StringBuilder NaptarSb = new StringBuilder(szDB.NAPTAR, 31);

            //A szamfejtesi idoszakon kivuli napokat 0-ra allitjuk

            string SzemelyesNaptar;

            // Days outside the period are masked. For a period starting on the 10th, days 1 to 9
            // become '0'.
            for (int nap = 1; nap <= 31; nap++)
            {
                //Ha a nap nem volt munkavegzes tartmanyon beluk akkor ott "0" lesz
                if (nap < szamfejtesKezdet.Day) NaptarSb[nap - 1] = '0';
                if (nap > szamfejtesVeg.Day) NaptarSb[nap - 1] = '0';
            }
            szDB.NAPTAR = NaptarSb.ToString();

            // Copies at most 31 characters into NaptipusNaptar and stops early if the stored
            // string is shorter.
            for (int i = 0; i < 31; i++)
            {
                if (szDB.NAPTAR.Length <= i)
                {
                    break;
                }
                NaptipusNaptar.Napok[i] = szDB.NAPTAR[i].ToString();
            }

            //A ceges naptarba a vallalat naptarat masoljuk a szamfejtesi idoszakon belul
            SzemelyesNaptar = NaptarForm.NaptarStringbe(szDB.JOGVISZONY.SZEMELY.VALLAL.NAPTAR.FirstOrDefault(n => n.HONAP == honap));

            // The company calendar for month honap gets the same masking: days outside the period
            // are "0" and days inside take the company character.
            for (int i = 0; i < 31; i++)
            {
                if (i + 1 < szamfejtesKezdet.Day)
                {
                    NaptipusNaptarCeges.Napok[i] = "0";
                }
                else if (i + 1 > szamfejtesVeg.Day)
                {
                    NaptipusNaptarCeges.Napok[i] = "0";
                }
                else
                {
                    NaptipusNaptarCeges.Napok[i] = SzemelyesNaptar[i].ToString();
                }

            }

        }

        /// <summary>
        /// The last working-time entry of the period is a weekly figure, divided by 5 for a daily
        /// figure: 40 becomes 8.
        /// </summary>
        public decimal NapiMunkaido()
        {
            return (decimal)(Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, SzamfejtesKezdet, SzamfejtesVeg, false).Last().Ertek) / 5;
        }

        /// <summary>
        /// Same as above, but for the single given day.
        /// </summary>
        public decimal NapiMunkaido(DateTime datum)
        {
            return (decimal)(Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, datum, datum, false).Last().Ertek) / 5;
        }

        public DateTime DatumNapbol(int nap)
        {
            // The year is the global payroll year and the month is the record's IDOSZAK. A day
            // number not valid for that month makes the DateTime constructor throw.
            return new DateTime(Globalis.SzamfejtesiEvInt, (int)szDB.IDOSZAK, nap);
        }

        /// <summary>
        /// The static overload works from any JOGVISZONY, without a payroll instance.
        /// </summary>
        public static decimal NapiMunkaido(JOGVISZONY jogviszony, DateTime datum)
        {
            return (decimal)(Segedeszkoz.OsszefuzMunkaido(jogviszony, datum, datum, false).Last().Ertek) / 5;
        }

        protected virtual DateTime KifizetesNapja()
        {
            // Stays DateTime.MinValue if KifizetesNapjaString is non-empty but not an integer.
            DateTime rv = new DateTime();
            // Interim (HOKOZI) payrolls pay on the current payroll date.
            if (szDB.HOKOZI)
            {
                rv = Globalis.AktualisSzamfejtesiDatum;
            }
            else
            {
                // The last working day takes precedence over the leaving date when both are set.
                DateTime? utolsoMunkaNapjaVagyKilepes = szDB.UtolsoMunkanap ?? szDB.Kilepes;
                if (utolsoMunkaNapjaVagyKilepes != null && utolsoMunkaNapjaVagyKilepes <= szamfejtesVeg)
                {
                    rv = Globalis.AktualisSzamfejtesiDatum;
                }
                else
                {
                    int i = 0;
                    if (szDB.KifizetesNapjaString == "") rv = Globalis.AktualisSzamfejtesiDatum;
                    else if (int.TryParse(szDB.KifizetesNapjaString, out i))
                    {
                        // A day of 15 or less falls in the following month. A setting of "10" with
                        // a period ending on the 31st gives the 10th of the next month.
                        if (i <= 15)
                        {
                            rv = new DateTime(szamfejtesVeg.Year, szamfejtesVeg.Month, i).AddMonths(1);
                        }
                        else
                        {
                            // Later days stay in the period's month, clamped to its length: "31"
                            // in a 30-day month becomes the 30th.
                            int maxnap = DateTime.DaysInMonth(szamfejtesVeg.Year, szamfejtesVeg.Month);
                            rv = new DateTime(szamfejtesVeg.Year, szamfejtesVeg.Month, Math.Min(i, maxnap));
                        }
                    }
                    // The payout date is moved back to the leaving date, then to the last working
                    // day. The last-working-day cap applies only when a leaving date is also set.
                    if (szDB.Kilepes != null)
                    {
                        if (rv > szDB.Kilepes)
                        {
                            rv = szDB.Kilepes.Value;
                        }
                        if (szDB.UtolsoMunkanap != null && rv > szDB.UtolsoMunkanap)
                        {
                            rv = szDB.UtolsoMunkanap.Value;
                        }
                    }
                }
            }
            return rv;

        }

        protected decimal NaptariNapAranyHonap()
        {
            double ossznap;
            // Total days of month honap, counting both ends.
            ossznap = (Segedeszkoz.HonapVege(honap) - Segedeszkoz.HonapEleje(honap)).TotalDays + 1;
            // Share of the month covered by the period. A period from the 16th to the 30th of a
            // 30-day month gives 15/30 = 0.5.
            return (decimal)((szamfejtesVeg - szamfejtesKezdet).TotalDays + 1) / (decimal)ossznap;
        }

        public bool LevonasokSzamitasa(bool AdoalapotCsokkenti,
                                decimal BruttoBer,
                                decimal? NettoBer,
                                decimal? Kifizentedo,
                                bool LehetNegativ)
        {
            // Amount that must remain in the payable for rows flagged NemKevesebbOregNyugdij.
            decimal nyugdijMentesHatar = 28500;

            // A negative payable is treated as 0 for every row below.
            if (Kifizentedo.HasValue && Kifizentedo <0 )
            {
                Kifizentedo = 0;
            }

            decimal? HaviLevonando = null;
            decimal ellatas = 0;
            // Running total of deductions settled earlier in this call. The net-percentage limit
            // subtracts it.
            decimal fizettTezsmentes = 0;
            // Sums ELLATAS over all SZTBEL rows, with null read as 0.
            foreach (SZTBEL tb in this.szDB.SZTBEL)
            {
                ellatas += tb.ELLATAS ?? 0;
            }

            //Ez végig iterálja azt, hogy melyik jogviszony levonások a megadott sorrendben (Sorrend érték szerint) vannak 
            foreach (SZLEVON sor in this.szDB.SZLEVON.OrderBy(s => s.Sorrend))
            {
                // Each row starts from the original gross and net, so the additions below do not
                // build up across rows.
                decimal SorBruttoBer = BruttoBer;
                decimal? SorNettoBer = NettoBer;
                // Rows with instalment details are skipped when ReszletezettLevonasokFixen is set.
                // They keep their TENYLEV and do not reduce the payable.
                if (ReszletezettLevonasokFixen == true && sor.SZLEVONReszletFizetes.Count > 0)
                {
                    continue;
                }
                //
                //A TB ellatasokat hozzaadjuk az alaphoz
                //
                if (sor.NemKevesebbOregNyugdij == false)
                {
                    SorBruttoBer += ellatas;
                    SorNettoBer += ellatas;
                }
                else
                {
                    SorNettoBer += this.szDB.TBEllatas_BTappenzSZJAEloleg +
                                this.szDB.TBEllatas_GYEDNyugdijjarulekOsszeg +
                                this.szDB.TBEllatas_GYEDSZJAEloleg +
                                this.szDB.TBEllatas_TappenzSZJAEloleg +
                                this.szDB.TBEllatas_TGYESSZJAEloleg;
                }

                HaviLevonando = null;

                //
                //Csak az ebben a korben szamolando levonasokat szamoljuk ujra, a tobbinel a tenyleges levonas marad
                //
                if ((AdoalapotCsokkenti == true && sor.AdoalapotCsokkenti == true) || (AdoalapotCsokkenti == false && sor.AdoalapotCsokkenti == false))
                {

                    // A percentage takes precedence over the fixed amount LEVFT.
                    if (sor.LEVSZAZ != null)
                    {
                        SorNettoBer = NettoKorrigalas(SorNettoBer);

                        if (sor.BruttoNettoKifiz == (string)LevonasBNK.BruttobolB)
                        {
                            SorBruttoBer = BruttoKorrigalas(SorBruttoBer);

                            // Example: a corrected gross of 400000 at 10% gives 40000.
                            HaviLevonando = SorBruttoBer * (decimal)sor.LEVSZAZ / 100;
                            //Ez tipikusan nem fog lefutni, hiszen a sor.LEVSZAZ minimuma 0 illetve a brutto ber sem szabadna, hogy negativ legyen
                            //Viszont a válltizetődés limithatár szamitásnal előfordulhat, hogy raterhelik
                            if (HaviLevonando < 0) HaviLevonando = 0;

                        }
                        else if (sor.BruttoNettoKifiz == (string)LevonasBNK.NetoobolN)
                        {
                            HaviLevonando = SorNettoBer * (decimal)sor.LEVSZAZ / 100;
                            if (HaviLevonando < 0) HaviLevonando = 0;
                        }
                        else if (sor.BruttoNettoKifiz == (string)LevonasBNK.KifizetendobolK)
                        {
                            // Uses the running payable, which earlier rows have already lowered.
                            HaviLevonando = Kifizentedo * (decimal)sor.LEVSZAZ / 100;
                            if (HaviLevonando < 0) HaviLevonando = 0;
                        }
                    }

                    else
                    {
                        if (sor.LEVFT != null)
                        {
                            HaviLevonando = (decimal)sor.LEVFT;
                            if (HaviLevonando < 0) HaviLevonando = 0;
                        }

                    }
                }
                else
                {
                    HaviLevonando = sor.TENYLEV;
                    //Ez is tipikusan nem fog előfordulni
                    if (HaviLevonando < 0) HaviLevonando = 0;
                }
                // The amount is rounded before the limits, so the limits compare against rounded
                // values.
                HaviLevonando = (decimal)HaviLevonando.Kerekit();

                //Ez a minimum
                if (!(sor.MinLevonando == null))
                {
                    // A minimum of 0 is treated the same as no minimum.
                    if (!(sor.MinLevonando == 0))
                    {
                        if ((decimal)HaviLevonando < (decimal)sor.MinLevonando) HaviLevonando = sor.MinLevonando;
                    }
                }

                //Ez a  maximum
                if (!(sor.MaxLevonhato == null))
                {
                    // A maximum of 0 means no maximum.
                    if (!(sor.MaxLevonhato == 0))
                    {
                        if ((decimal)HaviLevonando > (decimal)sor.MaxLevonhato) HaviLevonando = sor.MaxLevonhato;
                    }
                }


                //A teljes levonando osszeget nem lephetjuk tul
                if (sor.OsszesenLevonando != null || sor.OsszesFizetnedoKamat > 0)
                {
                    // The total owed is OsszesenLevonando plus commission plus interest. Amounts
                    // already deducted in earlier payrolls for the same JOGLEVAZ are subtracted
                    // from it. With 100000 owed, 90000 already taken and 20000 proposed, only
                    // 10000 is deducted.
                    if (!(sor.OsszesenLevonando == 0) || sor.OsszesFizetnedoKamat > 0)
                    {
                        if (sor.JOGLEVON != null)
                        {
                            decimal? kovetkezoOsszesenLevonando = sor.OsszesenLevonando + sor.OsszesFizetnedoJutalek + sor.OsszesFizetnedoKamat;

                            decimal tenylegesenLevontTeljesOsszeg = elozoSzamfejtesek.SelectMany(s => s.SZLEVON)
                                .Where(l => l.JOGLEVAZ == sor.JOGLEVON.JOGLEVAZ)
                                .Sum(l => l.TENYLEV) ?? 0;

                            if (tenylegesenLevontTeljesOsszeg + HaviLevonando > kovetkezoOsszesenLevonando)
                            {
                                HaviLevonando = kovetkezoOsszesenLevonando - tenylegesenLevontTeljesOsszeg;
                            }
                            if (HaviLevonando < 0)
                            {
                                HaviLevonando = 0;
                            }
                        }
                    }
                }

                //
                //A netto megadott szazaleka mindenkeppen megmarad
                //
                if (sor.HaviOsszesLevonhatoNettoSzaz != null && sor.HaviOsszesLevonhatoNettoSzaz != 0 && sor.AdoalapotCsokkenti == false)
                {
                    // Example: a net of 300000 with a limit of 33 keeps 300000*67/100 = 201000.
                    // With 50000 taken by earlier rows and 80000 proposed, 300000-50000-80000 =
                    // 170000 is below 201000, so the deduction becomes 300000-50000-201000 =
                    // 49000.
                    decimal nettosegeMaximuma = (decimal)((SorNettoBer * (100 - (decimal)sor.HaviOsszesLevonhatoNettoSzaz)) / 100).Kerekit();

                    if ((SorNettoBer - fizettTezsmentes - HaviLevonando) < nettosegeMaximuma)
                    {
                        HaviLevonando = SorNettoBer - fizettTezsmentes - nettosegeMaximuma;
                    }

                    if (HaviLevonando < 0)
                    {
                        HaviLevonando = 0;
                    }

                }
                //
                //A kifizetendobol legalabb a mentes hatar megmarad
                //
                if (sor.NemKevesebbOregNyugdij == true)
                {
                    if (Kifizentedo.HasValue == true)
                    {

                        // With a payable of 40000 and a proposed 20000, the deduction is cut to
                        // 40000 - 28500 = 11500.
                        if (Kifizentedo - HaviLevonando < nyugdijMentesHatar)
                        {
                            HaviLevonando = (decimal)Kifizentedo - nyugdijMentesHatar;
                            if (HaviLevonando < 0)
                            {
                                HaviLevonando = 0;
                            }
                        }
                    }
                }

                if (Kifizentedo != null)
                {
                    //A kifizetendo nem mehet negativba, ha ez nem engedelyezett
                    if (Kifizentedo - HaviLevonando < 0 && Kifizentedo != null && LehetNegativ == false)
                    {
                        if (sor.BerelolegLevonasa != true)
                        {
                            HaviLevonando = (decimal)Kifizentedo;
                            if (HaviLevonando < 0)
                            {
                                HaviLevonando = 0;
                            }
                        }
                    }

                }

                // A null amount is stored as 0, so every processed row ends up with a value.
                sor.TENYLEV = HaviLevonando ?? 0;

                // Lowering the payable here is what makes later rows see a smaller base and
                // smaller caps.
                if (Kifizentedo != null)
                    Kifizentedo -= sor.TENYLEV ?? 0;
                fizettTezsmentes += sor.TENYLEV ?? 0;

            }

            // The method has no failure path and returns true on every completed run.
            return true;
        }

        /// <summary>
        /// Adds the SZEJUT items flagged LevonasAlapja but not KifizetendoOsszegben and subtracts
        /// those flagged the opposite way. KeziOsszeg is used when set, otherwise OSSZEG. A
        /// negative result is floored at 0.
        /// </summary>
        private decimal BruttoKorrigalas(decimal BruttoBer)
        {
            //SzembreBruttobolLevonando
            decimal b = (decimal)this.szDB.SZEJUT.Where(sze => sze.LevonasAlapja == true && sze.KifizetendoOsszegben == false).Sum(sze => sze.KeziOsszeg ?? sze.OSSZEG);
            //KifizetendoBruttobolLevonando
            decimal kb = (decimal)this.szDB.SZEJUT.Where(sze => sze.LevonasAlapja == false && sze.KifizetendoOsszegben == true).Sum(sze => sze.KeziOsszeg ?? sze.OSSZEG);

            BruttoBer = BruttoBer + b - kb;
            if (BruttoBer < 0) BruttoBer = 0;
            return BruttoBer;
        }

    }
}

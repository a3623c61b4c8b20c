/*
 * Computes day counts and pay for one employee's payroll run: "M" and "U" days from the company
 * calendar, unpaid and paid absence days, worked days, the hourly rate used for supplements, and
 * the per-day and per-row absence pay. The month calendars (day type, paid absence and unpaid
 * absence) are refreshed through NaptarFrissit and indexed by day of month minus one.
 * FizetettTavolletOsszegekSzamitasa runs TavolletNapOraDijSzamitas on each paid row. That method
 * prices each day with TavolletiDijEgyNapra and writes the day, hour and amount totals back onto
 * the SZTAVOL row. FizetettTavolletOsszesites then sums those amounts.
 */
using System;
using System.Linq;

namespace Ber
{
    using ClassExtensions;

    public partial class SzamfejtesAlkalmazott : Szamfejtes
    {
        /// <summary>
        /// Munkanapok és ünnepnapok száma a cég naptárából
        /// </summary>
        public static decimal MunkaEsUnnepnapokCegesNaptarbol(int Honap)
        {
            // Returns 0 when no company is loaded or the company has no calendar row for the
            // month, so a missing calendar looks the same as a month with no such days.
            if (Adatbazis.DB.vallalat == null)
                return 0;

            var naptar = Adatbazis.DB.vallalat.NAPTAR.FirstOrDefault(n => n.HONAP == Honap);
            if (naptar == null)
                return 0;

            // The calendar becomes one character per day, and only "M" and "U" characters are
            // counted, so "MMUSV" gives 3.
            var NaptarString = NaptarForm.NaptarStringbe(naptar);


            int Munkanap = 0;
            int Munkaszunetinap = 0;
            for (int i = 0; i < NaptarString.Length; i++)
            {
                if (NaptarString[i].ToString() == "M" ||
                    NaptarString[i].ToString() == "U")
                    Munkanap++;
                if (NaptarString[i].ToString() == "U")
                    Munkaszunetinap++;
            }
            return Munkanap;
        }

        /// <summary>
        /// Nem fizetett távollétes napok számát adja
        /// </summary>
        protected int NemFizetettTavolletNapokSzama()
        {
            int nemfizos = 0;

            // The unpaid calendar is refreshed before reading, and any non-empty day entry counts
            // as one day, whatever the absence kind.
            NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet, -1);

            for (int i = 0; i < NemFizetettTavolletNaptar.MaxNapok; i++)
            {
                if (NemFizetettTavolletNaptar.Napok[i] != "")
                    nemfizos++;
            }

            return nemfizos;
        }

        /// <summary>
        /// Felmentési időre eső ünnepnapok órái
        /// </summary>
        protected decimal FelmentesiIdoreEsoUnnepnapokOrai
        {
            get
            {
                decimal Osszeg = 0;

                // Sums the daily norm only for days whose paid entry is "FELM" and whose day type
                // is "U"; each date is rebuilt from the payroll year, the period month and the
                // 1-based day i + 1.
                NaptarFrissit(SzamfejtesNaptar.FizetettTavollet, -1);

                for (int i = 0; i < FizetettTavolletNaptar.MaxNapok; i++)
                {
                    if (FizetettTavolletNaptar.Napok[i] == "FELM" &&
                        NaptipusNaptar.Napok[i] == "U")
                        Osszeg += NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, (int)szDB.IDOSZAK, i + 1));
                }

                return Osszeg;
            }
        }

        /// <summary>
        /// Nincs bérváltozás és munkaidő-változás a számfejtési időszakban
        /// </summary>
        public bool NincsHaviBerVagyMunkaidoValtozas
        {
            get
            {
                // Returns true only when the merged wage list and the merged working-time list for
                // the payroll start to end each have at most one entry.
                if (Segedeszkoz.OsszefuzBer(szDB.JOGVISZONY, szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg, szDB.JOGVISZONY.Oraberes).Count > 1)
                    return false;

                if (Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg, false).Count > 1)
                    return false;

                return true;
            }
        }

        public bool BeosztasnelulikentKezeljuk
        {
            get
            {
                // All three must hold: the company calendar kind is DolgozonkentEltero2, the
                // ELTERO flag is set and FOGJEL is Alkalmazott2.
                return Adatbazis.DB.vallalat.NAPTARKUL.ToString() == Allando.NaptarTipus.DolgozonkentEltero2 &&
                    szDB.JOGVISZONY.ELTERO == true &&
                    szDB.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2;
            }
        }

        /// <summary>
        /// Az azonosítóval megadott fajtájú fizetett távollétek napjainak száma,
        /// TolIgbolSzamol: a tól-ig napokból számol
        /// </summary>
        public decimal FizetettTavolletNapokSzama(int? Azonosito = null, bool TolIgbolSzamol = false, bool UnnepnapNemKell = false)
        {
            decimal Nap = 0;
            // Rows with TOL 0 are skipped, but a null TOL still passes this filter.
            foreach (SZTAVOL tavollet in szDB.SZTAVOL.Where(t => t.FIZETETT == true && t.TOL != 0))
            {
                // A null Azonosito counts every kind, and UnnepnapNemKell drops only kind 18.
                if (Azonosito != null && tavollet.TAVOKAZ != Azonosito)
                    continue;
                if (UnnepnapNemKell && tavollet.TAVOKAZ == 18)
                    continue;

                // With TolIgbolSzamol the days are recounted from TOL to IG, taking a missing TOL
                // as 1 and a missing IG as 0; otherwise a manual day count wins over the stored
                // NapokSzama.
                if (TolIgbolSzamol)
                    Nap += MunkaEsUnnepnapokSzamaTavollethez(tavollet.TOL ?? 1, tavollet.IG ?? 0, tavollet.TAVOKAZ);
                else
                    Nap += tavollet.KeziNapokSzama ?? tavollet.NapokSzama;
            }
            return Nap;
        }

        /// <summary>
        /// Fizetett távollétek napjainak, óráinak és díjának számolása
        /// </summary>
        public void FizetettTavolletOsszegekSzamitasa()
        {
            // Rows are priced in the collection's order. Each row's rounding reads the Osszeg of
            // rows with an earlier TOL, so the result depends on those rows having been computed
            // already.
            foreach (var tavollet in szDB.SZTAVOL.Where(t => t.FIZETETT == true))
                TavolletNapOraDijSzamitas(tavollet);
        }

        /// <summary>
        /// Fizetett távollétek pénzben
        /// </summary>
        protected void FizetettTavolletOsszesites(out decimal dij, out decimal betegSzabadsagDij)
        {
            // A manual amount takes precedence over the computed one. Kind 16 goes to
            // betegSzabadsagDij, all other paid kinds go to dij, and rows with neither amount add
            // nothing.
            dij = szDB.SZTAVOL.Where(szt => szt.FIZETETT == true && szt.TAVOKAZ != 16).Sum(szt => szt.KeziOsszeg ?? szt.Osszeg) ?? 0;

            betegSzabadsagDij = szDB.SZTAVOL.Where(szt => szt.FIZETETT == true && szt.TAVOKAZ == 16).Sum(szt => szt.KeziOsszeg ?? szt.Osszeg) ?? 0;
        }

        /// <summary>
        /// Ledolgozott napok száma
        /// </summary>
        protected virtual decimal LedolgozottNapokSzama(bool mindigSzamol = false)
        {
            // A manual worked-day count overrides the calculation unless mindigSzamol is set, and
            // the cast drops any fraction, so 20.5 becomes 20.
            if (!mindigSzamol && szDB.KeziLedolgozottNapokSzama != null)
                return (int)(szDB.KeziLedolgozottNapokSzama ?? 0);

            // Only the unpaid calendar is refreshed here; the paid and day-type calendars are read
            // as they stand, so they must already be current for the month.
            NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet, -1);
            int munkanapok = 0;
            for (int i = 0; i < FizetettTavolletNaptar.MaxNapok; i++)
            {
                // For Kozfoglalkoztatott4 with KozfoglMunkszunDijazas, a day with a paid "FÜNN"
                // entry also counts even when it is not an "M" day. Otherwise only "M" days free
                // of any paid or unpaid entry count.
                if (szDB.KozfoglMunkszunDijazas == true && szDB.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
                {
                    if (NemFizetettTavolletNaptar.Napok[i] == "" &&
                        (FizetettTavolletNaptar.Napok[i] == "" || FizetettTavolletNaptar.Napok[i] == "FÜNN") &&
                        (NaptipusNaptar.Napok[i] == "M" || FizetettTavolletNaptar.Napok[i] == "FÜNN"))
                        munkanapok++;
                }
                else if (NemFizetettTavolletNaptar.Napok[i] == "" &&
                    FizetettTavolletNaptar.Napok[i] == "" &&
                    NaptipusNaptar.Napok[i] == "M")
                {
                    munkanapok++;
                }
            }
            return munkanapok;
        }


        /// <summary>
        /// Órabér a bérpótlékok számításához
        /// </summary>
        public decimal OraberBerpotlekhoz(short Szorzo, bool Tulora100AlattAltMunkarend)
        {
            // Szorzo is a percentage, so 150 gives 1.5.
            decimal PotlekArany = Szorzo / 100m;

            decimal BerHivottSzamitoban = 0;
            if (szDB.JOGVISZONY.Oraberes)
            {
                // Hourly-paid employments take the hourly wage valid on the last payroll day,
                // unaffected by the multiplier or the flag.
                BerHivottSzamitoban = Segedeszkoz.OsszefuzBer(szDB.JOGVISZONY, SzamfejtesVeg, SzamfejtesVeg, true).First().Ertek;
            }
            else
            {
                decimal BerAlap = Segedeszkoz.OsszefuzBer(szDB.JOGVISZONY, SzamfejtesVeg, SzamfejtesVeg, false).First().Ertek;
                // The monthly base wage at period end plus every SZBERPOT item marked
                // TulorabaSzamit forms Berezos.
                decimal BerEgyeb = szDB.SZBERPOT.Where(szb => szb.TulorabaSzamit).Sum(szb => szb.Osszeg) ?? 0;

                // ebbe nem kell bele távolléti díjazás
                decimal Berezos = BerAlap + BerEgyeb;

                if (Tulora100AlattAltMunkarend)
                {
                    if (szDB.HETIMIDO == 0)
                        BerHivottSzamitoban = 0;
                    else
                    {
                        // Take Berezos 348000, 21 company workdays and an 8-hour norm: Normal is
                        // 348000 / 168 ≈ 2071.43, and with HETIMIDO 40, Multabol is 348000 / 174 *
                        // 40 / 40 = 2000.
                        decimal Normal = Berezos / (szDB.MunkanapokSzamaCeges * NapiMunkaido());
                        decimal Multabol = Berezos / 174 * 40 / szDB.HETIMIDO;

                        // At or below 100 % only Normal is used; above it the extra part is
                        // weighted with Multabol, so Szorzo 150 gives (2071.43 + 2000 * 0.5) / 1.5
                        // ≈ 2047.62.
                        if (PotlekArany <= 1)
                            BerHivottSzamitoban = Normal;
                        else
                            BerHivottSzamitoban = (Normal + Multabol * (PotlekArany - 1)) / PotlekArany;
                    }
                }
                else
                {
                    // Zero weekly hours yields 0 instead of a division by zero.
                    if (szDB.HETIMIDO == 0)
                        BerHivottSzamitoban = 0;
                    else
                        BerHivottSzamitoban = Berezos / 174 * 40 / szDB.HETIMIDO;
                }
            }
            return Math.Round(BerHivottSzamitoban, 2);
        }

        /// <summary>
        /// Szabadság díja a megadott napok számára /forintban/
        /// </summary>
        virtual public decimal SzabadsagDija(decimal napokSzama)
        {
            // Every day is priced at the kind-17 rate of the last payroll day, so 10000 per day
            // times 2.5 days gives 25000.
            return TavolletiDijEgyNapra(szDB.SzamfejtesVeg, 17) * napokSzama;
        }

        /// <summary>
        /// Távollét napjainak, óráinak és díjának számítása
        /// </summary>
        /// <param name="tavollet"></param>
        virtual public void TavolletNapOraDijSzamitas(SZTAVOL tavollet)
        {
            // Kind 20 rows are left unchanged when the employment has UTMUNKNAP set or the row has
            // no start day.
            if (tavollet.TAVOKAZ == 20 && szDB.JOGVISZONY.UTMUNKNAP != null)
                return;
            if (tavollet.TAVOKAZ == 20 && (tavollet.TOL ?? 0) == 0)
                return;

            decimal napokSzama = 0;
            decimal orakSzama = 0;
            decimal kerekitesNelkuliOsszeg = 0;
            // a kézi órák és összeg a sor számolt napjaira oszlik (új sorban a NapokSzama még 0)
            tavollet.NapokSzama = NaptipusNaptar.Napok.Skip((tavollet.TOL ?? 0) - 1).Take((tavollet.IG ?? 0) - (tavollet.TOL ?? 0) + 1).Count(n => n == "M" || n == "U");
            for (int i = tavollet.TOL ?? 0; i <= tavollet.IG; i++)
            {
                // Only "M" and "U" days add a day, norm hours and pay to the row.
                if (NaptipusNaptar.Napok[i - 1] == "M" || NaptipusNaptar.Napok[i - 1] == "U")
                {
                    napokSzama++;
                    var napiNorma = NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, (int)szDB.IDOSZAK, i));
                    orakSzama += napiNorma;
                    var dij = TavolletiDijEgyNapra(new DateTime(Globalis.SzamfejtesiEvInt, (int)szDB.IDOSZAK, i), tavollet.TAVOKAZ);
                    kerekitesNelkuliOsszeg += dij;
                    // The detail line shows the manual per-day share when one is given, but the
                    // row totals below always use the computed norm and pay.
                    napiNorma = tavollet.KeziOrakSzama == null ? napiNorma : (tavollet.KeziOrakSzama ?? 0) / tavollet.NapokSzama;
                    dij = tavollet.KeziOsszeg == null ? dij : (tavollet.KeziOsszeg ?? 0) / tavollet.NapokSzama;
                    // One line per counted day is appended on every call, and nothing here removes
                    // lines added earlier.
                    NapokOrakReszletek.Add(new NapokOrakReszlet(DatumNapbol(i), napiNorma, napiNorma, dij, dij, true));
                }
            }
            tavollet.NapokSzama = napokSzama;
            tavollet.OrakSzama = orakSzama;
            tavollet.KerekitesNelkuliOsszeg = kerekitesNelkuliOsszeg;

            decimal? KerekitesNelkuli = tavollet.KerekitesNelkuliOsszeg;
            decimal Elozo = 0;
            // This row's amount is the rounded sum of its unrounded amount and those of all rows
            // with an earlier TOL, minus their already rounded Osszeg, so rounding differences do
            // not add up across rows. If Kerekit rounds to whole units, two rows of 100.4 give 100
            // and then 200.8 - 100 = 100.8 → 101. Rows with an equal or null TOL are left out.
            foreach (var elotte in szDB.SZTAVOL.Where(szt => szt.TOL < tavollet.TOL).OrderBy(szt => szt.TOL))
            {
                KerekitesNelkuli = KerekitesNelkuli + (elotte.KerekitesNelkuliOsszeg ?? 0);
                Elozo = Elozo + (elotte.Osszeg ?? 0);
            }
            tavollet.Osszeg = (KerekitesNelkuli - Elozo).Kerekit();
        }

        /// <summary>
        /// Egy távolléti nap díjának számítása
        /// </summary>
        virtual public decimal TavolletiDijEgyNapra(DateTime datum, int tavolletAzon)
        {
            decimal dij = 0;

            decimal napiNorma = NapiMunkaido(datum);
            decimal haviber = szDB.JOGVISZONY.HaviberIdopontban(datum) ?? 0;
            decimal oraber = szDB.JOGVISZONY.OraberIdopontban(datum) ?? 0;
            // Under EgyszerusitettFoglalkoztats6 only kinds 17 and 49 get a rate, the monthly wage
            // over company workdays (210000 / 21 = 10000); other kinds stay 0.
            if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                if (tavolletAzon == 17 || tavolletAzon == 49)
                    dij = haviber / szDB.MunkanapokSzamaCeges;
            }
            else if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
            {
                if (tavolletAzon == 17 || tavolletAzon == 49 || tavolletAzon == 16)
                {
                    // For Kozfoglalkoztatott4, kinds 17, 49 and 16 add the average monthly
                    // performance wage before dividing by company workdays.
                    decimal Szorzo = KozfoglalkoztatottAtlagHaviTeljesitmenyber();
                    dij = (haviber + Szorzo) / szDB.MunkanapokSzamaCeges;
                }
                else if (tavolletAzon == 22 || tavolletAzon == 50)
                {
                    // Kinds 22 and 50 scale 1160 by the day's norm over 8 hours: an 8-hour day
                    // gives 1160 and a 4-hour day 580.
                    dij = 1160 * (napiNorma * 5 / 40);
                }
            }
            else if (szDB.TavolletiDijSzamitasiMod == "T")
            {
                SzamfejtesAlkalmazott.TDijTipus TipusE = MilyenTDijTipusu();

                // With Teljesitmeny3, the base rate is 0 unless the start date lies in the payroll
                // period, or in the previous month on a day other than the 1st. The supplements
                // further down are still added.
                if (szDB.BerezesiForma == Allando.BerezesiForma.Teljesitmeny3 && !szDB.Belepes.In(szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg)
                    && !(szDB.Belepes.In(Segedeszkoz.HonapEleje(szDB.SzamfejtesKezdet.AddMonths(-1).Month, szDB.SzamfejtesKezdet.AddMonths(-1).Year), Segedeszkoz.HonapVege(szDB.SzamfejtesVeg.AddMonths(-1).Month, szDB.SzamfejtesVeg.AddMonths(-1).Year))
                    && szDB.Belepes.Day != 1))
                {
                    dij = 0;
                }
                else if (TipusE == TDijTipus.Haviber_NEMEgyediNaptar1 || TipusE == TDijTipus.Haviber_EgyediNaptar3 || TipusE == TDijTipus.Haviber_NMunkKeret5)
                {
                    if (tavolletAzon == 18)
                    {
                        dij = 0;
                    }
                    else
                    {
                        decimal szorzo = 0;
                        // For kind 20, when the last working day is the period's month end, the
                        // divisor is the company workdays of the following month.
                        // SzakmunkasTanulo3 uses personal workdays, and everyone else uses company
                        // workdays.
                        if (tavolletAzon == 20 && szDB.UtolsoMunkanap != null && (szDB.UtolsoMunkanap) == (Segedeszkoz.HonapVege((int)szDB.IDOSZAK)))
                        {
                            szorzo = Szamfejtes.MunkanapokSzamaCegesNaptarbol((szDB.UtolsoMunkanap).Value.AddDays(1), ((szDB.UtolsoMunkanap).Value.AddDays(1)).AddMonths(1).AddDays(-1), false);
                        }
                        else if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
                        {
                            szorzo = szDB.MunkanapokSzamaSzemelyes;
                        }
                        else
                        {
                            szorzo = szDB.MunkanapokSzamaCeges;
                        }
                        // A zero divisor leaves the rate at 0.
                        if (szorzo != 0)
                        {
                            dij = haviber / szorzo;
                        }
                    }
                }
                else if (TipusE == TDijTipus.Oraber_NEMEgyediNaptar2 || TipusE == TDijTipus.Oraber_EgyediNaptar4 || TipusE == TDijTipus.Oraber_NMunkKeret6)
                {
                    // Hourly types pay the hourly wage of that date times the day's norm hours.
                    dij = oraber * napiNorma;
                }

                // Per-hour supplements are added, each times the day's norm hours. They are left
                // out for kinds 22 and 50, and for monthly types on kind 18 without Teljesitmeny3.
                if (!((TipusE == TDijTipus.Haviber_NEMEgyediNaptar1 || TipusE == TDijTipus.Haviber_EgyediNaptar3 || TipusE == TDijTipus.Haviber_NMunkKeret5)
                        && tavolletAzon == 18 && szDB.BerezesiForma != Allando.BerezesiForma.Teljesitmeny3)
                    && tavolletAzon != 22 && tavolletAzon != 50)
                {
                    decimal PEUjraim, PEEjel, PELekerdez, PEKezeles, PEAruszallitas, PEMVHTeljesites;
                    TavolletiDijBerpotlekUtan(out PEUjraim, out PEEjel, out PELekerdez, out PEKezeles, out PEAruszallitas, out PEMVHTeljesites);
                    dij += napiNorma * PEUjraim;
                    dij += napiNorma * PEEjel;
                    dij += napiNorma * PELekerdez;
                    dij += napiNorma * PEKezeles;
                    dij += napiNorma * PEAruszallitas;
                    dij += napiNorma * PEMVHTeljesites;
                }
            }
            else
            {
                // Outside mode "T" the manual hourly rate times the norm is used, except that
                // non-hourly employments without Teljesitmeny3 get 0 for kind 18.
                if (!szDB.JOGVISZONY.Oraberes && tavolletAzon == 18 && szDB.BerezesiForma != Allando.BerezesiForma.Teljesitmeny3)
                    dij = 0;
                else
                    dij = szDB.KeziTavolletiDijOrara * napiNorma;
            }

            // Kind 16 is reduced after every branch above. Kozfoglalkoztatott4,
            // EgyszerusitettFoglalkoztats6 and apprentice cases get a fixed 70 %. All others get
            // BetegszabadsagSzorzo with a floor of 70, so 60 acts as 70 and 80 turns 10000 into
            // 8000.
            if (tavolletAzon == 16)
            {
                if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
                {
                    dij = (dij * 70) / 100;
                }
                else if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                {
                    dij = (dij * 70) / 100;
                }
                else if (SzakmunkasTanulo() || szDB.SzakkepzesiSzerzodesMtModosNelkul)
                {
                    dij = (dij * 70) / 100;
                }
                else
                {
                    decimal szorzo = szDB.BetegszabadsagSzorzo;
                    if (szorzo < 70)
                        szorzo = 70;
                    szorzo /= 100;
                    dij *= szorzo;
                }
            }
            // Kind 23 is cut to 70 % for every employment type.
            if (tavolletAzon == 23)
            {
                dij = (dij * 70) / 100;
            }

            return dij;
        }
        
    }
}

/*
 * Works out the wage for worked time and the per-hour bases for absence pay, using the current
 * payroll record held in szDB. LedolgozottIdoBere picks a pay type through MilyenTDijTipusu. It
 * then walks the period day by day, asking LedolgozottOrakSzamaNapon for hours twice, once from
 * the company calendar and once with individual hours, and logs each day in NapokOrakReszletek.
 * LedolgozottOrakSzamaNapon reads the day calendars and subtracts TavolletiOrakSzamaNapon for paid
 * absence. TavolletiDijBerpotlekUtan separately looks back six months, using closed payroll
 * records or stored absence data, to turn supplement totals into hourly rates. LedolgozottIdoBere
 * refreshes the unpaid-absence calendar before any daily hours are read.
 */
#region using
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using ClassExtensions;
using log4net;
#endregion

namespace Ber
{
    public partial class SzamfejtesAlkalmazott : Szamfejtes
    {
        /// <summary>
        /// Produces six per-hour rates from the six months before honap. Shift/night, on-call and
        /// Sunday supplements only count when their qualifying thresholds are met. Each rate is an
        /// amount divided by hours and is 0 whenever its divisor is zero.
        /// </summary>
        private void TavolletiDijBerpotlekUtan(out decimal MuszakEsEjaszakaiPotlekUtan, out decimal UgyeletiPotlekUtan, out decimal VasarnapiPotlekUtan, out decimal EgyebPotlekUtan, out decimal TeljesitmenyberUtan, out decimal AlapberTipusUtan)
        {
            // Counts the months that supplied data, from either source. The on-call threshold
            // divides by it to get a monthly average.
            decimal ugyeletileledolgozottora = 0;
            DateTime datum = Segedeszkoz.HonapEleje(honap);
            // The look-back starts at the first day of the month six months before honap and steps
            // forward one month per iteration.
            datum = datum.AddMonths(-6);
            decimal MuszakiEjszakaiPotlekOraOsszeg = 0;
            decimal MuszakiEjszakaiPotlekOsszeg = 0;
            decimal UgyeletiKeszenletiPotlekOraOsszeg = 0;
            decimal UgyeletiKeszenletiPotlekOsszeg = 0;
            decimal VasarnapPotlekNapOsszeg = 0;
            decimal VasarnapPotlekOsszeg = 0;
            decimal EgyebPotlekOsszeg = 0;
            decimal TeljesitmenyberesOra = 0;
            decimal TeljesitmenyberOsszege = 0;
            int VasarnapokSzama = 0;
            int VasarnapiMunkaSzama = 0;
            decimal Ledolgozottorak = 0;
            decimal ledolgozottEsFizetettOra = 0;
            for (int i = 0; i < 6; i++)
            {
                // Months starting before the entry date are skipped entirely, contributing neither
                // Sundays nor hours.
                if (szDB.Belepes > datum)
                {
                    datum = datum.AddMonths(1);
                }
                else
                {
                    // Sundays are counted for every month on or after entry, even when neither
                    // data source has a record for it.
                    for (int i2 = 1; i2 <= DateTime.DaysInMonth(datum.Year, datum.Month); i2++)
                    {
                        if (Segedeszkoz.EzVasarnap(datum.Year, datum.Month, i2))
                        {
                            VasarnapokSzama++;
                        }
                    }
                    SZAMFEJT szFej = null;
                    // A current, non-interim payroll record from this payroll year is preferred.
                    // Earlier years, or months without such a record, fall back to TavolletAdatok.
                    if ((datum.Year == Globalis.SzamfejtesiEvInt) && ((szFej = szDB.JOGVISZONY.SZAMFEJT.FirstOrDefault(s => s.AKTUALIS && !s.HOKOZI && s.IDOSZAK == datum.Month)) != null))// a jogviszonyban legyen a SZAMFEJT
                    {
                        ugyeletileledolgozottora++;
                        decimal ledolgozottorakSzama;
                        // Manually entered worked hours override the computed ones when present.
                        Ledolgozottorak += ledolgozottorakSzama = szFej.KeziLedolgozottOrakSzama ?? szFej.LedolgozottOrakSzama;
                        // Paid absence hours, less FizUnnOra and the FizKereseptelenTavolOra
                        // hours, plus unpaid-absence hours that fall on personal-calendar
                        // workdays, less FelmentesiIdoreEsoUnnepnapOrakOraberesnek. The sum with
                        // worked hours is the base for the 30% shift test.
                        decimal fizetettTavoloraNemMunkanapSzemelyesNaptarban = (szFej.FizetettTavolletOrakSzama - szFej.FizUnnOra - szFej.FizKereseptelenTavolOra + szFej.NemFizTavOrakAmiMunkanapSzemelyesNaptarban - szFej.FelmentesiIdoreEsoUnnepnapOrakOraberesnek);
                        ledolgozottEsFizetettOra += ledolgozottorakSzama + fizetettTavoloraNemMunkanapSzemelyesNaptarban;
                        // The day loop also stops at the end of NAPTAR, so a short calendar string
                        // cannot be indexed past its length.
                        for (int i2 = 1; i2 <= DateTime.DaysInMonth(datum.Year, datum.Month) && i2 <= szFej.NAPTAR.Length; i2++)
                        {
                            if (Segedeszkoz.EzVasarnap(datum.Year, datum.Month, i2))
                            {
                                // A Sunday marked "M" in the month's personal calendar counts as a
                                // worked Sunday.
                                if (szFej.NAPTAR[i2 - 1].ToString() == "M")
                                {
                                    VasarnapiMunkaSzama++;
                                }
                            }
                        }
                        // Only supplements flagged with the shift/night absence-pay type are
                        // summed. A manual amount overrides the computed one, and a missing value
                        // adds 0.
                        var BerPotlekMuszakEjszakai = szFej.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.MuszakEjszakai1));
                        if (BerPotlekMuszakEjszakai != null)
                        {
                            MuszakiEjszakaiPotlekOraOsszeg += BerPotlekMuszakEjszakai.Sum(b => b.ORA ?? 0);
                            MuszakiEjszakaiPotlekOsszeg += BerPotlekMuszakEjszakai.Sum(b => b.KeziOsszeg ?? b.Osszeg ?? 0);
                        }
                        var BerPotlekUgyeletiKeszenlet = szFej.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.UgyeletKeszenlet2));
                        if (BerPotlekUgyeletiKeszenlet != null)
                        {
                            UgyeletiKeszenletiPotlekOraOsszeg += BerPotlekUgyeletiKeszenlet.Sum(b => b.ORA ?? 0);
                            UgyeletiKeszenletiPotlekOsszeg += BerPotlekUgyeletiKeszenlet.Sum(b => b.KeziOsszeg ?? b.Osszeg ?? 0);
                        }
                        var BerPotlekVasarnap = szFej.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.VasarnapiPotlek4));
                        if (BerPotlekVasarnap != null)
                        {
                            VasarnapPotlekNapOsszeg += BerPotlekVasarnap.Sum(b => b.Nap);
                            // Here the nullable sum skips entries where both amounts are null, and
                            // ?? 0 only covers an entirely null result.
                            VasarnapPotlekOsszeg += BerPotlekVasarnap.Sum(b => b.KeziOsszeg ?? b.Osszeg) ?? 0;
                        }
                        var BerPotlekEgyeb = szFej.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.EgyebPotlek3));
                        if (BerPotlekEgyeb != null)
                        {
                            EgyebPotlekOsszeg += BerPotlekEgyeb.Sum(b => b.KeziOsszeg ?? b.Osszeg ?? 0);
                        }
                        // When a month has no piece-rate hours, its worked hours (manual if
                        // present) stand in as the divisor for the piece-rate amount.
                        TeljesitmenyberesOra += szFej.TeljesitemenyBeresOra != 0 ? szFej.TeljesitemenyBeresOra : (szFej.KeziLedolgozottOrakSzama ?? szFej.LedolgozottOrakSzama);
                        TeljesitmenyberOsszege += szFej.TeljesitmenyBer;
                        datum = datum.AddMonths(1);
                        continue;
                    }
                    TavolletAdatok ta = szDB.JOGVISZONY.TavolletAdatok.FirstOrDefault(t => t.Idoszak == datum);
                    if (ta != null)
                    {
                        ugyeletileledolgozottora++;
                        Ledolgozottorak += ta.LedolgozottOra;
                        MuszakiEjszakaiPotlekOraOsszeg += ta.MuszakiEjszakaiPotlekOra;
                        MuszakiEjszakaiPotlekOsszeg += ta.MuszakiEjszakaiPotlekOsszeg;
                        VasarnapPotlekOsszeg += ta.VasarnapPotlekOsszeg;
                        VasarnapPotlekNapOsszeg += ta.VasarnapPotlekNap;
                        // The stored Sunday-supplement day count is truncated to an int, so 2.5
                        // days adds 2 worked Sundays.
                        VasarnapiMunkaSzama += (int)ta.VasarnapPotlekNap;
                        UgyeletiKeszenletiPotlekOraOsszeg += ta.UgyeletiKeszenletiPotlekOra;
                        UgyeletiKeszenletiPotlekOsszeg += ta.UgyeletiKeszenletiPotlekOsszeg;
                        TeljesitmenyberesOra += ta.TeljesitmenyberesOra;
                        TeljesitmenyberOsszege += ta.TeljesitmenyberOsszege;
                        EgyebPotlekOsszeg += ta.EgyebPotlekOsszeg;
                        decimal cim = ledolgozottEsFizetettOra;
                        decimal ctl = ta.LedolgozottOra;
                        // A null paid-absence figure adds nothing to the hours base.
                        decimal lfo = ta.FizetettTavolletOra ?? 0;
                        ledolgozottEsFizetettOra = cim + ctl + lfo;
                    }
                    datum = datum.AddMonths(1);
                }
            }
            // Shift/night supplements only count if their hours reach 30% of worked plus paid
            // hours. Example: a 1000-hour base gives a 300 threshold. With 320 supplement hours,
            // 64000 in supplements and 960 worked hours, the rate is 64000 / 960 ≈ 66.67.
            if ((Ledolgozottorak != 0) && (MuszakiEjszakaiPotlekOraOsszeg >= (ledolgozottEsFizetettOra * 0.3m)))
            {
                MuszakEsEjaszakaiPotlekUtan = MuszakiEjszakaiPotlekOsszeg / Ledolgozottorak;
            }
            else
            {
                MuszakEsEjaszakaiPotlekUtan = 0;
            }
            // Ledolgozottorak only grows in months that also bump the month counter, so when it is
            // non-zero the divisor is at least 1. Example: 600 on-call hours over 6 months
            // averages 100, which passes the 96 limit.
            if ((Ledolgozottorak != 0) && ((UgyeletiKeszenletiPotlekOraOsszeg / ugyeletileledolgozottora) >= 96))
            {
                UgyeletiPotlekUtan = UgyeletiKeszenletiPotlekOsszeg / Ledolgozottorak;
            }
            else
            {
                UgyeletiPotlekUtan = 0;
            }
            if (Ledolgozottorak != 0)
            {
                if (EgyediNaptarHasznalata())
                {
                    // VasarnapokSzama / 3 is integer division, and the comparison is strict.
                    // Example: 26 Sundays gives 8, so at least 9 worked Sundays are needed.
                    if (VasarnapiMunkaSzama > (VasarnapokSzama / 3))
                    {
                        VasarnapiPotlekUtan = VasarnapPotlekOsszeg / Ledolgozottorak;
                    }
                    else
                    {
                        VasarnapiPotlekUtan = 0;
                    }
                }
                else
                {
                    // Without a custom calendar, the summed Sunday-supplement days are tested
                    // against the same one-third limit instead of calendar Sundays marked "M".
                    if (VasarnapPotlekNapOsszeg > (VasarnapokSzama / 3))
                    {
                        VasarnapiPotlekUtan = VasarnapPotlekOsszeg / Ledolgozottorak;
                    }
                    else
                    {
                        VasarnapiPotlekUtan = 0;
                    }
                }
            }
            else
            {
                VasarnapiPotlekUtan = 0;
            }
            if (Ledolgozottorak != 0)
            {
                EgyebPotlekUtan = EgyebPotlekOsszeg / Ledolgozottorak;
            }
            else
            {
                EgyebPotlekUtan = 0;
            }
            // Time-based pay (Ido1) never gets a piece-rate base, whatever the accumulated hours.
            if ((TeljesitmenyberesOra != 0) && (szDB.BerezesiForma != Allando.BerezesiForma.Ido1))
            {
                TeljesitmenyberUtan = TeljesitmenyberOsszege / TeljesitmenyberesOra;
            }
            else
            {
                TeljesitmenyberUtan = 0;
            }
            // Unlike the other rates, this one is read from the current record's supplements
            // rather than from the six-month history. It is the total per possible working hour in
            // the current month, and it stays the raw total if that month has no hours.
            AlapberTipusUtan = szDB.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.Alapberbe5)).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0;
            if (AlapberTipusUtan != 0)
            {
                decimal HonapMunkaorai = LehetsegesHaviMunkaorakCegesNaptarbol(Segedeszkoz.HonapEleje(), Segedeszkoz.HonapVege());
                if (HonapMunkaorai != 0)
                {
                    AlapberTipusUtan = AlapberTipusUtan / HonapMunkaorai;
                }
            }
        }

        /// <summary>
        /// Spreads each absence evenly over its days. Example: 24 hours over 3 days gives 8 for any
        /// covered day. If several absences cover the day, the last one in SZTAVOL wins rather than
        /// being summed. Entries with zero days are skipped to avoid dividing by zero.
        /// </summary>
        private decimal TavolletiOrakSzamaNapon(DateTime datum)
        {
            decimal tOra = 0;
            foreach (SZTAVOL sztav in szDB.SZTAVOL)
            {
                if (sztav.TOL <= datum.Day && sztav.IG >= datum.Day && sztav.NapokSzama != 0)
                {
                    tOra = (sztav.KeziOrakSzama ?? sztav.OrakSzama ?? 0) / sztav.NapokSzama;
                }
            }
            return tOra;
        }

        /// <summary>
        /// Adds up, for each merged working-time segment, its company-calendar workdays times Ertek
        /// / 5. Example: a segment with 21 workdays and Ertek 40 gives 21 × 8 = 168.
        /// </summary>
        private decimal LehetsegesHaviMunkaorakCegesNaptarbol(DateTime kezdet, DateTime Veg)
        {
            decimal retval = 0;
            foreach (Segedeszkoz.OsszefuzottHistory osszefuzottek in Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, kezdet, Veg))
            {
                retval += Szamfejtes.MunkanapokSzamaCegesNaptarbol(osszefuzottek.Kezdet, osszefuzottek.Veg, false) * (osszefuzottek.Ertek / 5m);
            }
            return retval;
        }

        /// <summary>
        /// Sums daily hours over the whole payroll period, both ends included, using individual
        /// hours where they exist.
        /// </summary>
        protected virtual decimal LedolgozottOrakSzama()
        {
            decimal Retval = 0;
            for (DateTime d = szDB.SzamfejtesKezdet; d <= szDB.SzamfejtesVeg; d = d.AddDays(1))
            {
                Retval += LedolgozottOrakSzamaNapon(d);
            }
            return Retval;
        }

        /// <summary>
        /// Returns one day's worked hours. Entered daily hours win when egyediOrakkal is true.
        /// Otherwise the public-employment, apprentice and general rules apply in turn. All
        /// day-indexed calendars are zero-based, hence honapNaja - 1. A day with unpaid absence
        /// yields 0.
        /// </summary>
        protected virtual decimal LedolgozottOrakSzamaNapon(DateTime datum, bool egyediOrakkal = true)
        {
            decimal retval = 0;
            int honapNaja = datum.Day;
            if (szDB.NORA != null & egyediOrakkal)
            {
                // NORA is read by reflection through a property named "N" plus the day number. A
                // missing property or a null value leaves 0.
                PropertyInfo PropInnap = typeof(NORA).GetProperties(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(p => p.Name == "N" + honapNaja.ToString());
                if (PropInnap != null)
                {
                    retval = (decimal?)PropInnap.GetValue(szDB.NORA, null) ?? 0;
                }
            }
            else if (szDB.KozfoglMunkszunDijazas == true && szDB.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
            {
                // For public employees paid on rest days, a day with no unpaid absence and either
                // no paid absence or "FÜNN" gets full daily hours. This applies on a company
                // workday, and also on any "FÜNN" day even if it is not one.
                if (NemFizetettTavolletNaptar.Napok[honapNaja - 1] == "" && (FizetettTavolletNaptar.Napok[honapNaja - 1] == "" || FizetettTavolletNaptar.Napok[honapNaja - 1] == "FÜNN") && (NaptipusNaptarCeges.Napok[honapNaja - 1] == "M" || FizetettTavolletNaptar.Napok[honapNaja - 1] == "FÜNN"))
                {
                    retval = NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, (int)szDB.IDOSZAK, honapNaja));
                }
                else if (FizetettTavolletNaptar.Napok[honapNaja - 1] != "" && FizetettTavolletNaptar.Napok[honapNaja - 1] != "FÜNN")
                {
                    // Any other paid absence reduces that day's hours by the absence hours spread
                    // over the day.
                    retval = NapiMunkaido(DatumNapbol(honapNaja)) - TavolletiOrakSzamaNapon(DatumNapbol(honapNaja));
                }
            }
            else if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                // Apprentices only get hours on absence-free days that are workdays in their
                // personal calendar. Any absence gives 0.
                if (NemFizetettTavolletNaptar.Napok[honapNaja - 1] == "" && FizetettTavolletNaptar.Napok[honapNaja - 1] == "" && NaptipusNaptar.Napok[honapNaja - 1] == "M")
                {
                    retval = NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, (int)szDB.IDOSZAK, honapNaja));
                }
            }
            else
            {
                if (NemFizetettTavolletNaptar.Napok[honapNaja - 1] == "" && FizetettTavolletNaptar.Napok[honapNaja - 1] == "" && NaptipusNaptarCeges.Napok[honapNaja - 1] == "M")
                {
                    retval = NapiMunkaido(DatumNapbol(honapNaja));
                }
                else if (FizetettTavolletNaptar.Napok[honapNaja - 1] != "" && NaptipusNaptar.Napok[honapNaja - 1] == "M")
                {
                    if (NaptipusNaptarCeges.Napok[honapNaja - 1] != "M" && NaptipusNaptar.Napok[honapNaja - 1] == "M")
                    {
                        // Ha a munkavállaló nem cégnaptár szerint dolgozik, akkor is le kell vonni mindent, amit a munkáltatónak lehetséges
                        retval =
                             -TavolletiOrakSzamaNapon(DatumNapbol(honapNaja));
                    }
                    else
                    {
                        // Example: 8 daily hours with a 24-hour absence spread over 3 days leaves
                        // 8 - 8 = 0. A 12-hour absence leaves 4.
                        retval =
                        NapiMunkaido(DatumNapbol(honapNaja)) - TavolletiOrakSzamaNapon(DatumNapbol(honapNaja));
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns the wage for worked time between kezdet and veg, clipped to the payroll period.
        /// The out parameter holds the rounded company-minus-personal difference only when that
        /// difference is non-zero and "no roster" handling is on; it stays null otherwise.
        /// </summary>
        protected override decimal LedolgozottIdoBere(out decimal? elteroBeosztasKulonbozet, bool mindigSzamol, DateTime kezdet, DateTime veg)
        {
            elteroBeosztasKulonbozet = null;
            TDijTipus tipus;
            // A manual base wage short-circuits the calculation unless mindigSzamol forces it.
            if (!mindigSzamol && szDB.KeziAlapBer != null)
            {
                return szDB.KeziAlapBer ?? 0;
            }
            if (szDB.HOKOZI)
            {
                // HOKÖZI csinál egy HAVIBER-t, AMI nekünk ZÉRÓ, KÜLÖNBEN LÉTREJÖN A TÁBLÁBAN
                return 0;
            }
            if (szDB.BerezesiForma == Allando.BerezesiForma.Teljesitmeny3)
            {
                return 0;
            }
            if (kezdet < szDB.SzamfejtesKezdet)
            {
                kezdet = szDB.SzamfejtesKezdet;
            }
            if (veg > szDB.SzamfejtesVeg)
            {
                veg = szDB.SzamfejtesVeg;
            }
            // The unpaid-absence calendar must be current before any daily hours are read, because
            // every rule in LedolgozottOrakSzamaNapon checks it.
            NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet);
            // The flag is reset on every calculation and set again below if manual hours could not
            // be applied proportionally.
            BerNemPontosBervagyMIdoValtasMiatt = false;
            tipus = MilyenTDijTipusu();
            if ((szDB.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3) && (szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3))
            {
                // Non-insured apprentices start from HaviBer / 4 for each started week. Example:
                // 100000 over 5 weeks gives 125000.
                int HetekSzama = Segedeszkoz.MegkezdettHetekSzamaHonapban(kezdet, veg);
                decimal LedolgozandoOra = szDB.HaviBer / 4 * HetekSzama;
                DateTime het = Segedeszkoz.HetEleje(kezdet);
                for (int i = 0; i < HetekSzama; i++)
                {
                    DateTime hetveg = het.AddDays(6);
                    // Only absences with code 41 or 11 reduce the amount. A missing TOL or IG is
                    // taken as day 1.
                    foreach (SZTAVOL sztavol in szDB.SZTAVOL.Where(t => t.TAVOKAZ == 41 || t.TAVOKAZ == 11))
                    {
                        DateTime tavolletkezdet = new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt, sztavol.TOL ?? 1);
                        DateTime tavolletveg = new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt, sztavol.IG ?? 1);
                        if (Segedeszkoz.VanAtfedesazIdoszakokKozott(het, hetveg, tavolletkezdet, tavolletveg))
                        {
                            // This counts the week's company workdays inside the clipped period.
                            // It is the denominator for the share of the week that the absence
                            // covers.
                            int teljesHonapLedolgozhatoNapok = Szamfejtes.MunkanapokSzamaCegesNaptarbol(Segedeszkoz.Kesobbi(het, kezdet), Segedeszkoz.Korabbi(hetveg, veg), false);
                            if (teljesHonapLedolgozhatoNapok > 0)
                            {
                                int megkezdettHetbenLedolgozhatoNapok = Szamfejtes.MunkanapokSzamaCegesNaptarbol(Segedeszkoz.Kesobbi(het, tavolletkezdet), Segedeszkoz.Korabbi(hetveg, tavolletveg), false);
                                // The deduction uses the statutory amount for the period, not
                                // HaviBer. Example: 80000 / 4 × 2 absence workdays / 5 week
                                // workdays = 8000.
                                decimal ledolgozandoOraTavolletMiatt = Allando.SzakmunkasNemBiztositottKotelezoBer(szDB.IDOSZAK) /
                                    4 * megkezdettHetbenLedolgozhatoNapok / teljesHonapLedolgozhatoNapok;
                                LedolgozandoOra -= ledolgozandoOraTavolletMiatt;
                            }
                        }
                    }
                    het = het.AddDays(7);
                }
                return LedolgozandoOra.Kerekit();
            }
            if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                if (szDB.MunkanapokSzamaSzemelyes != 0)
                {
                    // Other apprentices are paid HaviBer per personal workday, times the days
                    // worked. Zero personal workdays gives 0 to avoid dividing by zero.
                    return szDB.HaviBer / szDB.MunkanapokSzamaSzemelyes * LedolgozottNapokSzama();
                }
                return 0;
            }
            switch (tipus)
            {
                case TDijTipus.Haviber_NEMEgyediNaptar1:
                case TDijTipus.Haviber_EgyediNaptar3:
                case TDijTipus.Haviber_NMunkKeret5:
                    {
                        decimal LedolgozottOrakSzamaCegesNaptarbolHaviber = 0;
                        decimal LedolgozottOrakSzamaSzemelyesNaptarbolHaviber = 0;
                        decimal ModositasiSzorzo = 1;
                        // Manual hours are applied as a ratio to the personal daily hours.
                        // Example: 150 manual against 160 computed gives 0.9375. This only happens
                        // when there is no wage or working-time change in the month and no entered
                        // daily hours. Otherwise manual hours only raise the inaccuracy flag.
                        if (BeosztasnelulikentKezeljuk && (szDB.KeziLedolgozottOrakSzama ?? 0) > 0 && szDB.LedolgozottOrakSzama > 0 && NincsHaviBerVagyMunkaidoValtozas && szDB.NORA == null)
                        {
                            ModositasiSzorzo = (szDB.KeziLedolgozottOrakSzama ?? 0) / szDB.LedolgozottOrakSzama;
                        }
                        else
                        {
                            BerNemPontosBervagyMIdoValtasMiatt = ((szDB.KeziLedolgozottOrakSzama ?? 0) > 0);
                        }
                        for (DateTime d = kezdet; d <= veg; d = d.AddDays(1))
                        {
                            // The monthly wage is looked up per day, so a mid-month change is
                            // split at the day it takes effect.
                            decimal HaviBer = szDB.JOGVISZONY.HaviberIdopontban(d) ?? 0;
                            // Days with zero daily working time are skipped, which keeps
                            // NapiMunkaido out of the divisor when it is zero.
                            if (NapiMunkaido(d) > 0)
                            {
                                // A day's share is HaviBer / company workdays, scaled by worked
                                // over daily hours. Example: 300000 / 20 = 15000, and 4 of 8 hours
                                // gives 7500.
                                decimal OrakSzamaCeges = HaviBer / szDB.MunkanapokSzamaCeges * (LedolgozottOrakSzamaNapon(d, false) / NapiMunkaido(d));
                                LedolgozottOrakSzamaCegesNaptarbolHaviber += OrakSzamaCeges;
                                decimal OrakSzamaSzemelyes = HaviBer / szDB.MunkanapokSzamaCeges * (LedolgozottOrakSzamaNapon(d) / NapiMunkaido(d)* ModositasiSzorzo);
                                LedolgozottOrakSzamaSzemelyesNaptarbolHaviber += OrakSzamaSzemelyes;
                                // Each day's company and personal hours and amounts are appended
                                // to NapokOrakReszletek. This method never clears the list.
                                NapokOrakReszletek.Add(new NapokOrakReszlet(d, LedolgozottOrakSzamaNapon(d, false), LedolgozottOrakSzamaNapon(d), OrakSzamaCeges, OrakSzamaSzemelyes));
                            }
                        }
                        // With "no roster" handling, the company-calendar amount is paid and the
                        // personal difference goes only into the out parameter.
                        if (BeosztasnelulikentKezeljuk)
                        {
                            if ((LedolgozottOrakSzamaCegesNaptarbolHaviber - LedolgozottOrakSzamaSzemelyesNaptarbolHaviber).Kerekit() != 0)
                            {
                                elteroBeosztasKulonbozet = (LedolgozottOrakSzamaCegesNaptarbolHaviber - LedolgozottOrakSzamaSzemelyesNaptarbolHaviber).Kerekit();
                            }
                            return LedolgozottOrakSzamaCegesNaptarbolHaviber;
                        }
                        if (tipus == TDijTipus.Haviber_NEMEgyediNaptar1)
                        {
                            return LedolgozottOrakSzamaCegesNaptarbolHaviber;
                        }
                        return LedolgozottOrakSzamaSzemelyesNaptarbolHaviber;
                    }
                case TDijTipus.Oraber_NEMEgyediNaptar2:
                case TDijTipus.Oraber_EgyediNaptar4:
                case TDijTipus.Oraber_NMunkKeret6:
                    {
                        decimal LedolgozottOrakSzamaCegesNaptarbolOraber = 0;
                        decimal LedolgozottOrakSzamaSzemelyesNaptarbolOraber = 0;
                        decimal ModositasiSzorzo = 1;
                        if (szDB.ELTEROMUNK == true && (szDB.KeziLedolgozottOrakSzama ?? 0) > 0 && szDB.LedolgozottOrakSzama > 0 && NincsHaviBerVagyMunkaidoValtozas && szDB.NORA == null)
                        {
                            ModositasiSzorzo = (szDB.KeziLedolgozottOrakSzama ?? 0) / szDB.LedolgozottOrakSzama;
                        }
                        else
                        {
                            BerNemPontosBervagyMIdoValtasMiatt = ((szDB.KeziLedolgozottOrakSzama ?? 0) > 0);
                        }
                        for (DateTime d = kezdet; d <= veg; d = d.AddDays(1))
                        {
                            // Hourly pay multiplies the rate at that date by the hours. There is
                            // no division by daily time, so every day in the range is logged.
                            decimal Ber = szDB.JOGVISZONY.OraberIdopontban(d) ?? 0;
                            decimal OrakSzamaCeges = Ber * LedolgozottOrakSzamaNapon(d, false);
                            LedolgozottOrakSzamaCegesNaptarbolOraber += OrakSzamaCeges;
                            decimal OrakSzamaSzemelyes = Ber * (LedolgozottOrakSzamaNapon(d) * ModositasiSzorzo);
                            LedolgozottOrakSzamaSzemelyesNaptarbolOraber += OrakSzamaSzemelyes;
                            NapokOrakReszletek.Add(new NapokOrakReszlet(d, LedolgozottOrakSzamaNapon(d, false), LedolgozottOrakSzamaNapon(d), OrakSzamaCeges, OrakSzamaSzemelyes));
                        }
                        // Here the difference is reported when BeosztasNelkOrakKezelese is set,
                        // whereas the scaling above depends on ELTEROMUNK.
                        if (szDB.BeosztasNelkOrakKezelese)
                        {
                            if ((LedolgozottOrakSzamaCegesNaptarbolOraber - LedolgozottOrakSzamaSzemelyesNaptarbolOraber).Kerekit() != 0)
                            {
                                elteroBeosztasKulonbozet = (LedolgozottOrakSzamaCegesNaptarbolOraber - LedolgozottOrakSzamaSzemelyesNaptarbolOraber).Kerekit();
                            }
                            return LedolgozottOrakSzamaCegesNaptarbolOraber;
                        }
                        if (tipus == TDijTipus.Oraber_NEMEgyediNaptar2)
                        {
                            return LedolgozottOrakSzamaCegesNaptarbolOraber;
                        }
                        return LedolgozottOrakSzamaSzemelyesNaptarbolOraber;
                    }
            }
            return 0;
        }

        /// <summary>
        /// Piece-rate pay is grouped with hourly pay. Within each group, ELTEROMUNK takes
        /// precedence over the custom-calendar check.
        /// </summary>
        private TDijTipus MilyenTDijTipusu()
        {
            if (szDB.JOGVISZONY.Oraberes || szDB.BerezesiForma == Allando.BerezesiForma.Teljesitmeny3)
            {
                if (szDB.ELTEROMUNK == true)
                {
                    return TDijTipus.Oraber_NMunkKeret6;
                }
                else if (!EgyediNaptarHasznalata())
                {
                    return TDijTipus.Oraber_NEMEgyediNaptar2;
                }
                return TDijTipus.Oraber_EgyediNaptar4;
            }
            if (szDB.ELTEROMUNK == true)
            {
                return TDijTipus.Haviber_NMunkKeret5;
            }
            else if (!EgyediNaptarHasznalata())
            {
                return TDijTipus.Haviber_NEMEgyediNaptar1;
            }
            return TDijTipus.Haviber_EgyediNaptar3;
        }
    }
}

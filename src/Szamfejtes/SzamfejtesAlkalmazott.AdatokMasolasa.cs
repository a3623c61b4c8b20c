/*
 * Prepares the payroll run held in szDB (an SZAMFEJT) for the employment in szDB.JOGVISZONY.
 * SzamfejtesAdatokMasolasa totals earlier runs (elozoSzamfejtesek) into szDB counters. It then
 * rebuilds the generated SZTAVOL rows with TAVOKAZ 20 and 18, and when TeljesenUj is true it
 * copies a NORA from the previous month. UjSzamfejtesAdatokMasolasa copies the JOGVISZONY child
 * collections into the run's own SZTAVOL, SZBERPOT, SZEJUT, SZLEVON and SZTBEL rows.
 * FelhasznalhatoSzabadsag and FelhasznalhatoBetegszabadsag read the counters filled here, so they
 * give correct balances only after SzamfejtesAdatokMasolasa has run.
 */
namespace Ber
{
    using ClassExtensions;
    using System;
    using System.Collections.Generic;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Linq.Expressions;

    public partial class SzamfejtesAlkalmazott : Szamfejtes
    {
        /// <summary>
        /// Calls the base copy first, then sets the szDB counters, then changes rows. Pending
        /// deletions and additions are written through Adatbazis.DB.SaveDB before the
        /// calendar-driven steps at the end.
        /// </summary>
        protected override void SzamfejtesAdatokMasolasa(short Honap, bool TeljesenUj)
        {
            base.SzamfejtesAdatokMasolasa(Honap, TeljesenUj);
            // Each row counts KeziNapokSzama when it is set, otherwise NapokSzama. For example,
            // rows (Kezi 2, Napok 3) and (Kezi null, Napok 4) give 2 + 4 = 6. With no matching
            // rows the sum is null and becomes zero.
            this.szDB.ElozolegKivettBetegszabadsagNapok = this.elozoSzamfejtesek.SelectMany<SZAMFEJT, SZTAVOL>((Expression<Func<SZAMFEJT, IEnumerable<SZTAVOL>>>)(s => s.SZTAVOL)).Where<SZTAVOL>((Expression<Func<SZTAVOL, bool>>)(ek => (int)ek.TAVOKAZ == 16)).Sum<SZTAVOL>((Expression<Func<SZTAVOL, Decimal?>>)(ek => ek.KeziNapokSzama ?? ek.NapokSzama)) ?? Decimal.Zero;
            // A null BetegszabadsagKorrekcioNap, or no earlier runs at all, counts as 0.
            this.szDB.ElozolegKivetBetegszabadsagKorrNapok = (Decimal)(this.elozoSzamfejtesek.Sum<SZAMFEJT>((Expression<Func<SZAMFEJT, int?>>)(k => k.BetegszabadsagKorrekcioNap)) ?? 0);
            // Stored so that FelhasznalhatoSzabadsag can subtract the days taken from this
            // entitlement.
            this.szDB.OsszesLehetsegesSzabadsag = this.KivehetoSzabadsagJogviszonybol();
            // Counts TAVOKAZ 17 and 49 together, using the same Kezi-over-Napok rule. Unlike
            // FelhasznalhatoSzabadsag, it does not filter on FIZETETT.
            this.szDB.ElozolegKivettSzabadsagNapok = this.elozoSzamfejtesek.SelectMany<SZAMFEJT, SZTAVOL>((Expression<Func<SZAMFEJT, IEnumerable<SZTAVOL>>>)(s => s.SZTAVOL)).Where<SZTAVOL>((Expression<Func<SZTAVOL, bool>>)(ek => ek.TAVOKAZ == 17 || (int)ek.TAVOKAZ == 49)).Sum<SZTAVOL>((Expression<Func<SZTAVOL, Decimal?>>)(ek => ek.KeziNapokSzama ?? ek.NapokSzama)) ?? Decimal.Zero;
            // Sums NAPOK of earlier SZNEMREND rows with this NEMRJELL. FelhasznalhatoSzabadsag
            // adds this total back to the balance.
            this.szDB.ElozolegTulvettSzabadsagNapok = this.elozoSzamfejtesek.SelectMany<SZAMFEJT, SZNEMREND>((Expression<Func<SZAMFEJT, IEnumerable<SZNEMREND>>>)(s => s.SZNEMREND)).Where<SZNEMREND>((Expression<Func<SZNEMREND, bool>>)(sz => sz.NEMRJELL == Allando.NemRendszJelleg.TulvettSzabadsag7)).Sum<SZNEMREND>((Expression<Func<SZNEMREND, Decimal?>>)(sz => (Decimal?)sz.NAPOK)) ?? Decimal.Zero;
            // Same as above for SzabadsagMegv5. FelhasznalhatoSzabadsag subtracts this total from
            // the balance.
            this.szDB.ElozolegMegvaltottSzabadsagNapok = this.elozoSzamfejtesek.SelectMany<SZAMFEJT, SZNEMREND>((Expression<Func<SZAMFEJT, IEnumerable<SZNEMREND>>>)(s => s.SZNEMREND)).Where<SZNEMREND>((Expression<Func<SZNEMREND, bool>>)(sz => sz.NEMRJELL == Allando.NemRendszJelleg.SzabadsagMegv5)).Sum<SZNEMREND>((Expression<Func<SZNEMREND, Decimal?>>)(sz => (Decimal?)sz.NAPOK)) ?? Decimal.Zero;
            this.MunkaEsUnnepnapokSzemelyesNaptarbol();
            this.MunkaEsUnnepnapokCegesNaptarbol();
            // Sets GongyolitettBerenKivuliOsszeg to null, not zero, on every SZEJUT row of the
            // run.
            foreach (SZEJUT szEjut in (IEnumerable<SZEJUT>)this.szDB.SZEJUT)
            {
                Decimal? nullable = new Decimal?();
                szEjut.GongyolitettBerenKivuliOsszeg = nullable;
            }
            // When the run is being re-copied, earlier generated TAVOKAZ 20 rows are removed so
            // that the block below does not add them a second time.
            if (!TeljesenUj)
            {
                // ToList takes a snapshot before deleting, so the SZTAVOL collection is not
                // changed while it is being enumerated.
                foreach (SZTAVOL entity in Enumerable.ToList<SZTAVOL>(Enumerable.Where<SZTAVOL>((IEnumerable<SZTAVOL>)this.szDB.SZTAVOL, (Func<SZTAVOL, bool>)(sz => sz.TAVOKAZ == 20))))
                    Adatbazis.DB.DbForintBer.SZTAVOL.DeleteObject(entity);
                Adatbazis.DB.SaveDB(true, true, false);
            }
            int Munkanap;
            int Szabadsag;
            short TOL;
            short IG;
            // TOL > IG happens when the day after the last work day falls past the period end. For
            // example, a period ending on the 15th with the last work day on the 15th gives TOL 16
            // and IG 15, and no rows are made.
            if (!this.szDB.HOKOZI && this.FelmentesiIdoJogviszonybol(out Munkanap, out Szabadsag, out TOL, out IG) && ((int)TOL <= (int)IG))
            {
                if (Munkanap != 0 || Szabadsag != 0)
                {
                    // This row uses TOL = IG = 0 and is paid. It carries the Szabadsag days
                    // (osszeNapok) at the daily rate for code 20. For example, 5 days at 10000
                    // give KerekitesNelkuliOsszeg 50000, which Kerekit rounds into Osszeg.
                    if (this.MostUtolsoMunkakap())
                    {
                        SZTAVOL sztavol1 = new SZTAVOL();
                        this.szDB.SZTAVOL.Add(sztavol1);
                        sztavol1.TOL = new short?((short)0);
                        sztavol1.IG = new short?((short)0);
                        sztavol1.TAVOKAZ = (short)20;
                        sztavol1.NapokSzama = (Decimal)Szabadsag;
                        sztavol1.OrakSzama = new Decimal?(sztavol1.NapokSzama * this.NapiMunkaido(this.szDB.SzamfejtesVeg));
                        sztavol1.KerekitesNelkuliOsszeg = new Decimal?(this.TavolletiDijEgyNapra(this.szDB.SzamfejtesVeg, (short)20) * (Decimal)Szabadsag);
                        sztavol1.Osszeg = new Decimal?(MyExtensions.Kerekit(sztavol1.KerekitesNelkuliOsszeg));
                        sztavol1.FIZETETT = new bool?(true);
                        sztavol1.MODDATE = new DateTime?(DateTime.Now);
                        sztavol1.MODNEV = Globalis.Felhasznalo.Nev;
                    }
                    // This row spans TOL..IG in the period. Its day count comes from
                    // MunkaEsUnnepnapokSzamaTavollethez and its amounts are set to zero, so it
                    // records time without pay.
                    if (Munkanap != 0)
                    {
                        SZTAVOL sztavol1 = new SZTAVOL();
                        this.szDB.SZTAVOL.Add(sztavol1);
                        sztavol1.TOL = new short?(TOL);
                        sztavol1.IG = new short?(IG);
                        sztavol1.TAVOKAZ = (short)20;
                        SZTAVOL sztavol2 = sztavol1;
                        // A null TOL or IG would become 0, but both were set just above.
                        short? tol = (short?)sztavol1.TOL;
                        int num1 = tol.HasValue ? (int)tol.GetValueOrDefault() : 0;
                        tol = (short?)sztavol1.IG;
                        int num2 = tol.HasValue ? (int)tol.GetValueOrDefault() : 0;
                        int tavokaz = sztavol1.TAVOKAZ;
                        Decimal num3 = (Decimal)this.MunkaEsUnnepnapokSzamaTavollethez(num1, num2, tavokaz);
                        sztavol2.NapokSzama = num3;
                        // Hours are days times the daily working time at SzamfejtesVeg. For
                        // example, 3 days × 8 gives 24.
                        sztavol1.OrakSzama = new Decimal?(sztavol1.NapokSzama * this.NapiMunkaido(this.szDB.SzamfejtesVeg));
                        SZTAVOL sztavol3 = sztavol1;
                        Decimal? nullable = new Decimal?(new Decimal());
                        sztavol3.KerekitesNelkuliOsszeg = nullable;
                        SZTAVOL sztavol4 = sztavol1;
                        nullable = new Decimal?(new Decimal());
                        sztavol4.Osszeg = nullable;
                        sztavol1.FIZETETT = new bool?(true);
                        sztavol1.MODDATE = new DateTime?(DateTime.Now);
                        sztavol1.MODNEV = Globalis.Felhasznalo.Nev;
                    }
                }
            }
            this.MunkaEsUnnepnapokSzemelyesNaptarbol();
            Adatbazis.DB.SaveDB(true, true, false);
            // Both calendar-driven fills run only when TeljesenUj is true. A re-copy stops after
            // the save above.
            if (TeljesenUj)
                this.UnnepnapokNaptarbolFizetettTavolletbe();
            if (!TeljesenUj)
                return;
            this.NORAFeltoltese();
        }

        /// <summary>
        /// Creates a NORA only when EgyediNaptarHasznalata is true, the run for honap - 1 among
        /// elozoSzamfejtesek has a NORA, and szDB has none yet. For honap 1 it looks for IDOSZAK 0.
        /// </summary>
        private void NORAFeltoltese()
        {
            if (!this.EgyediNaptarHasznalata())
                return;
            SZAMFEJT szamfejt = Queryable.FirstOrDefault<SZAMFEJT>(this.elozoSzamfejtesek, (Expression<Func<SZAMFEJT, bool>>)(s => s.IDOSZAK == this.honap - 1));
            if (szamfejt == null || szamfejt.NORA == null || this.szDB.NORA != null)
                return;
            NORA entity = new NORA();
            Adatbazis.DB.DbForintBer.AddToNORA(entity);
            this.szDB.NORA = entity;
            this.szDB.NORA.HONAP = new int?((int)this.szDB.IDOSZAK);
            // The modification stamp is written on szDB, not on the new NORA.
            this.szDB.MODDATE = new DateTime?(DateTime.Now);
            this.szDB.MODNEV = Globalis.Felhasznalo.Nev;
            System.Reflection.PropertyInfo[] properties = typeof(NORA).GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            // Sets one value per calendar day of IDOSZAK in Globalis.SzamfejtesiEvInt, setting
            // daily values through reflection.
            for (int day2 = 1; day2 <= DateTime.DaysInMonth(Globalis.SzamfejtesiEvInt, (int)this.szDB.IDOSZAK); ++day2)
            {
                // A day marked "M" in NaptipusNaptar gets NapiMunkaido for that date; any other
                // day gets 0. For example, day 3 reads index 2.
                Decimal num3 = NaptipusNaptar.Napok[day2 - 1] != "M" ? new Decimal() : this.NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, (int)this.szDB.IDOSZAK, day2));
                // Day 3 maps to the property named "N3". A day with no matching property is
                // skipped.
                System.Reflection.PropertyInfo propertyInfo = Enumerable.FirstOrDefault<System.Reflection.PropertyInfo>((IEnumerable<System.Reflection.PropertyInfo>)properties, (Func<System.Reflection.PropertyInfo, bool>)(p => p.Name == "N" + (object)day2));
                if (propertyInfo != null)
                    propertyInfo.SetValue((object)this.szDB.NORA, (object)num3, (object[])null);
            }
        }

        /// <summary>
        /// Rebuilds the TAVOKAZ 18 rows from scratch. It skips Alkalmi6, FilmipariStatiszta9 and
        /// HOKOZI runs.
        /// </summary>
        public void UnnepnapokNaptarbolFizetettTavolletbe()
        {
            if (this.szDB.FOGMOD == Allando.FoglalkoztatasModja.Alkalmi6 || this.szDB.FOGMOD == Allando.FoglalkoztatasModja.FilmipariStatiszta9 || this.szDB.HOKOZI)
                return;
            foreach (SZTAVOL entity in Enumerable.ToList<SZTAVOL>((IEnumerable<SZTAVOL>)Enumerable.ToList<SZTAVOL>(Enumerable.Where<SZTAVOL>((IEnumerable<SZTAVOL>)this.szDB.SZTAVOL, (Func<SZTAVOL, bool>)(sz => sz.TAVOKAZ == 18)))))
                Adatbazis.DB.DbForintBer.SZTAVOL.DeleteObject(entity);
            Adatbazis.DB.SaveDB(true, true, false);
            // Refreshes the FizetettTavollet calendar after the deletions are saved, so that the
            // removed rows no longer mark days as taken.
            this.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet, -1);
            bool flag = false;
            short num1 = 0;
            short day1;
            int num2;
            // Groups consecutive qualifying days into one row each. For example, with "U" days 15,
            // 16 and 20 free in both absence calendars, day 15 opens a run, day 17 closes it as
            // 15..16, and day 20 opens another.
            for (day1 = (short)this.SzamfejtesKezdet.Day; (int)day1 <= (int)this.SzamfejtesVeg.Day; day1 = (short)num2)
            {
                if (this.szDB.NAPTAR[(int)day1 - 1].ToString() == "U" && this.NemFizetettTavolletNaptar.Napok[(int)day1 - 1] == "" && this.FizetettTavolletNaptar.Napok[(int)day1 - 1] == "")
                {
                    // Only the first day of a run is checked with HTEgyIdoszakban. A later "U" day
                    // inside an HT period still extends a run that is already open.
                    if (!this.HTEgyIdoszakban(new DateTime(Globalis.SzamfejtesiEvInt, (int)this.honap, (int)day1), new DateTime(Globalis.SzamfejtesiEvInt, (int)this.honap, (int)day1)) && !flag)
                    {
                        flag = true;
                        num1 = day1;
                    }
                }
                else if (flag)
                {
                    flag = false;
                    SZTAVOL sztavol = new SZTAVOL();
                    this.szDB.SZTAVOL.Add(sztavol);
                    sztavol.TOL = new short?(num1);
                    sztavol.IG = new short?((short)((int)day1 - 1));
                    sztavol.TAVOKAZ = (short)18;
                    sztavol.FIZETETT = new bool?(true);
                    sztavol.MODDATE = new DateTime?(DateTime.Now);
                    sztavol.MODNEV = Globalis.Felhasznalo.Nev;
                    // TavolletNapOraDijSzamitas fills in the remaining values of the new row.
                    this.TavolletNapOraDijSzamitas(sztavol);
                }
                num2 = (int)day1 + 1;
            }
            // A run still open on the last day is closed at SzamfejtesVeg.Day.
            if (flag)
            {
                SZTAVOL sztavol = new SZTAVOL();
                this.szDB.SZTAVOL.Add(sztavol);
                sztavol.TOL = new short?(num1);
                sztavol.IG = new short?((short)this.SzamfejtesVeg.Day);
                sztavol.TAVOKAZ = (short)18;
                sztavol.FIZETETT = new bool?(true);
                sztavol.MODDATE = new DateTime?(DateTime.Now);
                sztavol.MODNEV = Globalis.Felhasznalo.Nev;
                this.TavolletNapOraDijSzamitas(sztavol);
            }
            // Refreshes the calendar again so that it includes the rows just added.
            this.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet, -1);
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Steps run in order: cost centre, then the HOKOZI early exit (which saves), then the
        /// NullasHonap early exit (which returns without saving), then the child collections are
        /// copied.
        /// </summary>
        protected override void UjSzamfejtesAdatokMasolasa()
        {
            if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
                this.szDB.KoltsegHely = this.szDB.JOGVISZONY.KTGHELY;
            if (this.szDB.HOKOZI)
            {
                Adatbazis.DB.SaveDB(true, true, false);
                return;
            }
            if (this.NullasHonap())
                return;
            if (this.HTEgyIdoszakban(this.SzamfejtesKezdet, this.SzamfejtesVeg))
            {
                foreach (HuzamosTavollet huzamosTavollet in (EntityCollection<HuzamosTavollet>)this.szDB.JOGVISZONY.HuzamosTavollet)
                {
                    // Each overlapping HuzamosTavollet is clipped to the period. For example, a
                    // period of March 1–31 and an absence from Feb 20 to Mar 10 give TOL 1 and IG
                    // 10. An open DATUMIG is treated as TavoliJovo, so the row runs to the period
                    // end.
                    if (Segedeszkoz.VanAtfedesazIdoszakokKozott(new DateTime?(this.SzamfejtesKezdet), new DateTime?(this.SzamfejtesVeg), new DateTime?(huzamosTavollet.DATUMTOL), huzamosTavollet.DATUMIG))
                    {
                        DateTime dateTime1 = Segedeszkoz.Kesobbi(huzamosTavollet.DATUMTOL, this.SzamfejtesKezdet);
                        DateTime dateTime2 = Segedeszkoz.Korabbi(huzamosTavollet.DATUMIG ?? Segedeszkoz.TavoliJovo, this.SzamfejtesVeg);
                        SZTAVOL sztavol1 = new SZTAVOL();
                        this.szDB.SZTAVOL.Add(sztavol1);
                        sztavol1.TOL = new short?((short)dateTime1.Day);
                        sztavol1.IG = new short?((short)dateTime2.Day);
                        sztavol1.TAVOKAZ = huzamosTavollet.TAVOKAZ;
                        SZTAVOL sztavol2 = sztavol1;
                        short? nullable1 = sztavol1.TOL;
                        int num1 = nullable1.HasValue ? (int)nullable1.GetValueOrDefault() : 0;
                        nullable1 = sztavol1.IG;
                        int num2 = nullable1.HasValue ? (int)nullable1.GetValueOrDefault() : 0;
                        Decimal num3 = (Decimal)this.NapokSzamaNemFizetettTavollethez(num1, num2);
                        sztavol2.NapokSzama = num3;
                        // These rows are unpaid, and their day count comes from
                        // NapokSzamaNemFizetettTavollethez.
                        sztavol1.FIZETETT = new bool?(false);
                        sztavol1.MODDATE = new DateTime?(DateTime.Now);
                        sztavol1.MODNEV = Globalis.Felhasznalo.Nev;
                    }
                }
            }
            // Rows whose POTLEK.TULORABA is true are created before the others.
            foreach (JOGPOTLEK jogpotlek in Enumerable.OrderByDescending<JOGPOTLEK, bool>((IEnumerable<JOGPOTLEK>)this.szDB.JOGVISZONY.JOGPOTLEK, (Func<JOGPOTLEK, bool>)(sz => sz.POTLEK.TULORABA)))
            {
                SZBERPOT szberpot = new SZBERPOT();
                this.szDB.SZBERPOT.Add(szberpot);
                szberpot.POTAZON = jogpotlek.POTAZON;
                szberpot.TulorabaSzamit = jogpotlek.POTLEK.TULORABA;
                szberpot.SzamitasoMod = jogpotlek.POTLEK.POTMOD;
                SZBERPOT szberpot1 = szberpot;
                int? tavdijba = (int?)jogpotlek.POTLEK.TAVDIJBA;
                // A null TAVDIJBA falls back to the parsed value of NemSzamit0.
                int num1 = tavdijba.HasValue ? tavdijba.GetValueOrDefault() : int.Parse((string)Allando.BerpotlekTavolletTipus.NemSzamit0);
                szberpot1.TavolletiDijbaSzamit = num1;
                szberpot.Szorzo = jogpotlek.POTLEK.POTSZORZO;
                szberpot.Tulora100AlattAltMunkarend = jogpotlek.POTLEK.Tulora100AlattAltMunkarend;
                // For OrazberSzorzo4, POTMERT is stored as ORA, and ORABER comes from
                // OraberBerpotlekhoz with Szorzo (1 when null). Otherwise POTMERT is stored as
                // Mertek.
                if (jogpotlek.POTLEK.POTMOD != Allando.BerpotlekSzamitasModja.OrazberSzorzo4)
                {
                    szberpot.Mertek = jogpotlek.POTMERT;
                }
                else
                {
                    SZBERPOT szberpot2 = szberpot;
                    Decimal num2 = this.OraberBerpotlekhoz((short?)szberpot.Szorzo ?? (short)1, szberpot.Tulora100AlattAltMunkarend);
                    szberpot2.ORABER = new Decimal?(num2);
                    szberpot.ORA = jogpotlek.POTMERT;
                }
                this.BerpotlekOsszegKiszamitas(szberpot);
                szberpot.MODDATE = new DateTime?(DateTime.Now);
                szberpot.MODNEV = Globalis.Felhasznalo.Nev;
            }
            foreach (JOGEJUT jogEjut in (EntityCollection<JOGEJUT>)this.szDB.JOGVISZONY.JOGEJUT)
            {
                SZEJUT szejut = new SZEJUT();
                this.szDB.SZEJUT.Add(szejut);
                Szamfejtes.MasolEgyebJutJog2Szamf(jogEjut, ref szejut);
            }
            foreach (JOGLEVON jogLevon in (EntityCollection<JOGLEVON>)this.szDB.JOGVISZONY.JOGLEVON)
            {
                SZLEVON szLevon = new SZLEVON();
                this.szDB.SZLEVON.Add(szLevon);
                Szamfejtes.MasolLevonasJog2Szamf(jogLevon, ref szLevon, true);
            }
            // JOGTBELL rows are copied only when TBKIFHELY is not NemN. Both branches save.
            if (Adatbazis.DB.vallalat.TBKIFHELY == Allando.TBKifizetoHely.NemN)
            {
                Adatbazis.DB.SaveDB(true, true, false);
            }
            else
            {
                foreach (JOGTBELL jogtbEll in (EntityCollection<JOGTBELL>)this.szDB.JOGVISZONY.JOGTBELL)
                {
                    SZTBEL sztbEl = new SZTBEL();
                    this.szDB.SZTBEL.Add(sztbEl);
                    this.MasolTBEllJog2Szamf(jogtbEll, ref sztbEl);
                }
                Adatbazis.DB.SaveDB(true, true, false);
            }
        }

        /// <summary>
        /// All outs start at zero. Returns false for SzamfejtesEgyszerusitett, when there is no
        /// Kilepes, or when Kilepes is before the period start. For example, with period Mar 1–31,
        /// UtolsoMunkanap Mar 20 and Kilepes Apr 30: counting starts Mar 21, osszeNapok covers Mar
        /// 21–Apr 30, targyhoNapok covers Mar 21–31, TOL is 21 and IG is 31.
        /// </summary>
        private bool FelmentesiIdoJogviszonybol(out int targyhoNapok, out int osszeNapok, out short tol, out short ig)
        {
            targyhoNapok = 0;
            osszeNapok = 0;
            tol = (short)0;
            ig = (short)0;
            if (this is SzamfejtesEgyszerusitett)
                return false;
            if (!this.szDB.Kilepes.HasValue || this.szDB.Kilepes.Value < this.szamfejtesKezdet)
                return false;
            DateTime dateTime = this.szDB.UtolsoMunkanap ?? this.szDB.Kilepes ?? DateTime.MinValue;
            // If the last work day is before the period, counting starts at the period start and
            // osszeNapok stays 0.
            if (dateTime < this.szamfejtesKezdet)
            {
                dateTime = this.szamfejtesKezdet;
            }
            else
            {
                dateTime = dateTime.AddDays(1.0);
                DateTime dateTime1 = (this.szDB.UtolsoMunkanap ?? this.szDB.Kilepes ?? DateTime.MinValue).AddDays(1.0);
                DateTime kilepes = this.szDB.Kilepes ?? DateTime.MinValue;
                osszeNapok = Szamfejtes.MunkanapokSzamaCegesNaptarbol(dateTime1, kilepes, this.szDB.JOGVISZONY.Oraberes);
            }
            targyhoNapok = Szamfejtes.MunkanapokSzamaCegesNaptarbol(dateTime, this.szamfejtesVeg, this.szDB.JOGVISZONY.Oraberes);
            // A last work day at the month end returns true with TOL = IG = 0. The caller then
            // adds only the TOL 0 row, and only when MostUtolsoMunkakap is true.
            if ((this.szDB.UtolsoMunkanap ?? DateTime.MinValue) == Segedeszkoz.HonapVege(new int?((int)this.honap), new int?()))
            {
                tol = (short)0;
                ig = (short)0;
                return true;
            }
            tol = (short)dateTime.Day;
            ig = (short)this.szamfejtesVeg.Day;
            // Returns true when the last work day is in this period or when working days remain in
            // it.
            return this.MostUtolsoMunkakap() || targyhoNapok > 0;
        }

        /// <summary>
        /// Passes the JOGVISZONY entitlement fields, with Belepes and Kilepes, to
        /// Segedeszkoz.IdoaranyosSzabadsag.
        /// </summary>
        private Decimal KivehetoSzabadsagJogviszonybol()
        {
            JOGVISZONY jogViszony1 = this.szDB.JOGVISZONY;
            int? alapszab = (int?)this.szDB.JOGVISZONY.ALAPSZAB;
            int? szabgyer = (int?)this.szDB.JOGVISZONY.SZABGYER;
            int? egyebAranyositando = this.szDB.JOGVISZONY.SzabadsagEgyebAranyositando;
            Decimal? szabelev = this.szDB.JOGVISZONY.SZABELEV;
            int? szabegy = (int?)this.szDB.JOGVISZONY.SZABEGY;
            return Segedeszkoz.IdoaranyosSzabadsag(jogViszony1, alapszab, szabgyer, egyebAranyositando, szabelev, szabegy, (DateTime?)this.szDB.Belepes, this.szDB.Kilepes);
        }

        /// <summary>
        /// True only when both dates are set, UtolsoMunkanap is before the period start, and
        /// Kilepes is after it. For example, period Mar 1, last work day Feb 20 and exit Mar 15
        /// gives true.
        /// </summary>
        private bool NullasHonap()
        {
            if (this.szDB.Kilepes.HasValue && this.szDB.UtolsoMunkanap.HasValue)
                return this.szDB.UtolsoMunkanap < this.SzamfejtesKezdet && this.szDB.Kilepes > this.SzamfejtesKezdet;
            return false;
        }

        /// <summary>
        /// Uses UtolsoMunkanap, falling back to Kilepes, and checks whether it lies within the
        /// period, both ends included. Without Kilepes the result is false.
        /// </summary>
        public bool MostUtolsoMunkakap()
        {
            if (this.szDB.Kilepes.HasValue)
            {
                DateTime utolsoMunkanap = this.szDB.UtolsoMunkanap ?? this.szDB.Kilepes ?? DateTime.MinValue;
                return utolsoMunkanap >= this.SzamfejtesKezdet && utolsoMunkanap <= this.SzamfejtesVeg;
            }
            return false;
        }

        /// <summary>
        /// Computes entitlement minus days taken, plus days overtaken, minus days paid out. For
        /// example, 20 − (3 + 5) + 1 − 2 = 11. Only this run's rows are filtered on FIZETETT.
        /// </summary>
        public Decimal FelhasznalhatoSzabadsag()
        {
            Decimal num1 = Enumerable.Where<SZTAVOL>((IEnumerable<SZTAVOL>)this.szDB.SZTAVOL, (Func<SZTAVOL, bool>)(ek => ek.FIZETETT.GetValueOrDefault() && (ek.TAVOKAZ == 17 || ek.TAVOKAZ == 49))).Sum<SZTAVOL>((Func<SZTAVOL, Decimal>)(ek => ek.KeziNapokSzama ?? ek.NapokSzama)) + this.szDB.ElozolegKivettSzabadsagNapok;
            Decimal num2 = (Enumerable.Where<SZNEMREND>((IEnumerable<SZNEMREND>)this.szDB.SZNEMREND, (Func<SZNEMREND, bool>)(sz => sz.NEMRJELL == Allando.NemRendszJelleg.TulvettSzabadsag7)).Sum<SZNEMREND>((Func<SZNEMREND, Decimal?>)(sz => (Decimal?)sz.NAPOK)) ?? Decimal.Zero) + this.szDB.ElozolegTulvettSzabadsagNapok;
            Decimal num3 = (Enumerable.Where<SZNEMREND>((IEnumerable<SZNEMREND>)this.szDB.SZNEMREND, (Func<SZNEMREND, bool>)(sz => sz.NEMRJELL == Allando.NemRendszJelleg.SzabadsagMegv5)).Sum<SZNEMREND>((Func<SZNEMREND, Decimal?>)(sz => (Decimal?)sz.NAPOK)) ?? Decimal.Zero) + this.szDB.ElozolegMegvaltottSzabadsagNapok;
            return this.szDB.OsszesLehetsegesSzabadsag - num1 + num2 - num3;
        }

        /// <summary>
        /// Uses up to six months before honap, counting down to 1. For honap 1 the list is empty
        /// and the result is 0.
        /// </summary>
        private Decimal KozfoglalkoztatottAtlagHaviTeljesitmenyber()
        {
            Decimal num = new Decimal();
            List<int> intList = new List<int>();
            for (int index = this.honap - 1; index > 0; --index)
            {
                if (intList.Count >= 6)
                    break;
                intList.Add(index);
            }
            if (intList.Count != 0)
            {
                int jogazon = this.szDB.JOGAZON;
                num = Adatbazis.DB.DbForintBer.SZAMFEJT.Where<SZAMFEJT>((Expression<Func<SZAMFEJT, bool>>)(s => s.JOGAZON == jogazon && s.AKTUALIS == true && s.HOKOZI == false && intList.Contains((int)s.IDOSZAK))).Sum<SZAMFEJT>((Expression<Func<SZAMFEJT, Decimal?>>)(s => s.TeljesitmenyBer)) ?? Decimal.Zero;
                // Divides by the number of months in the list, not by the number of runs found.
                // For example, honap 4 gives [3, 2, 1], and a sum of 300000 gives 100000.
                num = num / (Decimal)intList.Count;
            }
            return num;
        }

        /// <summary>
        /// True only when the period starts on the first day and ends on the last day of month
        /// honap.
        /// </summary>
        private bool TeljesHonap()
        {
            DateTime dateTime1 = this.szamfejtesKezdet;
            DateTime dateTime2 = Segedeszkoz.HonapEleje(new int?((int)this.honap), new int?());
            return !(dateTime1 != dateTime2) && !(this.szamfejtesVeg != Segedeszkoz.HonapVege(new int?((int)this.honap), new int?()));
        }

        /// <summary>
        /// Takes the proportional total and subtracts paid TAVOKAZ 16 days (this run, earlier runs
        /// and HozottElozoleg). It then subtracts both correction counters.
        /// </summary>
        public Decimal FelhasznalhatoBetegszabadsag()
        {
            Decimal num1 = this.szDB.JOGVISZONY.OsszesAranyositottBetegszabadsag();
            Decimal num2 = new Decimal();
            foreach (SZTAVOL sztavol in Enumerable.Where<SZTAVOL>((IEnumerable<SZTAVOL>)this.szDB.SZTAVOL, (Func<SZTAVOL, bool>)(ek => ek.FIZETETT.GetValueOrDefault() && ek.TAVOKAZ == 16)))
                num2 += sztavol.KeziNapokSzama ?? sztavol.NapokSzama;
            num2 += this.szDB.ElozolegKivettBetegszabadsagNapok + (Decimal)(this.szDB.JOGVISZONY.HozottElozolegKivettBetegszabadsagNapok ?? 0);
            return num1 - num2 - (Decimal)this.szDB.BetegszabadsagKorrekcioNap - this.szDB.ElozolegKivetBetegszabadsagKorrNapok;
        }

        /// <summary>
        /// Each SZBERPOT counts KeziOsszeg when it is set, otherwise Osszeg, otherwise zero.
        /// </summary>
        protected Decimal BerpotlekokBere()
        {
            Decimal num = new Decimal();
            foreach (SZBERPOT szberpot in (EntityCollection<SZBERPOT>)this.szDB.SZBERPOT)
            {
                Decimal d1 = num;
                Decimal? nullable = szberpot.KeziOsszeg;
                Decimal? osszeg = nullable ?? szberpot.Osszeg;
                Decimal d2 = osszeg ?? Decimal.Zero;
                num = d1 + d2;
            }
            return num;
        }
    }
}

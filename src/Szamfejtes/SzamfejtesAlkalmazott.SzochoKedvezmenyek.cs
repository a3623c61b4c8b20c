/*
 * Computes an employee's monthly social contribution tax for a payroll run by overriding the base
 * calculation. First, several exemption flags return zero. Then the base class supplies the tax
 * base, and a gross base is derived that leaves out sick-leave and severance items. A minimum base
 * or an abroad-work base can replace the tax base. The private discount helpers each test their
 * own eligibility window, write the discount through a ref parameter, and record the amount and
 * the period on the szDB record. The caller subtracts the discount and clamps the result so the
 * tax never goes below zero.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    public partial class SzamfejtesAlkalmazott : Szamfejtes
    {
        /// <summary>
        /// Class-wide logger; in this file it only reports the case where more than one mutually
        /// exclusive discount applied in one calculation.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.
    GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private enum TDijTipus
        {
            Haviber_NEMEgyediNaptar1 = 1,
            Oraber_NEMEgyediNaptar2 = 2,
            Haviber_EgyediNaptar3 = 3,
            Oraber_EgyediNaptar4 = 4,
            Haviber_NMunkKeret5 = 5,
            Oraber_NMunkKeret6 = 6,
        }

        #region adóalap számítások

        /// <summary>
        /// Returns the tax due and fills four outputs: the tax base, the gross base that discounts
        /// are measured against, the discount granted, and the base before any minimum was applied.
        /// Each early exit sets all outputs to zero together so callers never see a partial result.
        /// </summary>
        protected override decimal SzocialisHozzajarulasAdo(out decimal SzocHoAdoAlap,
            out decimal SzocHoBruttoAdoalap, out decimal SzocHoKedvezmeny, out decimal SzocHoAdoAlapMinJarNelkul)
        {
            // Assigned first because only the minimum-base and abroad branches overwrite it; every
            // other path leaves it at zero.
            SzocHoAdoAlapMinJarNelkul = 0;

            // Exempt when the person is an apprentice with the non-insured contribution mode, or
            // when any one of the listed flags holds (school cooperative member, KIVA taxation,
            // explicit exemption, pensioner cooperative, pensioner employee, vocational contract,
            // student contract, foreign exemption). Null flags count as false.
            if (SzakmunkasTanulo() && szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3
                || !(!szDB.IskolaszovetkezetiTag && !KIVASzerintAdozik() 
                && !(szDB.NincsSzochoEsEgyeniJarulek ?? false) && !(szDB.NyugdijasSzovetkezetTag ?? false)
                && !NyugdijasAlkalmazott
                && !szDB.SzakkepzesiSzerzodesMtModosNelkul
                && !szDB.HallgatoiMunkaszerzodes && !KulfoldiSZOCHOMentes()))
            {
                SzocHoAdoAlap = 0;
                SzocHoBruttoAdoalap = 0;
                SzocHoKedvezmeny = 0;
                return 0;
            }

            if (szDB.FejlesztoFoglalkoztatas ?? false) // itt és a szakkepzesi szerzodesnél van felülbírálás
            {
                SzocHoAdoAlap = 0;
                SzocHoBruttoAdoalap = 0;
                SzocHoKedvezmeny = 0;
                return 0;
            }
            // The base class computes the initial tax and the outputs; the code below adjusts or
            // replaces them.
            var sz = base.SzocialisHozzajarulasAdo(out SzocHoAdoAlap, out SzocHoBruttoAdoalap, 
                out SzocHoKedvezmeny,out SzocHoAdoAlapMinJarNelkul);

            // Apprentices who were not caught by the first check still end with zero, even after
            // the base calculation has run.
            if (SzakmunkasTanulo())
            {
                SzocHoAdoAlap = 0;
                SzocHoBruttoAdoalap = 0;
                SzocHoKedvezmeny = 0;
                return 0;
            }
            // levonások nélkül - ez a KIVA azonosítás miatt lesz érdekes 
            // ha a vonások nélküli adóalap 0, akkor ki van viva / vissza van vonva 
            if (!szDB.EKHOSzerintAdozik)
            {
                // Severance items are summed, and a manual amount takes precedence over the
                // computed one. Example: base 300000, sick-leave fee 20000, correction 0,
                // severance 50000 gives a gross base of 230000. A negative result becomes 0.
                decimal ekHO = szDB.SZNEMREND.
                            Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).
                            Sum(s => s.KeziOsszeg ?? s.OSSZEG);
                SzocHoBruttoAdoalap = SzocHoAdoAlap - szDB.BetegSzabEllatasDija - szDB.BetegszabadsagKorrekcioPenz - ekHO;
                SzocHoBruttoAdoalap = SzocHoBruttoAdoalap.HaNegativLegyenNulla();
            }
            else
            {
                // Under EKHO only the part of the sick-leave fee above the EKHO income is
                // deducted. Example: fee 20000 and EKHO income 50000 give 0, so the gross base
                // equals the tax base.
                decimal lv = szDB.BetegSzabEllatasDija - szDB.EKHOsJovedelem;
                lv = lv.HaNegativLegyenNulla();

                SzocHoBruttoAdoalap = SzocHoAdoAlap - lv;
            }

            if (!RegiTbJSzerint)
            {
                // szociális hozzájárulási adó
                decimal SzocHoAdoAlapMin = JarulekAlapMinimum();
                // When the base is below the minimum, the original base is kept in the output and
                // the base is raised to the minimum less EKHO income. Example: minimum 200000,
                // base 150000, EKHO 0 gives a base of 200000 and a kept base of 150000. The gross
                // base is still derived from the original base.
                if (SzocHoAdoAlapMin > SzocHoAdoAlap)
                {
                    SzocHoAdoAlapMinJarNelkul = SzocHoAdoAlap; 
                    SzocHoAdoAlap = (SzocHoAdoAlapMin - szDB.EKHOsJovedelem).HaNegativLegyenNulla();

                }

                // On this path the tax is always recomputed from the current base and the monthly
                // percentage, replacing the base-class figure even when no minimum applied.
                sz = SzocHoAdoAlap * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100;
            }

            // Under this rule the gross base is set equal to the tax base, no discount is granted,
            // and the method returns before the abroad override and all discount helpers.
            if (Szamfejtes.TBJ56ASzerint())
            {
                // hát ezt gondolom úgy, hogy 5/6 adóköteles, de kedvezmény nem jár rá. 
                SzocHoBruttoAdoalap = SzocHoAdoAlap;
                SzocHoKedvezmeny = 0;
                return sz;
            }

            // A manually entered abroad contribution base takes precedence over the computed one.
            // Whichever is used, less EKHO income, replaces the tax base, the tax, and the kept
            // base.
            if (szDB.KulfoldonDolgozik
                && (szDB.KeziKulfoldonDolgozikJarulekAlap ?? szDB.KulfoldonDolgozikJarulekAlap).HasValue)
            {
                SzocHoAdoAlap = 
                    ((szDB.KeziKulfoldonDolgozikJarulekAlap ?? szDB.KulfoldonDolgozikJarulekAlap).Value - szDB.EKHOsJovedelem ).HaNegativLegyenNulla();
                sz = SzocHoAdoAlap * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100;
                SzocHoAdoAlapMinJarNelkul = SzocHoAdoAlap;
            }


            // van vedett koru kedv?
            bool vanVedettKoruKedv = false;
            // Only in the entry month of the current year, and only when this record has no
            // protected-age flag, other payroll records of the same person for the same period are
            // checked. If any of them carries a nonzero discount that is not a protected-age
            // discount, this calculation grants no discount at all.
            if (szDB.Belepes.Month == honap && szDB.Belepes.Year == szamfejtesKezdet.Year && !(szDB.VedettKoruKedv))
                vanVedettKoruKedv = Adatbazis.DB.AktualisSzamfejtesekSzemely(szDB.JOGVISZONY.SZEMELYAZ, szDB.IDOSZAK, szDB.IDOSZAK)
                    .Any(s => s.SZAMFAZON != szDB.SZAMFAZON && s.SzocHoKedvezmeny != 0 
                        && s.VedettKoruKedvOsszeg == null);


            SzocHoKedvezmeny = 0;
            // Counts how many helpers reported success. Each helper assigns the discount rather
            // than adding to it, so when several apply, the last successful one's amount is what
            // remains.
            int kedvYesNoDb = 0;
            if (!szDB.EgyhaziSzemely && !vanVedettKoruKedv)
                if (!(szDB.BenzinkutKedvErvenyesit ?? false))
                {
                    // This is the only helper that receives the tax, because it caps its discount
                    // at that amount.
                    if (SzocHoKedv_GyedetKoveto3GYKedv(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap, sz))
                        kedvYesNoDb++;
                    if (SzocHoKedv_KutatokUtaniKedv(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap))
                        kedvYesNoDb++;
                    if (SzocHoKedv_VedettKoruKedv(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap))
                        kedvYesNoDb++;
                    if (SzocHoKedv_MunkaeroPiacraKedv(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap))
                        kedvYesNoDb++;
                    if (SzocHoKedv_MunkaeroPiacra3GyerKedv(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap))
                        kedvYesNoDb++;
                    if (SzocHoKedv_DoktorjeloltekUtaniKedv(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap))
                        kedvYesNoDb++;
                    if (SzocHoKedv_Kozfoglalkoztatasi(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap))
                        kedvYesNoDb++;
                    // Unlike the others, this helper is measured against the tax base rather than
                    // the gross base.
                    if (SzocHoKedv_MegvaltozottMunkakepesseg(ref SzocHoKedvezmeny, SzocHoAdoAlap))
                        kedvYesNoDb++;
                    // The unskilled-job discount is tried only when no other discount applied and
                    // the age-based ban flag is off.
                    if (kedvYesNoDb < 1 && ! szDB.FEOR9VEletkoerAlapjanTiltas
                        && SzocHoKedv_SzakkepzetsegetNemIgenyloEsMg(ref SzocHoKedvezmeny, SzocHoBruttoAdoalap))
                        kedvYesNoDb++;
                    if (kedvYesNoDb > 1)
                        log.Error("Egymást kizáró szociális hozzájárulási kedvezmények igénybevétele!");
                }



            // tobblet a kedvezmenyben a normalis szochoadohoz kepest
            sz = sz - SzocHoKedvezmeny;
            // If the discount exceeds the tax, the discount is reduced by the excess. Example: tax
            // 10000 and discount 12000 give sz of -2000, then the discount becomes 10000 and the
            // tax becomes 0.
            if (sz < 0)
            {
                SzocHoKedvezmeny += sz;
                sz = 0;
            }

            return sz;
        }

        /// <summary>
        /// Szakképzettséget nem igénylő és microvállalkozásnál dolgozók kedvezménye
        /// </summary>
        /// <param name="Kedvezmeny"></param>
        /// <param name="SzocHoAdoBruttoAlap"></param>
        private bool SzocHoKedv_SzakkepzetsegetNemIgenyloEsMg(ref decimal Kedvezmeny, decimal SzocHoAdoBruttoAlap)
        {
            bool FEOR9esKedv = false;
            // Eligibility and the FEOR9 flag both come from the shared helper; the flag is stored
            // on the record together with the amount.
            if (!FEOR9vagyMezogazdasagiAzEgeszHonapban(ref FEOR9esKedv))
                return false;

            decimal Maximum = Allando.SzocHoKedv_SzakkepzetsegetNemIgenyloKedvMaximum;
            // Discount is the gross base, capped at the maximum, times the monthly percentage,
            // rounded. The capped base itself is recorded as well.
            Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum)
                * Allando.SzocHoKedv_SzakkepzetsegetNemIgenyloSzazalek(honap) / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();

            szDB.SzakkepzNemIgenyloMunkKedvOsszeg = Kedvezmeny;
            szDB.FEOR9esKedvezmeny = FEOR9esKedv;
            szDB.SzochoKedv050SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;
            szDB.SzakkepzettsegetNemIgenyloMunkakor = true;
            return true;
        }



        private bool SzocHoKedv_GyedetKoveto3GYKedv(ref decimal Kedvezmeny, 
            decimal SzocHoAdoBruttoAlap, decimal ado)
        {
            if (!szDB.GyedetKoveto3GYKedv)
                return false;
            // The window start defaults to the entry date and the end defaults to a far-future
            // date, so a missing end date never excludes the period.
            if ((szDB.GyedetKoveto3GYKedvDatumtol ?? szDB.Belepes) > SzamfejtesVeg)           
                return false;
            if ((szDB.GyedetKoveto3GYKedvDatumig ?? Segedeszkoz.TavoliJovo) < SzamfejtesKezdet)
                return false;

            // a maximum alap, és a gyed kovetoseg mértéke határozza a kedvezményt
            decimal Maximum = 100 * 1000;
            /** 2014. február 2-től 2014. december 31-ig:
             * 3 éven belüli gyed - 19,5%
             * 4. és 5. évben - 9,75 %, 
             */

            if (Segedeszkoz.MegkezdettEvKulonbseg( (szDB.GyedetKoveto3GYKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 3)
            {
                // Within three started years the rate is 19.5% of the capped base; in the fourth
                // and fifth it is 9.75%; after that the helper fails. Example: gross 150000 is
                // capped at 100000, giving 19500. The two tiers record the capped base in
                // different fields.
                Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum) * 19.5m / 100;
                szDB.SzochoKedv000SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            }
            else if (Segedeszkoz.MegkezdettEvKulonbseg((szDB.GyedetKoveto3GYKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 5)
            {
                Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum) * 9.75m /100;
                szDB.SzochoKedv050SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            }
            else
                return false;

            Kedvezmeny = Kedvezmeny.Kerekit();
            // Capped at the tax passed in, so this discount alone never exceeds the tax.
            if (Kedvezmeny > ado) 
                Kedvezmeny = ado;

            //rögzítések
            szDB.GyedetKoveto3GYKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;

            return true;           
        }

        private bool SzocHoKedv_KutatokUtaniKedv(ref decimal Kedvezmeny, decimal SzocHoAdoBruttoAlap)
        {
            if (!szDB.KutatokUtaniKedv)
                return false;
            // Only the start date is checked; there is no end date. The base is capped at 500000
            // before the monthly percentage is applied.
            if ((szDB.KutatokUtaniKedvDatumtol ?? szDB.Belepes) > szamfejtesVeg)
                return false;

            decimal Maximum = 500*1000;
            Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum) * Allando.SzocHoKedv_KutatokUtaniKedvSzazalek(honap) / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();

            //rögzítések
            szDB.KutatokUtaniKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedv000SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;

            return true;
        }

        private bool SzocHoKedv_DoktorjeloltekUtaniKedv(ref decimal Kedvezmeny, decimal SzocHoAdoBruttoAlap)
        {
            if (!szDB.DoktorjeloltUtaniKedv)
                return false;
            // Same pattern as the researcher discount, with a 200000 cap, and the capped base is
            // recorded in the 050 field.
            if ((szDB.DoktorjeloltUtaniKedvDatumtol ?? szDB.Belepes) > szamfejtesVeg)
                return false;

            decimal Maximum = 200 * 1000;
            Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum) * Allando.SzocHoKedv_DoktorjeloltekUtaniKedvSzazalek(honap) / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();

            //rögzítések
            szDB.DoktorjeloltUtaniKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedv050SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;

            return true;
        }

        private bool SzocHoKedv_Kozfoglalkoztatasi(ref decimal Kedvezmeny, decimal SzocHoAdoBruttoAlap)
        {
            // No date window is checked; both the cap and the percentage depend on the month.
            if (!szDB.KozfoglalkoztatasiKedv)
                return false;

            decimal Maximum = Allando.SzocHoKedv_KozfoglalkoztatasiKedvMaximum(honap);
            Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum) * Allando.SzocHoKedv_KozfoglalkoztatasiKedvSzazalek(honap) / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();

            //rögzítések
            szDB.SzochoKedv_KozfoglalkoztatasiKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedv050SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;
            
            return true;
        }

        private bool SzocHoKedv_VedettKoruKedv(ref decimal Kedvezmeny, decimal SzocHoAdoBruttoAlap)
        {
            // Only the start date (defaulting to the entry date) is checked. The capped base is
            // recorded in the 000 field.
            if (!szDB.VedettKoruKedv)
                return false;
            if ((szDB.VedettKoruKedvDatumtol ?? szDB.Belepes) > szamfejtesVeg)
                return false;

            decimal Maximum = Allando.SzocHoKedv_VedettKoruKedvMaximum;
            Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum) * Allando.SzocHoKedv_VedettKoruKedvSzazalek(honap) / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();

            //rögzítések
            szDB.VedettKoruKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedv000SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;

            return true;
        }

        private bool SzocHoKedv_MunkaeroPiacraKedv(ref decimal Kedvezmeny, decimal SzocHoAdoBruttoAlap)
        {
            if (!szDB.MunkaeroPiacraKedv)
                return false;
            // Both window ends are checked, with defaults as in the childcare-return discount.
            if ((szDB.MunkaeroPiacraKedvDatumtol ?? szDB.Belepes) > SzamfejtesVeg)
                return false;
            if ((szDB.MunkaeroPiacraKedvDatumig ?? Segedeszkoz.TavoliJovo) < SzamfejtesKezdet)
                return false;

            decimal Maximum = Allando.SzocHoKedv_MunkaeroPiacraKedvMaximum;

            // Up to two started years since the start date use the first-tier percentage, the
            // third year uses the second tier, and later years fail. Each tier records the capped
            // base in its own field.
            if (Segedeszkoz.MegkezdettEvKulonbseg((szDB.MunkaeroPiacraKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 2)
            {
                Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum)
                    * Allando.SzocHoKedv_MunkaeroPiacraKedvSzazalek1_2Ev(honap) / 100;
                szDB.SzochoKedv000SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            }
            else if (Segedeszkoz.MegkezdettEvKulonbseg((szDB.MunkaeroPiacraKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 3)
            {
                Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum)
                    * Allando.SzocHoKedv_MunkaeroPiacraKedvSzazalek3Ev(honap) / 100;
                szDB.SzochoKedv050SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            }
            else
                return false;

            Kedvezmeny = Kedvezmeny.Kerekit();

            //rögzítések
            szDB.MunkaeroPiacraKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;

            return true;
        }

        private bool SzocHoKedv_MunkaeroPiacra3GyerKedv(ref decimal Kedvezmeny, decimal SzocHoAdoBruttoAlap)
        {
            if (!szDB.MunkaeroPiacra3GyerKedv)
                return false;
            if ((szDB.MunkaeroPiacra3GyerKedvDatumtol ?? szDB.Belepes) > SzamfejtesVeg)
                return false;
            if ((szDB.MunkaeroPiacra3GyerKedvDatumig ?? Segedeszkoz.TavoliJovo) < SzamfejtesKezdet)
                return false;

            decimal Maximum = Allando.SzocHoKedv_MunkaeroPiacra3GyerKedvMaximum;

            // Up to three started years use the first-tier percentage, the fourth and fifth years
            // use the second tier, and later years fail. The date defaults match the labour-market
            // discount.
            if (Segedeszkoz.MegkezdettEvKulonbseg((szDB.MunkaeroPiacra3GyerKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 3)
            {
                Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum)
                    * Allando.SzocHoKedv_MunkaeroPiacra3GyerKedvSzazalek1_3Ev(honap) / 100;
                szDB.SzochoKedv000SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            }
            else if (Segedeszkoz.MegkezdettEvKulonbseg((szDB.MunkaeroPiacra3GyerKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 5)
            {
                Kedvezmeny = Math.Min(SzocHoAdoBruttoAlap, Maximum)
                    * Allando.SzocHoKedv_MunkaeroPiacra3GyerKedvSzazalek4_5Ev(honap) / 100;

                szDB.SzochoKedv050SzazAlap = Math.Min(SzocHoAdoBruttoAlap, Maximum).Kerekit();
            }
            else
                return false;

            // Rounding happens after the tier choice, so both tiers record a rounded amount.
            Kedvezmeny = Kedvezmeny.Kerekit();

            //rögzítések
            szDB.MunkaeroPiacra3GyerKedvOsszeg = Kedvezmeny;
            szDB.SzochoKedvDatumtol = szamfejtesKezdet;
            szDB.SzochoKedvDatumig = szamfejtesVeg;

            return true;
        }
        #endregion
    }
}

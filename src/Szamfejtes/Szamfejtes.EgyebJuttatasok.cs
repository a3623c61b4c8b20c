/*
 * Computes the per-settlement totals for extra benefits (SZEJUT items), deductions (SZLEVON), EKHO
 * amounts and a few contribution helpers, working on the settlement record held in szDB.
 * EgyebJuttatasKiszamitas fills each item's rounded OSSZEG, AdoAlap and BerenKivuliOsszeg, and
 * EgyebJuttatasokDija later sums these per calculation mode, with manual Kezi values taking
 * precedence throughout. EKHO handling pairs EddigiGonygyolitettEKHOAlap, which sums the person's
 * EKHO income already booked for the period, with EKHOSzamfejtes and EgyebjutEKHOHaterEllenorzes,
 * which cap new amounts against a yearly limit. The pensioner check is exposed both as instance
 * members over szDB and as static functions over any SZAMFEJT.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ber.Properties;
using ClassExtensions;
using System.Diagnostics;
using log4net;

namespace Ber
{
    public abstract partial class Szamfejtes
    {
        /// <summary>
        /// A rendszeres bérkiegészítésen kívüli, de két havi GONY alapján esedékes juttatás teljes összege.
        /// </summary>
        /// <param name="NemAdoAlapDij">A személyi jövedelemadó körébe tartozó rész = Összeg-Alap</param>
        protected void EgyebJuttatasokDija(out decimal AdoAlapDij, out decimal AdoAlapDijEgyeniJarKot, out decimal AdoAlapDijEgyeniJarKotNemRendszeres, out decimal NemAdoAlapDij, out decimal KifizetendibenMegjeleno, out decimal Anyak4GyerErv)
        {
            // Every sum prefers the manual KeziAdoAlap/KeziOsszeg over the computed field, so
            // these totals assume EgyebJuttatasKiszamitas has already filled AdoAlap and OSSZEG
            // for each item; the first five outputs only count Osszevon1 items.
            AdoAlapDij = szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).Sum(e => e.KeziAdoAlap ?? e.AdoAlap);
            AdoAlapDijEgyeniJarKot = szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && e.EgyeniJarulekKoteles).Sum(e => e.KeziAdoAlap ?? e.AdoAlap);
            AdoAlapDijEgyeniJarKotNemRendszeres = szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && e.EgyeniJarulekKoteles && !e.Rendszeres).Sum(e => e.KeziAdoAlap ?? e.AdoAlap);
            // The non-taxable part is amount minus tax base per item, e.g. OSSZEG 100000 with
            // AdoAlap 80000 adds 20000.
            NemAdoAlapDij = szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).Sum(e => (e.KeziOsszeg ?? e.OSSZEG) - (e.KeziAdoAlap ?? e.AdoAlap));
            Anyak4GyerErv = szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && !e.Anyak4GyermekNEMErvenyesitheto).Sum(e => (e.KeziAdoAlap ?? e.AdoAlap));
            // Unlike the others, this total spans the six listed modes but keeps only items
            // flagged KifizetendoOsszegben, adding their full amount.
            KifizetendibenMegjeleno =
                szDB.SZEJUT
                .Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 || e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2 || e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3 || e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.FelszolgalasiDij4 || e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5 || e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Adomentes6)
                .Where(e => e.KifizetendoOsszegben)
                .Sum(e => e.KeziOsszeg ?? e.OSSZEG);
        }

        /// <summary>
        /// A paraméterben hivatkozott EKHOAlap az alanyi mentes/kötelezett, SZJA köteles/mentes, valamint az EGT tagságtól függetlenül már összeadódik és megjelenítésre kerül. Ciki!
        /// </summary>
        public string EgyebjutEKHOHaterEllenorzes(decimal EKHOAlap, SZEJUT AktualisSZEJUT)
        {
            // The current item is excluded from the running total, so re-checking an item already
            // saved does not count it twice.
            decimal EGYeddigMar = EddigiGonygyolitettEKHOAlap(AktualisSZEJUT);
            // The limit is the fixed 60000000 here, not szDB.EKHOFelsoHatara as in EKHOSzamfejtes;
            // amounts brought from elsewhere (HozottEKHO) also count toward it.
            if (EKHOAlap + EGYeddigMar + szDB.HozottEKHO > 60000000m)
            {
                // The message lists the limit, what is already settled (earlier EKHO plus
                // brought-in amount) and the remaining room, all formatted with no decimals.
                return String.Format("Az EKHO szerint adózó egyéb juttatás átlépi a megengedett keretet!\nEKHO határ:  {0}\nSzámfejtett:   {1}\nSzámfejthető: {2}", 60000000m.toStringHu(0), (EGYeddigMar + szDB.HozottEKHO).toStringHu(0), (60000000m - EGYeddigMar - szDB.HozottEKHO).toStringHu(0));
            }
            // No message means the new amount fits within the limit.
            return "";
        }

        /// <summary>
        /// Visszatérési érték a szigorúan ebben az évben számbavítandó vagyoni érték. Beleértve a megtermelt EKHOÁj összegét.
        /// Az aktuáluspédány nélkül számolja. Az EDDIG az ami eddig gondolkodás alapján elkönyvelt.
        /// </summary>
        public decimal EddigiGonygyolitettEKHOAlap(SZEJUT AktualisSZEJUT = null)
        {
            decimal EGtEEA;
            // Starts from the main EKHO income of the person's settlements returned for this
            // period.
            EGtEEA = Adatbazis.DB.AktualisSzamfejtesekSzemely(szDB.JOGVISZONY.SZEMELYAZ, 1, szDB.IDOSZAK)
                .Sum(k => k.EKHOsJovedelem);
            // Takes out the current settlement's own EKHOsJovedelem from that sum.
            EGtEEA -= szDB.EKHOsJovedelem;
            // Adds the EKHO income of every extra-benefit item across those settlements; the
            // null-coalesce turns a null sum into 0.
            EGtEEA += Adatbazis.DB.AktualisSzamfejtesekSzemely(szDB.JOGVISZONY.SZEMELYAZ, 1, szDB.IDOSZAK)
                .SelectMany(s => s.SZEJUT)
                .Sum(k => k.EKHOsJovedelem) ?? 0;
            // When an item is given, its own EKHO income is removed so the caller can add its new
            // value instead.
            if (AktualisSZEJUT != null)
                EGtEEA -= AktualisSZEJUT.EKHOsJovedelem ?? 0;
            return EGtEEA;
        }

        /// <summary>
        /// All outputs start at zero, so an early return or a branch that is not taken leaves those
        /// amounts at 0.
        /// </summary>
        protected void EKHOSzamfejtes(bool Jovedelemkent, decimal EKHOAlap, out decimal EKHOsJovedelem, out decimal EKHOEGTOsszeg, out decimal EKHONyugdijasOssszeg, out decimal EKHOSZJAMaganszemelyOszeg, out decimal EKHOMunkaadoOsszeg, out decimal EKHOTbJarulekMaganszemelyOsszeg)
        {
            EKHOsJovedelem = 0;
            EKHOEGTOsszeg = 0;
            EKHONyugdijasOssszeg = 0;
            EKHOSZJAMaganszemelyOszeg = 0;
            EKHOMunkaadoOsszeg = 0;
            EKHOTbJarulekMaganszemelyOsszeg = 0;
            decimal EGYeddigMar;
            if (Jovedelemkent)
            {
                // When the settlement does not use EKHO, all amounts stay zero.
                if (!szDB.EKHOSzerintAdozik) return;
                EGYeddigMar = EddigiGonygyolitettEKHOAlap();
                // Only the part of the base above NemEKHOSzerintAdozoOsszeg is EKHO income,
                // floored at 0.
                EKHOsJovedelem = (EKHOAlap - (szDB.NemEKHOSzerintAdozoOsszeg ?? 0)).HaNegativLegyenNulla();
                // Caps income so the yearly total stays within EKHOFelsoHatara, e.g. limit 1000,
                // earlier 700, brought 100, new 300 gives 1100 > 1000, so income becomes
                // 1000-700-100 = 200; a missing limit counts as 0.
                if (EKHOsJovedelem + EGYeddigMar + szDB.HozottEKHO > (szDB.EKHOFelsoHatara ?? 0))
                {
                    EKHOsJovedelem = ((szDB.EKHOFelsoHatara??0) - EGYeddigMar - szDB.HozottEKHO).HaNegativLegyenNulla();
                }
            }
            else
            {
                // Outside income mode the base is taken as is, without the limit or the
                // NemEKHOSzerintAdozoOsszeg deduction.
                EKHOsJovedelem = EKHOAlap;
            }
            //EGT tag nem ekho köteles, a magánszemélye is mentes, a munkáltatót sem terheli ekho fizetés
            if (szDB.EGTTag)
            {
                // Exactly one of the three employee-side branches runs: EGT member, pensioner, or
                // the default pair of 9.5% and 5.5% shares.
                EKHOEGTOsszeg = EKHOsJovedelem * 9.5m / 100;
            }
            else if (this.Nyugdijas())
            {
                EKHONyugdijasOssszeg = EKHOsJovedelem * Allando.EKHONyugdijasKulcsSzazalek(honap) / 100;
            }
            else
            {
                EKHOSZJAMaganszemelyOszeg = EKHOsJovedelem * 9.5m / 100;
                EKHOTbJarulekMaganszemelyOsszeg = EKHOsJovedelem * 5.5m / 100;
            }
            //hivatásos sportoló nem terütl munkáltatóra sem ekho költség: Nem EGT, SZJA köteles, nyugdíjas munkavállaló
            if (!HivatasossportolokentAdozik && !szDB.EGTTag && !this.Nyugdijas())
            {
                // The employer share is charged only when the person is neither a professional
                // sportsperson, an EGT member nor a pensioner.
                EKHOMunkaadoOsszeg = EKHOsJovedelem * Allando.EKHOMunkaadotTerheloKulcsSzazalek(honap) / 100;
                //figyelni kell a decemberi elszámolásban a 2 hónapos elcsúszásra:
                if (honap >= 9 && honap <= 12)
                {
                    // For months 9 to 12 the employer amount is added to
                    // EKHOMunkaadoOsszegIdeiglenes and the returned value is set to 0, so it is
                    // accumulated on the record rather than reported this month.
                    szDB.EKHOMunkaadoOsszegIdeiglenes =
                        szDB.EKHOMunkaadoOsszegIdeiglenes + EKHOMunkaadoOsszeg;
                    EKHOMunkaadoOsszeg = 0;
                }
            }
        }

        public bool HivatasossportolokentAdozik
        {
            get
            {
                // True only when both EKHOSzerintAdozik and EKHOHivatasosSportolo are true; null
                // counts as false.
                bool retVal = false;
                if (szDB.EKHOSzerintAdozik == true)
                {
                    if (szDB.EKHOHivatasosSportolo == true)
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Szigorúan csak foglalkoztatási minőség alapján állapítja meg a nyugdíjas voltot, útjelentési szabályt figyelembe veszi ha kérik
        /// </summary>
        public bool Nyugdijas(bool SzuneteltetestFigyelemebeVesz = false)
        {
            // Delegates to the static overload over this settlement's record.
            return Nyugdijas(szDB, SzuneteltetestFigyelemebeVesz);
        }
        /// <summary>
        /// Alkalmazott és nyugdíjas?
        /// </summary>
        public bool NyugdijasAlkalmazott
        {
            get
            {
                return NyugdijasAlkalmazottF(szDB);
            }
        }
        public static bool NyugdijasAlkalmazottF(SZAMFEJT sz)
        {
            // Requires both the employee type derived from FOGJEL and the pensioner employment
            // mode.
            return TipusJellegbol(sz.FOGJEL) == Tipus.Alkalmazott && Nyugdijas(sz);
        }
        public static bool Nyugdijas(SZAMFEJT sz, bool SzuneteltetestFigyelemebeVesz = false)
        {
            // Pensioner status depends only on FOGMOD being Nyugdijas3.
            if (sz.FOGMOD != Allando.FoglalkoztatasModja.Nyugdijas3)
                return false;
            // The suspension check applies only on request and when the suspension flag is set,
            // and the settlement period overlaps the suspension period.
            if (SzuneteltetestFigyelemebeVesz && sz.NyugdijasIdoszakSzuneteltetes && Segedeszkoz.VanAtfedesazIdoszakokKozott(sz.SzamfejtesKezdet, sz.SzamfejtesVeg, sz.NyugdijasIdoszakSzunetKezdet, sz.NyugdijasIdoszakSzunetVeg))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Kiszámítja egy EGYELOIRAs élőfej és SZEJUT elem összetartozó pároshoz kötődő összeget.
        /// </summary>
        public decimal EgyebJuttatasKiszamitas(SZEJUT szejut)
        {
            // A null item is logged and yields 0 without touching any state.
            if (szejut == null)
            {
                log.Debug("EgyebJuttatasKiszamitas hívás null EGYEBJUT-al");
                return 0;
            }
            // Manual values override computed ones as the starting point of every branch.
            decimal EJOsszeg = szejut.KeziOsszeg ?? szejut.OSSZEG;
            decimal EJAdoAlap = szejut.KeziAdoAlap ?? szejut.AdoAlap;
            decimal EJBerenKVOsszeg = szejut.KeziBerenKivuliOsszeg ?? szejut.BerenKivuliOsszeg;
            if (szejut.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3)
            {
                decimal EredetiBerenkivuliOsszeg;
                if (szejut.HaviBerenkivuli == false)
                {
                    // The earlier off-wage amount for the same EGYEBAZ, counting items with a
                    // lower ID or an earlier IDOSZAK than honap, is computed once and cached in
                    // GongyolitettBerenKivuliOsszeg by the assignment inside the null-coalesce.
                    EredetiBerenkivuliOsszeg = szejut.GongyolitettBerenKivuliOsszeg ?? (szejut.GongyolitettBerenKivuliOsszeg = (elozoEsEhaviEgyebJuttatasok.Where(e => e.EGYEBAZ == szejut.EGYEBAZ && (e.ID < szejut.ID || e.SZAMFEJT.IDOSZAK < honap)).Sum(e => (e.KeziOsszeg ?? e.OSSZEG) - (e.KeziAdoAlap ?? e.AdoAlap)))) ?? 0;
                }
                else
                {
                    // For monthly items the used amount is the sum of positive amount-minus-base
                    // differences over this settlement's items only.
                    EredetiBerenkivuliOsszeg = szDB.SZEJUT.Where(e => (e.KeziOsszeg ?? e.OSSZEG) - (e.KeziAdoAlap ?? e.AdoAlap) > 0).Sum(e => (e.KeziOsszeg ?? e.OSSZEG) - (e.KeziAdoAlap ?? e.AdoAlap));
                }
                if (szejut.TermeszetbeniTipus == Allando.TermeszetbeniTipus.EgyesMeghatarozott3 || szejut.TermeszetbeniTipus == Allando.TermeszetbeniTipus.Egyeb4)
                {
                    // For these two non-cash types no part is off-wage, so the whole amount
                    // becomes the tax base below.
                    EJBerenKVOsszeg = 0;
                }
                else
                {
                    // Remaining room under the fixed forint cap after earlier use, floored at 0.
                    decimal EredetiBerenkivuliOsszegFix = (szejut.BerenKivuliErthatFT ?? 0) - EredetiBerenkivuliOsszeg;
                    if (EredetiBerenkivuliOsszegFix < 0)
                        EredetiBerenkivuliOsszegFix = 0;
                    // Remaining room under the percentage-of-minimum-wage cap, floored at 0.
                    decimal EredetiBerenkivuliOsszegMinimalBerSzazalek = Allando.MinimalBer(1) * (szejut.BerenKivuliErthatSzaz ?? 0) / 100 - EredetiBerenkivuliOsszeg;
                    if (EredetiBerenkivuliOsszegMinimalBerSzazalek < 0)
                        EredetiBerenkivuliOsszegMinimalBerSzazalek = 0;
                    // With no forint cap the percentage room is used; with no percentage room the
                    // forint room is used; otherwise the smaller, e.g. forint room 70000 and
                    // percentage room 50000 give 50000.
                    if ((szejut.BerenKivuliErthatFT ?? 0) == 0)
                    {
                        EJBerenKVOsszeg = EredetiBerenkivuliOsszegMinimalBerSzazalek;
                    }
                    else if (EredetiBerenkivuliOsszegMinimalBerSzazalek == 0)
                    {
                        EJBerenKVOsszeg = EredetiBerenkivuliOsszegFix;
                    }
                    else
                    {
                        EJBerenKVOsszeg = Math.Min(EredetiBerenkivuliOsszegFix, EredetiBerenkivuliOsszegMinimalBerSzazalek);
                    }

                    //max-olni kell a felszólgálási díjjal csökkentetett összeggel
                    if (EJBerenKVOsszeg > EJOsszeg)
                    {
                        // The off-wage part can never exceed the item amount.
                        EJBerenKVOsszeg = EJOsszeg;
                    }
                }
                // The yearly allowance is prorated by the calendar-day share of employment, except
                // when the employee left with the Elhunyt11 exit reason, where the full value
                // stays.
                decimal BssKedvezmeny = 450000;
                if (!(szDB.Kilepes.HasValue && szDB.JOGVISZONY.KILEPOK.ToString() == Allando.KilepesOk.Elhunyt11))
                {
                    decimal NaptariNapArany = Segedeszkoz.NaptariNapAranyEv(szDB.Belepes, szDB.Kilepes);
                    BssKedvezmeny = ClassExtensions.MyExtensions.Kerekit(BssKedvezmeny * NaptariNapArany);
                }
                // The allowance already used is the non-taxable part of earlier SZEPKartya2
                // non-cash items, ordered the same way as in the cached sum above.
                decimal EgyebJutBerenKivuliHavioEsAjandEre = elozoEsEhaviEgyebJuttatasok.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3 && e.TermeszetbeniTipus == Allando.TermeszetbeniTipus.SZEPKartya2 && (e.ID < szejut.ID || e.SZAMFEJT.IDOSZAK < honap)).ToList().Sum(sze => (sze.KeziOsszeg ?? sze.OSSZEG) - (sze.KeziAdoAlap ?? sze.AdoAlap));
                //korlátok ⇒
                if (BssKedvezmeny - EgyebJutBerenKivuliHavioEsAjandEre < EJBerenKVOsszeg)
                {
                    // If the remaining allowance is smaller, the off-wage part is cut to it, e.g.
                    // 450000 prorated by 0.5 gives 225000, minus 200000 used gives 25000, so 40000
                    // becomes 25000; a negative remainder becomes 0.
                    EJBerenKVOsszeg = BssKedvezmeny - EgyebJutBerenKivuliHavioEsAjandEre;
                    EJBerenKVOsszeg = EJBerenKVOsszeg.HaNegativLegyenNulla();
                }
                // Whatever is not off-wage is taxable, floored at 0.
                EJAdoAlap = EJOsszeg - EJBerenKVOsszeg;
                if (EJAdoAlap < 0)
                    EJAdoAlap = 0;
            }
            else if (szejut.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2 || szejut.SzamitasiMod == Allando.EgyebjutSzamitasiMod.FelszolgalasiDij4 || szejut.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5)
            {
                // These modes tax the full amount.
                EJAdoAlap = EJOsszeg;
            }
            else if (szejut.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Adomentes6)
            {
                // The tax-free mode keeps the amount but has a zero tax base.
                EJAdoAlap = 0;
            }
            else if (szejut.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1)
            {
                decimal EGYBrutto1, EGYBrutto2;
                if (szejut.LevonhatoEUR != null && szejut.LevonhatoEUR > 0)
                {
                    // In the euro case the amount itself is recomputed as exchange rate times
                    // EURO, replacing any manual amount.
                    EGYBrutto1 = EJOsszeg = (szejut.ARFOLYAM ?? 0) * (szejut.EURO ?? 0);
                    // Days default to 1; a null product becomes 0.
                    decimal EGYsum = (szejut.NAP ?? 1) * (szejut.ARFOLYAM ?? 0) * szejut.LevonhatoEUR ?? 0;
                    EGYBrutto2 = EGYBrutto1 - EGYsum;
                    decimal EGYBrutto3 = EGYBrutto1 - (EGYBrutto1 * (szejut.LevonhatoSzazalek ?? 0) / 100);
                    if ((szejut.LevonhatoSzazalek ?? 0) != 0)
                    {
                        // With both deductions present the larger base, i.e. the smaller
                        // deduction, wins, e.g. 40000 with a 24000 day deduction gives 16000 and
                        // with 50% gives 20000, so 20000.
                        EJAdoAlap = Math.Max(EGYBrutto2, EGYBrutto3);
                    }
                    else
                    {
                        EJAdoAlap = EGYBrutto2;
                    }
                }
                else if (szejut.LevonhatoFT != null && szejut.LevonhatoFT > 0)
                {
                    // Same rule as the euro case but in forints on the existing amount.
                    EGYBrutto1 = EJOsszeg - ((szejut.NAP ?? 1) * szejut.LevonhatoFT ?? 0);
                    EGYBrutto2 = EJOsszeg - (EJOsszeg * (szejut.LevonhatoSzazalek ?? 0) / 100);
                    if ((szejut.LevonhatoSzazalek ?? 0) != 0)
                    {
                        EJAdoAlap = Math.Max(EGYBrutto1, EGYBrutto2);
                    }
                    else
                    {
                        EJAdoAlap = EGYBrutto1;
                    }
                }
                else if (szejut.LevonhatoSzazalek != null && szejut.LevonhatoSzazalek > 0)
                {
                    EJAdoAlap = EJOsszeg - (EJOsszeg * (szejut.LevonhatoSzazalek ?? 0) / 100);
                }
                else if (this is SzamfejtesEgyeb)
                {
                    // Without any deduction settings, settlements of type SzamfejtesEgyeb deduct
                    // the cost share OnalloTevKoltseghanyad from their own settlement.
                    EJAdoAlap = EJOsszeg - EJOsszeg * szejut.SZAMFEJT.OnalloTevKoltseghanyad / 100;
                }
                else
                {
                    EJAdoAlap = EJOsszeg;
                }
                // Osszevon1 items never keep an off-wage part and never have a negative base.
                if (EJAdoAlap < 0) EJAdoAlap = 0;
                EJBerenKVOsszeg = 0;
            }
            else
            {
                // An unknown mode is only logged; the values read at the start are written back
                // unchanged apart from rounding.
                log.DebugFormat("Nem értelmezhető egyéb juttatás számítási mód:{0}", szejut.SzamitasiMod);
            }
            // Only the computed fields are rounded and stored; manual Kezi values remain and still
            // take precedence in later sums.
            szejut.OSSZEG = ClassExtensions.MyExtensions.Kerekit(EJOsszeg);
            szejut.AdoAlap = ClassExtensions.MyExtensions.Kerekit(EJAdoAlap);
            szejut.BerenKivuliOsszeg = ClassExtensions.MyExtensions.Kerekit(EJBerenKVOsszeg);
            return szejut.OSSZEG;
        }

        /// <summary>
        /// A rendszeres bérkiegészítésen kívüli, de két havi GONY alapján esedékes levonás teljes összege.
        /// </summary>
        /// <param name="NemAdoAlapDij">A személyi jövedelemadó körébe tartozó rész = Összeg-Alap</param>
        protected void LevonasokDija(out decimal AdoAlapDij, out decimal NemAdoAlapDij)
        {
            // Splits actual deductions TENYLEV by whether they reduce the tax base; an empty or
            // all-null set gives 0.
            AdoAlapDij = szDB.SZLEVON.Where(l => l.AdoalapotCsokkenti).Sum(l => l.TENYLEV) ?? 0;
            NemAdoAlapDij = szDB.SZLEVON.Where(l => !l.AdoalapotCsokkenti).Sum(l => l.TENYLEV) ?? 0;
        }

        /// <summary>
        /// Termeszetbeneszamfejtesben, a dolgozó rövididejű biztosítottságától, illetve a terület bázishoz számításnál összetettebb algoritmus poszt-felülbírálhatja!
        /// </summary>
        protected virtual decimal TermEgeszsegBiztositasiJarulek(decimal TermEgeszsegBiztositasiJarulekAlap)
        {
            // Default flat 4% of the base; subclasses may override it.
            return TermEgeszsegBiztositasiJarulekAlap * 4 / 100;
        }

        /// <summary>
        /// Termeszetbeneszamfejtesben, a dolgozó rövididejű biztosítottságától, illetve a terület bázishoz számításnál összetettebb algoritmus poszt-felülbírálhatja!
        /// </summary>
        protected virtual decimal PenzbeliEgeszsegBiztositasiJarulek(decimal PenzbeliEgeszsegBiztositasiJarulekAlap)
        {
            // Default flat 3% of the base; subclasses may override it.
            return PenzbeliEgeszsegBiztositasiJarulekAlap * 3 / 100;
        }
    }
}

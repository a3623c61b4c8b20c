/*
 * Works out, for the settlement held in szDB, the KIVA amounts and the contribution-base figures
 * taken from the month's pay. Each KIVA_ method checks data in szDB, caps BruttoAlap at its own
 * maximum, returns 10% of the capped base, rounded, through the ref Kedvezmeny, and writes that
 * amount and the capped base (KIVAKedvAlap) back to szDB; a false return leaves Kedvezmeny
 * unchanged. JarulekAlapMinimum uses the static NemKellAlkalmazniMinimumJarulekAlapot checks to
 * decide whether a minimum base applies, and if it does, prorates it for absences and exits. The
 * TbJarulekAlap override and TBJ56ABiztFogljarulekAlap both use that rounded minimum. The other
 * public methods cap yearly overtime hours, merge same-month advance settlements into szDB, and
 * count M and U days from the company and personal calendars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ClassExtensions;
using static Ber.Adatbazis;

namespace Ber
{
    public partial class SzamfejtesAlkalmazott : Szamfejtes
    {
        // 2019.01.01-től KIVÁ-s kedvezmények
        private bool KIVA_GyedetKoveto3GYKedv(ref decimal? Kedvezmeny, decimal BruttoAlap)
        {
            // The flag must be set, and the window must overlap the period. A missing start falls
            // back to Belepes and a missing end to TavoliJovo. The cap then depends on the
            // MegkezdettEvKulonbseg from the window start to szamfejtesKezdet: above 3 gives
            // nothing, exactly 3 gives 50000, and up to 2 gives 100000.
            if (!szDB.GyedetKoveto3GYKedv)
            {
                return false;
            }

            if ((szDB.GyedetKoveto3GYKedvDatumtol ?? szDB.Belepes) > SzamfejtesVeg)
            {
                return false;
            }

            if ((szDB.GyedetKoveto3GYKedvDatumig ?? Segedeszkoz.TavoliJovo) < SzamfejtesKezdet)
            {
                return false;
            }

            decimal max = 0m;
            // The year difference is computed three times from the same inputs, so the cap and the
            // target field below always follow the same tier.
            if (Segedeszkoz.MegkezdettEvKulonbseg((DateTime)(szDB.GyedetKoveto3GYKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) > 3)
            {
                return false;
            }

            if (Segedeszkoz.MegkezdettEvKulonbseg((DateTime)(szDB.GyedetKoveto3GYKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) > 2)
            {
                max = 50000m;
            }
            else 
            {
                max = 100000m;
            }

            // The cap is scaled to the weekly hours against 40. For example, tier 100000 with
            // HetiMunkaidoAranyositashozMaxal() = 20 gives 50000, so a BruttoAlap of 300000 yields
            // Kedvezmeny 5000 and KIVAKedvAlap 50000.
            max = max * HetiMunkaidoAranyositashozMaxal() / 40m;

            Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();
            szDB.KIVAKedvAlap = (Math.Min(BruttoAlap, max)).Kerekit();

            // The amount goes into only one of the two fields, chosen by the same "more than 2"
            // test that picked the 50000 cap.
            if (Segedeszkoz.MegkezdettEvKulonbseg((DateTime)(szDB.GyedetKoveto3GYKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) > 2)
            {
                szDB.KIVAGyedetKoveto3GY3EvKedvOsszeg = Kedvezmeny;
            }
            else
            {
                szDB.KIVAGyedetKoveto3GY2EvKedvOsszeg = Kedvezmeny;
            }
            
            return true;
        }

        private bool KIVA_DoktorjeloltekUtaniKedv(ref decimal? Kedvezmeny, decimal BruttoAlap)
        {
            // Only the window start is checked here, with no end date and no year limit. The cap
            // is a fixed 100000 and is not scaled by weekly hours, so a BruttoAlap of 80000 gives
            // 8000 and one of 150000 gives 10000.
            if (!szDB.DoktorjeloltUtaniKedv)
            {
                return false;
            }

            if ((szDB.DoktorjeloltUtaniKedvDatumtol ?? szDB.Belepes) > szamfejtesVeg)
            {
                return false;
            }

            decimal max = 100000m; 
            Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();
            szDB.KIVADoktorjeloltUtaniKedvOsszeg = Kedvezmeny; 
            szDB.KIVAKedvAlap = (Math.Min(BruttoAlap, max)).Kerekit();
            return true;
        }

        private bool KIVA_KutatokUtaniKedv(ref decimal? Kedvezmeny, decimal BruttoAlap)
        {
            // This follows the same pattern as the previous method with a fixed cap of 500000. For
            // example, a BruttoAlap of 600000 is capped to 500000, giving 50000.
            if (!szDB.KutatokUtaniKedv)
            {
                return false;
            }

            if ((szDB.KutatokUtaniKedvDatumtol ?? szDB.Belepes) > szamfejtesVeg)
            {
                return false;
            }

            decimal max = 500000m; 
            Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();
            szDB.KIVAKutatokUtaniKedvOsszeg = Kedvezmeny; 
            szDB.KIVAKedvAlap = (Math.Min(BruttoAlap, max)).Kerekit();
            return true;
        }

        private bool KIVA_MunkaeroPiacraKedv(ref decimal? Kedvezmeny, decimal BruttoAlap)
        {
            // This has two tiers taken from Allando constants. A year difference up to 2 uses the
            // first maximum and writes KIVAMunkaeroPiacraKedv1Osszeg. A difference of exactly 3
            // uses the second and writes KIVAMunkaeroPiacraKedv2Osszeg. Anything later returns
            // false before anything is written.
            if (!szDB.MunkaeroPiacraKedv)
            {
                return false;
            }

            if ((szDB.MunkaeroPiacraKedvDatumtol ?? szDB.Belepes) > SzamfejtesVeg)
            {
                return false;
            }

            if ((szDB.MunkaeroPiacraKedvDatumig ?? Segedeszkoz.TavoliJovo) < SzamfejtesKezdet)
            {
                return false;
            }

            decimal max = 0m;

            if (Segedeszkoz.MegkezdettEvKulonbseg((DateTime)(szDB.MunkaeroPiacraKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 2)
            {
                max = Allando.KIVAKedv_MunkaeroPiacraKedvMaximum2Ev;
                Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
                Kedvezmeny = Kedvezmeny.Kerekit();
                szDB.KIVAMunkaeroPiacraKedv1Osszeg = Kedvezmeny;
            }
            else if (Segedeszkoz.MegkezdettEvKulonbseg((DateTime)(szDB.MunkaeroPiacraKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 3)
            {
                max = Allando.KIVAKedv_MunkaeroPiacraKedvMaximum3Ev;
                Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
                Kedvezmeny = Kedvezmeny.Kerekit();
                szDB.KIVAMunkaeroPiacraKedv2Osszeg = Kedvezmeny;
            }
            else 
            {
                return false;
            }

            // The capped base is written after the branch so it uses whichever max the chosen tier
            // set.
            szDB.KIVAKedvAlap = (Math.Min(BruttoAlap, max)).Kerekit();
            return true;
        }

        private bool KIVA_MunkaeroPiacra3GyerKedv(ref decimal? Kedvezmeny, decimal BruttoAlap)
        {
            // This uses the same shape with wider tiers: a year difference up to 3 uses Maximum3Ev
            // and the ...1KedvOsszeg field, and 4 or 5 uses Maximum5Ev and the ...2KedvOsszeg
            // field. Beyond 5 it returns false.
            if (!szDB.MunkaeroPiacra3GyerKedv)
            {
                return false;
            }

            if ((szDB.MunkaeroPiacra3GyerKedvDatumtol ?? szDB.Belepes) > SzamfejtesVeg)
            {
                return false;
            }

            if ((szDB.MunkaeroPiacra3GyerKedvDatumig ?? Segedeszkoz.TavoliJovo) < SzamfejtesKezdet)
            {
                return false;
            }

            decimal max = 0m; 
            if (Segedeszkoz.MegkezdettEvKulonbseg((DateTime)(szDB.MunkaeroPiacra3GyerKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 3)
            {
                max = Allando.KIVAKedv_MunkaeroPiacra3GyerKedvMaximum3Ev;
                Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
                Kedvezmeny = Kedvezmeny.Kerekit();
                szDB.KIVAMunkaeroPiacra3Gyer1KedvOsszeg = Kedvezmeny;
            }
            else if (Segedeszkoz.MegkezdettEvKulonbseg((DateTime)(szDB.MunkaeroPiacra3GyerKedvDatumtol ?? szDB.Belepes), szamfejtesKezdet) <= 5)
            {
                max = Allando.KIVAKedv_MunkaeroPiacra3GyerKedvMaximum5Ev;
                Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
                Kedvezmeny = Kedvezmeny.Kerekit();
                szDB.KIVAMunkaeroPiacra3Gyer2KedvOsszeg = Kedvezmeny;
            }
            else
            {
                return false;
            }

            szDB.KIVAKedvAlap = (Math.Min(BruttoAlap, max)).Kerekit();
            return true;
        }

        private bool KIVA_SzakkepzetsegetNemIgenyloEsMg(ref decimal? Kedvezmeny, decimal BruttoAlap)
        {
            // Eligibility here comes only from the FEOR codes checked in
            // FEOR9vagyMezogazdasagiAzEgeszHonapban, with no flag or date window. That check also
            // reports whether a code starting with "9" was seen, and the result is stored in
            // FEOR9esKedvezmeny.
            bool MezogazdasagiKedv = false;
            if (!FEOR9vagyMezogazdasagiAzEgeszHonapban(ref MezogazdasagiKedv))
            {
                return false;
            }

            decimal max = Allando.KIVAKedv_SzakkepzetsegetNemIgenyloKedvMaximum;
            Kedvezmeny = (decimal)(Math.Min(BruttoAlap, max)) * 10 / 100;
            Kedvezmeny = Kedvezmeny.Kerekit();
            szDB.KIVAKedvAlap = (Math.Min(BruttoAlap, max)).Kerekit();
            szDB.KIVASzakkepzNemIgenyloMunkKedvOsszeg = Kedvezmeny;
            szDB.FEOR9esKedvezmeny = MezogazdasagiKedv;
            return true;
        }

        private decimal? TBJ56ABiztFogljarulekAlap()
        {
            // The result stays null unless Szamfejtes.TBJ56ASzerint() holds. For
            // NyugdijasAlkalmazott it is 0.
            decimal? result = null;
            if (Szamfejtes.TBJ56ASzerint())
            {
                if (NyugdijasAlkalmazott)
                {
                    decimal? JFA = default(decimal);
                    result = JFA;
                }
                else
                {
                    decimal TbAlapOsszesenKerekitettMinimummal = JarulekAlapMinimum().Kerekit();
                    // The pay components are summed with EKHO income taken out. For example,
                    // components of 250000 with EKHOsJovedelem 50000 give 200000.
                    result = OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.NemRendszeresJovedelemDijaNyugdijJarKoteles + szDB.NemRendszeresJovedelemDijaTbJarKoteles
                        + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - szDB.EKHOsJovedelem;
                    // The minimum is compared with the sum including EKHO income. Continuing the
                    // example, a minimum of 260000 against 250000 sets
                    // INTCegetTerheloTbJarulekAlap to 10000 and raises the result to 210000.
                    if (TbAlapOsszesenKerekitettMinimummal > (result ?? 0m) + szDB.EKHOsJovedelem)
                    {
                        szDB.INTCegetTerheloTbJarulekAlap = (TbAlapOsszesenKerekitettMinimummal - (result ?? 0m) - szDB.EKHOsJovedelem).HaNegativLegyenNulla();
                        result = (TbAlapOsszesenKerekitettMinimummal - szDB.EKHOsJovedelem).HaNegativLegyenNulla();
                    }
                    else
                    {
                        // The field is cleared when no top-up is needed, so a value from an
                        // earlier calculation does not remain.
                        szDB.INTCegetTerheloTbJarulekAlap = null;
                    }
                }
            }
            return result;
        }

        private bool FEOR9vagyMezogazdasagiAzEgeszHonapban(ref bool MezogazdasagiKedv)
        {
            // Job rows are walked in MEDDIG order, and rows ending before the period are skipped.
            // Every remaining code must start with "9" or "61" or equal "7333" or "8421". The
            // first row that fails sets OK to false and stops the loop.
            MezogazdasagiKedv = false;
            bool OK = true;
            bool TeljesenMegvan = false;
            foreach (EMUNKAKOR row in szDB.JOGVISZONY.EMUNKAKOR.OrderBy(e => e.MEDDIG))
            {
                if (row.MEDDIG < szamfejtesKezdet)
                {
                    continue;
                }

                // TeljesenMegvan records that some row reaches the period end. If none does, the
                // current FEOR code is also checked below.
                if (row.MEDDIG >= szamfejtesVeg)
                {
                    TeljesenMegvan = true;
                }

                if (row.FEORSZAM.Left(1) == "9")
                {
                    MezogazdasagiKedv = true;
                }

                if (row.FEORSZAM.Left(1) != "9" && row.FEORSZAM.Left(2) != "61" && row.FEORSZAM != "7333" && row.FEORSZAM != "8421")
                {
                    OK = false;
                    break;
                }
            }
            
            if (!TeljesenMegvan && OK)
            {
                // FEORSzamRegi is used only when FEORSzam is the empty string. For example, if the
                // last row ends mid-month with a "9" code, this stored code must also pass.
                string Feorszam = szDB.FEORSzam != "" ? szDB.FEORSzam : szDB.FEORSzamRegi;
                if (Feorszam.Left(1) != "9" && Feorszam.Left(2) != "61" && Feorszam != "7333" && Feorszam != "8421")
                {
                    OK = false;
                }

                if (Feorszam.Left(1) == "9")
                {
                    MezogazdasagiKedv = true;
                }
            }
            return OK;
        }

        public decimal MaxTulorakSzama()
        {
            // The yearly limit comes from the employment record, then from the company MAXTORA,
            // and then defaults to 250. A stored 0 is also replaced by 250.
            decimal MaxTulora = szDB.JOGVISZONY.MaximalisEvesTulorakSzama ?? (Adatbazis.DB.vallalat.MAXTORA ?? 250);
            if (MaxTulora == 0)
            {
                MaxTulora = 250;
            }

            // The interval is clipped to both the current year and the employment dates. A missing
            // Kilepes counts as TavoliJovo.
            DateTime Kezdet = Segedeszkoz.Kesobbi(Allando.EvElsoNapja, szDB.Belepes);
            DateTime Veg = Segedeszkoz.Korabbi(Allando.EvUtolsoNapja, szDB.Kilepes ?? Segedeszkoz.TavoliJovo);

            List<Segedeszkoz.OsszefuzottHistory> minden = Segedeszkoz.OsszefuzMunkaido(szDB.JOGVISZONY, Kezdet, Veg);
            decimal Munkanapok = 0m;
            foreach (Segedeszkoz.OsszefuzottHistory sor in minden)
            {
                // Each working-time segment adds its share of the limit as days × (Ertek/5) /
                // 2920. A full year of 365 days at Ertek 40 gives 365 × 8 / 2920 = 1, which is the
                // whole 250. At Ertek 20 the result is 125.
                Munkanapok += MaxTulora * (Segedeszkoz.NaptariNapokSzama(sor.Kezdet, sor.Veg) * (sor.Ertek / 5) / 2920);
            }

            return Munkanapok;
        }

        public void BerelolegBedolgozasa()
        {
            // HOKOZI settlements take no advances. The query returns the same month's settlements
            // for this JOGAZON.
            if (szDB.HOKOZI)
            {
                return;
            }

            var IQ = Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGAZON, honap, honap);

            int levonasSOrsorend = 1000000; // előleg levonásnak gigantikus nagy sorrend-je van, hogy biztos, hogy utána következzenek a többi levonás előfordulása
            
            foreach (SZAMFEJT eloleg in IQ)
            {
                SZLEVON szb = new SZLEVON();
                Levonas LevRow = Adatbazis.DB.DbForintBer.Levonas.FirstOrDefault(l => l.LEVAZON == eloleg.BerelolegLevonasAzonosito);
                // An advance whose deduction type is not found in Levonas gets no deduction row,
                // but its SZEJUT, SZNEMREND and SZTBEL rows are still cloned below.
                if (LevRow != null)
                {
                    szb.LEVAZON = LevRow.LEVAZON;
                    szb.Sorrend = levonasSOrsorend;
                    // Each later advance is given a sort order 1000 higher, so advances keep the
                    // query's order: 1000000, 1001000, 1002000, and so on.
                    levonasSOrsorend += 1000;
                    szb.AdoalapotCsokkenti = LevRow.ADOACSOKK ?? false;
                    szb.NemKevesebbOregNyugdij = LevRow.KIFKORLAT ?? false;
                    szb.BruttoNettoKifiz = LevRow.BRUNET;
                    szb.AdatlapSor = LevRow.ADLAPSOR;
                    szb.LEVFT = (decimal)(eloleg.KifizetedoOsszeg ?? 0m);
                    szb.BerelolegLevonasa = true;
                    // Zero amounts, including a null KifizetedoOsszeg, add no deduction row.
                    if (szb.LEVFT != 0)
                    {
                        szDB.SZLEVON.Add(szb);
                    }
                }

                foreach (SZEJUT szef in eloleg.SZEJUT)
                {
                    // The Clone() result is what gets added, rather than the advance's own child
                    // row.
                    SZEJUT leef = (SZEJUT)szef.Clone();
                    szDB.SZEJUT.Add(leef);
                }

                foreach (SZNEMREND szn in eloleg.SZNEMREND)
                {
                    SZNEMREND ner = (SZNEMREND)szn.Clone();
                    szDB.SZNEMREND.Add(ner);
                }

                foreach (SZTBEL sztb in eloleg.SZTBEL)
                {
                    SZTBEL sztbi = (SZTBEL)sztb.Clone();
                    szDB.SZTBEL.Add(sztbi);                    
                }
            }
            // The database is saved once, after every advance has been merged.
            Adatbazis.DB.SaveDB();
        }

        private decimal EKHOKorrigalasTbJarulekKtelesJutalom()
        {
            // Without EKHO the amount is returned unchanged.
            decimal Outvalue = szDB.NemRendszeresJovedelemDijaTbJarKotelesJutalom;
            if (szDB.EKHOSzerintAdozik)
            {
                // With EKHO, the amount is limited to the room left under
                // NemEKHOSzerintAdozoOsszeg. For example, a TbJarulekAlap of 300000 plus EKHO of
                // 100000 minus a jutalom of 50000 gives 350000. A limit of 380000 then leaves
                // 30000, and the minimum of that and 50000 is 30000.
                decimal osszeg = szDB.TbJarulekAlap + (decimal)(szDB.EKHOsJovedelem) - szDB.NemRendszeresJovedelemDijaTbJarKotelesJutalom;
                Outvalue = Math.Min(((szDB.NemEKHOSzerintAdozoOsszeg ?? 0) - osszeg).HaNegativLegyenNulla(), szDB.NemRendszeresJovedelemDijaTbJarKotelesJutalom);
            }

            return Outvalue;
        }

        protected override decimal TbJarulekAlap(decimal minimumAlap = 0m, bool hasznalKulfoldiJarulekalapot = true)
        {
            // The caller's minimumAlap is always replaced by the rounded JarulekAlapMinimum(), and
            // the result of the base method is rounded again.
            minimumAlap = JarulekAlapMinimum().Kerekit();
            return base.TbJarulekAlap(minimumAlap, hasznalKulfoldiJarulekalapot).Kerekit();
        }

        public static bool NemKellAlkalmazniMinimumJarulekAlapot(SZAMFEJT sz)
        {
            // Ha rajta van a GYED alatti munkavégzés, akkor ne alkalmazzuk a minimum járulékalapot
            if (!AlkalmazniKellMinimumJarAlapot(sz.JOGVISZONY.GYEDMelletiMunkavegzes, sz.JOGVISZONY.GYEDMelletiMunkavegzesDatumTol, sz.JOGVISZONY.GYEDMelletiMunkavegzesDatumIg, sz))
            {
                // Each check that finds a reason returns true at once, so the order of the checks
                // does not change the result.
                return true;
            }

            // Ha rajta van a GYES alatti munkavégzés, akkor ne alkalmazzuk a minimum járulékalapot.
            if (!AlkalmazniKellMinimumJarAlapot(sz.JOGVISZONY.GYESMelletiMunkavegzes, sz.JOGVISZONY.GYESMelletiMunkavegzesDatumTol, sz.JOGVISZONY.GYESMelletiMunkavegzesDatumIg, sz))
            {
                return true;
            }

            // A null OrokdijMelletiMunkavegzes is treated as false, so that window is ignored.
            if (!AlkalmazniKellMinimumJarAlapot(sz.JOGVISZONY.OrokdijMelletiMunkavegzes ?? false, sz.JOGVISZONY.OrokdijMelletiMunkavegzesDatumTol, sz.JOGVISZONY.OrokdijMelletiMunkavegzesDatumIg, sz))
            {
                return true;
            }

            // Here a non-empty reason text acts as the flag for its date window.
            if (!AlkalmazniKellMinimumJarAlapot(sz.JOGVISZONY.JarulekFizAlsoHatarNemAlkalmazottOk.NotNullOrEmpty(), sz.JOGVISZONY.JarulekFizAlsoHatarNemAlkalmazottDatumTol, sz.JOGVISZONY.JarulekFizAlsoHatarNemAlkalmazottDatumIg, sz))
            {
                return true;
            }

            if (!AlkalmazniKellMinimumJarAlapot(sz))
            {
                return true;
            }

            if (!AlkalmazniKellMinimumJarAlapotCSEDMiatt(sz))
            {
                return true;
            }

            // False is returned only when none of the six checks found a reason to skip the
            // minimum.
            return false;
        }

        private static bool AlkalmazniKellMinimumJarAlapotCSEDMiatt(SZAMFEJT sz)
        {
            // Unpaid absences other than TAVOKAZ 10 are summed, with KeziNapokSzama preferred over
            // NapokSzama. An empty set gives 0.
            decimal csodfelHonapNapjaibol = sz.SZTAVOL.Where(s => s.FIZETETT == false && s.TAVOKAZ != 10).Sum(s => (decimal?)(s.KeziNapokSzama ?? s.NapokSzama)) ?? 0m;
            // The day span of the period is compared with that sum. For a period from the 1st to
            // the 30th the span is 30, so 30 or more unpaid days switch the minimum off.
            if (csodfelHonapNapjaibol >= (sz.SzamfejtesVeg.Day - sz.SzamfejtesKezdet.Day + 1))
            {
                return false;
            }

            return true;
        }

        private decimal JarulekAlapMinimum()
        {
            // The result stays 0 when the minimum is not applied, for Diak, for HOKOZI, or when
            // the last working day falls before the period.
            decimal result = 0m;

            if (NemKellAlkalmazniMinimumJarulekAlapot(szDB))
            {
                return result;
            }

            if (szDB.JOGVISZONY.SZEMELY.Diak)
            {
                return result;
            }

            if (szDB.HOKOZI)
            {
                return result;
            }

            if (szDB.UtolsoMunkanap < szDB.SzamfejtesKezdet)
            {
                return result;
            }

            if (szDB.UtolsoMunkanap.In(szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg))
            {
                if (szDB.Kilepes != null)
                {
                    // With an exit date, the current month's prorated minimum is followed by extra
                    // amounts for the later months up to Kilepes.
                    result = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(result);
                    
                    DateTime elsoNap = Segedeszkoz.HonapVege((int)szDB.IDOSZAK).AddDays(1);
                    DateTime utolsoNap = elsoNap.AddMonths(1).AddDays(-1);
                    // Each step moves datum forward one month and then recomputes utolsoNap from
                    // the new datum as the day before the following step. The first step starts on
                    // the day after HonapVege(IDOSZAK).
                    for (DateTime datum = elsoNap; datum <= szDB.Kilepes; datum = datum.AddMonths(1), utolsoNap = datum.AddMonths(1).AddDays(-1))
                    {
                        if (szDB.Kilepes >= utolsoNap)
                        {
                            // Every later month uses the minimum of honap, not the minimum of its
                            // own month.
                            result += Allando.AlklamazottMinimumJArulekAlap(honap);
                        }
                        else
                        {
                            // A partial last month is charged per day. For example, a minimum of
                            // 300000 gives 10000 per day, so if NaptariNapokSzama returns 12,
                            // 120000 is added.
                            decimal tenylegesLevonas = (Allando.AlklamazottMinimumJArulekAlap(honap) / 30m).Kerekit() * Segedeszkoz.NaptariNapokSzama(datum, Segedeszkoz.Korabbi(utolsoNap, szDB.Kilepes.Value));
                            result += tenylegesLevonas;
                        }
                    }
                }
                else
                {
                    result = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(result);    
                }            
            } 
            else
            {
                result = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(result);
            }


            return result;
        }

        private static bool AlkalmazniKellMinimumJarAlapot(bool hasznal, DateTime? kezdet, DateTime? veg, SZAMFEJT sz)
        {
            // This returns false only when the flag is set and its window overlaps the period. A
            // null start or end leaves that side open.
            if (!hasznal)
            {
                return true;
            }

            if ((kezdet ?? sz.SzamfejtesKezdet) > sz.SzamfejtesVeg)
            {
                return true;
            }

            if ((veg ?? sz.SzamfejtesVeg) < sz.SzamfejtesKezdet)
            {
                return true;
            }

            return false;
        }

        private static bool AlkalmazniKellMinimumJarAlapot(SZAMFEJT sz)
        {
            // ha van fizetés nélküli vagy munkavégzési alól mentesített beteg, akkor ne legyen legalább minimum a járulékalapja, hanem amennyi!!!
            if (sz.SZTAVOL.Any(s => s.TAVOKAZ == 3 || s.TAVOKAZ == 4))
            {
                return false;
            }

            return true;
        }

        private decimal Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(decimal alap)
        {
            // The result is max(alap, minimum). The minimum is reduced only when there are
            // absences and a nonzero day count.
            decimal legkisebbOsszeg = Allando.AlklamazottMinimumJArulekAlap(honap);

            if (!NincsTavollet()) 
            {
                // Unpaid absences except TAVOKAZ 2 and 10 are counted, plus KiesoNapokSzama().
                decimal csonkitott = szDB.SZTAVOL.Where(s => s.FIZETETT == false && s.TAVOKAZ != 2 && s.TAVOKAZ != 10).Sum(s => (decimal?)(s.KeziNapokSzama ?? s.NapokSzama)) ?? 0m;
                csonkitott += KiesoNapokSzama();

                if (csonkitott != 0)
                {
                    // The minimum is divided by 30 and multiplied by the month's actual days minus
                    // the counted days. For example, 300000 in a 31-day month with 5 days counted
                    // gives 10000 × 26 = 260000.
                    legkisebbOsszeg = legkisebbOsszeg / 30 * ((decimal)(Segedeszkoz.HonapVege((int)honap).Day) - csonkitott);
                }
            }

            return Math.Max(alap, legkisebbOsszeg);
        }

        public void MunkaEsUnnepnapokSzemelyesNaptarbol()
        {
            // Both absence kinds are refreshed before the loop reads NaptipusNaptar.Napok.
            NaptarFrissit(SzamfejtesNaptar.FizetettTavollet, -1); 
            NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet, -1); 

            NAPTAR row = szDB.JOGVISZONY.SZEMELY.VALLAL.NAPTAR.FirstOrDefault(n => n.HONAP == honap);
            if (row == null)
            {
                // A missing company calendar for honap stops the calculation with an exception.
                throw new Exception("Nincs céges naptár!");
            }

            string s = NaptarForm.NaptarStringbe(row);

            int munkanapokSzam = 0; // azért átmeneti változót használok, hogy külön update-elhessem a többi mezőt
            int ajanlatSzam = 0;
            int munkaSzuneti = 0;
            string napState;

            for (int i = 0; i < NaptipusNaptar.MaxNapok; i++)
            {
                // A personal day type of "0" falls back to that day's character in the company
                // calendar.
                if (NaptipusNaptar.Napok[i] == "0")
                {
                    napState = s[i].ToString();
                }
                else
                {
                    napState = NaptipusNaptar.Napok[i];
                }

                if (napState == "M" || napState == "U")
                {
                    munkanapokSzam++;
                    if (napState == "U")
                    {
                        ajanlatSzam++;
                    }

                    // munkaSzuneti counts only the M and U days that were taken from the company
                    // calendar.
                    if (NaptipusNaptar.Napok[i] == "0")
                    {
                        munkaSzuneti++;
                    }
                }
            }

            szDB.MunkaEsUnnepnapokSzamaSzemelyes = munkanapokSzam;
            SzamfejtesAlkalmazott.TDijTipus TDijTipusa = MilyenTDijTipusu();

            // The three Oraber types count U days as working days. The others subtract them. For
            // example, 21 M/U days with 2 U days give 19.
            if (TDijTipusa == TDijTipus.Oraber_EgyediNaptar4 || TDijTipusa == TDijTipus.Oraber_NEMEgyediNaptar2 || TDijTipusa == TDijTipus.Oraber_NMunkKeret6)
            {
                szDB.MunkanapokSzamaSzemelyes = munkanapokSzam;
            }
            else
            {
                szDB.MunkanapokSzamaSzemelyes = (munkanapokSzam - ajanlatSzam);
                munkaSzuneti -= ajanlatSzam;
            }

            // For these training-type employments with SzakmKiesoMunkanapSzama set, the stored
            // days are added and munkaSzuneti is subtracted. For example, 19 + 3 − 2 = 20.
            if ((szDB.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && szDB.SzakmTanJarulekFizMod != Allando.SzakmunkasTanJarulekFiz.NemBiztositott3) || szDB.SzakkepzesiSzerzodesMtModosNelkul)
            {
                if (szDB.SzakmKiesoMunkanapSzama != null)
                {
                    szDB.MunkanapokSzamaSzemelyes = szDB.MunkanapokSzamaSzemelyes + (szDB.SzakmKiesoMunkanapSzama ?? 0);
                    szDB.MunkanapokSzamaSzemelyes -= munkaSzuneti;
                }
            }
        }

        public void MunkaEsUnnepnapokCegesNaptarbol()
        {
            // This is the same count as the personal version, but it reads only the company
            // calendar and walks its full length.
            NAPTAR row = szDB.JOGVISZONY.SZEMELY.VALLAL.NAPTAR.FirstOrDefault(n => n.HONAP == honap);
            if (row == null)
            {
                throw new Exception("Nincs céges naptár!");
            }

            string s = NaptarForm.NaptarStringbe(row);

            int munkanapokSzam = 0; // azért átmeneti változót használok, hogy külön update-elhessem a többi mezőt
            int ajanlatSzam = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (!(s[i].ToString() == "M" || s[i].ToString() == "U"))
                {
                    continue;
                }

                munkanapokSzam++;
                if (s[i].ToString() == "U")
                {
                    ajanlatSzam++;
                }
            }

            szDB.MunkaEsUnnepnapokSzamaCeges = munkanapokSzam;

            SzamfejtesAlkalmazott.TDijTipus TDijTipusa = MilyenTDijTipusu();

            // U days are kept for the three Oraber types and for Kozfoglalkoztatott4 with
            // KozfoglMunkszunDijazas set. Every other case leaves them out.
            if (TDijTipusa == TDijTipus.Oraber_EgyediNaptar4 || TDijTipusa == TDijTipus.Oraber_NEMEgyediNaptar2 || TDijTipusa == TDijTipus.Oraber_NMunkKeret6 || (szDB.KozfoglMunkszunDijazas == true && szDB.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4))
            {
                szDB.MunkanapokSzamaCeges = (munkanapokSzam);
            }
            else
            {
                szDB.MunkanapokSzamaCeges = munkanapokSzam - ajanlatSzam;
            }
        }
    }
}

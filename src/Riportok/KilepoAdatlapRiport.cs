/*
 * Computes the figures of an RTF report for a set of employment records and their payroll entries.
 * Szamol loads the records, keeps their current, non-interim payroll entries and accumulates sums
 * into the text dictionary Mezok and the numeric dictionary MezoErtekek, keyed by labels such as
 * "1-D" or "IV_3-B". Private helpers fold carried-over sheet entries, irregular income, other
 * benefits, deductions and benefit payments into the same keys. They run after Szamol has cleared
 * and seeded the fields and before it derives the C columns, row totals and zero markers. Letrehoz
 * only calls the inherited OsszegekDokumentumba, so the figures are whatever the last Szamol call
 * left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Report that keeps the chosen employment identifiers and fills its inherited field
    /// dictionaries from the matching records each time Szamol runs.
    /// </summary>
    public class KilepoAdatlapRiport : RTFRiportAlap
    {
        /// <summary>
        /// Matched against JOGAZON in Szamol. The caller's list object is stored as is, so later
        /// changes to it show up in the next Szamol call. An empty list makes Szamol return right
        /// after clearing the numeric fields.
        /// </summary>
        private List<int> JogviszonyAzonositok;

        public KilepoAdatlapRiport(List<int> jogviszonyAzonositok) : base()
        {
            JogviszonyAzonositok = jogviszonyAzonositok;
            // Output file name handed to the base report.
            RiportFileNev = "Adatlap.rtf";
        }

        /// <summary>
        /// Folds the carried-over sheet entries of all records into the fields. Amounts are first
        /// summed per Cimke, so two records each carrying "55-B" with 1000 and 500 give one group
        /// of 1500. That 1500 is added to MezoErtekek["55-B"] and to hozottTagdij, which lets
        /// Szamol add the carried part back into "1-D" after subtracting the whole of "55-B".
        /// </summary>
        private void HozottKilepoAdatokatHozzaad(List<JOGVISZONY> jogviszonyok, ref decimal hozottTagdij)
        {
            // One group per distinct Cimke, with SzamErtek summed across every record's entries.
            var hozottak = jogviszonyok.SelectMany(j => j.KilepoAdatlapAdat).GroupBy(hk => new { hk.Cimke }, (key, group) => new { Cimke = key.Cimke, Osszeg = group.Sum(hk => hk.SzamErtek) }).ToList();

            // Goes entry by entry, not by group. The first non-empty "175-A" text sets the field,
            // and any second entry, even with the same text, turns it into "többféle", because
            // Szamol blanked "175-A" before this call.
            foreach (KilepoAdatlapAdat h in jogviszonyok.SelectMany(j => j.KilepoAdatlapAdat).Where(k => k.Cimke == "175-A" && k.StringErtek != null && k.StringErtek != ""))
            {
                Mezo175ABeallit(h.StringErtek);
            }

            foreach (var h in hozottak)
            {
                // For these labels the summed amount is formatted without decimals and passed
                // through KoltsegelszNyilatkozatKod into the text field. Szamol later overwrites
                // "2", "6" and "7" from the first record when their B value is non-zero, but keeps
                // a non-empty "3".
                if (h.Cimke == "2" || h.Cimke == "3" || h.Cimke == "6" || h.Cimke == "7")
                {
                    Mezok[h.Cimke] = KoltsegelszNyilatkozatKod(h.Osszeg.toStringHu(0, 0));
                continue;
            }
                if (h.Cimke == "n")
                {
                    // A zero or missing sum leaves "n" blank. The formatted sum is compared with
                    // the Nincs1 and OsszegSajatJogv4 codes to choose between Egyedul1 and
                    // Megosztva2. A non-zero "612-B" in Szamol later replaces this choice.
                    if ((h.Osszeg ?? 0) != 0)
                        Mezok[h.Cimke] = h.Osszeg.toStringHu(0, 0) == Allando.EltartottMegosztasMod.Nincs1 || h.Osszeg.toStringHu(0, 0) == (string)Allando.EltartottMegosztasMod.OsszegSajatJogv4 ? Allando.CsaladVHazasMegosztasAdatlap.Egyedul1 : Allando.CsaladVHazasMegosztasAdatlap.Megosztva2;
                continue;
            }
                // Any other label is added to the numeric field of the same name, so carried
                // amounts join this run's payroll totals before the derived columns are computed.
                MezoErtekek[h.Cimke] += h.Osszeg ?? 0;
                if (h.Cimke == "55-B")
                    hozottTagdij += h.Osszeg ?? 0;
            }
        }

        /// <summary>
        /// Performs no calculation. The values written are those stored by the most recent Szamol
        /// call.
        /// </summary>
        public override void Letrehoz()
        {
            OsszegekDokumentumba(0, true, true);
        }

        /// <summary>
        /// Fills every field in a fixed order. First come the base sums from payroll entries, then
        /// blanked text fields, monthly contribution figures and the helper additions. Derived C
        /// columns and totals follow, then the notes text, then the zero markers and cost
        /// declaration codes. Moving a helper call after the derived sums would leave its amounts
        /// out of the totals.
        /// </summary>
        public void Szamol(Boolean Ujratoltessel)
        {
            if (Ujratoltessel)
            {
                // a különböző szamolasFrissitve jelzőket kikapcsolom csak egy helyen
                Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            }
            // Stored in a field because the filters below compare its VTIPUS inside lambdas.
            vallalat = Adatbazis.DB.vallalat;

            // Only the numeric values are cleared. Text fields keep earlier contents until
            // reassigned, which is why so many are set to "" below.
            MezoErtekek.dict.Clear();
            if (JogviszonyAzonositok.Count == 0)
                return;
            // Identifiers with no matching record are skipped, so the list may match fewer records
            // than it holds.
            List<JOGVISZONY> jogviszonyok = Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => JogviszonyAzonositok.Contains(j.JOGAZON)).ToList();
            JOGVISZONY elsoJogviszony = null;
            // Prefers the first record whose FoglalkozasJellege is in AlkalmazottJellegek.
            // Otherwise any first record is taken, and if none matched the method returns. This
            // record alone supplies the person, exit date, allowance dates, cost declaration code
            // and carried contribution bases.
            elsoJogviszony = jogviszonyok.FirstOrDefault(j => Szamfejtes.AlkalmazottJellegek.Contains(j.FoglalkozasJellege));
            if (elsoJogviszony == null)
            {
                elsoJogviszony = jogviszonyok.FirstOrDefault();
                if (elsoJogviszony == null)
                    return;
            }
            szemely = elsoJogviszony.SZEMELY;

            // őstermelő nem lehet egyéni vállalkozó esetén a jogviszonyok közt
            if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2)
                jogviszonyok = jogviszonyok.Where(j => j.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).ToList();
            // The first record is chosen before this filter, so it can still be one removed by the
            // Egyeni2 rule. Only entries with AKTUALIS set and HOKOZI cleared feed any sum.
            List<SZAMFEJT> szamfejtesek = jogviszonyok.SelectMany(j => j.SZAMFEJT).Where(sz => sz.AKTUALIS && !sz.HOKOZI).ToList();

            Mezok["MUNKAVISZONY_MEGSZUN_DATUM"] = elsoJogviszony.KILEPES.toStringSpecHu(false);
            Mezok["KORABBI_JOV"] = "N";

            // Only the first record's carried entries decide "I"; carried entries on other records
            // leave "N".
            if (elsoJogviszony.KilepoAdatlapAdat != null && elsoJogviszony.KilepoAdatlapAdat.Count > 0)
            {
                Mezok["KORABBI_JOV"] = "I";
            }

            // Excludes OsztonDijas entries, SzakmunkasTanulo3 entries and, for a Tarsas1 company,
            // Ostermelo_Vallakozo1 entries. KeziAlapBer overrides AlapBer when set. For example,
            // AlapBer 300000 with no manual value, FizTavolletBere 20000 and all other terms 0
            // gives 320000.
            MezoErtekek["1-D"] = szamfejtesek.Where(sz => !sz.OsztonDijas && sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && (sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || vallalat.VTIPUS != (string)Allando.VallalkozasTipusa.Tarsas1))
                .Sum(sz => (sz.KeziAlapBer ?? sz.AlapBer) + sz.FizTavolletBere + sz.TeljesitmenyBer + sz.BerpotlekokBere + sz.BetegSzabEllatasDija + sz.BetegszabadsagKorrekcioPenz - sz.EKHOsJovedelem - sz.HallgatoiMunkSzerzAdomentesOsszegSZJA - sz.SzakkepzesiSzerzodesAdomentesOsszegSZJA - (sz.KulfoldonDolgozikAdomentesOsszeg ?? 0) - sz.OsztondijasAdomentesOsszeg);
            // HaNegativLegyenNulla is applied only when no entry has
            // SzakkepzesiSzerzodesMtModosNelkul set. With such an entry a negative total is kept
            // as computed.
            if (!szamfejtesek.Any(sz => sz.SzakkepzesiSzerzodesMtModosNelkul))
            {
                MezoErtekek["1-D"] = MezoErtekek["1-D"].HaNegativLegyenNulla();
            }
            // Same filter as "1-D", restricted to entries with a positive
            // Anya4GyermekSZJAKedvOsszeg.
            MezoErtekek["1-E"] = szamfejtesek.Where(sz => !sz.OsztonDijas && sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && (sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || vallalat.VTIPUS != (string)Allando.VallalkozasTipusa.Tarsas1))
                .Where(sz => sz.Anya4GyermekSZJAKedvOsszeg > 0).Sum(sz => sz.Anya4GyermekSZJAKedvOsszeg - sz.NemRendszereJovedelemDijaAnyak4GyerErv - sz.EgyebJuttatasokDijaAnyak4GyerErv);
            // Looser filter than "1-E": OsztonDijas and SzakmunkasTanulo3 entries are included,
            // and only Ostermelo_Vallakozo1 entries of a Tarsas1 company are left out.
            MezoErtekek["1-F"] = szamfejtesek
                .Where(sz => sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || vallalat.VTIPUS != (string)Allando.VallalkozasTipusa.Tarsas1)
                .Where(sz => sz.FiatalKedvezmenySZJAKedvOsszeg > 0).Sum(sz => sz.FiatalKedvezmenySZJAKedvOsszeg - sz.NemRendszereJovedelemDijaAnyak4GyerErv - sz.EgyebJuttatasokDijaAnyak4GyerErv);

            // These text fields are blanked so values from an earlier run don't linger. The
            // helpers fill the matching numeric keys.
            Mezok["2"] = Mezok["2-B"] = Mezok["2-C"] = Mezok["2-D"] = Mezok["2-E"] = Mezok["2-F"] = "";
            Mezok["3"] = Mezok["3-B"] = Mezok["3-C"] = Mezok["3-D"] = Mezok["3-E"] = Mezok["3-F"] = "";
            Mezok["4-D"] = Mezok["4-E"] = Mezok["4-F"] = "";
            // Rows "5-D" to "5-F" take exactly the Ostermelo_Vallakozo1 entries of a Tarsas1
            // company, the set left out of rows 1-D and 1-E.
            MezoErtekek["5-D"] = szamfejtesek.Where(sz => sz.FOGJEL == (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalat.VTIPUS == (string)Allando.VallalkozasTipusa.Tarsas1).Sum(sz => sz.KeziAlapBer ?? sz.AlapBer);
            MezoErtekek["5-E"] = szamfejtesek.Where(sz => sz.FOGJEL == (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalat.VTIPUS == (string)Allando.VallalkozasTipusa.Tarsas1).Sum(sz => sz.Anya4GyermekSZJAKedvOsszeg);
            MezoErtekek["5-F"] = szamfejtesek.Where(sz => sz.FOGJEL == (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalat.VTIPUS == (string)Allando.VallalkozasTipusa.Tarsas1).Sum(sz => sz.FiatalKedvezmenySZJAKedvOsszeg);
            Mezok["6"] = Mezok["6-B"] = Mezok["6-C"] = Mezok["6-D"] = Mezok["6-E"] = Mezok["6-F"] = "";
            Mezok["7"] = Mezok["7-B"] = Mezok["7-C"] = Mezok["7-D"] = Mezok["7-E"] = Mezok["7-F"] = "";
            Mezok["8-B"] = Mezok["8-C"] = Mezok["8-D"] = "";
            Mezok["9-B"] = Mezok["9-C"] = Mezok["9-D"] = Mezok["9-E"] = Mezok["9-F"] = "";
            Mezok["10-B"] = Mezok["10-C"] = Mezok["10-D"] = Mezok["10-E"] = Mezok["10-F"] = "";
            Mezok["11-B"] = Mezok["11-C"] = Mezok["11-D"] = Mezok["11-E"] = Mezok["11-F"] = "";
            Mezok["12-B"] = Mezok["12-C"] = Mezok["12-D"] = Mezok["12-E"] = Mezok["12-F"] = "";
            Mezok["18-C"] = Mezok["18-D"] = "";
            // The OsztonDijas entries excluded from "1-D" are totalled here, minus EKHOsJovedelem.
            MezoErtekek["18-B"] = szamfejtesek.Where(sz => sz.OsztonDijas).Sum(sz => (sz.KeziAlapBer ?? sz.AlapBer) + sz.FizTavolletBere + sz.TeljesitmenyBer + sz.BerpotlekokBere + sz.BetegSzabEllatasDija + sz.BetegszabadsagKorrekcioPenz - sz.EKHOsJovedelem);
            // The SzakmunkasTanulo3 entries excluded from "1-D" are added as well, less their own
            // exempt part.
            MezoErtekek["18-B"] += szamfejtesek.Where(sz => sz.FOGJEL == (string)Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(sz => (sz.KeziAlapBer ?? sz.AlapBer) + sz.FizTavolletBere + sz.TeljesitmenyBer + sz.BerpotlekokBere + sz.BetegSzabEllatasDija + sz.BetegszabadsagKorrekcioPenz - sz.EKHOsJovedelem - sz.SzakmunkasTanuloAdomentesOsszegSZJA);

            // D starts equal to B. Helper additions to either column then show up in "18-C" = B −
            // D.
            MezoErtekek["18-D"] = MezoErtekek["18-B"];
            Mezok["20-B"] = Mezok["20-C"] = Mezok["20-D"] = Mezok["20-E"] = Mezok["20-F"] = "";
            Mezok["21-B"] = Mezok["21-C"] = Mezok["21-D"] = Mezok["21-E"] = Mezok["21-F"] = "";
            MezoErtekek["608-B"] = szamfejtesek.Sum(sz => sz.Anya4GyermekSZJAKedvOsszeg);
            MezoErtekek["609-B"] = szamfejtesek.Sum(sz => sz.FiatalKedvezmenySZJAKedvOsszeg);
            MezoErtekek["611-B"] = szamfejtesek.Sum(sz => sz.HazasKedvezmenyErteke);
            MezoErtekek["612-B"] = szamfejtesek.Sum(sz => sz.EltartottKedvezmenyErteke);
            MezoErtekek["610-B"] = szamfejtesek.Sum(sz => sz.SzemelyiKedvErteke);
            // ha vis. kedvezmény 0 akkor ne legyen szemelyi jogosultsag kezdet vege
            if (MezoErtekek["610-B"] != 0)
            {
                // Dates come from the first record only, even when the allowance total spans
                // several records.
                Mezok["610_JOG_KEZD_DATUM"] = elsoJogviszony.SzemelyiKedvKezdete.toStringSpecHu(false);
                Mezok["610_JOG_VEGE_DATUM"] = elsoJogviszony.SzemelyiKedvVege.toStringSpecHu(false);
            }
            else
            {
                Mezok["610_JOG_KEZD_DATUM"] = Mezok["610_JOG_VEGE_DATUM"] = "";
            }
            MezoErtekek["65-B"] = szamfejtesek.Sum(sz => sz.SZJAMerteke);
            Mezok["165-B"] = Mezok["165-C"] = Mezok["165-D"] = Mezok["165-E"] = "";
            Mezok["167-B"] = Mezok["167-C"] = Mezok["167-D"] = Mezok["167-E"] = "";
            Mezok["168-B"] = Mezok["168-C"] = Mezok["168-D"] = Mezok["168-E"] = "";
            Mezok["173-B"] = Mezok["173-C"] = Mezok["173-D"] = Mezok["173-E"] = "";
            Mezok["175-A"] = Mezok["175-B"] = Mezok["175-C"] = Mezok["175-D"] = Mezok["175-E"] = "";
            Mezok["55-B"] = "";
            // Dividend advance amounts minus their current-year parts, with a missing current-year
            // part counted as 0.
            MezoErtekek["56-A"] = szamfejtesek.Sum(sz => sz.NemOsszevonandoOsztalekElolegSZJA) - szamfejtesek.Sum(sz => sz.EgyebOsztalekElolegAdojaTargyevi ?? 0);
            MezoErtekek["56-B"] = szamfejtesek.Sum(sz => sz.NemOsszevonandoOsztalekElolegOsszeg) - szamfejtesek.Sum(sz => sz.EgyebOsztalekElolegAlapjaTargyevi ?? 0);
            MezoErtekek["57-B"] = szamfejtesek.Where(sz => !sz.OsztonDijas && sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && (sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || vallalat.VTIPUS != (string)Allando.VallalkozasTipusa.Tarsas1))
                .Sum(sz => sz.KulfoldonDolgozikAdomentesOsszeg) ?? 0;

            // The yearly totals start at zero here and receive the rounded monthly values after
            // the loop.
            MezoErtekek["IV_13-A"] = 0;
            MezoErtekek["IV_13-B"] = 0;
            MezoErtekek["IV_13-C"] = 0;
            MezoErtekek["IV_13-D"] = 0;

            decimal JarulekAlap;
            decimal NyugdijJarulekAlap;
            decimal TbJarulekAlap;
            decimal TbJarulekAlapFelszDij;
            // Each month's entries are split by RegiTbjSzerint. Old-rule entries add their
            // recorded bases and amounts, while new-rule entries add bases with amounts computed
            // from fixed rates.
            for (int honap = 1; honap <= 12; honap++)
            {
                IEnumerable<SZAMFEJT> szamfejtesHonap = szamfejtesek.Where(sz => sz.IDOSZAK == honap && sz.RegiTbjSzerint);
                MezoErtekek["IV_" + honap + "-A"] += szamfejtesHonap.Where(s => s.FOGJEL != (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(sz => sz.NyugdijJarulekAlap);
                MezoErtekek["IV_" + honap + "-B"] += szamfejtesHonap.Where(s => s.FOGJEL != (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(sz => sz.NyugdijjJarulekOsszeg + sz.TermEgeszsegBiztJarulekOsszeg + sz.PenzbeliEgeszsegBiztJarulekOsszeg + sz.CsaladiKedvTermbenijarOsszeg + sz.CsaladiKedvPenzbenijarOsszeg + sz.CsaladiKedvNyugdijjarOsszeg);
                // Plain assignment, so this month's C starts from the old-rule part and the
                // new-rule part is added further down.
                MezoErtekek["IV_" + honap + "-C"] = szamfejtesHonap.Sum(sz => sz.CsaladiKedvTermbenijarOsszeg + sz.CsaladiKedvPenzbenijarOsszeg + sz.CsaladiKedvNyugdijjarOsszeg);

                IEnumerable<SZAMFEJT> szamfejtesHonapUj = szamfejtesek.Where(sz => sz.IDOSZAK == honap && !sz.RegiTbjSzerint);

                // Ostermelo_Vallakozo1 entries, except those with FOGMOD Nyugdijas3, are handled
                // separately from all other new-rule entries.
                IEnumerable<SZAMFEJT> ostermeloknek = szamfejtesHonapUj.Where(s => s.FOGJEL == (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.FOGMOD != (string)Allando.FoglalkoztatasModja.Nyugdijas3);

                JarulekAlap = ostermeloknek.Sum(sz => sz.OsszevontAdoAlap + sz.Anya4GyermekSZJAKedvOsszeg + sz.FiatalKedvezmenySZJAKedvOsszeg + (sz.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - sz.EgyebJuttatasokDijaAdoAlap));
                NyugdijJarulekAlap = ostermeloknek.Sum(sz => sz.NyugdijJarulekAlap);

                MezoErtekek["IV_" + honap + "-A"] += JarulekAlap;
                // For example, JarulekAlap 200000 and NyugdijJarulekAlap 50000 give 150000 × 0.185
                // + 50000 × 0.1 = 27750 + 5000 = 32750 added to B.
                MezoErtekek["IV_" + honap + "-B"] += (JarulekAlap - NyugdijJarulekAlap) * 0.185M + NyugdijJarulekAlap * 0.1M;

                IEnumerable<SZAMFEJT> tbJarulekrakotelezetteknek = szamfejtesHonapUj.Where(sz => sz.FOGJEL != (string)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1);

                // The company-borne part is removed from the base. TbJarulekAlapFelszDij is kept
                // out of B's rate but added back when D is computed.
                TbJarulekAlap = tbJarulekrakotelezetteknek.Sum(sz => sz.TbJarulekAlap - sz.CegetTerheloTbJarulekAlap);
                TbJarulekAlapFelszDij = tbJarulekrakotelezetteknek.Sum(sz => sz.TbJarulekAlapFelszDij);
                NyugdijJarulekAlap = tbJarulekrakotelezetteknek.Sum(sz => sz.NyugdijJarulekAlap);
                JarulekAlap = TbJarulekAlap + NyugdijJarulekAlap;

                MezoErtekek["IV_" + honap + "-A"] += JarulekAlap;
                MezoErtekek["IV_" + honap + "-B"] += (TbJarulekAlap - TbJarulekAlapFelszDij) * 0.185M + NyugdijJarulekAlap * 0.1M;

                MezoErtekek["IV_" + honap + "-C"] += szamfejtesHonapUj.Sum(sz => sz.CsaladiKedvTbJarulekOsszeg + sz.CsaladiKedvNyugdijjarOsszeg);

                // When rounded C is exactly one more than rounded B, B takes C's value. For
                // example, B rounding to 10000 and C to 10001 leaves both at C.
                if (MezoErtekek["IV_" + honap + "-C"].Kerekit() == MezoErtekek["IV_" + honap + "-B"].Kerekit() + 1) MezoErtekek["IV_" + honap + "-B"] = MezoErtekek["IV_" + honap + "-C"];

                // For example, B 32750, TbJarulekAlapFelszDij 10000 and C 5000 give 32750 + 1850 −
                // 5000 = 29600.
                MezoErtekek["IV_" + honap + "-D"] = MezoErtekek["IV_" + honap + "-B"] + TbJarulekAlapFelszDij * 0.185M - MezoErtekek["IV_" + honap + "-C"];
            }
            Mezok["n"] = "";
            decimal hozottTagdij = 0;
            HozottKilepoAdatokatHozzaad(jogviszonyok, ref hozottTagdij);

            // The helpers must run before the derived columns below, which read the B, C and D
            // values they fill.
            NemRendszeresJovedelmekHozzaadasa(szamfejtesek);
            EgyebJuttatasokHozzaadasa(szamfejtesek);
            LevonasokHozzaadasa(szamfejtesek);
            TBEllatasokHozzaadasa(szamfejtesek);
            // The whole of "55-B" is subtracted, but the carried part is added back. For example,
            // 320000 with 6000 current plus 1500 carried in "55-B" gives 320000 − 7500 + 1500 =
            // 314000.
            MezoErtekek["1-D"] = MezoErtekek["1-D"] - MezoErtekek["55-B"] + hozottTagdij;
            // Each C column is B minus D, computed once all additions to B and D are done.
            MezoErtekek["2-C"] = MezoErtekek["2-B"] - MezoErtekek["2-D"];
            MezoErtekek["3-C"] = MezoErtekek["3-B"] - MezoErtekek["3-D"];
            MezoErtekek["6-C"] = MezoErtekek["6-B"] - MezoErtekek["6-D"];
            MezoErtekek["7-C"] = MezoErtekek["7-B"] - MezoErtekek["7-D"];
            MezoErtekek["8-C"] = MezoErtekek["8-B"] - MezoErtekek["8-D"];
            MezoErtekek["9-C"] = MezoErtekek["9-B"] - MezoErtekek["9-D"];
            MezoErtekek["10-C"] = MezoErtekek["10-B"] - MezoErtekek["10-D"];
            MezoErtekek["11-C"] = MezoErtekek["11-B"] - MezoErtekek["11-D"];
            MezoErtekek["12-C"] = MezoErtekek["12-B"] - MezoErtekek["12-D"];
            MezoErtekek["18-C"] = MezoErtekek["18-B"] - MezoErtekek["18-D"];
            MezoErtekek["20-C"] = MezoErtekek["20-B"] - MezoErtekek["20-D"];
            MezoErtekek["21-C"] = MezoErtekek["21-B"] - MezoErtekek["21-D"];
            // Rows 8 to 12 aren't listed because the benefit helper also adds their amounts into
            // row 7.
            MezoErtekek["22-D"] = MezoErtekek["1-D"] + MezoErtekek["2-D"] + MezoErtekek["3-D"] + MezoErtekek["4-D"] + MezoErtekek["5-D"] + MezoErtekek["6-D"] + MezoErtekek["7-D"] + MezoErtekek["18-D"] + MezoErtekek["20-D"] + MezoErtekek["21-D"];

            // Per-column sums of rows 165, 167, 173, 168 and 175. Its E column is copied to
            // "67-E".
            MezoErtekek["176-B"] = MezoErtekek["165-B"] + MezoErtekek["167-B"] + MezoErtekek["173-B"] + MezoErtekek["168-B"] + MezoErtekek["175-B"];
            MezoErtekek["176-C"] = MezoErtekek["165-C"] + MezoErtekek["167-C"] + MezoErtekek["173-C"] + MezoErtekek["168-C"] + MezoErtekek["175-C"];
            MezoErtekek["176-D"] = MezoErtekek["165-D"] + MezoErtekek["167-D"] + MezoErtekek["173-D"] + MezoErtekek["168-D"] + MezoErtekek["175-D"];
            MezoErtekek["176-E"] = MezoErtekek["165-E"] + MezoErtekek["167-E"] + MezoErtekek["173-E"] + MezoErtekek["168-E"] + MezoErtekek["175-E"];
            MezoErtekek["67-E"] = MezoErtekek["176-E"];

            // The yearly figure is a sum of rounded months, so it can differ from rounding the
            // unrounded yearly sum.
            for (int honap = 1; honap <= 12; honap++)
            {
                MezoErtekek["IV_13-A"] += MezoErtekek["IV_" + honap + "-A"].Kerekit();
                MezoErtekek["IV_13-B"] += MezoErtekek["IV_" + honap + "-B"].Kerekit();
                MezoErtekek["IV_13-C"] += MezoErtekek["IV_" + honap + "-C"].Kerekit();
                MezoErtekek["IV_13-D"] += MezoErtekek["IV_" + honap + "-D"].Kerekit();
            }

            // These keys are first touched here with += after the dictionary was cleared, so they
            // start from whatever the numeric dictionary returns for an unset label.
            MezoErtekek["286-B"] += MezoErtekek["22-D"];
            MezoErtekek["287-B"] += MezoErtekek["176-C"];
            MezoErtekek["289-A"] += szamfejtesek.Sum(s => s.SzochjMaganszemelyAlap);
            MezoErtekek["289-B"] += szamfejtesek.Sum(s => s.SzochjMaganszemelyOsszeg);

            Mezok["FELJEGYZESEK"] = "";
            // Non-cash benefit items with a non-zero amount, grouped by benefit name with
            // KeziOsszeg preferred over OSSZEG.
            var EJ = from sz in szamfejtesek from ej in sz.SZEJUT where ej.SzamitasiMod == (string)Allando.EgyebjutSzamitasiMod.NemPenzbeli3 && (ej.KeziOsszeg ?? ej.OSSZEG) != 0 group ej by new { ej.EGYEBJUT.EGYEBNEV } into cg select new { Jogcim = cg.Key.EGYEBNEV, Osszeg = cg.Sum(g => g.KeziOsszeg ?? g.OSSZEG) };
            if (EJ.Count() > 0)
            {
                Mezok["FELJEGYZESEK"] += "Béren kívüli juttatások összege jogcímenként:\n";
            }
            foreach (var ej in EJ)
            {
                // Padding with 30 spaces and keeping 30 characters gives a fixed-width name
                // column. A 7-character name gets 23 trailing spaces, and a longer name is cut.
                Mezok["FELJEGYZESEK"] += (ej.Jogcim + "                              ").Left(30) + ": " + ej.Osszeg.toStringHu(12) + "\n";
            }

            // The first record's carried base is added only when its HozottJarulekAdatokIgazolasra
            // flag is set. A missing carried base counts as 0.
            Mezok["FELJEGYZESEK"] += "nyugdíjjárulék alap: " + ((szamfejtesek.Sum(sz => sz.NyugdijJarulekAlap)) + (elsoJogviszony.HozottJarulekAdatokIgazolasra ? elsoJogviszony.HozottElozoNyugdijJarulekAlap ?? 0 : 0)).toStringHu(0) + "   ";
            Mezok["FELJEGYZESEK"] += "egészségbiztosítási járulék alap: " + ((szamfejtesek.Sum(sz => sz.TermEgeszsegBiztJarulekAlap)) + (elsoJogviszony.HozottJarulekAdatokIgazolasra ? elsoJogviszony.HozottElozoEgbiztJarulekAlap ?? 0 : 0)).toStringHu(0) + "\n";
            Mezok["FELJEGYZESEK"] += "tb-járulék alap: " + ((szamfejtesek.Sum(sz => sz.TbJarulekAlap - sz.CegetTerheloTbJarulekAlap)) + (elsoJogviszony.HozottJarulekAdatokIgazolasra ? elsoJogviszony.HozottTbJarulekAlap ?? 0 : 0)).toStringHu(0) + "\n";

            if (MezoErtekek["612-B"] != 0)
            {
                // Unlike the carried-data branch, only Nincs1 maps to Egyedul1 here. Every other
                // mode gives Megosztva2.
                Mezok["n"] = elsoJogviszony.EltartottKedvMegosztasMod.ToString() == (string)Allando.EltartottMegosztasMod.Nincs1 ? Allando.CsaladVHazasMegosztasAdatlap.Egyedul1 : Allando.CsaladVHazasMegosztasAdatlap.Megosztva2;
            }

            if (MezoErtekek["1-D"] == 0)
            {
                // A zero is moved out of the numeric fields and written as the text "0" instead.
                MezoErtekek.dict.Remove("1-D");
                Mezok["1-D"] = "0";
            }

            if (MezoErtekek["22-D"] == 0)
            {
                MezoErtekek.dict.Remove("22-D");
                Mezok["22-D"] = "0";
            }

            if (MezoErtekek["65-B"] == 0)
            {
                MezoErtekek.dict.Remove("65-B");
                Mezok["65-B"] = "0";
            }

            if (MezoErtekek["67-E"] == 0)
            {
                MezoErtekek.dict.Remove("67-E");
                Mezok["67-E"] = "0";
            }

            // A zero D is marked "0" only when B has an amount, so rows with no data at all keep
            // their numeric zero.
            if (MezoErtekek["2-D"] == 0 && MezoErtekek["2-B"] != 0)
            {
                MezoErtekek.dict.Remove("2-D");
                Mezok["2-D"] = "0";
            }
            if (MezoErtekek["3-D"] == 0 && MezoErtekek["3-B"] != 0)
            {
                MezoErtekek.dict.Remove("3-D");
                Mezok["3-D"] = "0";
            }
            if (MezoErtekek["6-D"] == 0 && MezoErtekek["6-B"] != 0)
            {
                MezoErtekek.dict.Remove("6-D");
                Mezok["6-D"] = "0";
            }
            if (MezoErtekek["7-D"] == 0 && MezoErtekek["7-B"] != 0)
            {
                MezoErtekek.dict.Remove("7-D");
                Mezok["7-D"] = "0";
            }
            if (MezoErtekek["8-D"] == 0 && MezoErtekek["8-B"] != 0)
            {
                MezoErtekek.dict.Remove("8-D");
                Mezok["8-D"] = "0";
            }
            if (MezoErtekek["9-D"] == 0 && MezoErtekek["9-B"] != 0)
            {
                MezoErtekek.dict.Remove("9-D");
                Mezok["9-D"] = "0";
            }
            if (MezoErtekek["10-D"] == 0 && MezoErtekek["10-B"] != 0)
            {
                MezoErtekek.dict.Remove("10-D");
                Mezok["10-D"] = "0";
            }
            if (MezoErtekek["11-D"] == 0 && MezoErtekek["11-B"] != 0)
            {
                MezoErtekek.dict.Remove("11-D");
                Mezok["11-D"] = "0";
            }
            if (MezoErtekek["12-D"] == 0 && MezoErtekek["12-B"] != 0)
            {
                MezoErtekek.dict.Remove("12-D");
                Mezok["12-D"] = "0";
            }
            if (MezoErtekek["18-D"] == 0 && MezoErtekek["18-B"] != 0)
            {
                MezoErtekek.dict.Remove("18-D");
                Mezok["18-D"] = "0";
            }
            if (MezoErtekek["20-D"] == 0 && MezoErtekek["20-B"] != 0)
            {
                MezoErtekek.dict.Remove("20-D");
                Mezok["20-D"] = "0";
            }
            if (MezoErtekek["21-D"] == 0 && MezoErtekek["21-B"] != 0)
            {
                MezoErtekek.dict.Remove("21-D");
                Mezok["21-D"] = "0";
            }


            if (MezoErtekek["2-B"] != 0)
            {
                // Non-zero B replaces any carried code with the first record's KTGELSZ. Row 3
                // keeps a code already set from carried data.
                Mezok["2"] = KoltsegelszNyilatkozatKod(elsoJogviszony.KTGELSZ);
            }

            if (MezoErtekek["3-B"] != 0 && Mezok["3"] == "")
            {
                Mezok["3"] = KoltsegelszNyilatkozatKod(elsoJogviszony.KTGELSZ);
            }

            if (MezoErtekek["6-B"] != 0)
            {
                Mezok["6"] = KoltsegelszNyilatkozatKod(elsoJogviszony.KTGELSZ);
            }

            if (MezoErtekek["7-B"] != 0)
            {
                Mezok["7"] = KoltsegelszNyilatkozatKod(elsoJogviszony.KTGELSZ);
            }
        }

        /// <summary>
        /// Adds each irregular-income item (KeziOsszeg over OSSZEG) to the columns its row calls
        /// for. An item of 50000 on row 2 adds 50000 to "2-B" and "2-D". Row 165 fills B and C, row
        /// 1 fills only D, and rows 9 to 12 add nothing to B or D.
        /// </summary>
        private void NemRendszeresJovedelmekHozzaadasa(List<SZAMFEJT> szamfejtesek)
        {
            foreach (SZNEMREND sznr in szamfejtesek.SelectMany(sz => sz.SZNEMREND))
            {
                int adatlapSor = ((string)sznr.AdatlapSor).toInt();
                // Olyan nem rendszeres jövedelem sorok, amire csak adóalapot kell bevallani.
                decimal SzNemRendOsszeg = sznr.KeziOsszeg ?? sznr.OSSZEG;
                if (adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 6 || adatlapSor == 7 || /* táppénz-kiegészítés */ adatlapSor == 18 /* szociális hozzájárulási adóból levonás: (tag)*/ || adatlapSor == 20 || adatlapSor == 21 /* magánnyugdíj */ || adatlapSor == 55 || adatlapSor == 56 || adatlapSor == 165 || adatlapSor == 167 || adatlapSor == 168 || adatlapSor == 173 || adatlapSor == 175)
                {
                    MezoErtekek[sznr.AdatlapSor + "-B"] += SzNemRendOsszeg;
                    if (adatlapSor == 165 || adatlapSor == 167 || adatlapSor == 168 || adatlapSor == 173 || adatlapSor == 175)
                    {
                        MezoErtekek[sznr.AdatlapSor + "-C"] += SzNemRendOsszeg;
                    }
                }
                if (adatlapSor == 1 || adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 4 || adatlapSor == 5 || adatlapSor == 6 || adatlapSor == 7 || /* táppénz-kiegészítés */ adatlapSor == 18 /* szociális hozzájárulási adóból levonás: (tag)*/ || adatlapSor == 20 || adatlapSor == 21)
                {
                    MezoErtekek[sznr.AdatlapSor + "-D"] += SzNemRendOsszeg;
                }
                // E and F columns get the item only when its payroll entry has that allowance and
                // the item isn't flagged. Rows 9 to 12 are also added into row 7's column.
                if (sznr.SZAMFEJT.Anya4GyermekSZJAKedvOsszeg > 0 && !sznr.Anyak4GyermekNEMErvenyesitheto)
                {
                    if (adatlapSor == 1 || adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 4 || adatlapSor == 5 || adatlapSor == 6 || adatlapSor == 7 || adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12
                        || adatlapSor == 20 || adatlapSor == 21)
                    {
                        MezoErtekek[sznr.AdatlapSor + "-E"] += SzNemRendOsszeg;
                        if (adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12)
                        {
                            MezoErtekek["7-E"] += SzNemRendOsszeg;
                        }
                    }
                }
                // The F column is gated by the same Anyak4GyermekNEMErvenyesitheto flag as the E
                // column.
                if (sznr.SZAMFEJT.FiatalKedvezmenySZJAKedvOsszeg > 0 && !sznr.Anyak4GyermekNEMErvenyesitheto)
                {
                    if (adatlapSor == 1 || adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 4 || adatlapSor == 5 || adatlapSor == 6 || adatlapSor == 7 || adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12
                        || adatlapSor == 20 || adatlapSor == 21)
                    {
                        MezoErtekek[sznr.AdatlapSor + "-F"] += SzNemRendOsszeg;
                        if (adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12)
                        {
                            MezoErtekek["7-F"] += SzNemRendOsszeg;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each benefit item, B gets the amount and D gets the tax base (manual values first).
        /// A row 9 item of 10000 with base 11800 adds 10000 to "9-B" and "7-B", and 11800 to "9-D"
        /// and "7-D".
        /// </summary>
        private void EgyebJuttatasokHozzaadasa(List<SZAMFEJT> szamfejtesek)
        {
            foreach (SZEJUT szejut in szamfejtesek.SelectMany(sz => sz.SZEJUT))
            {
                int adatlapSor = ((string)szejut.AdatlapSor).toInt();
                decimal osszeg = szejut.KeziOsszeg ?? szejut.OSSZEG;
                decimal adoalap = szejut.KeziAdoAlap ?? szejut.AdoAlap;
                if (adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 6 || adatlapSor == 7 || /* táppénz-kiegészítés */ adatlapSor == 18 /* szociális hozzájárulási adóból levonás: (tag)*/ || adatlapSor == 20 || adatlapSor == 21)
                {
                    MezoErtekek[szejut.AdatlapSor + "-B"] += osszeg;
                    MezoErtekek[szejut.AdatlapSor + "-D"] += adoalap;
                }
                if (adatlapSor == 8 || adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12)
                {
                    MezoErtekek[szejut.AdatlapSor + "-B"] += osszeg;
                    MezoErtekek[szejut.AdatlapSor + "-D"] += adoalap;
                    MezoErtekek["7-B"] += osszeg;
                    MezoErtekek["7-D"] += adoalap;
                }
                if (adatlapSor == 1 || adatlapSor == 4 || adatlapSor == 5)
                {
                    MezoErtekek[szejut.AdatlapSor + "-D"] += adoalap;
                }
                if (adatlapSor == 55)
                {
                    MezoErtekek[szejut.AdatlapSor + "-B"] += osszeg;
                }
                if (adatlapSor == 57)
                {
                    MezoErtekek[szejut.AdatlapSor + "-B"] += osszeg;
                }
                if (adatlapSor == 165 || adatlapSor == 168 || adatlapSor == 173 || adatlapSor == 175)
                {
                    MezoErtekek[szejut.AdatlapSor + "-B"] += osszeg;
                    MezoErtekek[szejut.AdatlapSor + "-C"] += adoalap;
                    // These are payroll-entry totals, added once per matching benefit item, so an
                    // entry with two such items contributes them twice.
                    MezoErtekek[szejut.AdatlapSor + "-D"] += szejut.SZAMFEJT.NemOsszevonandoSZJA_ + szejut.SZAMFEJT.SZJALenemvonhatoOsszeg;
                    MezoErtekek[szejut.AdatlapSor + "-E"] += szejut.SZAMFEJT.NemOsszevonandoSZJA_;
                }
                if (adatlapSor == 167)
                {
                    MezoErtekek[szejut.AdatlapSor + "-B"] += osszeg;
                    MezoErtekek[szejut.AdatlapSor + "-C"] += adoalap;
                    MezoErtekek[szejut.AdatlapSor + "-D"] += szejut.SZAMFEJT.NemOsszevonandoSZJA_ + szejut.SZAMFEJT.SZJALenemvonhatoOsszeg;
                    decimal OsztalekAdoEnel;
                    OsztalekAdoEnel = 0;
                    // The dividend tax part is subtracted from E only when NullOrEmpty holds for
                    // the entry's SZJALenemvonhatoKod.
                    if (szejut.SZAMFEJT.SZJALenemvonhatoKod.NullOrEmpty())
                    {
                        OsztalekAdoEnel = szejut.SZAMFEJT.EgyebOsztalekElolegAdoja - (szejut.SZAMFEJT.EgyebOsztalekElolegAdojaTargyevi ?? 0);
                    }
                    MezoErtekek[szejut.AdatlapSor + "-E"] += szejut.SZAMFEJT.NemOsszevonandoSZJA_ - OsztalekAdoEnel;
                }
                if (adatlapSor == 175)
                {
                    // Runs after the carried entries were applied, so a carried "175-A" text
                    // followed by a benefit name yields "többféle".
                    Mezo175ABeallit(szejut.EGYEBJUT.EGYEBNEV);
                }

                if (szejut.SZAMFEJT.Anya4GyermekSZJAKedvOsszeg > 0 && !szejut.Anyak4GyermekNEMErvenyesitheto)
                {
                    if (adatlapSor == 1 || adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 4 || adatlapSor == 5 || adatlapSor == 6 || adatlapSor == 7 || adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12
                        || adatlapSor == 20 || adatlapSor == 21)
                    {
                        MezoErtekek[szejut.AdatlapSor + "-E"] += adoalap;
                        if (adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12)
                        {
                            MezoErtekek["7-E"] += adoalap;
                        }
                    }
                }
                if (szejut.SZAMFEJT.FiatalKedvezmenySZJAKedvOsszeg > 0 && !szejut.Anyak4GyermekNEMErvenyesitheto)
                {
                    if (adatlapSor == 1 || adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 4 || adatlapSor == 5 || adatlapSor == 6 || adatlapSor == 7 || adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12
                        || adatlapSor == 20 || adatlapSor == 21)
                    {
                        MezoErtekek[szejut.AdatlapSor + "-F"] += adoalap;
                        if (adatlapSor == 9 || adatlapSor == 10 || adatlapSor == 11 || adatlapSor == 12)
                        {
                            MezoErtekek["7-F"] += adoalap;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds each deduction's TENYLEV, with a missing value counted as 0, to B (and C for rows
        /// 165 to 175) or, for rows 1, 4 and 5, to D.
        /// </summary>
        private void LevonasokHozzaadasa(List<SZAMFEJT> szamfejtesek)
        {
            foreach (SZLEVON szlevon in szamfejtesek.SelectMany(sz => sz.SZLEVON))
            {
                int adatlapSor = ((string)szlevon.AdatlapSor).toInt();
                decimal tenyleges = szlevon.TENYLEV ?? 0;
                if (adatlapSor == 2 || adatlapSor == 3 || adatlapSor == 6 || adatlapSor == 7 || adatlapSor == 18 || adatlapSor == 20 || adatlapSor == 21 || adatlapSor == 55 || adatlapSor == 56 || adatlapSor == 165 || adatlapSor == 167 || adatlapSor == 168 || adatlapSor == 173 || adatlapSor == 175)
                {
                    MezoErtekek[szlevon.AdatlapSor + "-B"] += tenyleges;
                    if (adatlapSor == 165 || adatlapSor == 167 || adatlapSor == 168 || adatlapSor == 173 || adatlapSor == 175)
                    {
                        MezoErtekek[szlevon.AdatlapSor + "-C"] += tenyleges;
                    }
                }
                if (adatlapSor == 1 || adatlapSor == 4 || adatlapSor == 5)
                {
                    MezoErtekek[szlevon.AdatlapSor + "-D"] += tenyleges;
                }
            }
        }

        /// <summary>
        /// The first call after "175-A" is blanked stores at most 20 characters of the text. Any
        /// later call sets "többféle". Szamol blanks the field before the carried data and benefits
        /// call this.
        /// </summary>
        private void Mezo175ABeallit(string szoveg)
        {
            if (Mezok["175-A"] == "")
            {
                Mezok["175-A"] = szoveg.Left(20);
            }
            else
            {
                Mezok["175-A"] = "többféle";
            }

        }
        private void TBEllatasokHozzaadasa(List<SZAMFEJT> szamfejtesek)
        {
            // Benefit payments of all entries are added to "1-D" before the "55-B" adjustment in
            // Szamol.
            decimal tEllatas = szamfejtesek.SelectMany(sz => sz.SZTBEL).Sum(tb => tb.ELLATAS) ?? 0;
            MezoErtekek["1-D"] += tEllatas;
        }
        /// <summary>
        /// Maps the BizNelkul6 code to "2" and returns every other value unchanged.
        /// </summary>
        private string KoltsegelszNyilatkozatKod(string AdatbazisKod)
        {
            string Ret = AdatbazisKod;
            if (AdatbazisKod == Allando.KoltsegelszamoloasiNyilatkozat.BizNelkul6)
            {
                Ret = "2";
            }
            return Ret;
        }

    }
}

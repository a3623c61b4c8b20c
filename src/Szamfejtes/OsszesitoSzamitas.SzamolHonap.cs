/*
 * Computes one month's summary from the payroll records in sz and the per-month figures in
 * bevittAdatok, and writes each result into a keyed slot of the shared ossz object. Records are
 * split by FOGJEL, and by FOGMOD for the pay rows. Their detail collections (SZTAVOL, SZNEMREND,
 * SZBERPOT, SZEJUT, SZTBEL, SZLEVON) are flattened and summed, and grouped items go out one
 * identifier at a time through DinamikusAzonositoBealit. Later totals read slots filled earlier,
 * so the statements must keep their order. At quarter ends, values of other months are read back
 * through ErtekLekerdez. Report sections are switched on through their
 * FeltetellelLatszik_mostLatszik flags, which this method only ever sets to true.
 */
using static Ber.Adatbazis;
using ClassExtensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    public partial class OsszesitoSzamitas
    {
        /// <summary>
        /// honap is used as a month number, both as the lookup month for bevittAdatok and in the
        /// quarter-end tests for 3, 6, 9 and 12. UresKoltseghelyesek only decides whether the KATA
        /// slots are filled. Some slots are written only under a condition, among them g_apakozt,
        /// g_apakozt_koz, g_szjavont, the KATA slots and the TBJ56A slots. When their condition
        /// fails, they keep whatever ossz held before the call.
        /// </summary>
        public bool SzamolHonap(short honap, List<SZAMFEJT> sz, Dictionary<string, decimal[]> bevittAdatok, bool UresKoltseghelyesek)
        {
            // Exactly one variant of the first section is made visible: f1_tag when the company's
            // VTIPUS is Tarsas1, and f1_kivet for every other type.
            if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
                ossz.Elements["f1_tag"].FeltetellelLatszik_mostLatszik = true;
            else
                ossz.Elements["f1_kivet"].FeltetellelLatszik_mostLatszik = true;

            // Each pair of rows takes the Ostermelo_Vallakozo1 records of one FOGMOD value and
            // sums their OsszesBer and their KulfoldonDolgozikAdomentesOsszeg. The digit in the
            // key follows the enum suffix, so g_tagjov3 holds Nyugdijas3. sz is a List, so these
            // are LINQ to Objects sums, and a FOGMOD with no matching record gives 0, not null.
            ossz["g_tagjov1"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.OsszesBer);
            ossz["g_tagjov1_adomentes"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);
            ossz["g_tagjov2"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.OsszesBer);
            ossz["g_tagjov2_adomentes"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);
            ossz["g_tagjov3"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.OsszesBer);
            ossz["g_tagjov3_adomentes"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);
            ossz["g_tagjov4"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.OsszesBer);
            ossz["g_tagjov4_adomentes"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);
            ossz["g_tagjov5"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.OsszesBer);
            ossz["g_tagjov5_adomentes"] = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5 && s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);


            // For the g_alkber rows, Alkalmazott2 and Bedolgozo7 records are treated alike. The
            // filter is a deferred query, so each of the four aggregates that follow evaluates it
            // anew. Reassigning the variable for the next FOGMOD does not change sums already
            // taken.
            var tartozikHozzaKulonbozoAlkalmazottak = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1  &&
                                                        (s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                         s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7));
            // The first value sums this group's SZNEMREND items of kind Vegkielegites6, taking
            // KeziOsszeg when it is non-null and OSSZEG otherwise. The cast to decimal? selects
            // the nullable Sum overload, which lets the trailing ?? 0 compile. The next line sums
            // the code-21 SZTAVOL lines the same way.
            decimal vegkielegitesOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).Sum(s => (decimal?)(s.KeziOsszeg ?? s.OSSZEG)) ?? 0;
            decimal apaOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0;
            // g_alkber1 is OsszesBer plus NemRendszeresJovedelemDija, less both amounts above.
            // Example: 400000 and 120000 across the group, one 100000 Vegkielegites6 item and one
            // 50000 code-21 line give 520000 − 150000 = 370000. The
            // KulfoldonDolgozikAdomentesOsszeg total is stored beside it and is not subtracted.
            ossz["g_alkber1"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.OsszesBer + s.NemRendszeresJovedelemDija);
            ossz["g_alkber1"] -= vegkielegitesOsszeg + apaOsszeg;
            ossz["g_alkber1_adomentes"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);

            // The same three-step calculation for MellekFoglalkozas2, written to the g_alkber2
            // keys. The Vegkielegites6 and code-21 amounts are recomputed from this group only.
            tartozikHozzaKulonbozoAlkalmazottak = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2  &&
                                                        (s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                         s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7));
            vegkielegitesOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).Sum(s => (decimal?)(s.KeziOsszeg ?? s.OSSZEG)) ?? 0;
            apaOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0;
            ossz["g_alkber2"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.OsszesBer + s.NemRendszeresJovedelemDija);
            ossz["g_alkber2"] -= vegkielegitesOsszeg + apaOsszeg;
            ossz["g_alkber2_adomentes"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);

            // The same calculation for Nyugdijas3, written to the g_alkber3 keys.
            tartozikHozzaKulonbozoAlkalmazottak = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3  &&
                                                                (s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                                 s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7));
            vegkielegitesOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).Sum(s => (decimal?)(s.KeziOsszeg ?? s.OSSZEG)) ?? 0;
            apaOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0;
            ossz["g_alkber3"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.OsszesBer + s.NemRendszeresJovedelemDija);
            ossz["g_alkber3"] -= vegkielegitesOsszeg + apaOsszeg;
            ossz["g_alkber3_adomentes"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);

            // The same calculation for KulfoldiSZMentes4, written to the g_alkber4 keys.
            tartozikHozzaKulonbozoAlkalmazottak = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4  &&
                                                                            (s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                                             s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7));
            vegkielegitesOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).Sum(s => (decimal?)(s.KeziOsszeg ?? s.OSSZEG)) ?? 0;
            apaOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0;
            ossz["g_alkber4"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.OsszesBer + s.NemRendszeresJovedelemDija);
            ossz["g_alkber4"] -= vegkielegitesOsszeg + apaOsszeg;
            ossz["g_alkber4_adomentes"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);

            // The same calculation for KulfoldiSZKoteles5, written to the g_alkber5 keys.
            tartozikHozzaKulonbozoAlkalmazottak = sz.Where(s => s.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5  &&
                                                                            (s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                                             s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7));
            vegkielegitesOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).Sum(s => (decimal?)(s.KeziOsszeg ?? s.OSSZEG)) ?? 0;
            apaOsszeg = tartozikHozzaKulonbozoAlkalmazottak.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0;
            ossz["g_alkber5"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.OsszesBer + s.NemRendszeresJovedelemDija);
            ossz["g_alkber5"] -= vegkielegitesOsszeg + apaOsszeg;
            ossz["g_alkber5_adomentes"] = tartozikHozzaKulonbozoAlkalmazottak.Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);

            // This collects the payroll records that own at least one code-21 SZTAVOL line. It
            // reaches them back through each line's SZAMFEJT reference, and Distinct drops
            // repeated references, so a record with several such lines is visited once; its lines
            // are summed again inside the g_apakozt calculation. g_apaber is the plain total of
            // those lines across all FOGMOD values.
            var egyeniCegesApak = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).
                                     SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Select(szt => szt.SZAMFEJT).Distinct();
            ossz["g_apaber"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).
                                     SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg);
            // g_apakozt is written only when at least one such record exists. Otherwise the slot
            // keeps its earlier value.
            if (egyeniCegesApak.Count() > 0)
            {
                // Each record's ratio SzocHoOsszeg / SzocHoAdoAlap is applied to that record's own
                // code-21 total. Adding 0.5 before the int cast rounds positive values half up,
                // and records whose SzocHoAdoAlap is 0 are filtered out before the division.
                // Example: 13000 / 100000 = 0.13, times 33333 is 4333.29, plus 0.5 is 4333.79, and
                // the cast gives 4333.
                ossz["g_apakozt"] = (decimal)(egyeniCegesApak.Where(sza => sza.SzocHoAdoAlap != 0).
                                                    Sum(sza => (int)(sza.SzocHoOsszeg / sza.SzocHoAdoAlap * (sza.SZTAVOL.Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0) + (decimal).5)));
                ossz["g_apakozt"] = ossz["g_apakozt"].KerekitNull();
            }

            // Section f2a is shown when the code-21 total is non-zero.
            if (ossz["g_apaber"] != 0)
                ossz.Elements["f2a"].FeltetellelLatszik_mostLatszik = true;

            // g_betber adds BetegSzabEllatasDija and BetegszabadsagKorrekcioPenz for Alkalmazott2
            // and Bedolgozo7 records of every FOGMOD. Neither amount takes part in the g_alkber
            // rows.
            ossz["g_betber"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).Sum(s => s.BetegSzabEllatasDija + s.BetegszabadsagKorrekcioPenz);

            // g_ber_bet adds the two amounts of g_betber to OsszesBer and
            // NemRendszeresJovedelemDija, then removes the Vegkielegites6 items only. Unlike the
            // g_alkber rows, code-21 amounts stay in. vegki sums KeziOsszeg ?? OSSZEG without the
            // nullable cast, so it is a plain decimal.
            IEnumerable<SZAMFEJT> szamfejtesek = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7);
            decimal vegki = szamfejtesek.SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).Sum(s => s.KeziOsszeg ?? s.OSSZEG);
            ossz["g_ber_bet"] = szamfejtesek.Sum(s => s.BetegSzabEllatasDija + s.BetegszabadsagKorrekcioPenz + s.OsszesBer + s.NemRendszeresJovedelemDija);
            ossz["g_ber_bet"] -= vegki;

            // The SzakmunkasTanulo3 rows use the same four amounts. g_szakmber is therefore the
            // sum of g_szakmcsakber and g_szakmbetszab.
            ossz["g_szakmber"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.BetegSzabEllatasDija + s.BetegszabadsagKorrekcioPenz + s.OsszesBer +s.NemRendszeresJovedelemDija);

            ossz["g_szakmcsakber"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.OsszesBer + s.NemRendszeresJovedelemDija);

            ossz["g_szakmbetszab"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.BetegSzabEllatasDija + s.BetegszabadsagKorrekcioPenz);

            // SZTAVOL totals for Alkalmazott2 and Bedolgozo7 by code: codes 17 and 49 together,
            // then 18, 19, 20 and 23 each on its own. KeziOsszeg is preferred line by line.
            ossz["g_fizszber"] = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 17 || s.TAVOKAZ == 49).Sum(s => s.KeziOsszeg ?? s.Osszeg);
            ossz["g_fizunber"] = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 18).Sum(s => s.KeziOsszeg ?? s.Osszeg);

            ossz["g_igazber"] = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 19).Sum(s => s.KeziOsszeg ?? s.Osszeg);
            ossz["g_felmber"] = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 20).Sum(s => s.KeziOsszeg ?? s.Osszeg);

            ossz["g_kerkeptelenber"] = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 23).Sum(s => s.KeziOsszeg ?? s.Osszeg);

            // Section f3 is shown when any of the first four absence totals is non-zero.
            // g_kerkeptelenber takes no part in this test.
            if (!(ossz["g_fizszber"] == 0 && ossz["g_fizunber"] == 0 && ossz["g_igazber"] == 0 && ossz["g_felmber"] == 0))
                ossz.Elements["f3"].FeltetellelLatszik_mostLatszik = true;

            // SZBERPOT items of Alkalmazott2, Bedolgozo7 and SzakmunkasTanulo3 records are grouped
            // by POTAZON and summed per identifier. ToList materialises the flattened items before
            // grouping, and the anonymous-type key compares by value. Groups are visited in
            // ascending identifier order.
            foreach (var b in sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                             s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 ||
                                             s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).
                                SelectMany(s => s.SZBERPOT).ToList().
                                GroupBy(ber => new { ber.POTAZON }).
                                Select(group => new { Azonosito = group.Key.POTAZON, Osszeg = group.Sum(ber => ber.KeziOsszeg ?? ber.Osszeg) ?? 0 }).
                                OrderBy(b => b.Azonosito))
            {
                // For each group with a non-zero total, the amount is written to the shared
                // alk_berpot slot, and then DinamikusAzonositoBealit is called with that key and
                // the group's identifier. The slot therefore holds this group's amount at the
                // moment of the call. Example: groups 3 → 10000, 5 → 0 and 7 → 2500 produce two
                // calls, for 3 and for 7.
                if (b.Osszeg != 0)
                {
                    ossz.Elements["f4"].FeltetellelLatszik_mostLatszik = true;
                    ossz["alk_berpot"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("alk_berpot", b.Azonosito);
                }
            }
            // SZNEMREND items are grouped by NEMRAZ in the same way, but Vegkielegites6 items are
            // left out of this grouping; g_vegki below collects them.
            foreach (var b in sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                 s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 ||
                                                 s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).
                                     SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL != Allando.NemRendszJelleg.Vegkielegites6).ToList().
                                     GroupBy(nm => new { nm.NEMRAZ }).
                                     Select(group => new { Azonosito = group.Key.NEMRAZ, Osszeg = group.Sum(nm => nm.KeziOsszeg ?? nm.OSSZEG) }).
                                     OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    ossz.Elements["f5"].FeltetellelLatszik_mostLatszik = true;
                    ossz["alk_nemrendsz"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("alk_nemrendsz", b.Azonosito);
                }
            }
            // g_vegki covers Alkalmazott2, Bedolgozo7 and SzakmunkasTanulo3 records. The
            // Vegkielegites6 amounts removed from the g_alkber and g_ber_bet rows came from
            // Alkalmazott2 and Bedolgozo7 records only.
            ossz["g_vegki"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                         s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 ||
                                                         s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).
                                     SelectMany(s => s.SZNEMREND).Where(s => s.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6).
                                     Sum(s => s.KeziOsszeg ?? s.OSSZEG);

            // Kozfoglalkoztatott4 pay, its KulfoldonDolgozikAdomentesOsszeg and its BetegSzab
            // amounts. Unlike the employee rows, Vegkielegites6 items and code-21 lines are not
            // removed here.
            ossz["kozf_bere"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).Sum(s => s.OsszesBer + s.NemRendszeresJovedelemDija);
            ossz["kozf_bere_adomentes"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).Sum(s => s.KulfoldonDolgozikAdomentesOsszeg);
            ossz["kozf_betegsz"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).Sum(s => s.BetegSzabEllatasDija + s.BetegszabadsagKorrekcioPenz);

            // SZTAVOL totals for Kozfoglalkoztatott4 by code. Only code 17 feeds g_fizszber_koz,
            // while the employee row g_fizszber also counts code 49.
            ossz["g_fizszber_koz"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                                      SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 17).Sum(s => s.KeziOsszeg ?? s.Osszeg);
            ossz["g_fizunber_koz"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                                      SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 18).Sum(s => s.KeziOsszeg ?? s.Osszeg);

            ossz["g_igazber_koz"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                                      SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 19).Sum(s => s.KeziOsszeg ?? s.Osszeg);

            ossz["g_felmber_koz"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                                      SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 20).Sum(s => s.KeziOsszeg ?? s.Osszeg);

            // The code-21 ratio calculation is repeated for Kozfoglalkoztatott4, reusing the
            // egyeniCegesApak variable. g_apakozt_koz is written only when such a record exists.
            egyeniCegesApak = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                     SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Select(szt => szt.SZAMFEJT).Distinct();
            ossz["g_apaber_koz"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                     SelectMany(s => s.SZTAVOL).Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg);
            if (egyeniCegesApak.Count() > 0)
            {
                ossz["g_apakozt_koz"] = (decimal)(egyeniCegesApak.Where(sza => sza.SzocHoAdoAlap != 0).
                                                    Sum(sza => (int)(sza.SzocHoOsszeg / sza.SzocHoAdoAlap * (sza.SZTAVOL.Where(s => s.TAVOKAZ == 21).Sum(s => s.KeziOsszeg ?? s.Osszeg) ?? 0) + (decimal).5)));
                ossz["g_apakozt_koz"] = ossz["g_apakozt_koz"].KerekitNull();
            }

            // Section f21 is shown when any of the five totals is non-zero. Unlike the f3 test,
            // this one also considers the code-21 total g_apaber_koz.
            if (!(ossz["g_fizszber_koz"] == 0 && ossz["g_fizunber_koz"] == 0 && ossz["g_igazber_koz"] == 0 && ossz["g_felmber_koz"] == 0 && ossz["g_apaber_koz"] == 0))
                ossz.Elements["f21"].FeltetellelLatszik_mostLatszik = true;

            // Kozfoglalkoztatott4 SZBERPOT and SZNEMREND items are sent out per identifier like
            // the employee groups. This SZNEMREND grouping keeps Vegkielegites6 items in.
            foreach (var b in sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                SelectMany(s => s.SZBERPOT).ToList().
                                GroupBy(ber => new { ber.POTAZON }).
                                Select(group => new { Azonosito = group.Key.POTAZON, Osszeg = group.Sum(ber => ber.KeziOsszeg ?? ber.Osszeg) ?? 0 }).
                                OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    ossz["kozf_berpot"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("kozf_berpot", b.Azonosito);
                    ossz.Elements["f6"].FeltetellelLatszik_mostLatszik = true;
                }
            }
            foreach (var b in sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).
                                     SelectMany(s => s.SZNEMREND).ToList().
                                     GroupBy(nm => new { nm.NEMRAZ }).
                                     Select(group => new { Azonosito = group.Key.NEMRAZ, Osszeg = group.Sum(nm => nm.KeziOsszeg ?? nm.OSSZEG) }).
                                     OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    ossz["kozf_nemrendsz"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("kozf_nemrendsz", b.Azonosito);
                    ossz.Elements["f7"].FeltetellelLatszik_mostLatszik = true;
                }
            }

            // egysz_berpot accumulates the non-zero SZBERPOT group totals of
            // EgyszerusitettFoglalkoztats6 records, while each group is also written out on its
            // own. The running sum is then added to egyszfogl_bere. Example: groups 1 → 3000 and 4
            // → 2000 leave egysz_berpot at 5000.
            decimal egysz_berpot = 0;
            foreach (var b in sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6).
                                SelectMany(s => s.SZBERPOT).ToList().
                                GroupBy(ber => new { ber.POTAZON }).
                                Select(group => new { Azonosito = group.Key.POTAZON, Osszeg = group.Sum(ber => ber.KeziOsszeg ?? ber.Osszeg) ?? 0 }).
                                OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    egysz_berpot += b.Osszeg;
                    ossz["egysz_berpot"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("egysz_berpot", b.Azonosito);
                    ossz.Elements["f8"].FeltetellelLatszik_mostLatszik = true;
                }
            }

            // egyszfogl_bere adds the base pay (KeziAlapBer when non-null, AlapBer otherwise),
            // NemRendszeresJovedelemDija and the supplements. It then adds every SZTAVOL amount of
            // these records, whatever its code. Example: base pay 50000, supplements 5000 and
            // SZTAVOL lines of 4000 give 59000.
            decimal? bnem = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6).SelectMany(s => s.SZTAVOL).Sum(s => s.KeziOsszeg ?? s.Osszeg);
            ossz["egyszfogl_bere"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6).Sum(s => (s.KeziAlapBer ?? s.AlapBer) + s.NemRendszeresJovedelemDija) + egysz_berpot;
            ossz["egyszfogl_bere"] += bnem;

            // SZEJUT items of Egyeb5 records are grouped by EGYEBAZ into egyeb_egyebjut. This loop
            // switches no section on.
            foreach (var b in sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5).
                                SelectMany(s => s.SZEJUT).ToList().
                                GroupBy(g => new { g.EGYEBAZ }).
                                Select(group => new { Azonosito = group.Key.EGYEBAZ, Osszeg = group.Sum(g => g.KeziOsszeg ?? g.OSSZEG) }).
                                OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    ossz["egyeb_egyebjut"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("egyeb_egyebjut", b.Azonosito);
                }
            }

            // The same grouping covers the other six FOGJEL values, writing to alkval_egyebjut.
            // Egyeb5 records appear only in the previous loop.
            foreach (var b in sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                            s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 || s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 ||
                                            s.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).
                                SelectMany(s => s.SZEJUT).ToList().
                                GroupBy(g => new { g.EGYEBAZ }).
                                Select(group => new { Azonosito = group.Key.EGYEBAZ, Osszeg = group.Sum(g => g.KeziOsszeg ?? g.OSSZEG) }).
                                OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    ossz["alkval_egyebjut"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("alkval_egyebjut", b.Azonosito);
                }
            }

            // g_tbktg sums the tax base (KeziAdoAlap preferred) of SZEJUT items flagged
            // SzocialisHozAdoKoteles. Items whose owning record is Egyeb5 are excluded; the filter
            // reads that record through each item's SZAMFEJT reference.
            ossz["g_tbktg"] = sz.SelectMany(s => s.SZEJUT).Where(s => s.SZAMFEJT.FOGJEL != Allando.FoglalkoztatasJellege.Egyeb5 && s.SzocialisHozAdoKoteles).Sum(s => s.KeziAdoAlap ?? s.AdoAlap);

            // SZJAMerteke is summed per group of FOGJEL values. g_szja4 is different: it takes
            // Egyeb5 records only, and uses NemOsszevonandoSZJA_ less EgyebOsztalekElolegAdoja.
            ossz["g_szja1"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.SZJAMerteke);
            ossz["g_szja2"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 || s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).Sum(s => s.SZJAMerteke);
            ossz["g_szja3"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 || s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.SZJAMerteke);
            ossz["g_szja4"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5).Sum(s => s.NemOsszevonandoSZJA_ - s.EgyebOsztalekElolegAdoja);
            // For SZEJUT items with SzamitasiMod NemPenzbeli3 and TermeszetbeniTipus Egyeb4, 15
            // percent of the BerenKivuliOsszeg becomes g_szja7_mas. The same amount is deducted
            // from g_szja7, so the two slots together still equal the SZJAMunkaltatoBerenKivuli
            // total. Example: 10000 gives 1500; against a 5000 total, g_szja7 becomes 3500.
            ossz["g_szja7_mas"] = sz.SelectMany(s => s.SZEJUT).Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3 && sze.TermeszetbeniTipus == Allando.TermeszetbeniTipus.Egyeb4).Sum(sze => (sze.KeziBerenKivuliOsszeg ?? sze.BerenKivuliOsszeg)) * (decimal)0.15;
            ossz["g_szja7"] = sz.Sum(s => s.SZJAMunkaltatoBerenKivuli) - ossz["g_szja7_mas"];
            // The same split applies to g_szja5, except that the base is the tax base scaled by
            // 118/100 before taking 15 percent. Example: AdoAlap 10000 becomes 11800, and 1770
            // moves from g_szja5 to g_szja5_mas.
            ossz["g_szja5_mas"] = sz.SelectMany(s => s.SZEJUT).Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3 && sze.TermeszetbeniTipus == Allando.TermeszetbeniTipus.Egyeb4).Sum(sze => (sze.KeziAdoAlap ?? sze.AdoAlap) * 118 / 100) * (decimal)0.15;
            ossz["g_szja5"] = sz.Sum(s => s.SZJAMunkaltatoNemBerenKivuli) - ossz["g_szja5_mas"];
            // This filter tests the company's vallalat.VTIPUS rather than each record's
            // VallalatTipus. It therefore takes either all Ostermelo_Vallakozo1 records or none of
            // them.
            ossz["g_szja6"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalat.VTIPUS != Allando.VallalkozasTipusa.Tarsas1).Sum(s => s.VallalkozoiSZJAEloleg);
            // Each manually entered value for honap is copied into its slot, so the totals below
            // and later steps can read it from ossz.
            ossz["i_szja9"] = bevittAdatok.GetValueOrNull("i_szja9", honap);
            ossz["i_szja12"] = bevittAdatok.GetValueOrNull("i_szja12", honap);
            ossz["telszamla_osszeg"] = bevittAdatok.GetValueOrNull("telszamla_osszeg", honap);
            ossz["cegtelefon_ado"] = bevittAdatok.GetValueOrNull("cegtelefon_ado", honap);
            ossz["i_repi"] = bevittAdatok.GetValueOrNull("i_repi", honap);
            ossz["i_szja10"] = bevittAdatok.GetValueOrNull("i_szja10", honap);
            ossz["i_kulfoszt"] = bevittAdatok.GetValueOrNull("i_kulfoszt", honap);
            ossz["i_femker"] = bevittAdatok.GetValueOrNull("i_femker", honap);
            ossz["i_vadongyujt"] = bevittAdatok.GetValueOrNull("i_vadongyujt", honap);
            ossz["i_kamatjovado"] = bevittAdatok.GetValueOrNull("i_kamatjovado", honap);
            ossz["i_tarshaz"] = bevittAdatok.GetValueOrNull("i_tarshaz", honap);
            // g_szjaossz adds every listed slot, counting null as 0. Both halves of each split
            // (g_szja5 with g_szja5_mas, and g_szja7 with g_szja7_mas) are included, so the split
            // leaves this total unchanged.
            ossz["g_szjaossz"] = ((ossz["g_szja1"] ?? 0) + (ossz["g_szja2"] ?? 0) + (ossz["g_szja3"] ?? 0) + (ossz["g_szja4"] ?? 0) + (ossz["g_szja5"] ?? 0) +
                                 (ossz["g_szja5_mas"] ?? 0) + (ossz["g_szja6"] ?? 0) + (ossz["g_szja7"] ?? 0) + (ossz["g_szja7_mas"] ?? 0) +
                                 (ossz["i_szja9"] ?? 0) + (ossz["i_szja12"] ?? 0) +
                                 (ossz["cegtelefon_ado"] ?? 0) + (ossz["i_repi"] ?? 0) + (ossz["i_szja10"] ?? 0) + (ossz["i_kulfoszt"] ?? 0) + (ossz["i_femker"] ?? 0) + (ossz["i_vadongyujt"] ?? 0) + (ossz["i_kamatjovado"] ?? 0) + (ossz["i_tarshaz"] ?? 0));
            // f_szja is shown only for a positive total; a zero or negative total leaves the flag
            // as it was.
            if (ossz["g_szjaossz"] > 0)
                ossz.Elements["f_szja"].FeltetellelLatszik_mostLatszik = true;

            // g_nemleszj covers only records with a non-empty SZJALenemvonhatoKod. Records whose
            // code is null or empty feed g_szjakula further down instead.
            ossz["g_nemleszj"] = sz.Where(s => s.SZJALenemvonhatoKod != null && s.SZJALenemvonhatoKod != "").Sum(s => s.SZJALenemvonhatoOsszeg - s.EgyebOsztalekElolegAdoja);

            // g_tbjarS covers every record and also adds SzochjMunkaltatoSzakmunkasTanuloOsszeg,
            // an amount that among the group rows only g_tbjar3 adds. EgyszerusitettFoglalkoztats6
            // has no group row of its own.
            ossz["g_tbjarS"] = sz.Sum(s => s.SzocHoOsszeg + s.SzochjMunkaltatoSzakmunkasTanuloOsszeg);

            ossz["g_tbjar1"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.SzocHoOsszeg);

            ossz["g_tbjar2"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).Sum(s => s.SzocHoOsszeg);

            ossz["g_tbjar3"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.SzocHoOsszeg + s.SzochjMunkaltatoSzakmunkasTanuloOsszeg);

            ossz["g_tbjar_kozf"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).Sum(s => s.SzocHoOsszeg);

            ossz["g_tbjar5"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5).Sum(s => s.SzocHoOsszeg);

            // g_tbjar_magansz is the SzochjMaganszemelyOsszeg total over all records.
            ossz["g_tbjar_magansz"] = sz.Sum(s => s.SzochjMaganszemelyOsszeg);

            // NyugdijjJarulekOsszeg totals: one for all records and one for each group of FOGJEL
            // values.
            ossz["g_nybjarS"] = sz.Sum(s => s.NyugdijjJarulekOsszeg);

            ossz["g_nybjar1"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.NyugdijjJarulekOsszeg);

            ossz["g_nybjar2"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).Sum(s => s.NyugdijjJarulekOsszeg);

            ossz["g_nybjar3"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.NyugdijjJarulekOsszeg);

            ossz["g_nybjar5"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5).Sum(s => s.NyugdijjJarulekOsszeg);

            // g_tb_jarulekSum adds each record's TBJA56BiztFoglJarulekOsszeg, counting null as 0,
            // while the group rows use TbJarulekOsszeg alone. g_tb_jarulek1 takes only
            // Ostermelo_Vallakozo1 records whose VallalatTipus is Egyeni2.
            ossz["g_tb_jarulekSum"] = sz.Sum(s => s.TbJarulekOsszeg + (s.TBJA56BiztFoglJarulekOsszeg ?? 0));

            ossz["g_tb_jarulek1"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus == Allando.VallalkozasTipusa.Egyeni2).Sum(s => s.TbJarulekOsszeg);

            ossz["g_tb_jarulek2"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).Sum(s => s.TbJarulekOsszeg);

            ossz["g_tb_jarulek3"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.TbJarulekOsszeg);

            ossz["g_tb_jarulek_kozf"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4).Sum(s => s.TbJarulekOsszeg);

            ossz["g_tb_jarulek5"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5).Sum(s => s.TbJarulekOsszeg);

            // Each of these rows is the sum of TermEgeszsegBiztJarulekOsszeg,
            // PenzbeliEgeszsegBiztJarulekOsszeg and MunkaeroPiaciJarulekOsszeg over its records.
            ossz["g_eujarS"] = sz.Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);

            ossz["g_eujar1"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);

            ossz["g_eujar2"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);

            ossz["g_eujar3"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3).Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);

            ossz["g_eujar5"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5).Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);

            // These are base totals over all records. g_tb_jarulek_alap adds the TBJA56 base,
            // counting null as 0.
            ossz["g_nyjalap"] = sz.Sum(s => s.NyugdijJarulekAlap);

            ossz["g_ebalap"] = sz.Sum(s => s.TermEgeszsegBiztJarulekAlap);

            ossz["g_tbkieg"] = sz.Sum(s => s.EUSzolgaltatasiJarulekOsszeg);
            ossz["g_tb_jarulek_alap"] = sz.Sum(s => s.TbJarulekAlap + (s.TBJA56BiztFoglJarulekAlap ?? 0));

            // KATA sums KATAOsszeg over all records. Section f_kiva is shown when
            // KIVASzerintAdozik is true for DB.vallalat.
            ossz["KATA"] = sz.Sum(s => s.KATAOsszeg);
            if (Szamfejtes.KIVASzerintAdozik(DB.vallalat))
                ossz.Elements["f_kiva"].FeltetellelLatszik_mostLatszik = true;

            ossz["jarulekalap_jov"] = sz.Sum(s => s.KIVAAlap);

            // Each KIVA_kedv row sums KIVAKedvAlap over the records whose matching allowance
            // amount is positive. A null amount counts as 0 and so excludes the record. A record
            // with several positive allowance amounts adds its KIVAKedvAlap to each of those rows.
            // Every row is then passed through KerekitNull.
            ossz["KIVA_kedv_FEOR"] = sz.Where(s => (s.KIVASzakkepzNemIgenyloMunkKedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_FEOR"] = ossz["KIVA_kedv_FEOR"].KerekitNull();
            ossz["KIVA_kedv_anyasagi3GY"] = sz.Where(s => (s.KIVAGyedetKoveto3GY2EvKedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_anyasagi3GY"] = ossz["KIVA_kedv_anyasagi3GY"].KerekitNull();
            ossz["KIVA_kedv_anyasagi3GY3"] = sz.Where(s => (s.KIVAGyedetKoveto3GY3EvKedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_anyasagi3GY3"] = ossz["KIVA_kedv_anyasagi3GY3"].KerekitNull();
            ossz["KIVA_kedv_kutatokutani"] = sz.Where(s => (s.KIVAKutatokUtaniKedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_kutatokutani"] = ossz["KIVA_kedv_kutatokutani"].KerekitNull();
            ossz["KIVA_kedv_piacralepo1"] = sz.Where(s => (s.KIVAMunkaeroPiacraKedv1Osszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_piacralepo1"] = ossz["KIVA_kedv_piacralepo1"].KerekitNull();
            ossz["KIVA_kedv_piacralepo2"] = sz.Where(s => (s.KIVAMunkaeroPiacraKedv2Osszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_piacralepo2"] = ossz["KIVA_kedv_piacralepo2"].KerekitNull();
            ossz["KIVA_kedv_piacralepo3gyer1"] = sz.Where(s => (s.KIVAMunkaeroPiacra3Gyer1KedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_piacralepo3gyer1"] = ossz["KIVA_kedv_piacralepo3gyer1"].KerekitNull();
            ossz["KIVA_kedv_piacralepo3gyer2"] = sz.Where(s => (s.KIVAMunkaeroPiacra3Gyer2KedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_piacralepo3gyer2"] = ossz["KIVA_kedv_piacralepo3gyer2"].KerekitNull();
            // This allowance row alone comes from the manual data rather than from the records.
            ossz["KIVA_kedv_kutatasfejl_tev"] = bevittAdatok.GetValueOrNull("i_kutat_tev_KIVA_kedv", honap);
            ossz["KIVA_kedv_megvaltmunkkep"] = sz.Where(s => (s.KIVAMegvaltozottMunkakepessegKedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_megvaltmunkkep"] = ossz["KIVA_kedv_megvaltmunkkep"].KerekitNull();
            ossz["KIVA_kedv_doktorjelolt"] = sz.Where(s => (s.KIVADoktorjeloltUtaniKedvOsszeg ?? 0) > 0).Sum(s => s.KIVAKedvAlap);
            ossz["KIVA_kedv_doktorjelolt"] = ossz["KIVA_kedv_doktorjelolt"].KerekitNull();
            // KIVA_kedv totals the rounded rows, counting null as 0. It is then passed to
            // EzerreKerekit with KIVA_kedv_K as the target key, and the KIVA_alap calculation
            // reads that key.
            ossz["KIVA_kedv"] = ((ossz["KIVA_kedv_FEOR"] ?? 0) + (ossz["KIVA_kedv_kutatokutani"] ?? 0) + (ossz["KIVA_kedv_piacralepo1"] ?? 0) + (ossz["KIVA_kedv_piacralepo2"] ?? 0) +
                                (ossz["KIVA_kedv_piacralepo3gyer1"] ?? 0) + (ossz["KIVA_kedv_piacralepo3gyer2"] ?? 0) + (ossz["KIVA_kedv_kutatasfejl_tev"] ?? 0) +
                                (ossz["KIVA_kedv_megvaltmunkkep"] ?? 0) + (ossz["KIVA_kedv_doktorjelolt"] ?? 0) + (ossz["KIVA_kedv_anyasagi3GY"] ?? 0) + (ossz["KIVA_kedv_anyasagi3GY3"] ?? 0));
            EzerreKerekit(ossz["KIVA_kedv"], ref ossz, "KIVA_kedv_K");

            // The two manual KIVA adjustments also get _K counterparts through EzerreKerekit. The
            // KIVA_alap calculation uses only those _K keys.
            ossz["jova_fiz_oszt_KIVA"] = bevittAdatok.GetValueOrNull("jova_fiz_oszt_KIVA", honap);
            EzerreKerekit(ossz["jova_fiz_oszt_KIVA"], ref ossz, "jova_fiz_oszt_KIVA_K");
            ossz["bev_elsza_oszt_KIVA"] = bevittAdatok.GetValueOrNull("bev_elsza_oszt_KIVA", honap);
            EzerreKerekit(ossz["bev_elsza_oszt_KIVA"], ref ossz, "bev_elsza_oszt_KIVA_K");

            // The g_evszja1, g_evszocho and g_evnyual rows take Ostermelo_Vallakozo1 records of
            // every VallalatTipus except Tarsas1. g_eveb188 and g_ev_tb_jarulek_osszeg require
            // Egyeni2.
            ossz["g_evszja1"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus != Allando.VallalkozasTipusa.Tarsas1).Sum(s => s.SZJAMerteke);
            ossz["g_evszocho"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus != Allando.VallalkozasTipusa.Tarsas1).Sum(s => s.SzocHoOsszeg);
            ossz["g_eveb188"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus == Allando.VallalkozasTipusa.Egyeni2).Sum(s => s.PenzbeliEgeszsegBiztJarulekOsszeg + s.TermEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);
            ossz["g_evnyual"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus != Allando.VallalkozasTipusa.Tarsas1).Sum(s => s.NyugdijjJarulekOsszeg);
            ossz["g_ev_tb_jarulek_osszeg"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus == Allando.VallalkozasTipusa.Egyeni2).Sum(s => s.TbJarulekOsszeg);
            // The three Ostermelo3 rows written here are the monthly values that the quarter-end
            // correction reads back.
            ossz["g_mg_tb_jarulek_osszeg"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus == Allando.VallalkozasTipusa.Ostermelo3).Sum(s => s.TbJarulekOsszeg);

            ossz["g_csjkdev_tbj_osterm"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus == Allando.VallalkozasTipusa.Ostermelo3).Sum(s => s.CsaladiKedvTbJarulekOsszeg);
            ossz["g_tb_jarulek_alap_osterm"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus == Allando.VallalkozasTipusa.Ostermelo3).Sum(s => s.TbJarulekAlap);

            // In months 3, 6, 9 and 12, the current month's g_mg_tb_jarulek_osszeg is recomputed
            // so the quarter is charged on its combined base. ErtekLekerdez reads an element's
            // value for a given month. If either earlier month returns null, tt and tt + t are
            // null, the ?? 0 makes the test false, and no correction is made.
            if (honap % 3 == 0)
            {
                decimal? tt = ossz.Elements["g_mg_tb_jarulek_osszeg"].ErtekLekerdez(honap - 2) + ossz.Elements["g_mg_tb_jarulek_osszeg"].ErtekLekerdez(honap - 1);
                decimal? t = ossz.Elements["g_mg_tb_jarulek_osszeg"].ErtekLekerdez(honap);

                if ((tt + t ?? 0) != 0)
                {
                    // n is 18.5 percent of the quarter's g_tb_jarulek_alap_osterm, rounded, less
                    // the rounded quarter total of g_csjkdev_tbj_osterm. The current month gets n
                    // less what the two earlier months hold. Example: bases of 200000 in each
                    // month give 111000; an allowance total of 1000 leaves 110000; earlier months
                    // of 37000 and 36500 leave 36500. A null base in any month makes tt null, so n
                    // starts from 0.
                    tt = ossz.Elements["g_tb_jarulek_alap_osterm"].ErtekLekerdez(honap - 2) + ossz.Elements["g_tb_jarulek_alap_osterm"].ErtekLekerdez(honap - 1) + ossz.Elements["g_tb_jarulek_alap_osterm"].ErtekLekerdez(honap);
                    decimal n = ((tt ?? 0) * (decimal)18.5 / 100).Kerekit();
                    decimal? n_elotte = ossz.Elements["g_csjkdev_tbj_osterm"].ErtekLekerdez(honap - 2) + ossz.Elements["g_csjkdev_tbj_osterm"].ErtekLekerdez(honap - 1) + ossz.Elements["g_csjkdev_tbj_osterm"].ErtekLekerdez(honap);
                    n = n - (n_elotte ?? 0).Kerekit();
                    ossz["g_mg_tb_jarulek_osszeg"] = n - ((ossz.Elements["g_mg_tb_jarulek_osszeg"].ErtekLekerdez(honap - 2) + ossz.Elements["g_mg_tb_jarulek_osszeg"].ErtekLekerdez(honap - 1)) ?? 0);
                }
            }

            // g_evdemieu divides g_evdemift by the euro rate for AktualisSzamfejtesiDatum. A null
            // or zero rate gives 0 instead of dividing. Example: 250000 at a rate of 400 gives
            // 625.
            ossz["g_evdemift"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.VallalatTipus == Allando.VallalkozasTipusa.Egyeni2).Sum(s => s.MegvaltozottMunkakepessegKedvOsszeg);
            decimal? arf = Segedeszkoz.EuroArfolyamDatumon(Globalis.AktualisSzamfejtesiDatum);
            if (arf != null && arf != 0)
                ossz["g_evdemieu"] = (ossz["g_evdemift"] ?? 0) / arf;
            else
                ossz["g_evdemieu"] = (decimal)0;

            ossz["g_evdemieu"] = ossz["g_evdemieu"].KerekitNull();


            // SZTBEL lines are grouped by ELLAZON, with ELLATAS summed per group. Each non-zero
            // group is written to the tb slot with its identifier, and section f20 is switched on.
            foreach (var b in sz.SelectMany(s => s.SZTBEL).ToList().
                                GroupBy(g => new { g.ELLAZON }).
                                Select(group => new { Azonosito = group.Key.ELLAZON, Osszeg = group.Sum(g => g.ELLATAS) }).
                                OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    ossz["tb"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("tb", b.Azonosito);
                    ossz.Elements["f20"].FeltetellelLatszik_mostLatszik = true;
                }
            }

            // Two figures are delegated to TBKifizetohelyiElszamolasRiport, each receiving a new
            // list of all SZTBEL lines. g_tbellat is the plain ELLATAS total.
            ossz["g_tb1ktg"] = TBKifizetohelyiElszamolasRiport.KifizetohelyiKtgTerites(sz.SelectMany(s => s.SZTBEL).ToList());
            ossz["g_taphozj"] = TBKifizetohelyiElszamolasRiport.TappenzHozzajarules1per3(sz.SelectMany(s => s.SZTBEL).ToList());
            ossz["g_tbellat"] = sz.SelectMany(s => s.SZTBEL).Sum(s => s.ELLATAS);

            // SZLEVON lines are grouped by LEVAZON, with TENYLEV summed per group. Each non-zero
            // group is written to the levon slot; no section flag is set.
            foreach (var b in sz.SelectMany(s => s.SZLEVON).ToList().
                                GroupBy(g => new { g.LEVAZON }).
                                Select(group => new { Azonosito = group.Key.LEVAZON, Osszeg = group.Sum(g => g.TENYLEV) ?? 0 }).
                                OrderBy(b => b.Azonosito))
            {
                if (b.Osszeg != 0)
                {
                    ossz["levon"] = b.Osszeg;
                    ossz.DinamikusAzonositoBealit("levon", b.Azonosito);
                }
            }

            // Cash pay is rounded record by record with Kerekites5Ft, which returns the rounded
            // amount and reports the difference through kerekites. g_kifiz restarts at 0 for each
            // of the five groups. g_kerekit keeps adding across all groups and is stored once,
            // after the last group.
            decimal g_kerekit = 0;
            decimal g_kifiz = 0;
            decimal kerekites;

            // The groups are filled in this order: Ostermelo_Vallakozo1 into g_kifiz1;
            // Alkalmazott2, Bedolgozo7 and SzakmunkasTanulo3 into g_kifiz2; Kozfoglalkoztatott4
            // into g_kifiz4; Egyeb5 into g_kifiz3; and EgyszerusitettFoglalkoztats6 into g_kifiz5.
            // Only records with BERFIZMOD Keszpenz1 are included.
            var s_sz = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1);
            g_kifiz = 0;
            foreach (SZAMFEJT ss in s_sz)
            {
                // A null KifizetedoOsszeg is rounded as 0, and its difference is still added to
                // g_kerekit.
                g_kifiz += Segedeszkoz.Kerekites5Ft(ss.KifizetedoOsszeg ?? 0, out kerekites);
                g_kerekit += kerekites;
            }
            ossz["g_kifiz1"] = g_kifiz;

            s_sz = sz.Where(s => (s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                 s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 ||
                                 s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3) && s.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1);
            g_kifiz = 0;
            foreach (SZAMFEJT ss in s_sz)
            {
                g_kifiz += Segedeszkoz.Kerekites5Ft(ss.KifizetedoOsszeg ?? 0, out kerekites);
                g_kerekit += kerekites;
            }
            ossz["g_kifiz2"] = g_kifiz;

            s_sz = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 && s.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1);
            g_kifiz = 0;
            foreach (SZAMFEJT ss in s_sz)
            {
                g_kifiz += Segedeszkoz.Kerekites5Ft(ss.KifizetedoOsszeg ?? 0, out kerekites);
                g_kerekit += kerekites;
            }
            ossz["g_kifiz4"] = g_kifiz;
            
            s_sz = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 && s.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1);
            g_kifiz = 0;
            foreach (SZAMFEJT ss in s_sz)
            {
                g_kifiz += Segedeszkoz.Kerekites5Ft(ss.KifizetedoOsszeg ?? 0, out kerekites);
                g_kerekit += kerekites;
            }
            ossz["g_kifiz3"] = g_kifiz;

            s_sz = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 && s.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1);
            g_kifiz = 0;
            foreach (SZAMFEJT ss in s_sz)
            {
                g_kifiz += Segedeszkoz.Kerekites5Ft(ss.KifizetedoOsszeg ?? 0, out kerekites);
                g_kerekit += kerekites;
            }
            ossz["g_kifiz5"] = g_kifiz;
            ossz["g_kerekit"] = g_kerekit;

            // Atutalas2 records are summed per group of FOGJEL values with no rounding and no
            // difference tracking.
            ossz["utalando_tag"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && s.BERFIZMOD == Allando.BerfizetesModja.Atutalas2).Sum(s => s.KifizetedoOsszeg);
            ossz["utalando_alk"] = sz.Where(s => (s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                 s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 ||
                                                 s.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3) && s.BERFIZMOD == Allando.BerfizetesModja.Atutalas2).Sum(s => s.KifizetedoOsszeg);
            ossz["utalando_kozf"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 && s.BERFIZMOD == Allando.BerfizetesModja.Atutalas2).Sum(s => s.KifizetedoOsszeg);
            ossz["utalando_egyeb"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 && s.BERFIZMOD == Allando.BerfizetesModja.Atutalas2).Sum(s => s.KifizetedoOsszeg);
            ossz["utalando_egysz"] = sz.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 && s.BERFIZMOD == Allando.BerfizetesModja.Atutalas2).Sum(s => s.KifizetedoOsszeg);


            // From here on, most company totals use szamfejtesek1. It is all of sz, unless
            // EgyeniCegFoJogviszony returns a relationship for this month. In that case it drops
            // only that person's Ostermelo_Vallakozo1 records and keeps their other records. The
            // rows still built from sz (g_euhsz10t, g_euhszSZ1t and the TBJ56A block) include the
            // dropped records.
            var szamfejtesek1 = sz;
            JOGVISZONY vallEgyeniFoJogviszony = Segedeszkoz.EgyeniCegFoJogviszony(vallalat, honap);
            if (vallEgyeniFoJogviszony != null)
                szamfejtesek1 = sz.Where(s => s.JOGVISZONY.SZEMELYAZ != vallEgyeniFoJogviszony.SZEMELYAZ || s.FOGJEL != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1).ToList();
            // g_szjavont is written only when TBJ56ASzerint is false. Otherwise it keeps its
            // earlier value, and the g_szjamag sum treats a null as 0.
            if (!Szamfejtes.TBJ56ASzerint())
                ossz["g_szjavont"] = szamfejtesek1.Sum(s => s.SZJAMerteke);

            // g_szjakula takes only records with a null or empty SZJALenemvonhatoKod, the
            // complement of g_nemleszj. It subtracts EgyebOsztalekElolegAdoja per record.
            ossz["g_szjakula"] = szamfejtesek1.Where(s => s.SZJALenemvonhatoKod == null || s.SZJALenemvonhatoKod == "").Sum(s => s.NemOsszevonandoSZJA_ - s.EgyebOsztalekElolegAdoja);
            ossz["g_osztelo"] = szamfejtesek1.Sum(s => s.NemOsszevonandoOsztalekElolegSZJA);

            // The g_osztelo total is subtracted from g_szjakula and added back in g_szjamag, so
            // g_szjamag equals g_szjavont plus the earlier g_szjakula. Example: 100000, 20000 and
            // 5000 give g_szjakula 15000 and g_szjamag 120000.
            ossz["g_szjakula"] =  ossz["g_szjakula"] - ossz["g_osztelo"];
            ossz["g_szjamag"] = (ossz["g_szjavont"] ?? 0) + ossz["g_szjakula"] + ossz["g_osztelo"];
            EzerreKerekit(ossz["g_szjamag"], ref ossz, "k_szjamag");

            // The manual allowance amounts are passed to EzerreKerekit under their own target
            // keys, while the _fo values are copied as they are. szocho_okt_csok_osszes_ker adds
            // the five values written under those target keys, and g_eho_ossz_adozo subtracts it
            // further down.
            EzerreKerekit(bevittAdatok.GetValueOrNull("i_kutat_tev_szocho_kedv", honap), ref ossz, "g_kutat_tev_szocho_kedv");
            EzerreKerekit(bevittAdatok.GetValueOrNull("i_kutat_tev_szocho_kedv_2019", honap), ref ossz, "g_kutat_tev_szocho_kedv_2019");
            ossz["szocho_okt_szakmunk"] = bevittAdatok.GetValueOrNull("szocho_okt_szakmunk", honap);
            EzerreKerekit(ossz["szocho_okt_szakmunk"], ref ossz, "szocho_okt_szakmunk_ker");
            ossz["szocho_okt_szakmunk_fo"] = bevittAdatok.GetValueOrNull("szocho_okt_szakmunk_fo", honap);
            ossz["szocho_okt_hallgato"] = bevittAdatok.GetValueOrNull("szocho_okt_hallgato", honap);
            EzerreKerekit(ossz["szocho_okt_hallgato"], ref ossz, "szocho_okt_hallgato_ker");
            ossz["szocho_okt_hallgato_fo"] = bevittAdatok.GetValueOrNull("szocho_okt_hallgato_fo", honap);
            ossz["szocho_okt_vizsga"] = bevittAdatok.GetValueOrNull("szocho_okt_vizsga", honap);
            EzerreKerekit(ossz["szocho_okt_vizsga"], ref ossz, "szocho_okt_vizsga_ker");
            ossz["szocho_okt_vizsga_fo"] = bevittAdatok.GetValueOrNull("szocho_okt_vizsga_fo", honap);
            ossz["szocho_okt_csok_osszes_ker"] = (ossz["g_kutat_tev_szocho_kedv"] ?? 0) + (ossz["g_kutat_tev_szocho_kedv_2019"] ?? 0) + (ossz["szocho_okt_hallgato_ker"] ?? 0) + (ossz["szocho_okt_szakmunk_ker"] ?? 0) + (ossz["szocho_okt_vizsga_ker"] ?? 0);

            // g_szocho adds SzocHoOsszeg, the employer's consolidated and SzakmunkasTanulo
            // amounts, and SzochjMaganszemelyOsszeg, all over szamfejtesek1.
            ossz["g_szocho"] = szamfejtesek1.Sum(s => s.SzocHoOsszeg);
            ossz["g_szocho"] = ossz["g_szocho"] + szamfejtesek1.Sum(s => s.SzochjMunkaltatoOsszevonandoOsszeg + s.SzochjMunkaltatoSzakmunkasTanuloOsszeg);
            ossz["g_szocho"] = ossz["g_szocho"] + szamfejtesek1.Sum(s => s.SzochjMaganszemelyOsszeg);
            EzerreKerekit(ossz["g_szocho"], ref ossz, "k_szocho");

            // For each qualifying record, an allowance row takes the amount at the full monthly
            // rate and subtracts the amount at the reduced rate on the same base. Each term is
            // rounded half up with +0.5 and the int cast before the subtraction, and a null base
            // counts as 0. Example: full rate 13 and reduced rate 6.5 on 200000 give 26000 − 13000
            // = 13000.
            ossz["g_kckedv"] = szamfejtesek1.Where(s => s.SzochoKedv_KozfoglalkoztatasiKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocHoKedv_KozfoglalkoztatasiKedvSzazalek(honap) / 100 + (decimal).5));
            ossz["g_kckedv"] = ossz["g_kckedv"].KerekitNull();
            
            // FEOR9esKedvezmeny routes each qualifying record: true goes to szoch_kedv_FEOR and
            // false to szoch_kedv_Mgmunk. A null flag puts the record in neither row.
            ossz["szoch_kedv_FEOR"] = szamfejtesek1.Where(s => s.SzakkepzNemIgenyloMunkKedvOsszeg.HasValue && s.FEOR9esKedvezmeny == true).Sum(s => (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocHoKedv_SzakkepzetsegetNemIgenyloSzazalek(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_FEOR"] = ossz["szoch_kedv_FEOR"].KerekitNull();
            ossz["szoch_kedv_Mgmunk"] = szamfejtesek1.Where(s => s.SzakkepzNemIgenyloMunkKedvOsszeg.HasValue && s.FEOR9esKedvezmeny == false).Sum(s => (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocHoKedv_SzakkepzetsegetNemIgenyloSzazalek(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_Mgmunk"] = ossz["szoch_kedv_Mgmunk"].KerekitNull();

            // This row has two parts. _0 is the full-rate amount on SzochoKedv000SzazAlap. _50 is
            // the full-rate amount less a fixed 9.75 percent on SzochoKedv050SzazAlap, where the
            // other rows use a month-dependent rate function. Example: a 13 percent rate and
            // 100000 in each base give 13000 + (13000 − 9750) = 16250.
            int _0 = szamfejtesek1.Where(s => s.GyedetKoveto3GYKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5));
            int _50 = szamfejtesek1.Where(s => s.GyedetKoveto3GYKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv050SzazAlap ?? 0) * (decimal)9.75 / 100 + (decimal).5));
            ossz["szoch_kedv_anyasagi3gy"] = _0 + _50;
            ossz["szoch_kedv_anyasagi3gy"] = ossz["szoch_kedv_anyasagi3gy"].KerekitNull();

            // szoch_kedv_doktorjelolt uses SzochoKedv050SzazAlap. The kutatokutani, megvaltmunkkep
            // and vedettkoru rows use SzochoKedv000SzazAlap, each with its own reduced-rate
            // function.
            ossz["szoch_kedv_doktorjelolt"] = szamfejtesek1.Where(s => s.DoktorjeloltUtaniKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocHoKedv_DoktorjeloltekUtaniKedvSzazalek(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_doktorjelolt"] = ossz["szoch_kedv_doktorjelolt"].KerekitNull();
            ossz["szoch_kedv_kutatokutani"] = szamfejtesek1.Where(s => s.KutatokUtaniKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocHoKedv_KutatokUtaniKedvSzazalek(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_kutatokutani"] = ossz["szoch_kedv_kutatokutani"].KerekitNull();
            ossz["szoch_kedv_megvaltmunkkep"] = szamfejtesek1.Where(s => s.MegvaltozottMunkakepessegKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocHoKedv_MegvaltozottMunkakepKedvSzazalek(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_megvaltmunkkep"] = ossz["szoch_kedv_megvaltmunkkep"].KerekitNull();
            ossz["szoch_kedv_vedettkoru"] = szamfejtesek1.Where(s => s.VedettKoruKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocHoKedv_VedettKoruKedvSzazalek(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_vedettkoru"] = ossz["szoch_kedv_vedettkoru"].KerekitNull();

            // The piacralepo rows combine two bases: SzochoKedv000SzazAlap at the 1_2Ev rate and
            // SzochoKedv050SzazAlap at the 3Ev rate. The 3gyer row pairs them with the 1_3Ev and
            // 4_5Ev rates in the same way.
            _0 = szamfejtesek1.Where(s => s.MunkaeroPiacraKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocHoKedv_MunkaeroPiacraKedvSzazalek1_2Ev(honap) / 100 + (decimal).5));
            _50 = szamfejtesek1.Where(s => s.MunkaeroPiacraKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocHoKedv_MunkaeroPiacraKedvSzazalek3Ev(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_piacralepo"] = _0 + _50;
            ossz["szoch_kedv_piacralepo"] = ossz["szoch_kedv_piacralepo"].KerekitNull();
            _0 = szamfejtesek1.Where(s => s.MunkaeroPiacra3GyerKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv000SzazAlap ?? 0) * Allando.SzocHoKedv_MunkaeroPiacra3GyerKedvSzazalek1_3Ev(honap) / 100 + (decimal).5));
            _50 = szamfejtesek1.Where(s => s.MunkaeroPiacra3GyerKedvOsszeg.HasValue).Sum(s => (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100 + (decimal).5) - (int)((s.SzochoKedv050SzazAlap ?? 0) * Allando.SzocHoKedv_MunkaeroPiacra3GyerKedvSzazalek4_5Ev(honap) / 100 + (decimal).5));
            ossz["szoch_kedv_piacralepo3gyer"] = _0 + _50;
            ossz["szoch_kedv_piacralepo3gyer"] = ossz["szoch_kedv_piacralepo3gyer"].KerekitNull();
            // g_szochokn is g_szocho less every allowance row, counting null as 0.
            // g_szochj_ebbol_kif_terh then removes the SzochjMaganszemelyOsszeg part.
            ossz["g_szochokn"] = ((ossz["g_szocho"] ?? 0) - (ossz["g_kckedv"] ?? 0) - (ossz["szoch_kedv_FEOR"] ?? 0) - (ossz["szoch_kedv_Mgmunk"] ?? 0) - (ossz["szoch_kedv_anyasagi3gy"] ?? 0) -
                                (ossz["szoch_kedv_doktorjelolt"] ?? 0) - (ossz["szoch_kedv_kutatokutani"] ?? 0) - (ossz["szoch_kedv_megvaltmunkkep"] ?? 0) - (ossz["szoch_kedv_vedettkoru"] ?? 0) - (ossz["szoch_kedv_piacralepo"] ?? 0) - (ossz["szoch_kedv_piacralepo3gyer"] ?? 0));

            ossz["g_euh152"] = szamfejtesek1.Sum(s => s.SzochjMaganszemelyOsszeg);
            ossz["g_szochj_ebbol_kif_terh"] = ossz["g_szochokn"] - ossz["g_euh152"];

            // g_nyualap repeats the full NyugdijjJarulekOsszeg total that g_nyujar and g_nyujarm
            // split by FejlesztoFoglalkoztatas. A null flag counts with g_nyujar, because that
            // test is != true.
            ossz["g_nyualap"] = szamfejtesek1.Sum(s => s.NyugdijjJarulekOsszeg);
            EzerreKerekit(ossz["g_nyualap"], ref ossz, "k_nyualap");

            ossz["g_nyujar"] = szamfejtesek1.Where(s => s.FejlesztoFoglalkoztatas != true).Sum(s => s.NyugdijjJarulekOsszeg);
            ossz["g_nyujarm"] = szamfejtesek1.Where(s => s.FejlesztoFoglalkoztatas == true).Sum(s => s.NyugdijjJarulekOsszeg);
            ossz["g_nyujarg"] = szamfejtesek1.Sum(s => s.TBEllatas_GYEDNyugdijjarulekOsszeg);

            ossz["g_euszj_uj"] = szamfejtesek1.Sum(s => s.EUSzolgaltatasiJarulekOsszeg);
            EzerreKerekit(ossz["g_euszj_uj"], ref ossz, "k_euszj_uj");

            // g_egal293 is the three-part sum, rounded into k_egal293. Its parts are kept
            // separately just below.
            ossz["g_egal293"] = szamfejtesek1.Sum(s => s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.MunkaeroPiaciJarulekOsszeg);
            EzerreKerekit(ossz["g_egal293"], ref ossz, "k_egal293");

            ossz["g_egjarmt"] = szamfejtesek1.Sum(s => s.TermEgeszsegBiztJarulekOsszeg);
            ossz["g_egjarmp"] = szamfejtesek1.Sum(s => s.PenzbeliEgeszsegBiztJarulekOsszeg);
            ossz["g_egjarmm"] = szamfejtesek1.Sum(s => s.MunkaeroPiaciJarulekOsszeg);

            // TbJarulekOsszeg is split into CegetTerheloTbJarulekOsszeg and the remainder, each
            // with its own rounded k_ slot. The two g_ slots add up to the records'
            // TbJarulekOsszeg.
            ossz["g_tb_jarulek_kif_osszeg"] = szamfejtesek1.Sum(s => s.CegetTerheloTbJarulekOsszeg);

            EzerreKerekit(ossz["g_tb_jarulek_kif_osszeg"], ref ossz, "k_tb_jarulek_kif_osszeg");

            ossz["g_tb_jarulek_osszeg"] = szamfejtesek1.Sum(s => s.TbJarulekOsszeg - s.CegetTerheloTbJarulekOsszeg);
            EzerreKerekit(ossz["g_tb_jarulek_osszeg"], ref ossz, "k_tb_jarulek_osszeg");

            // g_csjkdev_osszes adds the four CsaladiKedv totals after passing each through
            // Kerekit. k_csjkdev_osszes divides that sum by 1000, passes the result through
            // Kerekit and multiplies by 1000, instead of calling EzerreKerekit.
            ossz["g_csjkdev_tbj"] = szamfejtesek1.Sum(s => s.CsaladiKedvTbJarulekOsszeg);
            ossz["g_csjkdev_term"] = szamfejtesek1.Sum(s => s.CsaladiKedvTermbenijarOsszeg);
            ossz["g_csjkdev_penz"] = szamfejtesek1.Sum(s => s.CsaladiKedvPenzbenijarOsszeg);
            ossz["g_csjkdev_nyugjar"] = szamfejtesek1.Sum(s => s.CsaladiKedvNyugdijjarOsszeg);
            ossz["g_csjkdev_osszes"] = ossz["g_csjkdev_term"].Kerekit() + ossz["g_csjkdev_penz"].Kerekit() + ossz["g_csjkdev_nyugjar"].Kerekit() + ossz["g_csjkdev_tbj"].Kerekit();
            ossz["k_csjkdev_osszes"] = (ossz["g_csjkdev_osszes"] / 1000).Kerekit() * 1000;

            #region EKHO
            // Each EKHO slot adds the record-level amount to the same-named amount on every SZEJUT
            // item of those records. The first three slots are then passed to EzerreKerekit.
            ossz["g_ekhoegt"] = szamfejtesek1.Sum(s => s.EKHOEGTOsszeg);
            ossz["g_ekhoegt"] = ossz["g_ekhoegt"] + szamfejtesek1.SelectMany(s => s.SZEJUT).Sum(j => j.EKHOEGTOsszeg);
            EzerreKerekit(ossz["g_ekhoegt"], ref ossz, "k_ekhoegt");

            ossz["g_ekhofogl"] = szamfejtesek1.Sum(s => s.EKHOMunkaadoOsszeg);
            ossz["g_ekhofogl"] = ossz["g_ekhofogl"] + szamfejtesek1.SelectMany(s => s.SZEJUT).Sum(j => j.EKHOMunkaadoOsszeg);
            EzerreKerekit(ossz["g_ekhofogl"], ref ossz, "k_ekhofogl");

            ossz["g_ekhonyug"] = szamfejtesek1.Sum(s => s.EKHONyugdijasOssszeg);
            ossz["g_ekhonyug"] = ossz["g_ekhonyug"] + szamfejtesek1.SelectMany(s => s.SZEJUT).Sum(j => j.EKHONyugdijasOssszeg);
            EzerreKerekit(ossz["g_ekhonyug"], ref ossz, "k_ekhonyug");

            ossz["g_ekhomags"] = szamfejtesek1.Sum(s => s.EKHOSZJAMaganszemelyOszeg);
            ossz["g_ekhomags"] = ossz["g_ekhomags"] + szamfejtesek1.SelectMany(s => s.SZEJUT).Sum(j => j.EKHOSZJAMaganszemelyOszeg);

            ossz["g_ekhomag_tb_jarulek"] = szamfejtesek1.Sum(s => s.EKHOTbJarulekMaganszemelyOsszeg);
            ossz["g_ekhomag_tb_jarulek"] = ossz["g_ekhomag_tb_jarulek"] + szamfejtesek1.SelectMany(s => s.SZEJUT).Sum(j => j.EKHOTbJarulekMaganszemelyOsszeg);

            // g_ekhomag joins the SZJA and TB parts, counting null as 0, and only this combined
            // value gets a rounded k_ slot.
            ossz["g_ekhomag"] = (ossz["g_ekhomags"] ?? 0) + (ossz["g_ekhomag_tb_jarulek"] ?? 0);
            EzerreKerekit(ossz["g_ekhomag"], ref ossz, "k_ekhomag");

            // f_egysz_koz is shown when any of the four EKHO totals is positive.
            if (ossz["g_ekhomag"] > 0 || ossz["g_ekhonyug"] > 0 || ossz["g_ekhofogl"] > 0 || ossz["g_ekhoegt"] > 0)
                ossz.Elements["f_egysz_koz"].FeltetellelLatszik_mostLatszik = true;

            ossz["g_efkh"] = szamfejtesek1.Sum(s => s.EgyszerusitettKozteher);
            #endregion

            // g_szjaterm reads i_szja11 and cegtelefon_ado directly from bevittAdatok rather than
            // from slots; i_szja11 has no slot of its own.
            ossz["g_szjaterm"] = (ossz["g_szja5"] ?? 0) + (ossz["i_szja9"] ?? 0) + (bevittAdatok.GetValueOrNull("i_szja11", honap) ?? 0) + (bevittAdatok.GetValueOrNull("cegtelefon_ado", honap) ?? 0);
            EzerreKerekit(ossz["g_szjaterm"], ref ossz, "k_szjaterm");
            // g_term25 adds g_szja7 and i_szja12, and g_maskift adds i_szja10 to both _mas splits.
            // Each is rounded into its k_ slot.
            ossz["g_term25"] = (ossz["g_szja7"] ?? 0) + (ossz["i_szja12"] ?? 0);
            EzerreKerekit(ossz["g_term25"], ref ossz, "k_term25");
            
            ossz["g_repi"] = bevittAdatok.GetValueOrNull("i_repi", honap);
            EzerreKerekit(ossz["g_repi"], ref ossz, "k_repi");

            ossz["g_maskift"] = (ossz["i_szja10"] ?? 0) + (ossz["g_szja5_mas"] ?? 0) + (ossz["g_szja7_mas"] ?? 0);
            EzerreKerekit(ossz["g_maskift"], ref ossz, "k_maskift");

            // g_szjanmg adds the four unrounded parts. k_szjanmg is built from their four rounded
            // k_ slots, not by rounding g_szjanmg.
            ossz["g_szjanmg"] = (ossz["g_szjaterm"] ?? 0) + (ossz["g_term25"] ?? 0) + (ossz["g_repi"] ?? 0) + (ossz["g_maskift"] ?? 0);
            ossz["k_szjanmg"] = (ossz["k_szjaterm"] ?? 0) + (ossz["k_term25"] ?? 0) + (ossz["k_repi"] ?? 0) + (ossz["k_maskift"] ?? 0);
            
            // g_kulfoszt is read again from bevittAdatok, while the next four rows copy the i_
            // slots filled earlier. Each gets a rounded k_ slot, and g_szjamlev adds the unrounded
            // values before its own rounding.
            ossz["g_kulfoszt"] = bevittAdatok.GetValueOrNull("i_kulfoszt", honap);
            EzerreKerekit(ossz["g_kulfoszt"], ref ossz, "k_kulfoszt");
            ossz["g_femker"] = ossz["i_femker"];
            EzerreKerekit(ossz["g_femker"], ref ossz, "k_femker");
            ossz["g_vadongyujt"] = ossz["i_vadongyujt"];
            EzerreKerekit(ossz["g_vadongyujt"], ref ossz, "k_vadongyujt");
            ossz["g_kamatjovado"] = ossz["i_kamatjovado"];
            EzerreKerekit(ossz["g_kamatjovado"], ref ossz, "k_kamatjovado");
            ossz["g_tarshaz"] = ossz["i_tarshaz"];
            EzerreKerekit(ossz["g_tarshaz"], ref ossz, "k_tarshaz");
            ossz["g_szjamlev"] = (ossz["g_kulfoszt"] ?? 0) + (ossz["g_femker"] ?? 0) + (ossz["g_vadongyujt"] ?? 0) + (ossz["g_tarshaz"] ?? 0) + (ossz["g_kamatjovado"] ?? 0);

            EzerreKerekit(ossz["g_szjamlev"], ref ossz, "k_szjamlev");

            // The employer rows g_euhsz10t and g_euhszSZ1t sum over sz, while their KIVA
            // counterparts sum over szamfejtesek1. Each g_ideho/g_idKIVA total adds the matching
            // manual i_ values, counting null as 0.
            ossz["g_euhsz10t"] = sz.Sum(s => s.SzochjMunkaltatoBerenKivuliOsszeg);
            ossz["g_euhsz10tKIVA"] = szamfejtesek1.Sum(s => s.KIVAMunkaltatoBerenKivuliOsszeg);

            ossz["i_ideho10"] = bevittAdatok.GetValueOrNull("i_ideho10", honap);
            ossz["i_idKIVA10"] = bevittAdatok.GetValueOrNull("i_idKIVA10", honap);
            ossz["g_ideho10"] = (ossz["g_euhsz10t"] ?? 0) + (ossz["i_ideho10"] ?? 0);
            ossz["g_idKIVA10"] = (ossz["g_euhsz10tKIVA"] ?? 0) + (ossz["i_idKIVA10"] ?? 0);

            ossz["i_idehoSZ1"] = bevittAdatok.GetValueOrNull("i_idehoSZ1", honap);
            ossz["i_idKIVASZ1"] = bevittAdatok.GetValueOrNull("i_idKIVASZ1", honap);
            ossz["i_ehotfon"] = bevittAdatok.GetValueOrNull("i_ehotfon", honap);
            ossz["i_KIVAtfon"] = bevittAdatok.GetValueOrNull("i_KIVAtfon", honap);
            ossz["i_repiSZ1"] = bevittAdatok.GetValueOrNull("i_repiSZ1", honap);
            ossz["i_repiSZ1KIVA"] = bevittAdatok.GetValueOrNull("i_repiSZ1KIVA", honap);
            ossz["g_euhszSZ1t"] = sz.Sum(s => s.SzochjMunkaltatoNEMBerenKivuliOsszeg);
            ossz["g_euhszSZ1tKIVA"] = szamfejtesek1.Sum(s => s.KIVAMunkaltatoNEMBerenKivuliOsszeg);
            ossz["g_idehoSZ1"] = (ossz["i_idehoSZ1"] ?? 0) + (ossz["i_ehotfon"] ?? 0) + (ossz["i_repiSZ1"] ?? 0) + (ossz["g_euhszSZ1t"] ?? 0);
            ossz["g_idKIVASZ1"] = (ossz["i_idKIVASZ1"] ?? 0) + (ossz["i_KIVAtfon"] ?? 0) + (ossz["i_repiSZ1KIVA"] ?? 0) + (ossz["g_euhszSZ1tKIVA"] ?? 0);

            // g_eho_ossz_adozo is the two social-tax totals less the rounded allowance total.
            // g_KIVA_ossz_adozo has no deduction.
            ossz["g_eho_ossz_adozo"] = (ossz["g_idehoSZ1"] ?? 0) + (ossz["g_ideho10"] ?? 0) - (ossz["szocho_okt_csok_osszes_ker"] ?? 0);
            EzerreKerekit(ossz["g_eho_ossz_adozo"], ref ossz, "k_eho_ossz_adozo");
            ossz["g_KIVA_ossz_adozo"] = (ossz["g_idKIVASZ1"] ?? 0) + (ossz["g_idKIVA10"] ?? 0);

            // jarulekalap_csak_jut scales g_KIVA_ossz_adozo by 100 / 10, a factor of ten. Example:
            // 5000 gives 50000. jarulekalap_jov_jut adds that to the KIVAAlap total, and its
            // rounded value is written to jarulekalap_jov_K.
            ossz["jarulekalap_csak_jut"] = (ossz["g_KIVA_ossz_adozo"] ?? 0) * 100 / 10;
            ossz["jarulekalap_jov_jut"] = (ossz["jarulekalap_jov"] ?? 0) + ((ossz["g_KIVA_ossz_adozo"] ?? 0) * 100 / 10);
            EzerreKerekit(ossz["jarulekalap_jov_jut"], ref ossz, "jarulekalap_jov_K");

            // KIVA_alap is the rounded base, less the rounded allowances, plus
            // jova_fiz_oszt_KIVA_K, less bev_elsza_oszt_KIVA_K, with Math.Max keeping it at 0 or
            // above. KIVA_osszeg is 10 percent of it. Example: 500000 − 100000 = 400000 gives
            // 40000, while 600000 of allowances would hold the base at 0.
            ossz["KIVA_alap"] = Math.Max((ossz["jarulekalap_jov_K"] ?? 0) - (ossz["KIVA_kedv_K"] ?? 0) +
                                        (ossz["jova_fiz_oszt_KIVA_K"] ?? 0) - (ossz["bev_elsza_oszt_KIVA_K"] ?? 0), (decimal)0);
            ossz["KIVA_osszeg"] = (ossz["KIVA_alap"] ?? 0) * 10 / 100;
            ossz["KIVA_osszeg"].KerekitNull();
            EzerreKerekit(ossz["KIVA_osszeg"], ref ossz, "KIVA_osszeg_k", honap, true);


            // When UresKoltseghelyesek is true, the KATA base and amount are summed from
            // DB.vallalat's NemMaganszemely entries of type KATA. Only items whose Honap equals
            // honap are used, and each sum is multiplied by 1000. When it is false, both slots
            // keep their earlier values.
            if (UresKoltseghelyesek)
                {
                ossz["g_kata_alap"] = DB.vallalat.NemMaganszemely.Where(m => m.Tipus == Allando.NemMaganszemelyTipus.KATA).
                                                                  SelectMany(m => m.NemMaganszemelyTetel).
                                                                  Where(t => t.Honap == honap).
                                                                  Sum(t => t.Alap) * 1000;
                ossz["g_kata_ado"] = DB.vallalat.NemMaganszemely.Where(m => m.Tipus == Allando.NemMaganszemelyTipus.KATA).
                                                                  SelectMany(m => m.NemMaganszemelyTetel).
                                                                  Where(t => t.Honap == honap).
                                                                  Sum(t => t.Osszeg) * 1000;
                }
            
            ossz["i_rehab"] = bevittAdatok.GetValueOrNull("i_rehab", honap);

                // g_cegauku is this month's g_cegausz less g_cegaule, counting null as 0.
                // g_cegauto is 0 except in months 3, 6, 9 and 12, where it adds that difference
                // over the quarter's three months.
                ossz["g_cegausz"] = bevittAdatok.GetValueOrNull("g_cegausz", honap);
                ossz["g_cegaule"] = bevittAdatok.GetValueOrNull("g_cegaule", honap);
                ossz["g_cegauku"] = (ossz["g_cegausz"] ?? 0) - (ossz["g_cegaule"] ?? 0);
                ossz["g_cegauto"] = 0;

                // Each quarter term starts from GetValueOrNull while g_cegaule comes from
                // GetValueOrZero. So if any month's g_cegausz comes back null, lifted decimal
                // arithmetic makes the whole g_cegauto null.
                if (honap == 3)
                    ossz["g_cegauto"] = (bevittAdatok.GetValueOrNull("g_cegausz", 1) - bevittAdatok.GetValueOrZero("g_cegaule", 1)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 2) - bevittAdatok.GetValueOrZero("g_cegaule", 2)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 3) - bevittAdatok.GetValueOrZero("g_cegaule", 3));
                else if (honap == 6)
                    ossz["g_cegauto"] = (bevittAdatok.GetValueOrNull("g_cegausz", 4) - bevittAdatok.GetValueOrZero("g_cegaule", 4)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 5) - bevittAdatok.GetValueOrZero("g_cegaule", 5)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 6) - bevittAdatok.GetValueOrZero("g_cegaule", 6));
                else if (honap == 9)
                    ossz["g_cegauto"] = (bevittAdatok.GetValueOrNull("g_cegausz", 7) - bevittAdatok.GetValueOrZero("g_cegaule", 7)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 8) - bevittAdatok.GetValueOrZero("g_cegaule", 8)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 9) - bevittAdatok.GetValueOrZero("g_cegaule", 9));
                else if (honap == 12)
                    ossz["g_cegauto"] = (bevittAdatok.GetValueOrNull("g_cegausz", 10) - bevittAdatok.GetValueOrZero("g_cegaule", 10)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 11) - bevittAdatok.GetValueOrZero("g_cegaule", 11)) +
                                        (bevittAdatok.GetValueOrNull("g_cegausz", 12) - bevittAdatok.GetValueOrZero("g_cegaule", 12));

            // TBJ56A_szochoado
            if (Szamfejtes.TBJ56ASzerint())
            {
                // Under TBJ56ASzerint, the social tax is summed over all of sz rather than
                // szamfejtesek1, and then rounded into its _ker slot.
                ossz["TBJ56A_szochoado"] = sz.Sum(s => s.SzocHoOsszeg);
                EzerreKerekit(ossz["TBJ56A_szochoado"], ref ossz, "TBJ56A_szochoado_ker");
                // For a KulfoldiCeg1 company, the part of TBJA56BiztFoglJarulekOsszeg beyond
                // INTCegetTerheloTbJarulekOsszeg (each null counted as 0) goes to the kepviselo
                // slot, and the INT part goes to the munkavallalo slot. For any other TBj56ATipus,
                // the whole TBJA56 amount goes to munkavallalo.
                if (vallalat.TBj56ATipus == Allando.Tbj56A.KulfoldiCeg1)
                {
                    ossz["tbj_ceget_kulfbiztkotjar_kepviselo_osszesen"] = sz.Sum(s => (s.TBJA56BiztFoglJarulekOsszeg ?? 0) - (s.INTCegetTerheloTbJarulekOsszeg ?? 0));
                    EzerreKerekit(ossz["tbj_ceget_kulfbiztkotjar_kepviselo_osszesen"], ref ossz, "tbj_ceget_kulfbiztkotjar_kepviselo_osszesen_ker");
                    ossz["tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen"] = sz.Sum(s => s.INTCegetTerheloTbJarulekOsszeg);
                    EzerreKerekit(ossz["tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen"], ref ossz, "tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen_ker");
                }
                else
                {
                    ossz["tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen"] = sz.Sum(s => s.TBJA56BiztFoglJarulekOsszeg);
                    EzerreKerekit(ossz["tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen"], ref ossz, "tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen_ker");
                }

                // INT_szja sums SZJAMerteke over every record in sz, including any left out of
                // szamfejtesek1.
                ossz["INT_szja"] = sz.Sum(s => s.SZJAMerteke);
            }

            // These manual per-month figures are copied as they are, with no rounding and no
            // totals built from them here.
            ossz["tarsasagi_ado"] = bevittAdatok.GetValueOrNull("tarsasagi_ado", honap);
            ossz["altalanos_forgalmi_ado"] = bevittAdatok.GetValueOrNull("altalanos_forgalmi_ado", honap);
            ossz["i_gepjarmuado_ado"] = bevittAdatok.GetValueOrNull("i_gepjarmuado_ado", honap);
            ossz["i_kamarai_hozzajarulas"] = bevittAdatok.GetValueOrNull("i_kamarai_hozzajarulas", honap);
            ossz["i_innovacios_jarulek"] = bevittAdatok.GetValueOrNull("i_innovacios_jarulek", honap);

            // The method's only return statement gives true.
            return true;
        }
    }
}

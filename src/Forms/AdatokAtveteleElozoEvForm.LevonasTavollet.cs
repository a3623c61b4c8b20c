/*
 * Carries deductions and absences from the previous year's database into the current year's
 * records for one employment relationship. ReszletekMasolasa copies deduction instalment rows into
 * a new deduction, adding the closed year's payments to the previous-years totals and reducing the
 * remaining amount by them. LevonasokUjraszamitasa finds capped deductions already present in the
 * new relationship, and after a confirmation dialog held in the shared levonasAtvetelForm field,
 * rewrites their cap and instalments in the same way. OsszesKivettSzabadsag totals leave days from
 * payroll runs, and ElozoTavolletSzamol rebuilds the new relationship's previous absences from the
 * spans merged by ElozoEviTavolletekOsszefuzese.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Ber.Allando;
using log4net;
using static Ber.Segedeszkoz;
using static Ber.Adatbazis;
using ClassExtensions;
using Ber;
using log4net.Config;

namespace Ber
{
    #region Adatok áttétele előző évből

    public partial class AdatokAtveteleElozoEvForm : OsForm
    {        
        /// <summary>
        /// Walks the old instalments in Sorszam order and adds a converted copy of each to uj.
        /// Example: old ElozoEvekKifizetettOsszeg null, OsszesKifizetettOsszeg 30000 and
        /// OsszesLevonandoOsszeg 100000 give 30000 paid in previous years and 70000 still to
        /// deduct.
        /// </summary>
        private void ReszletekMasolasa(Ber.ElozoEviDB.SZEMELY szemely, Ber.ElozoEviDB.JOGLEVON elem, JOGLEVON uj, bool vizsgalCsakOlvashato)
        {
            foreach (Ber.ElozoEviDB.JOGLevonasReszlet reszlet in elem.JOGLevonasReszlet.OrderBy(r => r.Sorszam))
            {
                JOGLevonasReszlet ujReszlet = new JOGLevonasReszlet();
                ujReszlet.CopyDifferentType(reszlet);

                // A null previous total counts as 0, so the year's payment and commission are
                // added to whatever earlier years had accumulated.
                ujReszlet.ElozoEvekKifizetettOsszeg = (reszlet.ElozoEvekKifizetettOsszeg ?? 0) + reszlet.OsszesKifizetettOsszeg;
                ujReszlet.ElozoEvekJutalekOsszeg = (reszlet.ElozoEvekJutalekOsszeg ?? 0) + reszlet.OsszesKifizetettJutalek;

                // The new amount to deduct is the old total minus what was paid during the closed
                // year.
                ujReszlet.OsszesLevonandoOsszeg = reszlet.OsszesLevonandoOsszeg - reszlet.OsszesKifizetettOsszeg;

                if (vizsgalCsakOlvashato)
                {
                    // With checking on, a fully paid instalment becomes read-only, except Sorszam
                    // 999, which stays editable even at zero.
                    ujReszlet.CsakOlvashato = ((ujReszlet.OsszesLevonandoOsszeg == 0) && (ujReszlet.Sorszam != 999))? true : false;
                }
                else
                {
                    // Without checking, every copied instalment stays editable regardless of its
                    // remaining amount.
                    ujReszlet.CsakOlvashato = false;
                }

                uj.JOGLevonasReszlet.Add(ujReszlet);

                // The beneficiary check runs only when the new deduction has LEVHAT filled in.
                if (uj.LEVHAT.NotNullOrEmpty())
                {
                    // Because && binds tighter than ||, this warns when the name is empty, or when
                    // both bank account and address are empty. The row is still added; the warning
                    // is only shown and logged.
                    if (ujReszlet.Jogosult.NullOrEmpty() || ujReszlet.Bankszamlaszam.NullOrEmpty() && ujReszlet.JogosultCim.NullOrEmpty())
                    {
                        string etxt = szemely.VEZNEV + " " + szemely.UTONEV + " egyik jogviszonyban rögzített levonásában a határozatszám" +
                            " kitöltött, de a jogosult neve és/vagy bankszámlaszáma/címe nem! (levonás kód:" + elem.LEVAZON +
                            ", cég kód:" + (Segedeszkoz.VAzonMegjelenitFormara(szemely.VALLAL.VAzon)) + ")";

                        Uzenet(etxt);
                        log.Info(etxt);
                    }
                }
            }
        }

        /// <summary>
        /// Handles only deductions with a positive LEVMAX; the new cap is LEVMAX minus the amount
        /// paid, e.g. 500000 - 120000 = 380000.
        /// </summary>
        private void LevonasokUjraszamitasa(List<Ber.ElozoEviDB.SZLEVON> osszesLevonas, JOGVISZONY ujJogviszony, Ber.ElozoEviDB.JOGVISZONY jogviszony)
        {
            foreach (Ber.ElozoEviDB.JOGLEVON elem in jogviszony.JOGLEVON)
            {
                if (elem.LEVMAX.HasValue && elem.LEVMAX > 0)
                {
                    decimal regiOsszeg = elem.OsszesKifizetettOsszeg;
                    decimal ujosszeg = (elem.LEVMAX ?? 0) - regiOsszeg;

                    // Matches on eight fields and takes the first hit, so of several identical
                    // deductions only the first is recalculated.
                    JOGLEVON ujLevonas = ujJogviszony.JOGLEVON.FirstOrDefault(jl => jl.LEVFT == elem.LEVFT &&
                                                                                    jl.LEVSZAZ == elem.LEVSZAZ &&
                                                                                    jl.LEVTILTMER == elem.LEVTILTMER &&
                                                                                    jl.LEVKOZL == elem.LEVKOZL &&
                                                                                    jl.LEVHAT == elem.LEVHAT &&
                                                                                    jl.SZAZMAX == elem.SZAZMAX &&
                                                                                    jl.JutalekJogosult == elem.JutalekJogosult &&
                                                                                    jl.JutalekJogosultBankszamlaszam == elem.JutalekJogosultBankszamlaszam);


                    // An unmatched deduction is always skipped, but reported only if an amount is
                    // still outstanding.
                    if (ujLevonas == null)
                    {
                        if (ujosszeg > 0)
                            Uzenet(jogviszony.SZEMELY.VEZNEV + " " + jogviszony.SZEMELY.UTONEV + ":A jogviszony " + elem.LEVAZON
                                       + " kódú rögzített levonása nem azonosítható az újraszámításhoz!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(jogviszony.SZEMELY.VALLAL.VAzon) + ")");
                        continue;
                    }

                    // Any current-year payroll run on the new relationship blocks recalculation of
                    // all its deductions.
                    if (ujJogviszony.SZAMFEJT.Any())
                    {
                        Uzenet(jogviszony.SZEMELY.VEZNEV + " " + jogviszony.SZEMELY.UTONEV + ":A jogviszony " + elem.LEVAZON
                                    + " kódú rögzített levonása nem számolható újra, mert már van idei számfejtése!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(jogviszony.SZEMELY.VALLAL.VAzon) + ")");
                        continue;
                    }

                    // Outstanding interest is payable minus paid, compared between the old and the
                    // new deduction.
                    decimal regiKamat = elem.OsszesFizetnedoKamat - elem.OsszesKifizetettKamat;
                    decimal ujKamat = ujLevonas.OsszesFizetnedoKamat - ujLevonas.OsszesKifizetettKamat;

                    // The dialog and rewrite happen only when the cap or the outstanding interest
                    // differs.
                    if (!(ujLevonas.LEVMAX == ujosszeg && ujKamat == regiKamat))
                    {
                        // levonasAtvetelForm is read before any assignment here, so it must
                        // already hold a form. Once Mindig is true, no dialog is shown and the
                        // last Atir answer is reused for every later deduction.
                        if (levonasAtvetelForm.Mindig == false)
                        {
                            levonasAtvetelForm = new LevonasAtvetelForm();
                            levonasAtvetelForm.AdatokBetolt(ujosszeg, regiKamat, ujLevonas);
                            
                            // The form stays disabled while the popup is open; VarAmigKeszenlesz
                            // blocks until the dialog finishes, and then input is re-enabled.
                            Enabled = false;
                            PopupFormBeallitas(levonasAtvetelForm, MegjelenitesiMod.Lentrol, false, true);
                            levonasAtvetelForm.VarAmigKeszenlesz();
                            Enabled = true;
                        }

                        if (levonasAtvetelForm.Atir == true)
                        {
                            // Only the cap is rewritten, with the same value as ujosszeg; the
                            // interest fields are left as they are.
                            ujLevonas.LEVMAX = (elem.LEVMAX - regiOsszeg);

                            foreach (Ber.ElozoEviDB.JOGLevonasReszlet regiReszlet in elem.JOGLevonasReszlet.OrderBy(r => r.Sorszam))
                            {
                                // Instalments are paired by Sorszam; an old row with no
                                // counterpart is reported and skipped.
                                JOGLevonasReszlet ujReszlet = ujLevonas.JOGLevonasReszlet.FirstOrDefault(r => r.Sorszam == regiReszlet.Sorszam);
                                if (ujReszlet == null)
                                {
                                    Uzenet(jogviszony.SZEMELY.VEZNEV + " " + jogviszony.SZEMELY.UTONEV + " jogviszony " + elem.LEVAZON + " kódú rögzített levonás részlet sora nem azonosítható az újraszámításhoz!( cég kód:"
                                               + Segedeszkoz.VAzonMegjelenitFormara(jogviszony.SZEMELY.VALLAL.VAzon) + ")");
                                    continue;
                                }

                                // Same roll-forward as in ReszletekMasolasa, applied to the
                                // existing row instead of a new copy.
                                ujReszlet.ElozoEvekKifizetettOsszeg = (regiReszlet.ElozoEvekKifizetettOsszeg ?? 0) + regiReszlet.OsszesKifizetettOsszeg;
                                ujReszlet.ElozoEvekJutalekOsszeg = (regiReszlet.ElozoEvekJutalekOsszeg ?? 0) + regiReszlet.OsszesKifizetettJutalek;

                                ujReszlet.OsszesLevonandoOsszeg = regiReszlet.OsszesLevonandoOsszeg - regiReszlet.OsszesKifizetettOsszeg;
                                // The read-only rule here always applies, as if checking were
                                // switched on.
                                ujReszlet.CsakOlvashato = ((ujReszlet.OsszesLevonandoOsszeg == 0) && (ujReszlet.Sorszam != 999)) ? true : false;

                                // Beneficiary warning uses the same precedence rule as in
                                // ReszletekMasolasa and does not stop processing.
                                if (ujLevonas.LEVHAT.NotNullOrEmpty())
                                {
                                    if (ujReszlet.Jogosult.NullOrEmpty() || ujReszlet.Bankszamlaszam.NullOrEmpty() && ujReszlet.JogosultCim.NullOrEmpty())
                                    {
                                        string etxt = jogviszony.SZEMELY.VEZNEV + " " + jogviszony.SZEMELY.UTONEV + " egyik jogviszonyban rögzített levonásában a határozatszám" +
                                            " kitöltött, de a jogosult neve és/vagy bankszámlaszáma/címe nem! (levonás kód:" + elem.LEVAZON +
                                            ", cég kód:" + (Segedeszkoz.VAzonMegjelenitFormara(jogviszony.SZEMELY.VALLAL.VAzon)) + ")";

                                        Uzenet(etxt);
                                        log.Info(etxt);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: 12 absence days with SzabadsagAzon, 2 days of SzabadsagMegv5 and 1 day of
        /// TulvettSzabadsag7 give 12 + 2 - 1 = 13.
        /// </summary>
        private decimal OsszesKivettSzabadsag(Ber.ElozoEviDB.JOGVISZONY jogviszony, List<Ber.ElozoEviDB.SZAMFEJT> szamfejtesek)
        {
            // Only runs belonging to this relationship, matched by JOGAZON, are counted.
            List<Ber.ElozoEviDB.SZAMFEJT> saim = szamfejtesek.Where(s => s.JOGVISZONY.JOGAZON == jogviszony.JOGAZON).ToList();

            decimal igen = saim.SelectMany(s => s.SZTAVOL).Where(ek => ek.TAVOKAZ == SzabadsagAzon).Sum(ek => ek.NapokSzama);

            // TulvettSzabadsag7 days are subtracted from the total in the return below.
            decimal egy = saim.SelectMany(s => s.SZNEMREND).Where(sz => sz.NEMRJELL == (string)NemRendszJelleg.TulvettSzabadsag7).Sum(sz => sz.NAPOK) ?? 0;

            decimal ketto = saim.SelectMany(s => s.SZNEMREND).Where(sz => sz.NEMRJELL == (string)NemRendszJelleg.SzabadsagMegv5).Sum(sz => sz.NAPOK) ?? 0;

            return igen + ketto - egy;
        }

        /// <summary>
        /// Replaces, rather than adds to, the previous-absence rows, using absences from every run
        /// in szamfejtesek without filtering by relationship.
        /// </summary>
        private void ElozoTavolletSzamol(Ber.ElozoEviDB.JOGVISZONY jogviszony, JOGVISZONY ujJogviszony, List<Ber.ElozoEviDB.SZAMFEJT> szamfejtesek)
        {
            // ToList takes a snapshot so deleting objects does not change the collection being
            // enumerated.
            foreach (ElozoTavollet tav in ujJogviszony.ElozoTavollet.ToList())
            {
                Adatbazis.DB.DbForintBer.DeleteObject(tav);
            }
        
            // Sorted by month then start day, the order the merge relies on; the merge sorts again
            // itself.
            var ordered = szamfejtesek.SelectMany(j => j.SZTAVOL).OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t=> t.TOL);
            List<OsszefuzottTavollet> obettegSzabadsagok = ElozoEviTavolletekOsszefuzese(ordered.ToList());

            foreach (OsszefuzottTavollet tavollet in obettegSzabadsagok)
            {
                // Absence codes missing from the current TAVOK table are reported and that span is
                // not created.
                if (DB.DbForintBer.TAVOK.FirstOrDefault(t => t.TAVOKAZ == tavollet.TAVOKAZ) == null)
                {

                    Uzenet("" + jogviszony.SZEMELY.VEZNEV + " " + jogviszony.SZEMELY.UTONEV + " jogviszony egyik távollét kódja(" +
                            tavollet.TAVOKAZ + ") nem szerepel az idei adatbázisban! ( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(jogviszony.SZEMELY.VALLAL.VAzon) + ")");
                }
                else
                {
                    ElozoTavollet uj = new ElozoTavollet();

                    uj.TavolletOKAzonosito = tavollet.TAVOKAZ;
                    uj.DatumTol = tavollet.Kezdet;
                    uj.DatumIg = tavollet.Veg;
                    
                    ujJogviszony.ElozoTavollet.Add(uj);
                    // Saves after each insert, so spans added before a later failure are already
                    // stored.
                    DB.SaveDB(false);
                }
            }
        }

        /// <summary>
        /// Joins same-code absences where the next one starts the day after the current span ends;
        /// dates are built from the previous year, IDOSZAK as month and TOL/IG as day, so spans
        /// cross month ends. Example: code 5 on Mar 28–31 and Apr 1–3 becomes one span Mar 28–Apr 3
        /// of 7 calendar days.
        /// </summary>
        private List<OsszefuzottTavollet> ElozoEviTavolletekOsszefuzese(List<Ber.ElozoEviDB.SZTAVOL> tavolletek)
        {
            List<OsszefuzottTavollet> osszefuzott = new List<OsszefuzottTavollet>();

            var ordered = tavolletek.OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t=> t.TOL);
            bool folyamatbanVan = false;
            OsszefuzottTavollet folyamatbanLevoTavollet = new OsszefuzottTavollet();

            foreach (Ber.ElozoEviDB.SZTAVOL tav in ordered)
            {
                int tavollétKódja = tav.TAVOKAZ;

                // Rows with TOL 0 are ignored entirely and do not close an open span.
                if (tav.TOL != 0)
                {
                    if (folyamatbanVan == true)
                    {
                        if (folyamatbanLevoTavollet.TAVOKAZ == tavollétKódja
                            && folyamatbanLevoTavollet.Veg.AddDays(1) == new DateTime((int)Globalis.ElozoSzamfejtesiEvInt, tav.SZAMFEJT.IDOSZAK, (int)(tav.TOL ?? 1)))                          
                        {
                            // Extending rebuilds the span, keeping its start and code, summing
                            // days and hours, and taking Fizetett and the end from the newest row.
                            folyamatbanLevoTavollet = new OsszefuzottTavollet
                            {
                                Fizetett = (tav.FIZETETT ?? false),
                                Veg = new DateTime((int)Globalis.ElozoSzamfejtesiEvInt, tav.SZAMFEJT.IDOSZAK, (int)(tav.IG ?? 1)),
                                Kezdet = folyamatbanLevoTavollet.Kezdet,
                                MunkaNapokSzama = folyamatbanLevoTavollet.MunkaNapokSzama + tav.NapokSzama,
                                MunkaOrakSzama = folyamatbanLevoTavollet.MunkaOrakSzama + (tav.OrakSzama ?? 0),
                                TAVOKAZ = folyamatbanLevoTavollet.TAVOKAZ
                            };

                            continue;
                        }

                        // A row that does not continue the span closes it, then falls through to
                        // start a new span from itself.
                        osszefuzott.Add(folyamatbanLevoTavollet);

                        folyamatbanLevoTavollet = new OsszefuzottTavollet();
                        folyamatbanVan = false;
                    }

                    if (!folyamatbanVan)
                    {
                        folyamatbanLevoTavollet.Fizetett = (tav.FIZETETT ?? false);
                        // A null IG or TOL falls back to day 1 of the month.
                        folyamatbanLevoTavollet.Veg = new DateTime((int)Globalis.ElozoSzamfejtesiEvInt, tav.SZAMFEJT.IDOSZAK, (int)(tav.IG ?? 1));
                        folyamatbanLevoTavollet.Kezdet = new DateTime((int)Globalis.ElozoSzamfejtesiEvInt, tav.SZAMFEJT.IDOSZAK, (int)(tav.TOL ?? 1));                      
                        folyamatbanLevoTavollet.MunkaNapokSzama = tav.NapokSzama;
                        folyamatbanLevoTavollet.MunkaOrakSzama = tav.OrakSzama ?? 0;
                        folyamatbanLevoTavollet.TAVOKAZ = tavollétKódja;           
                        folyamatbanVan = true;
                    }
                }
            }

            // The last span is still open after the loop and must be flushed here.
            if (folyamatbanVan)
            {
                osszefuzott.Add(folyamatbanLevoTavollet);
            }

            // Each element is read, updated and written back, which is required when list elements
            // are copies.
            for (int i = 0; i < osszefuzott.Count; i++)
            {
                OsszefuzottTavollet o = osszefuzott[i];

                // Inclusive count: +1 makes a single-day span equal 1, and Mar 28–Apr 3 equal 7.
                o.NaptariNapokSzama = (int)(osszefuzott[i].Veg - osszefuzott[i].Kezdet).TotalDays + 1;

                osszefuzott[i] = o;
            }

            return osszefuzott;
        }
    }

    #endregion Adatok áttétele előző évből
}

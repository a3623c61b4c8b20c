/*
 * Fills the person-level part of the "07" M-sheet for one SZAMFEJT record by adding values into
 * fields of `szem`, looked up by string key. It may return early, depending on the employment type
 * and on company settings. Otherwise it writes the header with MLapFejlec, adds the szocho bases
 * and amounts, and groups the SZEJUT items by AdatlapSor and by N08Sor to fill the separately
 * taxed income blocks and their totals. Most writes use `+=`, so repeated calls on the same `szem`
 * accumulate. It also removes the matching entry it uses from the shared AtvettMgOstermelok list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static Ber.Allando;
using static ClassExtensions.MyExtensions;

namespace Ber
{
    partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        private void Lap08M_07(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            // For FOGJEL EgyszerusitettFoglalkoztats6 the sheet is filled only when
            // MgOstermelokAtvetele is on and AtvettMgOstermelok still holds an entry with this
            // record's Adoazonosito; otherwise the method returns before writing any field.
            if (sz.FOGJEL == (string)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                if (!MgOstermelokAtvetele || AtvettMgOstermelok.Where(o => o.Adoazonosito == sz.Adoazonosito).Count() == 0) return;
            }

            // Companies whose TBj56ATipus is Munkavallalokent2 get no 07 data at all, whatever the
            // record holds.
            if (vallalat.TBj56ATipus == (string)Tbj56A.Munkavallalokent2) return;

            // The relationship number is set to 1 before MLapFejlec writes the header, whatever
            // jogviszonySzama is.
            szem.JogviszonySorszam = 1;
            MLapFejlec("07", sz, szem);

            // The private-person szocho base and amount go into their own fields unconditionally;
            // they are also included in the general szocho sums below.
            szem["maganszamely_terhelo_szocho_alap"].ValueD_Ures += Kerekit(sz.SzochjMaganszemelyAlap);
            szem["maganszamely_terhelo_szocho_osszeg"].ValueD_Ures += Kerekit(sz.SzochjMaganszemelyOsszeg);

            // With no claimed allowance, each of the two general fields receives four components,
            // each passed through Kerekit, e.g. SzocHoAdoAlap 100000 plus OsszevonandoAlap 20000
            // with the other two 0 adds 120000 to szocho_adoalap.
            if ( !Szamfejtes.VaneIgenybevettSzochoKedv(sz) )  // #820  #873
            {
                szem["szocho_adoalap"].ValueD_Ures += Kerekit(sz.SzocHoAdoAlap) + Kerekit(sz.SzochjMunkaltatoOsszevonandoAlap) + Kerekit(sz.SzochjMunkaltatoSzakmunkasTanuloAlap)
                    + Kerekit(sz.SzochjMaganszemelyAlap); // #926
                szem["szocho_osszeg"].ValueD_Ures += Kerekit(sz.SzocHoOsszeg) + Kerekit(sz.SzochjMunkaltatoOsszevonandoOsszeg) + Kerekit(sz.SzochjMunkaltatoSzakmunkasTanuloOsszeg)
                    + Kerekit(sz.SzochjMaganszemelyOsszeg); // #926

                // For SzakkepzesiSzerzodesMtModosNelkul records outside the KIVA5 payment mode, a
                // field still not KiVanToltve after the addition is set to an explicit 0 instead
                // of being left unset.
                if ((sz.SzakkepzesiSzerzodesMtModosNelkul)
                   && ( ( vallalat.AdofizetesModja.ToString() != (string)Allando.AdofizetesModja.KIVA5 && !szem["szocho_adoalap"].KiVanToltve ) )
                    )
                {
                    szem["szocho_adoalap"].ValueD = 0;
                }

                // Same rule as above, applied separately to the amount field, so base and amount
                // are checked independently.
                if ((sz.SzakkepzesiSzerzodesMtModosNelkul)
                    && ( ( vallalat.AdofizetesModja.ToString() != (string)Allando.AdofizetesModja.KIVA5 && !szem["szocho_osszeg"].KiVanToltve ) )
                    )
                {
                    szem["szocho_osszeg"].ValueD = 0;
                }

            }

            //   Benzinkúttal kapcsolatos adóalap
            if (sz.BenzinkutKedvErvenyesit == true)
            {
                // These are the same four-part sums, added here only when an allowance is claimed;
                // because the earlier block requires the opposite, the sums are added at most once
                // per call.
                if (Szamfejtes.VaneIgenybevettSzochoKedv(sz))
                {
                    szem["szocho_adoalap"].ValueD_Ures += Kerekit(sz.SzocHoAdoAlap) + Kerekit(sz.SzochjMunkaltatoOsszevonandoAlap) + Kerekit(sz.SzochjMunkaltatoSzakmunkasTanuloAlap)
                        + Kerekit(sz.SzochjMaganszemelyAlap); // #926
                        szem["szocho_osszeg"].ValueD_Ures += Kerekit(sz.SzocHoOsszeg) + Kerekit(sz.SzochjMunkaltatoOsszevonandoOsszeg) + Kerekit(sz.SzochjMunkaltatoSzakmunkasTanuloOsszeg)
                            + Kerekit(sz.SzochjMaganszemelyOsszeg); // #926
                }

                if (szem["szocho_adoalap"].KiVanToltve && !szem["szocho_osszeg"].KiVanToltve) // ha az adóalap ki lett töltve, akkor vonatkozzon erre is, enélkül az összeg oszlop üresen maradna a lapon
                {
                    szem["szocho_osszeg"].ValueD = 0;
                }
            } // #865 végén

            // Groups SZEJUT by AdatlapSor and drops groups whose key is null or empty. In each
            // group a manual KeziOsszeg or KeziAdoAlap replaces the computed value item by item:
            // OSSZEG 50000 with no override plus OSSZEG 30000 with KeziOsszeg 40000 gives 90000.
            var dt_EJ = sz.SZEJUT.GroupBy(g => new { g.AdatlapSor })
                .Select(key => new { key.Key.AdatlapSor, OSSZEG = key.Sum(g => (g.KeziOsszeg == null ? g.OSSZEG : g.KeziOsszeg)), ADOALAP = key.Sum(g => (g.KeziAdoAlap == null ? g.AdoAlap : g.KeziAdoAlap)), SZJA = key.Sum(g => g.SZJAMerteke) })
                .Where(g => { return (g.AdatlapSor != "" && g.AdatlapSor != null); })
                .ToList();

            // The group sum is converted to decimal and passed through Kerekit; when no row-"167"
            // group exists the Where is empty and the sum is 0.
            decimal osztalekbruttoosszeg = Kerekit(Convert.ToDecimal(dt_EJ.Where(e => (e.AdatlapSor == "167")).Sum(e => e.OSSZEG)));
            szem["osztalek_brutto_osszeg"].ValueD_Ures += osztalekbruttoosszeg;
            // Both checks are needed because `szem` accumulates across calls: the total may be
            // non-zero from earlier records, and only a record that has its own row-"167" group
            // adds its SZJA here.
            if (szem["osztalek_brutto_osszeg"].ValueD != 0m)
            {
                if (dt_EJ.Where(e => (e.AdatlapSor == "167")).Count() != 0)
                {
                    // The tax is the record's NemOsszevonandoSZJA_ plus SZJALenemvonhatoOsszeg;
                    // e.g. 15000 plus 2000 gives 17000, while the withheld field below starts from
                    // 15000.
                    szem["osztalek_SZJA"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg);
                    // When SZJALenemvonhatoKod is null or empty, EgyebOsztalekElolegAdoja, after
                    // Kerekit, is subtracted from the withheld amount; when a code is present
                    // nothing is subtracted.
                    decimal OsztalekEloleg = (ClassExtensions.MyExtensions.NullOrEmpty(sz.SZJALenemvonhatoKod) ? Kerekit(sz.EgyebOsztalekElolegAdoja) : 0);
                    szem["osztalek_elolegkent_levont_SZJA"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_) - OsztalekEloleg;
                    // These values are nullable, as the `?? 0` shows; a null compares unequal to 0
                    // and so also enters the block, where it adds nothing.
                    if (sz.EgyebOsztalekElolegAdojaTargyevi != 0 || sz.EgyebOsztalekElolegAlapjaTargyevi != 0)
                    {
                        szem["osztalekeloleg_osszege_targyevi"].ValueD_Ures += sz.EgyebOsztalekElolegAlapjaTargyevi ?? 0;
                        szem["osztalekeloleg_levont_adoja_targyevi"].ValueD_Ures += sz.EgyebOsztalekElolegAdojaTargyevi ?? 0;
                    }

                }
            }

            // Same pattern for AdatlapSor "168". This block also fills a tax-base field from the
            // group's ADOALAP sum.
            szem["privatizacio_brutto_osszeg"].ValueD_Ures += Kerekit(Convert.ToDecimal(dt_EJ.Where(e => (e.AdatlapSor == "168")).Sum(e => e.OSSZEG)));
            if (szem["privatizacio_brutto_osszeg"].ValueD != 0m)
            {
                if (dt_EJ.Where(e => (e.AdatlapSor == "168")).Count() != 0)
                {
                    szem["privatizacio_ado_alapja"].ValueD += Kerekit(Convert.ToDecimal(dt_EJ.Where(e => (e.AdatlapSor == "168")).Sum(e => e.ADOALAP)));
                    szem["privatizacio_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg);
                    szem["privatizacio_levont_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_);
                }
            }

            // Same pattern for AdatlapSor "173", which has no tax-base field.
            szem["vallakozasbol_kivont_brutto_osszeg"].ValueD_Ures += Kerekit(Convert.ToDecimal(dt_EJ.Where(e => (e.AdatlapSor == "173")).Sum(e => e.OSSZEG)));
            if (szem["vallakozasbol_kivont_brutto_osszeg"].ValueD != 0m)
            {
                if (dt_EJ.Where(e => (e.AdatlapSor == "173")).Count() != 0)
                {
                    szem["vallakozasbol_kivont_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg);
                    szem["vallakozasbol_kivont_levont_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_);
                }
            }

            // Same pattern for AdatlapSor "165", with a tax-base field from ADOALAP. Note the
            // double underscore in the withheld-tax key.
            szem["arfolyam_nyer_brutto_osszeg"].ValueD_Ures += Kerekit(Convert.ToDecimal(dt_EJ.Where(e => (e.AdatlapSor == "165")).Sum(e => e.OSSZEG)));
            if (szem["arfolyam_nyer_brutto_osszeg"].ValueD != 0m)
            {
                if (dt_EJ.Where(e => (e.AdatlapSor == "165")).Count() != 0)
                {
                    szem["arfolyam_nyer_ado_alapja"].ValueD += Kerekit(Convert.ToDecimal(dt_EJ.Where(e => (e.AdatlapSor == "165")).Sum(e => e.ADOALAP)));
                    szem["arfolyam_nyer_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg);
                    szem["arfolyam_nyer__levont_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_);
                }
            }

            // A second grouping, this time by N08Sor, with the same manual-override and empty-key
            // rules; it feeds the Sor_365 and Sor_368 blocks.
            var dt_EJ_N08 = sz.SZEJUT.GroupBy(g => new { g.N08Sor })
                .Select(key => new { key.Key.N08Sor, OSSZEG = key.Sum(g => (g.KeziOsszeg == null ? g.OSSZEG : g.KeziOsszeg)), ADOALAP = key.Sum(g => (g.KeziAdoAlap == null ? g.AdoAlap : g.KeziAdoAlap)), SZJA = key.Sum(g => g.SZJAMerteke) })
               .Where(g => { return (g.N08Sor != "" && g.N08Sor != null); })
               .ToList();

            szem["kulfoldi_osztalek_brutto_osszeg"].ValueD_Ures += Kerekit(Convert.ToDecimal(dt_EJ_N08.Where(e => { return (e.N08Sor == (string)Egyebjut08Sor.Sor_365); })
                .Sum(e => e.OSSZEG)));
            if (szem["kulfoldi_osztalek_brutto_osszeg"].ValueD != 0m)
            {
                if (dt_EJ_N08.Where(e => { return (e.N08Sor == (string)Egyebjut08Sor.Sor_365); }).Count() != 0)
                {
                    szem["kulfoldi_osztalek_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg);
                    szem["kulfoldi_osztalek_levont_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_);
                }
            }
            szem["ertekpapir_kolcs_brutto_osszeg"].ValueD_Ures += Kerekit(Convert.ToDecimal(dt_EJ_N08.Where(e => { return (e.N08Sor == (string)Egyebjut08Sor.Sor_368); })
                .Sum(e => e.OSSZEG)));
            if (szem["ertekpapir_kolcs_brutto_osszeg"].ValueD != 0m)
            {
                if (dt_EJ_N08.Where(e => { return (e.N08Sor == (string)Egyebjut08Sor.Sor_368); }).Count() != 0)
                {
                    szem["ertekpapir_kolcs_alapja"].ValueD += Kerekit(Convert.ToDecimal(dt_EJ_N08.Where(e => { return (e.N08Sor == (string)Egyebjut08Sor.Sor_368); })
                        .Sum(e => e.ADOALAP)));
                    szem["ertekpapir_kolcs_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg);
                    szem["ertekpapir_kolcs_levont_ado"].ValueD += Kerekit(sz.NemOsszevonandoSZJA_);
                }
            }




            // The totals are assigned, not added, from fields that already hold everything
            // accumulated so far, so repeated calls do not count earlier records twice.
            szem["kulon_adozo_osszeg_osszesen"].ValueD_Ures = szem["osztalek_brutto_osszeg"].ValueD + szem["privatizacio_brutto_osszeg"].ValueD + szem["vallakozasbol_kivont_brutto_osszeg"].ValueD + szem["arfolyam_nyer_brutto_osszeg"].ValueD
                + szem["kulfoldi_osztalek_brutto_osszeg"].ValueD + szem["ertekpapir_kolcs_brutto_osszeg"].ValueD;

            if (szem["kulon_adozo_osszeg_osszesen"].ValueD != 0m)
            {
                szem["kulon_adozo_ado_osszesen"].ValueD = szem["osztalek_SZJA"].ValueD + szem["privatizacio_ado"].ValueD + szem["vallakozasbol_kivont_ado"].ValueD + szem["arfolyam_nyer_ado"].ValueD
                    + szem["kulfoldi_osztalek_ado"].ValueD + szem["ertekpapir_kolcs_ado"].ValueD;
                // Only the privatizacio, arfolyam and ertekpapir blocks carry a tax base, so the
                // base total is written only when one of those three is non-zero.
                if (szem["privatizacio_brutto_osszeg"].ValueD != 0m || szem["arfolyam_nyer_brutto_osszeg"].ValueD != 0m || szem["ertekpapir_kolcs_alapja"].ValueD != 0m)
                {
                    szem["kulon_adozo_alap_osszesen"].ValueD = szem["privatizacio_ado_alapja"].ValueD + szem["arfolyam_nyer_ado_alapja"].ValueD + szem["ertekpapir_kolcs_alapja"].ValueD;
                }
                szem["kulon_adozo_levont_osszeg_osszesen"].ValueD = szem["osztalek_elolegkent_levont_SZJA"].ValueD + szem["privatizacio_levont_ado"].ValueD + szem["vallakozasbol_kivont_levont_ado"].ValueD
                    + szem["arfolyam_nyer__levont_ado"].ValueD + szem["kulfoldi_osztalek_levont_ado"].ValueD + szem["ertekpapir_kolcs_levont_ado"].ValueD;
            }

            // The foreign-employment mark is set only when some separately taxed amount exists and
            // FOGMOD is KulfoldiSZMentes4.
            if (szem["kulon_adozo_osszeg_osszesen"].KiVanToltve && sz.FOGMOD == (string)FoglalkoztatasModja.KulfoldiSZMentes4)
            {
                szem["jelolje_tbj_kulfoldi"].Value = "X";
            }


            // Sums Sor_401 items directly, without grouping or Kerekit, using KeziOsszeg where it
            // is set.
            decimal osztlekeloleg_osszeg = Convert.ToDecimal(sz.SZEJUT.Where(ej => (ej.N08Sor == (string)Egyebjut08Sor.Sor_401)).Sum(ej => (ej.KeziOsszeg == null ? ej.OSSZEG : ej.KeziOsszeg)));
            szem["ostermeloi_tev_kif_osszeg"].ValueD_Ures += osztlekeloleg_osszeg;
            // A non-zero amount puts "1" into reason field 1. Otherwise, for Egyeb5 records with a
            // SZJALenemvonhatoKod, the code goes into the first of reason fields 1 to 7 that is
            // not yet KiVanToltve; if all seven are filled it is dropped.
            if (szem["ostermeloi_tev_kif_osszeg"].ValueD != 0m)
            {
                szem["ostermelo_adoeloleg_levon_elmarad_ok1"].Value = "1";
            }
            else if (sz.FOGJEL == (string)FoglalkoztatasJellege.Egyeb5)  // 2019_07_15. #1207
            {
                if (ClassExtensions.MyExtensions.NotNullOrEmpty(sz.SZJALenemvonhatoKod))
                {
                    for (int x = 1; x <= 7; x++)
                    {
                        if (!szem["ostermelo_adoeloleg_levon_elmarad_ok" + x.ToString()].KiVanToltve)
                        {
                            szem["ostermelo_adoeloleg_levon_elmarad_ok" + x.ToString()].Value = sz.SZJALenemvonhatoKod;
                            break;
                        }
                    }

                }
            }

            // 2019_07_15. #1207
            if (MgOstermelokAtvetele)
            {
                // The query is deferred and only its first match is used; other entries with the
                // same tax ID stay in the list for later calls.
                var mgostermelok = AtvettMgOstermelok.Where(o => o.Adoazonosito == sz.Adoazonosito); // Lekérdezi őstermelők alapján lista
                if (mgostermelok.Count() > 0)
                {
                    // The tax number, NEBIH ID, family-farm number and FELIR number are written
                    // with `=`, so they replace values from any earlier call.
                    MgOStermelokAtvetele.Ostermelo mgOstermelo = mgostermelok.First(); ;
                    szem["mg_adoszama"].Value = mgOstermelo.Adoszam;
                    szem["NEBIH_tev_azon"].Value = NEBIHAzonKonvertal(mgOstermelo.NEBIHTevekenysegAzon);

                    szem["csaladi_gazd_nyszam"].Value = OStermeloNyilvSzamKonvertal(mgOstermelo.CsaladiGazdNyilvSzama);
                    szem["felir"].Value = mgOstermelo.FELIRszam;
                    // The amount is added to the same field as the Sor_401 sum, and the reason-1
                    // rule is applied again to the combined value.
                    szem["ostermeloi_tev_kif_osszeg"].ValueD_Ures += mgOstermelo.Osszeg;
                    if (szem["ostermeloi_tev_kif_osszeg"].ValueD != 0m)
                    {
                        szem["ostermelo_adoeloleg_levon_elmarad_ok1"].Value = "1";
                    }
                    // Removing the used entry from the shared list means the next call for the
                    // same tax ID takes the next entry. For FOGJEL 6, once none remain, that call
                    // returns early at the top.
                    AtvettMgOstermelok.Remove(mgostermelok.First());
                }
            }


            // The two dividend-advance fields are added unconditionally, each passed through
            // Kerekit.
            szem["osztalekeloleg_osszege"].ValueD_Ures += Kerekit(sz.NemOsszevonandoOsztalekElolegOsszeg);
            szem["osztalekeloleg_levont_adoja"].ValueD_Ures += Kerekit(sz.NemOsszevonandoOsztalekElolegSZJA);

            // 2019_09_05. #1354
            var ejrendezett = sz.SZEJUT.GroupBy(g => new { g.N08Sor })
                .Select(key => new { key.Key.N08Sor, OSSZEG = key.Sum(g => (g.KeziOsszeg == null ? g.OSSZEG : g.KeziOsszeg)), ADOALAP = key.Sum(g => (g.KeziAdoAlap == null ? g.AdoAlap : g.KeziAdoAlap)) })
               .Where(g => { return (g.N08Sor != "" && g.N08Sor != null); })
               .ToList();
            szem["EU_szemely_tiszteletdij"].ValueD_Ures += Convert.ToDecimal(ejrendezett.Where(e => e.N08Sor == (string)Egyebjut08Sor.Sor_404).Sum(e => e.ADOALAP)); // Külföldi adóügyi illetőségű  (Európai Gazdasági Térségbeli országból érkező) igazgatóságitag,felügyelőbizottsági tag,cégvezető megbízói tiszteletdíja, külföldi informatikai gyakornok  (.404 üts)
            szem["EU_szemely_ingatlan"].ValueD_Ures += Convert.ToDecimal(ejrendezett.Where(e => e.N08Sor == (string)Egyebjut08Sor.Sor_406).Sum(e => e.ADOALAP)); // Külföldi adóügyi illetőségű  (Európai Gazdasági Térségbeli országból érkező) bérbeadóból származó jövedelem (.406 üts)
            szem["EU_mastagallam_jovedelem"].ValueD_Ures += Convert.ToDecimal(ejrendezett.Where(e => e.N08Sor == (string)Egyebjut08Sor.Sor_403).Sum(e => e.ADOALAP)); // Külföldi adóügyi illetőségű  (Európai Gazdasági Térségbeli országból érkező) más tagállamból származó jövedelem (.403 üts)            

            // The tax-free amount is added only when KulfoldonDolgozik is true and the amount is
            // not null; it is cast to decimal and passed through Kerekit.
            if (sz.KulfoldonDolgozik == true)
            {
                if (sz.KulfoldonDolgozikAdomentesOsszeg != null)
                {
                    szem["kulf_dolgozik_adomentes_osszeg"].ValueD += Kerekit((decimal)sz.KulfoldonDolgozikAdomentesOsszeg);
                }
            }
            // AdatlapSor "57" items add to the same tax-free field whether or not
            // KulfoldonDolgozik is set, using the KeziOsszeg override; a zero total adds nothing.
            var Eurolimit = sz.SZEJUT.Where(e => e.AdatlapSor == "57").Sum(e => (e.KeziOsszeg == null ? e.OSSZEG : e.KeziOsszeg));
            if (Eurolimit != null)
            {
                if (Eurolimit != 0) szem["kulf_dolgozik_adomentes_osszeg"].ValueD += Kerekit(Eurolimit);
            }
        }
    }
}

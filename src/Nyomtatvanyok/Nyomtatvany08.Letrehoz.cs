/*
 * Builds one form sheet from the current people and period and returns the number of entries in
 * hibaLista (zero means no errors). It first checks that the people belong to a single company and
 * that the period falls within one month. It then fills company data and, unless Tipus is
 * onellenorzes, one page per person. Totals are read from an OsszesitoSzamitas instance into named
 * fields of a NyomtatvanyElemDictionary. Each of the four exits copies the fields into
 * nyomtatvanyLap, fills the progress bar, saves the database, hides the bar and returns the error
 * count.
 */
using System;
using System.Linq;
using static Ber.Adatbazis;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing.Printing;
using ClassExtensions;

namespace Ber
{
    partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// MüNy08 (a) 210 lap
        /// </summary>
        public override int Letrehoz()
        {
            #region Feltételek vizsgálata

            // The company check runs only when people are selected, so an empty set goes straight
            // to the period check.
            if (Szemelyek.Count != 0)
            {
                // Two people with VALLAL 1 and 2 give a Distinct count of 2, so an error is added
                // and the method stops before building any sheet. The return value counts every
                // error already in the list, not just this one.
                if (Szemelyek.Select(s => s.VALLAL).Distinct().Count() != 1)
                {
                    hibaLista.Add("A dolgozók halmaza több céghez tartozik!");
                    return hibaLista.Count();
                } 
            }

            // Only the Month parts are compared. A March start with an April end gives 3 != 4,
            // which adds an error and returns.
            if (KezdoDatum.Month != VegDatum.Month)
            {
                hibaLista.Add("Az időszak határainak egy hónapon belül kell lenniük!");
                return hibaLista.Count();
            }

            #endregion

            // The maximum is the person count plus one: one step per person in the loop and one
            // after the header pages. Every exit later sets Value to Maximum, so the bar ends full
            // even when the person loop is skipped.
            Program.foForm.progressBar.Maximum = Szemelyek.Count() + 1;
            Program.foForm.progressBar.Value = 0;

            #region Nyomtatvány létrehozása

            // The key is the year string from SzamfDatumEv with "08A" appended. Fields are
            // addressed by name and reach nyomtatvanyLap only when NyomtatvanybaFeltolt runs at an
            // exit.
            NyomtatvanyElemDictionary nyomtatvany = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "08A", this);
            nyomtatvany nyomtatvanyLap = new nyomtatvany();

            // The page is listed before it is filled. The same object is later passed by ref to
            // NyomtatvanybaFeltolt.
            nyomtatvanyLista.Add(nyomtatvanyLap);

            // Company data is filled for every Tipus, before any branching.
            LetrehozCeges(nyomtatvany, nyomtatvanyLap);

            if (Tipus != BevallasTipus.onellenorzes)
            {
                // When this flag is set, Atvesz runs before the person loop, with InfoSav showing
                // a message that is cleared afterwards. Its result goes into AtvettMgOstermelok
                // and its errors into hibaLista through ref.
                if (MgOstermelokAtvetele)
                {
                    MgOStermelokAtvetele atvetelObj = new MgOStermelokAtvetele();
                    Program.foForm.InfoSav = "Mg. őstermelők adatainak átvétele...";
                    AtvettMgOstermelok = atvetelObj.Atvesz(ref hibaLista, MgOstermelokAtvetelTipus);
                    Program.foForm.InfoSav = "";
                }

                foreach (var szem in Szemelyek)
                {
                    // aktualisSzemely is set before LetrehozSzemelyes so that code reading that
                    // field sees the person being processed.
                    aktualisSzemely = szem;
                    LetrehozSzemelyes(szem, nyomtatvany);
                    Program.foForm.progressBar.Value++;
                }

                if (MgOstermelokAtvetele)
                {
                    // This runs only after every person page exists and only under the same flag
                    // as the earlier takeover.
                    MgOstermelokEgyebJogviszonyainakAtvetele(nyomtatvany);
                }
            }

            // Uses OsszesSzemelyek when it is non-null, otherwise the selected Szemelyek, for
            // month Honap. The result is used only to compute csakHa.
            var SzamfejtesHavi = Szamfejtesek(OsszesSzemelyek == null ? Szemelyek : OsszesSzemelyek, Honap);

            // The enum is compared through its string form against the constant.
            if (vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5)
                nyomtatvany["kiva"].Value = "X";

            // The argument-less Szamol provides the values that AdatLekerdez reads below. Values
            // read after the Szamol call near the end come from that later computation.
            OsszesitoSzamitas o = new OsszesitoSzamitas();
            o.Szamol();

            // csakHa is true only when all four conditions hold: at least one record exists, no
            // record has a FOGJEL other than EgyszerusitettFoglalkoztats6, Kerekit of k_szjamlev
            // divided by 1000 is 0, and the payment mode is KIVA5. An empty month makes the second
            // Any false, so csakHa is false.
            bool csakHa = !SzamfejtesHavi.Any(s => s.FOGJEL != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6) 
                && SzamfejtesHavi.Any(s => s.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6) 
                && o.AdatLekerdez("k_szjamlev").Kerekit() / 1000 == 0 
                && vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5;

            // For the two self-check types, header pages are built here. When csakHa holds, pages
            // 0201–0203 and Lap08A_03_01 are skipped, but Lap08A_03_02 and header 0303 are always
            // added in this branch.
            if (Tipus == BevallasTipus.onellenorzes || Tipus == BevallasTipus.helyesbitesESOnellenorzes)
            {
                if (!csakHa)
                {
                    // Fejléc
                    ALapFejlec("0201", nyomtatvany, false);
                    ALapFejlec("0202", nyomtatvany, false);
                    ALapFejlec("0203", nyomtatvany, false);
                    Lap08A_03_01(nyomtatvany);
                }

                Lap08A_03_02(nyomtatvany);

                ALapFejlec("0303", nyomtatvany, true);
            }
            
            // This is the one extra progress step counted in the maximum.
            Program.foForm.progressBar.Value++;

            //Egyszerűsített foglalkoztatás
            if (csakHa)
            {
                // Fejléc
                nyomtatvany["csak_egysz_fogl_beval"].Value = "X";

                // This adds header 0203 and the simplified total only when Tipus is not
                // onellenorzes and TJeloles is off. In every csakHa case the method then exits
                // without any of the summary fields below.
                if (Tipus != BevallasTipus.onellenorzes && !TJeloles)
                {
                    ALapFejlec("0203", nyomtatvany, false);
                    nyomtatvany["egyszerusitett_kozteher_osszesen"].ValueD_Ures = o.AdatLekerdez("g_efkh").Kerekit();
                }

                // First of the four identical exit sequences: copy fields to the page, fill the
                // bar, save, hide the bar and return the error count.
                NyomtatvanybaFeltolt(ref nyomtatvanyLap, ref nyomtatvany, null, false);
                Program.foForm.progressBar.Value = Program.foForm.progressBar.Maximum;

                DB.SaveDB(true, true, false);
                Program.foForm.progressBar.Visible = false;

                return hibaLista.Count();
            }

            // Csak Töm
            if (TJeloles && Tipus != BevallasTipus.helyesbitesESOnellenorzes)
            {
                // With TJeloles set, every Tipus except helyesbitesESOnellenorzes exits here. That
                // one type continues and leaves after the section-01 totals instead.
                NyomtatvanybaFeltolt(ref nyomtatvanyLap, ref nyomtatvany, null, false);
                Program.foForm.progressBar.Value = Program.foForm.progressBar.Maximum;

                DB.SaveDB(true, true, false);
                Program.foForm.progressBar.Visible = false;

                return hibaLista.Count();
            }

            // 1-es Fejléc
            ALapFejlec("0101", nyomtatvany, false);

            // The flag is set when any cached record carries the given reduction code. Both flags
            // can be set together.
            if (haviOsszesSzamfejtesCache.Any(j => j.SzochoTvCsokkKedv == Allando.SzochoTvCsokkentettOsszeguKedvezmeny.Szocho17A_1))
                nyomtatvany["jelolje_17A"].Value = "X";

            if (haviOsszesSzamfejtesCache.Any(j => j.SzochoTvCsokkKedv == Allando.SzochoTvCsokkentettOsszeguKedvezmeny.Szocho36D_2))
                nyomtatvany["jelolje_36D"].Value = "X";

            #region Összesítőba..

            // Each "_ezer" field is the rounded total divided by 1000, written through
            // ValueD_Ures.
            nyomtatvany["mgszem_nkot_SZJA_ezer"].ValueD_Ures = o.AdatLekerdez("k_szjanmg").Kerekit() / 1000;
            nyomtatvany["mgszem_nkot_SZJA_egyesmeghat_jut_ezer"].ValueD_Ures = o.AdatLekerdez("k_szjaterm").Kerekit() / 1000;
            nyomtatvany["mgszem_nkot_SZJA_berenkivuli_ezer"].ValueD_Ures = o.AdatLekerdez("k_term25").Kerekit() / 1000;
            nyomtatvany["mgszem_nkot_SZJA_repi_ezer"].ValueD_Ures = o.AdatLekerdez("k_repi").Kerekit() / 1000;
            nyomtatvany["mgszem_nkot_SZJA_kifiz_terh_ezer"].ValueD_Ures = o.AdatLekerdez("k_maskift").Kerekit() / 1000;

            nyomtatvany["mgszam_levont_SZJA_ossz_ezer"].ValueD_Ures = o.AdatLekerdez("k_szjamlev").Kerekit() / 1000;
            nyomtatvany["mgszam_levont_SZJA_kulfo_osztalek_ossz_ezer"].ValueD_Ures = o.AdatLekerdez("k_kulfoszt").Kerekit() / 1000;
            nyomtatvany["mgszam_levont_SZJA_femker_ossz_ezer"].ValueD_Ures = o.AdatLekerdez("k_femker").Kerekit() / 1000;
            nyomtatvany["mgszam_levont_SZJA_vadongyujt_ossz_ezer"].ValueD_Ures = o.AdatLekerdez("k_vadongyujt").Kerekit() / 1000;
            nyomtatvany["mgszam_levont_SZJA_kamatjovado_ossz_ezer"].ValueD_Ures = o.AdatLekerdez("k_kamatjovado").Kerekit() / 1000;
            nyomtatvany["mgszam_levont_SZJA_tarsashaz_ossz_ezer"].ValueD_Ures = o.AdatLekerdez("k_tarshaz").Kerekit() / 1000;

            nyomtatvany["kutat_tev_szocho_kedv"].ValueD_Ures = o.AdatLekerdez("g_kutat_tev_szocho_kedv").Kerekit() / 1000;
            nyomtatvany["kutat_tev_szocho_kedv_2019"].ValueD_Ures = o.AdatLekerdez("g_kutat_tev_szocho_kedv_2019").Kerekit() / 1000;

            nyomtatvany["szocho_okt_szakirany_ker"].ValueD_Ures = o.AdatLekerdez("szocho_okt_szakmunk_ker").Kerekit() / 1000;
            // The "_fo" fields are not divided by 1000, unlike their "_ker" pairs.
            nyomtatvany["szocho_okt_szakirany_fo"].ValueD_Ures = o.AdatLekerdez("szocho_okt_szakmunk_fo").Kerekit();
            nyomtatvany["szocho_okt_dualis_ker"].ValueD_Ures = o.AdatLekerdez("szocho_okt_hallgato_ker").Kerekit() / 1000;
            nyomtatvany["szocho_okt_dualis_fo"].ValueD_Ures = o.AdatLekerdez("szocho_okt_hallgato_fo").Kerekit();
            nyomtatvany["szocho_okt_vizsga_ker"].ValueD_Ures = o.AdatLekerdez("szocho_okt_vizsga_ker").Kerekit() / 1000;
            nyomtatvany["szocho_okt_vizsga_fo"].ValueD_Ures = o.AdatLekerdez("szocho_okt_vizsga_fo").Kerekit();

            nyomtatvany["term_szem_nem_kot_szocho_kedv_ossz"].ValueD_Ures = o.AdatLekerdez("szocho_okt_csok_osszes_ker").Kerekit() / 1000;

            // The total is built in two steps: k_eho_ossz_adozo in thousands, then the discount
            // total set on the line above that is added on top. That field must be assigned before
            // this addition reads it.
            nyomtatvany["term_szem_nem_kotheto_szocho_osszesen"].ValueD_Ures = o.AdatLekerdez("k_eho_ossz_adozo").Kerekit() / 1000;
            nyomtatvany["term_szem_nem_kotheto_szocho_osszesen"].ValueD_Ures += nyomtatvany["term_szem_nem_kot_szocho_kedv_ossz"].ValueD;

            // o is passed by ref, so everything below reads from whatever instance the call leaves
            // in o.
            Lap08A_01_04(nyomtatvany, ref o);

            #endregion

            // onellenorzes exits after the section-01 totals, as does helyesbitesESOnellenorzes
            // with TJeloles. Neither gets the summary pages below.
            if (Tipus == BevallasTipus.onellenorzes ||
                (Tipus == BevallasTipus.helyesbitesESOnellenorzes && TJeloles))
            {
                NyomtatvanybaFeltolt(ref nyomtatvanyLap, ref nyomtatvany, null, false);
                Program.foForm.progressBar.Value = Program.foForm.progressBar.Maximum;

                DB.SaveDB(true, true, false);
                Program.foForm.progressBar.Visible = false;

                return hibaLista.Count();
            }

            Lap08A_01_03(nyomtatvany);

            // The correction types recompute the totals restricted to Szemelyek, so the
            // AdatLekerdez values below reflect only the selected people.
            if (Tipus == BevallasTipus.helyesbites || Tipus == BevallasTipus.helyesbitesESOnellenorzes)
            {
                o.Szamol(false, "", Szemelyek);
            }

            // Fejlécek
            ALapFejlec("0201", nyomtatvany, false);
            // The headers are built before the summary fields, in the order 0201, 0203, 0202.
            ALapFejlec("0203", nyomtatvany, false);
            ALapFejlec("0202", nyomtatvany, false);

            //Adó-, és járulékelőlegek összesítése
            //                       >> SZJA-0203.bev
            //                       >> SZJA-0201.bev
            //                       >> SZJA-0202.bev

            //Ezer forintra kerekített: SZJA + SZOCHO + TB összesítő

            nyomtatvany["osszevont_levont_adoeloleg"].ValueD_Ures = o.AdatLekerdez("g_szjavont").Kerekit();
            nyomtatvany["kulon_adozo_ado_osszesen"].ValueD_Ures = o.AdatLekerdez("g_szjakula").Kerekit();
            nyomtatvany["osztalekeloleg_ado_osszesen"].ValueD_Ures = o.AdatLekerdez("g_osztelo").Kerekit();

            // The SZJA total is read back from the three fields just set, not from o, so it uses
            // their stored values.
            nyomtatvany["osszes_SZJA_kotelezettseg"].ValueD_Ures = (nyomtatvany["osszevont_levont_adoeloleg"].ValueD
                + nyomtatvany["kulon_adozo_ado_osszesen"].ValueD
                + nyomtatvany["osztalekeloleg_ado_osszesen"].ValueD);

            // The thousand fields are written when either the exact total or k_szjamag is nonzero,
            // with null counting as 0. When both are zero the thousand fields are left untouched.
            if ((nyomtatvany["osszes_SZJA_kotelezettseg"].ValueD != 0) || 
                ((o.AdatLekerdez("k_szjamag") ?? 0) != 0))
            {
                nyomtatvany["osszes_SZJA_kotelezettseg_ezer"].ValueD = (o.AdatLekerdez("k_szjamag") ?? 0) / 1000;
                // EzresKerekitesKulonbseg takes the thousand value and the exact total read from
                // the form.
                nyomtatvany["osszes_SZJA_kotelezettseg_ezer_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["osszes_SZJA_kotelezettseg_ezer"].ValueD, nyomtatvany["osszes_SZJA_kotelezettseg"].ValueD);
            }

            nyomtatvany["egbizt_munkjar_osszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_egal293").Kerekit();
            if ((nyomtatvany["egbizt_munkjar_osszeg_osszesen"].ValueD != 0) ||
                ((o.AdatLekerdez("k_egal293") ?? 0) != 0))
            {
                nyomtatvany["egbizt_munkjar_osszeg_osszesen_ezer"].ValueD = (o.AdatLekerdez("k_egal293") ?? 0) / 1000;
                // Here the exact value comes straight from o (g_egal293, null as 0) rather than
                // from the rounded form field.
                nyomtatvany["egbizt_munkjar_osszeg_osszesen_ezer_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["egbizt_munkjar_osszeg_osszesen_ezer"].ValueD, o.AdatLekerdez("g_egal293") ?? 0);
            }

            nyomtatvany["nyugdijjarulek_adonem_osszesen"].ValueD_Ures = o.AdatLekerdez("g_nyualap").Kerekit();
            if ((nyomtatvany["nyugdijjarulek_adonem_osszesen"].ValueD != 0) ||
                ((o.AdatLekerdez("k_nyualap") ?? 0) != 0))
            {
                nyomtatvany["nyugdijjarulek_adonem_osszesen_ezer"].ValueD = (o.AdatLekerdez("k_nyualap") ?? 0) / 1000;
                nyomtatvany["nyugdijjarulek_adonem_osszesen_ezer_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["nyugdijjarulek_adonem_osszesen_ezer"].ValueD, o.AdatLekerdez("g_nyualap") ?? 0);
            }

            nyomtatvany["nyugdijjarulek_osszes"].ValueD_Ures = o.AdatLekerdez("g_nyujar").Kerekit();
            nyomtatvany["szocho_ado_osseg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_szocho").Kerekit();
            // Unlike the SZJA, health-insurance and pension blocks, the szocho thousand fields and
            // their difference are written with no nonzero check.
            nyomtatvany["szocho_ado_osseg_osszesen_ezer"].ValueD_Ures = (o.AdatLekerdez("k_szocho") ?? 0) / 1000;

            nyomtatvany["szocho_ado_osseg_osszesen_ezer_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["szocho_ado_osseg_osszesen_ezer"].ValueD, o.AdatLekerdez("g_szocho") ?? 0);
            nyomtatvany["osszes_szocho_ado_nem_kedv"].ValueD_Ures = o.AdatLekerdez("g_szochokn").Kerekit();

            // The reduction totals are copied one-to-one from their sources. Each field is written
            // through ValueD_Ures with the rounded value.
            nyomtatvany["SzochoKedvOsszeg_110Szaz_23_osszes"].ValueD_Ures = o.AdatLekerdez("g_kckedv").Kerekit();
            nyomtatvany["SzochoKedvOsszeg_110Szaz_10_osszes"].ValueD_Ures = o.AdatLekerdez("szoch_kedv_anyasagi3gy").Kerekit();
            nyomtatvany["SzochoKedvOsszeg_110Szaz_25_osszes"].ValueD_Ures = o.AdatLekerdez("szoch_kedv_doktorjelolt").Kerekit();
            nyomtatvany["SzochoKedvOsszeg_110Szaz_18_osszes"].ValueD_Ures = o.AdatLekerdez("szoch_kedv_FEOR").Kerekit();
            nyomtatvany["SzochoKedvOsszeg_110Szaz_19_osszes"].ValueD_Ures = o.AdatLekerdez("szoch_kedv_Mgmunk").Kerekit();
            nyomtatvany["SzochoKedvOsszeg_110Szaz_20_osszes"].ValueD_Ures = o.AdatLekerdez("szoch_kedv_piacralepo").Kerekit();
            nyomtatvany["SzochoKedvOsszeg_110Szaz_21_osszes"].ValueD_Ures = o.AdatLekerdez("szoch_kedv_piacralepo3gyer").Kerekit();

            nyomtatvany["term_egbizt_osszeg_osszes"].ValueD_Ures = o.AdatLekerdez("g_egjarmt").Kerekit();
            nyomtatvany["penzbeli_egbizt_osszeg_osszes"].ValueD_Ures = o.AdatLekerdez("g_egjarmp").Kerekit();
            nyomtatvany["munkaerpiaci_jar_osszeg_osszes"].ValueD_Ures = o.AdatLekerdez("g_egjarmm").Kerekit();
            nyomtatvany["maganszem_nyugjar_munkanelkuli"].ValueD_Ures = o.AdatLekerdez("g_nyujarm").Kerekit();
            nyomtatvany["maganszem_nyugjar_GYES_GYED_utan"].ValueD_Ures = o.AdatLekerdez("g_nyujarg").Kerekit();

            // Each EKHO and EU block follows the same pattern: exact rounded total, then thousands
            // from the matching "k_" value (null as 0), then the difference between the two.
            nyomtatvany["EKHO_EGT_osszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_ekhoegt").Kerekit();
            nyomtatvany["EKHO_EGT_osszeg_osszesen_ezer"].ValueD_Ures = (o.AdatLekerdez("k_ekhoegt") ?? 0) / 1000;
            nyomtatvany["EKHO_EGT_osszeg_osszesen_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["EKHO_EGT_osszeg_osszesen_ezer"].ValueD, o.AdatLekerdez("g_ekhoegt") ?? 0);

            nyomtatvany["EKHO_munkaado_osszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_ekhofogl").Kerekit();
            nyomtatvany["EKHO_munkaado_osszeg_osszesen_ezer"].ValueD_Ures = (o.AdatLekerdez("k_ekhofogl") ?? 0) / 1000;
            nyomtatvany["EKHO_munkaado_osszeg_osszesen_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["EKHO_munkaado_osszeg_osszesen_ezer"].ValueD, o.AdatLekerdez("g_ekhofogl") ?? 0);

            nyomtatvany["EKHO_nyugdijas_osszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_ekhonyug").Kerekit();
            nyomtatvany["EKHO_nyugdijas_osszeg_osszesen_ezer"].ValueD_Ures = (o.AdatLekerdez("k_ekhonyug") ?? 0) / 1000;
            nyomtatvany["EKHO_nyugdijas_osszeg_osszesen_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["EKHO_nyugdijas_osszeg_osszesen_ezer"].ValueD, o.AdatLekerdez("g_ekhonyug") ?? 0);

            nyomtatvany["EKHO_maganszemely_osszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_ekhomag").Kerekit();
            nyomtatvany["EKHO_maganszemely_osszeg_osszesen_ezer"].ValueD_Ures = (o.AdatLekerdez("k_ekhomag") ?? 0) / 1000;
            nyomtatvany["EKHO_maganszemely_osszeg_osszesen_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["EKHO_maganszemely_osszeg_osszesen_ezer"].ValueD, o.AdatLekerdez("g_ekhomag") ?? 0);

            nyomtatvany["EKHO_maganszemely_tbj_ossszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_ekhomag_tb_jarulek").Kerekit();

            nyomtatvany["EUSzolgJar_osszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_euszj_uj").Kerekit();
            nyomtatvany["EUSzolgJar_osszeg_osszesen_ezer"].ValueD_Ures = (o.AdatLekerdez("k_euszj_uj") ?? 0) / 1000;
            nyomtatvany["EUSzolgJar_osszeg_osszesen_ezer_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["EUSzolgJar_osszeg_osszesen_ezer"].ValueD, o.AdatLekerdez("g_euszj_uj") ?? 0);


            // The simplified total is set here as well, since the csakHa path that also sets it
            // has already returned.
            nyomtatvany["egyszerusitett_kozteher_osszesen"].ValueD_Ures = o.AdatLekerdez("g_efkh").Kerekit();

            nyomtatvany["tbj_biztositott_osszeg_osszesen"].ValueD_Ures = (o.AdatLekerdez("g_tb_jarulek_osszeg").Kerekit());
            nyomtatvany["tbj_biztositott_osszesen_ezer"].ValueD_Ures = (o.AdatLekerdez("k_tb_jarulek_osszeg") ?? 0) / 1000;
            nyomtatvany["tbj_biztositott_osszeg_osszesen_ezer_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["tbj_biztositott_osszesen_ezer"].ValueD, o.AdatLekerdez("g_tb_jarulek_osszeg") ?? 0);

            nyomtatvany["tbj_ceget_osszeg_osszesen"].ValueD_Ures = o.AdatLekerdez("g_tb_jarulek_kif_osszeg").Kerekit();
            // The thousand field is written only when the exact total is filled. The difference on
            // the next line is computed either way, from whatever the thousand field then holds.
            if (nyomtatvany["tbj_ceget_osszeg_osszesen"].KiVanToltve)
                nyomtatvany["tbj_ceget_osszesen_ezer"].ValueD = (o.AdatLekerdez("k_tb_jarulek_kif_osszeg") ?? 0) / 1000;
            nyomtatvany["tbj_ceget_osszeg_osszesen_ezer_kerekit"].Value = EzresKerekitesKulonbseg(nyomtatvany["tbj_ceget_osszesen_ezer"].ValueD, o.AdatLekerdez("g_tb_jarulek_kif_osszeg") ?? 0);

            // The four parts are read back from the dictionary, not from o, and each is rounded
            // before summing.
            nyomtatvany["csaladi_jarkedv_osszeg_osszesen"].ValueD_Ures = (Convert.ToDecimal(
                    (nyomtatvany["csaladi_jarkedv_termegb_osszeg_osszesen"].ValueD.Kerekit()
                    + nyomtatvany["csaladi_jarkedv_penzegb_osszeg_osszesen"].ValueD.Kerekit()
                    + nyomtatvany["csaladi_jarkedv_nyugdij_osszeg_osszesen"].ValueD.Kerekit()
                    + nyomtatvany["csaladi_jarkedv_tbjarulek_osszeg_osszesen"].ValueD.Kerekit())));
            // The thousand field is set only for a nonzero sum. For example, a sum of 12 600 gives
            // 12.6 before Kerekit.
            if (nyomtatvany["csaladi_jarkedv_osszeg_osszesen"].ValueD != 0)
                nyomtatvany["csaladi_jarkedv_osszeg_osszesen_ezer"].ValueD =
                    Convert.ToDecimal((nyomtatvany["csaladi_jarkedv_osszeg_osszesen"].ValueD / 1000).Kerekit());

            #endregion

            // The full path ends here with the same exit sequence as the earlier returns.
            NyomtatvanybaFeltolt(ref nyomtatvanyLap, ref nyomtatvany, null, false);
            Program.foForm.progressBar.Value = Program.foForm.progressBar.Maximum;

            DB.SaveDB(true, true, false);
            Program.foForm.progressBar.Visible = false;

            return hibaLista.Count();
        }
    }
}

/*
 * Fills the per-person fields of form pages 04 and 05 from one payroll record (`sz`). It first
 * groups the record's SZEJUT, SZLEVON and SZNEMREND items by AdatlapSor. Local functions then turn
 * a set of AdatlapSor keys into amounts: Jovedelem adds the gross sum to a row's "_B" field and
 * returns its tax base, Kedvezmeny writes the part eligible for the `anya`/`fiatal` allowances,
 * and KoltsegSor/EgyebSor add the base to "_D". The row bases are subtracted from the consolidated
 * tax base to get the remaining wage income, which is placed according to the employment type.
 * Column C, the rounded totals and the advance-tax base are read back from fields filled earlier,
 * so those steps must stay last.
 */
using System;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// Most writes add to `szem` fields with +=, so amounts already present in `szem` are
        /// increased rather than replaced.
        /// </summary>
        void Lap08M_04_05(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            // Each of these three cases returns before anything is written, including the page
            // headers.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                return;

            // ----------------------------------------------------------------------------
            if (sz.FejlesztoFoglalkoztatas == true)
                return;

            // ----------------------------------------------------------------------------
            if (vallalat.TBj56ATipus == Allando.Tbj56A.Munkavallalokent2)
                return;

            // Both page headers are written before any amount, after JogviszonySorszam is set.
            szem.JogviszonySorszam = 1;
            MLapFejlec("04", sz, szem);
            MLapFejlec("05", sz, szem);

            // Egyeb juttatasok, levonasok es nem rendszeres juttatasok adatlap-soronkent osszesitve
            var egyebJut = sz.SZEJUT
                .GroupBy(g => new { g.AdatlapSor, g.Anyak4GyermekNEMErvenyesitheto },
                    (key, group) => new
                    {
                        key.AdatlapSor,
                        key.Anyak4GyermekNEMErvenyesitheto,
                        Osszeg = group.Sum(g => g.KeziOsszeg ?? g.OSSZEG),
                        Adoalap = group.Sum(g => g.KeziAdoAlap ?? g.AdoAlap)
                    })
                .Where(g => g.AdatlapSor != "" && g.AdatlapSor != null)
                .ToList();

            // Deductions have no Anyak4GyermekNEMErvenyesitheto key, so they never enter
            // KedvezmenyAlap, and TENYLEV serves as both their gross amount and their tax base.
            // Groups with a null or empty AdatlapSor are dropped after grouping and never reach a
            // field.
            var levonasok = sz.SZLEVON
                .GroupBy(g => new { g.AdatlapSor },
                    (key, group) => new
                    {
                        key.AdatlapSor,
                        Osszeg = group.Sum(g => g.TENYLEV) ?? decimal.Zero
                    })
                .Where(g => g.AdatlapSor != "" && g.AdatlapSor != null)
                .ToList();

            // Non-regular payments have no separate tax base: the same Osszeg (KeziOsszeg when not
            // null, else OSSZEG per item) is used as gross, base and allowance base.
            var nemRendszeres = sz.SZNEMREND
                .GroupBy(g => new { g.AdatlapSor, g.Anyak4GyermekNEMErvenyesitheto },
                    (key, group) => new
                    {
                        key.AdatlapSor,
                        key.Anyak4GyermekNEMErvenyesitheto,
                        Osszeg = group.Sum(g => g.KeziOsszeg ?? g.OSSZEG)
                    })
                .Where(g => g.AdatlapSor != "" && g.AdatlapSor != null)
                .ToList();

            // Gross sum of the given keys over all three lists. Example: key "2" with an egyebJut
            // group of 10000 and a nemRendszeres group of 5000 gives 15000; a key found in no list
            // gives 0.
            decimal Bevetel(params string[] sorok) =>
                egyebJut.Where(e => sorok.Contains(e.AdatlapSor)).Sum(e => e.Osszeg)
                + levonasok.Where(e => sorok.Contains(e.AdatlapSor)).Sum(e => e.Osszeg)
                + nemRendszeres.Where(e => sorok.Contains(e.AdatlapSor)).Sum(e => e.Osszeg);

            // Same as Bevetel except that other benefits contribute Adoalap instead of Osszeg.
            // Example: egyebJut Osszeg 10000 with Adoalap 8000 plus a 2000 deduction gives Bevetel
            // 12000 but AdoAlap 10000.
            decimal AdoAlap(params string[] sorok) =>
                egyebJut.Where(e => sorok.Contains(e.AdatlapSor)).Sum(e => e.Adoalap)
                + levonasok.Where(e => sorok.Contains(e.AdatlapSor)).Sum(e => e.Osszeg)
                + nemRendszeres.Where(e => sorok.Contains(e.AdatlapSor)).Sum(e => e.Osszeg);

            // Leaves out deductions and any group flagged Anyak4GyermekNEMErvenyesitheto, so it
            // can be smaller than AdoAlap for the same keys.
            decimal KedvezmenyAlap(params string[] sorok) =>
                egyebJut.Where(e => sorok.Contains(e.AdatlapSor) && !e.Anyak4GyermekNEMErvenyesitheto).Sum(e => e.Adoalap)
                + nemRendszeres.Where(e => sorok.Contains(e.AdatlapSor) && !e.Anyak4GyermekNEMErvenyesitheto).Sum(e => e.Osszeg);

            // A "B" oszlopba a bevetel kerul, visszaadja az adoalapot.
            decimal Jovedelem(string mezo, params string[] sorok)
            {
                // With a null field name only the base is returned; the caller writes it itself,
                // as for rows 4, 5 and 18.
                if (mezo != null)
                    szem[mezo + "_B"].ValueD_Ures += Bevetel(sorok);
                return AdoAlap(sorok);
            }

            // Anyak / fiatalok kedvezmenyebe eso resz, csak ha van ilyen kedvezmeny.
            decimal Kedvezmeny(decimal osszesKedvezmeny, string mezo, params string[] sorok)
            {
                // When the allowance total is zero or negative nothing is written and 0 is
                // returned, so the later remainder subtraction uses 0 for this row.
                if (osszesKedvezmeny <= decimal.Zero)
                    return decimal.Zero;
                decimal ertek = KedvezmenyAlap(sorok);
                if (mezo != null)
                    szem[mezo].ValueD_Ures += ertek;
                return ertek;
            }

            void KoltsegSor(string mezo, int kod, decimal adoalap)
            {
                // Must run after Jovedelem has filled "_B". The "_A" code is set and the base
                // added only when the row already holds an amount or the new base is nonzero, so
                // empty rows stay blank.
                if (szem[mezo + "_B"].ValueD != decimal.Zero || szem[mezo + "_D"].ValueD != decimal.Zero || adoalap != decimal.Zero)
                {
                    szem[mezo + "_A"].Value = KoltsegelszNyilatkozatKod(sz.JOGVISZONY.KTGELSZ, kod);
                    szem[mezo + "_D"].ValueD += adoalap;
                }
            }

            // Like KoltsegSor, but without an "_A" code.
            void EgyebSor(string mezo, decimal adoalap)
            {
                if (szem[mezo + "_B"].ValueD != decimal.Zero || adoalap != decimal.Zero)
                    szem[mezo + "_D"].ValueD += adoalap;
            }

            // These totals gate every Kedvezmeny call and are later added to the consolidated base
            // and used to compute the remainders.
            decimal anya = sz.Anya4GyermekSZJAKedvOsszegSum;
            decimal fiatal = sz.FiatalKedvezmenySZJAKedvOsszegSum;

            // 2. sor: koltsegterites
            decimal koltsegterAlap = Jovedelem("kilepo2_koltsegter", "2");
            decimal koltsegterAnya = Kedvezmeny(anya, "kilepo2_koltsegter_E", "2");
            decimal koltsegterFiatal = Kedvezmeny(fiatal, "kilepo2_koltsegter_F", "2");
            KoltsegSor("kilepo2_koltsegter", 4, koltsegterAlap);

            // 3. sor: kulszolgalat
            decimal kulszolgAlap = Jovedelem("kilepo3_kulszolg", "3");
            decimal kulszolgAnya = Kedvezmeny(anya, "kilepo3_kulszolg_E", "3");
            decimal kulszolgFiatal = Kedvezmeny(fiatal, "kilepo3_kulszolg_F", "3");
            KoltsegSor("kilepo3_kulszolg", 5, kulszolgAlap);

            // 4. sor: mas berjovedelem
            decimal masberjovAlap = Jovedelem(null, "4");
            // Row 4 has no "_B" field, so its base goes straight to "_D".
            szem["kilepo4_masberjov_D"].ValueD_Ures += masberjovAlap;
            decimal masberjovAnya = Kedvezmeny(anya, "kilepo4_masberjov_E", "4");
            decimal masberjovFiatal = Kedvezmeny(fiatal, "kilepo4_masberjov_F", "4");

            // 5. sor: nem onallo tevekenyseg berjovedelme
            decimal nemonnalloBerAlap = Jovedelem(null, "5");
            // Row 5's allowance parts are not written yet; they may be adjusted below and are
            // written together with the base afterwards.
            decimal nemonnalloBerAnya = Kedvezmeny(anya, null, "5");
            decimal nemonnalloBerFiatal = Kedvezmeny(fiatal, null, "5");
            // For Ostermelo_Vallakozo1 with a Tarsas1 company, row 5 takes the whole consolidated
            // base plus `anya` and `fiatal`, less EgyebJuttatasokDijaAdoAlap. Example:
            // OsszevontAdoAlap 300000, `anya` 50000, `fiatal` 0, EgyebJuttatasokDijaAdoAlap 20000
            // and no row-5 items give a base of 330000 and an anya part of 50000 minus
            // EgyebJuttatasokDijaAnyak4GyerErv.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
            {
                nemonnalloBerAlap += sz.OsszevontAdoAlap + anya + fiatal;
                nemonnalloBerAnya += anya;
                nemonnalloBerFiatal += fiatal;
                nemonnalloBerAlap -= sz.EgyebJuttatasokDijaAdoAlap;
                if (anya > decimal.Zero)
                    nemonnalloBerAnya -= sz.EgyebJuttatasokDijaAnyak4GyerErv;
                if (fiatal > decimal.Zero)
                    nemonnalloBerFiatal -= sz.EgyebJuttatasokDijaAnyak4GyerErv;
            }
            szem["kilepo5_nemonnallo_ber_D"].ValueD_Ures += nemonnalloBerAlap;
            szem["kilepo5_nemonnallo_ber_E"].ValueD_Ures += nemonnalloBerAnya;
            szem["kilepo5_nemonnallo_ber_F"].ValueD_Ures += nemonnalloBerFiatal;

            // 6. sor: nem onallo tevekenyseg koltsegterites
            decimal nemonnalloKoltsAlap = Jovedelem("kilepo6_nemonnallo_kolts", "6");
            decimal nemonnalloKoltsAnya = Kedvezmeny(anya, "kilepo6_nemonnallo_kolts_E", "6");
            decimal nemonnalloKoltsFiatal = Kedvezmeny(fiatal, "kilepo6_nemonnallo_kolts_F", "6");
            KoltsegSor("kilepo6_nemonnallo_kolts", 8, nemonnalloKoltsAlap);

            // 7. sor: onallo tevekenyseg (7-12. adatlap sorok egyutt)
            string[] onalloSorok = { "7", "8", "9", "10", "11", "12" };
            // Row 7 covers keys 7–12 together; each key is then written again to its own sub-row
            // below. Only row 7's values enter the totals and remainders.
            decimal onalloAlap = Jovedelem("kilepo7_onnallo_tev", onalloSorok);
            decimal onalloAnya = Kedvezmeny(anya, "kilepo7_onnallo_tev_E", onalloSorok);
            decimal onalloFiatal = Kedvezmeny(fiatal, "kilepo7_onnallo_tev_F", onalloSorok);
            KoltsegSor("kilepo7_onnallo_tev", 9, onalloAlap);

            // ebbol: ingatlan berbeadas
            decimal ingatlanAlap = Jovedelem("kilepo701_ingatlanberbeadas", "8");
            // The property-letting sub-row has no allowance columns, so Kedvezmeny is not called
            // for it.
            EgyebSor("kilepo701_ingatlanberbeadas", ingatlanAlap);

            // ebbol: EU kepviselo
            decimal euKepviAlap = Jovedelem("Kilepo702_EUKepvi", "9");
            // The return values are discarded, so the sub-row allowance parts are written but not
            // subtracted from the remainders.
            Kedvezmeny(anya, "Kilepo702_EUKepvi_E", "9");
            Kedvezmeny(fiatal, "Kilepo702_EUKepvi_F", "9");
            EgyebSor("Kilepo702_EUKepvi", euKepviAlap);

            // ebbol: onkormanyzati kepviselo
            decimal onkKepviAlap = Jovedelem("Kilepo703_OnkKepvi", "10");
            Kedvezmeny(anya, "Kilepo703_OnkKepvi_E", "10");
            Kedvezmeny(fiatal, "Kilepo703_OnkKepvi_F", "10");
            EgyebSor("Kilepo703_OnkKepvi", onkKepviAlap);

            // ebbol: konyvvezetes
            decimal konyvvAlap = Jovedelem("Kilepo704_Konyvv", "11");
            Kedvezmeny(anya, "Kilepo704_Konyvv_E", "11");
            Kedvezmeny(fiatal, "Kilepo704_Konyvv_F", "11");
            EgyebSor("Kilepo704_Konyvv", konyvvAlap);

            // ebbol: szerzoi jogdij
            decimal szerzAlap = Jovedelem("Kilepo705_Szerz", "12");
            Kedvezmeny(anya, "Kilepo705_Szerz_E", "12");
            Kedvezmeny(fiatal, "Kilepo705_Szerz_F", "12");
            EgyebSor("Kilepo705_Szerz", szerzAlap);

            // 18. sor: egyeb jovedelem
            decimal egyebAlap = Jovedelem(null, "18");
            // Row 18 is written to the egyeb_jovedlem fields with zero cost and the full amount
            // counted, only when its base is nonzero.
            if (egyebAlap != decimal.Zero)
            {
                szem["egyeb_jovedlem_bevetel"].ValueD += egyebAlap;
                szem["egyeb_jovedlem_koltseg"].ValueD += decimal.Zero;
                szem["egyeb_jovedlem_figyelembevett"].ValueD += egyebAlap;
            }

            // 20. sor: kettos adozast kizaro egyezmeny
            decimal kettosKizarAlap = Jovedelem("kilepo16_kettosado_kizar", "20");
            decimal kettosKizarAnya = Kedvezmeny(anya, "kilepo16_kettosado_kizar_E", "20");
            decimal kettosKizarFiatal = Kedvezmeny(fiatal, "kilepo16_kettosado_kizar_F", "20");
            // Rows 20 and 21 get no "_A" code; their base is added to "_D" directly.
            szem["kilepo16_kettosado_kizar_D"].ValueD_Ures += kettosKizarAlap;

            // 21. sor: kettos adozasi egyezmeny hianya
            decimal kettosHianyAlap = Jovedelem("kilepo17_kettosado_hiany", "21");
            decimal kettosHianyAnya = Kedvezmeny(anya, "kilepo17_kettosado_hiany_E", "21");
            decimal kettosHianyFiatal = Kedvezmeny(fiatal, "kilepo17_kettosado_hiany_F", "21");
            szem["kilepo17_kettosado_hiany_D"].ValueD_Ures += kettosHianyAlap;

            // The remainders stay 0 when the block below is skipped.
            decimal anyakMaradek = decimal.Zero;
            decimal fiatalMaradek = decimal.Zero;
            // berjovedelem is what is left of the consolidated base plus allowances after each
            // rounded row base is removed. Example: OsszevontAdoAlap 400000, no allowances,
            // koltsegterAlap 30000 and other rows 0 give 370000. In the row-5 case above with
            // whole amounts and no other rows, it equals EgyebJuttatasokDijaAdoAlap.
            if (sz.OsszevontAdoAlap.Kerekit() + anya + fiatal != decimal.Zero)
            {
                decimal berjovedelem = sz.OsszevontAdoAlap.Kerekit() + anya + fiatal
                    - (koltsegterAlap.Kerekit() + kulszolgAlap.Kerekit() + masberjovAlap.Kerekit() + nemonnalloBerAlap.Kerekit()
                       + nemonnalloKoltsAlap.Kerekit() + onalloAlap.Kerekit() + egyebAlap.Kerekit() + kettosKizarAlap.Kerekit() + kettosHianyAlap.Kerekit());

                // Subtracts the anya part of rows 2–7, 20 and 21; sub-rows 8–12 are already inside
                // row 7.
                if (anya > decimal.Zero)
                    anyakMaradek = anya - koltsegterAnya - kulszolgAnya - masberjovAnya - nemonnalloBerAnya - nemonnalloKoltsAnya - onalloAnya - kettosKizarAnya - kettosHianyAnya;
                if (fiatal > decimal.Zero)
                    fiatalMaradek = fiatal - koltsegterFiatal - kulszolgFiatal - masberjovFiatal - nemonnalloBerFiatal - nemonnalloKoltsFiatal - onalloFiatal - kettosKizarFiatal - kettosHianyFiatal;

                // Exactly one target receives berjovedelem: the egyeb_jovedlem fields for
                // OsztonDijas, the taxable excess for SzakmunkasTanulo3, zeros when TBJ56ASzerint
                // applies outside student and vocational contracts, and the berjovedelem fields
                // otherwise. Only the last branch writes the remainders.
                if (sz.OsztonDijas && sz.OsszevontAdoAlap != decimal.Zero)
                {
                    szem["egyeb_jovedlem_bevetel"].ValueD += berjovedelem;
                    szem["egyeb_jovedlem_koltseg"].ValueD += decimal.Zero;
                    szem["egyeb_jovedlem_figyelembevett"].ValueD += berjovedelem;
                }
                else if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
                {
                    // Example: berjovedelem 250000 and a tax-free sum of 200000 give 50000; when
                    // they are equal nothing is written.
                    decimal adokoteles = (berjovedelem - sz.SzakmunkasTanuloAdomentesOsszegSZJA).Kerekit();
                    if (adokoteles != decimal.Zero)
                    {
                        szem["egyeb_jovedlem_bevetel"].ValueD += adokoteles;
                        szem["egyeb_jovedlem_koltseg"].ValueD += decimal.Zero;
                        szem["egyeb_jovedlem_figyelembevett"].ValueD += adokoteles;
                    }
                }
                else if (!sz.HallgatoiMunkaszerzodes && !sz.SzakkepzesiSzerzodes && Szamfejtes.TBJ56ASzerint())
                {
                    // In this case berjovedelem and the remainders are not written; the three
                    // fields only receive zero.
                    szem["osszevont_adoalap_berjovedelem"].ValueD_Ures += decimal.Zero;
                    szem["osszevont_adoalap_berjovedelem_E"].ValueD_Ures += decimal.Zero;
                    szem["osszevont_adoalap_berjovedelem_F"].ValueD_Ures += decimal.Zero;
                }
                else
                {
                    szem["osszevont_adoalap_berjovedelem"].ValueD_Ures += berjovedelem.Kerekit();
                    szem["osszevont_adoalap_berjovedelem_E"].ValueD_Ures += anyakMaradek;
                    szem["osszevont_adoalap_berjovedelem_F"].ValueD_Ures += fiatalMaradek;
                }

                // Key "55" is not part of any income row above; its gross sum goes only here.
                szem["adoalapot_csokkento_levonasok"].ValueD_Ures += Bevetel("55");

                // Spouse details are written only when a spouse type other than Nincs0 is set, and
                // the change date only for the two correction return types.
                if (sz.HazasKedvezmenyErteke > decimal.Zero)
                {
                    szem["elsohazas_kedvezmeny"].ValueD += sz.HazasKedvezmenyErteke.Kerekit();
                    szem["elsohazas_kedvezmeny_keret"].ValueD += sz.HazasKedvMaxOsszeg;
                    if (sz.JOGVISZONY.SZEMELY.HazasTTipus != Allando.HazastarsTipus.Nincs0)
                    {
                        szem["elsohazas_kedv_tars_adoazon"].Value = sz.JOGVISZONY.SZEMELY.HazasTAdoazonosito;
                        szem["elsohazas_kedv_tars_nev"].Value = (sz.JOGVISZONY.SZEMELY.HazasTVezeteknev + " " + sz.JOGVISZONY.SZEMELY.HazasTUtonev).Trim();
                        if (Tipus == NyomtatvanyAlap.BevallasTipus.helyesbites || Tipus == NyomtatvanyAlap.BevallasTipus.helyesbitesESOnellenorzes)
                            szem["elsohazas_kedv_valtozas_datum"].Value = datumforma(sz.JOGVISZONY.SZEMELY.HazasTValtozasDatum, false);
                    }
                }

                // Example without TBJ56ASzerint: SZJAMerteke 45000 and SZJALenemvonhatoOsszeg 5000
                // give levont_adoeloleg 50000, tenyleges_levont_adoeloleg 45000 and
                // le_nem_vont_SZJA 5000. With it, levont_adoeloleg holds only the 5000.
                if (Szamfejtes.TBJ56ASzerint())
                {
                    szem["levont_adoeloleg"].ValueD += sz.SZJALenemvonhatoOsszeg.Kerekit();
                    szem["tenyleges_levont_adoeloleg"].ValueD += decimal.Zero;
                }
                else
                {
                    szem["levont_adoeloleg"].ValueD += sz.SZJAMerteke.Kerekit() + sz.SZJALenemvonhatoOsszeg.Kerekit();
                    szem["tenyleges_levont_adoeloleg"].ValueD += sz.SZJAMerteke.Kerekit();
                }
                szem["le_nem_vont_SZJA"].ValueD_Ures += sz.SZJALenemvonhatoOsszeg.Kerekit();

                szem["szemelyi_kedvezmeny"].ValueD_Ures += sz.SzemelyiKedvErteke.Kerekit();
                // The start month name is written only when the allowance field is filled and its
                // start lies in the payroll year before month Honap; a January start never
                // qualifies.
                if (szem["szemelyi_kedvezmeny"].KiVanToltve
                    && sz.SzemelyiKedvKezdete.HasValue
                    && sz.SzemelyiKedvKezdete.Value.Year == Globalis.SzamfejtesiEvInt
                    && sz.SzemelyiKedvKezdete.Value.Month < Honap)
                {
                    szem["szemelyi_kedvezmeny_kezdoho"].Value = Segedeszkoz.HonapNev(sz.SzemelyiKedvKezdete.Value.Month);
                }
            }

            // Both the returned flag and a positive limit are needed. Unfilled advance-tax fields
            // are then set to zero, even when the consolidated-base block was skipped.
            if (Szamfejtes.CsaladiKedvezmenyMaximuma(out decimal csaladiKeret, sz) && csaladiKeret > decimal.Zero)
            {
                szem["csaladi_kedvezmeny"].ValueD += sz.EltartottKedvezmenyErteke.Kerekit();
                szem["csaladi_kedvezmeny_keret"].ValueD += csaladiKeret;
                if (!szem["levont_adoeloleg"].KiVanToltve)
                    szem["levont_adoeloleg"].ValueD = decimal.Zero;
                if (!szem["tenyleges_levont_adoeloleg"].KiVanToltve)
                    szem["tenyleges_levont_adoeloleg"].ValueD = decimal.Zero;
            }

            // Same zeroing of unfilled advance-tax fields when the `anya` allowance exists.
            if (anya > decimal.Zero)
            {
                if (!szem["levont_adoeloleg"].KiVanToltve)
                    szem["levont_adoeloleg"].ValueD = decimal.Zero;
                if (!szem["tenyleges_levont_adoeloleg"].KiVanToltve)
                    szem["tenyleges_levont_adoeloleg"].ValueD = decimal.Zero;
            }

            // "C" oszlop: bevetel - adoalap
            string[] koltsegesSorok =
            {
                "kilepo2_koltsegter",
                "kilepo3_kulszolg",
                "kilepo6_nemonnallo_kolts",
                "kilepo7_onnallo_tev",
                "kilepo701_ingatlanberbeadas",
                "Kilepo702_EUKepvi",
                "Kilepo703_OnkKepvi",
                "Kilepo704_Konyvv",
                "Kilepo705_Szerz",
                "kilepo16_kettosado_kizar",
                "kilepo17_kettosado_hiany"
            };
            // Column C is the rounded "_B" minus rounded "_D", only for rows with a nonzero "_B".
            // Example: B 100000 and D 70000 give C 30000. Rows 4 and 5 are not listed because they
            // have no "_B". It must run after every "_D" addition above.
            foreach (string sor in koltsegesSorok)
            {
                if (szem[sor + "_B"].ValueD != decimal.Zero)
                    szem[sor + "_C"].ValueD = szem[sor + "_B"].ValueD.Kerekit() - szem[sor + "_D"].ValueD.Kerekit();
            }

            // Each field is rounded before summing, so a total matches the sum of the rounded
            // values rather than rounding the raw sum.
            decimal Kerekitve(params string[] mezok) => mezok.Sum(mezo => szem[mezo].ValueD.Kerekit());

            // The 701–705 sub-rows are not included, as their keys already count in row 7.
            szem["osszevont_adoalap_osszes"].ValueD_Ures = Kerekitve(
                "osszevont_adoalap_berjovedelem",
                "egyeb_jovedlem_figyelembevett",
                "kilepo2_koltsegter_D",
                "kilepo3_kulszolg_D",
                "kilepo4_masberjov_D",
                "kilepo5_nemonnallo_ber_D",
                "kilepo6_nemonnallo_kolts_D",
                "kilepo7_onnallo_tev_D",
                "kilepo16_kettosado_kizar_D",
                "kilepo17_kettosado_hiany_D");

            // Only the remaining wage income and rows 2–4 are counted here.
            szem["bernek_minosulo_osszeg"].ValueD_Ures = Kerekitve(
                "osszevont_adoalap_berjovedelem",
                "kilepo2_koltsegter_D",
                "kilepo3_kulszolg_D",
                "kilepo4_masberjov_D");

            // The allowance totals add the "_E" (and next the "_F") fields of the same rows as the
            // consolidated total, minus the egyeb_jovedlem row.
            szem["Anyak4_kedvezmeny"].ValueD_Ures = Kerekitve(
                "osszevont_adoalap_berjovedelem_E",
                "kilepo2_koltsegter_E",
                "kilepo3_kulszolg_E",
                "kilepo4_masberjov_E",
                "kilepo5_nemonnallo_ber_E",
                "kilepo6_nemonnallo_kolts_E",
                "kilepo7_onnallo_tev_E",
                "kilepo16_kettosado_kizar_E",
                "kilepo17_kettosado_hiany_E");

            szem["fiatalok_kedvezmeny"].ValueD_Ures = Kerekitve(
                "osszevont_adoalap_berjovedelem_F",
                "kilepo2_koltsegter_F",
                "kilepo3_kulszolg_F",
                "kilepo4_masberjov_F",
                "kilepo5_nemonnallo_ber_F",
                "kilepo6_nemonnallo_kolts_F",
                "kilepo7_onnallo_tev_F",
                "kilepo16_kettosado_kizar_F",
                "kilepo17_kettosado_hiany_F");

            // Computed only when there is a consolidated base or a family allowance.
            // szemelyi_kedvezmeny and elsohazas_kedvezmeny are added unrounded because rounded
            // values were already written to them.
            if (szem["osszevont_adoalap_osszes"].ValueD != decimal.Zero || szem["csaladi_kedvezmeny"].KiVanToltve)
            {
                szem["osszevont_adoalapot_csokk_kedv"].ValueD_Ures = szem["szemelyi_kedvezmeny"].ValueD
                    + szem["Anyak4_kedvezmeny"].ValueD.Kerekit()
                    + szem["fiatalok_kedvezmeny"].ValueD.Kerekit()
                    + szem["csaladi_kedvezmeny"].ValueD.Kerekit()
                    + szem["elsohazas_kedvezmeny"].ValueD;
                // When a family limit is filled but the allowance sum field is not, it is forced
                // to zero so adoeloleg_alapja still gets a value.
                if (szem["csaladi_kedvezmeny_keret"].KiVanToltve && !szem["osszevont_adoalapot_csokk_kedv"].KiVanToltve)
                    szem["osszevont_adoalapot_csokk_kedv"].ValueD = decimal.Zero;
                szem["adoeloleg_alapja"].ValueD = szem["osszevont_adoalap_osszes"].ValueD.Kerekit() - szem["osszevont_adoalapot_csokk_kedv"].ValueD;
            }

            // Foglalkoztatast nem eredmenyezo jogviszony jelolese
            var szamfejtesek = Szamfejtesek(Szemelyek, Honap, sz.JOGVISZONY.SZEMELY);
            var szemelyJuttatasai = szamfejtesek.SelectMany(s => s.SZEJUT);
            // The mark is set only when every payroll of this person for Honap is Egyeb5 and all
            // their benefits are Osszevon1 and flagged NemEredmenyezFoglalk. The Any clause is
            // needed because All is true for an empty sequence, so a person with no benefits is
            // not marked.
            if (szamfejtesek.All(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
                && szemelyJuttatasai.All(szej => szej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1)
                && szemelyJuttatasai.Any(szej => szej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1)
                && szemelyJuttatasai.Where(szej => szej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).All(szej => szej.NemEredmenyezFoglalk == true))
            {
                // At least one of these rows must also hold an amount.
                if (szem["kilepo5_nemonnallo_ber_D"].KiVanToltve
                    || szem["kilepo6_nemonnallo_kolts_B"].KiVanToltve
                    || szem["kilepo7_onnallo_tev_B"].KiVanToltve
                    || szem["kilepo16_kettosado_kizar_B"].KiVanToltve
                    || szem["kilepo17_kettosado_hiany_B"].KiVanToltve)
                {
                    szem["jelolje_nemeredmenyez_fogl"].Value = "X";
                }
            }
        }
    }
}

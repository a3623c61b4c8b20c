/*
 * Fills the "06" page of a per-person form from one payroll record. It starts from the person's
 * dependents and adds one placeholder entry per counted Magzat1/Magzat2 whose period overlaps the
 * payroll period. Dependents that need a declaration are picked, sorted by SZULIDO and written
 * four per page, with szem.JogviszonySorszam and MLapFejlec set again for each page. Page-level
 * amounts are filled only when the summed family benefit is nonzero, and fields that are already
 * filled are kept. A missing or out-of-year change date goes to hibaLista instead of onto the
 * form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.XPath;
using ClassExtensions;

namespace Ber
{
    partial class Nyomtatvany08
    {
        /// <summary>
        /// Writes only into szem and hibaLista. It returns early, writing nothing, for the
        /// EgyszerusitettFoglalkoztats6 employment type, for a company TBj56ATipus of
        /// Munkavallalokent2, and when there is no benefit value, no picked dependent and no
        /// mothers-of-four sum.
        /// </summary>
        void Lap08M_06(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6) return;
            if (vallalat.TBj56ATipus == Allando.Tbj56A.Munkavallalokent2) return;

            var szemely = sz.JOGVISZONY.SZEMELY;
            // ToList makes a new list, so the placeholders added below do not go into
            // szemely.ELTARTOTT.
            var eltsSpeci = szemely.ELTARTOTT.ToList();
            // eltKedv is the dependent benefit value plus the four family benefit parts. Whether
            // it is nonzero decides if page-level amounts are filled and whether a flagged child
            // gets Mindketto_3 or Anyak4_2.
            decimal eltKedv = sz.EltartottKedvezmenyErteke + sz.CsaladiKedvNyugdijjarOsszeg + sz.CsaladiKedvPenzbenijarOsszeg + sz.CsaladiKedvTermbenijarOsszeg + sz.CsaladiKedvTbJarulekOsszeg;

            // kell-e FlapAnyak4_06_v2?
            if (sz.JOGVISZONY.Magzat1Szam > 0 && (sz.JOGVISZONY.Magzat1Kezdet ?? DateTime.MinValue) <= sz.SzamfejtesVeg && (sz.JOGVISZONY.Magzat1Veg ?? DateTime.MaxValue) >= sz.SzamfejtesKezdet)
            {
                // The Magzat1 period counts when it overlaps the payroll period, with a missing
                // start or end treated as open. Each counted item becomes one bare ELTARTOTT whose
                // only value is the Magzat7 jogcim.
                for (int ji = 0; ji < sz.JOGVISZONY.Magzat1Szam; ji++)
                {
                    ELTARTOTT el = new ELTARTOTT();
                    el.JogosultsagJogcim = Allando.EltartottJogJogcim.Magzat7;
                    eltsSpeci.Add(el);
                }
            }

            if (sz.JOGVISZONY.Magzat2Szam > 0 && (sz.JOGVISZONY.Magzat2Kezdet ?? DateTime.MinValue) <= sz.SzamfejtesVeg && (sz.JOGVISZONY.Magzat2Veg ?? DateTime.MaxValue) >= sz.SzamfejtesKezdet)
            {
                // The same is done for Magzat2, and both blocks can add entries: counts of 1 and 2
                // give three placeholders.
                for (int ji = 0; ji < sz.JOGVISZONY.Magzat2Szam; ji++)
                {
                    ELTARTOTT el = new ELTARTOTT();
                    el.JogosultsagJogcim = Allando.EltartottJogJogcim.Magzat7;
                    eltsSpeci.Add(el);
                }
            }

            // Kimaradnak azok a gyerekek akiknek nem kell nyilatkozatot tenniük

            List<ELTARTOTT> el06_v3_lista = new List<ELTARTOTT>();

            // A dependent is picked when it counts this month and csaladi_kedvezmeny_keret on page
            // 1 is already filled, or when its type differs from last month's outside January.
            // Otherwise, and only while a mothers-of-four sum exists, a flagged dependent that is
            // not Magzat7 is picked.
            foreach (var el in eltsSpeci)
            {
                var tipHonapban = el.ELTKODHonap(Honap,sz.JOGAZON);
                // Placeholders are forced to Kedvezmenyezett1 whatever ELTKODHonap returns for
                // them.
                if (el.JogosultsagJogcim == Allando.EltartottJogJogcim.Magzat7) tipHonapban = Allando.EltartottTipus.Kedvezmenyezett1; // Jelenleg csak ez a magzatos jogcim, ha több, akkor egy funkciós_eltarott_fn / eltarott-TVH nev-ben át kell írni : ELTKODHonap
                if ((tipHonapban != Allando.EltartottTipus.NemSzamit0 && szem["csaladi_kedvezmeny_keret", 1].KiVanToltve) || (el.ELTKODHonap(Honap - 1, sz.JOGAZON) != tipHonapban && Honap != 1)) {
                    el06_v3_lista.Add(el);
                } else if(sz.Anya4GyermekSZJAKedvOsszegSum > 0) {
                    if(el.Anyak4Kedvezmenybe == true && el.JogosultsagJogcim != Allando.EltartottJogJogcim.Magzat7)
                        el06_v3_lista.Add(el);
                }
            }
            if (sz.EltartottKedvezmenyErteke == 0 && el06_v3_lista.Count == 0 && sz.Anya4GyermekSZJAKedvOsszegSum == 0) return;

            // The page 1 header is written even when no dependent gets listed, because the amounts
            // below go on page 1.
            MLapFejlec("06", sz, szem);
            szem.JogviszonySorszam = 1;
            szem["oldalszam_06"].ValueD = 1;
            if (eltKedv != 0) {
                szem["csaladi_kedvezemny_megosztas"].Value = sz.JOGVISZONY.CsaladiKedvErvenyesitesModja;
                if (!szem["csaladi_kedvezmeny"].KiVanToltve) szem["csaladi_kedvezmeny"].ValueD = 0;
                if (!szem["csaladi_kedvezmeny_keret"].KiVanToltve) {
                    decimal mx;
                    // CsaladiKedvezmenyMaximuma returns the maximum through mx, and it is added
                    // only while the frame field is unfilled.
                    Szamfejtes.CsaladiKedvezmenyMaximuma(out mx, sz);
                    szem["csaladi_kedvezmeny_keret"].ValueD += mx;
                }
                // The base is the combined tax base minus the rounded discounts, with
                // elsohazas_kedvezmeny subtracted unrounded. For example, 300000 minus a family
                // benefit of 50000, with the other discounts at 0, gives 250000.
                if (!szem["adoeloleg_alapja"].KiVanToltve) szem["adoeloleg_alapja"].ValueD = szem["osszevont_adoalap_osszes"].ValueD.Kerekit() - szem["Anyak4_kedvezmeny"].ValueD.Kerekit() - szem["fiatalok_kedvezmeny"].ValueD.Kerekit() - szem["csaladi_kedvezmeny"].ValueD.Kerekit() - szem["elsohazas_kedvezmeny"].ValueD;
                if (!szem["levont_adoeloleg"].KiVanToltve) szem["levont_adoeloleg"].ValueD = 0;
                if (!szem["tenyleges_levont_adoeloleg"].KiVanToltve) szem["tenyleges_levont_adoeloleg"].ValueD = 0;
                // Spouse tax ID and name are written only when the benefit is claimed jointly
                // (Kozosen2).
                if (sz.JOGVISZONY.CsaladiKedvErvenyesitesModja == Allando.CsaladiKedvErvenyesitesMod.Kozosen2)
                {
                    szem["csaladik_hazast_adoazon"].Value = szemely.HazasTAdoazonosito;
                    szem["csaladik_hazast_nev"].Value = (szemely.HazasTVezeteknev + ' ' + szemely.HazasTUtonev).Trim();
                }
            }

            // A mothers-of-four sum without any family benefit still needs the withheld-advance
            // fields defaulted to 0.
            if (sz.Anya4GyermekSZJAKedvOsszegSum > 0)
            {
                if (!szem["levont_adoeloleg"].KiVanToltve) szem["levont_adoeloleg"].ValueD = 0;
                if (!szem["tenyleges_levont_adoeloleg"].KiVanToltve) szem["tenyleges_levont_adoeloleg"].ValueD = 0;
            }

            bool vanAdatV3 = false; // tehát adatsor a v3 lapra
            // One enumerator is shared by all pages, so each page carries on where the previous
            // one stopped.
            var eltsSpeci_enum = el06_v3_lista.OrderBy(el => el.SZULIDO).GetEnumerator();
            // Kell-e a v3 lap, és ha igen akkor o-hány
            for (int oldalszam = 1; oldalszam <= (el06_v3_lista.Count + 3) / 4; oldalszam++)
            {
                // The page count is the list size divided by four, rounded up. Five dependents
                // give (5+3)/4 = 2 pages, the second holding one row, and an empty list gives no
                // pages.
                szem.JogviszonySorszam = oldalszam;
                MLapFejlec("06", sz, szem);
                szem["oldalszam_06"].ValueD = oldalszam;
                for (int i = 1; i <= 4; i++)
                {
                    // On the last page the row loop stops as soon as the enumerator runs out, so
                    // any remaining rows are left unwritten.
                    if (!eltsSpeci_enum.MoveNext()) break;
                    var el = eltsSpeci_enum.Current;
                    var tipHonapban = el.ELTKODHonap(Honap,sz.JOGAZON);
                    if (el.JogosultsagJogcim == Allando.EltartottJogJogcim.Magzat7) {
                        tipHonapban = Allando.EltartottTipus.Kedvezmenyezett1; // Jelenleg csak ez a magzatos jogcim, ha több, akkor egy funkciós_eltarott_fn / eltarott-TVH nev-ben át kell írni : ELTKODHonap
                        szem[i + "_kedvezmeny_tipus"].Value = Allando.GyermekKedvezmenyTipusa.Csaladi_1;
                    }
                    else {
                        // Rows default to Csaladi_1. A flagged dependent with VanAnyak4gyermekKedv
                        // gets Anyak4_2 when there is no family benefit or the child does not
                        // count this month, and Mindketto_3 otherwise.
                        ListBoxDataSource lds = Allando.GyermekKedvezmenyTipusa.Csaladi_1; // no need to "reset" it
                        if (el.Anyak4Kedvezmenybe == true && sz.VanAnyak4gyermekKedv) {
                            if (eltKedv == 0 || tipHonapban == Allando.EltartottTipus.NemSzamit0) lds = Allando.GyermekKedvezmenyTipusa.Anyak4_2;
                            else lds = Allando.GyermekKedvezmenyTipusa.Mindketto_3;
                        }
                        szem[i + "_kedvezmeny_tipus"].Value = lds;
                    }

                    szem[i + "_csaladik_gyer_adoazon"].Value = el.ADOAZON;
                    szem[i + "_csaladik_gyer_nev"].Value = Segedeszkoz.TeljesNevEltarott(el, Segedeszkoz.NevTipus.Mostani);

                    // Rows that are not Anyak4_2 carry the month's type code. They get a jogcim
                    // only for types other than NemSzamit0 and Eltartott2, and an empty jogcim
                    // becomes GyermekUtan4.
                    if (szem[i + "_kedvezmeny_tipus"].Value != Allando.GyermekKedvezmenyTipusa.Anyak4_2)
                    {
                        szem[i + "_csaladik_gyer_eltkod"].Value = tipHonapban;
                        if (tipHonapban != Allando.EltartottTipus.NemSzamit0 && tipHonapban != Allando.EltartottTipus.Eltartott2)
                            szem[i + "_csaladik_gyer_jogcim"].Value = el.JogosultsagJogcim.NullOrEmpty() ? Allando.EltartottJogJogcim.GyermekUtan4 : el.JogosultsagJogcim;
                    }

                    // Birth place and date are written only on Anyak4_2 rows, and other rows get
                    // empty strings.
                    if (szem[i + "_kedvezmeny_tipus"].Value == Allando.GyermekKedvezmenyTipusa.Anyak4_2)
                    {
                        szem[i + "_csaladik_gyer_szulhely"].Value = el.SZULHELY; // csak anyák4 kedvezményéhez kell
                        szem[i + "_csaladik_gyer_szulido"].Value = datumforma(el.SZULIDO);
                    }
                    else
                    {
                        szem[i + "_csaladik_gyer_szulhely"].Value = "";
                        szem[i + "_csaladik_gyer_szulido"].Value = "";
                    }

                    if (szem[i + "_kedvezmeny_tipus"].Value != Allando.GyermekKedvezmenyTipusa.Anyak4_2)
                    {
                        // The declared effective date is used when the declaration falls in the
                        // payroll year and in the month of sz.IDOSZAK. Otherwise a change is
                        // looked for against the previous month.
                        if (sz.JOGVISZONY.EltartottKedvNyilatBekovDatum != null && sz.JOGVISZONY.EltartottKedvNyilatDatum != null && sz.JOGVISZONY.EltartottKedvNyilatDatum.Value.Year == Globalis.SzamfejtesiEvInt && sz.JOGVISZONY.EltartottKedvNyilatDatum.Value.Month == (int)sz.IDOSZAK)
                        {
                            szem[i + "_csaladik_gyer_valtozas_datum"].Value = datumforma(sz.JOGVISZONY.EltartottKedvNyilatBekovDatum);
                        }
                        else if (Honap != 1 || tipHonapban == Allando.EltartottTipus.NemSzamit0)
                        {
                            var tipElotteLevoHonapban = el.ELTKODHonap(Honap - 1,sz.JOGAZON);

                            // Because && binds tighter than ||, this runs for a type change on a
                            // dependent that is not Magzat7, or whenever the type is NemSzamit0.
                            // The effective date must be present and fall in the payroll year, or
                            // an error is logged and the field stays empty.
                            if (tipHonapban != tipElotteLevoHonapban && el.JogosultsagJogcim != Allando.EltartottJogJogcim.Magzat7 || tipHonapban == Allando.EltartottTipus.NemSzamit0)
                            {
                                if (sz.JOGVISZONY.EltartottKedvNyilatBekovDatum == null) hibaLista.Add(Segedeszkoz.TeljesNev(sz) + ":ha az eltartotti minőség változik, akkor a változás bekövetkezésének időpontja kötelezően kitöltendő!");
                                else if (sz.JOGVISZONY.EltartottKedvNyilatBekovDatum.Value.Year != Globalis.SzamfejtesiEvInt) hibaLista.Add(Segedeszkoz.TeljesNev(sz) + ":ha az eltartotti minőség változik, akkor a változás bekövetkezésének időpontja a tárgyévbe kell essen!");
                                else szem[i + "_csaladik_gyer_valtozas_datum"].Value = datumforma(sz.JOGVISZONY.EltartottKedvNyilatBekovDatum);
                            }
                        }

                        // Only rows for the family benefit mark the page-1 defaults below as
                        // needed. A page of Anyak4_2 rows alone does not set this flag.
                        vanAdatV3 = true;
                    }
                }
            }
            if (vanAdatV3)
            {
                // These are written only while the page-1 share mode is still empty, so values set
                // earlier above are kept. The benefit and frame amounts default to 0.
                if (!szem["csaladi_kedvezemny_megosztas", 1].KiVanToltve)
                {
                    szem["csaladi_kedvezemny_megosztas", 1].Value = sz.JOGVISZONY.CsaladiKedvErvenyesitesModja;
                    szem["csaladik_hazast_adoazon", 1].Value = szemely.HazasTAdoazonosito;
                    szem["csaladik_hazast_nev", 1].Value = (szemely.HazasTVezeteknev + ' ' + szemely.HazasTUtonev).Trim();
                }
                if (!szem["csaladi_kedvezmeny", 1].KiVanToltve) szem["csaladi_kedvezmeny", 1].ValueD = 0;
                if (!szem["csaladi_kedvezmeny_keret", 1].KiVanToltve) szem["csaladi_kedvezmeny_keret", 1].ValueD = 0;
            }
        }
    }
}

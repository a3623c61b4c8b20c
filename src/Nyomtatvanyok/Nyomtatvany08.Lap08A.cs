/*
 * Fills the named fields of a return form from stored records: the company sheet's pages 0103,
 * 0104, 0301 and 0302, the company header, and one personal sheet per qualifying person. Each list
 * is spread over several pages that share one enumerator, so each page continues where the
 * previous one stopped. LetrehozCeges fills the header data on the company dictionary.
 * LetrehozSzemelyes filters a person's computations, adds a new sheet to nyomtatvanyLista, fills
 * it, and increases counters on the company dictionary. Both public methods return the current
 * size of hibaLista rather than a success flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Reflection.Emit;
using System.Data;
using System.Data.Common;
using ClassExtensions;

namespace Ber
{
    internal partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// Lists the relations whose request flag is true and whose request date falls in
        /// KezdoDatum..VegDatum inclusive, ordered by family name and then given name, and writes
        /// three of them per page.
        /// </summary>
        void Lap08A_01_03(NyomtatvanyElemDictionary ceges)
        {
            List<JOGVISZONY> euker = Adatbazis.DB.Jogviszonyok(true, false).
                Where(j => j.MunkaeroPiacraAdokedvKerelem == true && j.MunkaeroPiacraGyerKedvKerelemDatum != null
                    && j.MunkaeroPiacraGyerKedvKerelemDatum >= KezdoDatum && j.MunkaeroPiacraGyerKedvKerelemDatum <= VegDatum)
                .OrderBy(j => j.SZEMELY.VEZNEV).ThenBy(j => j.SZEMELY.UTONEV).ToList();
            // The conditions match the first query. Union keeps the order of euker and adds only
            // items of egykerelem not already yielded, compared by default equality.
            List<JOGVISZONY> egykerelem = Adatbazis.DB.Jogviszonyok(true, false).
                Where(j => j.MunkaeroPiacraAdokedvKerelem == true && j.MunkaeroPiacraGyerKedvKerelemDatum != null).
                Where(j => j.MunkaeroPiacraGyerKedvKerelemDatum >= KezdoDatum && j.MunkaeroPiacraGyerKedvKerelemDatum <= VegDatum)
                .OrderBy(j => j.SZEMELY.VEZNEV).ThenBy(j => j.SZEMELY.UTONEV).ToList();
            List<JOGVISZONY> osszesLista = euker.Union(egykerelem).ToList();
            // One enumerator serves every page, so the inner loop resumes from the record after
            // the last one written.
            IEnumerator<JOGVISZONY> osszesek = osszesLista.GetEnumerator();
            // This is ceiling division by three. For example, 7 records give (7+2)/3 = 3 pages and
            // 6 give 2. With no records no page is written at all.
            for (int lap = 1; lap <= (osszesLista.Count + 2) / 3; lap++)// betelt, ha 3x4/3=4
            {
                ceges.JogviszonySorszam = lap;
                ALapFejlec("0103", ceges, false);
                ceges["lapszam_0103"].ValueD = lap;
                for (int i2 = 1; i2 <= 3; i2++) //1-3
                {   //Egy tal az oldalon:            
                    // When the records run out, the rest of the last page's slots are left
                    // unwritten.
                    if (!osszesek.MoveNext())
                        break;
                    JOGVISZONY egyke = osszesek.Current;
                    // Field keys are the base name plus the slot number 1-3 on the current page.
                    ceges["adoazon0103_" + i2].Value = egyke.SZEMELY.ADOAZON;
                    ceges["taj0103_" + i2].Value = egyke.SZEMELY.TAJ;
                    ceges["csaladi_titulus0103_" + i2].Value = egyke.SZEMELY.TITULUS;
                    ceges["csaladi_vnev0103_" + i2].Value = egyke.SZEMELY.VEZNEV;
                    ceges["csaladi_knev0103_" + i2].Value = egyke.SZEMELY.UTONEV;
                    ceges["szuletesi_vnev0103_" + i2].Value = egyke.SZEMELY.LVEZNEV;
                    ceges["szuletesi_knev0103_" + i2].Value = egyke.SZEMELY.LUTONEV;
                    ceges["anyja_szuletesi_vnev0103_" + i2].Value = egyke.SZEMELY.AVEZNEV;
                    ceges["anyja_szuletesi_knev0103_" + i2].Value = egyke.SZEMELY.AUTONEV;
                    ceges["szuletesi_hely0103_" + i2].Value = egyke.SZEMELY.SZULHELY;
                    // A missing birth date is replaced by DateTime.MinValue before formatting.
                    ceges["szuletesi_ido0103_" + i2].Value = datumforma(egyke.SZEMELY.SZULIDO ?? DateTime.MinValue, false);
                    ceges["alkmin0103_" + i2].Value = egyke.ALKMINAZON;
                    // Both branches write the same start date. Only the "X" mark depends on
                    // MunkaeroPiacra3GyerKedv, and the empty string clears it for the other
                    // records.
                    if (egyke.MunkaeroPiacra3GyerKedv == true)
                    {
                        ceges["kedvemzeny_kezdet0103_" + i2].Value = datumforma(egyke.MunkaeroPiacraGyerKedvKerelemDatum ?? DateTime.MinValue, false);
                        ceges["kerelmezi0103_" + i2].Value = "X";
                    }
                    else
                    {
                        ceges["kedvemzeny_kezdet0103_" + i2].Value = datumforma(egyke.MunkaeroPiacraGyerKedvKerelemDatum ?? DateTime.MinValue, false);
                        ceges["kerelmezi0103_" + i2].Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// Takes the KATA partners ordered by Kod and their items for the current Honap. It groups
        /// them per partner and month and sums Alap and Osszeg; "?? 0" turns a missing sum into
        /// zero. The groups are then written five per page.
        /// </summary>
        void Lap08A_01_04(NyomtatvanyElemDictionary ceges, ref OsszesitoSzamitas osszesito)
        {
            var group = vallalat.NemMaganszemely
              .Where(m => m.Tipus == Allando.NemMaganszemelyTipus.KATA).OrderBy(m=>m.Kod).SelectMany(m => m.NemMaganszemelyTetel)
              .Where(t => t.Honap == Honap).GroupBy(g => new { g.NemMaganszemely, g.Honap },
                (key, tetelek) => new
                {
                    Partner = key.NemMaganszemely,
                    Honap = key.Honap,
                    Alap = tetelek.Sum(tt => (decimal?)tt.Alap) ?? 0,
                    Osszeg = tetelek.Sum(tt => (decimal?)tt.Osszeg) ?? 0
                });
            // group is a deferred query. The enumerator and each Count() call evaluate it
            // separately.
            var en04 = group.GetEnumerator();
            // Five slots per page. For example, 11 partners give (11+4)/5 = 3 pages.
            for (int lap = 1; lap <= (group.Count() + 4) / 5; lap++)// 5 tal az oldalon
            {
                ceges.JogviszonySorszam = lap;
                ALapFejlec("0104", ceges, false);
                ceges["lapszam_0104"].ValueD = lap;
                for (int i2 = 1; i2 <= 5; i2++) //1-5
                {   //Egy tal az oldalon:
                    if (!en04.MoveNext())
                        break;
                    NemMaganszemely partner = en04.Current.Partner;
                    ceges["adoszam0104_" + i2].Value = partner.Adoszam;
                    ceges["nev0104_" + i2].Value = partner.Nev;
                    ceges["irszam0104_" + i2].Value = partner.Iranyitoszam;
                    ceges["helyseg0104_" + i2].Value = partner.Helyseg;
                    ceges["koztnev0104_" + i2].Value = partner.KozteruletNeve;
                    ceges["koztjelleg0104_" + i2].Value = partner.KozteruletJellege;
                    ceges["hazszam0104_" + i2].Value = partner.Hazszam;
                    ceges["epulet0104_" + i2].Value = partner.Epulet;
                    ceges["lepcso0104_" + i2].Value = partner.Lepcsohaz;
                    ceges["emelet0104_" + i2].Value = partner.Emelet;
                    ceges["ajto0104_" + i2].Value = partner.Ajto;
                    ceges["alap0104_" + i2].ValueD = en04.Current.Alap;
                    ceges["osszeg0104_" + i2].ValueD = en04.Current.Osszeg;
                }
            }

            // The KATA tax total is written only when at least one partner was listed. A missing
            // summary value counts as 0, and the value is divided by 1000, so 125000 becomes 125.
            if (group.Count() > 0) 
                ceges["kata40_ado"].ValueD = (osszesito.AdatLekerdez("g_kata_ado") ?? 0) / 1000;
        }

        /// <summary>
        /// Copies this period's stored Ny08 self-check entries into the fields named by their
        /// Cimke. A numeric value takes precedence over a string, and entries with neither value
        /// are skipped.
        /// </summary>
        void Lap08A_03_01(NyomtatvanyElemDictionary ceges)
        {
            ALapFejlec("0301", ceges, false);
            foreach (OnellenorzesAdatlapAdat oe in vallalat.OnellenorzesAdatlapAdat.Where(o => o.Idoszak == Honap && o.Nyomtatvany == Allando.NyomtatvanyTipus.Ny08)) 
                if (oe.SzamErtek != null)
                    ceges[oe.Cimke].ValueD = oe.SzamErtek ?? 0;
                else if (oe.StringErtek != null) 
                    ceges[oe.Cimke].Value = oe.StringErtek;
        }

        /// <summary>
        /// Writes the same entries as page 0301; only the page code passed to the header differs.
        /// </summary>
        void Lap08A_03_02(NyomtatvanyElemDictionary ceges)
        {
            ALapFejlec("0302", ceges, false);
            foreach (OnellenorzesAdatlapAdat oe in vallalat.OnellenorzesAdatlapAdat.Where(o => o.Idoszak == Honap && o.Nyomtatvany == Allando.NyomtatvanyTipus.Ny08))
                if (oe.SzamErtek != null)
                    ceges[oe.Cimke].ValueD = oe.SzamErtek ?? 0;
                else if (oe.StringErtek != null) 
                    ceges[oe.Cimke].Value = oe.StringErtek;
        }

        /// <summary>
        /// Fills the company header. The result is the error count at the end, not the number of
        /// fields written.
        /// </summary>
        public int LetrehozCeges(NyomtatvanyElemDictionary ceges, nyomtatvany ny08A)
        {
            FejlecKitoltes08A(ny08A, false);
            // A correction gives "H", and self-check or the combined type gives "O". Any other
            // type leaves the field as it was.
            if (Tipus == BevallasTipus.helyesbites)
                ceges["bevallas_jelleg"].Value = "H";
            else if (Tipus == BevallasTipus.onellenorzes || Tipus == BevallasTipus.helyesbitesESOnellenorzes) 
                ceges["bevallas_jelleg"].Value = "O";

            if (HibasVonalkod.NotNullOrEmpty()) ceges["vonalkod"].Value = HibasVonalkod;
            ceges["bev_tipus"].Value = Adatbazis.DB.vallalat.FELVEG;
            // A null FELSZKOD is written as an empty string.
            ceges["bev_fajta"].Value = Adatbazis.DB.vallalat.FELSZKOD == null ? "" : Adatbazis.DB.vallalat.FELSZKOD.ToString();

            // With a main relation for an individual, the person's name and tax ID are written.
            // Otherwise only the company name is written.
            JOGVISZONY joge = Segedeszkoz.EgyeniCegFoJogviszony(vallalat);
            if (joge != null)
            {// Ha a 0-ik a fogl., és január a 8M van, akkor a név az előző, tehát vissza tudjuk állítani azt 
                ceges["egyv_csaladi_titulus"].Value = joge.SZEMELY.TITULUS;
                ceges["egyv_csaladi_vnev"].Value = joge.SZEMELY.VEZNEV;
                ceges["egyv_csaladi_knev"].Value = joge.SZEMELY.UTONEV;
                // A name change inside the period replaces the name with the E-prefixed fields. A
                // null change date becomes MinValue, which passes the first test but fails the
                // second unless KezdoDatum is MinValue.
                if ((joge.SZEMELY.NEVVALTDATUM ?? DateTime.MinValue) <= VegDatum)
                    if ((joge.SZEMELY.NEVVALTDATUM ?? DateTime.MinValue) >= KezdoDatum)
                    {
                        ceges["egyv_csaladi_titulus"].Value = joge.SZEMELY.ETITULUS;
                        ceges["egyv_csaladi_vnev"].Value = joge.SZEMELY.EVEZNEV;
                        ceges["egyv_csaladi_knev"].Value = joge.SZEMELY.EUTONEV;
                    }
                ceges["adoazonosito_jel"].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
                if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
                    ceges["csaladi_gazdalkodas_nyilvantartasi_szam"].Value = OStermeloNyilvSzamKonvertal(joge.CSALGAZD);
            }
            else
                ceges["vallalat_nev"].Value = vallalat.VNEV;
            ceges["adoszam"].Value = vallalat.ADOSZAM;
            ceges["kezdo_datum"].Value = datumforma(KezdoDatum, false);
            ceges["veg_datum"].Value = datumforma(VegDatum, false);
            ceges["szekhely_iranyitoszam"].Value = vallalat.IRSZAM;
            ceges["szekhely_varos"].Value = vallalat.HELYSEG;
            ceges["szekhely_kozter_nev"].Value = vallalat.UTCA;
            ceges["szekhely_kozter_jelleg"].Value = vallalat.KOZTER;
            ceges["szekhely_hazszam"].Value = vallalat.HAZSZAM;
            ceges["ugyintezo_telefonszama"].Value = vallalat.TELEFON;
            ceges["ugyintezo_neve"].Value = vallalat.UGYINT;

            ceges["szekhely_epulet"].Value = vallalat.EPULET;
            ceges["szekhely_lepcsohaz"].Value = vallalat.LEPCSO;
            ceges["szekhely_emelet"].Value = vallalat.EMELET;
            ceges["szekhely_ajto"].Value = vallalat.AJTO;

            // The tbj56a field is written only when TBJ56ASzerint() is true.
            if (Szamfejtes.TBJ56ASzerint()) ceges["tbj56a"].Value = vallalat.TBj56ATipus;
            return hibaLista.Count;
        }

        public int LetrehozSzemelyes(SZEMELY szemely, NyomtatvanyElemDictionary ceges)
        {
            IEnumerable<SZAMFEJT> szamfejtesek = Szamfejtesek(Szemelyek, Honap, szemely);
            // A person with no computations for the month gets no sheet and leaves the counters
            // unchanged.
            if (szamfejtesek == null || szamfejtesek.Count() == 0) return hibaLista.Count;

            //HALLGATÓI
            if (szamfejtesek.All(sz => sz.HallgatoiMunkaszerzodes))
                if (szamfejtesek.Sum(sz => sz.OsszevontAdoAlap + sz.Anya4GyermekSZJAKedvOsszeg + sz.FiatalKedvezmenySZJAKedvOsszeg) == 0) return hibaLista.Count;

            // Skipped when every computation has no social contribution or personal contribution,
            // uses mode NemN, and has an empty AlkMinAzonosito.
            if (szamfejtesek.All(sz => sz.NincsSzochoEsEgyeniJarulek == true && sz.SZJAElolegLevonasModja == Allando.SZJAFizetesModja.NemN && (sz.AlkMinAzonosito == null || sz.AlkMinAzonosito == ""))) return hibaLista.Count;

            //Kisvállalkozásnál ilyen ne szerepeljen benne
            if (!szamfejtesek.Any(s => s.FOGJEL != Allando.FoglalkoztatasJellege.Egyeb5))
            {
                // These tests apply only when every computation is Egyeb5. The person is skipped
                // if the summed tax base, where a manual base overrides the computed one, is zero
                // and no item is Osszevon1, or if every item is NemPenzbeli3. With no items at
                // all, both tests skip.
                if (szamfejtesek.SelectMany(s => s.SZEJUT).Sum(szej => szej.KeziAdoAlap ?? szej.AdoAlap) == 0)
                    if (!szamfejtesek.SelectMany(s => s.SZEJUT).Any(szej => szej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1)) return hibaLista.Count;
                if (!szamfejtesek.SelectMany(s => s.SZEJUT).Any(szej => szej.SzamitasiMod != Allando.EgyebjutSzamitasiMod.NemPenzbeli3)) return hibaLista.Count;
            }

            // The person count grows only after all the filters above have passed.
            ceges["maganszemelyek_szama"].ValueD++;
            nyomtatvany ny08M = new nyomtatvany();
            // The sheet is added to the list before it is filled.
            nyomtatvanyLista.Add(ny08M);
            FejlecKitoltes08M(ny08M, false);
            // sorszam advances only after computations that are not EgyszerusitettFoglalkoztats6.
            // Such a computation therefore shares its number with the computation that follows it.
            int sorszam = 1;
            // nincsijar is passed by reference to every call, so it accumulates across
            // computations.
            int nincsijar = 0;
            NyomtatvanyElemDictionary kulcsParok = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "08M", this);
            bool nyugdijMelleFoglalkSzukseges = false;
            foreach (SZAMFEJT szamfejtes in szamfejtesek)// számfejtés, azon belül minden személyjogv elválás kell, de a státúsz: 6-os vagy nem 6-os
            {
                LetrehozSzemelyesSzamfejtes(szamfejtes, kulcsParok, ceges, sorszam, ny08M, szemely, ref nincsijar);
                // After each computation, fields nyugdijkod8 to nyugdijkod12 are checked for the
                // three listed codes. kulcsParok is shared, so values written by earlier
                // computations are seen again, and one match sets the flag.
                for (int i = 8; i <= 12; i++)
                    if (kulcsParok["nyugdijkod" + i].Value == Allando.NyugdijKod08.Rehabilitacios2011_3
                        || kulcsParok["nyugdijkod" + i].Value == Allando.NyugdijKod08.NokKedvezmenyes7
                        || kulcsParok["nyugdijkod" + i].Value == Allando.NyugdijKod08.KorhatertBetoltott8)
                    {
                        nyugdijMelleFoglalkSzukseges = true;
                        break;
                    }
                if (szamfejtes.FOGJEL != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6) sorszam++;
            }
            // The counter increases by at most one per person, however many computations matched.
            if (nyugdijMelleFoglalkSzukseges) ceges["nyugdij_mellett_fogl_szama"].ValueD_Ures++; 
            // The collected key-value pairs are written into the new sheet only after all
            // computations are processed.
            NyomtatvanybaFeltolt(ref ny08M, ref kulcsParok, szemely);
            return hibaLista.Count;
        }
    }
}

/*
 * Builds one personal filing of form type "53" for a single SZEMELY and fills it from that
 * person's stored data. Most amounts come from labelled entries in szemely.SZJAAdatlapAdat via
 * M30Mezo. The rest come from the person's record, dependants, employment relations and payroll
 * rows. Letrehoz runs LetrehozSzemelyes, which fills the header and then the sheet methods in a
 * fixed order, because later sheets read cells that earlier ones computed. Messages gather in
 * hibaLista, and every sheet method returns its current count. The database is saved before
 * building and again after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Linq;
using log4net;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Each instance serves one person. The constructor captures the person, and LetrehozSzemelyes
    /// and the sheet methods read that captured szemely field.
    /// </summary>
    class Nyomtatvany53 : NyomtatvanyAlap
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private VALLAL vallalat;

        private SZEMELY szemely;

        private const string KONST_CSAK_ADOVISSZATERITES = "4";

        /// <summary>
        /// Reads the person's VALLAL and saves the database before any form is built. It then gives
        /// Nyomtatvanyok and nyomtatvanyLista fresh instances, so each object starts with an empty
        /// form list.
        /// </summary>
        public Nyomtatvany53(SZEMELY Szemely)
        {
            szemely             = Szemely;
            vallalat            = szemely.VALLAL;
            Adatbazis.DB.SaveDB();
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
        }

        /// <summary>
        /// Fills the header: the identifier is SzamfDatumEv followed by "53", with version "1.0",
        /// the person's current full name and tax id; the same name goes into megjegyzes. The
        /// missing-identity message is recorded only when KellHiba is true. The test compares
        /// against "" exactly, so a null value does not count as empty.
        /// </summary>
        private void FejlecKitoltes(nyomtatvany ny, bool KellHiba)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito= Segedeszkoz.SzamfDatumEv + "53";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "1.0";


            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.nev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny.nyomtatvanyinformacio.adozo.adoazonosito = szemely.ADOAZON;
            ny.nyomtatvanyinformacio.megjegyzes = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);

            if (ny.nyomtatvanyinformacio.adozo.nev == "" && ny.nyomtatvanyinformacio.adozo.adoszam == "" && ny.nyomtatvanyinformacio.adozo.adoazonosito == "" && KellHiba)
            {
                hibaLista.Add("Az adózó következő 3 paramétere közül legalább egyet meg kell adni: Név,adószám,adóazonosító!");
            }
            
        }

        /// <summary>
        /// Összeállítja a 53-as XML-t.
        /// </summary>
        public override int Letrehoz()
        {
            // Builds the form and then saves with the flags (true, true, false). The return value
            // is the total number of collected messages, so 0 means none were recorded.
            LetrehozSzemelyes(szemely);
            Adatbazis.DB.SaveDB(true, true, false);
            return hibaLista.Count();
        }

        public int LetrehozSzemelyes(SZEMELY szemely)
        {
            // The new form is added to nyomtatvanyLista before it is filled. The header is filled
            // with KellHiba false, so a missing identity adds no message on this path.
            nyomtatvany ny53 = new nyomtatvany();
            nyomtatvanyLista.Add(ny53);

            FejlecKitoltes(ny53,false);

            // The cell dictionary is keyed by the same form identifier as the header.
            // JogviszonySorszam 1 selects the first copy of repeatable sheets. Lap1 moves it to
            // each dependant sheet number and Lap2 sets it back to 1 when it runs.
            NyomtatvanyElemDictionary aszemely = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "53", this);
            aszemely.JogviszonySorszam = 1;

            aszemely["maganszemelykent"].Value = "X";

            // Order matters: LapA's [A]D24 and [A]E23 feed LapB and Lap1, and LapB's [B]B48 and
            // Lap4's [04]E176 feed LapC. Lap9 writes [C]C95 and [C]C96 after LapC has run.
            LapFolap(aszemely, ny53);
            LapA(aszemely, ny53);
            LapB(aszemely, ny53);
            Lap4(aszemely, ny53);
            LapC(aszemely, ny53);
            Lap1(aszemely, ny53);
            Lap2(aszemely, ny53);
            Lap9(aszemely, ny53);

            // Moves the collected cell values into ny53 once every sheet has been filled.
            NyomtatvanybaFeltolt(ref ny53, ref aszemely, szemely);
            return hibaLista.Count;
        }

        public int LapFolap(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {
            // All values come from the captured szemely field, not from the method's parameters.
            szem["adoazonosito_jel"].Value = szemely.ADOAZON;
            szem["csaladi_titulus"].Value = szemely.TITULUS;
            szem["csaladi_vnev"].Value = szemely.VEZNEV;
            szem["csaladi_knev"].Value = szemely.UTONEV;
            // A true NEME gives "1" and false gives "2"; a null NEME leaves the cell unset.
            if (szemely.NEME != null)
            {
                szem["neme"].Value = szemely.NEME == true ? "1" : "2";
            }
            szem["szuletesi_vnev"].Value = szemely.LVEZNEV;
            szem["szuletesi_knev"].Value = szemely.LUTONEV;
            szem["szuletesi_hely"].Value = szemely.SZULHELY;
            // A missing birth date is formatted as DateTime.MinValue rather than left blank.
            szem["szuletesi_ido"].Value = datumforma(szemely.SZULIDO ?? DateTime.MinValue);
            // Removes every "+36" occurrence from the phone number, wherever it appears.
            szem["szemely_telefon"].Value = szemely.TELEFON.Replace("+36", "");
            szem["anyja_neve"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Anyja);
            szem["helyseg"].Value = szemely.HELYSEG;
            szem["irszam"].Value = szemely.IRSZAM;
            szem["utca"].Value = szemely.KOZTNEV;
            szem["kozterulet_jelleg"].Value = szemely.KOZTER;
            szem["hazszam"].Value = szemely.HAZSZAM;
            szem["epulet"].Value = szemely.EPULET;
            szem["lepcso"].Value = szemely.LEPCSO;
            szem["emelet"].Value = szemely.EMELET;
            szem["ajto"].Value = szemely.AJTO;

            // An account longer than 8 characters is split: the first 8 characters go to
            // bankszamla1 and the rest to bankszamla2. Otherwise no bank data is written and the
            // home address is copied into the payment address cells instead.
            if (szemely.BANKSZ.Length > 8)
            {
                szem["bankszamla1"].Value = szemely.BANKSZ.Left(8);
                szem["bankszamla2"].Value = szemely.BANKSZ.Substring(8);
                szem["banknev"].Value = szemely.SzamlavezetoBankNeve;
            }
            else 
            {
                szem["fiz_irszam"].Value = szemely.IRSZAM;
                szem["fiz_varos"].Value = szemely.HELYSEG;
                // Joins the address parts, for example "Fő", "utca", "1", building "A", no stair,
                // floor "2", door "3". The pieces are "Fő utca 1" + "/A" + " 2" + "/" + "3", which
                // Trim leaves as "Fő utca 1/A 2/3".
                szem["fiz_cim_tobbi"].Value = (szemely.KOZTNEV + " " + szemely.KOZTER + " " + szemely.HAZSZAM + (szemely.EPULET == "" ? "" : "/" + szemely.EPULET) + (szemely.LEPCSO == "" ? "" : " " + szemely.LEPCSO) + (szemely.EMELET == "" ? " " : " " + szemely.EMELET) + ((szemely.EMELET != "" && szemely.AJTO != "") ? "/" : "") + ((szemely.EMELET == "" && szemely.AJTO != "") ? " " : "") + (szemely.AJTO == "" ? "" : szemely.AJTO)).Trim();
            }
            szem["alarias_helyseg"].Value = szemely.HELYSEG;
            // The signature date is the current payroll processing date, not today's date.
            szem["alarias_datum"].Value = datumforma(Globalis.AktualisSzamfejtesiDatum);
        
            return hibaLista.Count;
        }

        public int LapA(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {
            szem["teljes_nev"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani); ;
            szem["A_adoazonosito"].Value = szemely.ADOAZON;

            // Each cell "[A]Xn" takes the labelled entry "n-X". A label that is missing or has no
            // number gives 0.
            szem["[A]D1"].ValueD_Ures = M30Mezo("1-D");
            szem["[A]E1"].ValueD_Ures = M30Mezo("1-E");

            szem["[A]B2"].ValueD_Ures = M30Mezo("2-B");
            szem["[A]C2"].ValueD_Ures = M30Mezo("2-C");
            szem["[A]D2"].ValueD_Ures = M30Mezo("2-D");
            szem["[A]E2"].ValueD_Ures = M30Mezo("2-E");

            szem["[A]B3"].ValueD_Ures = M30Mezo("3-B");
            szem["[A]C3"].ValueD_Ures = M30Mezo("3-C");
            szem["[A]D3"].ValueD_Ures = M30Mezo("3-D");
            szem["[A]E3"].ValueD_Ures = M30Mezo("3-E");

            szem["[A]D4"].ValueD_Ures = M30Mezo("4-D");
            szem["[A]E4"].ValueD_Ures = M30Mezo("4-E");

            szem["[A]D5"].ValueD_Ures = M30Mezo("5-D");
            szem["[A]E5"].ValueD_Ures = M30Mezo("5-E");

            szem["[A]B6"].ValueD_Ures = M30Mezo("6-B");
            szem["[A]C6"].ValueD_Ures = M30Mezo("6-C");
            szem["[A]D6"].ValueD_Ures = M30Mezo("6-D");
            szem["[A]E6"].ValueD_Ures = M30Mezo("6-E");

            szem["[A]B7"].ValueD_Ures = M30Mezo("7-B");
            szem["[A]C7"].ValueD_Ures = M30Mezo("7-C");
            szem["[A]D7"].ValueD_Ures = M30Mezo("7-D");
            szem["[A]E7"].ValueD_Ures = M30Mezo("7-E");

            // Flags A7 only when row 7 has a nonzero B, C or D value and at least one employment
            // relation uses the KTGELSZ value Kolteseghanyad10_1.
            if (szem["[A]B7"].ValueD != 0 || szem["[A]C7"].ValueD != 0 || szem["[A]D7"].ValueD != 0)
            {
                if (szemely.JOGVISZONY.Any(j => j.KTGELSZ == (string)Allando.KoltsegelszamoloasiNyilatkozat.Kolteseghanyad10_1))
                {
                    szem["[A]A7"].Value = "X";
                }
            }

            szem["[A]B8"].ValueD_Ures = M30Mezo("8-B");
            szem["[A]C8"].ValueD_Ures = M30Mezo("8-C");
            szem["[A]D8"].ValueD_Ures = M30Mezo("8-D");

            szem["[A]B9"].ValueD_Ures = M30Mezo("9-B");
            szem["[A]C9"].ValueD_Ures = M30Mezo("9-C");
            szem["[A]D9"].ValueD_Ures = M30Mezo("9-D");
            szem["[A]E9"].ValueD_Ures = M30Mezo("9-E");

            szem["[A]B10"].ValueD_Ures = M30Mezo("10-B");
            szem["[A]C10"].ValueD_Ures = M30Mezo("10-C");
            szem["[A]D10"].ValueD_Ures = M30Mezo("10-D");
            szem["[A]E10"].ValueD_Ures = M30Mezo("10-E");

            szem["[A]B11"].ValueD_Ures = M30Mezo("11-B");
            szem["[A]C11"].ValueD_Ures = M30Mezo("11-C");
            szem["[A]D11"].ValueD_Ures = M30Mezo("11-D");
            szem["[A]E11"].ValueD_Ures = M30Mezo("11-E");

            szem["[A]B12"].ValueD_Ures = M30Mezo("12-B");
            szem["[A]C12"].ValueD_Ures = M30Mezo("12-C");
            szem["[A]D12"].ValueD_Ures = M30Mezo("12-D");
            szem["[A]E12"].ValueD_Ures = M30Mezo("12-E");

            szem["[A]B18"].ValueD_Ures = M30Mezo("18-B");
            szem["[A]C18"].ValueD_Ures = M30Mezo("18-C");
            szem["[A]D18"].ValueD_Ures = M30Mezo("18-D");

            szem["[A]B20"].ValueD_Ures = M30Mezo("20-B");
            szem["[A]C20"].ValueD_Ures = M30Mezo("20-C");
            szem["[A]D20"].ValueD_Ures = M30Mezo("20-D");
            szem["[A]E20"].ValueD_Ures = M30Mezo("20-E");

            szem["[A]B21"].ValueD_Ures = M30Mezo("21-B");
            szem["[A]C21"].ValueD_Ures = M30Mezo("21-C");
            szem["[A]D21"].ValueD_Ures = M30Mezo("21-D");
            szem["[A]E21"].ValueD_Ures = M30Mezo("21-E");

            szem["[A]D22"].ValueD = M30Mezo("22-D");

            // E23 is the sum of E1–E7, E14–E17, E20 and E21 as they stand in the dictionary at
            // this point.
            szem["[A]E23"].ValueD = szem["[A]E1"].ValueD_Ures +
                szem["[A]E2"].ValueD_Ures +
                szem["[A]E3"].ValueD_Ures + 
                szem["[A]E4"].ValueD_Ures + 
                szem["[A]E5"].ValueD_Ures +
                szem["[A]E6"].ValueD_Ures +
                szem["[A]E7"].ValueD_Ures +
                szem["[A]E14"].ValueD_Ures +
                szem["[A]E15"].ValueD_Ures +
                szem["[A]E16"].ValueD_Ures +
                szem["[A]E17"].ValueD_Ures +
                szem["[A]E20"].ValueD_Ures +
                szem["[A]E21"].ValueD_Ures;

            // Example: D22 = 1,000,000 and E23 = 200,000 give D24 = 800,000. The result is not
            // clamped here and can be negative; LapB clamps its own derived row B34.
            szem["[A]D24"].ValueD = szem["[A]D22"].ValueD - szem["[A]E23"].ValueD;

            return hibaLista.Count;
        }

        public int LapB(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {
            szem["B_teljes_nev"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani); ;
            szem["B_adoazonosito"].Value = szemely.ADOAZON;

            // Depends on LapA having set [A]D24. Example: D24 = 800,000, label 610-B = 0 and label
            // 611-B = 100,000 give B26 = 700,000, B34 = 700,000 and C40 = 105,000.
            szem["szemelyi_kedv_osszeg"].ValueD_Ures = M30Mezo("610-B");

            szem["ossz_adoalap_szem_kedv"].ValueD = szem["[A]D24"].ValueD - szem["szemelyi_kedv_osszeg"].ValueD;

            szem["[B]B25"].ValueD_Ures = M30Mezo("611-B");
            szem["[B]B26"].ValueD = szem["ossz_adoalap_szem_kedv"].ValueD - szem["[B]B25"].ValueD;

            szem["[B]B27"].ValueD_Ures = M30Mezo("612-B");
            szem["[B]A29"].ValueD_Ures = M30Mezo("IV_13-C");
            
            // A29 is multiplied by 6.67 and rounded with Kerekit. B30 is written only when B27 is
            // nonzero; otherwise it stays unassigned.
            szem["[B]B29"].ValueD_Ures = (szem["[B]A29"].ValueD * (decimal)6.67).Kerekit();
            if (szem["[B]B27"].ValueD != 0)
            {
                szem["[B]B30"].ValueD = szem["[B]B27"].ValueD - szem["[B]B29"].ValueD;
            }

            // Negative bases become 0 before the 15% step, so C40, C44 and B48 are never negative.
            szem["[B]B34"].ValueD = szem["[B]B26"].ValueD.HaNegativLegyenNulla();
            szem["[B]C40"].ValueD = (szem["[B]B34"].ValueD * (decimal)0.15).Kerekit();
            szem["[B]C44"].ValueD = szem["[B]C40"].ValueD;
       
            szem["[B]B48"].ValueD = szem["[B]C44"].ValueD.HaNegativLegyenNulla();

            szem["[B]B55"].ValueD_Ures = M30Mezo("55-B");
            szem["[B]A56"].ValueD_Ures = M30Mezo("56-A");
            szem["[B]B56"].ValueD_Ures = M30Mezo("56-B");
            szem["[B]B57"].ValueD_Ures = M30Mezo("57-B");
    
            return hibaLista.Count;
        }

        public int LapC(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {
            szem["C_teljes_nev"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani); ;
            szem["C_adoazonosito"].Value = szemely.ADOAZON;
            szem["[C]B65"].ValueD_Ures = M30Mezo("65-B");
            // B67 is read from the label "67-E", not "67-B".
            szem["[C]B67"].ValueD_Ures = M30Mezo("67-E");

            // Sums the payroll rows of relations whose FoglalkozasJellege is Egyeb5, taking
            // EgyebOsztalekElolegAdoja minus the same-year part, with a null part counted as 0.
            // The nullable cast lets an empty set sum to null, which ?? turns into 0.
            decimal egyebOsztalekElolegek = szemely.JOGVISZONY.Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
                .SelectMany(j => j.SZAMFEJT).Sum(sz => (decimal?)(sz.EgyebOsztalekElolegAdoja - (sz.EgyebOsztalekElolegAdojaTargyevi ?? 0))) ?? 0;

            szem["[C]B66"].ValueD_Ures = egyebOsztalekElolegek;
            szem["[C]B69"].ValueD = (szem["[C]B65"].ValueD + szem["[C]B66"].ValueD + szem["[C]B67"].ValueD);


            //Kulso nyomtatvanyertekek szerint!
            szem["[C]C76"].ValueD = szem["[C]B69"].ValueD;
            // Needs LapB's [B]B48 and Lap4's [04]E176. If Lap4 found nothing, E176 was never
            // assigned and contributes whatever the dictionary returns for it.
            szem["[C]C61"].ValueD = (szem["[B]B48"].ValueD + szem["[04]E176"].ValueD);
            szem["[C]C64"].ValueD = szem["[C]C61"].ValueD;
            // C77 and C80 are opposite clamped differences, so at most one is nonzero. Example:
            // C64 = 105,000 and C76 = 120,000 give C77 = 0 and C80 = 15,000.
            szem["[C]C77"].ValueD = (szem["[C]C64"].ValueD - szem["[C]C76"].ValueD).HaNegativLegyenNulla();
            szem["[C]C79"].ValueD = szem["[C]C77"].ValueD;
            szem["[C]C80"].ValueD = (szem["[C]C76"].ValueD - szem["[C]C64"].ValueD).HaNegativLegyenNulla();

            return hibaLista.Count;
        }

        public int Lap1(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {
            // The label 612-B and LapA's [A]E23 decide both whether this sheet is needed and which
            // allowance code each child gets.
            decimal gyedMelleteljarMag = M30Mezo("612-B");
            decimal gyedMellettTappenzMag = szem["[A]E23"].ValueD;
            // A dependant counts as young if born on or after the date 18 years before
            // Segedeszkoz.HonapEleje(1).
            bool vanGy = szemely.ELTARTOTT.Any(gy => gy.SZULIDO >= Segedeszkoz.HonapEleje(1).AddYears(-18));
            if (gyedMelleteljarMag == 0 && gyedMellettTappenzMag == 0 && !vanGy)
            {
                //nem kell 1-es lap
                return hibaLista.Count;
            }

            // Holds the last sheet number actually written; it stays null when there are no
            // dependants.
            int? lapszam = null;

            // Month codes and the combined-allowance test are checked against this single relation
            // for every child.
            JOGVISZONY EltRelJogv = EltartottRelevansJogviszony(szemely);

            // Dependants are written in birth-date order, four per sheet, through one shared
            // enumerator across all sheets.
            var eltartottak = szemely.ELTARTOTT.OrderBy(el => el.SZULIDO).GetEnumerator();

            // Sheet count is Count / 4 + 1. With 5 dependants this gives 2 sheets holding 4 + 1.
            // With 4 dependants the second pass breaks at its first MoveNext, so nothing is
            // written for sheet 2 and lapszam stays 1.
            for (int i = 1; i <= (szemely.ELTARTOTT.Count / 4) +1; i++)
            {
                for(int j=1;j<=4;j++)
                {
                    // The break leaves only the inner loop; any remaining outer passes also break
                    // at once.
                    if (!eltartottak.MoveNext()) break;

                    // Switching JogviszonySorszam makes the following cells land on copy i of the
                    // sheet.
                    szem.JogviszonySorszam = i;
                    //lapszám
                    szem["01_lapszám"].ValueD = i;
                    szem["01_adózónév"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
                    szem["01_adóazonosító"].Value = szemely.ADOAZON;
                    lapszam = i;

                    //gyerekek
                    var gyerek = eltartottak.Current;

                    // Child slots j = 1..4 map to row prefixes 107..110.
                    int sor = 100 + 6 + j;
                    string kedvezmenyTipusa = Allando.GyermekKedvezmenyTipusa.Csaladi_1;

                    // "4" applies when neither 612-B nor E23 has a value, which means the sheet
                    // exists only because of a young dependant.
                    if (gyedMelleteljarMag == 0 && gyedMellettTappenzMag == 0) kedvezmenyTipusa = "4";

                    // Children marked for the Anyak4 allowance get Anyak4_2 when E23 is positive,
                    // unless 612-B is nonzero and the child is linked to the relevant relation
                    // with a counting type. In that case they get Mindketto_3.
                    if (gyerek.Anyak4Kedvezmenybe == true && gyedMellettTappenzMag > 0)
                    {
                        if (gyedMelleteljarMag == 0 ||
                            EltRelJogv == null ||
                            !gyerek.JOGEltartott.Any(e => e.JOGAZON == EltRelJogv.JOGAZON && e.Tipus != Allando.EltartottTipus.NemSzamit0))
                        {
                            kedvezmenyTipusa = Allando.GyermekKedvezmenyTipusa.Anyak4_2;
                        }
                        else 
                        {
                            kedvezmenyTipusa = Allando.GyermekKedvezmenyTipusa.Mindketto_3;
                        }
                    }
                    szem[sor + "_kedvezmeny"].Value = kedvezmenyTipusa;
                    szem[sor + "_adoazon"].Value = gyerek.ADOAZON;

                    szem[sor + "_szulnev"].Value = Segedeszkoz.TeljesNevEltarott(gyerek); ;

                    // Birth place and date are written only for a child without a tax id.
                    if (gyerek.ADOAZON.NullOrEmpty())
                    {
                        szem[sor + "_szulhely"].Value = gyerek.SZULHELY;
                        szem[sor + "_szulido"].Value = datumforma(gyerek.SZULIDO);
                    }

                    // Anyak4_2 rows get no month codes or entitlement column.
                    if (kedvezmenyTipusa != Allando.GyermekKedvezmenyTipusa.Anyak4_2)
                    {
                        // Each month's code comes from ELTKODHonap for that month and the relevant
                        // relation's JOGAZON. Without a relevant relation the month cells stay
                        // empty.
                        if (EltRelJogv != null)
                        {
                            szem[sor + "_jan"].Value = gyerek.ELTKODHonap(1,EltRelJogv.JOGAZON);
                            szem[sor + "_febr"].Value = gyerek.ELTKODHonap(2, EltRelJogv.JOGAZON);
                            szem[sor + "_marc"].Value = gyerek.ELTKODHonap(3, EltRelJogv.JOGAZON);
                            szem[sor + "_apr"].Value = gyerek.ELTKODHonap(4, EltRelJogv.JOGAZON);
                            szem[sor + "_maj"].Value = gyerek.ELTKODHonap(5, EltRelJogv.JOGAZON);
                            szem[sor + "_jun"].Value = gyerek.ELTKODHonap(6, EltRelJogv.JOGAZON);
                            szem[sor + "_jul"].Value = gyerek.ELTKODHonap(7, EltRelJogv.JOGAZON);
                            szem[sor + "_aug"].Value = gyerek.ELTKODHonap(8, EltRelJogv.JOGAZON);
                            szem[sor + "_szept"].Value = gyerek.ELTKODHonap(9, EltRelJogv.JOGAZON);
                            szem[sor + "_okt"].Value = gyerek.ELTKODHonap(10, EltRelJogv.JOGAZON);
                            szem[sor + "_nov"].Value = gyerek.ELTKODHonap(11, EltRelJogv.JOGAZON);
                            szem[sor + "_dec"].Value = gyerek.ELTKODHonap(12, EltRelJogv.JOGAZON);
                        }

                        // At most one entitlement column is marked; any other JogosultsagJogcim
                        // value marks none.
                        if (gyerek.JogosultsagJogcim == Allando.EltartottJogJogcim.GyermekUtan4)
                        {
                            szem[sor + "_jogosult_1"].Value = "X";
                        }
                        else if (gyerek.JogosultsagJogcim == Allando.EltartottJogJogcim.SajatJogon5)
                        {
                            szem[sor + "_jogosult_2"].Value = "X";
                        }
                        else if (gyerek.JogosultsagJogcim == Allando.EltartottJogJogcim.RokkantsagiJar6)
                        {
                            szem[sor + "_jogosult_3"].Value = "X";
                        }
                        else if (gyerek.JogosultsagJogcim == Allando.EltartottJogJogcim.Magzat7)
                        {
                            szem[sor + "_jogosult_4"].Value = "X";
                        }
                    }
                }
            }

            // Records on the main sheet how many dependant sheets were filled.
            if (lapszam != null) szem["[Főlap]A1"].ValueD = (decimal)lapszam;

            //Magzatra vonatkozó rész
            if (EltRelJogv != null && (EltRelJogv.Magzat1Szam > 0 || EltRelJogv.Magzat2Szam > 0)) hibaLista.Add("A magzattal kapcsolatos adatokat kézzel kell a 01/02-es lapra beírni! (" + Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani) + ")");

            if (EltRelJogv != null)
            {
                if (EltRelJogv.Anya4GyermekKedvKezdete != null) szem["114_jogosult_kezdo"].Value = datumforma((DateTime)EltRelJogv.Anya4GyermekKedvKezdete);
                // Moves one month ahead and back one day, so a value on the first of a month gives
                // that month's last day.
                if (EltRelJogv.Anya4GyermekKedvVege != null) szem["114_jogosult_zaro"].Value = datumforma(((DateTime)EltRelJogv.Anya4GyermekKedvVege).AddMonths(1).AddDays(-1));
            }
            
            return hibaLista.Count;
        }

        public int Lap2(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {
            // The sheet is skipped when both labels 611-B and 612-B are 0 or missing.
            if (M30Mezo("611-B") == 0 && M30Mezo("612-B") == 0) return hibaLista.Count;

            // Resets the copy index that Lap1 may have moved.
            szem.JogviszonySorszam = 1;
            szem["02_lapszám"].ValueD = 1;
            szem["02_adózónév"].Value = Segedeszkoz.TeljesNev(szemely,Segedeszkoz.NevTipus.Mostani);
            szem["02_adóazonosító"].Value = szemely.ADOAZON;

            // Only the first relation with JarHazasKedvezmeny true is used for the monthly
            // marriage codes.
            var jv = szemely.JOGVISZONY.FirstOrDefault(j => j.JarHazasKedvezmeny == true);
            if (jv != null)
            {
                 szem["ElsHazas_adoazon"].Value = szemely.HazasTAdoazonosito;
                szem["ElsHazas_nev"].Value = (szemely.HazasTVezeteknev + " " + szemely.HazasTUtonev).Trim();

                // For each month 1–12, the first payroll row with that IDOSZAK supplies the flag,
                // period and maximum. If there is no such row, the relation's own values are used.
                var hsz = jv.SZAMFEJT.ToList();
                for (int hon = 1; hon <= 12; hon++)
                {
                    var szf = hsz.FirstOrDefault(hsz2 => hsz2.IDOSZAK == hon);
                        
                    if (szf != null)
                    {
                        if (szf.JarHazasKedvezmeny == true)
                        {
                            // A month overlapping the allowance period gets TeljesO2 when the
                            // maximum is 0 and TeljesEn1 when it is exactly 33335. Any other
                            // amount gets Megosztva3. A month with no overlap, or with the flag
                            // off, gets NemJogosult.
                            if (Segedeszkoz.VanAtfedesazIdoszakokKozott(Segedeszkoz.HonapEleje(hon), Segedeszkoz.HonapVege(hon), szf.HazasKedvKezdete, szf.HazasKedvVege))
                            {
                                if (szf.HazasKedvMaxOsszeg == 0)
                                {
                                    szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.TeljesO2;
                                }
                                else if (szf.HazasKedvMaxOsszeg == 33335M)
                                {
                                    szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.TeljesEn1;
                                }
                                else
                                {
                                    szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.Megosztva3;
                                }
                            }
                            else
                            {
                                szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.NemJogosult;
                            }
                        }
                        else szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.NemJogosult;
                    }
                    else
                    {
                        if (jv.JarHazasKedvezmeny == true)
                        {
                            if (Segedeszkoz.VanAtfedesazIdoszakokKozott(Segedeszkoz.HonapEleje(hon), Segedeszkoz.HonapVege(hon), jv.HazasKedvKezdete, jv.HazasKedvVege))
                            {
                                if (jv.HazasKedvMaxOsszeg == 0)
                                {
                                    szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.TeljesO2;
                                }
                                else if (jv.HazasKedvMaxOsszeg == 33335M)
                                {
                                    szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.TeljesEn1;
                                }
                                else
                                {
                                    szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.Megosztva3;
                                }
                            }
                            else 
                            {
                                szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.NemJogosult;
                            }
                        }
                        else szem["ElsHazas_ho" + hon.ToString("D2")].Value = Allando.SZJAElsohazasKod.NemJogosult;
                        
                    }
                }
            }
            // Row 112 marks each month whose sharing mode on the relevant relation is not Nincs1.
            // Without a relevant relation, no month is marked.
            var jv112 = EltartottRelevansJogviszony(szemely);
            bool egyOsszteris = false;
            for(int i = 1; i <= 12; i ++)
            {
                if (jv112 != null && jv112.EltartottKedvMegosztasModH(i) != Allando.EltartottMegosztasMod.Nincs1)
                {
                    szem["112_ho" + i.ToString("D2")].Value = "X";
                    egyOsszteris = true;
                }
            }
            if (egyOsszteris)
            {
                szem["112_megoszt"].Value = "X";
                // Spouse data is added only when HazasTTipus is not Nincs0. The name is trimmed
                // and cut to 40 characters.
                if (szemely.HazasTTipus != Allando.HazastarsTipus.Nincs0)
                {
                    szem["112_adoazon"].Value = szemely.HazasTAdoazonosito;
                    szem["112_nev"].Value = (szemely.HazasTVezeteknev + " " + szemely.HazasTUtonev).Trim().Left(40);
                }
            }
            
            // Set whenever the early return was not taken, even if no month cell was written.
            szem["[Főlap]B1"].ValueD = 1;
            return hibaLista.Count;
        }

        public int Lap4(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {
            // Label columns C and D map to sheet columns D and E for rows 165, 167, 168, 173 and
            // 175.
            szem["[04]D165"].ValueD_Ures = M30Mezo("165-C");
            szem["[04]E165"].ValueD_Ures = M30Mezo("165-D");

            szem["[04]D167"].ValueD_Ures = M30Mezo("167-C");
            szem["[04]E167"].ValueD_Ures = M30Mezo("167-D");

            szem["[04]D168"].ValueD_Ures = M30Mezo("168-C");
            szem["[04]E168"].ValueD_Ures = M30Mezo("168-D");

            szem["[04]D173"].ValueD_Ures = M30Mezo("173-C");
            szem["[04]E173"].ValueD_Ures = M30Mezo("173-D");

            szem["[04]A175"].Value = M30MezoSzoveg("175-A");
            szem["[04]D175"].ValueD_Ures = M30Mezo("175-C");
            szem["[04]E175"].ValueD_Ures = M30Mezo("175-D");

            var sorok = szem["[04]D165"].ValueD +
                szem["[04]D167"].ValueD +
                szem["[04]D168"].ValueD +
                szem["[04]D173"].ValueD +
                szem["[04]D175"].ValueD;

            var oszlopok = szem["[04]E165"].ValueD +
                szem["[04]E167"].ValueD +
                szem["[04]E168"].ValueD +
                szem["[04]E173"].ValueD +
                szem["[04]E175"].ValueD;

            // Header cells, the main-sheet flag and the totals in row 176 are written only when
            // the two column sums together are nonzero.
            if (sorok + oszlopok != 0)
            {
                szem["L4_teljes_nev"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
                szem["L4_adoazonosito"].Value = szemely.ADOAZON;

                szem["[Főlap]D1"].ValueD = 1;

                szem["[04]D176"].ValueD_Ures = sorok;
                // LapC reads this total into [C]C61.
                szem["[04]E176"].ValueD_Ures = oszlopok;
            }
            return hibaLista.Count;
        }

        public int Lap9(NyomtatvanyElemDictionary szem, nyomtatvany ny53)
        {             
            // The sheet is filled only when label 176-C is positive.
            decimal mlsz = M30Mezo("176-C");
            if (mlsz <= 0) return hibaLista.Count;

            szem["kitoltott9esLapSzam"].ValueD = 1;

            //G286
            szem["[09]G286"].ValueD = M30Mezo("1-D") + M30Mezo("2-D") + M30Mezo("3-D") + M30Mezo("4-D") + M30Mezo("5-D") + M30Mezo("6-D") + M30Mezo("7-D");
            //G287
            szem["[09]G287"].ValueD = mlsz;
            //F288
            szem["[09]F288"].ValueD = Math.Min(szem["[09]G287"].ValueD, (Allando.SzocjMaganszemelyMaximumAdoalap - szem["[09]G286"].ValueD).HaNegativLegyenNulla());
            //G288
            szem["[09]G288"].ValueD = (szem["[09]F288"].ValueD * Allando.SzocialHozzajarulasiAdoSzazalekH(12) / 100).Kerekit();
            

            // Gathers the payroll rows of every relation, whatever its type.
            var szamfejesek = szemely.JOGVISZONY.SelectMany(j => j.SZAMFEJT).ToList();

            //F289
            szem["[09]F289"].ValueD = szamfejesek.Sum(s => (decimal?)s.SzochjMaganszemelyAlap) ?? 0;
            //G289
            szem["[09]G289"].ValueD = szamfejesek.Sum(s => (decimal?)s.SzochjMaganszemelyOsszeg) ?? 0;

            //G290
            szem["[09]G290"].ValueD = 0;
            //G291
            szem["[09]G291"].ValueD = 0;

            // Only one of G290 and G291 can become nonzero. Example: G288 = 50,000 and G289 =
            // 30,000 give G291 = 20,000, so G297 = 20,000 and G298 = 0.
            if (szem["[09]G289"].ValueD > szem["[09]G288"].ValueD)
            { 
                szem["[09]G290"].ValueD_Ures = szem["[09]G289"].ValueD - szem["[09]G288"].ValueD;
            }

            if (szem["[09]G289"].ValueD < szem["[09]G288"].ValueD)
            {
                szem["[09]G291"].ValueD_Ures = szem["[09]G288"].ValueD - szem["[09]G289"].ValueD;
            }

            //G295
            szem["[09]G295"].ValueD = szem["[09]G291"].ValueD;
            //G297
            szem["[09]G297"].ValueD = (szem["[09]G295"].ValueD - szem["[09]G290"].ValueD).HaNegativLegyenNulla();
            //G298
            szem["[09]G298"].ValueD = (szem["[09]G290"].ValueD - szem["[09]G295"].ValueD).HaNegativLegyenNulla();

            //CC95, CC96
            szem["[C]C95"].ValueD = szem["[09]G297"].ValueD;
            // Copies the results back into section C cells, after LapC has run.
            szem["[C]C96"].ValueD = szem["[09]G298"].ValueD;
            
            return hibaLista.Count;
        }


        /// <summary>
        /// Looks up the first entry whose Cimke matches exactly. A missing label and a null
        /// SzamErtek both give 0, so callers cannot tell them apart from a real 0.
        /// </summary>
        private decimal M30Mezo(string mezoNev)
        {
            var item = szemely.SZJAAdatlapAdat.FirstOrDefault(m => m.Cimke == mezoNev);
            
            if (item != null)
            {
                if (item.SzamErtek != null && item.SzamErtek != null) return (decimal)item.SzamErtek;
            }
            return 0;
        }

        /// <summary>
        /// Returns the first matching entry's StringErtek, which may itself be null. A missing
        /// label gives "".
        /// </summary>
        private string M30MezoSzoveg(string mezoNev)
        {
            var item = szemely.SZJAAdatlapAdat.FirstOrDefault(m => m.Cimke == mezoNev);

            if (item != null)
            {
                return item.StringErtek;
            }
            return "";
        }

        /// <summary>
        /// Picks one relation for dependant data from the distinct relations linked to dependants
        /// whose Tipus is not NemSzamit0. It prefers an Alkalmazott2 relation without KILEPES, then
        /// the Alkalmazott2 relation with the latest KILEPES, then any linked relation. Failing
        /// those it takes the person's first relation, and returns null when the person has none.
        /// </summary>
        public JOGVISZONY EltartottRelevansJogviszony(SZEMELY szemely)
        {
            IEnumerable<JOGVISZONY> EltartottJogviszonyok = szemely.JOGVISZONY.SelectMany(j => j.JOGEltartott).Where(je => je.Tipus != Allando.EltartottTipus.NemSzamit0).Select(je=>je.JOGVISZONY).Distinct();

            var el = EltartottJogviszonyok.Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2);
            JOGVISZONY rel = null;

            rel = el.FirstOrDefault(j => j.KILEPES == null);
            if (rel != null)
            {
                return rel;
            }
            else
            {
                // Reached only when every Alkalmazott2 candidate has a KILEPES, so this picks the
                // most recent exit.
                rel = el.OrderByDescending(j => j.KILEPES).FirstOrDefault();
                if (rel != null)
                {
                    return rel;
                }
                else
                {
                    rel = EltartottJogviszonyok.FirstOrDefault();
                    if (rel != null)
                    {
                        return rel;
                    }
                    else
                    {
                        return szemely.JOGVISZONY.FirstOrDefault();
                    }
                }
            }
        }

    }
}

/*
 * Builds entities of the current payroll database from rows of older DBF tables that
 * Segedeszkoz.BeolvasDFBTable reads by folder path and SQL text. Each method walks its table's
 * rows, runs every column through Levag (which also receives the target field name and entity) or
 * a Konvertal helper, and stamps MODDATE and MODNEV with the current time and user name. The
 * company record is added to DbForintBer directly, given NAPTAR rows through SorokKlonozasa and
 * loaded with its bank accounts. Deductions, insurers, non-regular payments and wage supplements
 * are each passed to TorzsEllenorzese. Deductions and supplements are limited to codes listed in
 * tagalk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;
using Ber;
using TXTextControl;

namespace Ber
{
    public partial class UgyfelekAtveteleDosbol2021Form : OsForm
    {
        /// <summary>
        /// Builds the company from the vallal row whose VKOD equals the regiVAzon field, not the
        /// parameter; ujVAzon only becomes the new key. Only the first matching row is used, and a
        /// missing row throws, so the company import stops here instead of continuing with a
        /// message as the other methods do.
        /// </summary>
        private VALLAL AtveszVallalat(string ujVAzon)
        {
            // A null regiVAzon is queried as an empty code, and single quotes are doubled so the
            // value stays one SQL literal: a code of O'K is sent as 'O''K'.
            DataTable tabla = Segedeszkoz.BeolvasDFBTable(eleresiUtTextBox.Text, "select * FROM vallal where VKOD = '" + (regiVAzon ?? "").Replace("'", "''") + "'");            
            if (tabla.Rows.Count == 0)
            {
                throw new Exception("Nem lehet megnyitni az UJTB vállalat adatbázisát!");
            }
            DataRow sor = tabla.Rows[0];
            VALLAL vallalat = new VALLAL();
            vallalat.VAzon = ujVAzon;
            vallalat.VNEV = Levag(sor["VNEV75"].ToString(), "VNEV", vallalat);
            vallalat.VTIPUS = KonvertalVTIPUS(sor["VTIPUS"].ToString(), vallalat);
            // After Levag, the registry number is also cut to its first 15 characters with the
            // Left extension.
            vallalat.Cegjegyzekszam = Levag(sor["CEGJEGYZ"].ToString(), "CEGJEGYZ", vallalat).Left(15);
            vallalat.AdofizetesModja = KonvertalAdofizetesModja(sor["ADOFIZMOD"].ToString());
            // The postal code skips Levag and keeps only its first four characters, so "10511" is
            // stored as "1051".
            vallalat.IRSZAM = sor["IRSZAM"].ToString().Left(4);
            vallalat.HELYSEG = Levag(sor["HELYSEG"].ToString(), "HELYSEG", vallalat);
            vallalat.UTCA = Levag(sor["UTCA"].ToString(), "UTCA", vallalat);
            vallalat.KOZTER = KonvertalUtca(sor["KOZTER"].ToString(), false);
            vallalat.HAZSZAM = Levag(sor["HAZSZAM"].ToString(), "HAZSZAM", vallalat);
            vallalat.EPULET = Levag(sor["EPULET"].ToString(), "EPULET", vallalat);
            vallalat.LEPCSO = Levag(sor["LEPCSO"].ToString(), "LEPCSO", vallalat);
            vallalat.EMELET = Levag(sor["EMELET"].ToString(), "EMELET", vallalat);
            vallalat.AJTO = Levag(sor["AJTO"].ToString(), "AJTO", vallalat);
            // Only an exact "X" sets VANLEVCIM; a lowercase or space-padded value is read as
            // false. The approver flag below uses "I" instead.
            vallalat.VANLEVCIM = sor["VANLEVCIM"].ToString() == "X";
            vallalat.LIRSZAM = Levag(sor["IRSZAM2"].ToString(), "LIRSZAM", vallalat);
            vallalat.LHELYSEG = Levag(sor["HELYSEG2"].ToString(), "LHELYSEG", vallalat);
            vallalat.LUTCA = Levag(sor["UTCA2"].ToString(), "LUTCA", vallalat);
            // The same street-type conversion as for the main address, but with true as the second
            // argument for the mailing address.
            vallalat.LKOZTER = KonvertalUtca(sor["KOZTER2"].ToString(), true);
            vallalat.LHAZSZAM = Levag(sor["HAZSZAM2"].ToString(), "LHAZSZAM", vallalat);
            vallalat.LEPULET = Levag(sor["EPULET2"].ToString(), "LEPULET", vallalat);
            vallalat.LLEPCSO = Levag(sor["LEPCSO2"].ToString(), "LLEPCSO", vallalat);
            vallalat.LEMELET = Levag(sor["EMELET2"].ToString(), "LEMELET", vallalat);
            vallalat.LAJTO = Levag(sor["AJTO2"].ToString(), "LAJTO", vallalat);
            vallalat.ADOSZAM = Levag(sor["ADOSZAM"].ToString(), "ADOSZAM", vallalat);
            // The trimmed TBIG value gets "00" in front and then its last two characters are kept,
            // so "7" becomes "07", "" becomes "00" and "123" becomes "23".
            vallalat.MEP = Segedeszkoz.Right("00" + Levag(sor["TBIG"].ToString(), "MEP", vallalat).Trim(), 2);
            // A result of "00", from an empty or zero TBIG, falls back to the last two characters
            // of the stored tax number, so "12345678-2-13" gives "13".
            if (vallalat.MEP == "00") vallalat.MEP = Segedeszkoz.Right(vallalat.ADOSZAM, 2);
            vallalat.TBTORZSSZ = Levag(sor["TBSZAM8"].ToString(), "TBTORZSSZ", vallalat);
            vallalat.KSHSZAM = Levag(sor["KSHSZAM"].ToString(), "KSHSZAM", vallalat);
            vallalat.TELEFON = Levag(sor["TELEFON"].ToString(), "TELEFON", vallalat);
            vallalat.UGYINT = Levag(sor["UGYINT"].ToString(), "UGYINT", vallalat);
            // The payment place is derived from two columns together, TBKIFHELY and TBKIFREHA.
            vallalat.TBKIFHELY = KonvertalTBKifizetoHely(sor["TBKIFHELY"].ToString(), sor["TBKIFREHA"].ToString());
            vallalat.KELLKTG = KonvertalKoltseghely(sor["KELLKTG"].ToString());
            vallalat.TBFOLYO = Levag(sor["TBFOLYO"].ToString(), "TBFOLYO", vallalat);
            vallalat.BETSZABSZ = KonvertalBetegszabadsagArany(sor["BETSZABSZ"].ToString());
            vallalat.ALAKUL = KonvertalDatum(sor["ALAKUL"].ToString(), "ALAKUL");
            vallalat.NAPTARKUL = KonvertalNaptarHasznalat(sor["NAPTARKUL"].ToString());
            // A null or zero result from KonvertalShort is replaced by 250, so the imported
            // company never keeps an empty or zero MAXTORA.
            vallalat.MAXTORA = KonvertalShort(sor["MAXTORA"].ToString(), "MAXTORA", 0);
            if (vallalat.MAXTORA == null || vallalat.MAXTORA == 0)
                vallalat.MAXTORA = 250;
            vallalat.EBNYILV = Levag(sor["EBNYILV"].ToString(), "EBNYILV", vallalat);
            vallalat.FELVEG = KonvertalFelszamolasVege(sor["FELVEG"].ToString());
            vallalat.FELSZKOD = KonvertalFelszamolasKod(sor["FELSZKOD"].ToString());
            vallalat.CEGVEGE = KonvertalDatum(sor["CEGVEGE"].ToString(), "CEGVEGE");
            vallalat.EMAIL = Levag(sor["EMAIL"].ToString(), "EMAIL", vallalat);
            // LEZARTHO is always cleared, whatever the source row holds.
            vallalat.LEZARTHO = null;
            vallalat.TBj56ATipus = KonvertalTBj56ATipus(sor["TBJ56A"].ToString());
            // The foreign ID and country are copied raw, without Levag.
            vallalat.TBj56AAzonosito = sor["FOREIGNID"].ToString();
            vallalat.TBj56AAllam = sor["ALLAM2"].ToString();
            vallalat.VanBevEllenjegyz = sor["ELLJEGYZ"].ToString() == "I";
            vallalat.BevEllenjegyzNev = Levag(sor["ELLJNEV"].ToString(), "BevEllenjegyzNev", vallalat);
            vallalat.BevEllenjegyzAdoszm = Levag(sor["ELLJAZON"].ToString(), "BevEllenjegyzAdoszm", vallalat);
            vallalat.BevEllenjegyzIgszam = Levag(sor["ELLJBIZ"].ToString(), "BevEllenjegyzIgszam", vallalat);
            vallalat.MunkaltatoiJogkTelefon = Levag(sor["MJKTEL"].ToString(), "MunkaltatoiJogkTelefon", vallalat);
            vallalat.MunkaltatoiJogkEMail = Levag(sor["MJKEMAIL"].ToString(), "MunkaltatoiJogkEMail", vallalat);
            vallalat.MJNEV = Levag(sor["MJKNEV"].ToString(), "MJNEV", vallalat);
            vallalat.MJBEOSZT = Levag(sor["MJKBEO"].ToString(), "MJBEOSZT", vallalat);
            vallalat.KoronaMentessegNov = sor["V485teaor"].ToString().Trim();
            vallalat.MODDATE = DateTime.Now;
            vallalat.MODNEV = Globalis.Felhasznalo.Nev;
            // The company is added to the context before its calendar rows and bank accounts are
            // attached. SorokKlonozasa receives the NAPTAR rows of the company with PeldaCegVAzon,
            // the new VAzon and the key column name, so the new company's calendar is taken from
            // that sample company's rows.
            Adatbazis.DB.DbForintBer.AddToVALLAL(vallalat);
            Adatbazis.DB.SorokKlonozasa(Adatbazis.DB.DbForintBer.NAPTAR.Where(t => t.VAzon == Adatbazis.DB.PeldaCegVAzon), vallalat.VAzon, "VAzon");
            // The first account is always added and marked primary (NemElsodleges false), even
            // when SZVNEV is empty.
            BANKSZAM bankszamla;
            bankszamla = new BANKSZAM();
            bankszamla.BANKNEV = Levag(sor["SZVNEV"].ToString(), "BANKNEV", bankszamla);
            bankszamla.SZAMLASZAM = Levag(sor["BANKSZ95"].ToString(), "SZAMLASZAM", bankszamla);
            bankszamla.NemElsodleges = false;
            bankszamla.MODDATE = DateTime.Now;
            bankszamla.MODNEV = Globalis.Felhasznalo.Nev;
            vallalat.BANKSZAM.Add(bankszamla);
            // Slots 2 to 5 are added only when their bank-name column is non-empty, and each is
            // checked on its own. An empty slot 3 does not stop slot 4 from being imported, and a
            // filled account number under an empty name is dropped.
            if (sor["SZVNEV2"].ToString() != "")
            {
                bankszamla = new BANKSZAM();
                bankszamla.BANKNEV = Levag(sor["SZVNEV2"].ToString(), "BANKNEV", bankszamla);
                bankszamla.SZAMLASZAM = Levag(sor["BANKSZ952"].ToString(), "SZAMLASZAM", bankszamla);
                bankszamla.NemElsodleges = true;
                bankszamla.MODDATE = DateTime.Now;
                bankszamla.MODNEV = Globalis.Felhasznalo.Nev;
                vallalat.BANKSZAM.Add(bankszamla);
            }
            if (sor["SZVNEV3"].ToString() != "")
            {
                bankszamla = new BANKSZAM();
                bankszamla.BANKNEV = Levag(sor["SZVNEV3"].ToString(), "BANKNEV", bankszamla);
                bankszamla.SZAMLASZAM = Levag(sor["BANKSZ953"].ToString(), "SZAMLASZAM", bankszamla);
                bankszamla.NemElsodleges = true;
                bankszamla.MODDATE = DateTime.Now;
                bankszamla.MODNEV = Globalis.Felhasznalo.Nev;
                vallalat.BANKSZAM.Add(bankszamla);
            }
            if (sor["SZVNEV4"].ToString() != "")
            {
                bankszamla = new BANKSZAM();
                bankszamla.BANKNEV = Levag(sor["SZVNEV4"].ToString(), "BANKNEV", bankszamla);
                bankszamla.SZAMLASZAM = Levag(sor["BANKSZ954"].ToString(), "SZAMLASZAM", bankszamla);
                bankszamla.NemElsodleges = true;
                bankszamla.MODDATE = DateTime.Now;
                bankszamla.MODNEV = Globalis.Felhasznalo.Nev;
                vallalat.BANKSZAM.Add(bankszamla);
            }
            if (sor["SZVNEV5"].ToString() != "")
            {
                bankszamla = new BANKSZAM();
                bankszamla.BANKNEV = Levag(sor["SZVNEV5"].ToString(), "BANKNEV", bankszamla);
                bankszamla.SZAMLASZAM = Levag(sor["BANKSZ955"].ToString(), "SZAMLASZAM", bankszamla);
                bankszamla.NemElsodleges = true;
                bankszamla.MODDATE = DateTime.Now;
                bankszamla.MODNEV = Globalis.Felhasznalo.Nev;
                vallalat.BANKSZAM.Add(bankszamla);
            }
            // The cost-centre split copy flag is always off for an imported company.
            vallalat.KtghelyFelosztasMasolas = false;
            return vallalat;
        }

        /// <summary>
        /// Imports only the deductions that are referenced by a company. First every non-empty
        /// LEVKOD1..LEVKOD24 value of every tagalk row is collected, with duplicates kept since
        /// only Contains is asked. Then only the levonas rows whose LEVKOD appears in that list are
        /// imported.
        /// </summary>
        private void AtveszLevonas()
        {
            var levktghList = new List<string>();
            foreach (DataRow sor in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select LEVKOD1,LEVKOD2,LEVKOD3,LEVKOD4,LEVKOD5,LEVKOD6,LEVKOD7,LEVKOD8,LEVKOD9,LEVKOD10,LEVKOD11,LEVKOD12,LEVKOD13,LEVKOD14,LEVKOD15,LEVKOD16,LEVKOD17,LEVKOD18,LEVKOD19,LEVKOD20,LEVKOD21,LEVKOD22,LEVKOD23,LEVKOD24 FROM tagalk").Rows)
            {
                for (int i = 1; i <= 24; i++)
                {
                    string levkod = sor["LEVKOD" + i.ToString()].ToString();
                    if (levkod != "")
                    {
                        levktghList.Add(levkod);
                    }
                }
            }
            // An empty table only shows a message. The loop below then has nothing to do, and the
            // import goes on.
            DataTable tabla = Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM levonas");
            if (tabla.Rows.Count == 0)
            {
                Hibauzenet("Nem lehet megnyitni vagy üres az UJTB levonás tábláját!");
            }

            foreach (DataRow sor in tabla.Rows)
            {
                if (levktghList.Contains(sor["LEVKOD"].ToString()))
                {
                    Levonas levonas = new Levonas();

                    // The code is parsed by KonvertalInt with the given label for messages, and a
                    // null result becomes deduction code 0.
                    levonas.LEVAZON = KonvertalInt(sor["LEVKOD"].ToString(), "Levonás törzs kód", 0) ?? 0;
                    levonas.LEVNEV = Levag(sor["LEVNEV"].ToString(), "LEVNEV", levonas);
                    levonas.BRUNET = Levag(sor["BRU_NET"].ToString(), "BRUNET", levonas);
                    // The comparison to "I" is already a bool, so the int round-trip has no
                    // effect: "I" gives true and any other value, including "i" or "", gives
                    // false.
                    levonas.ADOACSOKK = (sor["ADOACSOKK"].ToString() == "I" ? 1 : 0) != 0;
                    levonas.KIFKORLAT = false;
                    levonas.ADLAPSOR = Levag(sor["ADLAPSOR2"].ToString(), "ADLAPSOR", levonas);
                    // The tax-sheet row taken from ADLAPSOR2 is translated again by ujKileposor of
                    // the previous-year import form. Levag must run first, because it receives the
                    // field name "ADLAPSOR".
                    levonas.ADLAPSOR = AdatokAtveteleElozoEvForm.ujKileposor(levonas.ADLAPSOR);
                    levonas.MILLAPRA = (sor["MILLAPRA"].ToString() == "I" ? 1 : 0) != 0;
                    levonas.BIRVEGZ = (sor["BIRVEGZ"].ToString() == "I" ? 1 : 0) != 0;
                    levonas.MODDATE = DateTime.Now;
                    levonas.MODNEV = Globalis.Felhasznalo.Nev;

                    // The record is not added here. It goes to TorzsEllenorzese with its
                    // master-data type, the target set and a Hungarian label used in messages.
                    TorzsEllenorzese(Allando.TorzsTipus.Levonas, levonas, Adatbazis.DB.DbForintBer.Levonas, "levonás");
                }
            }
        }

        /// <summary>
        /// Adds every KATATOR row, with no code filter and no TorzsEllenorzese call, straight into
        /// the given company's NemMaganszemely collection. These rows are saved only together with
        /// that company.
        /// </summary>
        private void AtveszNemMaganszemelyek(ref VALLAL vallalat)
        {
            foreach (DataRow sor in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM KATATOR").Rows)
            {
                NemMaganszemely nemMaganszemely = new NemMaganszemely();
                // A KATAKOD that gives null from KonvertalInt is stored as code 0.
                nemMaganszemely.Kod = KonvertalInt(sor["KATAKOD"].ToString(), "nem magánszemélyek adatai kód", 0) ?? 0;
                nemMaganszemely.Nev = Levag(sor["KATANEV"].ToString(), "KATANEV", nemMaganszemely);
                nemMaganszemely.Tipus = Levag(sor["KATATIP"].ToString(), "KATATIP", nemMaganszemely);
                nemMaganszemely.Adoszam = Levag(sor["KATAADOSZ"].ToString(), "KATAADOSZ", nemMaganszemely);
                nemMaganszemely.Iranyitoszam = Levag(sor["IRSZAM"].ToString(), "IRSZAM", nemMaganszemely);
                nemMaganszemely.Helyseg = Levag(sor["HELYSEG"].ToString(), "HELYSEG", nemMaganszemely);
                nemMaganszemely.KozteruletNeve = Levag(sor["UTCA"].ToString(), "UTCA", nemMaganszemely);
                // The street type is converted like the company's main address, with false as the
                // second argument.
                nemMaganszemely.KozteruletJellege = KonvertalUtca(sor["KOZTER"].ToString(), false);
                nemMaganszemely.Hazszam = Levag(sor["HAZSZAM"].ToString(), "HAZSZAM", nemMaganszemely);
                nemMaganszemely.Epulet = Levag(sor["EPULET"].ToString(), "EPULET", nemMaganszemely);
                nemMaganszemely.Lepcsohaz = Levag(sor["LEPCSO"].ToString(), "LEPCSO", nemMaganszemely);
                nemMaganszemely.Emelet = Levag(sor["EMELET"].ToString(), "EMELET", nemMaganszemely);
                nemMaganszemely.Ajto = Levag(sor["AJTO"].ToString(), "AJTO", nemMaganszemely);
                nemMaganszemely.MODDATE = DateTime.Now;
                nemMaganszemely.MODNEV = Globalis.Felhasznalo.Nev;

                vallalat.NemMaganszemely.Add(nemMaganszemely);
            }
        }

        /// <summary>
        /// Reads BIZTOSIT from the folder in the path text box, not from vallalatPath, and imports
        /// all rows without filtering by code.
        /// </summary>
        private void AtveszBiztositok()
        {
            foreach (DataRow sor in Segedeszkoz.BeolvasDFBTable(eleresiUtTextBox.Text, "select * FROM BIZTOSIT").Rows)
            {
                Biztosito biztosito = new Biztosito();
                // A null code from KonvertalInt is stored as 0.
                biztosito.Azon = KonvertalInt(sor["BIZTOSKOD"].ToString(), "biztosítók adatai kód", 0) ?? 0;
                biztosito.Nev = Levag(sor["BIZTOSNEV"].ToString(), "BIZTOSNEV", biztosito);
                biztosito.IRSZAM = Levag(sor["BIRSZAM"].ToString(), "BIRSZAM", biztosito);
                biztosito.HELYSEG = Levag(sor["BHELYSEG"].ToString(), "BHELYSEG", biztosito);
                biztosito.KOZTNEV = Levag(sor["BUTCA"].ToString(), "BKOZTER", biztosito);
                biztosito.KOZTER = KonvertalUtca(sor["BKOZTER"].ToString(), false);
                biztosito.HAZSZAM = Levag(sor["BHAZSZAM"].ToString(), "BHAZSZAM", biztosito);
                biztosito.EPULET = Levag(sor["BEPULET"].ToString(), "BEPULET", biztosito);
                biztosito.LEPCSO = Levag(sor["BLEPCSO"].ToString(), "BLEPCSO", biztosito);
                biztosito.EMELET = Levag(sor["BEMELET"].ToString(), "BEMELET", biztosito);
                biztosito.AJTO = Levag(sor["BAJTO"].ToString(), "BAJTO", biztosito);
                biztosito.MODDATE = DateTime.Now;
                biztosito.MODNEV = Globalis.Felhasznalo.Nev;

                // Each insurer goes through TorzsEllenorzese with the insurer master-data type.
                TorzsEllenorzese(Allando.TorzsTipus.Biztosito, biztosito, Adatbazis.DB.DbForintBer.Biztosito, "biztosítók adatai");
            }
        }

        /// <summary>
        /// Imports every nemrend row. Unlike deductions and supplements, no tagalk code list limits
        /// which rows are taken.
        /// </summary>
        private void AtveszNemRendszeres()
        {
            DataTable tabla = Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM nemrend");
            // As with deductions, an empty table only gives a message, and nothing is imported.
            if (tabla.Rows.Count == 0)
            {
                Hibauzenet("Nem lehet megnyitni vagy üres az UJTB nem rendszeres juttatás tábláját!");
            }

            foreach (DataRow sor in tabla.Rows)
            {
                NemRend nemrend = new NemRend();
                nemrend.NEMRAZ = KonvertalInt(sor["NEMRKOD"].ToString(), "Nem rendszeres juttatás törzs kód", 0) ?? 0;
                nemrend.NEMRNEV = Levag(sor["NEMRNEV"].ToString(), "NEMRNEV", nemrend);
                // The tax-sheet row comes from ADLAPSOR3 and is translated by ujKileposor after
                // Levag, in the same way as for deductions.
                nemrend.ADLAPSOR = Levag(sor["ADLAPSOR3"].ToString(), "ADLAPSOR", nemrend);
                nemrend.ADLAPSOR = AdatokAtveteleElozoEvForm.ujKileposor(nemrend.ADLAPSOR);
                // The flag is inverted: any value other than "X", including empty, marks the
                // payment as not claimable for the allowance.
                nemrend.Anyak4GyermekNEMErvenyesitheto = sor["NEGYGYX"].ToString() != "X";
                nemrend.SZOCHOKOT = (sor["TBKOT3"].ToString() == "I" ? 1 : 0) != 0;
                nemrend.NYJKOT = (sor["NYJKOT3"].ToString() == "I" ? 1 : 0) != 0;
                // The TB contribution obligation is copied from the pension-contribution flag, not
                // from TBKOT3.
                nemrend.TbJarulekKoteles = nemrend.NYJKOT == true;
                string jelleg = sor["NEMRJELL"].ToString();
                // The nature code must equal the Azon of an entry in Allando.NemRendszJelleg. An
                // unknown code or an empty one shows a message and becomes Egyeb0.
                if (!new Allando.NemRendszJelleg().ToList().Any(l => l.Azon == jelleg) || jelleg == "")
                {
                    Hibauzenet("Nem érvényes vagy üres a " + nemrend.NEMRAZ + " kódú nem rendszeres juttatás jellege, az alapértelmezett EGYÉB lett beállítva!");
                    jelleg = Allando.NemRendszJelleg.Egyeb0;                    
                }
                nemrend.NEMRJELL = jelleg;
                // KONV08 is always blank for imported records.
                nemrend.KONV08 = "";
                // The OEP code is the lower-cased name, so "Jutalom" gives "jutalom".
                nemrend.OEPKod = nemrend.NEMRNEV.ToLower();
                nemrend.MODDATE = DateTime.Now;
                nemrend.MODNEV = Globalis.Felhasznalo.Nev;

                TorzsEllenorzese(Allando.TorzsTipus.NemRendszeresJovedelem, nemrend, Adatbazis.DB.DbForintBer.NemRend, "nem rendszeres juttatás");
            }
        }

        /// <summary>
        /// Works like the deduction import, but reads the supplement codes POTKOD1..POTKOD9 from
        /// every tagalk row. Only potlek rows whose POTKOD appears among them are converted and
        /// passed to TorzsEllenorzese.
        /// </summary>
        private void AtveszBerpotlek()
        {
            var potlKtghList = new List<string>();
            foreach (DataRow sor in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select POTKOD1,POTKOD2,POTKOD3,POTKOD4,POTKOD5,POTKOD6,POTKOD7,POTKOD8,POTKOD9 FROM tagalk").Rows)
            {
                for (int i = 1; i <= 9; i++)
                {
                    string potkod = sor["POTKOD" + i.ToString()].ToString();
                    if (potkod != "")
                    {
                        potlKtghList.Add(potkod);
                    }
                }
            }
            DataTable tabla = Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM potlek");
            if (tabla.Rows.Count == 0)
            {
                Hibauzenet("Nem lehet megnyitni vagy üres az UJTB bérpótlék tábláját!");
            }

            foreach (DataRow sor in tabla.Rows)
            {
                if (potlKtghList.Contains(sor["POTKOD"].ToString()))
                {
                    POTLEK potlek = new POTLEK();
                    potlek.POTAZON = KonvertalInt(sor["POTKOD"].ToString(), "bérpótlék törzs kód", 0) ?? 0;
                    potlek.POTNEV = Levag(sor["POTNEV"].ToString(), "POTNEV", potlek);

                    string potljell = sor["POTLJELL"].ToString();
                    // The old numeric nature codes 0, 1 and 2 map to the Egyeb0, Tulora1 and
                    // Muszakpotlek2 constants. Any other value, including empty, shows a message
                    // and falls back to Egyeb0.
                    if (potljell == "0")
                    {
                        potljell = Allando.BerpotlekJelleg.Egyeb0;
                    }
                    else if (potljell == "1")
                    {
                        potljell = Allando.BerpotlekJelleg.Tulora1;
                    }
                    else if (potljell == "2")
                    {
                        potljell = Allando.BerpotlekJelleg.Muszakpotlek2;
                    }
                    else
                    {
                        Hibauzenet("Nem érvényes vagy üres a " + potlek.POTAZON + " kódú bérpótlék jellege, az alapértelmezett EGYÉB lett beállítva!");
                        potljell = Allando.BerpotlekJelleg.Egyeb0;
                    }
                    potlek.POTLJELL = potljell;

                    string tavdijba = sor["TAVDIJ13"].ToString();
                    // An empty value or "N" gets the NemSzamit0 constant parsed as an int. Every
                    // other value goes through KonvertalInt with 0 passed as its third argument.
                    if (tavdijba == "" || tavdijba == "N")
                    {
                        potlek.TAVDIJBA = int.Parse(Allando.BerpotlekTavolletTipus.NemSzamit0);
                    }
                    else
                    {
                        potlek.TAVDIJBA = KonvertalInt(sor["TAVDIJ13"].ToString(), "bérpótlék távolléti díjba beszámít", 0);
                    }
                    // TAVDIJSP compares directly to "I"; the other flags below use the same test
                    // in a longer form.
                    potlek.TAVDIJSP = sor["TAVDIJSP"].ToString() == "I";
                    potlek.TAVDTTBE = (sor["TAVDTTBE"].ToString() == "I" ? 1 : 0) != 0;
                    potlek.TULORABA = (sor["TULORABA"].ToString() == "I" ? 1 : 0) != 0;
                    potlek.EUTUL48 = (sor["EUTUL48"].ToString() == "I" ? 1 : 0) != 0;

                    string mod = sor["POTMOD"].ToString();
                    // The calculation mode must match an Azon in Allando.BerpotlekSzamitasModja.
                    // An unknown or empty mode shows a message and becomes FixOsszeg1.
                    if (!new Allando.BerpotlekSzamitasModja().ToList().Any(l => l.Azon == mod) || mod == "")
                    {
                        Hibauzenet("Nem érvényes vagy üres a " + potlek.POTAZON + " kódú bérpótlék számítási módja, az alapértelmezett FIX ÖSSZEG lett beállítva!");
                        mod = Allando.BerpotlekSzamitasModja.FixOsszeg1;
                    }
                    potlek.POTMOD = mod;

                    // The multiplier goes through KonvertalShort with 0 as its third argument.
                    // Unlike the company's MAXTORA, a null or zero result here gets no
                    // replacement.
                    potlek.POTSZORZO = KonvertalShort(sor["POTSZORZO"].ToString(), "bérpótlék szorzó", 0);
                    // Only an exact "X" in TULOMOD sets the overtime-under-100 flag.
                    potlek.Tulora100AlattAltMunkarend = sor["TULOMOD"].ToString() == "X";
                    potlek.MODDATE = DateTime.Now;
                    potlek.MODNEV = Globalis.Felhasznalo.Nev;

                    TorzsEllenorzese(Allando.TorzsTipus.Berpotlek, potlek, Adatbazis.DB.DbForintBer.POTLEK, "bérpótlék");
                }
            }
        }
    }
}

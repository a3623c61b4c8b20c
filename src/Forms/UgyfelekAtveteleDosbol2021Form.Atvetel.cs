/*
 * Converts rows from the old dBase tables into new entity objects for the import form. Text fields
 * are trimmed and cut to the target column length, and numbers and dates are parsed with culture
 * fallbacks. Every converter reports a bad value through Hibauzenet, which adds a row to the error
 * grid tagged with the person being processed. It then returns null or empty instead of throwing,
 * so one bad field does not stop the import. The person helpers build a SZEMELY with its
 * dependants and qualification. The employment helpers re-read that employment's tagalk row and
 * pass each old master-data code through TorzsUjKod, which relies on azonCsereLista as it stands
 * when called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Az UJTB átvétel közös segédei: az UJTB (dBase) mezők konverziója, a szövegek levágása, a törzskódok cseréje,
    /// valamint a személy és a jogviszony altábláinak átvétele.
    /// </summary>
    public partial class UgyfelekAtveteleDosbol2021Form
    {
        #region Konverziók

        /// <summary>Szám a dBase mezőből (a Jet a számot a gép formátumában adja szövegként); üres: null; minimum alatt vagy hibás: hibaüzenet és null.</summary>
        private decimal? KonvertalDecimal(string ertek, string mezo, decimal? minimum = null)
        {
            // Null and whitespace both count as empty, so a blank dBase field yields null without
            // an error row.
            ertek = (ertek ?? "").Trim();
            if (ertek == "") return null;
            decimal ret;
            // The machine's culture is tried first and the invariant culture only if that fails,
            // so a value the current culture accepts is never reread with the other separator
            // rules.
            if (!decimal.TryParse(ertek, NumberStyles.Any, CultureInfo.CurrentCulture, out ret)
                && !decimal.TryParse(ertek, NumberStyles.Any, CultureInfo.InvariantCulture, out ret))
            {
                Hibauzenet("Nem érvényes szám (" + mezo + ": " + ertek + "), üres lett beállítva!");
                return null;
            }
            // The minimum is inclusive: with minimum 0, "0" is kept while "-1" becomes null with
            // an error row.
            if (minimum.HasValue && ret < minimum.Value)
            {
                Hibauzenet("Nem lehet kisebb " + minimum.Value.ToString() + "-nál/nél (" + mezo + ": " + ertek + "), üres lett beállítva!");
                return null;
            }
            return ret;
        }

        /// <summary>
        /// Parses through KonvertalDecimal, so the same emptiness, culture and minimum rules apply,
        /// then rejects fractions; a parsed 3.00 gives 3 while 3.5 gives null with an error row.
        /// </summary>
        private int? KonvertalInt(string ertek, string mezo, int? minimum = null)
        {
            decimal? szam = KonvertalDecimal(ertek, mezo, minimum);
            if (!szam.HasValue) return null;
            // Checking the range before casting keeps the explicit decimal-to-int cast from
            // throwing an OverflowException.
            if (szam.Value != decimal.Truncate(szam.Value) || szam.Value > int.MaxValue || szam.Value < int.MinValue)
            {
                Hibauzenet("Nem érvényes egész szám (" + mezo + ": " + ertek + "), üres lett beállítva!");
                return null;
            }
            return (int)szam.Value;
        }

        /// <summary>
        /// Narrows KonvertalInt's result; the short minimum widens implicitly to int?, and a value
        /// such as 40000 is reported as too large and becomes null.
        /// </summary>
        private short? KonvertalShort(string ertek, string mezo, short? minimum = null)
        {
            int? szam = KonvertalInt(ertek, mezo, minimum);
            if (!szam.HasValue) return null;
            if (szam.Value > short.MaxValue || szam.Value < short.MinValue)
            {
                Hibauzenet("Túl nagy szám (" + mezo + ": " + ertek + "), üres lett beállítva!");
                return null;
            }
            return (short)szam.Value;
        }

        /// <summary>Dátum a dBase mezőből (a Jet dátumként adja, vagy ÉÉÉÉHHNN szöveg); üres: null; hibás: hibaüzenet és null.</summary>
        private DateTime? KonvertalDatum(string ertek, string mezo)
        {
            ertek = (ertek ?? "").Trim();
            if (ertek == "") return null;
            DateTime ret;
            // The compact year-month-day form is tried first, e.g. "20210315" gives 15 March 2021;
            // any other text falls back to the current culture, then the invariant one.
            if (DateTime.TryParseExact(ertek, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ret)
                || DateTime.TryParse(ertek, CultureInfo.CurrentCulture, DateTimeStyles.None, out ret)
                || DateTime.TryParse(ertek, CultureInfo.InvariantCulture, DateTimeStyles.None, out ret))
            {
                // Any time part is dropped, so only the calendar day is stored.
                return ret.Date;
            }
            Hibauzenet("Nem érvényes dátum (" + mezo + ": " + ertek + "), üres lett beállítva!");
            return null;
        }

        /// <summary>Rövid (év, hónap: ÉÉÉÉHH) dátum: a hónap első napja; teljes dátumot is elfogad.</summary>
        private DateTime? KonvertalRovidDatum(string ertek, string mezo)
        {
            ertek = (ertek ?? "").Trim();
            DateTime ret;
            // A six-character value such as "202103" becomes 1 March 2021; anything else,
            // including an eight-digit full date or an invalid six-digit value, goes through
            // KonvertalDatum with its error reporting.
            if (ertek.Length == 6 && DateTime.TryParseExact(ertek, "yyyyMM", CultureInfo.InvariantCulture, DateTimeStyles.None, out ret))
                return ret;
            return KonvertalDatum(ertek, mezo);
        }

        /// <summary>A közterület jellege (utca, út, tér …); a levelezési címé lehet üres, a többié nem.</summary>
        private string KonvertalUtca(string ertek, bool levelezesiCim)
        {
            ertek = (ertek ?? "").Trim();
            // An empty value is only reported, not replaced: the empty string is still returned
            // and the import continues.
            if (ertek == "" && !levelezesiCim)
            {
                Hibauzenet("Üres a közterület jellege, ellenőrizze a címet!");
            }
            return ertek;
        }

        /// <summary>A jogviszony költséghelye: a cég átvett költséghelyei közül a régi kódú (KTGHELY.Kod) azonosítója.</summary>
        private int? KonvertalKoltseghelyKod(string ertek, VALLAL vallalat)
        {
            ertek = (ertek ?? "").Trim();
            if (ertek == "") return null;
            // Matches the trimmed old code against the company's cost centres already in
            // vallalat.KTGHELY, so they must be there before this is called; with duplicate codes
            // the first match wins.
            KTGHELY ktghely = vallalat.KTGHELY.FirstOrDefault(k => (k.Kod ?? "").Trim() == ertek);
            if (ktghely == null)
            {
                Hibauzenet("Nem található a " + ertek + " kódú költséghely, a jogviszony költséghelye üres lett!");
                return null;
            }
            // The new entity key is returned, not the old code.
            return ktghely.KTGHELYAZON;
        }

        /// <summary>Az alkalmazás minősége (a 08-as bevallás NYENYI kódjai); ismeretlen kód: hibaüzenet és üres.</summary>
        private string KonvertalAlkalmazasMinosege(string ertek, string foglalkozasJellege)
        {
            ertek = (ertek ?? "").Trim();
            if (ertek == "") return "";
            int kod;
            // The code must be an integer present in CSVReader.NYENYI; otherwise an error row is
            // added and an empty string returned.
            if (!int.TryParse(ertek, out kod) || !CSVReader.NYENYI.Any(n => n.NYENYIAZ == kod))
            {
                Hibauzenet("Nem érvényes az alkalmazás minősége kód (" + ertek + "), üres lett beállítva!");
                return "";
            }
            // Zero-padded to two digits, so "8" and "08" both give "08".
            return kod.ToString("D2");
        }

        #endregion

        /// <summary>
        /// A szöveg az új tábla oszlopának hosszára vágva (az oszlop hossza a DBForintBerModel szerint); ha le kellett vágni, hibaüzenet.
        /// szokozLevagas: a dBase mezők kitöltő szóközei is lemennek.
        /// </summary>
        private string Levag(string ertek, string oszlopNev, EntityObject entityObject, bool szokozLevagas = false)
        {
            // Without szokozLevagas the text, including any dBase padding, is measured as it is.
            string res = ertek ?? "";
            if (szokozLevagas) res = res.Trim();
            // The limit is looked up by entity type and new column name, so oszlopNev must name
            // the new column (e.g. LIRSZAM), not the dBase field (TIRSZAM).
            int maxHossz = entityObject.GetMaxLengthFromDBForintber(oszlopNev);
            if (res.Length > maxHossz)
            {
                Hibauzenet("A " + entityObject.GetType().Name + " adattábla " + oszlopNev + " oszlopa túl hosszú volt, a szöveg vége le lett vágva!");
                // For example, 45 characters into a 40-character column keep the first 40 and add
                // one error row.
                res = res.Left(maxHossz);
            }
            return res;
        }

        /// <summary>
        /// A régi (UJTB) törzskód új kódja: az átvételkor egyeztetett csere (azonCsereLista) szerint, ennek híján a mostani törzsben
        /// ugyanilyen kódú elem. Hamis, ha a kód üres, ha az elemet nem vettük át, vagy ha nincs ilyen kód.
        /// </summary>
        private bool TorzsUjKod(string regiKod, string cimke, Allando.TorzsTipus tipus, out int? ujKod)
        {
            ujKod = null;
            regiKod = (regiKod ?? "").Trim();
            if (regiKod == "") return false;
            // The old code must be an integer; a non-numeric code is reported by KonvertalInt and
            // also yields false.
            int? kod = KonvertalInt(regiKod, cimke + " kód");
            if (!kod.HasValue) return false;

            // An explicit mapping of the same master-data type takes priority; if several match,
            // only the first is used.
            var csere = azonCsereLista.Where(a => a.Tipus == tipus && a.cserelendoAzonosito == kod.Value).ToList();
            if (csere.Count > 0)
            {
                ujKod = csere.First().ujAzonosito;
                // A mapping without a new identifier marks an item that was not imported, so it is
                // reported and the code is dropped.
                if (!ujKod.HasValue)
                    Hibauzenet("A " + regiKod + " kódú " + cimke + " nem lett átvéve, a jogviszonyhoz sem kerül!");
                return ujKod.HasValue;
            }

            // Without a mapping, the old code is kept unchanged only if the current master table
            // of that type has an item with that code; e.g. deduction code 5 with no mapping stays
            // 5 when such a deduction exists.
            if (SorOsszehasonlito.TorzsTabla(tipus).Any(e => SorOsszehasonlito.TorzsKod(e, tipus) == kod.Value))
            {
                ujKod = kod;
                return true;
            }
            Hibauzenet("Nem található a " + regiKod + " kódú " + cimke + " a törzsben, a jogviszonyhoz nem kerül!");
            return false;
        }

        #region Személy

        /// <summary>
        /// Builds a new SZEMELY from a tagalk row; meglevoSzemely only decides whether the
        /// reminders are added.
        /// </summary>
        private SZEMELY AtveszSzemely(DataRow row, SZEMELY meglevoSzemely)
        {
            SZEMELY szemely = new SZEMELY();
            // The tax number is cut to 10 characters without an error row, unlike the fields going
            // through Levag.
            szemely.ADOAZON = row["SZEMSZAM"].ToString().Left(10);
            szemely.TITULUS = Levag(row["GROF"].ToString(), "TITULUS", szemely, true);
            szemely.VEZNEV = Levag(row["VEZNEV"].ToString(), "VEZNEV", szemely, true);
            szemely.UTONEV = Levag(row["UTONEV"].ToString(), "UTONEV", szemely, true);
            szemely.ETITULUS = Levag(row["EGROF"].ToString(), "ETITULUS", szemely, true);
            szemely.EVEZNEV = Levag(row["EVEZNEV"].ToString(), "EVEZNEV", szemely, true);
            szemely.EUTONEV = Levag(row["EUTONEV"].ToString(), "EUTONEV", szemely, true);
            szemely.LVEZNEV = Levag(row["LVEZNEV"].ToString(), "LVEZNEV", szemely, true);
            szemely.LUTONEV = Levag(row["LUTONEV"].ToString(), "LUTONEV", szemely, true);
            szemely.AVEZNEV = Levag(row["AVEZNEV"].ToString(), "AVEZNEV", szemely, true);
            szemely.AUTONEV = Levag(row["AUTONEV"].ToString(), "AUTONEV", szemely, true);
            szemely.SZULHELY = Levag(row["SZULHELY"].ToString(), "SZULHELY", szemely, true);
            szemely.SZULIDO = KonvertalDatum(row["SZULIDO"].ToString(), "Születési idő");
            string neme = row["NEME"].ToString().Trim();
            // Both numeric and letter codes are accepted: "1" or "F" gives true, "2" or "N" gives
            // false, and anything else leaves it null.
            szemely.NEME = neme == "1" || neme == "F" ? true : neme == "2" || neme == "N" ? false : (bool?)null;

            szemely.IRSZAM = Levag(row["IRSZAM"].ToString(), "IRSZAM", szemely, true);
            szemely.HELYSEG = Levag(row["HELYSEG"].ToString(), "HELYSEG", szemely, true);
            szemely.UTCA = Levag(row["UTCA"].ToString(), "UTCA", szemely, true);
            szemely.KOZTNEV = Levag(row["KOZTNEV"].ToString(), "KOZTNEV", szemely, true);
            // The main address must have a street type, so an empty one is reported.
            szemely.KOZTER = KonvertalUtca(row["KOZTER"].ToString(), false);
            szemely.HAZSZAM = Levag(row["HAZSZAM"].ToString(), "HAZSZAM", szemely, true);
            szemely.EPULET = Levag(row["EPULET"].ToString(), "EPULET", szemely, true);
            szemely.LEPCSO = Levag(row["LEPCSO"].ToString(), "LEPCSO", szemely, true);
            szemely.EMELET = Levag(row["EMELET"].ToString(), "EMELET", szemely, true);
            szemely.AJTO = Levag(row["AJTO"].ToString(), "AJTO", szemely, true);

            // tartózkodási (levelezési) cím
            szemely.LEVVAN = row["VANTARTH"].ToString().Trim() == "I" || row["VANTARTH"].ToString().Trim() == "X";
            // The dBase T… fields fill the new L… columns, and LEVVAN is set for "I" or "X"; the
            // street name comes from TUTCA into LKOZTNEV.
            szemely.LIRSZAM = Levag(row["TIRSZAM"].ToString(), "LIRSZAM", szemely, true);
            szemely.LHELYSEG = Levag(row["THELYSEG"].ToString(), "LHELYSEG", szemely, true);
            szemely.LKOZTNEV = Levag(row["TUTCA"].ToString(), "LKOZTNEV", szemely, true);
            // Here an empty street type is allowed without an error row.
            szemely.LKOZTER = KonvertalUtca(row["TKOZTER"].ToString(), true);
            szemely.LHAZSZAM = Levag(row["THAZSZAM"].ToString(), "LHAZSZAM", szemely, true);
            szemely.LEPULET = Levag(row["TEPULET"].ToString(), "LEPULET", szemely, true);
            szemely.LLEPCSO = Levag(row["TLEPCSO"].ToString(), "LLEPCSO", szemely, true);
            szemely.LEMELET = Levag(row["TEMELET"].ToString(), "LEMELET", szemely, true);
            szemely.LAJTO = Levag(row["TAJTO"].ToString(), "LAJTO", szemely, true);

            szemely.TAJ = Levag(row["TAJ"].ToString(), "TAJ", szemely, true);
            szemely.NYUGTSZ = Levag(row["NYUGTSZ"].ToString(), "NYUGTSZ", szemely, true);
            // Pension code, citizenship and EKHO maximum go through their own converters, each
            // receiving already trimmed text.
            szemely.NYUGDKOD = KonvertalNyugKod08(row["NYUGKOD13"].ToString().Trim());
            szemely.NyugdijasIdoszakKezdet = KonvertalDatum(row["NYUGIDOK"].ToString(), "Nyugdíjas időszak kezdete");
            szemely.NyugdijasIdoszakVeg = KonvertalDatum(row["NYUGIDOV"].ToString(), "Nyugdíjas időszak vége");
            // These flags count as set for "I" or "X", while Diak below accepts only "I".
            szemely.NyugdijasIdoszakSzuneteltetes = row["NYUGSZUN"].ToString().Trim() == "I" || row["NYUGSZUN"].ToString().Trim() == "X";
            szemely.EGTTagallambanBiztositott = row["EGTEKHO"].ToString().Trim() == "I" || row["EGTEKHO"].ToString().Trim() == "X";
            szemely.ALLAMPOLG = KonvertalAllampolgarsag(row["ALLAMPOLG"].ToString().Trim());
            szemely.EKHOMaximum = KonvertalEKHOMaximum(row["EKHOHAT"].ToString().Trim());
            szemely.Diak = row["EGYHALLG"].ToString().Trim() == "I";
            szemely.BANKSZ = Levag(row["BANKSZ95"].ToString(), "BANKSZ", szemely, true);
            szemely.EMAIL = Levag(row["EMAIL"].ToString(), "EMAIL", szemely, true);
            szemely.TELEFON = Levag(row["TELEFON"].ToString(), "TELEFON", szemely, true);

            // The spouse type defaults to none and becomes Hazastars1 when any of the spouse's tax
            // number, surname or given name is filled.
            szemely.HazasTTipus = Allando.HazastarsTipus.Nincs0;
            szemely.HazasTVezeteknev = Levag(row["HAZASVNEV"].ToString(), "HazasTVezeteknev", szemely, true);
            szemely.HazasTUtonev = Levag(row["HAZASUNEV"].ToString(), "HazasTUtonev", szemely, true);
            szemely.HazasTAdoazonosito = row["HAZASAZON"].ToString().Trim().Left(10);
            if (szemely.HazasTAdoazonosito.NotNullOrEmpty() || szemely.HazasTVezeteknev.NotNullOrEmpty() || szemely.HazasTUtonev.NotNullOrEmpty())
                szemely.HazasTTipus = Allando.HazastarsTipus.Hazastars1;

            szemely.MODDATE = DateTime.Now;
            szemely.MODNEV = Globalis.Felhasznalo.Nev;

            // az emlékeztetők csak az új személyhez kerülnek (a meglévőével csak összehasonlítjuk)
            if (meglevoSzemely == null)
            {
                // There are two reminder slots, EMLEKD/EMLEKSZ and EMLEKD2/EMLEKSZ2; a reminder is
                // created when either its date or its text is filled.
                for (int i = 1; i <= 2; i++)
                {
                    string sorszam = i == 1 ? "" : "2";
                    DateTime? datum = KonvertalDatum(row["EMLEKD" + sorszam].ToString(), "Emlékeztető dátuma");
                    string szoveg = row["EMLEKSZ" + sorszam].ToString().Trim();
                    if (datum.HasValue || szoveg != "")
                    {
                        EMLEKEZ emlekezteto = new EMLEKEZ();
                        // A reminder that has text but no date gets Segedeszkoz.HonapEleje(1) as
                        // its date.
                        emlekezteto.EMLEKD = datum ?? Segedeszkoz.HonapEleje(1);
                        // No trimming is requested from Levag because the text was trimmed when
                        // read.
                        emlekezteto.EMLEKSZ = Levag(szoveg, "EMLEKSZ", emlekezteto);
                        szemely.EMLEKEZ.Add(emlekezteto);
                    }
                }
            }
            return szemely;
        }

        /// <summary>
        /// A személy eltartottjai (UJTB ELTART tábla, a személy adóazonosítójával): ELTARTOTT sorok, a havi eltartotti kódok
        /// (eltartottKodokCache, a mentés után kapott ELTARTAZ szerint) és a nyilatkozat dátumai.
        /// </summary>
        private void AtveszEltartottak(ref SZEMELY szemely)
        {
            // Both dates are reset for each person, so the values found below belong only to this
            // person; MinValue remains when no row has a valid date.
            eltartottNyilatkozatValtozasDatum = DateTime.MinValue;
            eltartottNyilatkozatNyilatkozatDatum = DateTime.MinValue;
            // Dependants are matched on FeldolgozottSzemelyAdoszam, not on the passed person, so
            // that field must hold the current person's tax number before this is called.
            DataTable tabla = Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM ELTART WHERE SZEMSZAM = '" + SqlSzoveg(FeldolgozottSzemelyAdoszam) + "'");

            var kodok = new List<KeyValuePair<ELTARTOTT, string[]>>();
            foreach (DataRow sor in tabla.Rows)
            {
                ELTARTOTT eltartott = new ELTARTOTT();
                eltartott.VNEV = Levag(sor["ELTVNEV"].ToString(), "VNEV", eltartott, true);
                eltartott.KNEV = Levag(sor["ELTKNEV"].ToString(), "KNEV", eltartott, true);
                eltartott.ADOAZON = sor["ELTADOAZ"].ToString().Trim().Left(10);
                eltartott.TAJ = Levag(sor["ELTTAJ"].ToString(), "TAJ", eltartott, true);
                eltartott.SZULIDO = KonvertalDatum(sor["ELTSZULID"].ToString(), "Eltartott születési ideje");
                eltartott.MODDATE = DateTime.Now;
                eltartott.MODNEV = Globalis.Felhasznalo.Nev;
                szemely.ELTARTOTT.Add(eltartott);

                // The twelve codes ELTKOD01..ELTKOD12 fill indexes 0..11; a code not among the
                // Allando.EltartottTipus values becomes NemSzamit0, with an error row only when it
                // was not empty.
                string[] haviKodok = new string[12];
                for (int i = 0; i < 12; i++)
                {
                    string kod = sor["ELTKOD" + (i + 1).ToString("D2")].ToString().Trim();
                    if (!new Allando.EltartottTipus().ToList().Any(l => l.Azon == kod))
                    {
                        if (kod != "")
                            Hibauzenet("Nem érvényes eltartotti kód (" + eltartott.VNEV + " " + eltartott.KNEV + ", " + (i + 1) + ". hó), kedvezménybe nem számít lett beállítva!");
                        kod = Allando.EltartottTipus.NemSzamit0;
                    }
                    haviKodok[i] = kod;
                }
                kodok.Add(new KeyValuePair<ELTARTOTT, string[]>(eltartott, haviKodok));

                DateTime? valtozas = KonvertalDatum(sor["VALTDAT"].ToString(), "Eltartotti nyilatkozat változás dátuma");
                // Across all dependant rows the latest valid date of each kind is kept: of two
                // rows, the later date wins.
                if (valtozas.HasValue && valtozas.Value > eltartottNyilatkozatValtozasDatum) eltartottNyilatkozatValtozasDatum = valtozas.Value;
                DateTime? nyilatkozat = KonvertalDatum(sor["NYILDAT"].ToString(), "Eltartotti nyilatkozat dátuma");
                if (nyilatkozat.HasValue && nyilatkozat.Value > eltartottNyilatkozatNyilatkozatDatum) eltartottNyilatkozatNyilatkozatDatum = nyilatkozat.Value;
            }

            if (kodok.Count > 0)
            {
                // Saving happens only when there was at least one dependant; afterwards each new
                // row's ELTARTAZ keys its twelve monthly codes in the cache.
                Adatbazis.DB.SaveDB(true, true, false);
                foreach (var elem in kodok)
                    eltartottKodokCache[elem.Key.ELTARTAZ] = elem.Value;
            }
        }

        /// <summary>Az iskolai végzettség (tagalk ISKKSH) a személy bármely jogviszonyáról.</summary>
        private void AtveszVegzettsegek(ref SZEMELY szemely, string szemszam)
        {
            // The first non-empty ISKKSH in the order the driver returns wins; if none is filled,
            // the person's ISKVEGZ is left unchanged.
            foreach (DataRow sor in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select ISKKSH FROM tagalk WHERE SZEMSZAM = '" + SqlSzoveg(szemszam) + "'").Rows)
            {
                string iskvegz = sor["ISKKSH"].ToString().Trim();
                if (iskvegz != "")
                {
                    szemely.ISKVEGZ = Levag(iskvegz, "ISKVEGZ", szemely);
                    return;
                }
            }
        }

        #endregion

        #region Jogviszony altáblái

        /// <summary>A jogviszony tagalk sora (adóazonosító, foglalkoztatás jellege és módja szerint) a megadott oszlopokkal.</summary>
        private DataRow JogviszonySor(string oszlopok, string szemszam, string fojel, string fomeny)
        {
            DataTable tabla = Segedeszkoz.BeolvasDFBTable(vallalatPath, "select " + oszlopok + " FROM tagalk WHERE SZEMSZAM = '" + SqlSzoveg(szemszam)
                + "' AND FOGJEL = '" + SqlSzoveg(fojel) + "' AND FOMENY = '" + SqlSzoveg(fomeny) + "'");
            // When several rows share tax number, FOGJEL and FOMENY, only the first is used; null
            // means there is no such employment.
            return tabla.Rows.Count == 0 ? null : tabla.Rows[0];
        }

        /// <summary>
        /// Builds a column list, e.g. Oszlopok("POTKOD", 3) gives "POTKOD1,POTKOD2,POTKOD3".
        /// </summary>
        private static string Oszlopok(string nev, int db)
        {
            return string.Join(",", Enumerable.Range(1, db).Select(i => nev + i.ToString()));
        }

        /// <summary>
        /// A jogviszony levonásai (tagalk LEVKOD1..24). Az „átutalás levonáskódja” mezőben megadott kódú levonás nem levonás:
        /// a jogviszony bérfizetési módja átutalásos lesz, a számlaszám a személy bankszámlaszáma.
        /// </summary>
        private void AtveszJogviszonyLevonas(JOGVISZONY jogviszony, string szemszam, string fojel, string fomeny, SZEMELY szemely)
        {
            // Cash becomes the default only when no payment method is set, and it is set before
            // the row is read, so it holds even when no tagalk row is found.
            if (jogviszony.BERFIZMOD.NullOrEmpty())
                jogviszony.BERFIZMOD = Allando.BerfizetesModja.Keszpenz1;
            DataRow sor = JogviszonySor(Oszlopok("LEVKOD", 24), szemszam, fojel, fomeny);
            if (sor == null) return;
            // An empty transfer code on the form turns off the transfer check, so every code is
            // treated as a deduction.
            string atutalasKod = AtutalLevonasKodTextBox.Text.Trim();
            // Sorrend counts only imported deductions, so codes in slots 1, 3 and 7 that all map
            // get orders 1, 2 and 3, with no gaps.
            int sorrend = 0;
            for (int i = 1; i <= 24; i++)
            {
                string kod = sor["LEVKOD" + i.ToString()].ToString().Trim();
                if (kod == "") continue;
                if (atutalasKod != "" && kod == atutalasKod)
                {
                    // The bank-account check reads szemely.BANKSZ, so the person must already have
                    // been filled from its row.
                    jogviszony.BERFIZMOD = Allando.BerfizetesModja.Atutalas2;
                    if (szemely.BANKSZ.NullOrEmpty())
                        Hibauzenet("Átutalásos bérfizetés, de a személynek nincs bankszámlaszáma!");
                    continue;
                }
                int? ujKod;
                if (TorzsUjKod(kod, "levonás", Allando.TorzsTipus.Levonas, out ujKod))
                {
                    JOGLEVON levonas = new JOGLEVON();
                    levonas.LEVAZON = ujKod.Value;
                    levonas.Sorrend = ++sorrend;
                    jogviszony.JOGLEVON.Add(levonas);
                }
            }
        }

        /// <summary>A jogviszony tagalk sorának oszlop1..db törzskódjai, az új kódjukra cserélve (a nem átvehetők kimaradnak).</summary>
        private IEnumerable<int> JogviszonyTorzsKodok(string oszlop, int db, string cimke, Allando.TorzsTipus tipus, string szemszam, string fojel, string fomeny)
        {
            // The method is lazily evaluated: nothing is read and no error row is written until
            // the caller enumerates, and each TorzsUjKod failure reports during enumeration.
            DataRow sor = JogviszonySor(Oszlopok(oszlop, db), szemszam, fojel, fomeny);
            if (sor == null) yield break;
            for (int i = 1; i <= db; i++)
            {
                int? ujKod;
                if (TorzsUjKod(sor[oszlop + i.ToString()].ToString(), cimke, tipus, out ujKod))
                    yield return ujKod.Value;
            }
        }

        /// <summary>A jogviszony bérpótlékai (tagalk POTKOD1..9).</summary>
        private void AtveszJogviszonyBerpotlek(JOGVISZONY jogviszony, string szemszam, string fojel, string fomeny)
        {
            // An allowance already on the employment, or repeated in two slots, is added only
            // once.
            foreach (int kod in JogviszonyTorzsKodok("POTKOD", 9, "bérpótlék", Allando.TorzsTipus.Berpotlek, szemszam, fojel, fomeny))
                if (!jogviszony.JOGPOTLEK.Any(p => p.POTAZON == kod))
                    jogviszony.JOGPOTLEK.Add(new JOGPOTLEK { POTAZON = kod });
        }

        /// <summary>A jogviszony egyéb juttatásai (tagalk KTGKOD1..9).</summary>
        private void AtveszJogviszonyEgyebJuttatas(JOGVISZONY jogviszony, string szemszam, string fojel, string fomeny)
        {
            // Duplicates are skipped the same way, by EGYEBAZ.
            foreach (int kod in JogviszonyTorzsKodok("KTGKOD", 9, "egyéb juttatás", Allando.TorzsTipus.EgyebJuttatas, szemszam, fojel, fomeny))
                if (!jogviszony.JOGEJUT.Any(p => p.EGYEBAZ == kod))
                    jogviszony.JOGEJUT.Add(new JOGEJUT { EGYEBAZ = kod });
        }

        /// <summary>A jogviszony TB ellátásai (tagalk ELLKOD1..6).</summary>
        private void AtveszJogviszonyTBEllatas(JOGVISZONY jogviszony, string szemszam, string fojel, string fomeny, SZEMELY szemely)
        {
            // Duplicates are skipped by ELLAZON.
            foreach (int kod in JogviszonyTorzsKodok("ELLKOD", 6, "TB ellátás", Allando.TorzsTipus.TBellatas, szemszam, fojel, fomeny))
                if (!jogviszony.JOGTBELL.Any(p => p.ELLAZON == kod))
                    jogviszony.JOGTBELL.Add(new JOGTBELL { ELLAZON = kod });
        }

        #endregion
    }
}

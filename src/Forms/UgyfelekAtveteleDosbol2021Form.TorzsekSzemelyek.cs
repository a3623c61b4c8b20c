/*
 * Imports a company's records from tables read through Segedeszkoz.BeolvasDFBTable at vallalatPath
 * into the DB.DbForintBer entity model: other-benefit and social-insurance-benefit master rows,
 * cost centres, and people with their employment relations. The benefit importers keep only the
 * codes listed in the tagalk table, build one entity per kept row and pass it to TorzsEllenorzese.
 * That method either reuses an existing master row, adds a new one, or asks the user, and records
 * the old-to-new ID pair in the shared azonCsereLista. The person importer walks the tagalk rows
 * ticked in SzemelyGridView and finds or creates each person. It checks each new relation against
 * the rules, takes its payroll data and saves after every row while driving the main form's
 * progress bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Ber.Adatbazis;
using ClassExtensions;
using System.Data;
using System.Data.Objects.DataClasses;


namespace Ber
{
    public partial class UgyfelekAtveteleDosbol2021Form : OsForm
    {
        #region ugyfelek_atvetele

        /// <summary>
        /// Imports ktgter rows whose KTGKOD is among the KTGKOD1..KTGKOD9 codes of any tagalk row,
        /// converting flags, amounts and enum-like codes into an EGYEBJUT before handing it to
        /// TorzsEllenorzese.
        /// </summary>
        private void AtveszEgyebJuttatas()
        {
            #region Jogosultsag
            // Codes from all tagalk rows are pooled; duplicates are harmless because the list is
            // only used with Contains.
            List<string> jogosultKodok = new List<string>();
            foreach (DataRow row in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select KTGKOD1,KTGKOD2,KTGKOD3,KTGKOD4,KTGKOD5,KTGKOD6,KTGKOD7,KTGKOD8,KTGKOD9 FROM tagalk").Rows)
            {
                // Empty slots are skipped, so an empty KTGKOD in ktgter can never match.
                for (int i = 1; i <= 9; i++)
                {
                    string kod = row["KTGKOD" + i].ToString();
                    if (kod != "")
                        jogosultKodok.Add(kod);
                }
            }
            #endregion

            DataTable ejTablaInfo = Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM ktgter");
            // Only a message; the method goes on, and with zero rows the loop below simply does
            // nothing.
            if (ejTablaInfo.Rows.Count == 0)
                Hibauzenet("Nem lehet megnyitni vagy üres az UJTB egyéb juttatás tábláját!");

            foreach (DataRow row in ejTablaInfo.Rows)
            {
                //Csak azokat vegyem ha jogosult
                if (jogosultKodok.Contains(row["KTGKOD"].ToString()))
                {
                    string innen;
                    EGYEBJUT ej = new EGYEBJUT();
                    // A null conversion result becomes code 0 through the ?? fallback.
                    ej.EGYEBAZ = KonvertalInt(row["KTGKOD"].ToString(), "egyéb juttatás törzs kód", 0) ?? 0;
                    ej.EGYEBNEV = Levag(row["KTGNEV"].ToString(), "EGYEBNEV", ej, true);
                    ej.ADLAPSOR = Levag(row["ADLAPSOR"].ToString(), "ADLAPSOR", ej, true);
                    // The value is first cut by Levag and then rewritten by ujKileposor; the
                    // 08-row mapping further down tests the rewritten value, not the raw column.
                    ej.ADLAPSOR = AdatokAtveteleElozoEvForm.ujKileposor(ej.ADLAPSOR);
                    // Flag columns become true only on the exact letter tested; empty or any other
                    // text gives false.
                    ej.SZOCHOKOT = row["TBKOT"].ToString() == "I" ? true : false;
                    ej.NYJKOT = row["NYJKOT"].ToString() == "I" ? true : false;
                    ej.TAPIGNR = row["TAPIGNR"].ToString() == "R" ? true : false;
                    ej.SzochjJuttatasokUtaniMunkaltatoKoteles = row["EUHKOT"].ToString() == "I" ? true : false;
                    ej.SzochjMaganszemelyKoteles = row["EUH14KOT"].ToString() == "I" ? true : false;
                    ej.SZJAMerteke = KonvertalDecimal(row["ADOMERT"].ToString(), "egyéb juttatás SZJA mértéke", 0);
                    // Inverted flag: "X" gives false and every other value, including empty, gives
                    // true.
                    ej.Anyak4GyermekNEMErvenyesitheto = row["NEGYGYX"].ToString() == "X" ? false : true;
                    ej.NemEredmenyezFoglalk = false;
                    ej.LevonhatoSzazalek = KonvertalDecimal(row["ADOKOTSZ"].ToString(), "egyéb juttatás levonható %", 0);
                    ej.LevonhatoFT = KonvertalDecimal(row["ADOKOTFT"].ToString(), "egyéb juttatás levonható Ft", 0);
                    ej.EUROradij = KonvertalDecimal(row["NEMETEUR"].ToString(), "EURO óradíj", 0);

                    // Only these two exact stored amounts are replaced by Allando.MinimalBer(1);
                    // for example ADOKOTFT 167400 ends up as that value, while 170000 is kept as
                    // read.
                    if (ej.LevonhatoFT == 161000)
                        ej.LevonhatoFT = Allando.MinimalBer(1);
                    if (ej.LevonhatoFT == 167400)
                        ej.LevonhatoFT = Allando.MinimalBer(1);

                    ej.LevonhatoEUR = KonvertalDecimal(row["ARUEURO"].ToString(), "egyéb juttatás levonható Euró", 0);
                    ej.HaviBerenKivuli = row["TERM25EH"].ToString() == "H" ? true : false;
                    ej.KifizetendoOsszegben = row["TERMJUT"].ToString() == "I" ? true : false;

                    //számítási mód
                    innen = row["OSSZEVON"].ToString();
                    // Codes "2" and "3" share one mode; anything outside "1".."7", including
                    // empty, falls to the else branch below.
                    if (innen == "1")// SZJA alap részévé kell átcsoportosítani
                        ej.SzamitasiMod = Allando.EgyebjutSzamitasiMod.Osszevon1;
                    else if (innen == "2" || innen == "3")//nem adómentes, nem ADOALAPRÉSZÉVÉ TEVŐ juttatásnak minősül adózás szempontjából
                        ej.SzamitasiMod = Allando.EgyebjutSzamitasiMod.NemOsszevon2;
                    else if (innen == "4")//nem I, nem adómentes, nem ADOALAPRÉSZÉVÉ TEVŐ juttatás
                        ej.SzamitasiMod = Allando.EgyebjutSzamitasiMod.NemPenzbeli3;
                    else if (innen == "5")//nem I, nem penzbeli juttatáz, felszolgálási díj
                        ej.SzamitasiMod = Allando.EgyebjutSzamitasiMod.FelszolgalasiDij4;
                    else if (innen == "6")//adómentes  P (Ekhotv35§(2)
                        ej.SzamitasiMod = Allando.EgyebjutSzamitasiMod.Ekho5;
                    else if (innen == "7")//adómentes   ADOMENTES
                        ej.SzamitasiMod = Allando.EgyebjutSzamitasiMod.Adomentes6;
                    else
                    {
                        // The bad code is reported with the benefit's converted code and then
                        // forced to Osszevon1, so every benefit leaves with a valid mode.
                        Hibauzenet(String.Concat("Nem érvényes vagy üres a ", ej.EGYEBAZ.ToString(), " kódú egyéb juttatás számítási módja, az alapértelmezett ÖSSZEVONANDÓ lett beállítva!"));
                        ej.SzamitasiMod = Allando.EgyebjutSzamitasiMod.Osszevon1;
                    }

                    // LevonasAlapja is true only for Osszevon1, whether that mode was read or set
                    // as the fallback above.
                    if (ej.SzamitasiMod==Allando.EgyebjutSzamitasiMod.Osszevon1)
                    {
                        ej.LevonasAlapja = true;
                    }
                    else
                    {
                        ej.LevonasAlapja = false;
                    }

                    // BERENKIV is read only for NemPenzbeli3; a value outside "1".."4" leaves
                    // TermeszetbeniTipus as the new entity had it, while every other mode gets
                    // EgyesMeghatarozott3.
                    if (ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3)
                    {
                        innen = row["BERENKIV"].ToString();
                        if (innen == "1")
                            ej.TermeszetbeniTipus = Allando.TermeszetbeniTipus.BerenKivuli1;
                        else if (innen == "2")
                            ej.TermeszetbeniTipus = Allando.TermeszetbeniTipus.SZEPKartya2;
                        else if (innen == "3")
                            ej.TermeszetbeniTipus = Allando.TermeszetbeniTipus.EgyesMeghatarozott3;
                        else if (innen == "4")
                            ej.TermeszetbeniTipus = Allando.TermeszetbeniTipus.Egyeb4;
                    }
                    else
                        ej.TermeszetbeniTipus = Allando.TermeszetbeniTipus.EgyesMeghatarozott3;

                    // The read limit is then remapped for three exact amounts; for example
                    // TERM25FT 400000 is stored as 225000 and 135000 as 75000, any other value is
                    // kept.
                    ej.BerenKivuliErthatFT = KonvertalDecimal(row["TERM25FT"].ToString(), "egyéb juttatás béren kívüli rész értékhatár Ft", 0);
                    if (ej.BerenKivuliErthatFT == 265000)
                        ej.BerenKivuliErthatFT = 150000;
                    else if (ej.BerenKivuliErthatFT == 400000)
                        ej.BerenKivuliErthatFT = 225000;
                    else if (ej.BerenKivuliErthatFT == 135000)
                        ej.BerenKivuliErthatFT = 75000;

                    ej.BerenKivuliErthatSzaz = KonvertalDecimal(row["TERM25SZ"].ToString(), "egyéb juttatás béren kívüli rész értékhatár %", 0);

                    // Return codes "97", "98" and "99" all collapse to Sor_401; each matched code
                    // moves into N08Sor and clears ADLAPSOR, while unmatched codes keep ADLAPSOR
                    // and get an empty N08Sor.
                    innen = ej.ADLAPSOR;
                    if (innen == "97" || innen == "98" || innen == "99")
                    {
                        ej.N08Sor = Allando.Egyebjut08Sor.Sor_401;
                        ej.ADLAPSOR = null;
                    }
                    else if (innen == "404")
                    {
                        ej.N08Sor = Allando.Egyebjut08Sor.Sor_404;
                        ej.ADLAPSOR = null;
                    }
                    else if (innen == "406")
                    {
                        ej.N08Sor = Allando.Egyebjut08Sor.Sor_406;
                        ej.ADLAPSOR = null;
                    }
                    else if (innen == "403")
                    {
                        ej.N08Sor = Allando.Egyebjut08Sor.Sor_403;
                        ej.ADLAPSOR = null;
                    }
                    else
                        ej.N08Sor = "";

                    // The insurer is set only when TorzsUjKod succeeds and the resulting ID exists
                    // in the Biztosito table; otherwise Biztosito stays unset.
                    int? ujKod;
                    if (TorzsUjKod(row["BIZTOSITO"].ToString(), "biztosító", Allando.TorzsTipus.Biztosito, out ujKod))
                    {
                        var bizto = DB.DbForintBer.Biztosito.FirstOrDefault(b => b.Azon == ujKod);
                        if (bizto != null)
                        {
                            ej.Biztosito = ujKod;
                        }
                    }

                    ej.MODDATE = DateTime.Now;
                    ej.MODNEV = Globalis.Felhasznalo.Nev;

                    // The entity is not saved here; TorzsEllenorzese decides whether it is
                    // matched, added or mapped to a chosen row.
                    TorzsEllenorzese(Allando.TorzsTipus.EgyebJuttatas, ej, DB.DbForintBer.EGYEBJUT, "egyéb juttatás");
                }
            }

        }

        /// <summary>
        /// Imports TBELL rows whose ELLKOD is among the ELLKOD1..ELLKOD6 codes of any tagalk row,
        /// validating the coded fields against Allando lists and the TAVOK table before
        /// TorzsEllenorzese.
        /// </summary>
        private void AtveszTBEllatas()
        {
            #region Jogosultsag
            // Same pooling as for other benefits: every non-empty slot of every tagalk row is
            // accepted, duplicates included.
            List<string> jogosultKodok = new List<string>();
            foreach (DataRow row in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select ELLKOD1,ELLKOD2,ELLKOD3,ELLKOD4,ELLKOD5,ELLKOD6 FROM tagalk").Rows)
            {
                for (int i = 1; i <= 6; i++)
                {
                    string kod = row["ELLKOD" + i].ToString();
                    if (kod != "")
                        jogosultKodok.Add(kod);
                }
            }
            #endregion

            // An empty table only triggers the message; processing continues with no rows.
            DataTable tbTablaInfo = Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM TBELL");
            if (tbTablaInfo.Rows.Count == 0)
                Hibauzenet("Nem lehet megnyitni vagy üres az UJTB TB ellátás tábláját!");

            foreach (DataRow row in tbTablaInfo.Rows)
            {
                //Csak azokat vegyem ha jogosult
                if (jogosultKodok.Contains(row["ELLKOD"].ToString()))
                {
                    string mod;
                    int tavokAzonosito;
                    string jelleg;
                    TBELLATAS tb = new TBELLATAS()
                    {
                        ELLAZON = KonvertalInt(row["ELLKOD"].ToString(), "TB ellátás törzs kód", 0) ?? 0,
                    };
                    tb.ELLNEV = Levag(row["ELLNEV"].ToString(), "ELLNEV", tb, true);
                    tb.ELLNYJ = row["ELLNYJ"].ToString() == "I" ? true : false;

                    mod = row["ELLADO"].ToString();
                    // The SZJA mode must be one of the Azon values of Allando.TBellSZJAKoteles,
                    // and empty is rejected separately; both cases fall back to Nem0.
                    if (!new Allando.TBellSZJAKoteles().ToList().Any(l => l.Azon == mod)
                        || mod == string.Empty)
                    {
                        Hibauzenet("Nem érvényes vagy üres a " + tb.ELLAZON.ToString() + " kódú TB ellátás SZJA mód mezője, az alapértelmezett NEM lett beállítva!");
                        mod = Allando.TBellSZJAKoteles.Nem0;
                    }

                    tb.ELLADO = mod;

                    tb.BEVKOD = Levag(row["BEVKOD"].ToString(), "BEVKOD", tb, true);

                    tavokAzonosito = 0;
                    string v = row["ELLTAVOK"].ToString();
                    // Three outcomes: empty stays empty silently, text that is not an integer or
                    // has no TAVOK row is reported and emptied, and a valid one is stored from the
                    // parsed int, so "07" becomes "7".
                    if (v == "")
                    {
                        tb.TAVOKAZON = "";
                    }
                    else if (!int.TryParse(v, out tavokAzonosito) || DB.DbForintBer.TAVOK.FirstOrDefault(t => t.TAVOKAZ == tavokAzonosito) == null)
                    {
                        Hibauzenet("Nem érvényes a " + tb.ELLAZON.ToString() + " kódú TB ellátás távollét azonosító mezője, az alapértelmezett ÜRES lett beállítva!");
                        tb.TAVOKAZON = "";
                    }
                    else
                    {
                        // Reached only when TryParse succeeded and a TAVOK row with that TAVOKAZ
                        // exists.
                        tb.TAVOKAZON = tavokAzonosito.ToString();
                    }

                    tb.EBJHSOR = Levag(row["EBJHSOR"].ToString(), "EBJHSOR", tb, true);

                    jelleg = row["TAPPJELL"].ToString();
                    // Unlike the SZJA mode, an empty nature code is accepted silently; only a
                    // non-empty code missing from Allando.TBellTappenzJellege is reported and
                    // emptied.
                    if (!new Allando.TBellTappenzJellege().ToList().Any(l => l.Azon == jelleg) && jelleg != string.Empty)
                    {
                        Hibauzenet("Nem érvényes a " + tb.ELLAZON.ToString() + " kódú TB ellátás jelleg mezője, az alapértelmezett ÜRES lett beállítva!");
                        jelleg = "";
                    }

                    tb.TAPPJELL = jelleg;

                    tb.MODDATE = DateTime.Now;
                    tb.MODNEV = Globalis.Felhasznalo.Nev;

                    // Matching, adding or mapping of the built row is left to TorzsEllenorzese, as
                    // for other benefits.
                    TorzsEllenorzese(Allando.TorzsTipus.TBellatas, tb, DB.DbForintBer.TBELLATAS, "TB ellátás");
                }
            }
        }

        /// <summary>
        /// Appends one new KTGHELY per KTGHELY row to the company's collection without looking for
        /// existing entries with the same Kod and without saving.
        /// </summary>
        private void AtveszKoltseghely(ref VALLAL vallalat)
        {
            foreach (DataRow row in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM KTGHELY").Rows)
            {
                KTGHELY var = new KTGHELY();
                var.KTGNEV = Levag(row["KTGNEV"].ToString(), "KTGNEV", var, true);
                var.Kod = Levag(row["KTGHELY"].ToString(), "KTGHELY", var, true);
                var.KSHTelepulesAzon = Levag(row["KSHTELEPUL"].ToString(), "KSHTELEPUL", var, true);
                var.MODDATE = DateTime.Now;
                var.MODNEV = Globalis.Felhasznalo.Nev;

                // Persisting is left to a later DB.SaveDB call made by the caller's flow.
                vallalat.KTGHELY.Add(var);
            }
        }

        /// <summary>
        /// Decides how one imported master row maps onto the existing rows in lehetosegek and
        /// records the old-to-new ID pair in azonCsereLista: a stored TorzsKodSzotar mapping wins,
        /// then an exact match, then adding or a user choice.
        /// </summary>
        private void TorzsEllenorzese(Allando.TorzsTipus tipus, EntityObject viszgalando, IEnumerable<EntityObject> lehetosegek, string hibauzenetCimke)
        {
            // Old code of the incoming row, read per master type through
            // SorOsszehasonlito.TorzsKod.
            int regiKod = SorOsszehasonlito.TorzsKod(viszgalando, tipus);
            // Becomes false when any existing row already uses the same code; the loop does not
            // stop early but the result is the same.
            bool kodIsHozzaAdhato = true;
            foreach (var sor in lehetosegek)
            {
                int sorKod = SorOsszehasonlito.TorzsKod(sor, tipus);
                if (sorKod == regiKod)
                {
                    kodIsHozzaAdhato = false;
                }
            }

            // A saved old-to-new mapping for the same type and old code is reused directly, with
            // no comparison and no prompt.
            TorzsKodSzotar cserelendo = DB.DbForintBer.TorzsKodSzotar.FirstOrDefault(t => t.TorzsTipus == (int)tipus && t.RegiAzon == regiKod);

            if (cserelendo != null)
            {
                Visszatoltes.AzonCsere var = new Visszatoltes.AzonCsere()
                {
                    Tipus = tipus,
                    cserelendoAzonosito = cserelendo.RegiAzon,
                    ujAzonosito = cserelendo.UjAzon,
                };
                azonCsereLista.Add(var);
                return;
            }

            // Compares the incoming row with every existing row; each result carries the number of
            // differing fields in kulonbsegekSzama.
            SorOsszehasonlito sorOA = new SorOsszehasonlito(viszgalando, lehetosegek);

            List<SorOsszehasonlito.HasonlitasEredmeny> eredmenyek = sorOA.Hasonlit(false, tipus);

            // The Count check must come first because Min on an empty sequence throws
            // InvalidOperationException; the || short-circuit avoids it. A minimum above zero
            // means no existing row is identical.
            if (lehetosegek.Count() == 0 || eredmenyek.Min(e => e.kulonbsegekSzama) > 0)
            {
                Visszatoltes.AzonCsere var = new Visszatoltes.AzonCsere();
                var.Tipus = tipus;
                // Example: existing codes 1, 2 and 3 and an incoming code 5 that matches none, so
                // it is added and 5 maps to the new ID; an incoming code 2 with a different name
                // cannot keep its code, so the user decides.
                if (kodIsHozzaAdhato)
                {
                    int ujAzon = Visszatoltes.HozzaadTorzsBejegyzes(viszgalando, tipus, azonCsereLista);
                    var.cserelendoAzonosito = regiKod;
                    var.ujAzonosito = ujAzon;
                }
                else
                {
                    // The comparison form lets the user add the row, map it to a chosen existing
                    // row, or do neither.
                    SorOsszehasonlitForm osszehasonlitGrid = new SorOsszehasonlitForm(viszgalando, lehetosegek, tipus, true);
                    // This form is disabled while the popup runs and enabled again only after
                    // VarAmigKeszenlesz returns.
                    this.Enabled = false;
                    OsForm.PopupFormBeallitas(osszehasonlitGrid, OsForm.MegjelenitesiMod.Lentrol, false, true);
                    osszehasonlitGrid.VarAmigKeszenlesz();
                    this.Enabled = true;
                    // The old ID comes from the popup's eredetiAzon here, not from regiKod as in
                    // the automatic add branch.
                    var.cserelendoAzonosito = osszehasonlitGrid.eredetiAzon;
                    if (osszehasonlitGrid.akcio == SorOsszehasonlitForm.Akcio.Hozzaad)
                    {
                        int ujAzon = Visszatoltes.HozzaadTorzsBejegyzes(viszgalando, tipus, azonCsereLista);
                        var.ujAzonosito = ujAzon;
                        Hibauzenet("Új " + hibauzenetCimke + " elem lett a törzshöz hozzáadva " + ujAzon.ToString() + " kóddal!");
                    }
                    else if (osszehasonlitGrid.akcio == SorOsszehasonlitForm.Akcio.Cserel)
                    {
                        var.ujAzonosito = osszehasonlitGrid.ujAzon;
                    }
                    else
                    {
                        // Neither add nor replace leaves the mapping without a new ID, but the
                        // pair is still recorded.
                        var.ujAzonosito = null;
                    }
                }

                azonCsereLista.Add(var);
            }
            else
            {
                // Several existing rows can be identical; the first one in result order is used as
                // the target.
                var egyeznekTableKulcsaval = eredmenyek.Where(e => e.kulonbsegekSzama == 0);
                if (egyeznekTableKulcsaval.Count() != 0)
                {
                    //több sor is lehet amire ráillik
                    SorOsszehasonlito.HasonlitasEredmeny elso = egyeznekTableKulcsaval.First();
                    Visszatoltes.AzonCsere var = new Visszatoltes.AzonCsere();
                    var.Tipus = tipus;
                    var.cserelendoAzonosito = SorOsszehasonlito.TorzsKod(viszgalando, tipus);
                    // Old and new IDs both come from TorzsKod, so the imported code maps onto the
                    // matched row's code.
                    var.ujAzonosito = SorOsszehasonlito.TorzsKod(elso.sor, tipus);
                    azonCsereLista.Add(var);
                }
            }
        }
        

        /// <summary>
        /// Vagy Egyéni vállalkozás vagy Őstermelő
        /// (nem szabad átfednie, ha 2 jogviszony nem EGYÉB jogviszony
        /// </summary>
        private void AtveszSzemelyek(ref VALLAL vallalat)
        {
            // Rows come in FOGJEL order, and one person can appear on several rows, one per
            // employment relation.
            string Sql = "select SZEMSZAM,VEZNEV,UTONEV,GROF,EVEZNEV,EUTONEV,EGROF,LVEZNEV,LUTONEV,AVEZNEV,AUTONEV,SZULHELY,SZULIDO,NEME,IRSZAM,HELYSEG,UTCA,KOZTNEV,KOZTER,HAZSZAM,EPULET,LEPCSO,EMELET,AJTO,TAJ,NYUGTSZ,NYUGKOD13,NYUGIDOK,NYUGIDOV,NYUGSZUN,EGTEKHO,ALLAMPOLG,ISKKSH,HATMSZER,BANKSZ95,EKHOHAT,EGYHALLG,EMLEKSZ,EMLEKD,EMLEKSZ2,EMLEKD2,HAZASVNEV,HAZASUNEV,HAZASAZON, VANTARTH,TIRSZAM,THELYSEG,TUTCA,TKOZTER,THAZSZAM,TEPULET,TLEPCSO,TEMELET,TAJTO,EMAIL,TELEFON,FOGJEL,FOMENY,BELEPES,KILEPES,KILEPOK,UTMUNKNAP,FEOR,FEOR93,MUNKAKOR,HUZAMTOL,HUZAMIG,HUZAMOK,TELJ_RESZ,NAPKEZD,NAPVEG,ELTERO,KERETHO,KIFNAP,BERFORM,HAVIBER,ORABER,KTGNYIL,FIZETADOT,MASHOLTAG,TVADOSZAM,TVELNEV,MASHOL36,ONALLSZAZ,OSTNEMH,OSTMAGAS,OSTHAVI,RSZMKEDV,RSZMKEZD,EGYHAZI,REHABK,REHABKTOL,REHABKIG,KARRHID,KARRHKEZD,KARRHVEGE,TAVDIJNAP,TAVDIJORA,IALAPSZAB,ALAPSZAB,SZABELEV,SZABGYER,SZABTAN,SZABEGY,NYENYALK,OSTERMIG,CSALGAZD,REGSZAM,MGADOSZ,MEGJ1,MEGJ2,KERETKEZD,SZAKMTEBE,KUTAK,KATAS,KUTAKD,VZONAD,GYEDSZC,GYEDSZCD,GYEDSZCZ,VZONA,TARTAKD,TARTAK,NEMEKHO,PFKEZD,VANEUHOZZ,JARFOGYAT,FOGYATJK,FOGYATJV,VESZMKOR,KEDV55,MINJARAL,EKHOHAT,KATAS,BERMOD13,MKEPCS,EGYSZFOGL,EFMASALL,PK97MOD,KOZCELU,KULFDOLG,KULFDTOL,KULFDIG,ISKSZOV,OSZTFOGL,JELJC,JELJCDAT,HETIMIDO,VJMUNKV,HALLGMSZ,KTGHELY,SZEMSZAM,BEDOLG,SZOCSZOV,SZOCSZOVD,NOLENDBER,SZABAREGY,DOKIJEL,DOKIJELD,GYEDMELLK,GYEDMELLV,GYESMELLK,GYESMELLV,EKHOT33C,SZOCHO457,KOZFOGL,KOZFOGLMK,FEOR9,MGSZC,EFGARBER,ELSOHAZK,ELSOHAZV,ELSOHAZFT,GYERKAT01,GYERKAT02,GYERKAT03,GYERKAT04,GYERKAT05,GYERKAT06,GYERKAT07,GYERKAT08,GYERKAT09,GYERKAT10,GYERKAT11,GYERKAT12,CSJKNEM01,CSJKNEM02,CSJKNEM03,CSJKNEM04,CSJKNEM05,CSJKNEM06,CSJKNEM07,CSJKNEM08,CSJKNEM09,CSJKNEM10,CSJKNEM11,CSJKNEM12,VARAND1K,VARAND1V,MAGZAT1,VARAND2K,VARAND2V,MAGZAT2,ELSOHVNEV,ELSOHUNEV,ELSOHADOA,ELSOHVDAT,GYERKJV01,GYERKJV02,GYERKJV03,GYERKJV04,GYERKJV05,GYERKJV06,GYERKJV07,GYERKJV08,GYERKJV09,GYERKJV10,GYERKJV11,GYERKJV12,OSTMAGNEV,NOCSALK, NYUGSZOV,KIVAMINJAR,HIVSPORT,VEDETT,VEDETTD,VEDETTZ,GYEDSZCIG,GYEDSZCHO,OSTJNKOT,FEJLFOGL,NEGYGYK,NEGYGYV,OROKBEK,OROKBEV,NOMINTBAK,NOMINTBAV,NOMINTBOK,T485teaor,FELIR,SZKT3A5B,SZKMSZER FROM tagalk ORDER BY FOGJEL";
            DataTable sqlTable = Segedeszkoz.BeolvasDFBTable(vallalatPath, Sql);
            
            // The bar's maximum is the total row count, including rows that are later skipped.
            Program.foForm.progressBar.Maximum = sqlTable.Rows.Count;
            Program.foForm.progressBar.Value = 0;
            Program.foForm.progressBar.Visible = true;

            foreach (DataRow row in sqlTable.Rows)
            {
                #region Személy és Jogviszony
                // A row is handled only if the grid has a row tagged with SZEMSZAM, FOGJEL and
                // BELEPES concatenated as text.
                DataGridViewRow gridrow = (SzemelyGridView.FindRowTag(row["SZEMSZAM"].ToString() + row["FOGJEL"].ToString() + row["BELEPES"].ToString()));
                if (gridrow != null)
                {
                    // Only rows the user ticked in the KELL column are imported.
                    if ((bool)gridrow.Cells["KELL"].FormattedValue)
                    {
                        // People are matched by the Left(10) cut of SZEMSZAM against ADOAZON, so
                        // rows sharing that cut share one SZEMELY.
                        string adoszam = row["SZEMSZAM"].ToString().Left(10);
                        JOGVISZONY jogviszonyForSzemely = null;
                        bool? konzisztensjogviszony = true;
                        
                        FeldolgozottSzemelyNev = (row["GROF"] + " " + row["VEZNEV"] + " " + row["UTONEV"]);
                        FeldolgozottSzemelyAdoszam = row["SZEMSZAM"].ToString();
                        // With the checkbox ticked, no person or relation is created:
                        // jogviszonyForSzemely stays null and konzisztensjogviszony stays true, so
                        // AtveszSzamfejtesiAdatok is called with a null relation.
                        if (!this.CsakSzamfejtAdatokChBox.Checked)
                        {
                            // The lookup is in the company's in-memory collection, so a person
                            // added by an earlier row is found for later rows.
                            SZEMELY var = vallalat.SZEMELY.FirstOrDefault(sz => sz.ADOAZON == adoszam);
                            if (var == null)
                            {
                                var = AtveszSzemely(row, null);
                                vallalat.SZEMELY.Add(var);
                                AtveszEltartottak(ref var);
                                AtveszVegzettsegek(ref var, row["SZEMSZAM"].ToString());
                                // A new person, with dependents and education, is saved before its
                                // relation is built and checked.
                                DB.SaveDB(true, true, false);
                            }
                            else
                            {
                                // For a known person the data from this row is rebuilt and
                                // compared, ignoring the listed key and audit fields; Compare's
                                // non-empty result names the first differing field, which is only
                                // reported.
                                string elteroMezo = AtveszSzemely(row, var).Compare(var, new List<string>() { "ISKVEGZ", "SZEMELYAZ", "MODDATE", "MODNEV", "VAzon" });
                                if (elteroMezo != "")
                                {
                                    Hibauzenet("A személynek több jogviszonya van különböző alapadatokkal kitöltve. Ellenőrizze a személy adatait! (az első különböző mező: " + elteroMezo + ")");
                                }
                            }

                            // The relation is built for this person but joins var.JOGVISZONY only
                            // if every check below passes.
                            jogviszonyForSzemely = AtveszJogviszony(row, var);

                            #region Ellenorzesek
                            konzisztensjogviszony = true;
                            if (jogviszonyForSzemely.KILEPES.HasValue)
                            {
                                // The cutoff is HonapVege(12, null) moved back one year; a
                                // relation that ended on or before that day is dropped.
                                DateTime tavalyiEvVege = Segedeszkoz.HonapVege(12, null).AddYears(-1);
                                if (jogviszonyForSzemely.KILEPES.Value <= tavalyiEvVege)
                                {
                                    Hibauzenet("A kilépés dátuma a tavalyi számfejtési évre esik, a jogviszony nem kerül átvételre");
                                    konzisztensjogviszony = false;
                                }
                            }

                            // Simplified employment needs an end date; without one the relation is
                            // dropped.
                            if (!jogviszonyForSzemely.KILEPES.HasValue && jogviszonyForSzemely.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                            {
                                Hibauzenet("Nincs kilépés dátum (egyszerűsített foglalkoztatás esetén kötelező),a jogviszony nem kerül átvételre.");
                                konzisztensjogviszony = false;
                            }

                            //vagy egyéni vagy őstermelő
                            if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2 || vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
                            {
                                if (jogviszonyForSzemely.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                                {
                                    // In an Egyeni2 or Ostermelo3 company only one person may hold
                                    // Ostermelo_Vallakozo1 relations; the search spans all
                                    // people's relations, and the same person may hold several.
                                    bool masikSzemelynekVan = vallalat.SZEMELY.SelectMany(sz => sz.JOGVISZONY)
                                        .Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                                        .Where(j => j.SZEMELYAZ != var.SZEMELYAZ)
                                        .Any();
                                    if (masikSzemelynekVan)
                                    {
                                        Hibauzenet("Egyéni vállalkozásban csak egy személyhez tartozhat vállalkozói vagy mg. őstermelői jogviszony,ezt a jogviszony nem lehet a személyhez rendelni!");
                                        konzisztensjogviszony = false;
                                    }
                                }
                            }

                            // Relations of nature Egyeb5 skip the overlap rule entirely.
                            if (jogviszonyForSzemely.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Egyeb5)
                            {
                                foreach (JOGVISZONY jj in var.JOGVISZONY)
                                {
                                    // Only other relations of the same person are compared, told
                                    // apart by JOGAZON.
                                    if (jogviszonyForSzemely == null || jogviszonyForSzemely.JOGAZON != jj.JOGAZON)
                                    {
                                        if (Szamfejtes.TipusJellegbol(jj.FoglalkozasJellege) == Szamfejtes.TipusJellegbol(jogviszonyForSzemely.FoglalkozasJellege))
                                        {
                                            // Same type via TipusJellegbol plus either the same
                                            // FOGMOD or a type of Egyeb counts as a conflict
                                            // candidate.
                                            if (jj.FOGMOD == jogviszonyForSzemely.FOGMOD
                                                || Szamfejtes.TipusJellegbol(jogviszonyForSzemely.FoglalkozasJellege) == Szamfejtes.Tipus.Egyeb)
                                            {
                                                // Every overlapping relation reports its own
                                                // message, and any single overlap is enough to drop
                                                // the relation.
                                                if (Segedeszkoz.VanAtfedesazIdoszakokKozott(jj.BELEPES, jj.KILEPES, jogviszonyForSzemely.BELEPES, jogviszonyForSzemely.KILEPES))
                                                {
                                                    Hibauzenet("Ha egy személynek egy vállalatban több megegyező jellegű nem EGYÉB jogviszonya van, nem lehet átfedés közöttük,ezt a jogviszonyt nem lehet a személyhez rendelni!");
                                                    konzisztensjogviszony = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            // The nullable flag is only ever set to true or false, so the cast
                            // cannot fail.
                            if ((bool)konzisztensjogviszony)
                            {
                                var.JOGVISZONY.Add(jogviszonyForSzemely);
                            }
                        }
                         
                        // Payroll data is taken only for relations that passed all checks; dropped
                        // relations get none.
                        if ((bool)konzisztensjogviszony)
                        {
                            AtveszSzamfejtesiAdatok(row, jogviszonyForSzemely, ref vallalat);
                        }

                        // Saving after each row keeps earlier rows written even if a later row
                        // fails.
                        DB.SaveDB(true, true, false);

                        Program.foForm.progressBar.Value++;
                        // DoEvents lets the window repaint the progress bar during this long loop
                        // on the UI thread.
                        Application.DoEvents();
                    }
                }
                #endregion
            }

            // The bar is hidden once the loop ends, whatever value it reached.
            Program.foForm.progressBar.Visible = false;
        }


        #endregion
    }
}

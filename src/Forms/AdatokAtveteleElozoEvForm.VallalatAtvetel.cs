/*
 * Copies one company from the previous-year database (elozoEviDB) into the current one, inside a
 * single database transaction. When master data is requested, it first creates the company and
 * reassigns the shared lookup records it used. It then copies the company's child rows and cost
 * centres, building an old-id-to-new-row map that later remaps each employment relationship's cost
 * centre. Persons and their employment relationships are chosen by the selection mode and either
 * copied with recalculated leave, dependant and deduction rows, or looked up among existing rows.
 * Optionally, values derived from the previous year's payrolls are then computed onto each
 * relationship. Any exception rolls back the transaction and resets the data context, and
 * references to lookup codes missing this year are dropped with a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ber.ElozoEviDB;
using System.Data;
using ClassExtensions;

namespace Ber
{
    public partial class AdatokAtveteleElozoEvForm : OsForm
    {
        /// <summary>
        /// Valamely vállalatot vesz át az előző évi adatbázisból
        /// </summary>
        /// <param name="vallalat">Átveendő vállalat</param>
        /// <param name="torzsadatokat">Törzsadatokat szükséges átvenni?</param>
        /// <param name="szamfejtesAdatokat">Számfejtési adatokat is szükséges átvenni?</param>
        /// <param name="atveendoSzemlyek">Milyen személyeket kell átvenni</param>
        private void VallaltAtvetele(Ber.ElozoEviDB.VALLAL vallalat, bool torzsadatokat, bool szamfejtesAdatokat, String atveendoSzemlyek)
        {
            // Every SaveDB call below runs inside this transaction, so nothing becomes permanent
            // until the Commit at the end; the early returns leave without committing, and
            // disposing an uncommitted DbTransaction rolls it back.
            using (System.Data.Common.DbTransaction tranzakcio = Adatbazis.DB.DbForintBer.Connection.BeginTransaction(Adatbazis.DB.TransactionIsolationLevel))
            {
                try
                {

                    // Target company in the current database: a freshly created row when master
                    // data is copied, otherwise the existing row with the same VAzon.
                    VALLAL ujVallalat;
                    // Filled only in the master-data branch and read when an employment
                    // relationship's KTGHELY1 is remapped.
                    Dictionary<int, KTGHELY> koltsegHelyekAtvetel = new Dictionary<int, KTGHELY>(); //előző évi költséghely azonosító -> idei költséghely

                    // Reused as the prefix of the status bar text for every person processed
                    // below.
                    String ceg=Segedeszkoz.VAzonMegjelenitFormara(vallalat.VAzon) + " kódú cég átvétele";
                    Program.foForm.InfoSav = ceg + "...";
                    // Lets the window repaint so the new status bar text appears before the
                    // long-running work starts.
                    Application.DoEvents();
                    ujVallalat = null;
                    if (torzsadatokat)
                    {
                        // Master-data copy refuses to create a second company with the same code,
                        // so an existing match stops the whole takeover before anything is saved.
                        VALLAL vallalat2 = (from v in Adatbazis.DB.DbForintBer.VALLAL where v.VAzon == vallalat.VAzon select v).FirstOrDefault();
                        if (vallalat2 != null)
                        {
                            Uzenet("A(z) " + Segedeszkoz.VAzonMegjelenitFormara(vallalat.VAzon) + " kódú cég átvétele nem lehetséges, mert van már az adatbázisban cég megegyező kóddal! Ha át akarja venni a céget, akkor előtte törölje vagy sorszámozza át az azonos kódú céget az ügyféltörzsben.", true);
                            return;
                        }
                        ujVallalat = new VALLAL();
                        // Copies the previous-year company's values onto the new entity; the
                        // closing flag LEZARTHO and the handled-message counter are then reset so
                        // the new year starts open and from message 0.
                        ujVallalat.CopyDifferentType(vallalat);
                        ujVallalat.LEZARTHO = null;
                        ujVallalat.UtolsoLekezeltUzenetSzama = 0;
                        Adatbazis.DB.DbForintBer.AddToVALLAL(ujVallalat);
                        // The company row is saved first, before any child rows or lookup records
                        // are attached to its code.
                        Adatbazis.DB.SaveDB(false, true, false);
                        // ujVallalat.VAzon equals the previous-year code at this point, so this
                        // selects the other-benefit records bound to this company last year. Only
                        // records that already exist this year under the id returned by
                        // TorzsAzonosito are touched; none are created here.
                        foreach (Ber.ElozoEviDB.EGYEBJUT egyebjuttatas in (from v in elozoEviDB.EGYEBJUT where v.VAzon == ujVallalat.VAzon select v))
                        {
                            // The previous-year EGYEBAZ is translated into the current-year id
                            // before the lookup.
                            int ujAzon = TorzsAzonosito(Allando.TorzsTipus.EgyebJuttatas, egyebjuttatas.EGYEBAZ);
                            //Azonosítjuk, hogy van-e ilyen már az idei adatbázisban
                            EGYEBJUT juttatasMar = (from e in Adatbazis.DB.DbForintBer.EGYEBJUT where e.EGYEBAZ == ujAzon select e).FirstOrDefault();
                            // A record used by payrolls or relationships of any other company is
                            // made common by setting VAzon to null; otherwise it is bound to the
                            // company being taken over.
                            if (juttatasMar != null)
                            {
                                //Ha más cég is használja, közös marad, egyébként a céghez kötjük
                                if ((from t in Adatbazis.DB.DbForintBer.SZEJUT where t.EGYEBAZ == juttatasMar.EGYEBAZ && t.SZAMFEJT.GyorsVAzon != ujVallalat.VAzon select t).Any()
                                    || (from t in Adatbazis.DB.DbForintBer.JOGEJUT where t.EGYEBAZ == juttatasMar.EGYEBAZ && t.JOGVISZONY.SZEMELY.VAzon != ujVallalat.VAzon select t).Any())
                                    juttatasMar.VAzon = null;
                                else
                                    juttatasMar.VAzon = ujVallalat.VAzon;
                            }

                        }
                        // Same reassignment rule as for other benefits, applied to deduction
                        // types, checking both payroll deductions (SZLEVON) and relationship
                        // deductions (JOGLEVON) of other companies.
                        foreach (Ber.ElozoEviDB.Levonas levonas in (from v in elozoEviDB.Levonas where v.VAzon == ujVallalat.VAzon select v))
                        {
                            int ujAzon = TorzsAzonosito(Allando.TorzsTipus.Levonas, levonas.LEVAZON);
                            //Azonosítjuk, hogy van-e ilyen már az idei adatbázisban
                            Levonas levonasMar = (from e in Adatbazis.DB.DbForintBer.Levonas where e.LEVAZON == ujAzon select e).FirstOrDefault();
                            if (levonasMar != null)
                            {
                                //Ha más cég is használja, közös marad, egyébként a céghez kötjük
                                if ((from t in Adatbazis.DB.DbForintBer.SZLEVON where t.LEVAZON == levonasMar.LEVAZON && t.SZAMFEJT.GyorsVAzon != ujVallalat.VAzon select t).Any()
                                    || (from t in Adatbazis.DB.DbForintBer.JOGLEVON where t.LEVAZON == levonasMar.LEVAZON && t.JOGVISZONY.SZEMELY.VAzon != ujVallalat.VAzon select t).Any())
                                    levonasMar.VAzon = null;
                                else
                                    levonasMar.VAzon = ujVallalat.VAzon;
                            }
                        }
                        // For irregular income types only payroll rows (SZNEMREND) are checked
                        // when deciding whether the record stays common.
                        foreach (Ber.ElozoEviDB.NemRend job in (from v in elozoEviDB.NemRend where v.VAzon == ujVallalat.VAzon select v))
                        {
                            int ujAzon = TorzsAzonosito(Allando.TorzsTipus.NemRendszeresJovedelem, job.NEMRAZ);
                            //Azonosítjuk, hogy van-e ilyen már az idei adatbázisban
                            NemRend jovedelemMar = (from e in Adatbazis.DB.DbForintBer.NemRend where e.NEMRAZ == ujAzon select e).FirstOrDefault();
                            if (jovedelemMar != null)
                            {
                                //Ha más cég is használja, közös marad, egyébként a céghez kötjük
                                if ((from t in Adatbazis.DB.DbForintBer.SZNEMREND where t.NEMRAZ == jovedelemMar.NEMRAZ && t.SZAMFEJT.GyorsVAzon != ujVallalat.VAzon select t).Any())
                                    jovedelemMar.VAzon = null;
                                else
                                    jovedelemMar.VAzon = ujVallalat.VAzon;
                            }
                        }
                        // Wage supplement types follow the same rule, checking both payroll
                        // supplements (SZBERPOT) and relationship supplements (JOGPOTLEK).
                        foreach (Ber.ElozoEviDB.POTLEK potlek in (from v in elozoEviDB.POTLEK where v.VAzon == ujVallalat.VAzon select v))
                        {
                            int ujAzon = TorzsAzonosito(Allando.TorzsTipus.Berpotlek, potlek.POTAZON);
                            //Azonosítjuk, hogy van-e ilyen már az idei adatbázisban
                            POTLEK potlekMar = (from e in Adatbazis.DB.DbForintBer.POTLEK where e.POTAZON == ujAzon select e).FirstOrDefault();
                            if (potlekMar != null)
                            {
                                //Ha más cég is használja, közös marad, egyébként a céghez kötjük
                                if ((from t in Adatbazis.DB.DbForintBer.SZBERPOT where t.POTAZON == potlekMar.POTAZON && t.SZAMFEJT.GyorsVAzon != ujVallalat.VAzon select t).Any()
                                    || (from t in Adatbazis.DB.DbForintBer.JOGPOTLEK where t.POTAZON == potlekMar.POTAZON && t.JOGVISZONY.SZEMELY.VAzon != ujVallalat.VAzon select t).Any())
                                    potlekMar.VAzon = null;
                                else
                                    potlekMar.VAzon = ujVallalat.VAzon;
                            }

                        }
                        
                        Adatbazis.DB.SorokKlonozasa((from t in Adatbazis.DB.DbForintBer.NAPTAR where t.VAzon == Adatbazis.DB.PeldaCegVAzon select t), ujVallalat.VAzon,"VAzon"); //a példacég naptárát lemásoljuk az új cégnek


                        // Rows whose KontirAzon has no KontirElem with a matching Azonosito this
                        // year are left out without a message.
                        foreach (Ber.ElozoEviDB.KontirElemAdat kontirElemAdat in vallalat.KontirElemAdat)
                        {
                            if ((from k in Adatbazis.DB.DbForintBer.KontirElem where k.Azonosito == kontirElemAdat.KontirAzon select k).FirstOrDefault()!=null) // csak az idei adatbázisban is meglévő kontír elemekhez
                                ujVallalat.KontirElemAdat.Add((KontirElemAdat)SorMasolasa(kontirElemAdat,typeof(KontirElemAdat),false));
                        }

                        // Bank accounts, wage-statistics settings, non-private-person records and
                        // cost centres are copied one-to-one with SorMasolasa and attached to the
                        // new company through its collections.
                        foreach (Ber.ElozoEviDB.BANKSZAM bankszamlasz in vallalat.BANKSZAM)
                        {
                            ujVallalat.BANKSZAM.Add((BANKSZAM)SorMasolasa(bankszamlasz,typeof(BANKSZAM),false));
                        }
                        foreach (Ber.ElozoEviDB.BerstatisztikaBellaitas bellaitas in vallalat.BerstatisztikaBellaitas)
                        {
                            ujVallalat.BerstatisztikaBellaitas.Add((BerstatisztikaBellaitas)SorMasolasa(bellaitas, typeof(BerstatisztikaBellaitas), false));
                        }

                        foreach (Ber.ElozoEviDB.OLMImportBeallitas olmImportbeallitas in vallalat.OLMImportBeallitas)
                        {
                            // An import setting with no POTAZON is copied as is; one with a
                            // POTAZON keeps it only when the remapped id exists among this year's
                            // supplements.
                            OLMImportBeallitas uj = (OLMImportBeallitas)SorMasolasa(olmImportbeallitas,typeof(OLMImportBeallitas),false);
                            if (uj.POTAZON != null)
                            {
                                // The remapped id is written back before the existence check, so
                                // the message shows the current-year code rather than the old one.
                                uj.POTAZON = TorzsAzonosito(Allando.TorzsTipus.Berpotlek, uj.POTAZON.Value);
                                if ((from bp in Adatbazis.DB.DbForintBer.POTLEK where bp.POTAZON == uj.POTAZON select bp).FirstOrDefault() == null)
                                {
                                    String uz = "A vállalat OLM import beállítása olyan bérpótlékra hivatkozik (kód:" + uj.POTAZON + "), ami nincs benne az idei adatbázisban, a hivatkozást a program törölte!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(ujVallalat.VAzon) + ")";
                                    Uzenet(uz, false);
                                    log.Info(uz);
                                }
                                else
                                    ujVallalat.OLMImportBeallitas.Add(uj);
                            }
                            else
                                ujVallalat.OLMImportBeallitas.Add(uj); 
                        }
                        // Company-car tax rows whose NEV equals the FuggoAzEjtol constant are
                        // skipped; all others are copied.
                        foreach (Ber.ElozoEviDB.CegAutoAdo cegAuto in vallalat.CegAutoAdo.Where(c=> c.NEV!=(String)Allando.CegAutoNevkotes.FuggoAzEjtol))
                        {
                            ujVallalat.CegAutoAdo.Add((CegAutoAdo)SorMasolasa(cegAuto, typeof(CegAutoAdo),false));
                        }
                        foreach (Ber.ElozoEviDB.NemMaganszemely nemMaganszemely in vallalat.NemMaganszemely)
                        {
                            ujVallalat.NemMaganszemely.Add((NemMaganszemely)SorMasolasa(nemMaganszemely, typeof(NemMaganszemely), false));
                        }
                        foreach (Ber.ElozoEviDB.KTGHELY kghely in vallalat.KTGHELY)
                        {
                            ujVallalat.KTGHELY.Add((KTGHELY)SorMasolasa(kghely, typeof(KTGHELY), false));
                        }

                        // The copied cost centres are saved here so that the lookup below can find
                        // them in the current database.
                        Adatbazis.DB.SaveDB(false, false, false);
                        //Az előző évi költséghelyekhez megkeressük az idei megfelelőjüket
                        foreach (Ber.ElozoEviDB.KTGHELY koltsegHely in vallalat.KTGHELY)
                        {
                            // Cost centres are matched by name, code and company code, since their
                            // ids differ between the two databases; First throws when no match is
                            // found, which ends in the catch block and rolls the takeover back.
                            KTGHELY ujkghely = Adatbazis.DB.DbForintBer.KTGHELY.First(k => k.KTGNEV == koltsegHely.KTGNEV && k.Kod == koltsegHely.Kod && k.VAzon == koltsegHely.VAzon);
                            // Keyed by the previous-year KTGHELYAZON; used to point each copied
                            // relationship's KTGHELY1 at the current-year cost centre.
                            koltsegHelyekAtvetel[koltsegHely.KTGHELYAZON] = ujkghely;
                        }
                        // Iterates every previous-year user, matched by FelhasznaloNev; a message
                        // is shown for each user missing this year, whether or not that user was
                        // linked to this company.
                        foreach (var felasznFelh in (from v in elozoEviDB.Felhasznalo select v))
                        {//az előző évi felhasználók céghez rendelését átvesszük
                            Felhasznalo mostaniFelasznFelh = (from f in Adatbazis.DB.DbForintBer.Felhasznalo where f.FelhasznaloNev == felasznFelh.FelhasznaloNev select f).FirstOrDefault();
                            if (mostaniFelasznFelh == null)
                                Uzenet("A(z) " + Segedeszkoz.VAzonMegjelenitFormara(vallalat.VAzon) + " kódú céghez rendelt " + felasznFelh.FelhasznaloNev + " nevű felhasználó nem szerepel az adatbázisban(közös törzsadatok átvétele)!", false);
                            else
                            {
                                // Only the user's links to the company being taken over are
                                // copied, and they are attached to the current-year user.
                                foreach (var cele in felasznFelh.FelhasznaloCege.Where(c => c.VAzon == ujVallalat.VAzon))
                                {
                                    mostaniFelasznFelh.FelhasznaloCege.Add((FelhasznaloCege)SorMasolasa(cele, typeof(FelhasznaloCege), false));
                                }
                            }

                        }
                    }
                    else
                        ujVallalat = (from v in Adatbazis.DB.DbForintBer.VALLAL where v.VAzon == vallalat.VAzon select v).FirstOrDefault();
                    // Only reachable as null in the non-master-data path, where the company must
                    // already exist this year for persons to be matched.
                    if (ujVallalat==null)
                        {
                            Uzenet("A(z) " + Segedeszkoz.VAzonMegjelenitFormara(vallalat.VAzon) + " kódú cég adatainak átvétele nem lehetséges,mert nem szerepel az idei adatbázisban!", true);
                            return;
                        }
                    //Számfejtés adatok átvétele
                    List<Ber.ElozoEviDB.SZAMFEJT> szamfejtesek = (from j in elozoEviDB.SZAMFEJT.Include("JOGVISZONY") where j.JOGVISZONY.SZEMELY.VAzon == vallalat.VAzon && j.AKTUALIS == true && j.HOKOZI == false select j).ToList();
                    // All deduction rows of those payrolls, flattened once and reused when
                    // deductions are recalculated for existing relationships.
                    List<Ber.ElozoEviDB.SZLEVON> szamfSzlevonok = szamfejtesek.SelectMany(s => s.SZLEVON).ToList();

                    IEnumerable < Ber.ElozoEviDB.JOGVISZONY > jogviszonyok;
                    IEnumerable<Ber.ElozoEviDB.SZEMELY> szemelyek;
                    // The selection mode decides which relationships and persons are processed. In
                    // the first two modes a relationship is kept if JOGVISZONYVEGE is null or if
                    // VEGE falls on or after the first day of the year; the second mode also keeps
                    // every simplified-employment relationship regardless of its end. Persons are
                    // then derived from the kept relationships, so a person whose relationships
                    // all ended last year is skipped.
                    if (atveendoSzemlyek == (String)Allando.AtveendoSzemlyek.CsakAktivJogviszony)
                    {
                        jogviszonyok = (from sz in vallalat.SZEMELY from j in sz.JOGVISZONY where j.JOGVISZONYVEGE == null || j.JOGVISZONYVEGE != null &&
                                            j.VEGE.Value >=Allando.EvElsoNapja select j);
                        // Distinct prevents a person with several kept relationships from being
                        // processed more than once.
                        szemelyek = (from r in jogviszonyok select r.SZEMELY).Distinct();
                    }
                    else if (atveendoSzemlyek == (String)Allando.AtveendoSzemlyek.AktivJogviszonyesEgysz)
                    {
                         jogviszonyok = (from sz in vallalat.SZEMELY from j in sz.JOGVISZONY where j.JOGVISZONYVEGE == null || j.JOGVISZONYVEGE != null && j.VEGE.Value >=Allando.EvElsoNapja || j.FoglalkozasJellege == (String)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 select j);
                         szemelyek = (from r in jogviszonyok select r.SZEMELY).Distinct();
                    }
                    else
                    {
                        // Any other mode takes every relationship and every person of the company.
                        jogviszonyok = (from sz in vallalat.SZEMELY from j in sz.JOGVISZONY select j);
                        szemelyek = vallalat.SZEMELY;
                    }
                    foreach (var szemely in szemelyek)
                    {
                        Program.foForm.InfoSav = ceg + " - " + szemely.VEZNEV + " " + szemely.UTONEV + "...";

                        SZEMELY ujSzemely=null;
                        //Az eltartottak referenciáinak kinyeréséhez
                        Dictionary<ELTARTOTT,Ber.ElozoEviDB.ELTARTOTT> EltEltDictionary=new Dictionary<ELTARTOTT,Ber.ElozoEviDB.ELTARTOTT>();
                        if (torzsadatokat)
                        {
                            // Master-data path: the person is copied with dependants, education
                            // records and attachments, and gets a new record in every case.
                            ujSzemely = new SZEMELY();
                            ujSzemely.CopyDifferentType(szemely);
                            ujVallalat.SZEMELY.Add(ujSzemely);
                            foreach (Ber.ElozoEviDB.ELTARTOTT elt in szemely.ELTARTOTT)
                            {
                                ELTARTOTT ujEltartott= (ELTARTOTT)SorMasolasa(elt, typeof(ELTARTOTT),false);
                                ujSzemely.ELTARTOTT.Add(ujEltartott);
                                EltEltDictionary.Add(ujEltartott, elt);
                            }
                            // Only memo entries dated on or after the first day of the year are
                            // carried over.
                            foreach (Ber.ElozoEviDB.EMLEKEZ emlekez in szemely.EMLEKEZ.Where(e => e.EMLIDO >= Allando.EvElsoNapja))
                            {
                                ujSzemely.EMLEKEZ.Add((EMLEKEZ)SorMasolasa(emlekez, typeof(EMLEKEZ),false));
                            }
                            foreach (Ber.ElozoEviDB.Csatolmany csatolmany in szemely.Csatolmany)
                            {
                                ujSzemely.Csatolmany.Add((Csatolmany)SorMasolasa(csatolmany,typeof(Csatolmany),false));
                            }
                            foreach (Ber.ElozoEviDB.Vegzettseg vegzettseg in szemely.Vegzettseg)
                            {
                                ujSzemely.Vegzettseg.Add((Vegzettseg)SorMasolasa(vegzettseg, typeof(Vegzettseg),false));
                            }
                        }
                        else //a törzsadatok már az idei adatbázisban vannak, a személyt ott keressük meg
                        {
                            // Without master data the person is looked up by tax id (ADOAZON)
                            // among the current company's persons; a person with no match gets a
                            // message and all of their relationships are skipped.
                            ujSzemely = ujVallalat.SZEMELY.FirstOrDefault(s => s.ADOAZON == szemely.ADOAZON);
                            if (ujSzemely == null)
                            {
                                Uzenet(szemely.VEZNEV + " " + szemely.UTONEV + " személy nem vehető át mert nem szerepel az idei adatbázisban! ( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(szemely.VALLAL.VAzon) + ")", false);
                                continue;
                            }
                        }
                        // Holds the current-year relationship for the iteration; reset to null at
                        // the start of each relationship so the payroll part can tell whether it
                        // must look one up.
                        JOGVISZONY uZemi = null;
                        //Adjuk az új jogviszonyhoz
                        foreach (var jogviszony in jogviszonyok.Where(j => j.SZEMELY == szemely))
                        {
                            uZemi = null;
                            if (torzsadatokat)
                            {
                                uZemi = new JOGVISZONY();
                                uZemi.CopyDifferentType(jogviszony);
                                // Eligible when the person turns 25 on or after the first day of
                                // the year; a person who turned 25 before that day gets false, and
                                // a missing birth date is replaced by Segedeszkoz.RegesregiMult.
                                uZemi.FiatalKedvezmenyEnged = ((ujSzemely.SZULIDO ?? Segedeszkoz.RegesregiMult).AddYears(25) >= Allando.EvElsoNapja);
                                // Set to the fixed value 433700 on every copied relationship,
                                // regardless of the previous-year value.
                                uZemi.FiatalKedvezmenyMaxOsszeg = 433700;
                                // The new SzochoTvCsokkKedv field takes its value from the
                                // previous-year SzakhjBrCsokkKedv field.
                                uZemi.SzochoTvCsokkKedv = jogviszony.SzakhjBrCsokkKedv;
                                uZemi.SZABEGY = 0;
                                // Casual or film-extra simplified employment, primary producer or
                                // entrepreneur, and the Egyeb5 type get no annual leave, so every
                                // leave field is zeroed; all other types have leave recalculated.
                                if ((uZemi.FoglalkozasJellege == (String)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 && (uZemi.FOGMOD == (String)Allando.FoglalkoztatasModja.Alkalmi6 || uZemi.FOGMOD == (String)Allando.FoglalkoztatasModja.FilmipariStatiszta9)) || uZemi.FoglalkozasJellege == (String)Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || uZemi.FoglalkozasJellege == (String)Allando.FoglalkoztatasJellege.Egyeb5)
                                {
                                    uZemi.ALAPSZAB = 0;
                                    uZemi.SZABGYER = 0;
                                    uZemi.SZABEGY = 0;
                                    uZemi.SZABELEV = 0;
                                    uZemi.SZABTENYL = 0;
                                }
                                else
                                {
                                    // Base leave is recalculated from the birth date, employment
                                    // type and the vocational-contract flag unless IALAPSZAB is
                                    // explicitly false, in which case the copied ALAPSZAB stays.
                                    if (uZemi.IALAPSZAB != false)
                                    {
                                        uZemi.ALAPSZAB = (short)Segedeszkoz.SzabadsagSzamitas(ujSzemely.SZULIDO, uZemi.FoglalkozasJellege, uZemi.SzakkepzesiSzerzodesMtModosNelkul);
                                    }

                                    // Carried-over leave is last year's entitlement minus the
                                    // leave taken on last year's payrolls, floored at zero.
                                    // Example: an entitlement of 25 days with 20 taken carries 5;
                                    // with 30 taken the result of -5 becomes 0.
                                    uZemi.SZABELEV = jogviszony.SZABTENYL ?? 0;
                                    decimal vakFunctionErt = OsszesKivettSzabadsag(jogviszony, szamfejtesek);
                                    uZemi.SZABELEV -= vakFunctionErt;
                                    if (uZemi.SZABELEV < 0)
                                        uZemi.SZABELEV = 0;
                                    // The year's entitlement is recomputed proportionally from the
                                    // base, the copied SZABGYER, other proportional leave, the
                                    // carry-over, SZABEGY (set to 0 above), and the entry and exit
                                    // dates.
                                    uZemi.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(uZemi, uZemi.ALAPSZAB, uZemi.SZABGYER, uZemi.SzabadsagEgyebAranyositando, uZemi.SZABELEV, uZemi.SZABEGY,uZemi.BELEPES,uZemi.KILEPES);
                                }
                                // The carried-in (Hozott...) contribution, sick-leave and
                                // simplified-employment values, and the emailed-certificate date,
                                // belong to the previous year's relationship, so the copy starts
                                // without them.
                                uZemi.HozottElozolegKivettBetegszabadsagNapok = null;
                                uZemi.HozottEddigiEgyszFoglNapok = null;
                                uZemi.HozottElozoNyugdijJarulekAlap = null;
                                uZemi.HozottNyugdijJarulekKedv = null;
                                uZemi.HozottNyugdijJarulekLevont = null;

                                uZemi.HozottElozoEgbiztJarulekAlap = null;
                                uZemi.HozottTermEgbiztJarulekKedv = null;
                                uZemi.HozottTermEgbiztJarulekLevont = null;
                                uZemi.HozottPenzbEgbiztJarulekKedv = null;
                                uZemi.HozottPenzbEgbiztJarulekLevont = null;
                                uZemi.HozottMunkaPiaciJarLevont = null;

                                uZemi.HozottJarulekAdatokIgazolasra = false;
                                uZemi.HozottTbJarulekAlap = null;
                                
                                uZemi.HozottTbJarulekKedv = null;
                                uZemi.HozottTbJarulekLevont = null;
                                uZemi.OstermeloMagasJarNegyedev = null;
                                uZemi.EgyszJovIgEmailbanElkuldveDatum = null;

                                // The relationship is attached to the person here, before its
                                // monthly dependant rows and other children are added to it.
                                ujSzemely.JOGVISZONY.Add(uZemi);

                                // Each dependant gets the type from the latest month of its
                                // previous-year row for this relationship, written into all 12
                                // months; without such a row the type falls back to NemSzamit0 and
                                // an error is logged.
                                foreach (ELTARTOTT elt in ujSzemely.ELTARTOTT)
                                {
                                    Ber.ElozoEviDB.JOGEltartott cel=EltEltDictionary[elt].JOGEltartott.Where(j=>j.JOGVISZONY == jogviszony).OrderByDescending(j => j.Honap).FirstOrDefault();
                                    String tipus=(String)Allando.EltartottTipus.NemSzamit0;
                                    if (cel!=null)
                                        tipus =cel.Tipus;
                                    else
                                        log.ErrorFormat("Nincs JOGELTARTOTT {0},{1}, (fogjell:{3},fogjmod:{2}) - {4}",Segedeszkoz.TeljesNev(ujSzemely, Segedeszkoz.NevTipus.Mostani),Segedeszkoz.TeljesNevEltarott(elt, Segedeszkoz.NevTipus.Mostani),uZemi.FOGMOD,uZemi.FoglalkozasJellege,ujVallalat.VAzon);
                                    // One row per month, 1 through 12, all with the same type and
                                    // stamped with the current user and time.
                                    for (int i = 1; i <= 12; i++)
                                    {
                                        JOGEltartott jel = new JOGEltartott();
                                        jel.Tipus = tipus;
                                        jel.Honap = i;
                                        jel.ELTARTOTT = elt;
                                        jel.MODDATE = DateTime.Now;
                                        jel.MODNEV = Globalis.Felhasznalo.Nev;
                                        uZemi.JOGEltartott.Add(jel);

                                    }
                                }

                                Ber.ElozoEviDB.JOGEltartottKedvezmeny jogEltartottKedvez = jogviszony.JOGEltartottKedvezmeny.OrderByDescending(j => j.Honap).FirstOrDefault();  //a legutolsó hónap beállítását vesszük át

                                // Monthly allowance rows are created unless the person has no
                                // dependants and both Magzat counts are zero or less (null counts
                                // as 0).
                                if (!(ujSzemely.ELTARTOTT.Count() == 0 && (jogviszony.Magzat1Szam ?? 0) <= 0 && (jogviszony.Magzat2Szam ?? 0) <= 0))
                                {
                                    for (int i = 1; i <= 12; i++)
                                    {
                                        JOGEltartottKedvezmeny uJogEltartottKedvez = new JOGEltartottKedvezmeny();
                                        uJogEltartottKedvez.Honap = i;
                                        // The latest previous-year month's settings are repeated
                                        // for all 12 months; without one, the defaults are no
                                        // allowance from contributions, sharing mode Nincs1 and a
                                        // sharing value of 0, and an error is logged.
                                        if (jogEltartottKedvez != null)
                                        {
                                            uJogEltartottKedvez.CsaladiKedvJarulekokbol = jogEltartottKedvez.CsaladiKedvJarulekokbol;
                                            uJogEltartottKedvez.KedvMegosztasMod = jogEltartottKedvez.KedvMegosztasMod;
                                            uJogEltartottKedvez.KedvMegosztasErteke = jogEltartottKedvez.KedvMegosztasErteke;
                                        }
                                        else
                                        {
                                            log.ErrorFormat("Nincs JOGELTARTOTTKEDVEZMENY ({0}{1}) az átvetélnél! (fogjell:{3},fogjmod:{2})", Segedeszkoz.TeljesNev(ujSzemely, Segedeszkoz.NevTipus.Mostani), ujVallalat.VAzon, uZemi.FOGMOD, uZemi.FoglalkozasJellege);
                                            uJogEltartottKedvez.CsaladiKedvJarulekokbol = false;
                                            uJogEltartottKedvez.KedvMegosztasMod = (String)Allando.EltartottMegosztasMod.Nincs1;
                                            uJogEltartottKedvez.KedvMegosztasErteke = 0;
                                        }
                                        uJogEltartottKedvez.MODDATE = DateTime.Now;
                                        uJogEltartottKedvez.MODNEV = Globalis.Felhasznalo.Nev;
                                        uZemi.JOGEltartottKedvezmeny.Add(uJogEltartottKedvez);
                                    }
                                }
                                // Uses the map filled from the company's copied cost centres; a
                                // KTGHELY1 with no entry in the map throws, which rolls the
                                // takeover back.
                                if (jogviszony.KTGHELY1 != null)
                                    uZemi.KTGHELY1 = koltsegHelyekAtvetel[jogviszony.KTGHELY1.KTGHELYAZON];
                                // Long absences, monthly wage history, working time and job
                                // history entries are copied unchanged.
                                foreach (Ber.ElozoEviDB.HuzamosTavollet huzTav in jogviszony.HuzamosTavollet)
                                {
                                    uZemi.HuzamosTavollet.Add((HuzamosTavollet)SorMasolasa(huzTav,typeof(HuzamosTavollet),false));
                                }
                                foreach (Ber.ElozoEviDB.EHAVIBER eHaviber in jogviszony.EHAVIBER)
                                {
                                    uZemi.EHAVIBER.Add((EHAVIBER)SorMasolasa(eHaviber,typeof(EHAVIBER),false));
                                }
                                foreach (Ber.ElozoEviDB.EMUNKAIDO emunkaido in jogviszony.EMUNKAIDO)
                                {
                                    uZemi.EMUNKAIDO.Add((EMUNKAIDO)SorMasolasa(emunkaido,typeof(EMUNKAIDO),false));
                                }
                                foreach (Ber.ElozoEviDB.EMUNKAKOR emunkakor in jogviszony.EMUNKAKOR)
                                {
                                    uZemi.EMUNKAKOR.Add((EMUNKAKOR)SorMasolasa(emunkakor,typeof(EMUNKAKOR),false));
                                }
                                // Other-benefit links are remapped to the current-year id and
                                // dropped, with a message and log entry, when no such benefit
                                // exists this year; the message shows the previous-year code.
                                foreach (Ber.ElozoEviDB.JOGEJUT jel in jogviszony.JOGEJUT)
                                {
                                    JOGEJUT loEjut = new JOGEJUT();
                                    loEjut.CopyDifferentType(jel);
                                    loEjut.EGYEBAZ = TorzsAzonosito(Allando.TorzsTipus.EgyebJuttatas, loEjut.EGYEBAZ);
                                    if ((from e in Adatbazis.DB.DbForintBer.EGYEBJUT where e.EGYEBAZ == loEjut.EGYEBAZ select e).FirstOrDefault() == null)
                                    {
                                        String uz = szemely.VEZNEV + " " + szemely.UTONEV + " egyik jogviszonya olyan egyéb juttatásra hivatkozik (kód:" + jel.EGYEBAZ + "), ami nincs benne az idei adatbázisban, a hivatkozást a program törölte!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(szemely.VALLAL.VAzon) + ")";
                                        Uzenet(uz, false);
                                        log.Info(uz);
                                    }
                                    else
                                    {
                                        uZemi.JOGEJUT.Add(loEjut);

                                    }
                                }
                                foreach (Ber.ElozoEviDB.JOGLEVON jlr in jogviszony.JOGLEVON)
                                {
                                    // A deduction whose code matches the one selected in
                                    // berLevonasKodLista and which has installment details is not
                                    // copied. Instead it switches the relationship's wage payment
                                    // to transfer and sets the person's bank account from its
                                    // first installment detail.
                                    if (jlr.LEVAZON.ToString() == berLevonasKodLista.KivalasztottAzon && jlr.JOGLevonasReszlet.Count > 0)
                                    {
                                        uZemi.BERFIZMOD = (String)Allando.BerfizetesModja.Atutalas2;
                                        ujSzemely.BANKSZ = jlr.JOGLevonasReszlet.First().Bankszamlaszam;
                                    }
                                    else
                                    {
                                        // A capped deduction (LEVMAX above zero) is carried over
                                        // only while principal or interest is still outstanding.
                                        // Its cap is reduced by the amount already paid. Example:
                                        // a cap of 100000 with 60000 paid becomes a cap of 40000.
                                        // A fully paid cap with no unpaid interest is dropped
                                        // without a message.
                                        if (jlr.LEVMAX != null && jlr.LEVMAX > 0)
                                        {
                                            decimal kifizetett=jlr.OsszesKifizetettOsszeg;
                                            // Unpaid interest: total interest payable minus
                                            // interest already paid.
                                            decimal levKamat=jlr.OsszesFizetnedoKamat-jlr.OsszesKifizetettKamat;
                                            // Maximált levonásnál csak a még fennálló tartozást (és kamatot) visszük át
                                            if ( (jlr.LEVMAX-kifizetett)>0 || levKamat>0)
                                            {
                                                JOGLEVON uLev = new JOGLEVON();
                                                uLev.CopyDifferentType(jlr);

                                                uLev.LEVAZON = TorzsAzonosito(Allando.TorzsTipus.Levonas, uLev.LEVAZON);
                                                uLev.LEVMAX -= kifizetett;
                                                if ((from l in Adatbazis.DB.DbForintBer.Levonas where l.LEVAZON == uLev.LEVAZON select l).FirstOrDefault() == null)
                                                {
                                                    String uz = szemely.VEZNEV + " " + szemely.UTONEV + " egyik jogviszonya olyan levonásra hivatkozik (kód:" + jlr.LEVAZON + "), ami nincs benne az idei adatbázisban, a hivatkozást a program törölte!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(szemely.VALLAL.VAzon) + ")";
                                                    Uzenet(uz, false);
                                                    log.Info(uz);
                                                    // The unknown deduction is skipped and the loop
                                                    // moves on to the next deduction.
                                                    continue;
                                                }
                                                else
                                                {
                                                    uZemi.JOGLEVON.Add(uLev);
                                                    // The final argument tells ReszletekMasolasa whether
                                                    // the deduction was capped; the uncapped branch
                                                    // below passes false.
                                                    ReszletekMasolasa(szemely, jlr, uLev, true);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Uncapped deductions are copied whole, keeping only
                                            // the code remap and the existence check.
                                            JOGLEVON uLev = new JOGLEVON();
                                            uLev.CopyDifferentType(jlr);

                                            uLev.LEVAZON = TorzsAzonosito(Allando.TorzsTipus.Levonas, uLev.LEVAZON);
                                            if ((from l in Adatbazis.DB.DbForintBer.Levonas where l.LEVAZON == uLev.LEVAZON select l).FirstOrDefault() == null)
                                            {
                                                String uz = szemely.VEZNEV + " " + szemely.UTONEV + " egyik jogviszonya olyan levonásra hivatkozik (kód:" + jlr.LEVAZON + "), ami nincs benne az idei adatbázisban, a hivatkozást a program törölte!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(szemely.VALLAL.VAzon) + ")";
                                                Uzenet(uz, false);
                                                log.Info(uz);
                                            }
                                            else
                                            {
                                                uZemi.JOGLEVON.Add(uLev);
                                                ReszletekMasolasa(szemely, jlr, uLev, false);
                                            }
                                        }
                                    }
                                }
                                // Supplement links are remapped to the current-year POTAZON and
                                // dropped with a message when the supplement does not exist this
                                // year.
                                foreach (Ber.ElozoEviDB.JOGPOTLEK jogPot in jogviszony.JOGPOTLEK)
                                {
                                    JOGPOTLEK jPot = new JOGPOTLEK();
                                    jPot.CopyDifferentType(jogPot);
                                    jPot.POTAZON = TorzsAzonosito(Allando.TorzsTipus.Berpotlek, jPot.POTAZON);
                                    if ((from p in Adatbazis.DB.DbForintBer.POTLEK where p.POTAZON == jPot.POTAZON select p).FirstOrDefault() == null)
                                    {
                                        String uz = szemely.VEZNEV + " " + szemely.UTONEV + " egyik jogviszonya olyan bérpótlékra hivatkozik (kód:" + jogPot.POTAZON + "), ami nincs benne az idei adatbázisban, a hivatkozást a program törölte!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(szemely.VALLAL.VAzon) + ")";
                                        Uzenet(uz, false);
                                        log.Info(uz);
                                    }
                                    else
                                    {
                                        uZemi.JOGPOTLEK.Add(jPot);
                                    }
                                }
                                // TB benefit links are remapped the same way on ELLAZON; their
                                // ELTARTAZ still holds the previous-year dependant id at this
                                // point.
                                foreach (Ber.ElozoEviDB.JOGTBELL jogTBell in jogviszony.JOGTBELL)
                                {
                                    JOGTBELL jTBell = new JOGTBELL();
                                    jTBell.CopyDifferentType(jogTBell);
                                    jTBell.ELLAZON = TorzsAzonosito(Allando.TorzsTipus.TBellatas, jTBell.ELLAZON);
                                    if ((from tb in Adatbazis.DB.DbForintBer.TBELLATAS where tb.ELLAZON == jTBell.ELLAZON select tb).FirstOrDefault() == null)
                                    {
                                        String uz = szemely.VEZNEV + " " + szemely.UTONEV + " egyik jogviszonya olyan TB ellátásra hivatkozik (kód:" + jogTBell.ELLAZON + "), ami nincs benne az idei adatbázisban, a hivatkozást a program törölte!( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(szemely.VALLAL.VAzon) + ")";
                                        Uzenet(uz, false);
                                        log.Info(uz);
                                    }
                                    else
                                    {
                                        uZemi.JOGTBELL.Add(jTBell);
                                    }
                                }

                                // The save comes before the ELTARTAZ remap below, which reads the
                                // keys of the newly added dependants.
                                Adatbazis.DB.SaveDB(false, false, false);

                                // The old ELTARTAZ is resolved to the previous-year dependant, and
                                // through the reverse lookup on EltEltDictionary to its copy. A
                                // missing old dependant or missing copy clears the reference and
                                // logs an error.
                                foreach (JOGTBELL jogTbell in uZemi.JOGTBELL)
                                {
                                    if (jogTbell.ELTARTAZ!=null)
                                    {
                                        Ber.ElozoEviDB.ELTARTOTT regiEltartott=elozoEviDB.ELTARTOTT.FirstOrDefault(elt=> elt.ELTARTAZ == jogTbell.ELTARTAZ);
                                        if (regiEltartott!=null)
                                        {
                                            // FirstOrDefault on the dictionary yields a default
                                            // pair with a null Key when no copied dependant
                                            // matches, which the next check relies on.
                                            KeyValuePair<ELTARTOTT,Ber.ElozoEviDB.ELTARTOTT> uj= EltEltDictionary.FirstOrDefault(j=> j.Value == regiEltartott);
                                            if (uj.Key != null)
                                            {
                                                jogTbell.ELTARTAZ = uj.Key.ELTARTAZ;
                                            }
                                            else
                                            {
                                                jogTbell.ELTARTAZ=null;
                                                log.ErrorFormat("Hiányzik az új eltartott a JOGTBELL-ből! {0}, {1} {2}",Segedeszkoz.TeljesNev(ujSzemely, Segedeszkoz.NevTipus.Mostani),regiEltartott.VNEV+" "+regiEltartott.KNEV,ujVallalat.VAzon);
                                            }
                                        }
                                        else
                                        {
                                            log.ErrorFormat("Hiányzik az régi eltartott a JOGTBELL-ből! {0}, ELTARTAZ: {1} {2}", Segedeszkoz.TeljesNev(ujSzemely, Segedeszkoz.NevTipus.Mostani), jogTbell.ELTARTAZ, ujVallalat.VAzon);
                                            jogTbell.ELTARTAZ=null;
                                        }
                                    }
                                } 
                            }
                            // Runs for every relationship, in both paths, before any
                            // payroll-derived values are computed.
                            Adatbazis.DB.SaveDB(false, false, false);
                            
#region  A számfejtési és a jogviszony rekord amit a számfejtés fog módosítani
                            // Payroll-derived values are computed for the copied relationship, or
                            // for the matching existing one when master data was not copied.
                            if (szamfejtesAdatokat)
                            {
                                if (uZemi == null) //a jogviszony már az idei adatbázisban van, ott keressük meg
                                {
                                    // Without master data, uZemi is still null here, so the
                                    // existing current-year relationship is looked up; if none is
                                    // found the relationship gets a message and is skipped.
                                    uZemi = IdeiJogviszonyMeghatrozasa(jogviszony, ujVallalat);
                                    if (uZemi == null)
                                        Uzenet(jogviszony.SZEMELY.VEZNEV + " " + jogviszony.SZEMELY.UTONEV + " jogviszonya nem vehető át mert nem szerepel az idei adatbázisban! ( cég kód:" + Segedeszkoz.VAzonMegjelenitFormara(jogviszony.SZEMELY.VALLAL.VAzon) + ")", false);
                                }
                                if (uZemi != null)
                                {
                                    // Leave and deductions were already handled during the
                                    // master-data copy; existing relationships get the same
                                    // carry-over formula, floored at zero, plus a deduction
                                    // recalculation from the payroll deduction rows.
                                    if (!torzsadatokat)
                                    {
                                        // Az átvett jogviszonyon: SZABTENYL és SZABELEV számítása
                                        uZemi.SZABELEV = jogviszony.SZABTENYL ?? 0;
                                        decimal vakFunctionErt = OsszesKivettSzabadsag(jogviszony, szamfejtesek);
                                        uZemi.SZABELEV -= vakFunctionErt;
                                        if (uZemi.SZABELEV < 0)
                                            uZemi.SZABELEV = 0;
                                        uZemi.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(uZemi, uZemi.ALAPSZAB, uZemi.SZABGYER, uZemi.SzabadsagEgyebAranyositando, uZemi.SZABELEV, uZemi.SZABEGY, uZemi.BELEPES, uZemi.KILEPES);
            
                                        // Az átvett jogviszonyon a levonások újraszámítása
                                        LevonasokUjraszamitasa(szamfSzlevonok, uZemi, jogviszony);
                                    }

                                    // Only this relationship's payrolls are passed to the
                                    // previous-year calculations that follow, each of which writes
                                    // its results onto uZemi.
                                    List<Ber.ElozoEviDB.SZAMFEJT> szfKozottuk = szamfejtesek.Where(s => s.JOGVISZONY == jogviszony).ToList();
                                    EGBiztJarulekElozoEvSzamol(jogviszony, uZemi, szfKozottuk);
                                    NemRendszeresElozoEvSzamol(jogviszony, uZemi, szfKozottuk);
                                    ElozoTavolletSzamol(jogviszony, uZemi, szfKozottuk);
                                    MunkPJarulekNegyedevekSzamol(jogviszony, uZemi, szfKozottuk);
                                    TavolletAdatokSzamol(jogviszony, uZemi, szfKozottuk, jogviszony.TavolletAdatok.ToList());
                                }
                            }
#endregion
                        }
                    }

                    Program.foForm.InfoSav = "";
                    // Final save before the commit makes every change from this takeover permanent
                    // at once.
                    Adatbazis.DB.SaveDB(false, true, false);
                    tranzakcio.Commit();
                }
                catch (Exception c)
                {
                    // After the rollback the context still holds the entities added during this
                    // run, so it is reset before the error is logged and reported.
                    tranzakcio.Rollback();
                    Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                    //Naplóba mentjük a hibát is... és a stack-et is
                    log.Error(c);
                    Uzenet("Hiba a(z) " + Segedeszkoz.VAzonMegjelenitFormara(vallalat.VAzon) + " kódú cég átvétele közben, az átvétel nem sikeres!", true);
                }
                finally
                {
                    // Runs on every exit, including the early returns, so the status bar never
                    // keeps a stale progress message.
                    Program.foForm.InfoSav = "";
                }
            }
        }
    }
}

/*
 * Restores payroll data from a zip backup that must hold a single .sdf database into the live
 * database. AllomanyOlvas extracts the file, opens it as BackupDB, checks its year and schema
 * level, upgrades an older backup, and lists its companies with an access flag for the current
 * user. Visszatolt must run after that, because it reads BackupDB; inside one transaction on the
 * live connection it copies shared tables, then clones each chosen company's whole entity tree.
 * Master-data IDs are rewritten through the AzonCsere list, and references between cloned rows
 * through local dictionaries and SZAMFDict. Takaritas, also reached through Dispose, closes the
 * backup context and deletes the extracted file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Common;
using Ber;
using System.IO;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using Ionic.Zip;
using System.Threading;
using ClassExtensions;
using Ber.Properties;

namespace Ber
{
    internal class Visszatoltes : IDisposable
    {
        private static readonly ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Win32 error codes, compared in AllomanyOlvas against the low 16 bits of the HRESULT of a
        /// caught IOException.
        /// </summary>
        private const Int64 ERROR_HANDLE_DISK_FULL = 39L;
        private const Int64 ERROR_DISK_FULL = 112L;
        private const Int64 ERROR_DISK_FULL2 = 5377L;

        /// <summary>
        /// Entity context over the extracted backup file. It stays null until AllomanyOlvas builds
        /// it, and it is the read side for Visszatolt and HasznaltTorzsBejegyzesek.
        /// </summary>
        DBForintBerEntities BackupDB;

        /// <summary>
        /// Folder of the zip file; the backup is extracted here.
        /// </summary>
        private string CelMappa;
        /// <summary>
        /// Full path of the extracted .sdf. It is set before any check in AllomanyOlvas and is
        /// deleted again by Takaritas.
        /// </summary>
        private string TeljesFileNev;
        private string FileNev;
        private string TeljesFileNevZip;
        /// <summary>
        /// One master-data ID mapping: the backup entry of type Tipus with ID cserelendoAzonosito
        /// is written as ujAzonosito. A null ujAzonosito makes TorzsAzonosito return 0.
        /// </summary>
        public struct AzonCsere
        {
            public Allando.TorzsTipus Tipus;
            public int cserelendoAzonosito;
            public int? ujAzonosito;
        }
        /// <summary>
        /// Set at the start of Visszatolt; the instance overload of TorzsAzonosito reads it during
        /// VallaltMasolasa.
        /// </summary>
        private List<AzonCsere> azonCsereLista;

        /// <summary>
        /// Maps each backup SZAMFAZON to its cloned SZAMFEJT. It is filled in VallaltMasolasa and
        /// read in Visszatolt after SaveChanges, when the clones carry their new store keys.
        /// Dictionary.Add throws on a repeated key, so each backup SZAMFAZON may be added once per
        /// instance.
        /// </summary>
        private Dictionary<int, SZAMFEJT> SZAMFDict = new Dictionary<int, SZAMFEJT>();

        /// <summary>
        /// Only stores the zip path; nothing is opened until AllomanyOlvas.
        /// </summary>
        public Visszatoltes(string teljesFileNevZip)
        {
            TeljesFileNevZip = teljesFileNevZip;
        }

        /// <summary>
        /// Runs the same cleanup as Dispose when the object is collected.
        /// </summary>
        ~Visszatoltes()
        {
            Dispose();
        }

        public void Dispose()
        {
            Takaritas();
        }

        /// <summary>
        /// Closes and disposes the backup connection and context, then deletes the extracted .sdf,
        /// so the file is no longer held by the connection when it is removed. Any exception is
        /// logged and swallowed, so this method does not throw. It may run more than once, from
        /// Dispose and from the finalizer.
        /// </summary>
        public void Takaritas()
        {
            try
            {
                if (BackupDB != null)
                {
                    if (BackupDB.Connection.State == System.Data.ConnectionState.Open)
                    {
                        BackupDB.Connection.Close();
                    }
                    BackupDB.Connection.Dispose();
                    BackupDB.Dispose();
                }
                // TeljesFileNev is null only if AllomanyOlvas never ran. File.Delete does not
                // throw when the file does not exist, so an early return in AllomanyOlvas leaves
                // nothing to fail here.
                if (TeljesFileNev != null) System.IO.File.Delete(TeljesFileNev);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Az .ber kiterjesztésű állományt felpakoltja a megadott célmappába (ami lehet akár az adatbázisok mappája is ha izéznénk) 
        /// és létrehoz egy új BackupDB-t.
        /// </summary>
        /// <returns>"" ha minden rendben ment, egyébként a hibaüzenet.</returns>
        public string AllomanyOlvas(out List<AdatokArchivalasaForm.VallalatElem> vallalatok)
        {
            // The out list is created before any check, so every return, including error returns,
            // hands the caller a list, possibly empty.
            vallalatok = new List<AdatokArchivalasaForm.VallalatElem>();
            try
            {
                CelMappa = MyExtensions.GetDirectoryNameEx(TeljesFileNevZip);
                TeljesFileNev = Path.Combine(CelMappa, Path.GetFileNameWithoutExtension(TeljesFileNevZip) + ".sdf");
                FileNev = Path.GetFileName(TeljesFileNev);

                if (!File.Exists(TeljesFileNevZip))
                {
                    return "A megadott állomány " + TeljesFileNevZip + "nem található vagy nem olvasható!";
                }

                using (ZipFile zip1 = ZipFile.Read(TeljesFileNevZip))
                {
                    // The archive must contain exactly one entry, or the restore stops here.
                    if (zip1.Entries.Count() != 1) return "Nem megfelelő mentésállamlány!";

                    ZipEntry sdfStream = zip1.Entries.FirstOrDefault();
                    // The extension check uses ordinal string comparison, so an entry named
                    // "x.SDF" is rejected. MappanBelulVan then requires the entry to resolve
                    // inside CelMappa.
                    if (sdfStream == null || Path.GetExtension(sdfStream.FileName) != ".sdf") return "Nem megfelelő mentésállamlány!";
                    if (!MappanBelulVan(CelMappa, sdfStream.FileName)) return "Nem megfelelő mentésállamlány!";

                    // If a file of the same name is already in the target folder, the user
                    // decides. No aborts the restore; Yes deletes the file before extraction.
                    if (File.Exists(Path.Combine(CelMappa, sdfStream.FileName)))
                    {
                        if (MsgBox.Show("A visszaállítási útvonalon már létezik egy " + sdfStream.FileName + "(ideiglenes állomány), törölhető?", 
                                "Figyelem!",MsgButtons.YesNo, MsgBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn,
                                "","","") == MsgBoxDialogResult.No) return "A visszaállítás megszakítva!";

                        File.Delete(Path.Combine(CelMappa, sdfStream.FileName));
                    }

                    zip1.ExtractAll(CelMappa);
                    // From here on TeljesFileNev names the extracted file, and that is the file
                    // Takaritas deletes.
                    TeljesFileNev = Path.Combine(CelMappa, sdfStream.FileName);
                }

                // Builds BackupDB over the extracted file; the context is passed by ref and
                // assigned by the helper.
                Adatbazis.AdatbazisContextFelepiteseEF(ref BackupDB, TeljesFileNev);
                
                // The first VERZIO row gives the backup's year and schema. A missing row or a year
                // other than the current payroll year ends the restore with a message.
                VERZIO ver = BackupDB.VERZIO.FirstOrDefault();
                if (ver == null)
                {
                    return "Nem lehet megállapítani a mentett adatbázis verzióját, a visszatöltés sikertelen!";
                }
                if (ver.Ev != Globalis.SzamfejtesiEvInt)
                {
                    return "Az adatbázis nem ehhez az évhez tartozik, a visszatöltés sikertelen!";
                }
                // Csak lefelé frissítünk:
                if (Adatbazis.AdatbazisVerzioKonverzio(ver) > 8)
                {
                    // Schema level 8 is the level this code accepts as is. A higher level is
                    // refused. A lower level is upgraded in the file through AdatbazisFrissitese,
                    // after which the context is disposed and rebuilt over the same file.
                    return "A mentett adatbázis egy későbbi verziójú programmal készült, előbb frissítse a programot!";
                }
                if (Adatbazis.AdatbazisVerzioKonverzio(ver) < 8)
                {
                    if (!Adatbazis.DB.AdatbazisFrissitese(Adatbazis.AdatbazisVerzioKonverzio(ver), ref BackupDB, false, false))
                    {
                        return "Nem sikerült a kívánt verzióra frissíteni a mentett adatbázist, a visszatöltés sikertelen!";
                    }

                    if (BackupDB != null)
                    {
                        if (BackupDB.Connection.State == System.Data.ConnectionState.Open)
                        {
                            BackupDB.Connection.Close();
                        }
                        BackupDB.Connection.Dispose();
                        BackupDB.Dispose();
                        BackupDB = null;
                    }
                    Adatbazis.AdatbazisContextFelepiteseEF(ref BackupDB, TeljesFileNev);
                }


                // Ha a felhasználó nem hozzájuk tartozik, akkor nem láthatja/használhatja, de tiltani se lehet:
                Felhasznalo fh = BackupDB.Felhasznalo.FirstOrDefault(f => f.FelhasznaloNev == Globalis.Felhasznalo.Nev);
                // Only companies whose VAzon parses to a number below ToroltVAzonEltolas are
                // listed. A VAzon that is not numeric makes int.Parse throw FormatException, which
                // the general handler turns into the generic error message.
                foreach (VALLAL elem in BackupDB.VALLAL)
                {
                    if (int.Parse(elem.VAzon) < Adatbazis.ToroltVAzonEltolas)
                    {
                        AdatokArchivalasaForm.VallalatElem vallalatElem = new AdatokArchivalasaForm.VallalatElem();
                        vallalatElem.vallalat = elem;
                        vallalatElem.vanJoga = true;
                        // Access is withdrawn only for a Berszamfejto user who is missing from the
                        // backup or has no FelhasznaloCege row for this VAzon. Every other user
                        // gets vanJoga = true.
                        if (Globalis.Felhasznalo.Berszamfejto() && (fh == null || fh.FelhasznaloCege.Any(fc => fc.VAzon == elem.VAzon) == false))
                        {
                            vallalatElem.vanJoga = false;
                        }
                        vallalatok.Add(vallalatElem);
                    }
                }
            }
            catch (IOException e)
            {
                log.Error(e);

                // Keeps the low word of the HRESULT, for example 0x80070070 & 0xFFFF = 0x70 = 112,
                // which matches ERROR_DISK_FULL. Other I/O errors get the generic message.
                Int64 hr = Marshal.GetHRForException(e) & ((1 << 16) - 1);
                if (hr == ERROR_HANDLE_DISK_FULL || hr == ERROR_DISK_FULL)
                {
                    return "Nincs elég üres hely a lemezen az átmeneti állomány létrehozásához!";
                }
                return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
            }
            catch (Exception e)
            {
                log.Error(e);

                return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
            }
            // An empty string signals success to the caller.
            return "";
        }


        /// <summary>
        /// Copies the listed backup companies (by VAzon) into the live context. ujVAzon renames the
        /// company only when exactly one company is listed. AllomanyOlvas must have succeeded
        /// first, since BackupDB is read here. Returns "" or a message; on failure the transaction
        /// is rolled back and the live context is reset.
        /// </summary>
        public string Visszatolt(List<string> Vallalatok, List<AzonCsere> AzonCsereLista, string ujVAzon = "")
        {
            // One transaction on the live connection, at the configured isolation level, wraps the
            // shared-table copy and every company copy. It is committed only after the last
            // company.
            using (System.Data.Common.DbTransaction tran = Adatbazis.DB.DbForintBer.Connection.BeginTransaction(Adatbazis.DB.TransactionIsolationLevel))
            {
                try
                {
                    azonCsereLista = AzonCsereLista;

                    Program.foForm.progressBar.Value = 0;
                    Program.foForm.progressBar.Visible = true;
                    // Maximum = number of JOGVISZONY rows across the chosen companies, which
                    // matches the single progress step per JOGVISZONY in VallaltMasolasa.
                    Program.foForm.progressBar.Maximum = BackupDB.VALLAL.Where(v => Vallalatok.Contains(v.VAzon)).SelectMany(v => v.SZEMELY).SelectMany(s => s.JOGVISZONY).Count();

                    string VAzon = "";

                    // VAzon stays "" when several companies are restored, so
                    // KozosEgeszbenAtvehetoTablakMasolasa redirects only FelhasznaloCege rows
                    // whose VAzon equals "".
                    if (Vallalatok.Count == 1) VAzon = Vallalatok.First();
                    KozosEgeszbenAtvehetoTablakMasolasa(VAzon, ujVAzon);

                    foreach (String vallat in Vallalatok)
                    {
                        // A single company may be written under ujVAzon; with several companies
                        // each one keeps its backup code.
                        if (Vallalatok.Count == 1)
                        {
                            VallaltMasolasa(vallat, ujVAzon);
                        }
                        else
                        {
                            VallaltMasolasa(vallat);
                        }
                        // Saves first so the cloned SZAMFEJT rows get their store keys before the
                        // ONELLSZAMF values are rewritten below.
                        Adatbazis.DB.DbForintBer.SaveChanges();

                        // Az önellenőrzési azonosítókat cseréljük:
                        string celVAzon = (Vallalatok.Count == 1 && ujVAzon != "") ? ujVAzon : vallat;
                        var szamfListaVallalat = Adatbazis.DB.DbForintBer.SZEMELY.Where(sze => sze.VAzon == celVAzon).SelectMany(sze => sze.JOGVISZONY).SelectMany(jo => jo.SZAMFEJT);
                        // ONELLSZAMF still holds a backup SZAMFAZON. SZAMFDict turns it into the
                        // clone's new key, for example 31 → clone saved as 904 → ONELLSZAMF
                        // becomes 904. A value with no entry is logged and left unchanged.
                        foreach (SZAMFEJT o in szamfListaVallalat.Where(o => o.ONELLSZAMF != null))
                        {
                            if (SZAMFDict.ContainsKey(o.ONELLSZAMF ?? 0))
                            {
                                o.ONELLSZAMF = SZAMFDict[o.ONELLSZAMF ?? 0].SZAMFAZON;
                            }
                            else
                            {
                                log.Error("Mentes - nem talált önellenőrzés azonosító:" + o.ONELLSZAMF);
                            }
                        }
                        Adatbazis.DB.DbForintBer.SaveChanges();
                    }
                    tran.Commit();
                    Application.DoEvents();
                    Thread.Sleep(1000); 
                }
                catch (IOException e)
                {
                    // After the rollback the context still tracks the added clones, so it is reset
                    // before the message is returned.
                    tran.Rollback();
                    // Aztán EF-be vissza kell allítani a connectiont is: (Jó gyorsan)
                    Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);

                    log.Error(e);
                    return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    // Aztán EF-be vissza kell allítani a connectiont is: (Jó gyorsan)
                    Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);

                    log.Error(e);

                    return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
                }
                finally
                {
                    // Runs on success and on both failure paths, so the progress bar is always
                    // hidden afterwards.
                    Program.foForm.progressBar.Visible = false;
                }
            }
            return "";
        }

        /// <summary>
        /// Copies users, parameterized reports and custom lists that are missing from the live
        /// database, matched by FelhasznaloNev, Nev and FileNev respectively. Existing rows are
        /// left untouched, and each group is saved separately. A user that already exists gains no
        /// FelhasznaloCege rows from the backup.
        /// </summary>
        private void KozosEgeszbenAtvehetoTablakMasolasa(string regiVAzon, string ujVAzon)
        {
            // Felhasználó:
            foreach (Felhasznalo felhasznalo in BackupDB.Felhasznalo)
            {
                Felhasznalo ujFelhasznalo = Adatbazis.DB.DbForintBer.Felhasznalo.FirstOrDefault(f => f.FelhasznaloNev == felhasznalo.FelhasznaloNev);
                if (ujFelhasznalo == null)
                {
                    ujFelhasznalo = (Felhasznalo)(felhasznalo.Clone());
                    Adatbazis.DB.DbForintBer.AddToFelhasznalo(ujFelhasznalo);

                    foreach (FelhasznaloCege felhasznalocege in felhasznalo.FelhasznaloCege)
                    {
                        FelhasznaloCege fc = (FelhasznaloCege)felhasznalocege.Clone();
                        // For example, restoring company "0012" as "0040" gives a newly copied
                        // user who had rights on "0012" the same rights on "0040".
                        if (fc.VAzon == regiVAzon && ujVAzon != "")
                        {
                            // Ha a kiválaszott vállalat számfejtést belefésüljük, akkor hozzávesszük annak a jogosultsága is, akinek egy vállalatra volt jogosultsága, 
                            // és az currentvállalathoz biggyesztjük:
                            fc.VAzon = ujVAzon;
                        }
                        ujFelhasznalo.FelhasznaloCege.Add(fc);
                    }
                }
            }
            Adatbazis.DB.DbForintBer.SaveChanges();

            // ParamRiport:
            foreach (ParamRiport elem in BackupDB.ParamRiport)
            {
                if (Adatbazis.DB.DbForintBer.ParamRiport.FirstOrDefault(r => r.Nev == elem.Nev) == null)
                {
                    ParamRiport ujelem = (ParamRiport)elem.Clone();
                    Adatbazis.DB.DbForintBer.AddToParamRiport(ujelem);

                    foreach (ParamRiportMezo alElem in elem.ParamRiportMezo)
                    {
                        // A report field is copied only if its MezoTipusAzonosito exists in the
                        // live ParamRiportMezoTipus table; other fields are dropped.
                        if (Adatbazis.DB.DbForintBer.ParamRiportMezoTipus.FirstOrDefault(ma => ma.Azonosito == alElem.MezoTipusAzonosito) != null)
                        {
                            ujelem.ParamRiportMezo.Add((ParamRiportMezo)alElem.Clone());
                        }
                    }
                }
            }
            Adatbazis.DB.DbForintBer.SaveChanges();

            // EgyediListak:
            foreach (EgyediListak elem in BackupDB.EgyediListak)
            {
                if (Adatbazis.DB.DbForintBer.EgyediListak.FirstOrDefault(r => r.FileNev == elem.FileNev) == null)
                {
                    EgyediListak ujelem = (EgyediListak)elem.Clone();
                    Adatbazis.DB.DbForintBer.AddToEgyediListak(ujelem);
                }
            }
            Adatbazis.DB.DbForintBer.SaveChanges();
        }
        /// <summary>
        /// Clones one backup company and everything beneath it into the live context. When the live
        /// database already holds this code and the restore is in place (ujVAzon empty or equal),
        /// the live company is first deleted through CegTorleseAlap. Master-data IDs go through
        /// TorzsAzonosito. Links between cloned rows are resolved through ElteDict, JoglevDict,
        /// JoglevonasReszletDict, SZAMFDict and cost-centre lookups by Kod and KTGNEV.
        /// </summary>
        private void VallaltMasolasa(string VAzon, string ujVAzon = "")
        {
            string txt = Segedeszkoz.VAzonMegjelenitFormara(VAzon) + " kódú cég visszatöltése";
            Program.foForm.InfoSav = txt + "...";
            log.Debug(txt);
            
            // These lists hold the master-data rows linked to the live company with this code.
            // They are filled whenever such a company exists, even if it is not deleted, and at
            // the end those rows are moved to the new company's code.
            List<int> ElmentettEgyebJutta = new List<int>();
            List<int> ElmentettLevonas = new List<int>();
            List<int> ElmentettNemRendszeresJovedelem = new List<int>();
            List<int> ElmentettBerPotlek = new List<int>();

            VALLAL elsoVallal = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);
            if (elsoVallal != null)
            {
                // NAGYON FONTOS: Ha a vállat törölve lett a vállatra mutató utolsó számfejtéssel együtt, akkor sajnos azt nem követhetjük le:
                ElmentettEgyebJutta = elsoVallal.EGYEBJUT.Select(e => e.EGYEBAZ).ToList();
                ElmentettLevonas = elsoVallal.Levonas.Select(e => e.LEVAZON).ToList();
                ElmentettNemRendszeresJovedelem = elsoVallal.NemRend.Select(e => e.NEMRAZ).ToList();
                ElmentettBerPotlek = elsoVallal.POTLEK.Select(e => e.POTAZON).ToList();
            }
            
            if (elsoVallal != null)
            {
                if (VAzon == ujVAzon || ujVAzon == "")
                {
                    // ha az ugyanazt a céget írjuk vissza, vagy restore eseté:

                    Program.foForm.InfoSav = txt + "- régi adatok törlése";
                    // A vállat lcsobbantása a teljes adatbázisból:
                    Adatbazis.DB.CegTorleseAlap(elsoVallal);
                    //  A vállalat mentett adatinak törlése a jogviszonyt és a származékait is beleértve durván:

                    Adatbazis.DB.DbForintBer.SaveChanges();
                }
            }
            // Source company from the backup. Its clone takes ujVAzon when given, for example
            // "0012" → "0040".
            VALLAL mostaniVallalat = BackupDB.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);
            VALLAL ujVallalat = (VALLAL)mostaniVallalat.Clone();
            if (ujVAzon != "")
            {
                ujVallalat.VAzon = ujVAzon;
            }
            // The root is added first; every child is attached through navigation collections of
            // the clone, so the children are inserted together with it.
            Adatbazis.DB.DbForintBer.AddToVALLAL(ujVallalat);

            // Utána már jöhetnek a leszármazottak:

            // KTGHELY:
            foreach (KTGHELY k in mostaniVallalat.KTGHELY)
            {
                ujVallalat.KTGHELY.Add((KTGHELY)k.Clone());
            }

            // BANKSZAM:
            foreach (BANKSZAM hsz in mostaniVallalat.BANKSZAM)
            {
                ujVallalat.BANKSZAM.Add((BANKSZAM)hsz.Clone());
            }
            // BerstatisztikaBellaitas:
            foreach (var elem in mostaniVallalat.BerstatisztikaBellaitas)
            {
                ujVallalat.BerstatisztikaBellaitas.Add((BerstatisztikaBellaitas)elem.Clone());
            }

            // CegAutoAdo:
            foreach (var elem in mostaniVallalat.CegAutoAdo)
            {
                ujVallalat.CegAutoAdo.Add((CegAutoAdo)elem.Clone());
            }

            // NAPTAR:
            foreach (NAPTAR n in mostaniVallalat.NAPTAR)
            {
                ujVallalat.NAPTAR.Add((NAPTAR)n.Clone());
            }

            // OLMImportBeallitas:
            foreach (var elem in mostaniVallalat.OLMImportBeallitas)
            {
                OLMImportBeallitas o = (OLMImportBeallitas)elem.Clone();
                if (o.POTAZON != null)
                {
                    o.POTAZON = TorzsAzonosito(Allando.TorzsTipus.Berpotlek, o.POTAZON.Value);
                }
                ujVallalat.OLMImportBeallitas.Add(o);
            }

            // OnellenorzesAdatlapAdat:
            foreach (OnellenorzesAdatlapAdat o in mostaniVallalat.OnellenorzesAdatlapAdat)
            {
                ujVallalat.OnellenorzesAdatlapAdat.Add((OnellenorzesAdatlapAdat)o.Clone());
            }

            // NemMaganszemely:
            foreach (var elem in mostaniVallalat.NemMaganszemely)
            {
                NemMaganszemely o = (NemMaganszemely)elem.Clone();
                ujVallalat.NemMaganszemely.Add(o);
                foreach (NemMaganszemelyTetel hsz in elem.NemMaganszemelyTetel)
                {
                    o.NemMaganszemelyTetel.Add((NemMaganszemelyTetel)hsz.Clone());
                }
            }

            // KontirElemAdat:
            foreach (KontirElemAdat elem in mostaniVallalat.KontirElemAdat)
            {
                KontirElemAdat o = (KontirElemAdat)elem.Clone();
                ujVallalat.KontirElemAdat.Add(o);
                foreach (KontirElemAdatErtek ertek in elem.KontirElemAdatErtek)
                {
                    KontirElemAdatErtek k = (KontirElemAdatErtek)ertek.Clone();
                    o.KontirElemAdatErtek.Add(k);
                    if (ertek.KTGHELY != null)
                    {
                        // The cost centre is found among the clones just added by Kod and KTGNEV,
                        // so the KTGHELY loop above must run first. No match leaves KTGHELY null.
                        KTGHELY hszKTG = ujVallalat.KTGHELY.FirstOrDefault(kt => kt.Kod == ertek.KTGHELY.Kod && kt.KTGNEV == ertek.KTGHELY.KTGNEV);
                        k.KTGHELY = hszKTG;
                    }
                }
            }

            // SZEMELY:
            Dictionary<int, ELTARTOTT> ElteDict = new Dictionary<int, ELTARTOTT>();
            Dictionary<int, JOGLEVON> JoglevDict = new Dictionary<int, JOGLEVON>();
            Dictionary<int, JOGLevonasReszlet> JoglevonasReszletDict = new Dictionary<int, JOGLevonasReszlet>();

            // Counts persons and saves every 200 to limit pending changes. For example, 450
            // persons save after 200 and 400, and the rest is saved at the end of the method.
            int budNum = 0;
            foreach (SZEMELY hszSZEM in mostaniVallalat.SZEMELY)
            {
                SZEMELY ujSzemely = (SZEMELY)hszSZEM.Clone();
                ujVallalat.SZEMELY.Add(ujSzemely);

                // ELTARTOTT:
                foreach (ELTARTOTT elem in hszSZEM.ELTARTOTT)
                {
                    ELTARTOTT ujElem = (ELTARTOTT)elem.Clone();
                    ujSzemely.ELTARTOTT.Add(ujElem);
                    // Keyed by the backup ELTARTAZ; a repeated key makes Add throw.
                    ElteDict.Add(elem.ELTARTAZ, ujElem);
                }

                // EMLEKEZ:
                foreach (EMLEKEZ elem in hszSZEM.EMLEKEZ)
                {
                    ujSzemely.EMLEKEZ.Add((EMLEKEZ)elem.Clone());
                }

                // Vegzettseg:
                foreach (Vegzettseg elem in hszSZEM.Vegzettseg)
                {
                    ujSzemely.Vegzettseg.Add((Vegzettseg)elem.Clone());
                }

                // Csatolmany:
                foreach (Csatolmany elem in hszSZEM.Csatolmany)
                {
                    ujSzemely.Csatolmany.Add((Csatolmany)elem.Clone());
                }

                // SzemelySZJAAdat:
                foreach (SzemelySZJAAdat elem in hszSZEM.SzemelySZJAAdat)
                {
                    ujSzemely.SzemelySZJAAdat.Add((SzemelySZJAAdat)elem.Clone());
                }

                // SZJAAdatlapAdat:
                foreach (SZJAAdatlapAdat elem in hszSZEM.SZJAAdatlapAdat)
                {
                    ujSzemely.SZJAAdatlapAdat.Add((SZJAAdatlapAdat)elem.Clone());
                }

                foreach (JOGVISZONY elem in hszSZEM.JOGVISZONY)
                {
                    Program.foForm.progressBar.Value++;
                    Program.foForm.InfoSav = txt + "-" + Segedeszkoz.TeljesNev(hszSZEM, Segedeszkoz.NevTipus.Mostani);
                    Application.DoEvents();

                    // Hát most itt kell az joAz-t átírni mert másvesszük a többit:
                    if (Globalis.kozoasApplikaciosAdatok.LokalisHasznalat)
                    {
                        // Local use only: reseeds the JOGVISZONY identity just above the current
                        // maximum before each clone. For example, max 120 gives IDENTITY(121, 1);
                        // an empty table gives 1.
                        int jogAzonJelenlegi = Adatbazis.DB.DbForintBer.JOGVISZONY.Max(j => (int?)j.JOGAZON) ?? 0;
                        int ra = jogAzonJelenlegi + 1;
                        Adatbazis.DB.DbForintBer.ExecuteStoreCommand("ALTER TABLE JOGVISZONY ALTER COLUMN JOGAZON IDENTITY (" + ra.ToString() + ", 1)");
                    }
                    JOGVISZONY jv = (JOGVISZONY)elem.Clone();
                    ujSzemely.JOGVISZONY.Add(jv);

                    // EGBiztJarulekElozoEv:
                    foreach (EGBiztJarulekElozoEv hsz in elem.EGBiztJarulekElozoEv)
                    {
                        jv.EGBiztJarulekElozoEv.Add((EGBiztJarulekElozoEv)hsz.Clone());
                    }

                    // ElozoEvNemRend:
                    foreach (ElozoEvNemRend hsz in elem.ElozoEvNemRend)
                    {
                        jv.ElozoEvNemRend.Add((ElozoEvNemRend)hsz.Clone());
                    }

                    // EHAVIBER:
                    foreach (EHAVIBER hsz in elem.EHAVIBER)
                    {
                        jv.EHAVIBER.Add((EHAVIBER)hsz.Clone());
                    }

                    // EMUNKAIDO:
                    foreach (EMUNKAIDO hsz in elem.EMUNKAIDO)
                    {
                        jv.EMUNKAIDO.Add((EMUNKAIDO)hsz.Clone());
                    }

                    // EMUNKAKOR:
                    foreach (EMUNKAKOR hsz in elem.EMUNKAKOR)
                    {
                        jv.EMUNKAKOR.Add((EMUNKAKOR)hsz.Clone());
                    }

                    // JOGEJUT:
                    foreach (JOGEJUT hsz in elem.JOGEJUT)
                    {
                        JOGEJUT ujelem = (JOGEJUT)hsz.Clone();
                        // An unmapped ID is kept as is, while an entry mapped to null yields 0.
                        ujelem.EGYEBAZ = TorzsAzonosito(Allando.TorzsTipus.EgyebJuttatas, ujelem.EGYEBAZ);
                        jv.JOGEJUT.Add(ujelem);
                    }

                    // JOGLEVON:
                    foreach (JOGLEVON hsz in elem.JOGLEVON)
                    {
                        JOGLEVON ujelem = (JOGLEVON)hsz.Clone();
                        ujelem.LEVAZON = TorzsAzonosito(Allando.TorzsTipus.Levonas, ujelem.LEVAZON);
                        jv.JOGLEVON.Add(ujelem);
                        // Registered by the backup JOGLEVAZ so that SZLEVON rows of the payroll
                        // runs below can point to this clone.
                        JoglevDict.Add(hsz.JOGLEVAZ, ujelem);

                        // JOGLevonasReszlet   :
                        foreach (JOGLevonasReszlet hszRKT in hsz.JOGLevonasReszlet)
                        {
                            JOGLevonasReszlet kt = (JOGLevonasReszlet)hszRKT.Clone();
                            ujelem.JOGLevonasReszlet.Add(kt);
                            JoglevonasReszletDict.Add(hszRKT.ID, kt);
                        }
                    }

                    // JOGPOTLEK:
                    foreach (JOGPOTLEK hsz in elem.JOGPOTLEK)
                    {
                        JOGPOTLEK ujelem = (JOGPOTLEK)hsz.Clone();
                        ujelem.POTAZON = TorzsAzonosito(Allando.TorzsTipus.Berpotlek, ujelem.POTAZON);
                        jv.JOGPOTLEK.Add(ujelem);
                    }

                    // JOGTBELL:
                    foreach (JOGTBELL hsz in elem.JOGTBELL)
                    {
                        JOGTBELL ujelem = (JOGTBELL)hsz.Clone();
                        ujelem.ELLAZON = TorzsAzonosito(Allando.TorzsTipus.TBellatas, ujelem.ELLAZON);
                        jv.JOGTBELL.Add(ujelem);
                    }

                    // KilepoAdatlapAdat:
                    foreach (KilepoAdatlapAdat hsz in elem.KilepoAdatlapAdat)
                    {
                        jv.KilepoAdatlapAdat.Add((KilepoAdatlapAdat)hsz.Clone());
                    }

                    // MunkPJarulekNegyedevek:
                    foreach (MunkPJarulekNegyedevek hsz in elem.MunkPJarulekNegyedevek)
                    {
                        jv.MunkPJarulekNegyedevek.Add((MunkPJarulekNegyedevek)hsz.Clone());
                    }

                    // TavolletAdatok:
                    foreach (TavolletAdatok elem1 in elem.TavolletAdatok)
                    {
                        jv.TavolletAdatok.Add((TavolletAdatok)elem1.Clone());
                    }

                    // ElozoTavollet:
                    foreach (ElozoTavollet elem1 in elem.ElozoTavollet)
                    {
                        jv.ElozoTavollet.Add((ElozoTavollet)elem1.Clone());
                    }

                    // HuzamosTavollet:
                    foreach (HuzamosTavollet elem1 in elem.HuzamosTavollet)
                    {
                        jv.HuzamosTavollet.Add((HuzamosTavollet)elem1.Clone());
                    }

                    // JOGEltartott:
                    foreach (JOGEltartott elem1 in elem.JOGEltartott)
                    {
                        JOGEltartott ujelem = (JOGEltartott)elem1.Clone();
                        // The ELTARTOTT must belong to a person cloned earlier in this company;
                        // otherwise the indexer throws and the whole restore is rolled back.
                        ujelem.ELTARTOTT = ElteDict[elem1.ELTARTAZ];
                        // Prefixes "2" and keeps at most 50 characters: "abc" becomes "2abc", and
                        // a 50-character value loses its last character.
                        ujelem.MODNEV = ("2" + ujelem.MODNEV).Left(50);
                        jv.JOGEltartott.Add(ujelem);
                    }

                    // JOGEltartottKedvezmeny:
                    foreach (JOGEltartottKedvezmeny elem1 in elem.JOGEltartottKedvezmeny)
                    {
                        jv.JOGEltartottKedvezmeny.Add((JOGEltartottKedvezmeny)elem1.Clone());
                    }

                    // KTGHELY1:
                    if (elem.KTGHELY1 != null)
                    {
                        KTGHELY kt = ujVallalat.KTGHELY.FirstOrDefault(k => k.Kod == elem.KTGHELY1.Kod && k.KTGNEV == elem.KTGHELY1.KTGNEV);
                        jv.KTGHELY1 = kt;
                    }

                    // SZAMFEJT:
                    foreach (SZAMFEJT elemSzamfejt in elem.SZAMFEJT)
                    {
                        SZAMFEJT ujSzamfejt = (SZAMFEJT)elemSzamfejt.Clone();
                        jv.SZAMFEJT.Add(ujSzamfejt);
                        // The copied GyorsVAzon is overwritten with the company's new code.
                        ujSzamfejt.GyorsVAzon = ujVallalat.VAzon;

                        // Az önellenőrzési azonosítókat nem töltjük vissza végleg, csak de ha stornózzák, akkor sajnos azt nem követhetjük le:
                        SZAMFDict.Add(elemSzamfejt.SZAMFAZON, ujSzamfejt);

                        if (elemSzamfejt.KTGHELY != null)
                        {
                            KTGHELY kt = ujVallalat.KTGHELY.FirstOrDefault(k => k.Kod == elemSzamfejt.KTGHELY.Kod && k.KTGNEV == elemSzamfejt.KTGHELY.KTGNEV);
                            ujSzamfejt.KTGHELY = kt;
                        }

                        if (elemSzamfejt.BerelolegLevonasAzonosito != null)
                        {
                            ujSzamfejt.BerelolegLevonasAzonosito = TorzsAzonosito(Allando.TorzsTipus.Levonas, elemSzamfejt.BerelolegLevonasAzonosito.Value);
                        }
                        
                        // SzamfejtModositottAdat:
                        foreach (SzamfejtModositottAdat elemSZMA in elemSzamfejt.SzamfejtModositottAdat)
                        {
                            // Azonosító miatt a nextvalut át kell állítani az utolsó id-tól és csak akkor működik a FirstOrDefault
                            // és nem találja ki hogy azonosító ütköző problémája van mert közben lefut egy getnextid is.
                            if (Globalis.kozoasApplikaciosAdatok.LokalisHasznalat)
                            {
                                // Same reseeding as for JOGVISZONY. The clone's ID is set to 0 so
                                // the store assigns a new one.
                                int szamAzonJelenlegi = Adatbazis.DB.DbForintBer.SzamfejtModositottAdat.Max(sza => (int?)sza.ID) ?? 0;
                                int ra = szamAzonJelenlegi + 1;
                                Adatbazis.DB.DbForintBer.ExecuteStoreCommand("ALTER TABLE SzamfejtModositottAdat ALTER COLUMN ID IDENTITY (" + ra.ToString() + ", 1)");
                            }
                            SzamfejtModositottAdat ujelem = (SzamfejtModositottAdat)elemSZMA.Clone();
                            ujelem.ID = 0;
                            
                            ujSzamfejt.SzamfejtModositottAdat.Add(ujelem);
                        }

                        // NORA:
                        if (elemSzamfejt.NORA != null)
                        {
                            // SaveChanges runs first so that ujSzamfejt.SZAMFAZON holds its store
                            // value. NORA is then added to the context directly with that key, not
                            // through a navigation property. This also saves everything pending so
                            // far.
                            NORA n = (NORA)elemSzamfejt.NORA.Clone();
                            Adatbazis.DB.DbForintBer.SaveChanges();
                            n.SZAMFAZON = ujSzamfejt.SZAMFAZON;
                            Adatbazis.DB.DbForintBer.AddToNORA(n);
                        }

                        // SZBERPOT:
                        foreach (SZBERPOT hsz in elemSzamfejt.SZBERPOT)
                        {
                            SZBERPOT ujelem = (SZBERPOT)hsz.Clone();
                            ujelem.POTAZON = TorzsAzonosito(Allando.TorzsTipus.Berpotlek, ujelem.POTAZON);
                            ujSzamfejt.SZBERPOT.Add(ujelem);
                        }

                        // SZEJUT:
                        foreach (SZEJUT hsz in elemSzamfejt.SZEJUT)
                        {
                            SZEJUT ujelem = (SZEJUT)hsz.Clone();
                            ujelem.EGYEBAZ = TorzsAzonosito(Allando.TorzsTipus.EgyebJuttatas, ujelem.EGYEBAZ);
                            if (ujelem.Biztosito != null)
                            {
                                ujelem.Biztosito = TorzsAzonosito(Allando.TorzsTipus.Biztosito, ujelem.Biztosito.Value);
                            }
                            ujSzamfejt.SZEJUT.Add(ujelem);
                        }

                        // SZLEVON:
                        foreach (SZLEVON hsz in elemSzamfejt.SZLEVON)
                        {
                            SZLEVON ujelem = (SZLEVON)hsz.Clone();
                            ujelem.LEVAZON = TorzsAzonosito(Allando.TorzsTipus.Levonas, ujelem.LEVAZON);
                            ujSzamfejt.SZLEVON.Add(ujelem);
                            // Uses the maps filled in the JOGLEVON loop of this company; a key not
                            // present there throws.
                            if (hsz.JOGLEVAZ != null) ujelem.JOGLEVON = JoglevDict[hsz.JOGLEVAZ.Value];

                            foreach (SZLEVONReszletFizetes hszRFiz in hsz.SZLEVONReszletFizetes)
                            {
                                SZLEVONReszletFizetes ujelemRFiz = (SZLEVONReszletFizetes)hszRFiz.Clone();
                                ujelem.SZLEVONReszletFizetes.Add(ujelemRFiz);
                                ujelemRFiz.JOGLevonasReszlet = JoglevonasReszletDict[hszRFiz.JOGLevonasReszletID];
                            }
                        }

                        // SZNEMREND:
                        foreach (SZNEMREND elemNemRendd in elemSzamfejt.SZNEMREND)
                        {
                            SZNEMREND ujelem = (SZNEMREND)elemNemRendd.Clone();
                            ujelem.NEMRAZ = TorzsAzonosito(Allando.TorzsTipus.NemRendszeresJovedelem, ujelem.NEMRAZ);
                            ujSzamfejt.SZNEMREND.Add(ujelem);
                        }

                        // SZTBEL:
                        foreach (SZTBEL hsz in elemSzamfejt.SZTBEL)
                        {
                            SZTBEL ujelem = (SZTBEL)hsz.Clone();
                            ujelem.ELLAZON = TorzsAzonosito(Allando.TorzsTipus.TBellatas, ujelem.ELLAZON);
                            // The link is set only when the backup row has an ELTARTOTT, and its
                            // ELTARTAZ is used to find the cloned one.
                            if (hsz.ELTARTOTT != null) ujelem.ELTARTOTT = ElteDict[hsz.ELTARTAZ.Value];
                            ujSzamfejt.SZTBEL.Add(ujelem);
                        }

                        // SZTAVOLL:
                        foreach (SZTAVOL elem2 in elemSzamfejt.SZTAVOL)
                        {
                            SZTAVOL ujelem = (SZTAVOL)elem2.Clone();
                            ujSzamfejt.SZTAVOL.Add(ujelem);
                        }

                        // SzamfejtFelosztas:
                        foreach (SzamfejtFelosztas elem2 in elemSzamfejt.SzamfejtFelosztas)
                        {
                            SzamfejtFelosztas ujelem = (SzamfejtFelosztas)elem2.Clone();
                            ujSzamfejt.SzamfejtFelosztas.Add(ujelem);
                            if (elem2.KTGHELY1 != null)
                            {
                                KTGHELY kt = ujVallalat.KTGHELY.FirstOrDefault(k => k.Kod == elem2.KTGHELY1.Kod && k.KTGNEV == elem2.KTGHELY1.KTGNEV);
                                ujelem.KTGHELY1 = kt;
                            }
                        }

                        // TeljBerFelosztas:
                        foreach (TeljBerFelosztas hsz in elemSzamfejt.TeljBerFelosztas)
                        {
                            TeljBerFelosztas ujelem = (TeljBerFelosztas)hsz.Clone();
                            ujSzamfejt.TeljBerFelosztas.Add(ujelem);
                        }
                    }
                }
                budNum++;
                if (budNum % 200 == 0)
                {
                    Adatbazis.DB.DbForintBer.SaveChanges();
                }
            }

            // Moves the remembered live master-data rows to the new company code.
            foreach (int azon in ElmentettEgyebJutta)
            {
                Adatbazis.DB.DbForintBer.EGYEBJUT.FirstOrDefault(e => e.EGYEBAZ == azon).VAzon = ujVallalat.VAzon;
            }
            foreach (int azon in ElmentettLevonas)
            {
                Adatbazis.DB.DbForintBer.Levonas.FirstOrDefault(e => e.LEVAZON == azon).VAzon = ujVallalat.VAzon;
            }
            foreach (int azon in ElmentettNemRendszeresJovedelem)
            {
                Adatbazis.DB.DbForintBer.NemRend.FirstOrDefault(e => e.NEMRAZ == azon).VAzon = ujVallalat.VAzon;
            }
            foreach (int azon in ElmentettBerPotlek)
            {
                Adatbazis.DB.DbForintBer.POTLEK.FirstOrDefault(e => e.POTAZON == azon).VAzon = ujVallalat.VAzon;
            }

            // Master-data rows that belonged to this company in the backup: each ID goes through
            // the swap list, and the live row with the resulting ID is assigned to the new
            // company.
            foreach (EGYEBJUT elem in BackupDB.EGYEBJUT.Where(v => v.VAzon == VAzon))
            {
                int ujAzon = TorzsAzonosito(Allando.TorzsTipus.EgyebJuttatas, elem.EGYEBAZ, azonCsereLista);
                Adatbazis.DB.DbForintBer.EGYEBJUT.FirstOrDefault(e => e.EGYEBAZ == ujAzon).VAzon = ujVallalat.VAzon;
            }
            foreach (Levonas elem in BackupDB.Levonas.Where(v => v.VAzon == VAzon))
            {
                int ujAzon = TorzsAzonosito(Allando.TorzsTipus.Levonas, elem.LEVAZON, azonCsereLista);
                Adatbazis.DB.DbForintBer.Levonas.FirstOrDefault(e => e.LEVAZON == ujAzon).VAzon = ujVallalat.VAzon;
            }
            foreach (NemRend elem in BackupDB.NemRend.Where(v => v.VAzon == VAzon))
            {
                int ujAzon = TorzsAzonosito(Allando.TorzsTipus.NemRendszeresJovedelem, elem.NEMRAZ, azonCsereLista);
                Adatbazis.DB.DbForintBer.NemRend.FirstOrDefault(e => e.NEMRAZ == ujAzon).VAzon = ujVallalat.VAzon;
            }
            foreach (POTLEK elem in BackupDB.POTLEK.Where(v => v.VAzon == VAzon))
            {
                int ujAzon = TorzsAzonosito(Allando.TorzsTipus.Berpotlek, elem.POTAZON, azonCsereLista);
                Adatbazis.DB.DbForintBer.POTLEK.FirstOrDefault(e => e.POTAZON == ujAzon).VAzon = ujVallalat.VAzon;
            }
            Program.foForm.InfoSav = txt + "- az adatbázis véglegesítése";
            // Saves the company, so every clone now has its store key, which the ELTARTAZ rewrite
            // below depends on.
            Adatbazis.DB.DbForintBer.SaveChanges();


            // Az eltartott azonosítóját át kell ráženni:
            foreach (JOGTBELL j in ujVallalat.SZEMELY.SelectMany(j => j.JOGVISZONY).SelectMany(t => t.JOGTBELL))
            {
                j.ELTARTAZ = (j.ELTARTAZ != null) ? ElteDict[j.ELTARTAZ.Value].ELTARTAZ : (int?)null;
            }

        }

        /// <summary>
        /// Returns the backup's master table for the given type; a type not listed here gets an
        /// empty list. BackupDB must already be open.
        /// </summary>
        public IEnumerable<EntityObject> HasznaltTorzsBejegyzesek(Allando.TorzsTipus tipus)
        {
            if (tipus == Allando.TorzsTipus.Berpotlek)
            {
                return BackupDB.POTLEK;
            }
            else if (tipus == Allando.TorzsTipus.EgyebJuttatas)
            {
                return BackupDB.EGYEBJUT;
            }
            else if (tipus == Allando.TorzsTipus.NemRendszeresJovedelem)
            {
                return BackupDB.NemRend;
            }
            else if (tipus == Allando.TorzsTipus.Levonas)
            {
                return BackupDB.Levonas;
            }
            else if (tipus == Allando.TorzsTipus.TBellatas)
            {
                return BackupDB.TBELLATAS;
            }
            else if (tipus == Allando.TorzsTipus.Biztosito)
            {
                return BackupDB.Biztosito;
            }
            return new List<EntityObject>();
        }

        /// <summary>
        /// Clones one master-data entry into the live context and returns the ID it ends up with.
        /// If the ID is taken, it uses the maximum + 1, for example 7 taken with max 42 gives 43.
        /// VAzon is cleared for every type except TBELLATAS and Biztosito. Every call saves through
        /// SaveDB, even for a type that is not listed, which returns 0.
        /// </summary>
        public static int HozzaadTorzsBejegyzes(EntityObject elem, Allando.TorzsTipus tipus, List<AzonCsere> azonCsereLista)
        {
            int ret = 0;
            if (tipus == Allando.TorzsTipus.Berpotlek)
            {
                POTLEK ujElem = (POTLEK)elem.Clone();
                ret = ujElem.POTAZON;
                ujElem.VAzon = null;
                if (Adatbazis.DB.DbForintBer.POTLEK.Any(e => e.POTAZON == ujElem.POTAZON))
                {
                    ret = (Adatbazis.DB.DbForintBer.POTLEK.Max(e => (int?)e.POTAZON) ?? 0) + 1;
                    ujElem.POTAZON = ret;
                }
                Adatbazis.DB.DbForintBer.AddToPOTLEK(ujElem);
            }
            else if (tipus == Allando.TorzsTipus.NemRendszeresJovedelem)
            {
                NemRend ujElem = (NemRend)elem.Clone();
                ret = ujElem.NEMRAZ;
                ujElem.VAzon = null;
                if (Adatbazis.DB.DbForintBer.NemRend.Any(e => e.NEMRAZ == ujElem.NEMRAZ))
                {
                    ret = (Adatbazis.DB.DbForintBer.NemRend.Max(e => (int?)e.NEMRAZ) ?? 0) + 1;
                    ujElem.NEMRAZ = ret;
                }
                Adatbazis.DB.DbForintBer.AddToNemRend(ujElem);
            }
            else if (tipus == Allando.TorzsTipus.Levonas)
            {
                Levonas ujElem = (Levonas)elem.Clone();
                ret = ujElem.LEVAZON;
                ujElem.VAzon = null;
                if (Adatbazis.DB.DbForintBer.Levonas.Any(e => e.LEVAZON == ujElem.LEVAZON))
                {
                    ret = (Adatbazis.DB.DbForintBer.Levonas.Max(e => (int?)e.LEVAZON) ?? 0) + 1;
                    ujElem.LEVAZON = ret;
                }
                Adatbazis.DB.DbForintBer.AddToLevonas(ujElem);
            }
            else if (tipus == Allando.TorzsTipus.TBellatas)
            {
                TBELLATAS ujElem = (TBELLATAS)elem.Clone();
                ret = ujElem.ELLAZON;
                if (Adatbazis.DB.DbForintBer.TBELLATAS.Any(e => e.ELLAZON == ujElem.ELLAZON))
                {
                    ret = (Adatbazis.DB.DbForintBer.TBELLATAS.Max(e => (int?)e.ELLAZON) ?? 0) + 1;
                    ujElem.ELLAZON = ret;
                }
                Adatbazis.DB.DbForintBer.AddToTBELLATAS(ujElem);
            }
            else if (tipus == Allando.TorzsTipus.Biztosito)
            {
                Biztosito ujElem = (Biztosito)elem.Clone();
                ret = ujElem.Azon;
                if (Adatbazis.DB.DbForintBer.Biztosito.Any(e => e.Azon == ujElem.Azon))
                {
                    ret = (Adatbazis.DB.DbForintBer.Biztosito.Max(e => (int?)e.Azon) ?? 0) + 1;
                    ujElem.Azon = ret;
                }
                Adatbazis.DB.DbForintBer.AddToBiztosito(ujElem);
            }
            else if (tipus == Allando.TorzsTipus.EgyebJuttatas)
            {
                EGYEBJUT ujElem = (EGYEBJUT)elem.Clone();
                ret = ujElem.EGYEBAZ;
                ujElem.VAzon = null;
                if (Adatbazis.DB.DbForintBer.EGYEBJUT.Any(e => e.EGYEBAZ == ujElem.EGYEBAZ))
                {
                    ret = (Adatbazis.DB.DbForintBer.EGYEBJUT.Max(e => (int?)e.EGYEBAZ) ?? 0) + 1;
                    ujElem.EGYEBAZ = ret;
                }
                // The insurer reference is remapped only when a list is passed, so Biztosito
                // mappings must be in the list before the EGYEBJUT entries that refer to them.
                if (ujElem.Biztosito != null && azonCsereLista != null) ujElem.Biztosito = TorzsAzonosito(Allando.TorzsTipus.Biztosito, ujElem.Biztosito.Value, azonCsereLista);
                Adatbazis.DB.DbForintBer.AddToEGYEBJUT(ujElem);
            }
            Adatbazis.DB.SaveDB(true, true, false);
            return ret;
        }

        /// <summary>
        /// Tells whether fileNev, combined with mappa, resolves inside mappa. An empty mappa means
        /// the current folder. The trailing separator keeps "C:\a" from matching "C:\ab\x", and an
        /// entry like "..\x.sdf" resolves outside and returns false. The comparison ignores case.
        /// </summary>
        private static bool MappanBelulVan(string mappa, string fileNev)
        {
            string alap = Path.GetFullPath(string.IsNullOrEmpty(mappa) ? "." : mappa);
            if (!alap.EndsWith(Path.DirectorySeparatorChar.ToString())) alap += Path.DirectorySeparatorChar;
            string teljes = Path.GetFullPath(Path.Combine(alap, fileNev));
            return teljes.StartsWith(alap, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses the list stored by Visszatolt.
        /// </summary>
        private int TorzsAzonosito(Allando.TorzsTipus tipus, int mostaniAzon)
        {
            return TorzsAzonosito(tipus, mostaniAzon, azonCsereLista);
        }
        /// <summary>
        /// The first matching entry decides: with (Levonas, 5 → 12), ID 5 gives 12 and 6 stays 6. A
        /// matching entry whose new ID is null gives 0.
        /// </summary>
        private static int TorzsAzonosito(Allando.TorzsTipus tipus, int mostaniAzon, List<AzonCsere> lista)
        {
            IEnumerable<AzonCsere> l = lista.Where(l1 => l1.Tipus == tipus && l1.cserelendoAzonosito == mostaniAzon);
            if (l.Count() > 0)
            {
                int? ujAzonosito = l.First().ujAzonosito;
                if (ujAzonosito == null) return 0;
                return (int)ujAzonosito;
            }
            return mostaniAzon;
        }

    }
}

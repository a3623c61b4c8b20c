/*
 * Runs one-time database upgrade steps and two manual repair routines for the payroll data.
 * Uzenetek handles a per-company step that is guarded by the company's own
 * UtolsoLekezeltUzenetSzama counter. CegfuggetlenUzenetek runs company-independent steps guarded
 * by the counter on the first VERZIO row. Each of these steps checks a threshold, raises the
 * counter and then does its work inside a database transaction while a wait cursor is shown.
 * Because each step compares against the counter that earlier steps raise, the steps must run in
 * the listed order. DBRep2 and DBRep3 are separate repairs that ask for confirmation first and log
 * what they find.
 */
using static Ber.Adatbazis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    /// <summary>
    /// Holds only static members, and every method works on the shared DB object.
    /// </summary>
    internal class SpecialisUzenetek
    {
        public static void Uzenetek()
        {
            // A counter of 0 means the company has not been through the company-car-tax step yet.
            // Cegautoado sets it to 1, so the step is offered once per company.
            if (DB.vallalat.UtolsoLekezeltUzenetSzama < 1)
            {
                Cegautoado();
            }
        }

        private static void Cegautoado()
        {
            // The counter is raised before the question is asked, so declining also marks the step
            // as handled. In that case the SaveDB at the end of the method persists the new value.
            DB.vallalat.UtolsoLekezeltUzenetSzama = 1;
            // The question is asked only when the company has company-car-tax records, and the
            // dialog defaults to Yes.
            if (DB.vallalat.CegAutoAdo.Count > 0 && MsgBox.Kerdes("A 197/2022. Kormányrendelet 6. § és 1. sz. melléklet miatt újraszámolja a cégautóadó összegeket 7.-12. hóban?", "", System.Windows.Forms.MessageBoxDefaultButton.Button1) == MsgBoxDialogResult.Yes)
            {
                // All month updates are committed together, or all are rolled back if any step
                // throws.
                using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
                {
                    try
                    {
                        bool bFigyelem = false;
                        using (var HourGlass = new HourGlass())
                        {
                            // Looks up the accounting element with identifier "g_cegausz", whose
                            // per-month value rows are what the loop replaces.
                            KontirElemAdat ce = DB.vallalat.KontirElemAdat.FirstOrDefault(k => k.KontirAzon == "g_cegausz");


                            // Only months 7 through 12 are recalculated. A month whose computed
                            // total is null or zero keeps its existing rows unchanged.
                            for (int honap = 7; honap <= 12; honap++)
                            {
                                decimal ertek = CegautoAdoSzamitas.CegautoAdoOsszesenHonapra(honap) ?? 0;
                                if (ertek != 0)
                                {
                                    IEnumerable<KontirElemAdatErtek> querey = ce.KontirElemAdatErtek.Where(k => k.Honap == honap);
                                    // More than one existing row for a month means the amount had
                                    // been split into parts. All of them are replaced by one row
                                    // with no cost centre, so the user is warned after the commit
                                    // that the split must be redone. For example, two rows for
                                    // month 9 are both deleted and one row with the full total is
                                    // added.
                                    if (querey.Count() > 1)
                                        bFigyelem = true;

                                    // ToList copies the matches first, so deleting them does not
                                    // change the collection being enumerated.
                                    foreach (KontirElemAdatErtek KEAE in querey.ToList())
                                    {
                                        DB.DbForintBer.DeleteObject(KEAE);
                                    }
                                    // Writes the deletions inside the open transaction before the
                                    // replacement row is added.
                                    DB.SaveDB(true, true);

                                    // The replacement row carries the whole recalculated monthly
                                    // total and has no cost centre.
                                    KontirElemAdatErtek KEA = new KontirElemAdatErtek();
                                    KEA.Koltseghely = null;
                                    KEA.Ertek = ertek;
                                    KEA.Honap = honap;
                                    ce.KontirElemAdatErtek.Add(KEA);
                                }
                            }
                            DB.SaveDB(true, true);
                            transaction.Commit();
                        }
                        // This warning is shown only after the commit has succeeded and the wait
                        // cursor has been released.
                        if (bFigyelem)
                            MsgBox.Figyelmeztetes("Az összesítő kimutatásban a cégautóadó felosztását újra el kell végezni!", "Figyelem");
                    }
                    catch (Exception E)
                    {
                        // Rolls back and rethrows, so the SaveDB after the dialog block is skipped
                        // when the update fails.
                        transaction.Rollback();
                        throw E;
                    }
                }
            }
            DB.SaveDB(true, true);
        }

        public static void CegfuggetlenUzenetek()
        {
            // Each step runs only while the VERZIO counter is at or below its own threshold, then
            // sets the counter one higher, so the order here must follow the counter values 1 to
            // 9. If TBJALAPOSTERM ran first on a fresh database, it would set the counter to 9,
            // and every other step would return early.
            KILEPO();
            SARS2POTSABI();
            MKIK();
            EGYEBJUT08();
            UGYINTEZOEMAIL();
            PARAMLISTAMUNKASZERZTIPUS();
            INNOVACIOSJARULEK();
            CSKEDVTBJOSTERM();
            TBJALAPOSTERM();
        }

        private static void TBJALAPOSTERM()
        {
            // This is step 9. The counter is changed before the transaction opens and is written
            // by the SaveDB call inside it, together with the inserted row.
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            // A value above 8 means this row was already inserted. Without this check, a second
            // run would insert the same KontirElem row again.
            if (ver.UtolsoLekezeltUzenetSzama > 8)
                return;

            ver.UtolsoLekezeltUzenetSzama = 9;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO[KontirElem] ([Azonosito],[Megnevezes],[Fejlecsor],[Adatbevitel],[Dinamikus],[AdonemKod])" +
                            " VALUES(N'g_tb_jarulek_alap_osterm', N'Tb-járulék alap őstermelő', NULL, NULL, NULL, NULL)");

                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        private static void CSKEDVTBJOSTERM()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            // A value above 7 means step 8 has already run.
            if (ver.UtolsoLekezeltUzenetSzama > 7)
                return;

            ver.UtolsoLekezeltUzenetSzama = 8;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO[KontirElem] ([Azonosito],[Megnevezes],[Fejlecsor],[Adatbevitel],[Dinamikus],[AdonemKod])" +
                            " VALUES(N'g_csjkdev_tbj_osterm', N'Családi járulékkedv. tb-járulék őstermelő', NULL, NULL, NULL, NULL)");

                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        /// <summary>
        /// This is step 7. It adds a transfer entry and a matching accounting element.
        /// </summary>
        private static void INNOVACIOSJARULEK()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            if (ver.UtolsoLekezeltUzenetSzama > 6)
                return;

            ver.UtolsoLekezeltUzenetSzama = 7;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        // The transfer row with tax code '001' is inserted before the accounting
                        // element that refers to the same code.
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO[Atutalas] ([AdonemKod],[AdonemMegnevezes],[AdonemRovidNev],[Szamlaszam],[Kozlemeny],[Bizsonylatszam],[Tipus],[Osszeg],[NVAzon])" +
                            " VALUES(N'001', N'NAV Innovációs járulék', N'NAV Innovációs járulék', N'1003200006056322', N'', N'', N'A', NULL, NULL)");
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO[KontirElem] ([Azonosito],[Megnevezes],[Fejlecsor],[Adatbevitel],[Dinamikus],[AdonemKod])" +
                            " VALUES(N'i_innovacios_jarulek', N'Innovációs járulék', 0, 1, 0, N'001')");

                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        /// <summary>
        /// This is step 6. It adds one report field with the fixed key 285, which maps
        /// JOGVISZONY.HatarozottIdejuSzerzodes into the parameterised report field list.
        /// </summary>
        private static void PARAMLISTAMUNKASZERZTIPUS()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            if (ver.UtolsoLekezeltUzenetSzama > 5)
                return;

            ver.UtolsoLekezeltUzenetSzama = 6;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO [ParamRiportMezoTipus] ([Azonosito],[LekerdzesAzonosito],[OszlopSQL],[ListabanLatszik],[MegjelenitettNev],[Tipus],[ASNev])" +
                            " VALUES (285,N'JOGVISZONY',N'JOGVISZONY.HatarozottIdejuSzerzodes',1,N'Munkaszerződés típusa',N'B',N'JOGVISZONY_HatarozottIdejuSzerzodes')");

                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        /// <summary>
        /// This is step 1, the only one whose work is done on tracked entities instead of raw SQL.
        /// </summary>
        private static void KILEPO()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            if (ver.UtolsoLekezeltUzenetSzama > 0)
                return;

            ver.UtolsoLekezeltUzenetSzama = 1;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        // Renumbers data-sheet row 609 to 608 on the tracked entities. The SaveDB
                        // that follows writes those edits together with the counter.
                        KilepoKonverzio();
                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        private static void SARS2POTSABI()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            if (ver.UtolsoLekezeltUzenetSzama > 1)
                return;

            ver.UtolsoLekezeltUzenetSzama = 2;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        // Inserts an absence type with the fixed key 49. The counter check keeps a
                        // second copy from being inserted.
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO [TAVOK] ([TAVOKAZ],[NEV],[RNEV],[FIZETETT],[ATLAGKER],[JOGSZABALY],[OEPKod],[NevAngol],[NevNemet],[NevXNyelv])" +
                            " VALUES (49,N'SARS-CoV-2 pótszabadság',N'SARS',1,NULL,N'1',NULL,NULL,NULL,NULL)");
                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        private static void MKIK()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            if (ver.UtolsoLekezeltUzenetSzama > 2)
                return;

            ver.UtolsoLekezeltUzenetSzama = 3;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        // Like the step-7 insert, the transfer row with code '000' goes in before
                        // the accounting element that uses that code.
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO[Atutalas] ([AdonemKod],[AdonemMegnevezes],[AdonemRovidNev],[Szamlaszam],[Kozlemeny],[Bizsonylatszam],[Tipus],[Osszeg],[NVAzon])" +
                            " VALUES(N'000', N'Magyar Kereskedelmi és Iparkamara', N'Magyar Kereskedelmi és Iparkamar', N'1210001110639683', N'', N'', N'A', NULL, NULL)");
                        DB.DbForintBer.ExecuteStoreCommand("INSERT INTO[KontirElem] ([Azonosito],[Megnevezes],[Fejlecsor],[Adatbevitel],[Dinamikus],[AdonemKod])" +
                            " VALUES(N'i_kamarai_hozzajarulas', N'Kamarai hozzájárulás (MKIK)', 0, 1, 0, N'000')");

                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        private static void EGYEBJUT08()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            if (ver.UtolsoLekezeltUzenetSzama > 3)
                return;

            ver.UtolsoLekezeltUzenetSzama = 4;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        // In both tables, rows with SzamitasiMod '1' whose data-sheet row and
                        // N08Sor fields are both NULL or empty get data-sheet row '1'. Rows that
                        // already hold either value are left as they are.
                        DB.DbForintBer.ExecuteStoreCommand(
                            "UPDATE [EGYEBJUT]" +
                            "  SET [ADLAPSOR] = '1' WHERE [SzamitasiMod] = '1' AND ([ADLAPSOR] is NULL OR [ADLAPSOR] ='') AND ([N08Sor] is NULL OR [N08Sor] ='')");
                        DB.DbForintBer.ExecuteStoreCommand(
                            "UPDATE [SZEJUT] SET [AdatlapSor] = '1' WHERE [SzamitasiMod] = '1' AND ([AdatlapSor] is NULL OR [AdatlapSor] ='') AND ([N08Sor] is NULL OR [N08Sor] ='')");
                        DB.SaveDB(true, true);
                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        private static void UGYINTEZOEMAIL()
        {
            VERZIO ver = DB.DbForintBer.VERZIO.FirstOrDefault();
            if (ver.UtolsoLekezeltUzenetSzama > 4)
                return;

            ver.UtolsoLekezeltUzenetSzama = 5;
            using (var transaction = DB.DbForintBer.Connection.BeginTransaction())
            {
                try
                {
                    using (var HourGlass = new HourGlass())
                    {
                        // Copies EMAIL into UgyintezoEmail for every company record, overwriting
                        // any value already there.
                        foreach (VALLAL vallal in DB.DbForintBer.VALLAL)
                        {
                            vallal.UgyintezoEmail = vallal.EMAIL;
                        }
                        DB.SaveDB(true, true);

                        transaction.Commit();
                    }
                }
                catch (Exception E)
                {
                    transaction.Rollback();
                    throw E;
                }
            }
        }

        public static void DBRep2()
        {
            bool volt = false;
            // This repair of dependent links asks first, and its dialog defaults to No.
            if (MsgBox.Kerdes("DBRep2 mehet?", "Kérdés", System.Windows.Forms.MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
                return;

            using (var HourGlass = new HourGlass())
            {
                List<string> hibak = new List<string>();
                // ToList takes a snapshot of the rows, so deleting inside the loop does not change
                // the sequence being enumerated.
                foreach (JOGEltartott JA in DB.DbForintBer.JOGEltartott.ToList())
                {
                    // A dependent record whose ELTARTOTT belongs to a different person than its
                    // employment is logged with the company id and person name, then deleted.
                    if (JA.ELTARTOTT.SZEMELYAZ != JA.JOGVISZONY.SZEMELYAZ)
                    {
                        hibak.Add("Ellenőrizni: VAzon: " + JA.JOGVISZONY.SZEMELY.VAzon + ", Személy: " + Segedeszkoz.TeljesNev(JA.JOGVISZONY.SZEMELY, Segedeszkoz.NevTipus.Mostani));
                        DB.DbForintBer.DeleteObject(JA);
                        volt = true;
                    }
                }
                DB.SaveDB(true, false);
                // Distinct collapses repeated messages, so a person with several mismatched rows
                // is logged once.
                foreach (string hiba in hibak.Distinct<string>())
                    log.Error(hiba);

                // Runs after the save, so the deletions above are already applied. For rows that
                // share JOGAZON, ELTARTAZ and Honap, only the lowest ID is kept: IDs 5 and 9 with
                // the same key leave 5. This pass does not set volt, so the message below reports
                // only mismatches from the first pass.
                DB.DbForintBer.ExecuteStoreCommand("DELETE FROM JOGEltartott WHERE ID NOT IN(SELECT MIN(ID) FROM JOGEltartott GROUP BY JOGAZON, ELTARTAZ, Honap)");
            }
            if (volt)
                MsgBox.Informacio("Volt korrekció!", "Információ");
        }

        public static void DBRep3()
        {
            // This repair realigns cost-centre links by name, and its dialog defaults to No.
            if (MsgBox.Kerdes("DBRep3 mehet?", "Kérdés", System.Windows.Forms.MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
                return;

            using (var HourGlass = new HourGlass())
            {
                foreach (var vallalat in DB.DbForintBer.VALLAL)
                {
                    // Each company's cost centres are read once and matched by KTGNEV. Companies
                    // whose KELLKTG is Nincs1 are skipped.
                    List<KTGHELY> ktgTipusok = vallalat.KTGHELY.ToList();
                    if (vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
                    {
                        foreach (JOGVISZONY jogviszony in vallalat.SZEMELY.SelectMany(s => s.JOGVISZONY))
                        {
                            if (jogviszony.KTGHELY.HasValue)
                            {
                                // The expected cost centre is the one named after the person's
                                // current full name. A mismatch with the current link is logged,
                                // but the link is changed only when such a centre exists, so with
                                // no match the old link stays.
                                KTGHELY x = ktgTipusok.FirstOrDefault(k => k.KTGNEV == Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani));
                                if (jogviszony.KTGHELY1 != x)
                                    log.Error("Nem egyező költséghely!");

                                if (x != null)
                                    jogviszony.KTGHELY1 = x;
                            }

                        }
                        // Applies the same matching to every payroll calculation row of the
                        // company's employments, using the name that TeljesNev derives from the
                        // calculation row itself.
                        foreach (SZAMFEJT szamfejt in vallalat.SZEMELY.SelectMany(s => s.JOGVISZONY).SelectMany(jo => jo.SZAMFEJT))
                        {
                            if (szamfejt.KTGHELY != null)
                            {
                                KTGHELY x = ktgTipusok.FirstOrDefault(k => k.KTGNEV == Segedeszkoz.TeljesNev(szamfejt));
                                if (szamfejt.KTGHELY != x)
                                    log.Error("Nem egyező költséghely!");

                                if (x != null)
                                    szamfejt.KTGHELY = x;
                            }
                        }
                    }
                }

                // One save at the end writes the changes for all companies.
                DB.SaveDB(true, true);
            }
        }

        private static void KilepoKonverzio()
        {
            KilepoKonverzioElem(609, 608);
        }

        /// <summary>
        /// ADLAPSOR is compared as text, so only values exactly equal to regi.ToString(), such as
        /// "609", are rewritten in EGYEBJUT, Levonas and NemRend.
        /// </summary>
        private static void KilepoKonverzioElem(int regi, int uj)
        {
            foreach (EGYEBJUT eJ in DB.DbForintBer.EGYEBJUT)
            {
                if (eJ.ADLAPSOR == regi.ToString())
                    eJ.ADLAPSOR = uj.ToString();
            }

            foreach (Levonas levonas in DB.DbForintBer.Levonas)
            {
                if (levonas.ADLAPSOR == regi.ToString())
                    levonas.ADLAPSOR = uj.ToString();
            }

            foreach (NemRend nemrend in DB.DbForintBer.NemRend)
            {
                if (nemrend.ADLAPSOR == regi.ToString())
                    nemrend.ADLAPSOR = uj.ToString();
            }
        }

        /// <summary>
        /// log4net logger named after this class, used by the repair routines.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}

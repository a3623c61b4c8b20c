/*
 * Builds a new employment record from one legacy data row and fills in part of the person it
 * belongs to. It converts the occupation type and mode first, because many later branches depend
 * on them. Each column goes through a conversion helper or a direct code comparison. Questionable
 * or missing data is reported through Hibauzenet and usually replaced with a default rather than
 * rejected. The leave balances are calculated once the entry date and the leave components are
 * known, and the method ends by handing the finished record to four helpers that bring over its
 * dependent rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassExtensions;
using Ionic.Zip;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public partial class UgyfelekAtveteleDosbol2021Form : OsForm
    {

        /// <summary>
        /// Takes the legacy row and the already created person and returns the filled record. It
        /// also writes the spouse fields onto ujSzemely, so the caller sees those changes on the
        /// person. It reads the person's employer (VALLAL), birth date (SZULIDO) and Diak flag, so
        /// the person must be set up before this call.
        /// </summary>
        private JOGVISZONY AtveszJogviszony(DataRow regiJogviszony, SZEMELY ujSzemely)
        {
            JOGVISZONY ujJogviszony = new JOGVISZONY();
            string fojelU = "", foModU = "";
            // The two ref outputs receive the converted occupation type and mode. The public-work
            // flag is true when either KOZCELU or KOZFOGL is "I", so a row that marks only one of
            // them still counts as public work. Later branches compare FoglalkozasJellege and
            // FOGMOD against the Allando constants, so this call has to come first.
            KonvertalFoglalkoztatas(regiJogviszony["FOGJEL"].ToString(), regiJogviszony["FOMENY"].ToString(), regiJogviszony["EGYSZFOGL"].ToString(), regiJogviszony["BEDOLG"].ToString() == "I", regiJogviszony["KOZCELU"].ToString() == "I" || regiJogviszony["KOZFOGL"].ToString() == "I",  ref fojelU, ref foModU);
            ujJogviszony.FoglalkozasJellege = fojelU;
            ujJogviszony.FOGMOD = foModU;

            ujJogviszony.BELEPES = KonvertalDatum(regiJogviszony["BELEPES"].ToString(), "Belépés");
            // A missing entry date is not fatal. The user gets a warning and a default date is
            // set. Simplified employment (EgyszerusitettFoglalkoztats6) gets the date the message
            // calls the previous year's end, and every other type gets the date it calls the start
            // of the year. From here on BELEPES always holds a value, and the leave calculation
            // and the start-date fallbacks near the end rely on that.
            if (!ujJogviszony.BELEPES.HasValue)
            {
                if (ujJogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                {
                    Hibauzenet("Nincs belépés dátum, az alapértelmezettként az év eleje lett beállítva!");
                    ujJogviszony.BELEPES = Segedeszkoz.HonapEleje(1);
                }
                else
                {
                    Hibauzenet("Nincs belépés dátum, az alapértelmezettként az előző év vége lett beállítva!");
                    ujJogviszony.BELEPES = Segedeszkoz.HonapEleje(12).AddYears(-1);
                }
            }
            ujJogviszony.KILEPES = KonvertalDatum(regiJogviszony["KILEPES"].ToString(), "Kilépés");
            // Public work is fixed-term, so a missing exit date only triggers a warning. The
            // record is still imported with KILEPES left empty.
            if (ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
            {
                if (!ujJogviszony.KILEPES.HasValue)
                {
                    Hibauzenet("Közfoglalkoztatás határozott időre jöhet létre, a kilépés dátuma nincs kitöltve.");
                }
            }
            ujJogviszony.KILEPOK = KonvertalKilepesOk(regiJogviszony["KILEPOK"].ToString());
            ujJogviszony.UTMUNKNAP = KonvertalDatum(regiJogviszony["UTMUNKNAP"].ToString(), "Utolsó munkanap");
            ujJogviszony.FEORSZAM = Levag(regiJogviszony["FEOR"].ToString(), "FEORSZAM", ujJogviszony, true);
            ujJogviszony.FEORREGI = Levag(regiJogviszony["FEOR93"].ToString(), "FEORREGI", ujJogviszony, true);
            ujJogviszony.MUNKAKOR = Levag(regiJogviszony["MUNKAKOR"].ToString(), "MUNKAKOR", ujJogviszony, true);
            // Only the code "2" marks a fixed-term contract. An empty value or any other code
            // gives an open-ended contract.
            ujJogviszony.HatarozottIdejuSzerzodes = regiJogviszony["HATMSZER"].ToString() == "2";

            // A long absence is brought over only when its code converts to a value. It then needs
            // both dates. If either date fails to convert, the user is warned and no absence entry
            // is added. A valid pair adds one entry, stamped with the current time and user.
            var huzamosTavolletKod = KonvertalHuzamosTavollet(regiJogviszony["HUZAMOK"].ToString());
            if (huzamosTavolletKod.HasValue)
            {
                var datumTol = KonvertalDatum(regiJogviszony["HUZAMTOL"].ToString(), "Huzamos távollét kezdete");
                var datumIg = KonvertalDatum(regiJogviszony["HUZAMIG"].ToString(), "Huzamos távollét vége");

                if (!datumTol.HasValue || !datumIg.HasValue)
                {
                    Hibauzenet("Érvénytelen dátum a huzamos távollétnél, nem kerül átvételre!");
                }
                else
                {
                    var huzamosTavollet = new HuzamosTavollet();
                    huzamosTavollet.TAVOKAZ = huzamosTavolletKod.Value;
                    huzamosTavollet.DATUMTOL = datumTol.Value;
                    huzamosTavollet.DATUMIG = datumIg.Value;
                    huzamosTavollet.MODDATE = DateTime.Now;
                    huzamosTavollet.MODNEV = Globalis.Felhasznalo.Nev;

                    ujJogviszony.HuzamosTavollet.Add(huzamosTavollet);
                }
            }

            // Any part-time code other than "R" means full time. Weekly hours of zero or a missing
            // value become 40 for every type except apprentices (SzakmunkasTanulo3). An apprentice
            // with a missing value still gets 40 from the null fallback on the next assignment,
            // but an apprentice with an explicit 0 keeps 0.
            ujJogviszony.MUNKATR = regiJogviszony["TELJ_RESZ"].ToString() == "R" ? Allando.MunkaidoTipus.ReszR : Allando.MunkaidoTipus.TeljesT;
            int? hetiMunkaido = KonvertalInt(regiJogviszony["HETIMIDO"].ToString(), "Heti munkaidő", 0);
            if(!hetiMunkaido.HasValue || hetiMunkaido == 0)
                if(ujJogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
                    hetiMunkaido = 40;
            ujJogviszony.HETIMIDO = hetiMunkaido ?? 40;
            ujJogviszony.NAPKEZD = Levag(regiJogviszony["NAPKEZD"].ToString(), "NAPKEZD", ujJogviszony, true);
            ujJogviszony.NAPVEG = Levag(regiJogviszony["NAPVEG"].ToString(), "NAPVEG", ujJogviszony, true);
            // When the employer uses the general calendar type, the deviating-schedule and
            // working-time-frame settings are forced off and the frame is cleared, whatever the
            // row says. Otherwise they are read from the row. NOLENDBER is inverted, so "X"
            // switches the handling off, and a missing frame length becomes 0.
            if (ujSzemely.VALLAL.NAPTARKUL.ToString() == Allando.NaptarTipus.Altalanos1)
            {
                ujJogviszony.ELTERO = false;
                ujJogviszony.BeosztasNelkOrakKezelese = false;
                ujJogviszony.KERETHO = 0;
                ujJogviszony.MunkKeretKezdete = null;
            }
            else
            {
                ujJogviszony.ELTERO = regiJogviszony["ELTERO"].ToString() == "X";
                ujJogviszony.BeosztasNelkOrakKezelese = regiJogviszony["NOLENDBER"].ToString() != "X";
                ujJogviszony.KERETHO = KonvertalShort(regiJogviszony["KERETHO"].ToString(), "Munkaidőkeret hónapjai", 0) ?? 0;
                ujJogviszony.MunkKeretKezdete = KonvertalKerteHoKezdet(regiJogviszony["KERETKEZD"].ToString());
            }
            ujJogviszony.KTGHELY = KonvertalKoltseghelyKod(regiJogviszony["KTGHELY"].ToString(), ujSzemely.VALLAL);
            ujJogviszony.KIFNAP = regiJogviszony["KIFNAP"].ToString() ?? "";
            ujJogviszony.BERFORM = KonvertalBerezesiForma(regiJogviszony["BERFORM"].ToString(), ujJogviszony);
            // The two wage amounts are independent. Only when both fail to convert is the monthly
            // wage set to 0, which gives the record at least one numeric wage. If just one is
            // present, the other stays null.
            ujJogviszony.HAVIBER = KonvertalDecimal(regiJogviszony["HAVIBER"].ToString(), "Havibér", 0);
            ujJogviszony.ORABER = KonvertalDecimal(regiJogviszony["ORABER"].ToString(), "Órabér", 0);
            if (!ujJogviszony.HAVIBER.HasValue && !ujJogviszony.ORABER.HasValue)
            {
                ujJogviszony.HAVIBER = 0;
            }
            ujJogviszony.KTGELSZ = KonvertalKoltsegelszamolasiNyilatkozat(regiJogviszony["KTGNYIL"].ToString());
            ujJogviszony.ELLEVONMOD = regiJogviszony["FIZETADOT"].ToString() == "I" ? Allando.SZJAFizetesModja.IgenI : Allando.SZJAFizetesModja.NemN;
            ujJogviszony.MASHOLTAG = regiJogviszony["MASHOLTAG"].ToString() == "I";
            ujJogviszony.MASHOLASZ = Levag(regiJogviszony["TVADOSZAM"].ToString(), "MASHOLASZ", ujJogviszony, true);
            ujJogviszony.MASHOLNEV = Levag(regiJogviszony["TVELNEV"].ToString(), "MASHOLNEV", ujJogviszony, true);
            ujJogviszony.MASHOL36 = regiJogviszony["MASHOL36"].ToString() == "I";
            // A student in a secondary job is always marked as having another job of at least 36
            // hours, regardless of the MASHOL36 column.
            if (ujJogviszony.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && ujSzemely.Diak)
            {
                ujJogviszony.MASHOL36 = true;
            }
            // A primary job cannot carry either "other job" flag, so both are cleared. For a
            // secondary job of type Ostermelo_Vallakozo1 with neither flag set, the user is only
            // warned and nothing is changed.
            if (ujJogviszony.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 && (ujJogviszony.MASHOLTAG == true || ujJogviszony.MASHOL36 == true))
            {
                ujJogviszony.MASHOLTAG = false;
                ujJogviszony.MASHOL36 = false;
            }
            else if (ujJogviszony.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 &&
                     ujJogviszony.MASHOLTAG == false &&
                     ujJogviszony.MASHOL36 == false && ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
            {
                Hibauzenet("Mellékfoglalkozás esetén a tag más vállalkozásban vagy a legalább 36 órás más jogviszony jelölve kell legyen. Kérjük, ellenőrizze!");
            }

            // This can fire only for non-primary jobs, because the branch above has already
            // cleared both flags for primary ones. The record keeps both flags set and the user is
            // asked to correct it.
            if (ujJogviszony.MASHOLTAG == true && ujJogviszony.MASHOL36 == true)
            {
                Hibauzenet("A tag más vállalkozásban és a legalább 36 órás más jogviszony jelölések közül csak egy lehet IGEN, ellenőrizze!");
            }
            ujJogviszony.EgyszKotelezoenFizBer = regiJogviszony["EFGARBER"].ToString() == "X" ? Allando.KotelezoenFizetendoBer.GarantalberminimumG : Allando.KotelezoenFizetendoBer.MinimalberM;
            ujJogviszony.MVISZONY = regiJogviszony["VJMUNKV"].ToString() == "I";
            ujJogviszony.ONALLSZAZ = KonvertalDecimal(regiJogviszony["ONALLSZAZ"].ToString(), "Önálló költséghányad", 0);
            ujJogviszony.EVSZJAMOD = KonvertalEgyeniVallSZJAMod(regiJogviszony["PK97MOD"].ToString());
            // OSTNEMH is inverted, so "X" in the row gives false and anything else, including
            // empty, gives true. The same pattern applies to IALAPSZAB below.
            ujJogviszony.OSTNEMH = regiJogviszony["OSTNEMH"].ToString() != "X";
            ujJogviszony.OSTMAGAS = regiJogviszony["OSTMAGAS"].ToString() == "X";
            ujJogviszony.OstermeloMagasJarNegyedev = KonvertalOstermeloMEgemeltJarNegyedev(regiJogviszony["OSTMAGNEV"].ToString(), ujJogviszony);
            ujJogviszony.OSTHAVI = KonvertalDecimal(regiJogviszony["OSTHAVI"].ToString(), "Őstermelő havi járulékalap", 0);
            ujJogviszony.TavolletiDijSzamitasiMod = KonvertalTavolletiDijSzamMod(regiJogviszony["BERMOD13"].ToString(), ujJogviszony);
            ujJogviszony.KOZCELUFOGL = KonvertalKozceluFogl(regiJogviszony["KOZCELU"].ToString(), ujJogviszony.FoglalkozasJellege);
            ujJogviszony.KULFDOLG = regiJogviszony["KULFDOLG"].ToString() == "I";
            ujJogviszony.KULFDOLGTOL = KonvertalDatum(regiJogviszony["KULFDTOL"].ToString(), "Külföldön dolgozik kezdet");
            ujJogviszony.KULFDOLGIG = KonvertalDatum(regiJogviszony["KULFDIG"].ToString(), "Külföldön dolgozik vége");
            ujJogviszony.ISKSZOVTAG = regiJogviszony["ISKSZOV"].ToString() == "I";
            ujJogviszony.OSZTONDIJAS = regiJogviszony["OSZTFOGL"].ToString() == "I";
            // Apprentices are never marked as scholarship holders, even when the row says "I".
            if (ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                ujJogviszony.OSZTONDIJAS = false;
            }
            ujJogviszony.EGYHAZISZEM = regiJogviszony["EGYHAZI"].ToString() == "I";
            ujJogviszony.SzochoTvCsokkKedv = KonvertalSzochoTvCsokkKedv(regiJogviszony["SZKT3A5B"].ToString());
            ujJogviszony.TAVDIJNAP = KonvertalDecimal(regiJogviszony["TAVDIJNAP"].ToString(), "Távolléti napidíj", 0);
            ujJogviszony.TAVDIJORA = KonvertalDecimal(regiJogviszony["TAVDIJORA"].ToString(), "Távolléti óradíj", 0);
            ujJogviszony.SzakkepzesiSzerzodes = regiJogviszony["SZKMSZER"].ToString() == "I";
            ujJogviszony.IALAPSZAB = regiJogviszony["IALAPSZAB"].ToString() != "X";
            // When the row does not mark the base leave as entered by hand ("X"), ALAPSZAB is
            // recalculated from the birth date, the occupation type and the training-contract
            // flag. Otherwise the stored number is taken, which may be null if it fails to
            // convert.
            if (ujJogviszony.IALAPSZAB != false)
            {
                ujJogviszony.ALAPSZAB = (short)Segedeszkoz.SzabadsagSzamitas(ujSzemely.SZULIDO, ujJogviszony.FoglalkozasJellege, ujJogviszony.SzakkepzesiSzerzodesMtModosNelkul);
            }
            else
            {
                ujJogviszony.ALAPSZAB = KonvertalShort(regiJogviszony["ALAPSZAB"].ToString(), "Alapszabadság", 0);
            }
            // The other proportional leave is built from two sources. Study leave (SZABTAN) is
            // assigned only when it converts, and SZABAREGY is then added on top. For example, 3
            // study days plus 2 other days gives 5. A missing SZABAREGY counts as 0.
            ujJogviszony.SZABGYER = KonvertalShort(regiJogviszony["SZABGYER"].ToString(), "Gyermek utáni szabadság", 0);
            short? tmpSzabTan = KonvertalShort(regiJogviszony["SZABTAN"].ToString(), "Tanulmányi szabadság", 0);
            if (tmpSzabTan.HasValue)
                ujJogviszony.SzabadsagEgyebAranyositando = tmpSzabTan ?? 0;
            // SZABEGY is fixed at 0, so it contributes nothing to the carry-over sum or to the
            // proportional leave calculation below.
            ujJogviszony.SZABEGY = 0;
            short? szabAEgy = KonvertalShort(regiJogviszony["SZABAREGY"].ToString(), "Egyéb arányosított szabadság", 0);
            ujJogviszony.SzabadsagEgyebAranyositando = ujJogviszony.SzabadsagEgyebAranyositando + (szabAEgy ?? 0);
            // This is a second reading of the ALAPSZAB column, separate from the ALAPSZAB property
            // set above. It is proportioned to the entry date and used only in the carry-over sum
            // on the next lines.
            short? alapszab = KonvertalShort(regiJogviszony["ALAPSZAB"].ToString(), "alapszabadság", 0);
            alapszab = IdoaranyosSzabadsagIdeiglenes(alapszab, ujJogviszony.BELEPES);
            ujJogviszony.SZABELEV = KonvertalDecimal(regiJogviszony["SZABELEV"].ToString(), "Előző évi szabadság", 0);
            // The carry-over balance is the old carry-over plus child leave, other leave, the
            // proportioned base leave and the other proportional days, with a null part counting
            // as 0. For example, 3 + 0 + 2 + 20 + 1 gives 26.
            ujJogviszony.SZABELEV = (ujJogviszony.SZABELEV ?? 0) + (ujJogviszony.SZABEGY ?? 0) + (ujJogviszony.SZABGYER ?? 0) + (alapszab ?? 0) + (szabAEgy ?? 0);
            decimal osszesSzabKivett = OsszesKivettSzabadsag(ujJogviszony, regiJogviszony["SZEMSZAM"].ToString());
            // All leave already taken for this person number is subtracted, and a negative result
            // is floored at 0. Continuing the example, taking 10 days leaves 16, while taking 30
            // would give −4, which becomes 0.
            ujJogviszony.SZABELEV -= osszesSzabKivett;
            if (ujJogviszony.SZABELEV < 0)
            {
                ujJogviszony.SZABELEV = 0;
            }
            // The actual leave entitlement for the year is computed from every component gathered
            // above, together with the entry and exit dates. That is why the carry-over has to be
            // finished first.
            ujJogviszony.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(ujJogviszony, ujJogviszony.ALAPSZAB, (int?) ujJogviszony.SZABGYER, ujJogviszony.SzabadsagEgyebAranyositando, ujJogviszony.SZABELEV, (int?) ujJogviszony.SZABEGY, ujJogviszony.BELEPES, ujJogviszony.KILEPES);
            // Sole-trader/primary-producer and Egyeb5 types get no leave at all. Every leave field
            // is zeroed after the calculation, overriding whatever was computed above.
            if (ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                ujJogviszony.IALAPSZAB = false;
                ujJogviszony.ALAPSZAB = 0;
                ujJogviszony.SZABGYER = 0;
                ujJogviszony.SZABEGY = 0;
                ujJogviszony.SZABELEV = 0;
                ujJogviszony.SZABTENYL = 0;
            }
            ujJogviszony.JOGCIMAZON = KonvertalJogCimAzonosito(regiJogviszony["JELJC"].ToString());
            ujJogviszony.JOGCIMDAT = KonvertalDatum(regiJogviszony["JELJCDAT"].ToString(), "Jogcímkód biztosítottak bejelentéséhez dátum");
            ujJogviszony.ALKMINAZON = KonvertalAlkalmazasMinosege(regiJogviszony["NYENYALK"].ToString(), ujJogviszony.FoglalkozasJellege);
            ujJogviszony.OSTERMIG = Levag(regiJogviszony["OSTERMIG"].ToString(), "OSTERMIG", ujJogviszony, true);
            ujJogviszony.FELIRszam = Levag(regiJogviszony["FELIR"].ToString(), "FELIR", ujJogviszony, true);
            ujJogviszony.CSALGAZD = Levag(regiJogviszony["CSALGAZD"].ToString(), "CSALGAZD", ujJogviszony, true);
            ujJogviszony.REGSZAM = Levag(regiJogviszony["REGSZAM"].ToString(), "REGSZAM", ujJogviszony, true);
            ujJogviszony.MGADOSZ = Levag(regiJogviszony["MGADOSZ"].ToString(), "MGADOSZ", ujJogviszony, true);
            // Both note columns are joined with a newline before shortening, so the stored note
            // contains the newline even when the columns are empty.
            ujJogviszony.MEGJ = Levag(regiJogviszony["MEGJ1"].ToString() + "\n" + regiJogviszony["MEGJ2"].ToString(), "MEGJ", ujJogviszony, true);
            ujJogviszony.BERFIZMOD = Allando.BerfizetesModja.Keszpenz1;
            ujJogviszony.SZAKMTEBE = KonvertalSzakmunkJarulekFizetes(regiJogviszony["SZAKMTEBE"].ToString(), ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3);
            ujJogviszony.BESZKOVET = true;
            if (ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                ujJogviszony.VanHozottSzochjMaganszemely = regiJogviszony["VANEUHOZZ"].ToString() == "I";
            }
            else
            {
                ujJogviszony.VanHozottSzochjMaganszemely = false;
            }
            // The exemption from the contribution minimum is brought over only when its reason
            // code is filled. In that case both dates are converted too. Without a reason, the
            // reason is set to null and the two date fields are not touched.
            if (ClassExtensions.MyExtensions.NotNullOrEmpty(regiJogviszony["NOMINTBOK"].ToString()))
            {
                ujJogviszony.JarulekFizAlsoHatarNemAlkalmazottDatumTol = KonvertalDatum(regiJogviszony["NOMINTBAK"].ToString(), "Járulékfizetés alsó határa nem alkalmazott kezdete");
                ujJogviszony.JarulekFizAlsoHatarNemAlkalmazottDatumIg = KonvertalDatum(regiJogviszony["NOMINTBAV"].ToString(), "Járulékfizetés alsó határa nem alkalmazott vége");
                ujJogviszony.JarulekFizAlsoHatarNemAlkalmazottOk = regiJogviszony["NOMINTBOK"].ToString();
            }
            else
            {
                ujJogviszony.JarulekFizAlsoHatarNemAlkalmazottOk = null;
            }

            DateTime? orokDijMelletiMunkavegzesDatumTol = KonvertalDatum(regiJogviszony["OROKBEK"].ToString(), "Örökbefogadás melletti munkavégzés kedvezmény kezdete");
            DateTime? orokDijMelletiMunkavegzesDatumIg = KonvertalDatum(regiJogviszony["OROKBEV"].ToString(), "Örökbefogadás melletti munkavégzés kedvezmény vége");
            // For this benefit and the two that follow, either a start date or an end date is
            // enough to switch the benefit on. Both dates are copied as converted, so one of them
            // may still be null.
            if (orokDijMelletiMunkavegzesDatumTol != null || orokDijMelletiMunkavegzesDatumIg != null)
            {
                ujJogviszony.OrokdijMelletiMunkavegzesDatumTol = orokDijMelletiMunkavegzesDatumTol;
                ujJogviszony.OrokdijMelletiMunkavegzesDatumIg = orokDijMelletiMunkavegzesDatumIg;
                ujJogviszony.OrokdijMelletiMunkavegzes = true;
            }
            else
            {
                ujJogviszony.OrokdijMelletiMunkavegzes = false;
            }
            DateTime? anya4GyermekKedvDatumTol = KonvertalDatum(regiJogviszony["NEGYGYK"].ToString(), "4 gyermeket nevelő anyák kedvezménye kezdete");
            DateTime? anya4GyermekKedvDatumIg = KonvertalDatum(regiJogviszony["NEGYGYV"].ToString(), "4 gyermeket nevelő anyák kedvezménye vége");
            if (anya4GyermekKedvDatumTol != null || anya4GyermekKedvDatumIg != null)
            {
                ujJogviszony.Anya4GyermekKedvKezdete = anya4GyermekKedvDatumTol;
                ujJogviszony.Anya4GyermekKedvVege = anya4GyermekKedvDatumIg;
                ujJogviszony.JarAnya4GyermekKedvezmeny = true;
            }
            else
            {
                ujJogviszony.JarAnya4GyermekKedvezmeny = false;
            }
            DateTime? elsoHazasokKedvDatumTol = KonvertalDatum(regiJogviszony["ELSOHAZK"].ToString(), "Első házasok kedvezménye kezdete");
            DateTime? elsoHazasokKedvDatumIg = KonvertalDatum(regiJogviszony["ELSOHAZV"].ToString(), "Első házasok kedvezménye vége");
            // The maximum amount for the first-marriage benefit is read only when the benefit is
            // on, and it falls back to 0 when it fails to convert.
            if (elsoHazasokKedvDatumTol != null || elsoHazasokKedvDatumIg != null)
            {
                ujJogviszony.JarHazasKedvezmeny = true;
                ujJogviszony.HazasKedvKezdete = elsoHazasokKedvDatumTol;
                ujJogviszony.HazasKedvVege = elsoHazasokKedvDatumIg;
                ujJogviszony.HazasKedvMaxOsszeg = KonvertalDecimal(regiJogviszony["ELSOHAZFT"].ToString(), "Első házasok kedvezménye összeg", 0) ?? 0;
            }
            else
            {
                ujJogviszony.JarHazasKedvezmeny = false;
            }
            ujJogviszony.CsaladiKedvErvenyesitesModja = Allando.CsaladiKedvErvenyesitesMod.Semmi0;
            // The spouse tax number is cut to its first 10 characters. Like the two name fields
            // below, it overwrites the person only when it is not empty, so a value already on the
            // person survives an empty column.
            string hazasTAdoazonosito = regiJogviszony["ELSOHADOA"].ToString().Left(10);
            if (hazasTAdoazonosito.NotNullOrEmpty())
            {
                ujSzemely.HazasTAdoazonosito = hazasTAdoazonosito;
            }
            string hazasTVezeteknev = Levag(regiJogviszony["ELSOHVNEV"].ToString(), "HazasTVezeteknev", ujSzemely, true);
            if (hazasTVezeteknev.NotNullOrEmpty())
            {
                ujSzemely.HazasTVezeteknev = hazasTVezeteknev;
            }
            string hazasTUtonev = Levag(regiJogviszony["ELSOHUNEV"].ToString(), "HazasTUtonev", ujSzemely, true);
            if (hazasTUtonev.NotNullOrEmpty())
            {
                ujSzemely.HazasTUtonev = hazasTUtonev;
            }
            // The change date, unlike the three fields above, is always assigned and becomes null
            // when the column is empty or invalid.
            ujSzemely.HazasTValtozasDatum = KonvertalDatum(regiJogviszony["ELSOHVDAT"].ToString(), "Első házasok kedvezménye, változás dátuma");
            // A person marked as having no spouse is upgraded to spouse type Hazastars1 as soon as
            // any spouse identifier is present. An existing non-zero type is left alone.
            if (ujSzemely.HazasTTipus == Allando.HazastarsTipus.Nincs0)
            {
                if (ClassExtensions.MyExtensions.NotNullOrEmpty(ujSzemely.HazasTAdoazonosito) ||
                    ClassExtensions.MyExtensions.NotNullOrEmpty(ujSzemely.HazasTVezeteknev) ||
                    ClassExtensions.MyExtensions.NotNullOrEmpty(ujSzemely.HazasTUtonev))
                {
                    ujSzemely.HazasTTipus = Allando.HazastarsTipus.Hazastars1;
                }
            }
            // Dependants are brought over only after the spouse fields on the person have been
            // filled in. The call receives the legacy row, the new record and the person.
            EltartotakAtveszt(regiJogviszony, ujJogviszony, ujSzemely);
            ujJogviszony.JarSzemelyiKedv = regiJogviszony["JARFOGYAT"].ToString() == "I";
            ujJogviszony.SzemelyiKedvKezdete = KonvertalDatum(regiJogviszony["FOGYATJK"].ToString(), "Személyi kedvezmény kezdete");
            ujJogviszony.SzemelyiKedvVege = KonvertalDatum(regiJogviszony["FOGYATJV"].ToString(), "Személyi kedvezmény vége");
            // GYEDSZC chooses one of three benefits, and all three share the GYEDSZCD/GYEDSZCZ
            // date columns. The value "3" is the post-childcare benefit, "4" the one- or two-child
            // labour-market entrant benefit, and "5" the entrant benefit for three or more
            // children. Any other value sets none of them.
            if (regiJogviszony["GYEDSZC"].ToString() == "3")
            {
                ujJogviszony.GyedetKoveto3GYKedv = true;
                ujJogviszony.GyedetKoveto3GYKedvDatumtol = KonvertalDatum(regiJogviszony["GYEDSZCD"].ToString(), "GYED/GYES-t követő 3-5. év kedvezmény kezdete");
                ujJogviszony.GyedetKoveto3GYKedvDatumig = KonvertalDatum(regiJogviszony["GYEDSZCZ"].ToString(), "GYED/GYES-t követő 3-5. év kedvezmény vége");
            }
            else if (regiJogviszony["GYEDSZC"].ToString() == "4")
            {
                ujJogviszony.MunkaeroPiacraKedv = true;
                ujJogviszony.MunkaeroPiacraKedvDatumtol = KonvertalDatum(regiJogviszony["GYEDSZCD"].ToString(), "munkaerőpiacra lépők (1-2 gyermek) utáni kedvezmény kezdete");
                ujJogviszony.MunkaeroPiacraKedvDatumig = KonvertalDatum(regiJogviszony["GYEDSZCZ"].ToString(), "munkaerőpiacra lépők (1-2 gyermek) utáni kedvezmény vége");
            }
            else if (regiJogviszony["GYEDSZC"].ToString() == "5")
            {
                ujJogviszony.MunkaeroPiacra3GyerKedv = true;
                ujJogviszony.MunkaeroPiacra3GyerKedvDatumtol = KonvertalDatum(regiJogviszony["GYEDSZCD"].ToString(), "munkaerőpiacra lépők min. 3 gyermek utáni kedvezmény kezdete");
                ujJogviszony.MunkaeroPiacra3GyerKedvDatumig = KonvertalDatum(regiJogviszony["GYEDSZCZ"].ToString(), "munkaerőpiacra lépők min. 3 gyermek utáni kedvezmény vége");
            }
            ujJogviszony.KutatokUtaniKedv = regiJogviszony["KUTAK"].ToString() == "I";
            ujJogviszony.KutatokUtaniKedvDatumtol = KonvertalDatum(regiJogviszony["KUTAKD"].ToString(), "Kutatók utáni kedvezmény kezdete");
            // A single "N" in any of the three columns is enough to set the prohibition. Without
            // one, the flag keeps its default.
            if (regiJogviszony["FEOR9"].ToString() == "N" ||
                regiJogviszony["KEDV55"].ToString() == "N" ||
                regiJogviszony["MGSZC"].ToString() == "N")
            {
                ujJogviszony.FEOR9VEletkoerAlapjanTiltas = true;
            }
            ujJogviszony.NemEKHOSzerintAdozoOsszeg = KonvertalDecimal(regiJogviszony["NEMEKHO"].ToString(), "Nem EKHO szerint adózó összeg", 0);
            // Only "N" selects the minimum wage as the contribution minimum. Empty or any other
            // value gives the guaranteed minimum wage.
            if (regiJogviszony["MINJARAL"].ToString() == "N")
            {
                ujJogviszony.MinimumJarulekAlap = Allando.MinJarulekAlap.MinimalberM;
            }
            else
            {
                ujJogviszony.MinimumJarulekAlap = Allando.MinJarulekAlap.GarantaltMinimalberG;
            }
            ujJogviszony.MegvaltozottMunkakepesseg = regiJogviszony["REHABK"].ToString() == "I";
            ujJogviszony.MegvaltozottMunkakepessegDatumtol = KonvertalDatum(regiJogviszony["REHABKTOL"].ToString(), "Megváltozott munkaképesség kedvezmény kezdete");
            ujJogviszony.MegvaltozottMunkakepessegDatumig = KonvertalDatum(regiJogviszony["REHABKIG"].ToString(), "Megváltozott munkaképesség kedvezmény vége");
            ujJogviszony.VedettKoruKedv = regiJogviszony["VEDETT"].ToString() == "I";
            ujJogviszony.VedettKoruKedvDatumtol = KonvertalDatum(regiJogviszony["VEDETTD"].ToString(), "védett korban elbocsátott köztisztviselő kedvezménye - kezdő dátum");
            ujJogviszony.KoronaAlkalmazottNovEgyenilegNemErvenyesit = regiJogviszony["T485teaor"].ToString() == "X";
            ujJogviszony.MunkaeroPiacraAdokedvKerelem = regiJogviszony["GYEDSZCIG"].ToString() == "X";
            ujJogviszony.MunkaeroPiacraGyerKedvKerelemDatum = KonvertalRovidDatum(regiJogviszony["GYEDSZCHO"].ToString(), "munkaerőpiacra lépők utáni kedvezmény kérelem dátuma");
            ujJogviszony.MgOstJarulekfizNemKotelezett = regiJogviszony["OSTJNKOT"].ToString() == "X";
            // The value "1" selects the guaranteed minimum wage and "2" the minimum wage. Any
            // other value, including empty, means no minimum base.
            if (regiJogviszony["SZOCHO457"].ToString() == "1")
            {
                ujJogviszony.MinimumJarulekAlapTagSzocho = Allando.MinJarulekAlapTagSzocho.GarantaltMinimalberG;
            }
            else if (regiJogviszony["SZOCHO457"].ToString() == "2")
            {
                ujJogviszony.MinimumJarulekAlapTagSzocho = Allando.MinJarulekAlapTagSzocho.MinimalberM;
            }
            else
            {
                ujJogviszony.MinimumJarulekAlapTagSzocho = Allando.MinJarulekAlapTagSzocho.NincsN;
            }
            ujJogviszony.MunkakepessegCsokkenesSzazalek = KonvertalDecimal(regiJogviszony["MKEPCS"].ToString(), "Munkaképesség csökkenés százalék", 0);
            // Any non-empty KATAS value counts as choosing KATA, and the value "3" within it means
            // the higher tax was chosen. Without KATA, the higher-tax flag is left untouched.
            ujJogviszony.KATAValasztasa = regiJogviszony["KATAS"].ToString() != "";
            if (ujJogviszony.KATAValasztasa == true)
            {
                ujJogviszony.KATAMagasabbAdoValasztasa = regiJogviszony["KATAS"].ToString() == "3";
            }
            ujJogviszony.EKHOValasztasa = regiJogviszony["EKHOHAT"].ToString() != "";
            // The legacy data has no field for an apprentice's practical training time. When
            // contributions are paid from the first half-year and the relationship has no exit
            // date, or ends after the date HonapVege(12).AddYears(-1) returns, the exempt option
            // is chosen and the user is told.
            if (ujJogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 &&
                ujJogviszony.SZAKMTEBE == Allando.SzakmunkasTanJarulekFiz.ElsoFelevtol1)
            {
                if (!ujJogviszony.KILEPES.HasValue || ujJogviszony.KILEPES > Segedeszkoz.HonapVege(12).AddYears(-1))
                {
                    Hibauzenet(
                        "Az UJTB programban nincs szakmunkástanuló gyakorlati képzési ideje mező. Az alapértelmezett válasz (gyakorlati képzési idő eléri a 80%-ot, a minimálbér 15%-ának 1,3-szerese adómentes) lett jelölve.");
                    ujJogviszony.SzakmunkasTanuloKepzseiIdeje = Allando.SzakmunkasTanKikepIdeje.Mentes_13_1;
                }
            }
            ujJogviszony.MasikTagallambanBiztositott = regiJogviszony["EFMASALL"].ToString() == "X";
            // These counters and the last insurance registration date have no legacy source, so
            // they always start at zero or empty.
            ujJogviszony.HozottElozolegKivettBetegszabadsagNapok = 0;
            ujJogviszony.HozottEddigiEgyszFoglNapok = 0;
            ujJogviszony.UtolsoBiztBejelentesDatum = null;
            ujJogviszony.HallgatoiMunkaszerzodes = regiJogviszony["HALLGMSZ"].ToString() == "I";
            ujJogviszony.SzocSzovetkezetTagja = regiJogviszony["SZOCSZOV"].ToString() == "I";
            ujJogviszony.SzocSzovetkezetTagjaDatumtol = KonvertalDatum(regiJogviszony["SZOCSZOVD"].ToString(), "Szociális szövetkezet tagja kedvezmény kezdete");
            ujJogviszony.DoktorjeloltUtaniKedv = regiJogviszony["DOKIJEL"].ToString() == "I";
            ujJogviszony.DoktorjeloltUtaniKedvDatumtol = KonvertalDatum(regiJogviszony["DOKIJELD"].ToString(), "Doktorjelöltek utáni kedvezmény kezdete");
            ujJogviszony.GYEDMelletiMunkavegzesDatumTol = KonvertalDatum(regiJogviszony["GYEDMELLK"].ToString(), "GYED melletti munkavégzés kezdete");
            ujJogviszony.GYEDMelletiMunkavegzesDatumIg = KonvertalDatum(regiJogviszony["GYEDMELLV"].ToString(), "GYED melletti munkavégzés vége");
            if (ujJogviszony.GYEDMelletiMunkavegzesDatumTol != null || ujJogviszony.GYEDMelletiMunkavegzesDatumIg != null)
            {
                ujJogviszony.GYEDMelletiMunkavegzes = true;
            }
            ujJogviszony.GYESMelletiMunkavegzesDatumTol = KonvertalDatum(regiJogviszony["GYESMELLK"].ToString(), "GYES melletti munkavégzés kezdete");
            ujJogviszony.GYESMelletiMunkavegzesDatumIg = KonvertalDatum(regiJogviszony["GYESMELLV"].ToString(), "GYES melletti munkavégzés vége");
            if (ujJogviszony.GYESMelletiMunkavegzesDatumTol != null || ujJogviszony.GYESMelletiMunkavegzesDatumIg != null)
            {
                ujJogviszony.GYESMelletiMunkavegzes = true;
            }
            ujJogviszony.EKHOsKozteherTeljesites = regiJogviszony["EKHOT33C"].ToString() == "X";
            ujJogviszony.EKHOHivatasosSportolo = regiJogviszony["HIVSPORT"].ToString() == "H";
            ujJogviszony.KozfoglMunkszunDijazas = regiJogviszony["KOZFOGLMK"].ToString() == "M";
            ujJogviszony.NyugdijasSzovetkezetTag = regiJogviszony["NYUGSZOV"].ToString() == "I";
            ujJogviszony.KIVAMagasabbAlap = regiJogviszony["KIVAMINJAR"].ToString() == "I";
            // Benefits that are switched on but have no start date take the entry date. Because
            // BELEPES was defaulted at the start of the method, these fallbacks always receive a
            // value.
            if (ujJogviszony.GyedetKoveto3GYKedv == true && !ujJogviszony.GyedetKoveto3GYKedvDatumtol.HasValue)
            {
                ujJogviszony.GyedetKoveto3GYKedvDatumtol = ujJogviszony.BELEPES;
            }
            if (ujJogviszony.KutatokUtaniKedv == true && !ujJogviszony.KutatokUtaniKedvDatumtol.HasValue)
            {
                ujJogviszony.KutatokUtaniKedvDatumtol = ujJogviszony.BELEPES;
            }
            if (ujJogviszony.DoktorjeloltUtaniKedv == true && !ujJogviszony.DoktorjeloltUtaniKedvDatumtol.HasValue)
            {
                ujJogviszony.DoktorjeloltUtaniKedvDatumtol = ujJogviszony.BELEPES;
            }
            if (ujJogviszony.MegvaltozottMunkakepesseg == true && !ujJogviszony.MegvaltozottMunkakepessegDatumtol.HasValue)
            {
                ujJogviszony.MegvaltozottMunkakepessegDatumtol = ujJogviszony.BELEPES;
            }
            ujJogviszony.FejlesztoFoglalkoztatas = regiJogviszony["FEJLFOGL"].ToString() == "I";
            // The young-person benefit is allowed when the person turns 25 on or after the first
            // day of the year. Someone who turns 25 later this year qualifies, and someone who
            // turned 25 last year does not. A missing birth date uses RegesregiMult in its place.
            ujJogviszony.FiatalKedvezmenyEnged = ((ujSzemely.SZULIDO ?? Segedeszkoz.RegesregiMult).AddYears(25) >= Allando.EvElsoNapja);
            ujJogviszony.FiatalKedvezmenyMaxOsszeg = 433700;
            ujJogviszony.MODDATE = DateTime.Now;
            ujJogviszony.MODNEV = Globalis.Felhasznalo.Nev;
            // The four sub-steps get the legacy person number and the same FOGJEL and FOMENY codes
            // used for the occupation conversion. The deduction and social-security steps also get
            // the person. They run last, after the record's own fields have all been set.
            string szemszam = regiJogviszony["SZEMSZAM"].ToString();
            string fojel = regiJogviszony["FOGJEL"].ToString();
            string fomeny = regiJogviszony["FOMENY"].ToString();
            AtveszJogviszonyLevonas(ujJogviszony, szemszam, fojel, fomeny, ujSzemely);
            AtveszJogviszonyBerpotlek(ujJogviszony, szemszam, fojel, fomeny);
            AtveszJogviszonyEgyebJuttatas(ujJogviszony, szemszam, fojel, fomeny);
            AtveszJogviszonyTBEllatas(ujJogviszony, szemszam, fojel, fomeny, ujSzemely);
            return ujJogviszony;
        }
    }
}

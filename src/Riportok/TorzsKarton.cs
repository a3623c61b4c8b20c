/*
 * Builds the field values of an RTF report whose file name is torzskarton.rtf, covering one
 * employment relationship and the person it belongs to. The constructor stores the relationship
 * and its person. Letrehoz then clears the shared MezoErtekek dictionary and refills it key by key
 * through MezoHozzaad. It reads personal data, relationship settings and related collections, and
 * looks up names in the DbForintBer tables, the CSV country list and several Allando text tables.
 * Most optional blocks are produced as text that begins with its own line break, or as an empty
 * string when they do not apply, so a missing block adds no blank line. SorDatummal formats each
 * row of the special-cases block.
 */
using System;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Report type whose Letrehoz fills MezoErtekek with the data sheet of a single employment
    /// relationship.
    /// </summary>
    public class TorzsKarton : RTFRiportAlap
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public TorzsKarton(JOGVISZONY jogv)
        {
            // Both jogviszony and szemely must be set before Letrehoz runs, because Letrehoz
            // dereferences them without checks; with a null argument szemely stays unassigned
            // here.
            jogviszony = jogv;
            if (jogv != null)
            {
                szemely = jogv.SZEMELY;
            }
            RiportFileNev = "torzskarton.rtf";
        }

        /// <summary>
        /// Riport adatainak előállítása
        /// </summary>
        public override void Letrehoz()
        {
            // Clearing first matters because some keys below (ALLAMPOLG, TavolletiDij) are only
            // added conditionally; without the clear, a value from an earlier run could survive
            // into this report.
            MezoErtekek.dict.Clear();
            // The previous-name line is built only when a previous name exists; the name-change
            // date is appended in parentheses only if it is recorded, e.g. "Előző név: X Y
            // (date)".
            string elozoNev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Elozo);
            if (elozoNev != "") {
                elozoNev = "Előző név: " + elozoNev;
                if (szemely.NEVVALTDATUM != null)
                {
                    elozoNev += " (" + szemely.NEVVALTDATUM.toStringSpecHu() + ")";
                }
            }
            MezoHozzaad("ELOZONEV", elozoNev);

            // állampolgárság
            Konstans.Orszag allampolg = CSVReader.Orszag.FirstOrDefault(o => o.OrszagAzon == szemely.ALLAMPOLG);
            if (allampolg!=null) {
                MezoHozzaad("ALLAMPOLG", allampolg.AllamNev + " " + allampolg.OrszagAzon + " " + allampolg.ISO3166);
            }

            // LEVVAN is compared with true, so a null value is treated like false and yields an
            // empty correspondence address field.
            if (szemely.LEVVAN==true) {
                MezoHozzaad("LEVELEZESICIM", "Levelezési cím: " + Segedeszkoz.TeljesLevCim(szemely));            
            } else {
                MezoHozzaad("LEVELEZESICIM", "");            
            }
            

            Allando.IskolaiVegzettseg iskvegz = new Allando.IskolaiVegzettseg();
            // KeresSzoveg turns the stored education code into its display text from the Allando
            // lookup.
            MezoHozzaad("ISKVEGZ", iskvegz.KeresSzoveg(szemely.ISKVEGZ));

            string bankinfo = "";
            // Only an empty account string suppresses the line; otherwise the formatted account
            // number is shown after a line break.
            if (szemely.BANKSZ != "")
            {
                bankinfo = "\nBankszámla: " + Segedeszkoz.BankszamlaszamFormazas(szemely.BANKSZ, false);
            }
            MezoHozzaad("BANKSZAMLA", bankinfo);

            if (szemely.TELEFON.Length > 0 || szemely.EMAIL.Length > 0)
            {
                // The phone number gets 15 trailing spaces before Left(15), so a short number such
                // as "123" still fills a 15-character column and the E-mail label lines up across
                // reports.
                MezoHozzaad("TELEFON_EMAIL", "\nTelefon: " + (szemely.TELEFON + "               ").Left(15) + "   E-mail: " + szemely.EMAIL);
            }
            else
            {
                MezoHozzaad("TELEFON_EMAIL", "");
            }

            string nyugdijinfo = "";
            // Pension data appears only when the 08 code is anything other than NemReszesul0. The
            // period is printed if either its start or its end is set.
            if (szemely.NYUGDKOD!=Allando.NyugdijKod08.NemReszesul0) {
                nyugdijinfo = "\nNyugdíjra vonatkozó adatok:\n";
                nyugdijinfo += "’08-as kód: " + szemely.NYUGDKOD + " ";
                if (szemely.NyugdijasIdoszakKezdet != null || szemely.NyugdijasIdoszakVeg != null)
                {
                    nyugdijinfo += "Nyugdíjas időszak: " + szemely.NyugdijasIdoszakKezdet.toStringSpecHu() + "-" + szemely.NyugdijasIdoszakVeg.toStringSpecHu() + " ";
                }
                // The single line break is added only when a registration number or a suspension
                // will follow, so the second pension line is never left empty.
                if (szemely.NYUGTSZ != "" || szemely.NyugdijasIdoszakSzuneteltetes == true)
                {
                    nyugdijinfo += "\n";
                }
                if (szemely.NYUGTSZ != "")
                {
                    nyugdijinfo += "Nyugdíjas törzsszám: " + szemely.NYUGTSZ + " ";
                }
                if (szemely.NyugdijasIdoszakSzuneteltetes == true)
                {
                    nyugdijinfo += "Szüneteltetés: " + szemely.NyugdijasIdoszakSzunetKezdet.toStringSpecHu() + "-" + szemely.NyugdijasIdoszakSzunetVeg.toStringSpecHu();
                }
            }
            
            MezoHozzaad("NYUGDIJAS_ADATOK", nyugdijinfo);

            string emlsz = "";
            // Reminders are sorted newest first and the loop stops after the second one, so at
            // most the two latest are listed. With three reminders, the oldest is dropped.
            if (szemely.EMLEKEZ.Count > 0)
            {
                emlsz += "\nEmlékeztető";
                int db = 0;
                foreach (EMLEKEZ em in szemely.EMLEKEZ.OrderByDescending(em=>em.EMLEKD)) {
                    db++;
                    emlsz += "\n" + em.EMLEKD.toStringSpecHu() + "  " + em.EMLEKSZ;
                    if (db>=2) {
                        break;
                    }
                }
            }
            MezoHozzaad("EMLKEZTETOK", emlsz);

            string sfeor = "";
            // The FEOR-93 code is shown only if the old code field is non-empty.
            if (jogviszony.FEORREGI != "")
            {
                sfeor = "FEOR-93: " + jogviszony.FEORREGI;
            }
            MezoHozzaad("FEOR93", sfeor);

            string munkaido = "";
            // The working-time line is skipped for Ostermelo_Vallakozo1 and Egyeb5 relationships.
            // The text keeps [!#TELJES_RESZ] and [!#HETI_MUNKAIDO] as literal markers inside the
            // value.
            if (jogviszony.FoglalkozasJellege!=Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && jogviszony.FoglalkozasJellege!=Allando.FoglalkoztatasJellege.Egyeb5)
            {
                munkaido += "\nHeti munkaidő: [!#TELJES_RESZ] [!#HETI_MUNKAIDO] óra     Napimunkaidő: ";
                string napKezd = jogviszony.NAPKEZD;
                // A stored time such as "0800" becomes "08.00" from its first two and last two
                // characters. A null or blank value is left unchanged, and a null concatenates as
                // empty text.
                if (napKezd != null && napKezd.Trim() != "")
                {
                    napKezd = napKezd.Left(2) + "." + Segedeszkoz.Right(napKezd, 2);
                }
                string napVeg = jogviszony.NAPVEG; ;
                if (napVeg != null && napVeg.Trim() != "")
                {
                    napVeg = napVeg.Left(2) + "." + Segedeszkoz.Right(napVeg, 2);
                }

                munkaido += napKezd + "-" + napVeg;
            }
            MezoHozzaad("MUNKAIDO", munkaido);

            string huzav = "";
            // Long absences are listed in start-date order, and each absence type name comes from
            // the TAVOK table by its identifier. Only the first row carries the label; later rows
            // are indented by the label's width, so the names form one column.
            if (jogviszony.HuzamosTavollet.Count > 0)
            {
                foreach (HuzamosTavollet htavol in jogviszony.HuzamosTavollet.OrderBy(ht=>ht.DATUMTOL))
                {
                    TAVOK tav = Adatbazis.DB.DbForintBer.TAVOK.FirstOrDefault(t=>t.TAVOKAZ== htavol.TAVOKAZ);
                    if (huzav == "")
                    {
                        huzav += "\nHuzamos távollét: " + tav.NEV.FixHossz(30) + " " + htavol.DATUMTOL.toStringSpecHu() + "-" + htavol.DATUMIG.toStringSpecHu();
                    }
                    else
                    {
                        huzav += "\n                  " + tav.NEV.FixHossz(30) + " " + htavol.DATUMTOL.toStringSpecHu() + "-" + htavol.DATUMIG.toStringSpecHu();
                    }
                }
            }
            MezoHozzaad("HUZAMOSTAV", huzav);

            string eltmunk = "";
            // When the start of the working-time frame is missing, the start of the current month
            // from HonapEleje is printed instead; both dates are cut to their first 8 characters.
            if (jogviszony.ELTERO == true)
            {
                eltmunk += "\n";
                eltmunk += "Eltérő munkarend: -keret:" + jogviszony.KERETHO + "-hó,–kezdete: " + (jogviszony.MunkKeretKezdete!=null ?  jogviszony.MunkKeretKezdete.toStringSpecHu().Left(8) : Segedeszkoz.HonapEleje().toStringSpecHu().Left(8));
                eltmunk += " Beosztás nélküli órák: " + ((jogviszony.BeosztasNelkOrakKezelese) ? "I" : "N");
            }
            MezoHozzaad("ELTEROMUNKAREND", eltmunk);

            // The SZJA field shows N only for the NemN payment mode; every other mode prints I.
            // The flags that follow use == true, so null prints N.
            MezoHozzaad("ELLEVONMOD", (jogviszony.ELLEVONMOD == Allando.SZJAFizetesModja.NemN) ? "N" : "I" );
            MezoHozzaad("SZEMKEDV", (jogviszony.JarSzemelyiKedv == true) ? "I": "N" );
            MezoHozzaad("HOZOTTSZOCHJ", (jogviszony.VanHozottSzochjMaganszemely == true) ? "I" : "N");
            MezoHozzaad("EKHO", szemely.HozottEKHO.toStringHu(0, 0));
            MezoHozzaad("ELTARTOTT", jogviszony.EltartottakSzama.ToString());
            MezoHozzaad("KELTARTOTT", jogviszony.KedvezEltartottakSzama.ToString());

            string csavkedv = "nincs";
            // The sharing mode is compared through its string form with the Allando constants. Any
            // mode other than the three handled ones keeps the default "nincs".
            if (jogviszony.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.Osszeg2)
            {
                csavkedv = "összeg -"+jogviszony.EltartottKedvMegosztasErteke.toStringHu(0, 0);
            } else if (jogviszony.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.GyerekekSzama3)
            {
                csavkedv = "gyermekek száma -" + jogviszony.EltartottKedvMegosztasErteke.toStringHu(0, 0);
            }
            else if (jogviszony.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.OsszegSajatJogv4)
            {
                csavkedv = "saját jogv. -" + jogviszony.EltartottKedvMegosztasErteke.toStringHu(0, 0);
            }
            MezoHozzaad("CSKEDVMEG", csavkedv);
            MezoHozzaad("CSKEDVJAR", (jogviszony.CsaladiKedvJarulekokbol == true) ? "I" : "N");

            MezoHozzaad("ELSOHAZASKEDV", ((jogviszony.JarHazasKedvezmeny==true) ? "I" : "N" ));

            MezoHozzaad("ANYA4GYERMEKKEDV", (jogviszony.JarAnya4GyermekKedvezmeny == true) ? "I" : "N");

            MezoHozzaad("FIATALKEDV", (jogviszony.FiatalKedvezmenyEnged == true) ? "I" : "N");

            // The three sole-trader fields are filled only for Ostermelo_Vallakozo1. Every other
            // relationship gets empty strings, so the template fields are still present but blank.
            if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
            {                
                MezoHozzaad("MINJARALAP", "\nMinimum járulékalap: " + jogviszony.MinimumJarulekAlap);
                MezoHozzaad("TAGMASIKVALL", "\nTagság másik vállalkozásban: " + ((jogviszony.MASHOLTAG == true) ? "I (" + jogviszony.MASHOLNEV + "," + Segedeszkoz.AdoszamFormazasa(jogviszony.MASHOLASZ) + ")" : "N"));
                MezoHozzaad("MASHOL36ORAS", "\n36 órát elérő más jogviszony: " + ((jogviszony.MASHOL36 == true) ? "I" : "N"));
            }
            else
            {
                MezoHozzaad("MINJARALAP", "");            
                MezoHozzaad("TAGMASIKVALL", "");
                MezoHozzaad("MASHOL36ORAS", "");
            }

            string gyedmunk = "";
            if (jogviszony.GYEDMelletiMunkavegzes)
            {
                gyedmunk = "\nGYED melletti munkavégzés: " + jogviszony.GYEDMelletiMunkavegzesDatumTol.toStringSpecHu() + "-" + jogviszony.GYEDMelletiMunkavegzesDatumIg.toStringSpecHu();
            }
            MezoHozzaad("GYEDMUNK", gyedmunk);

            string gyesmunk = "";
            if (jogviszony.GYESMelletiMunkavegzes)
            {
                gyesmunk = "\nGYES melletti munkavégzés: " + jogviszony.GYESMelletiMunkavegzesDatumTol.toStringSpecHu() + "-" + jogviszony.GYESMelletiMunkavegzesDatumIg.toStringSpecHu();
            }
            MezoHozzaad("GYESMUNK", gyesmunk);

            Allando.KoltsegelszamoloasiNyilatkozat koltsnyil = new Allando.KoltsegelszamoloasiNyilatkozat();
            string sKoltsnyil = koltsnyil.KeresSzoveg(jogviszony.KTGELSZ);
            // An empty lookup result, meaning no matching declaration text, prints "nincs
            // kitöltve" instead of a blank.
            MezoHozzaad("KOLTSNYIL", (sKoltsnyil=="")? "nincs kitöltve" : sKoltsnyil);

            string sOnallSzaz = "";
            // The self-employment cost share is shown only when set and non-zero; a 0 % share
            // prints nothing.
            if (jogviszony.ONALLSZAZ != null && jogviszony.ONALLSZAZ != 0)
            {
                sOnallSzaz = "   Önálló tev. ktghányad: " + jogviszony.ONALLSZAZ.toStringHu() + " %";
            }
            MezoHozzaad("ONTEVKTH", sOnallSzaz);

            string sMunkaCsokk = "";
            // The reduced working-capacity percentage is printed only when present and above zero.
            if (jogviszony.MunkakepessegCsokkenesSzazalek != null && jogviszony.MunkakepessegCsokkenesSzazalek > 0)
            {
                sMunkaCsokk = "\nMunkaképesség-csökkenés: " + jogviszony.MunkakepessegCsokkenesSzazalek.toStringHu(0, 0) + " %";
            }
            MezoHozzaad("MUNKKEPCSOKK", sMunkaCsokk);


            string sSpecEsetek = "";
            // Each active special case adds one row. Calls that leave out the parameter pass null,
            // which differs from "", so those rows get two extra spaces; calls that pass "" do
            // not.
            if (jogviszony.ISKSZOVTAG == true)
            {
                sSpecEsetek += "\n"+SorDatummal("Iskolaszövetkezeti tag");
            }
            if (jogviszony.KULFDOLG == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Külföldön dolgozik", "",jogviszony.KULFDOLGTOL, jogviszony.KULFDOLGIG);
            }
            if (jogviszony.EGYHAZISZEM == true)
            {
                sSpecEsetek += "\n"+SorDatummal("Egyházi személy");
            }
            if (jogviszony.FejlesztoFoglalkoztatas == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Fejlesztő foglalkoztatás");
            }
            if (jogviszony.NyugdijasSzovetkezetTag == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Közérdekű nyugdíjas szövetkezet");
            }
            if (jogviszony.OSZTONDIJAS == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Ösztöndíjas foglalkoztatás");
            }
            if (jogviszony.HallgatoiMunkaszerzodes)
            {
                sSpecEsetek += "\n" + SorDatummal("Hallgatói munkaszerződés");
            }
            if (jogviszony.SzakkepzesiSzerzodes == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Szakképzési munkaszerződés");
            }
            if (jogviszony.SzocSzovetkezetTagja == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Szociális szövetkezet", "", jogviszony.SzocSzovetkezetTagjaDatumtol, null);
            }
            if (jogviszony.KutatokUtaniKedv == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Kutatók utáni kedvezmény", "", jogviszony.KutatokUtaniKedvDatumtol, null);
            }
            if (jogviszony.KOZCELUFOGL == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Közfoglalkoztatási kedvezmény");
            }
            if (jogviszony.DoktorjeloltUtaniKedv == true)
            {
                sSpecEsetek += "\n" +SorDatummal("Doktorjelöltek utáni kedvezmény", "", jogviszony.DoktorjeloltUtaniKedvDatumtol, null);
            }
            if (jogviszony.GyedetKoveto3GYKedv == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Anyasági ell. (min.3 gyer.)","",jogviszony.GyedetKoveto3GYKedvDatumtol, jogviszony.GyedetKoveto3GYKedvDatumig);
            }
            if (jogviszony.MegvaltozottMunkakepesseg== true)
            {
                sSpecEsetek += "\n" + SorDatummal("Megváltozott munkaképesség", "", jogviszony.MegvaltozottMunkakepessegDatumtol, jogviszony.MegvaltozottMunkakepessegDatumig);
            }
            if (jogviszony.VedettKoruKedv==true)
            {
                sSpecEsetek += "\n" + SorDatummal("Védett korban elbocsátott köztisztviselők", "", jogviszony.VedettKoruKedvDatumtol, null);
            }
            if (jogviszony.MunkaeroPiacraKedv==true)
            {
                sSpecEsetek += "\n" + SorDatummal("Munkaerő-piacra lépők utáni kedvezmény", "", jogviszony.MunkaeroPiacraKedvDatumtol, jogviszony.MunkaeroPiacraKedvDatumig);
            }
            if (jogviszony.MunkaeroPiacra3GyerKedv == true)
            {
                sSpecEsetek += "\n" + SorDatummal("Munkaerő-piacra lépők utáni kedvezmény (3 gyer.)", "", jogviszony.MunkaeroPiacra3GyerKedvDatumtol, jogviszony.MunkaeroPiacra3GyerKedvDatumig);
            }
            // The "Speciális esetek" heading is prepended only once at least one row exists, so an
            // empty block stays an empty string.
            if (sSpecEsetek!="")
            {
                sSpecEsetek = "\nSpeciális esetek"+sSpecEsetek;
            }
            MezoHozzaad("SPECIALISESETEK", sSpecEsetek);

            // Leave data uses the same exclusion as the working-time line: sole traders and Egyeb5
            // get an empty field.
            if (jogviszony.FoglalkozasJellege!=Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Egyeb5)
            {
                // szabadságok
                MezoHozzaad("SZABADSAGOK", "\nSzabadság\n- alap:" + jogviszony.ALAPSZAB.ToString() + " –előző évi:" + jogviszony.SZABELEV.toStringHu() +
                                           " -gyermek után:" + jogviszony.SZABGYER.ToString() + " -egyéb arányosítandó:" + jogviszony.SzabadsagEgyebAranyositando.ToString() +
                                           " -időarányos:" + jogviszony.SZABTENYL.toStringHu() + " -egyéb:" + jogviszony.SZABEGY.ToString());
            } else
            {
                MezoHozzaad("SZABADSAGOK", ""); 
            }

            // For non-Egyeb5 relationships the absence-pay field is set only for the T or A
            // calculation method. Any other method leaves the TavolletiDij key out of the
            // dictionary.
            if (jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Egyeb5)
            {
                // tavolletiDij
                if (jogviszony.TavolletiDijSzamitasiMod == Allando.TavolletiDijSzamMod.TModszerT)
                {
                    MezoHozzaad("TavolletiDij", "\nTávolléti díj: T");
                }
                if (jogviszony.TavolletiDijSzamitasiMod == Allando.TavolletiDijSzamMod.AModszerA)
                {
                    // The A method also prints TAVDIJORA as a per-day figure with the
                    // toStringHu(0, 0, true) format.
                    MezoHozzaad("TavolletiDij", "\nTávolléti díj: A " + jogviszony.TAVDIJORA.toStringHu(0, 0, true) + "/nap");
                }                
            }
            else
            {
                MezoHozzaad("TavolletiDij","");
            }            

            // egyéb juttatások
            string egyjutt = "";
            // Other allowances form a fixed-width table ordered by their identifier. The 3-wide
            // code, the 35-wide name and the 9-wide amount line up under the header's spacing.
            if (jogviszony.JOGEJUT.Count > 0)
            {
                Allando.EgyebjutSzamitasiMod jutszmod = new Allando.EgyebjutSzamitasiMod();
                egyjutt = "\nEgyéb juttatások";
                egyjutt += "\nKód  Megnevezés                             Összeg Számítási mód";
                foreach (JOGEJUT jut in jogviszony.JOGEJUT.OrderBy(j => j.JOGEJUTAZ))
                {
                    egyjutt += "\n" + Convert.ToDecimal(jut.EGYEBAZ).toStringHu(3, 0) + "  " + jut.EGYEBJUT.EGYEBNEV.FixHossz(35) + " " + jut.OSSZEG.toStringHu(9) + " " + jutszmod.KeresSzoveg(jut.EGYEBJUT.SzamitasiMod);
                }
            }
            MezoHozzaad("EGYEBJUTTATASOK", egyjutt);

            // bérpótlék
            // POTAZON, POTMERT, POTLEK.POTNEV
            string poteklek = "";
            // Wage supplements use the same table layout, ordered by their identifier, with the
            // rate in a 9-wide column.
            if (jogviszony.JOGPOTLEK.Count > 0)
            {
                poteklek = "\nBérpótlékok";
                poteklek += "\nKód  Megnevezés                            Mértéke";
                foreach (JOGPOTLEK pot in jogviszony.JOGPOTLEK.OrderBy(j => j.JOGPOTAZ))
                {
                    poteklek += "\n" + Convert.ToDecimal(pot.POTAZON).toStringHu(3, 0) + "  " + pot.POTLEK.POTNEV.FixHossz(35) + " " + pot.POTMERT.toStringHu(9, 0);
                }
            }
            MezoHozzaad("BERPOTLEKOK", poteklek);

            // levonások
            //LEVAZON, LEVFT, LEVSZAZ, LEVSZMIN, SZAZMAX, LEVMAX
            string levonk = "";
            // Deductions are ordered by the Sorrend field rather than by identifier. Their name
            // column is only 24 wide so that the six numeric 9-wide columns fit under the header.
            if (jogviszony.JOGLEVON.Count > 0)
            {
                levonk = "\nLevonások";
                levonk += "\nKód  Megnevezés                  --Ft--     --%--      Min.      Max.     Összes  Max.n.%";
                foreach (JOGLEVON lev in jogviszony.JOGLEVON.OrderBy(j => j.Sorrend))
                {
                    levonk += "\n" + Convert.ToDecimal(lev.LEVAZON).toStringHu(3, 0) + "  " + lev.Levonas.LEVNEV.FixHossz(24) + " " + lev.LEVFT.toStringHu(9, 0) + " " + lev.LEVSZAZ.toStringHu(9, 0) + " " + lev.LEVSZMIN.toStringHu(9, 0) + " " + lev.SZAZMAX.toStringHu(9, 0) + " " + lev.LEVMAX.toStringHu(9, 0) + " " + lev.LEVTILTMER.toStringHu(9, 0);
                }
            }
            MezoHozzaad("LEVONASOK", levonk);

            // TB-ellátások
            string ellatottak = "";
            // Social-insurance benefits list the dependant's name, found in the ELTARTOTT table by
            // ELTARTAZ. When no dependant matches, an empty name is padded to 20 characters, so
            // the rate column stays aligned.
            if (jogviszony.JOGTBELL.Count > 0)
            {
                ellatottak = "\nTB-ellátások";
                ellatottak += "\nKód  Megnevezés                          Eltartott              Mértéke ";
                foreach (JOGTBELL ellatas in jogviszony.JOGTBELL.OrderBy(j => j.JOGTBELLAZ))
                {
                    string eltnev = "";
                    ELTARTOTT elt = Adatbazis.DB.DbForintBer.ELTARTOTT.FirstOrDefault(el => el.ELTARTAZ == ellatas.ELTARTAZ);
                    if (elt != null)
                    {
                        eltnev = elt.VNEV + " " + elt.KNEV;
                    }

                    ellatottak += "\n" + Convert.ToDecimal(ellatas.ELLAZON).toStringHu(3, 0) + "  " + ellatas.TBELLATAS.ELLNEV.FixHossz(35) + " " + eltnev.FixHossz(20) + " " + ellatas.ELLATAS.toStringHu(9, 0);
                }
            }
            MezoHozzaad("TBELLATASOK", ellatottak);
        }

        /// <summary>
        /// Builds one special-case row: the name, the optional parameter, a start date with "-tól"
        /// and an end date with "-ig", each part followed by spaces. For example ("Külföldön
        /// dolgozik", "", from, null) gives the name, two spaces and the from-date with "-tól ".
        /// </summary>
        private string SorDatummal(string nev, string parameter = null, DateTime? tol=null,DateTime? ig=null)
        {
            string sor = nev+"  ";
            // Only an empty string skips the parameter; a null parameter passes the check and adds
            // two spaces.
            if (parameter != "")
            {
                sor += parameter + "  ";
            }
            if (tol != null)
            {
                sor += tol.toStringSpecHu() + "-tól ";
            }
            if (ig != null)
            {
                sor += ig.toStringSpecHu() + "-ig ";
            }
            return sor;
        }
    }
}

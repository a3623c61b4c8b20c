/*
 * Builds a one-sheet ONYFEBPENZ_MAK form for a single person. The constructor stores the person,
 * that person's company and the certificate type. Letrehoz then creates the sheet, fills its
 * header and the personal fields through LetrehozSzemelyes, loads the sheet into the form and
 * saves the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;
using System.Xml.Serialization;
using log4net;
using System.Reflection;

namespace Ber
{
    class NyomtatvanyMAKKeresokeptelenseg:NyomtatvanyAlap
    {
        VALLAL vallalat;
        SZEMELY szemely;
        protected string OEPIgazolasTipus;


        public NyomtatvanyMAKKeresokeptelenseg(SZEMELY Szemely, string tipus)
        {
            szemely = Szemely;
            vallalat = szemely.VALLAL;
            OEPIgazolasTipus = tipus;

            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
        }

        private void FejlecKitoltes(nyomtatvany ny, bool KellHiba)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = "ONYFEBPENZ_MAK_foly_ker_kept";          
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "3.3";
            
            ny.nyomtatvanyinformacio.adozo = new adozo();

            // The remark joins the current payroll date, the person's current full name and the
            // company name, separated by spaces.
            ny.nyomtatvanyinformacio.megjegyzes =Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true) +" "+ Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani)+" "+vallalat.VNEV;
        }

        public override int Letrehoz()
        {
            NyomtatvanyElemDictionary ny = new NyomtatvanyElemDictionary("ONYFEBPENZ_MAK_foly_kept", this);
            nyomtatvany nyKerKept = new nyomtatvany();
            nyomtatvanyLista.Add(nyKerKept);

            FejlecKitoltes(nyKerKept,false);

            LetrehozSzemelyes(ny);             

            NyomtatvanybaFeltolt(ref nyKerKept, ref ny, null,false);
            
            Adatbazis.DB.SaveDB();

            return hibaLista.Count();
        }

        public int LetrehozSzemelyes(NyomtatvanyElemDictionary ny)
        {
            ny["vallalat_nev"].Value = vallalat.VNEV;
            ny["adoszam"].Value = vallalat.ADOSZAM;

            ny["adat_kelthely"].Value = vallalat.HELYSEG;
            ny["adat_keltido"].Value = datumforma(Globalis.AktualisSzamfejtesiDatum);

            ny["adat_csnev"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["adat_taj"].Value = szemely.TAJ;
            // A missing SZULIDO is passed to datumforma as DateTime.MinValue.
            ny["adat_szido"].Value = datumforma(szemely.SZULIDO ?? DateTime.MinValue);
            ny["adat_szhely"].Value = szemely.SZULHELY;

            // Marks at most one of the three boxes; any other type value leaves all three blank.
            if (OEPIgazolasTipus == Allando.OEPIgazolasTipus.Tappenz)
            {
                ny["adat_tappenz"].Value = "X";
            }
            else if (OEPIgazolasTipus == Allando.OEPIgazolasTipus.BTP)
            {
                ny["adat_btp"].Value = "X";
            }
            else if (OEPIgazolasTipus == Allando.OEPIgazolasTipus.Gyap)
            {
                ny["adat_gyap"].Value = "X";
            }

            return hibaLista.Count;
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}

/*
 * Builds the T1044D school-cooperative member report for the company. Letrehoz chooses the field
 * template by comparing the payroll date with a cutoff date, then fills the header and main page
 * and loads them with no person attached. After that, it adds one numbered personal page for each
 * employment flagged as school-cooperative membership whose entry date falls between the
 * HonapEleje and HonapVege bounds. Errors collect in HibaLista, whose count is returned.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using log4net;
    using ClassExtensions;
    using System.Reflection;
    using System.Xml.Serialization;

    class NyomtatvanyT1044D:NyomtatvanyAlap
    {
        /// <summary>Log osztály.</summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private VALLAL vallalat;

        public NyomtatvanyT1044D()
        {
            // The company is read once here, and every page method below takes its name, tax
            // number and contact details from this field.
            vallalat = Adatbazis.DB.vallalat;
            
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
        }

        /// <summary>
        /// A T1044D nyomtatvány elkészítése
        /// </summary>
        /// <returns>Hibák száma. Ha szerencsésen lefutott, nulla lesz</returns>

        public override Int32 Letrehoz()
        {
            NyomtatvanyElemDictionary ny;
            if (Globalis.AktualisSzamfejtesiDatum < new DateTime(2023, 1, 1))
            {
                ny = new NyomtatvanyElemDictionary("22T1044D", this);
            }
            else
            {
                ny = new NyomtatvanyElemDictionary("23T1044D", this);
            }

            nyomtatvany nyomtatvany = new nyomtatvany();
            nyomtatvanyLista.Add(nyomtatvany);
            
            FejlecKitoltes(nyomtatvany);
            LetrehozFoLap(ny);

            NyomtatvanybaFeltolt(ref nyomtatvany, ref ny, null, true);

            int sorszam = 1;
            DateTime kezdet = Segedeszkoz.HonapEleje();
            DateTime veg = Segedeszkoz.HonapVege();
            // The main page has already been loaded at this point. When no member qualifies, an
            // error is recorded and the method returns before SaveDB runs.
            List<JOGVISZONY> iskolaSzovek = Adatbazis.DB.Jogviszonyok().Where(j => j.ISKSZOVTAG == true && j.BELEPES >= kezdet && j.BELEPES <= veg).ToList();
            if (iskolaSzovek.Count() == 0)
            {
                HibaLista.Add("Nincs a tárgyhónapban belépett iskolaszövetkezeti tag a cégben!");
                return HibaLista.Count();
            }
            // The number of supplementary pages equals the number of qualifying members, and the
            // personal pages are numbered from 1 in that list's order.
            ny["potlapszam"].Value = iskolaSzovek.Count.ToString();
            foreach (JOGVISZONY jogviszony in iskolaSzovek)
            {
                LetrehozSzemelyesLap(ny, sorszam++, jogviszony);
                // Each personal page is loaded right after it is filled and is linked to that
                // member's person, so the same dictionary fields can be reused for the next
                // member.
                NyomtatvanybaFeltolt(ref nyomtatvany, ref ny, jogviszony.SZEMELY, true);
            }

            Adatbazis.DB.SaveDB();
            return HibaLista.Count();
        }

        private void FejlecKitoltes(nyomtatvany ny)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.SzamfDatumEvNapi + "T1044D";

            if (Globalis.AktualisSzamfejtesiDatum < new DateTime(2023, 1, 1))
            {
                ny.nyomtatvanyinformacio.nyomtatvanyverzio = "1.0";
            }
            else
            {
                ny.nyomtatvanyinformacio.nyomtatvanyverzio = "1.0";
            }

            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
            // The individual tax identifier is set only when the helper returns a non-empty value,
            // and it is left unset otherwise.
            if (Segedeszkoz.EgyeniCegAdoazonosito(vallalat) != "")
            {
                ny.nyomtatvanyinformacio.adozo.adoazonosito = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            }
        }

        public Int32 LetrehozFoLap(NyomtatvanyElemDictionary ny)
        {
            ny["adozo_neve"].Value = vallalat.VNEV;
            ny["adoszam"].Value = vallalat.ADOSZAM;
            
            ny["ugyintezo_neve"].Value = vallalat.UGYINT;
            ny["ugyintezo_telefonszama"].Value = vallalat.TELEFON;

            return HibaLista.Count;
        }

        public Int32 LetrehozSzemelyesLap(NyomtatvanyElemDictionary ny, int lapSorszam, JOGVISZONY jogviszony)
        {
            // The page number is stored both on the dictionary and in the lapsorszam_25 field, so
            // the fields of each member's page are tied to that number.
            ny.JogviszonySorszam = lapSorszam;
            ny["lapsorszam_25"].ValueD = lapSorszam;
            ny["adozo_neve_25"].Value = vallalat.VNEV;
            ny["adoszam_25"].Value = vallalat.ADOSZAM;

            ny["bejelentes_tipus"].Value = "U";
            ny["szemely_neve"].Value = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani);
            ny["szemely_adoazon_jel"].Value = jogviszony.SZEMELY.ADOAZON;
            ny["szemely_tajszam"].Value = jogviszony.SZEMELY.TAJ;
            ny["szemely_diakigszam"].Value = jogviszony.SZEMELY.DiakIgazolvanySzama;
            // Missing entry or leaving dates are written as empty strings rather than defaulting
            // to a date.
            ny["belepes"].Value = jogviszony.BELEPES == null ? "" : datumforma(jogviszony.BELEPES.Value);
            ny["kilepes"].Value = jogviszony.KILEPES == null ? "" : datumforma(jogviszony.KILEPES.Value);

            return HibaLista.Count;
        }
    }
}

/*
 * Produces M29 forms for a list of persons: one company-level M29A sheet and one M29M sheet for
 * each person who has SZJA data. Letrehoz drives the run and moves the main form's progress bar
 * once per person. It sets aktualisSzemely before each LetrehozSzemelyes call, because the M29M
 * header reads that field. The company sheet is loaded into its form only after all personal
 * sheets are built, and the database is saved last.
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
    class NyomtatvanyM29:NyomtatvanyAlap
    {
        List<SZEMELY> Szemelyek;
        VALLAL vallalat;

        private SZEMELY aktualisSzemely;

        bool Helyesbites;


        public NyomtatvanyM29(List<SZEMELY> szemelyek,bool helyesbites)
        {
            Helyesbites = helyesbites;

            // Sorted by VEZNEV, then by ADOAZON; this order decides the order of the personal
            // sheets.
            Szemelyek = szemelyek.OrderBy(sz => sz.VEZNEV).ThenBy(sz => sz.ADOAZON).ToList();

            // The company comes from the first person of the list as passed in. An empty list
            // leaves vallalat null, but Letrehoz returns before any header reads it.
            if (szemelyek.Count() > 0)
            {
                vallalat = szemelyek.First().VALLAL;
            }

            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
        }

        private void FejlecKitoltesM29A(nyomtatvany ny, bool KellHiba)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = "13M29A";           

            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;

            ny.nyomtatvanyinformacio.megjegyzes = vallalat.VNEV;
        }

        private void FejlecKitoltesM29M(nyomtatvany ny, bool KellHiba)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = "13M29M";

            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;

            // The same current full name of aktualisSzemely serves as both the sheet remark and
            // the employee name.
            ny.nyomtatvanyinformacio.megjegyzes =Segedeszkoz.TeljesNev(aktualisSzemely, Segedeszkoz.NevTipus.Mostani);            

            munkavallalo mv = new munkavallalo();

            mv.nev = Segedeszkoz.TeljesNev(aktualisSzemely, Segedeszkoz.NevTipus.Mostani);
            mv.adoazonosito = aktualisSzemely.ADOAZON;

            ny.nyomtatvanyinformacio.Item = mv;

            // Reports an error only when KellHiba is true; the call in LetrehozSzemelyes passes
            // false.
            if (ny.nyomtatvanyinformacio.adozo.nev == "" && ny.nyomtatvanyinformacio.adozo.adoszam == "" && ny.nyomtatvanyinformacio.adozo.adoazonosito == "" && KellHiba)
            {
                hibaLista.Add("Az adózó következő 3 paramétere közül legalább egyet meg kell adni: Név,adószám,adóazonosító!");
            }
        }

        public override int Letrehoz()
        {
            // An empty list records one error and builds no sheets.
            if (Szemelyek.Count == 0) 
            {
                hibaLista.Add("Nincsenek dolgozók a kiválasztott halmazban!");
                return hibaLista.Count();
            }

            Program.foForm.progressBar.Minimum = 0;
            // The maximum is the count plus one: one step per person and one final step, so the
            // bar ends exactly at Maximum.
            Program.foForm.progressBar.Maximum = Szemelyek.Count + 1;
            Program.foForm.progressBar.Value = 0;
            Program.foForm.progressBar.Visible = true;

            // The key is the last two characters of Globalis.szamfejtesiEv plus "M29A"; for
            // example, "2013" gives "13M29A".
            NyomtatvanyElemDictionary ceges = new NyomtatvanyElemDictionary(Segedeszkoz.Right(Globalis.szamfejtesiEv, 2) + "M29A", this);          
            nyomtatvany nyM29A = new nyomtatvany();
            nyomtatvanyLista.Add(nyM29A);

            LetrehozCeges(ceges, nyM29A);

            foreach (SZEMELY szemely in Szemelyek)
            {
               aktualisSzemely = szemely;
                LetrehozSzemelyes(szemely, ceges);
                Program.foForm.progressBar.Value++;
            }

            Program.foForm.progressBar.Value++;
            Program.foForm.progressBar.Visible = false;


            NyomtatvanybaFeltolt(ref nyM29A, ref ceges, null, false);

            Adatbazis.DB.SaveDB();

            return hibaLista.Count();

        }

        public int LetrehozCeges(NyomtatvanyElemDictionary ceges, nyomtatvany nyM29A)
        {

            FejlecKitoltesM29A(nyM29A,false);

            return hibaLista.Count;
        }


    

        public int LetrehozSzemelyes(SZEMELY szemely, NyomtatvanyElemDictionary ceges)
        {

            // A person with no SzemelySZJAAdat entry gets no sheet, and no error is added.
            if (szemely.SzemelySZJAAdat.FirstOrDefault() == null) { return hibaLista.Count; }

            nyomtatvany nyM29M = new nyomtatvany();
            nyomtatvanyLista.Add(nyM29M);

            FejlecKitoltesM29M(nyM29M, false);

            NyomtatvanyElemDictionary szemelyes = new NyomtatvanyElemDictionary(Segedeszkoz.Right(Globalis.szamfejtesiEv, 2) + "M29M", this);
            // Every personal sheet uses jogviszony sequence number 1.
            szemelyes.JogviszonySorszam = 1;

           
            NyomtatvanybaFeltolt(ref nyM29M, ref szemelyes, szemely);

           
            return hibaLista.Count;
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }


}

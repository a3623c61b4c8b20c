/*
 * Builds the "NY" declaration for the current company. The constructor fixes the period from the
 * given months and narrows it to the company's founding and closing dates. Letrehoz first checks,
 * month by month through OsszesitoSzamitas, whether any month has a nonzero rehabilitation or
 * company-car amount. If one does, it records a single error and stops without building a form.
 * Otherwise it creates one nyomtatvany, fills its header and fields through a
 * NyomtatvanyElemDictionary, and hands them to NyomtatvanybaFeltolt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Az "NY" jelű nyilatkozat: a 01-es bevallás helyett adható, ha a bevallási időszakban rehabilitációs
    /// hozzájárulás és cégautóadó-kötelezettség nem keletkezett ("nulla" értékadatú bevallás kiváltása).
    /// Az időszak a 01-es bevallásé (a cég alakulása és megszűnése szerint rövidítve).
    /// </summary>
    class NyomtatvanyNY : NyomtatvanyAlap
    {
        private VALLAL vallalat;
        private DateTime KezdoDatum;
        private DateTime VegDatum;
        private short HonapTol;
        private short HonapIg;
        private string Gyakorisag;

        /// <summary>
        /// The company is read from Adatbazis.DB.vallalat at construction, so the current company
        /// must already be open, and later changes to it are not seen.
        /// </summary>
        public NyomtatvanyNY(short honapTol, short honapIg, string gyakorisag)
        {
            vallalat = Adatbazis.DB.vallalat;
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
            HonapTol = honapTol;
            HonapIg = honapIg;
            Gyakorisag = gyakorisag;

            KezdoDatum = Segedeszkoz.HonapEleje(honapTol);
            VegDatum = Segedeszkoz.HonapVege(honapIg);
            // When the founding date falls inside the computed range, the start moves forward to
            // it, so a company founded mid-period declares only from that day.
            if (vallalat.ALAKUL.In(KezdoDatum, VegDatum))
                KezdoDatum = vallalat.ALAKUL.Value;
            // In the same way, a closing date inside the range pulls the end back.
            if (vallalat.CEGVEGE.In(KezdoDatum, VegDatum))
                VegDatum = vallalat.CEGVEGE.Value;
        }

        /// <summary>
        /// Returns the number of collected errors, so 0 means the form was built without problems.
        /// </summary>
        public override int Letrehoz()
        {
            // a 01-es bevallás adatai (rehabilitációs hozzájárulás, fizetendő cégautóadó) az időszak hónapjaiban
            OsszesitoSzamitas osszesito = new OsszesitoSzamitas();
            // The summary is computed once for all months, and the loop below only queries it.
            osszesito.Szamol(false, "", null, null, false);
            for (int honap = HonapTol; honap <= HonapIg; honap++)
            {
                // A missing value counts as zero through GetValueOrDefault; one nonzero month is
                // enough to rule out NY.
                if (osszesito.AdatLekerdez("i_rehab", honap).GetValueOrDefault() != 0 || osszesito.AdatLekerdez("g_cegauku", honap).GetValueOrDefault() != 0)
                {
                    hibaLista.Add("A bevallási időszakban " + Segedeszkoz.HonapNev(honap).ToLower() + " hónapra adókötelezettség keletkezett, NY nyilatkozat helyett 01-es bevallást kell benyújtani!");
                    // Returns before anything is added to nyomtatvanyLista, so no NY form exists
                    // after this error.
                    return hibaLista.Count;
                }
            }

            nyomtatvany nyNY = new nyomtatvany();
            nyomtatvanyLista.Add(nyNY);
            NyomtatvanyElemDictionary ny = new NyomtatvanyElemDictionary("NY", this);

            // May be null; the taxpayer ID is then null in the header and the adoazonosito_jel
            // field stays unset.
            JOGVISZONY foJogviszony = Segedeszkoz.EgyeniCegFoJogviszony(vallalat);

            nyNY.nyomtatvanyinformacio = new nyomtatvanyinformacio
            {
                nyomtatvanyazonosito = "NY",
                nyomtatvanyverzio = "1.0",
                adozo = new adozo { nev = vallalat.VNEV, adoszam = vallalat.ADOSZAM, adoazonosito = foJogviszony != null ? foJogviszony.SZEMELY.ADOAZON : null },
                idoszak = new idoszak { tol = datumforma(KezdoDatum), ig = datumforma(VegDatum) }
            };

            ny["adoszam"].Value = vallalat.ADOSZAM;
            if (foJogviszony != null)
                ny["adoazonosito_jel"].Value = foJogviszony.SZEMELY.ADOAZON;
            ny["adozo_neve"].Value = vallalat.VNEV;
            ny["ugyintezo_neve"].Value = vallalat.UGYINT;
            ny["ugyintezo_telefonszama"].Value = vallalat.TELEFON;

            // a kiváltott bevallás és időszaka
            ny["bevallas_jele"].Value = Segedeszkoz.SzamfDatumEv + "01";
            ny["bev_gyakorisag"].Value = Gyakorisag;
            ny["bev_kezdet"].Value = datumforma(KezdoDatum);
            ny["bev_veg"].Value = datumforma(VegDatum);
            // A null FELSZKOD gives an empty field rather than an exception.
            ny["bev_fajta"].Value = vallalat.FELSZKOD == null ? "" : vallalat.FELSZKOD.ToString();

            ny["alairas_hely"].Value = vallalat.HELYSEG;
            ny["alairas_datum"].Value = datumforma(Globalis.AktualisSzamfejtesiDatum);

            NyomtatvanybaFeltolt(ref nyNY, ref ny, null, true);

            // Errors added during NyomtatvanybaFeltolt are included in this count.
            return hibaLista.Count;
        }
    }
}

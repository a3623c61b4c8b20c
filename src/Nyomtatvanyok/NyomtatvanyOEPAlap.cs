/*
 * Serves as the abstract base for forms built from one JOGVISZONY. Its constructor stores that
 * relationship and the certificate type, along with the current company, the relationship's person
 * and its payroll records for months 1–12, for derived classes to use.
 */
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;
using System.Xml.Serialization;
using log4net;
using System.Reflection;

namespace Ber
{
    abstract class NyomtatvanyOEPAlap:NyomtatvanyAlap
    {
        protected JOGVISZONY Jogviszony;        
        protected VALLAL vallalat;
        protected SZEMELY szemely;
        protected IQueryable<SZAMFEJT> szamfejtesek;
        protected string OEPIgazolasTipus;

        /// <summary>
        /// These three lists are not set in this class and stay null until assigned.
        /// </summary>
        public  List<OEPIgazolas.JovEllatott> JovedelemmelEllatott{get;set;}        
        public List<OEPIgazolas.JovNemEllatott> JovElNemlatottAdatok { get; set; }
        public List<OEPPotlapRiport.NemRendsz> NemRendszJov { get; set; }

        public NyomtatvanyOEPAlap(JOGVISZONY jogviszony, string tipus)
        {
            Jogviszony = jogviszony;
            OEPIgazolasTipus = tipus;

            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();

            vallalat = Adatbazis.DB.vallalat;

            if (jogviszony != null)
            {
                szemely = jogviszony.SZEMELY;
            }

            szamfejtesek = Adatbazis.DB.AktualisSzamfejtesekJogviszony(jogviszony.JOGAZON, 1, 12, false);
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }

    
}

/*
 * Fills the payroll record szDB for one month from its employment relationship (JOGVISZONY), the
 * linked person and that person's company, then resets the computed amounts so the month can be
 * calculated again. The flag TeljesenUj marks a brand-new record. Only then are the status flags
 * and the performance pay set up, and, when the company enables it, the cost-centre split is
 * copied from the latest earlier record. After the copies, the method stores the company calendar
 * for the month when needed and derives the period bounds, weekly hours and wages. It then carries
 * forward unused allowances from earlier records and saves to the database as its last step.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.Objects;
using System.Timers;

namespace Ber
{
    public abstract partial class Szamfejtes
    {
        /// <summary>
        /// Works in place on the szDB record and its JOGVISZONY navigation properties, so both must
        /// already be loaded. The method is virtual, so a subclass can add its own copies. Honap is
        /// the payroll month and becomes IDOSZAK. TeljesenUj is true for a newly created record and
        /// false when an existing one is refilled.
        /// </summary>
        protected virtual void SzamfejtesAdatokMasolasa(short Honap, bool TeljesenUj)
        {
            // Runs only for a new record, so refilling an existing record leaves AKTUALIS, ONELL,
            // GyorsVAzon and HOKOZI as they were.
            if (TeljesenUj)
            {
                szDB.AKTUALIS = true;
                szDB.ONELL = false;
                szDB.GyorsVAzon = Globalis.AktualisVAzon;
                // HOKOZI is cleared for every subclass except SzamfejtesAlkalmazott, which keeps
                // whatever value it already holds.
                if (!(this is SzamfejtesAlkalmazott))
                {
                    szDB.HOKOZI = false;
                }
            }

            szDB.IDOSZAK = Honap;
            szDB.BERFIZMOD = szDB.JOGVISZONY.BERFIZMOD;
            if (szDB.HETIMIDO == 0)
            {
                szDB.HETIMIDO = 40;
            }
            szDB.ELTEROMUNK = szDB.JOGVISZONY.ELTERO;
            szDB.BeosztasNelkOrakKezelese = szDB.JOGVISZONY.BeosztasNelkOrakKezelese;
            szDB.SZJAElolegLevonasModja = szDB.JOGVISZONY.ELLEVONMOD;
            szDB.KERETHO = szDB.JOGVISZONY.KERETHO;
            szDB.MunkKeretKezdete = szDB.JOGVISZONY.MunkKeretKezdete;
            szDB.FOGJEL = szDB.JOGVISZONY.FoglalkozasJellege;
            szDB.FOGMOD = szDB.JOGVISZONY.FOGMOD;

            szDB.BerezesiForma = szDB.JOGVISZONY.BERFORM;
            szDB.NevTitulus = szDB.JOGVISZONY.SZEMELY.TITULUS;
            szDB.NevVezeteknev = szDB.JOGVISZONY.SZEMELY.VEZNEV;
            szDB.NevUtonev = szDB.JOGVISZONY.SZEMELY.UTONEV;
            szDB.Adoazonosito = szDB.JOGVISZONY.SZEMELY.ADOAZON;
            // A missing entry date becomes DateTime.MinValue rather than null.
            szDB.Belepes = szDB.JOGVISZONY.BELEPES ?? DateTime.MinValue;
            szDB.Kilepes = szDB.JOGVISZONY.KILEPES;
            szDB.NincsSzochoEsEgyeniJarulek = szDB.JOGVISZONY.NincsSzochoEsEgyeniJarulek;
            szDB.TbjszerintNemBiztositott = szDB.JOGVISZONY.TbjszerintNemBiztositott;
            szDB.KozfoglMunkszunDijazas = szDB.JOGVISZONY.KozfoglMunkszunDijazas;
            // When no last working day is recorded, the exit date stands in for it; both may be
            // null.
            szDB.UtolsoMunkanap = szDB.JOGVISZONY.UTMUNKNAP ?? szDB.JOGVISZONY.KILEPES;

            szDB.KifizetesNapjaString = szDB.JOGVISZONY.KIFNAP ?? "";
            szDB.EgyszKotelezoenFizBer = szDB.JOGVISZONY.EgyszKotelezoenFizBer;
            szDB.BetegszabadsagSzorzo = szDB.JOGVISZONY.SZEMELY.VALLAL.BETSZABSZ ?? 0;

            // Unlike the plain property copies around them, these dependant and family-allowance
            // values are read through methods that take the payroll month.
            szDB.EltartottakSzama = szDB.JOGVISZONY.EltartottakSzamaH(Honap);
            szDB.KedvezEltartottakSzama = szDB.JOGVISZONY.KedvezEltartottakSzamaH(Honap);
            szDB.CsaladiKedvJarulekokbol = szDB.JOGVISZONY.CsaladiKedvJarulekokbolH(Honap);
            szDB.EltartottKedvMegosztasMod = szDB.JOGVISZONY.EltartottKedvMegosztasModH(Honap);
            szDB.EltartottKedvMegosztasErteke = szDB.JOGVISZONY.EltartottKedvMegosztasErtekeH(Honap);
            szDB.JarSzemelyiKedv = szDB.JOGVISZONY.JarSzemelyiKedv ?? false;
            szDB.SzemelyiKedvKezdete = szDB.JOGVISZONY.SzemelyiKedvKezdete;
            szDB.SzemelyiKedvVege = szDB.JOGVISZONY.SzemelyiKedvVege;
            szDB.JarHazasKedvezmeny = szDB.JOGVISZONY.JarHazasKedvezmeny;
            szDB.HazasKedvKezdete = szDB.JOGVISZONY.HazasKedvKezdete;
            szDB.HazasKedvVege = szDB.JOGVISZONY.HazasKedvVege;
            szDB.HazasKedvMaxOsszeg = szDB.JOGVISZONY.HazasKedvMaxOsszeg;
            szDB.JarAnya4GyermekKedvezmeny = szDB.JOGVISZONY.JarAnya4GyermekKedvezmeny;
            szDB.Anya4GyermekKedvKezdete = szDB.JOGVISZONY.Anya4GyermekKedvKezdete;
            szDB.Anya4GyermekKedvVege = szDB.JOGVISZONY.Anya4GyermekKedvVege;
            // Unset flags default to true here, while most flags in this method default to false.
            // A missing cap falls back to the fixed 433700M.
            szDB.FiatalKedvezmenyEnged = szDB.JOGVISZONY.FiatalKedvezmenyEnged ?? true;
            szDB.FiatalKedvezmenyKezdete = szDB.JOGVISZONY.FiatalKedvezmenyKezdete;
            szDB.FiatalKedvezmenyVege = szDB.JOGVISZONY.FiatalKedvezmenyVege;
            szDB.FiatalKedvezmenyMaxOsszeg = szDB.JOGVISZONY.FiatalKedvezmenyMaxOsszeg ?? 433700M;
            szDB.EltartottKedvOEPErvenyesiti = false;

            szDB.TavolletiDijSzamitasiMod = szDB.JOGVISZONY.TavolletiDijSzamitasiMod;
            szDB.KeziTavolletiDijNapra = szDB.JOGVISZONY.TAVDIJNAP ?? 0;
            szDB.KeziTavolletiDijOrara = szDB.JOGVISZONY.TAVDIJORA ?? 0;

            szDB.SzakkepzettsegetNemIgenyloMunkakor = szDB.JOGVISZONY.SzakkepzettsegetNemIgenyloMunkakor;
            szDB.FEOR9VEletkoerAlapjanTiltas = szDB.JOGVISZONY.FEOR9VEletkoerAlapjanTiltas ?? false;
            szDB.GyedetKoveto3GYKedv = szDB.JOGVISZONY.GyedetKoveto3GYKedv ?? false;
            szDB.GyedetKoveto3GYKedvDatumtol = szDB.JOGVISZONY.GyedetKoveto3GYKedvDatumtol;
            szDB.GyedetKoveto3GYKedvDatumig = szDB.JOGVISZONY.GyedetKoveto3GYKedvDatumig;
            szDB.KutatokUtaniKedv = szDB.JOGVISZONY.KutatokUtaniKedv ?? false;
            szDB.KutatokUtaniKedvDatumtol = szDB.JOGVISZONY.KutatokUtaniKedvDatumtol;
            szDB.DoktorjeloltUtaniKedv = szDB.JOGVISZONY.DoktorjeloltUtaniKedv ?? false;
            szDB.DoktorjeloltUtaniKedvDatumtol = szDB.JOGVISZONY.DoktorjeloltUtaniKedvDatumtol;
            szDB.VedettKoruKedv = szDB.JOGVISZONY.VedettKoruKedv ?? false;
            szDB.VedettKoruKedvDatumtol = szDB.JOGVISZONY.VedettKoruKedvDatumtol;
            szDB.MunkaeroPiacraKedv = szDB.JOGVISZONY.MunkaeroPiacraKedv ?? false;
            szDB.MunkaeroPiacraKedvDatumtol = szDB.JOGVISZONY.MunkaeroPiacraKedvDatumtol;
            szDB.MunkaeroPiacraKedvDatumig = szDB.JOGVISZONY.MunkaeroPiacraKedvDatumig;
            szDB.MunkaeroPiacra3GyerKedv = szDB.JOGVISZONY.MunkaeroPiacra3GyerKedv ?? false;
            szDB.MunkaeroPiacra3GyerKedvDatumtol = szDB.JOGVISZONY.MunkaeroPiacra3GyerKedvDatumtol;
            szDB.MunkaeroPiacra3GyerKedvDatumig = szDB.JOGVISZONY.MunkaeroPiacra3GyerKedvDatumig;

            szDB.SzuletesiIdo = szDB.JOGVISZONY.SZEMELY.SZULIDO ?? DateTime.MinValue;
            szDB.AlkMinNyugdijKod = szDB.JOGVISZONY.SZEMELY.NYUGDKOD ?? "";
            szDB.AlkMinAzonosito = szDB.JOGVISZONY.ALKMINAZON;
            szDB.NemEKHOSzerintAdozoOsszeg = szDB.JOGVISZONY.NemEKHOSzerintAdozoOsszeg;
            szDB.EKHOsKozteherTeljesites = szDB.JOGVISZONY.EKHOsKozteherTeljesites;
            szDB.EKHOHivatasosSportolo = szDB.JOGVISZONY.EKHOHivatasosSportolo;
            szDB.EKHO36Oras = szDB.JOGVISZONY.EKHO36Oras;
            szDB.EKHOFelsoHatara = szDB.JOGVISZONY.SZEMELY.EKHOMaximum;
            szDB.NyugdijasIdoszakKezdet = szDB.JOGVISZONY.SZEMELY.NyugdijasIdoszakKezdet;
            szDB.NyugdijasIdoszakVeg = szDB.JOGVISZONY.SZEMELY.NyugdijasIdoszakVeg;
            szDB.NyugdijasIdoszakSzuneteltetes = szDB.JOGVISZONY.SZEMELY.NyugdijasIdoszakSzuneteltetes ?? false;
            szDB.NyugdijasIdoszakSzunetKezdet = szDB.JOGVISZONY.SZEMELY.NyugdijasIdoszakSzunetKezdet;
            szDB.NyugdijasIdoszakSzunetVeg = szDB.JOGVISZONY.SZEMELY.NyugdijasIdoszakSzunetVeg;
            szDB.EGTTag = szDB.JOGVISZONY.SZEMELY.EGTTagallambanBiztositott ?? false;
            szDB.IskolaszovetkezetiTag = szDB.JOGVISZONY.ISKSZOVTAG ?? false;
            szDB.KulfoldonDolgozik = szDB.JOGVISZONY.KULFDOLG ?? false;
            szDB.KulfoldonDolgozikKezdet = szDB.JOGVISZONY.KULFDOLGTOL;
            szDB.KulfoldonDolgozikVeg = szDB.JOGVISZONY.KULFDOLGIG;
            szDB.EgyhaziSzemely = szDB.JOGVISZONY.EGYHAZISZEM ?? false;
            szDB.FejlesztoFoglalkoztatas = szDB.JOGVISZONY.FejlesztoFoglalkoztatas;
            szDB.NyugdijasSzovetkezetTag = szDB.JOGVISZONY.NyugdijasSzovetkezetTag;
            szDB.HallgatoiMunkaszerzodes = szDB.JOGVISZONY.HallgatoiMunkaszerzodes;
            szDB.SzakkepzesiSzerzodes = szDB.JOGVISZONY.SzakkepzesiSzerzodes ?? false;
            szDB.SzakkepzesiSzerzodesMtSzerint = szDB.JOGVISZONY.SzakkepzesiSzerzodesMtSzerint ?? false;
            szDB.SzakkepzesiSzerzodesNemDualis = szDB.JOGVISZONY.SzakkepzesiSzerzodesNemDualis ?? false;
            szDB.OsztonDijas = szDB.JOGVISZONY.OSZTONDIJAS ?? false;
            szDB.OnalloTevKoltseghanyad = szDB.JOGVISZONY.ONALLSZAZ ?? 0;
            szDB.MegvaltozottMunkakepesseg = szDB.JOGVISZONY.MegvaltozottMunkakepesseg ?? false;
            szDB.MegvaltozottMunkakepessegDatumtol = szDB.JOGVISZONY.MegvaltozottMunkakepessegDatumtol;
            szDB.MegvaltozottMunkakepessegDatumig = szDB.JOGVISZONY.MegvaltozottMunkakepessegDatumig;
            szDB.KozfoglalkoztatasiKedv = szDB.JOGVISZONY.KOZCELUFOGL ?? false;
            // A null value becomes the string form of the Egyiksem_0 constant, so the field never
            // stays null after this copy.
            szDB.SzochoTvCsokkKedv = szDB.JOGVISZONY.SzochoTvCsokkKedv ?? (string)Allando.SzochoTvCsokkentettOsszeguKedvezmeny.Egyiksem_0;
            szDB.HozottEKHO = szDB.JOGVISZONY.SZEMELY.HozottEKHO ?? 0;
            szDB.SzocSzovetkezetTagja = szDB.JOGVISZONY.SzocSzovetkezetTagja ?? false;
            szDB.SzocSzovetkezetTagjaDatumtol = szDB.JOGVISZONY.SzocSzovetkezetTagjaDatumtol;
            szDB.VallalatAdofizetesModja = szDB.JOGVISZONY.SZEMELY.VALLAL.AdofizetesModja;
            szDB.EKHOSzerintAdozik = szDB.JOGVISZONY.EKHOValasztasa ?? false;
            szDB.MinimumJarulekAlap = szDB.JOGVISZONY.MinimumJarulekAlap;
            szDB.MinimumJarulekAlapTagSzocho = szDB.JOGVISZONY.MinimumJarulekAlapTagSzocho;
            szDB.VallalatTipus = szDB.JOGVISZONY.SZEMELY.VALLAL.VTIPUS;
            szDB.EgyeniVallalkozoSZJASzamitasiMod = szDB.JOGVISZONY.EVSZJAMOD ?? "";
            szDB.Mashol36orasJogviszony = szDB.JOGVISZONY.MASHOL36 ?? false;
            szDB.MunkaviszonyNemFizetMPiaciJar = szDB.JOGVISZONY.MVISZONY ?? false;
            szDB.MasVallalkozasbanTag = szDB.JOGVISZONY.MASHOLTAG ?? false;
            szDB.Diak = szDB.JOGVISZONY.SZEMELY.Diak;
            szDB.SzakmTanJarulekFizMod = szDB.JOGVISZONY.SZAKMTEBE;
            szDB.SzakmunkasTanuloKepzseiIdeje = szDB.JOGVISZONY.SzakmunkasTanuloKepzseiIdeje;
            szDB.FEORSzam = szDB.JOGVISZONY.FEORSZAM;
            szDB.FEORSzamRegi = szDB.JOGVISZONY.FEORREGI;
            szDB.IskolaiVegzettseg = szDB.JOGVISZONY.SZEMELY.ISKVEGZ;
            szDB.OstermeloHaviJarulekAlap = szDB.JOGVISZONY.OSTHAVI ?? 0;
            szDB.MgOstJarulekfizNemKotelezett = szDB.JOGVISZONY.MgOstJarulekfizNemKotelezett;
            szDB.MasikTagallambanBiztositott = szDB.JOGVISZONY.MasikTagallambanBiztositott;
            szDB.KATA = szDB.JOGVISZONY.KATAValasztasa ?? false;
            szDB.KATAMagasabbAdoValasztasa = szDB.JOGVISZONY.KATAMagasabbAdoValasztasa;
            szDB.KIVAMagasabbAlap = szDB.JOGVISZONY.KIVAMagasabbAlap;
            // This flag is true only when the relationship enables it and honap falls in 2 to 12.
            // For example, with the flag set and honap 1 it is false; with honap 5 it is true. The
            // five amounts that follow are zeroed for every call.
            szDB.BenzinkutKedvErvenyesit = (szDB.JOGVISZONY.BenzinkutKedvErvenyesit ?? false) && (honap <= 12 && honap >= 2);
            szDB.BenzinkutSzocHoKedvezmeny = 0;
            szDB.BenzinkutSzocHoOsszeg = 0;
            szDB.BenzinkutKIVAAlap = 0;
            szDB.BenzinkutKIVAAdoOsszeg = 0;
            szDB.AtalanyAdoTargyhaviAdoalap = 0;
            szDB.AtalanyadozoTargyhaviAdomentesAlap = 0;

            // The per-discount amounts from here to KIVAKedvAlap are reset to null, not 0, on
            // every call. This means no amount from an earlier calculation of the same record is
            // left behind.
            szDB.SzakkepzNemIgenyloMunkKedvOsszeg = null;
            szDB.FEOR9esKedvezmeny = null;
            szDB.GyedetKoveto3GYKedvOsszeg = null;
            szDB.KutatokUtaniKedvOsszeg = null;
            szDB.DoktorjeloltUtaniKedvOsszeg = null;
            szDB.MegvaltozottMunkakepessegKedvOsszeg = null;
            szDB.MunkaeroPiacraKedvOsszeg = null;
            szDB.MunkaeroPiacra3GyerKedvOsszeg = null;
            szDB.VedettKoruKedvOsszeg = null;
            szDB.SzochoKedv_KozfoglalkoztatasiKedvOsszeg = null;

            szDB.SzochoKedvDatumtol = null;
            szDB.SzochoKedvDatumig = null;

            szDB.SzochoKedv000SzazAlap = null;
            szDB.SzochoKedv050SzazAlap = null;

            szDB.KIVAGyedetKoveto3GY2EvKedvOsszeg = null;
            szDB.KIVAGyedetKoveto3GY3EvKedvOsszeg = null;
            szDB.KIVASzakkepzNemIgenyloMunkKedvOsszeg = null;
            szDB.KIVAKutatokUtaniKedvOsszeg = null;
            szDB.KIVAMunkaeroPiacraKedv1Osszeg = null;
            szDB.KIVAMunkaeroPiacraKedv2Osszeg = null;
            szDB.KIVAMunkaeroPiacra3Gyer1KedvOsszeg = null;
            szDB.KIVAMunkaeroPiacra3Gyer2KedvOsszeg = null;
            szDB.KIVAMegvaltozottMunkakepessegKedvOsszeg = null;
            szDB.KIVADoktorjeloltUtaniKedvOsszeg = null;
            szDB.KIVAKedvAlap = null;

            // Tax, contribution and allowance-usage figures are zeroed on every call whatever
            // TeljesenUj is, so each run starts from empty totals.
            szDB.SzochjMaganszemelyOsszeg = 0;
            szDB.SzochjMaganszemelyAlap = 0;
            szDB.SzochjMunkaltatoOsszevonandoOsszeg = 0;
            szDB.SzochjMunkaltatoOsszevonandoAlap = 0;
            szDB.SZJAMerteke = 0;
            szDB.EgyebJuttatasokDijaKifizetendobenMegj = 0;

            szDB.SZJAMunkaltatoBerenKivuli = 0;
            szDB.SzochjMunkaltatoBerenKivuliOsszeg = 0;
            szDB.SzochjBerenKivuliAlap = 0;
            szDB.KIVAMunkaltatoBerenKivuliOsszeg = 0;
            szDB.SZJAMunkaltatoNemBerenKivuli = 0;
            szDB.SzochjMunkaltatoNEMBerenKivuliOsszeg = 0;
            szDB.SzochjNEMBerenKivuliAlap = 0;
            szDB.KIVAMunkaltatoNEMBerenKivuliOsszeg = 0;

            szDB.EKHOsJovedelem = 0;
            szDB.EKHOEGTOsszeg = 0;
            szDB.EKHONyugdijasOssszeg = 0;
            szDB.EKHOSZJAMaganszemelyOszeg = 0;
            szDB.EKHOTbJarulekMaganszemelyOsszeg = 0;
            szDB.EKHOMunkaadoOsszeg = 0;
            szDB.EKHOMunkaadoOsszegIdeiglenes = 0;
            szDB.OsztondijasAdomentesOsszeg = 0;
            szDB.KulfoldonDolgozikAdomentesOsszeg = 0;

            szDB.EltartottKedvIgenybeNemVettErteke = 0;
            szDB.ElozoekbolFelhasnzaltEltartottKedv = 0;
            szDB.ElozoekbolFelNEMhasnzaltEltartottKedv = 0;

            szDB.FelhalmozottCsaladiEsHazasKedvIgenybeveszi = false;

            szDB.CsaladiKedvNyugdijjarAlap = 0;
            szDB.CsaladiKedvNyugdijjarOsszeg = 0;
            szDB.CsaladiKedvPenzbenijarAlap = 0;
            szDB.CsaladiKedvPenzbenijarOsszeg = 0;
            szDB.CsaladiKedvTermbenijarAlap = 0;
            szDB.CsaladiKedvTermbenijarOsszeg = 0;
            szDB.CsaladiKedvSZJAIgenybeNemVett = 0;
            szDB.HazasKedvIgenybeNemVettErteke = 0;
            szDB.ElozoekbolFelhasnzaltHazasKedv = 0;
            szDB.ElozoekbolFelNEMhasnzaltHazasKedv = 0;
            szDB.SzemelyiKedvIgenybeNemVettErteke = 0;
            szDB.ElozoekbolFelhasnzaltSzemelyiKedv = 0;
            szDB.ElozoekbolFelNEMhasnzaltSzemelyiKedv = 0;

            szDB.SzochjMunkaltatoSzakmunkasTanuloAlap = 0;
            szDB.SzochjMunkaltatoSzakmunkasTanuloOsszeg = 0;

            szDB.SzocHoAdoAlap = 0;
            szDB.SzocHoAdoBruttoAlap = 0;

            szDB.SZJALenemvonhatoOsszeg = 0;

            szDB.EgyebLeszeMasJovedelmeKerdes = false;
            szDB.NemOsszevonandoAdoalap = 0;
            szDB.NemOsszevonandoSZJA_ = 0;
            szDB.NemOsszevonandoOsztalekElolegOsszeg = 0;
            szDB.NemOsszevonandoOsztalekElolegSZJA = 0;
            szDB.NemOsszevonandoOsztalekOsszeg = 0;
            szDB.NemOsszevonandoOsztalekSZJA = 0;

            // Performance pay is cleared only for a new record, so a refill keeps the value
            // already entered on the record.
            if (TeljesenUj)
            {
                szDB.TeljesitmenyBer = 0;
            }
            szDB.FizTavolletNapokSzama = 0;
            szDB.FizTavolletBere = 0;
            szDB.BetegSzabEllatasDija = 0;
            szDB.LedolgozottNapokSzama = 0;
            szDB.LedolgozottOrakSzama = 0;
            szDB.NemRendszeresJovedelemDija = 0;
            szDB.NemRendszeresJovedelemDijaNyugdijJarKoteles = 0;
            szDB.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom = 0;
            szDB.OsztondijasAdomentesOsszeg = 0;
            szDB.KATAOsszeg = 0;
            szDB.TbJarulekAlap = 0;
            szDB.TbJarulekOsszeg = 0;
            szDB.NemRendszeresJovedelemDijaTbJarKoteles = 0;
            szDB.NemRendszeresJovedelemDijaTbJarKotelesJutalom = 0;
            szDB.CsaladiKedvTbJarulekAlap = 0;
            szDB.CsaladiKedvTbJarulekOsszeg = 0;
            szDB.TbJarulekAlapFelszDij = 0;
            szDB.TbJarulekOsszegFelszDij = 0;
            szDB.EKHOTbJarulekMaganszemelyOsszeg = 0;

            szDB.CegetTerheloTbJarulekAlap = 0;
            szDB.CegetTerheloTbJarulekOsszeg = 0;

            // These two bases are reset to null, while the other contribution fields here are
            // reset to 0.
            szDB.KulfoldonDolgozikJarulekAlap = null;
            szDB.KulfoldonDolgozikEredetiJarulekAlap = null;

            // A new record always takes the company calendar. An existing one takes it only when
            // EgyediNaptarHasznalata() returns false, so an individual calendar kept on the record
            // is not overwritten.
            if (TeljesenUj || !EgyediNaptarHasznalata())
            {
                // The calendar is looked up by honap among the company's calendars. A missing
                // month aborts the whole method with an exception before the period, wages or save
                // steps run.
                NAPTAR Naptar = szDB.JOGVISZONY.SZEMELY.VALLAL.NAPTAR.FirstOrDefault(n => n.HONAP == honap);
                if (Naptar == null)
                {
                    throw new Exception("Nincs céges naptár!");
                }
                szDB.NAPTAR = NaptarForm.NaptarStringbe(Naptar);
            }

            // Runs after NAPTAR may have been replaced above. It sets the SzamfejtesKezdet and
            // SzamfejtesVeg members that are then copied onto the record, before HetiMunkaido(),
            // NaptarMasolasa() and the wage calls run.
            SzamfejtesKezdetEsVegMeghatarozasa();
            szDB.SzamfejtesKezdet = SzamfejtesKezdet;
            szDB.SzamfejtesVeg = SzamfejtesVeg;
            szDB.HETIMIDO = HetiMunkaido();
            NaptarMasolasa();

            // For the Teljesitmeny3 pay form, monthly and hourly wage are forced to 0 instead of
            // being computed by HaviBer() and OraBer().
            if (szDB.BerezesiForma != Allando.BerezesiForma.Teljesitmeny3)
            {
                szDB.HaviBer = HaviBer();
                szDB.OraBer = OraBer();
            }
            else
            {
                szDB.HaviBer = 0;
                szDB.OraBer = 0;
            }
            // Each earlier record adds its unused allowance minus the parts already used from, or
            // not used from, earlier balances. For example, an unused 10000 less 3000 used and
            // 2000 not used adds 5000. The cast to decimal? together with ?? 0 makes a missing sum
            // count as 0.
            szDB.ElozolegIgenybeNemVettEltartottKedv = elozoSzamfejtesek.Sum(k => (decimal?)(k.EltartottKedvIgenybeNemVettErteke - k.ElozoekbolFelhasnzaltEltartottKedv - k.ElozoekbolFelNEMhasnzaltEltartottKedv)) ?? 0;
            szDB.ElozolegIgenybeNemVettHazasKedv = elozoSzamfejtesek.Sum(k => (decimal?)(k.HazasKedvIgenybeNemVettErteke - k.ElozoekbolFelhasnzaltHazasKedv - k.ElozoekbolFelNEMhasnzaltHazasKedv)) ?? 0;
            szDB.ElozolegIgenybeNemVettSzemelyiKedv = elozoSzamfejtesek.Sum(k => (decimal?)(k.SzemelyiKedvIgenybeNemVettErteke - k.ElozoekbolFelhasnzaltSzemelyiKedv - k.ElozoekbolFelNEMhasnzaltSzemelyiKedv)) ?? 0;

            // The cost-centre split is copied only for a new record, when the company keeps cost
            // centres (KELLKTG is not Nincs1) and KtghelyFelosztasMasolas is exactly true; a null
            // flag counts as off.
            if (TeljesenUj && Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1 && Adatbazis.DB.vallalat.KtghelyFelosztasMasolas == true)
            {
                // The latest earlier record is the one with the highest IDOSZAK. When there are no
                // earlier records, nothing is copied.
                SZAMFEJT LegutobbiSzamfejtes = elozoSzamfejtesek.OrderByDescending(s => s.IDOSZAK).FirstOrDefault();
                if (LegutobbiSzamfejtes != null)
                {
                    // Each allocation of that record becomes a new row holding the same cost
                    // centre and share. The new row is stamped with the current time and user
                    // rather than the old row's values.
                    foreach (SzamfejtFelosztas LegutobbiFelosztas in LegutobbiSzamfejtes.SzamfejtFelosztas)
                    {
                        SzamfejtFelosztas SzFelosztas = new SzamfejtFelosztas();
                        szDB.SzamfejtFelosztas.Add(SzFelosztas);
                        SzFelosztas.KtgHely = LegutobbiFelosztas.KtgHely;
                        SzFelosztas.Mertek = LegutobbiFelosztas.Mertek;
                        SzFelosztas.MODDATE = DateTime.Now;
                        SzFelosztas.MODNEV = Globalis.Felhasznalo.Nev;
                    }
                }
            }
            // The save is the final step, so every field set above and any copied allocation rows
            // are persisted only when the method runs to this point without an exception.
            Adatbazis.DB.SaveDB(true, true, false);
        }
    }
}

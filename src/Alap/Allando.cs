/*
 * Holds the fixed values the rest of the program reads: program and file names, the data folder,
 * year boundary dates, colors, monetary amounts, percentage rates and caps, absence and day-kind
 * identifiers, holiday calendars, and many small code/label sets for list boxes. Most values are
 * compile-time constants. The month-dependent amounts are methods that take a month number, and
 * every one of them except NemetMinimalOraberEUR ignores that number. Several static fields are
 * computed from those methods (mostly MinimalBer(1)) and from Globalis.SzamfejtesiEvInt when the
 * class initializes, so they keep the values read at that moment. Each nested ListBoxDataSourceSet
 * class exposes static ListBoxDataSource fields, each built from a short code string and a
 * Hungarian label.
 */
using System;
using System.Drawing;

namespace Ber
{
    /// <summary>
    /// Static class, so it is never instantiated and members are reached as Allando.Name. It has no
    /// static constructor, so its field initializers run in declaration order at some point before
    /// the first static field is read.
    /// </summary>
    public static class Allando
    {
        /// <summary>
        /// A const value is copied into every assembly that reads it at compile time, so changing
        /// one here means rebuilding those assemblies. The static readonly fields further down are
        /// read at run time instead.
        /// </summary>
        public const string CegNev = "ElviTo";
        /// <summary>
        /// ProgramNev and CegNev both become folder names inside AdatKonyvtar, so changing either
        /// one moves the data directory the program looks in.
        /// </summary>
        public const string ProgramNev = "Ber2022";
        public const string ElozoEvProgramNev = "Ber2021";         //elozo-eventi konverziohoz
        public const string JavAdatbazisNev = "Galnodor2022";
        /// <summary>
        /// KodFileNev, FrissitesFileNev and LogFileNev are bare file names with no directory part.
        /// AdatKonyvtar ends with a backslash, so any of them can be appended to it without adding
        /// a separator.
        /// </summary>
        public const string KodFileNev = "fs.dat";
        public const string FrissitesFileNev = "fr.dat";
        public const string LogFileNev = "log.txt";
        public const string MegrendelesEMail = "aktivalas@elvito.example";
        public const int ProgramID = 10;
        /// <summary>
        /// Color.FromArgb with three arguments sets red, green and blue and makes the color fully
        /// opaque (alpha 255). The next field is built the same way.
        /// </summary>
        public static readonly Color AktivTextboxSzin = Color.FromArgb(255, 255, 138);
        public static readonly Color CsakOlvashatoNyomtatvanyHatterSzin = Color.FromArgb(255, 212, 209);
        /// <summary>
        /// A named system color, unlike the two RGB values above. It is static readonly rather than
        /// const because Color is a struct and cannot be a C# constant.
        /// </summary>
        public static readonly Color SzamoltNyomtatvanyHatterSzin = Color.MistyRose;
        /// <summary>
        /// The begin and end markers work as a pair: text between them can be found by searching
        /// for both strings. They must stay different from each other, and a change to either must
        /// be made everywhere the markers are written or searched for.
        /// </summary>
        public const string RegisztraciosKodEleje = "====REGISZTRÁCIÓS KÓD ELEJE=======";
        public const string RegisztraciosKodVege = "====REGISZTRÁCIÓS KÓD VÉGE=======";
        /// <summary>
        /// These three dates read Globalis.SzamfejtesiEvInt once, when Allando's static fields are
        /// initialized. If that value changes later, they keep the year read then. A year that
        /// DateTime rejects (DateTime accepts years 1 to 9999, so a year of 1 gives year 0 for
        /// ElozoEvUtolsoNapja) throws during initialization, and that shows up as a
        /// TypeInitializationException on the first use of Allando.
        /// </summary>
        public static readonly System.DateTime EvElsoNapja = new DateTime(Ber.Globalis .SzamfejtesiEvInt ,01 ,01 );
        public static readonly System.DateTime EvUtolsoNapja = new DateTime(Ber.Globalis.SzamfejtesiEvInt, 12, 31);
        /// <summary>
        /// Built from the year minus one, so it is the day before EvElsoNapja: with year Y it is
        /// the last day of December in Y - 1.
        /// </summary>
        public static readonly System.DateTime ElozoEvUtolsoNapja = new DateTime(Ber.Globalis.SzamfejtesiEvInt - 1, 12, 31);
        /// <summary>
        /// GetFolderPath(CommonApplicationData) gives the machine-wide application data folder
        /// shared by all users. The result adds company and program subfolders plus a trailing
        /// backslash. The path is built only once, and this code does not create the folder.
        /// </summary>
        public static readonly string AdatKonyvtar = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + CegNev + "\\" + ProgramNev + "\\";       
        public const string AUT_PREFIX = "[M]";
        /// <summary>
        /// Only a file name, with no folder part, so whoever starts it must supply the directory.
        /// </summary>
        public const string ANYKIndit = "abevjava_start.bat";        
        /// <summary>
        /// Kept as a string, like the other numeric-looking codes here, so comparisons are textual
        /// and any leading zeros are kept.
        /// </summary>
        public const string MagyarorszagOrszagAzon = "348";
        
        public const int AlapFoFormSzelesseg = 1024;
        /// <summary>
        /// The longest month, so a per-day buffer of this size covers any month, with shorter
        /// months leaving the tail unused.
        /// </summary>
        public const int MaxNapokHonapban = 31;
        /// <summary>
        /// HetiMunkNapokI and HetiMunkaNapokD hold the same 5 as an int and as a decimal, so both
        /// integer and decimal arithmetic can use it without a cast. The decimal keeps a scale of
        /// two places, which shows when printed (5.00).
        /// </summary>
        public const int HetiMunkNapokI = 5;
        /// <summary>
        /// A fixed day count, so any division by it uses 365 in every year.
        /// </summary>
        public const int NapokEvben = 365;
        public const int HonapokEvben = 12;
        public const decimal HetiMunkaNapokD = 5.00M;
        /// <summary>
        /// Together with HetiMunkaNapokD this gives 8 hours per working day: 40.00 / 5.00 = 8.
        /// </summary>
        public const decimal HetiStandardMunkaorak = 40.00M;
        /// <summary>
        /// Two yearly day caps: 15 in general and 10 for the SzakmunkasTanulo case.
        /// </summary>
        public const int MaxBetegszbadsagEvben = 15;
        public const int MaxBetegszbadsagEvbenSzakmunkasTanulo = 10;
        /// <summary>
        /// These five rates are all 70 and are stored as percentages, so a caller must divide by
        /// 100: a daily base of 10000 at 70 gives 7000. Each category has its own constant, so one
        /// can change without touching the others.
        /// </summary>
        public const decimal SzakmunkasTanBetegszabadsagSzorzoSzazalek = 70.00M;
        public const decimal KozfoglBetegszabadsagSzorzoSzazalek = 70.00M;
        public const decimal EgyszfoglBetegszabadsagSzorzoSzazalek = 70.00M;
        public const decimal BetegszabadsagSzorzoSzazalek = 70.00M;
        public const decimal KeresokepMSzNaponSzorzoSzazalek = 70.00M;

        /// <summary>
        /// The digits of each absence code string equal a matching integer id below: GYED "3" and
        /// GYEDAzon 3, CSED "2" and CSEDAzon 2, TP "1" and TappenzAzon 1, GYAP "7" and
        /// GyermekApolasTPAzon 7, BT "8" and BalesetiTappanzAzon 8, GYES "4" and GYESAzon 4, GYET
        /// "13" and GYETAzon 13. A change on one side needs the same change on the other, and in
        /// the Tavollet set at the end of this class.
        /// </summary>
        public const string GYEDTavolletKod = "3";
        public const string CSEDTavolletKod = "2";
        public const string TPTavolletKod = "1";
        public const string GYAPTavolletKod = "7";
        public const string BTTavolletPKod = "8";
        public const string GYESTavolletKod = "4";
        public const string GYETTavolletKod = "13";

        /// <summary>
        /// Integer ids fall into three ranges: 1 to 23, 40 to 50, and 1000 to 1003. No ids 24 to
        /// 39, 44 or 45 are defined, so a lookup by number must allow for gaps.
        /// </summary>
        public const int BetegszabadsagAzon = 16;
        public const int SzabadsagAzon = 17;
        public const int FizetettUnnepAzon = 18;
        public const int IgazoltTavolletAzon = 19;
        public const int FelmentesiIdoAzon = 20;
        public const int ApakMunkaidoKedvAzon = 21;
        public const int AllasidoAzon = 22;
        /// <summary>
        /// AllasidoCsakorakAzon is 50, far from AllasidoAzon at 22, so a range test over one block
        /// does not catch both; a check that wants either must name both ids.
        /// </summary>
        public const int AllasidoCsakorakAzon = 50;
        public const int KeresokeptelenMSzNaponAzon = 23;
        public const int KoronaSzabadsagAzon = 49;
        public const int TappenzAzon = 1;
        public const int CSEDAzon = 2;
        public const int GYEDAzon = 3;
        public const int GYESAzon = 4;
        public const int FizNelkGyermekAzon = 5;
        public const int FizNelkEgyebAzon = 6;
        public const int GyermekApolasTPAzon = 7;
        public const int BalesetiTappanzAzon = 8;
        public const int ElozetesLetratoztatasTavolletAzon = 9;
        public const int KatonaTavolletAzon = 10;
        public const int IgazolatanTavolletAzon = 11;
        public const int IgazoltNemFizetettTavolletAzon = 12;
        public const int GYETAzon = 13;
        public const int PenzbeliEllatNelkAzon = 14;
        public const int AploasiDijAzon = 15;
        public const int KamaraiTagsagSzunetelTavolletAzon = 40;
        public const int SzakmunkastanIgazolatlanTavolletAzon = 41;
        public const int KulfoldonFizetettIdoTavolletAzon = 42;
        public const int SzabadsagvesztesTavolletAzon = 43;
        public const int MunkavegKotFelmentTavolletAzon = 46;
        public const int GermekOtthonGondozasTavolletAzon = 47;
        public const int OrokbefogadasiDijTavolletAzon = 48;
        public const int EgyenVallSzunetTavolletAzon = 1000;
        public const int MunkanapAzon = 1000;
        public const int PihenoNapAzon = 1001;
        public const int SzabanapAzon = 1002;
        public const int NemDefinialtAzon = 1003;

        /// <summary>
        /// Four-letter codes, one with an accented Ü. An ordinal string comparison only matches the
        /// same Unicode form as written here; a decomposed Ü would not compare equal.
        /// </summary>
        public const string FizetettUnnepKod = "FÜNN";
        public const string FelmentesKod = "FELM";
        /// <summary>
        /// A decimal cap (250), so decimal hour totals compare against it without a cast.
        /// </summary>
        public const decimal MaximalisTulorakSzama = 250M;

        //A levonásokat ennyivel kell növelni a LISTBOX-ban rendezéséhez a nyomtatványok adatai fölé
        public const int LevonasSorrendLepes = 1000;

        /// <summary>
        /// These codes are kept as three-character strings so leading zeros survive, as in "000".
        /// Parsing them to int would turn "000" into 0 and break string matching.
        /// </summary>
        public const string MKIKAdonemKod = "000";
        public const string SZJAAdonemKod = "103";
        public const string KIVAAdonemKod = "289";
        public const string NyugdijJarulekAdonemKod = "125";
        public const string TbjJarulekOstermeloAdonemKod = "406";
        public const string SzochoAdonemKod = "258";
        public const string EgbiztAdonemKod = "188";
        public const string RehabAdonemKod = "119";
        /// <summary>
        /// These are digit strings of two and three characters. They must be compared as strings
        /// exactly as written, since "56" and "056" would not match.
        /// </summary>
        public const string OsztalekKilepoAdatlapSor = "167";
        public const string OsztalekElolegKilepoAdatlapSor = "56";
        public const string KettosAdozastKizaroKilepoAdatlapSor = "57";
        /// <summary>
        /// Unlike its neighbors, this is a text key, not a digit string.
        /// </summary>
        public const string KilepoErdekKepvisTagdij = "ErdekKepvisTagdij";
        /// <summary>
        /// A day count of 30, declared as an int, unlike the decimal day limits further down.
        /// </summary>
        public const int KATAEgyebfuggoTappenzesNapokMinimumSzama = 30;
        /// <summary>
        /// These three AlkMinKod-style codes sit apart from AlkMinKodAlap and its siblings further
        /// down, yet they all hold the same kind of short digit strings, so a lookup over all such
        /// codes must check both groups.
        /// </summary>
        public const string EgyszerusitettAlkMinKod = "60";
        public const string szakmunkastanAlkMinKod = "46";
        public const string egyeniVallTarsasMellettAlkMinKod = "38";
        /// <summary>
        /// Lower-case identifiers with a one-letter prefix and an underscore. Ordinal comparison is
        /// case-sensitive, so they must be used exactly as written.
        /// </summary>
        public const string CegautoAdoKontirAzon = "g_cegausz";
        public const string TarsashazAdoKontirAzon = "i_tarshaz";
        public const string AlkMinKodAlap = "20";
        public const string AlkMinKodMegbizasiJogviszony = "41";
        /// <summary>
        /// "120" has three digits and the others two or three. As strings, "120" sorts before "20"
        /// because text order compares one character at a time.
        /// </summary>
        public const string AlkMinKodSzakkepzesiMunkSzerz = "120";
        public const string AlkMinKodNemBiztositott = "900";
        /// <summary>
        /// Four-digit code strings, kept as text like the other codes.
        /// </summary>
        public const string JogCimKodTobbMunkaltatos = "1112";
        public const string JogCimKodNeveloszuloi = "1125";
        /// <summary>
        /// Twelve eight-digit prefixes held as strings, all different from one another. Because
        /// they all have the same length, no value can start with two of them, so a StartsWith test
        /// matches at most one.
        /// </summary>
        public const string AdoszamElotag_GallaDor = "11090108";
        public const string AdoszamElotag_GalriTro = "10420557";
        public const string AdoszamElotag_QuadeRex = "11296696";
        public const string AdoszamElotag_VelriTor = "12529016";
        public const string AdoszamElotag_TorteRoBt = "20606127";
        public const string AdoszamElotag_ZalbeRelKft = "11119308";
        public const string AdoszamElotag_NorsaTiaKft = "12147863";
        public const string AdoszamElotag_ElvaLixKft = "13488314";
        public const string AdoszamElotag_DralaDexEvangelikus = "19572864";
        public const string AdoszamElotag_Belsatro = "12904925";
        public const string AdoszamElotag_DALSANEX = "12162914";
        public const string AdoszamElotag_FORINT = "13768812";

        /// <summary>
        /// Returns 9.82 for any month number up to 6 and 10.45 above 6, so months 1 to 6 and 7 to
        /// 12 get different rates. A 0 or negative number also counts as the first half, and 13 or
        /// more as the second; no range check is made.
        /// </summary>
        public static decimal NemetMinimalOraberEUR(int honap)
        {
            if (honap <= 6)
                return 9.82M;
            return 10.45M;
        }

        /// <summary>
        /// Returns 200000 for every month; the honap parameter, which defaults to 0, is never read.
        /// Several static fields below call MinimalBer(1) once during initialization, so if this
        /// method ever returns different values per month, those fields still hold the month-1
        /// amount.
        /// </summary>
        public static decimal MinimalBer(int honap = 0)
        {
            return 200000M;
        }

        /// <summary>
        /// A fixed 9200 for every month. It is written as its own literal, not computed from
        /// MinimalBer, so changing one does not change the other.
        /// </summary>
        public static decimal NapiMinimalBer(int honap)
        {
            return 9200M;
        }

        /// <summary>
        /// Returns 260000 whatever honap is. KozfoglalkoztatasiGarantaltBer takes half of it.
        /// </summary>
        public static decimal GarantltBerminimum(int honap = 0)
        {
            return 260000M;
        }

        /// <summary>
        /// Half of GarantltBerminimum for the same month: 260000 * 0.5 = 130000.
        /// SzocHoKedv_KozfoglalkoztatasiKedvMaximum builds on this result.
        /// </summary>
        public static decimal KozfoglalkoztatasiGarantaltBer(int honap)
        {
            return GarantltBerminimum(honap) * 0.5M;
        }

        /// <summary>
        /// MinimalBer times 0.15 times 1.3: 200000 * 0.15 * 1.3 = 39000. The same 0.15 and 1.3
        /// appear in the label of the first SzakmunkasTanKikepIdeje entry.
        /// </summary>
        public static decimal SzakmunkasNemBiztositottKotelezoBer(int honap)
        {
            return MinimalBer(honap) * 0.15M * 1.3M;
        }

        /// <summary>
        /// 30% of MinimalBer: 200000 * 0.3 = 60000. That is the same result as
        /// EgyebJarulekHatarOsszeg, which gets there through EgyebJarulekHatarSzazalek instead of a
        /// literal.
        /// </summary>
        public static decimal AlklamazottMinimumJArulekAlap(int honap)
        {
            return MinimalBer(honap) * 0.3M;
        }

        /// <summary>
        /// Callers of this method get MinimalBer's value, 200000. Changing the body here affects
        /// only the callers of this method.
        /// </summary>
        public static decimal SzakkepzesiSzerzodesAdomentesMunkaber(int honap)
        {
            return MinimalBer(honap);
        }

        /// <summary>
        /// The base rate that most percentage methods below derive from, stored as a percentage (13
        /// means 13%), and it ignores honap. Changing this one literal changes every method that
        /// returns it whole or halved, and the two Szorzo methods that divide it by 100.
        /// </summary>
        public static decimal SzocialHozzajarulasiAdoSzazalekH(int honap)
        {
            return 13M;
        }

        public static decimal SzocHoKedv_SzakkepzetsegetNemIgenyloSzazalek(int honap)
        {
            // Half the base rate: 13 * 0.5 = 6.5. Five methods halve the rate and return 6.5: this
            // one, DoktorjeloltekUtani, KozfoglalkoztatasiKedvSzazalek,
            // MunkaeroPiacraKedvSzazalek3Ev and MunkaeroPiacra3GyerKedvSzazalek4_5Ev. The other
            // rate methods here return the full 13.
            return SzocialHozzajarulasiAdoSzazalekH(honap) * 0.5M;
        }

        public static decimal SzocHoKedv_KutatokUtaniKedvSzazalek(int honap)
        {
            // Returns the full base rate, 13, as do the MegvaltozottMunkakep, VedettKoru,
            // MunkaeroPiacra 1_2Ev and 3Gyer 1_3Ev variants.
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        public static decimal SzocHoKedv_DoktorjeloltekUtaniKedvSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap) * 0.5M;
        }

        public static decimal SzocHoKedv_MegvaltozottMunkakepKedvSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        /// <summary>
        /// A cap amount, not a percentage: KozfoglalkoztatasiGarantaltBer's 130000 times 1.3 =
        /// 169000.
        /// </summary>
        public static decimal SzocHoKedv_KozfoglalkoztatasiKedvMaximum(int honap)
        {
            return KozfoglalkoztatasiGarantaltBer(honap) * 1.3M;
        }

        public static decimal SzocHoKedv_KozfoglalkoztatasiKedvSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap) * 0.5M;
        }

        public static decimal SzocHoKedv_VedettKoruKedvSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        /// <summary>
        /// The 1_2Ev and 3Ev pair split the rate by period: 13 from this method and 6.5 from the
        /// next.
        /// </summary>
        public static decimal SzocHoKedv_MunkaeroPiacraKedvSzazalek1_2Ev(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        public static decimal SzocHoKedv_MunkaeroPiacraKedvSzazalek3Ev(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap) * 0.5M;
        }

        /// <summary>
        /// Same full/half split as the pair above: 13 for 1_3Ev and 6.5 for 4_5Ev.
        /// </summary>
        public static decimal SzocHoKedv_MunkaeroPiacra3GyerKedvSzazalek1_3Ev(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        public static decimal SzocHoKedv_MunkaeroPiacra3GyerKedvSzazalek4_5Ev(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap) * 0.5M;
        }

        /// <summary>
        /// These four Szochj methods and SzochjMaganszemelyAdokulcsSzazalek all return the base 13,
        /// so the categories differ only in name while sharing one rate.
        /// </summary>
        public static decimal SzochjMunkaltatoBerenKivuliAdokulcsSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        public static decimal SzochjMunkaltatoNEMBerenKivuliAdokulcsSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        public static decimal SzochjMunkaltatoOsszevonando(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        public static decimal SzochjMunkaltatoSzakmunkasTanuloSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        public static decimal SzochjMaganszemelyAdokulcsSzazalek(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap);
        }

        /// <summary>
        /// EKHO rates returned as percentages: 9.5 here and 13 in the next method. Both are fixed
        /// literals, so the 13 there is not tied to SzocialHozzajarulasiAdoSzazalekH even though
        /// the value matches.
        /// </summary>
        public static decimal EKHONyugdijasKulcsSzazalek(int honap)
        {
            return 9.5M;
        }

        public static decimal EKHOMunkaadotTerheloKulcsSzazalek(int honap)
        {
            return 13M;
        }

        /// <summary>
        /// MinimalBer times EgyebJarulekHatarSzazalek / 100: 200000 * 30 / 100 = 60000. The
        /// constant is declared further down, which is allowed because const values do not depend
        /// on initialization order.
        /// </summary>
        public static decimal EgyebJarulekHatarOsszeg(int honap)
        {
            return MinimalBer(honap) * EgyebJarulekHatarSzazalek / 100M;
        }

        /// <summary>
        /// Four fixed amounts: 108000 and 179000 for the current pair, 102000 and 170000 for the
        /// ElozoEv pair. None of them depends on honap.
        /// </summary>
        public static decimal KATAFoallasuEllatasAlapja(int honap)
        {
            return 108000M;
        }

        public static decimal KATAFoallasuMagasabbEllatasAlapja(int honap)
        {
            return 179000M;
        }

        public static decimal KATAFoallasuEllatasAlapjaElozoEv(int honap)
        {
            return 102000M;
        }

        public static decimal KATAFoallasuMagasabbEllatasAlapjaElozoEv(int honap)
        {
            return 170000M;
        }

        /// <summary>
        /// Turns the 13 percent base into a factor, 13 / 100 = 0.13, so a base of 10000 gives 1300.
        /// RepiSzochjSzorzo below returns the same factor.
        /// </summary>
        public static decimal CegtelefonSzochjSzorzo(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap) / 100M;
        }

        public static decimal RepiSzochjSzorzo(int honap)
        {
            return SzocialHozzajarulasiAdoSzazalekH(honap) / 100M;
        }

        /// <summary>
        /// The previous year's minimum as two amounts, 161000 and 167400, kept as constants rather
        /// than month-aware methods like MinimalBer.
        /// </summary>
        public const decimal TavalyiMinimalBer1ho = 161000M;
        public const decimal TavalyiMinimalBerTobbiho = 167400M;
        /// <summary>
        /// The same figure as FiatalKedvezmenyMax, 433700, but the two are separate constants and
        /// are not linked.
        /// </summary>
        public const decimal KulfoldonDolgozikMinimumJarulekalap = 433700M;
        public const decimal AllasidoNapiBerKozfoglalkoztatott = 1160M;
        /// <summary>
        /// A factor, not a percentage: 15% written as 0.15.
        /// SZJAMunkaltatoBerenKivuliAdokulcsSzazalek stores the same rate as 15.
        /// </summary>
        public const decimal SZJASzorzo15 = 0.15M;
        /// <summary>
        /// Three rising amounts, 66670, 133330 and 220000, one for each tier named by the suffix.
        /// </summary>
        public const decimal GyermekKedvezmeny1 = 66670M;
        public const decimal GyermekKedvezmeny2 = 133330M;
        public const decimal GyermekKedvezmeny3 = 220000M;
        /// <summary>
        /// 66700, a separate ceiling from SzemelyiSZJAKedvezmenyNegyedevMax below, which is
        /// MinimalBer(1) = 200000.
        /// </summary>
        public const decimal SzemelyiSZJAKedvezmenyMax = 66700M;
        /// <summary>
        /// Calls MinimalBer(1) during class initialization, giving 200000. This is a plain static
        /// field, not readonly, and is not recomputed afterwards.
        /// </summary>
        public static decimal SzemelyiSZJAKedvezmenyNegyedevMax = MinimalBer(1);
        /// <summary>
        /// Exactly half of GyermekKedvezmeny1 (66670 / 2 = 33335), but written as its own literal,
        /// so the two do not change together.
        /// </summary>
        public const decimal ElsoHazoasokSZJAKedvezmenyMax = 33335M;
        public const decimal FiatalKedvezmenyMax = 433700M;
        /// <summary>
        /// Percentage rates: 10, 4 and 3 add up to 17. TbJarulekSzazalek is a separate 18.5 and is
        /// not computed from them.
        /// </summary>
        public const decimal NyugdijJarulekSzazalek = 10M;
        public const decimal TermeszetbeniEgeszsegBiztJarulekSzazalek = 4M;
        public const decimal PenzbeliEgeszsegBiztJarulekSzazalek = 3M;
        public const decimal TbJarulekSzazalek = 18.5M;
        /// <summary>
        /// A factor applied directly: 100000 * 0.92 = 92000.
        /// </summary>
        public const decimal MgOstermeloJarulekSzorzo = 0.92M;
        /// <summary>
        /// Percentages above 100 act as surcharges on a base: 150 means 1.5 times, so 100000
        /// becomes 150000, and 112.5 turns 100000 into 112500.
        /// </summary>
        public const decimal TermEgBiztJarulekVallalkozoSzorzoSzazalek = 150M;
        public const decimal MunkavallaloiJarulekVallalkozoSzorzoSzazalek = 150M;
        public const decimal SZOCHOJarulekVallalkozoSzorzoSzazalek = 112.5M;
        public const decimal MunkaeroPiaciJarulekSzazalek = 1.5M;
        /// <summary>
        /// 17.5 and 19.5 are fixed percentages, separate from the 13 that
        /// SzocialHozzajarulasiAdoSzazalekH returns, so updating that method does not touch them.
        /// </summary>
        public const decimal SzocialHozzajarulasiAdoSzakkepzesiSzazalekH = 17.5M;
        public const decimal RegiSzocialHozzajarulasiAdoSzazalek = 19.5M;
        /// <summary>
        /// MinimalBer(1) = 200000, read once at initialization.
        /// </summary>
        public static decimal SzocHoKedv_SzakkepzetsegetNemIgenyloKedvMaximum = MinimalBer(1);
        /// <summary>
        /// 19.5 for the first period and half of it, 9.75, for the second, with the 100000 cap on
        /// the next line.
        /// </summary>
        public const decimal SzocHoKedv_GyedetKoveto3GYKedvSzazalek3Ev = 19.5M;
        public const decimal SzocHoKedv_GyedetKoveto3GYKedvSzazalek5Ev = 9.75M;
        public const decimal SzocHoKedv_GyedetKoveto3GYKedvMaximum = 100000M;
        /// <summary>
        /// Fixed caps of 500000 and 200000, not tied to MinimalBer.
        /// </summary>
        public const decimal SzocHoKedv_KutatokUtaniKedvMaximum = 500000M;
        public const decimal SzocHoKedv_DoktorjeloltekUtaniKedvMaximum = 200000M;
        /// <summary>
        /// Multiples of MinimalBer(1) computed once at initialization: 200000 * 2 = 400000 here,
        /// 200000 * 4.0 = 800000 for VedettKoru, and 200000 for each of the two MunkaeroPiacra
        /// caps.
        /// </summary>
        public static decimal SzocHoKedv_MegvaltozottMunkakepKedvMaximum = MinimalBer(1) * 2M;
        public static decimal SzocHoKedv_VedettKoruKedvMaximum = MinimalBer(1) * 4.0M;
        public static decimal SzocHoKedv_MunkaeroPiacraKedvMaximum = MinimalBer(1);
        public static decimal SzocHoKedv_MunkaeroPiacra3GyerKedvMaximum = MinimalBer(1);
        /// <summary>
        /// KIVAAdoSzazalek is 10 percent. KIVAkVallalkozoSzorzoSzazalek at 112.5 raises a base by
        /// an eighth: 80000 becomes 90000.
        /// </summary>
        public const decimal KIVAAdoSzazalek = 10M;
        public const decimal KIVAkVallalkozoSzorzoSzazalek = 112.5M;
        /// <summary>
        /// Two caps, 100000 and 50000, one for each period named in the field.
        /// </summary>
        public const decimal KIVAKedv2EvAlapMaximum = 100000M;
        public const decimal KIVAKedv3EvAlapMaximum = 50000M;
        /// <summary>
        /// Same pattern as the SzocHoKedv caps, computed once from MinimalBer(1): 400000 and 100000
        /// here, 200000 and 100000 for the 2Ev and 3Ev caps, and 200000 and 100000 for the 3Gyer
        /// 3Ev and 5Ev caps. KIVAKedv_KedvSzakkepNemIgenyloAlapMaximum repeats the 100000 of
        /// KIVAKedv_SzakkepzetsegetNemIgenyloKedvMaximum.
        /// </summary>
        public static decimal KIVAKedv_MegvaltozottMunkakepKedvMaximum = MinimalBer(1) * 2M;
        public static decimal KIVAKedv_SzakkepzetsegetNemIgenyloKedvMaximum = MinimalBer(1) * 0.5M;
        /// <summary>
        /// Fixed caps of 500000 and 100000. The Doktorjeloltek cap here is 100000, while its
        /// SzocHoKedv counterpart is 200000.
        /// </summary>
        public const decimal KIVAKedv_KutatokUtaniKedvMaximum = 500000M;
        public const decimal KIVAKedv_DoktorjeloltekUtaniKedvMaximum = 100000M;
        public static decimal KIVAKedv_MunkaeroPiacraKedvMaximum2Ev = MinimalBer(1);
        public static decimal KIVAKedv_MunkaeroPiacraKedvMaximum3Ev = MinimalBer(1) * 0.5M;
        public static decimal KIVAKedv_MunkaeroPiacra3GyerKedvMaximum3Ev = MinimalBer(1);
        public static decimal KIVAKedv_MunkaeroPiacra3GyerKedvMaximum5Ev = MinimalBer(1) * 0.5M;
        public static decimal KIVAKedv_KedvSzakkepNemIgenyloAlapMaximum = MinimalBer(1) * 0.5M;
        public const decimal OregsegiNyugdijMinimum = 28500M;
        /// <summary>
        /// The 118 percent form of the 1.18 factor used by CegtelefonAdoSzorzo and RepiAdoSzorzo. A
        /// base of 10000 becomes 11800 either way, but this value must first be divided by 100.
        /// </summary>
        public const decimal MunkaltatoNEMBerenKivuliAdoalapSzazalek118 = 118M;
        public const decimal SZJAMunkaltatoBerenKivuliAdokulcsSzazalek = 15M;
        /// <summary>
        /// MinimalBer(1) * 24 = 4800000, computed once at initialization.
        /// </summary>
        public static decimal SzocjMaganszemelyMaximumAdoalap = MinimalBer(1) * 24M;
        public const decimal NugdijJarulekOsszegFelszKulcsSzazalek = 15M;
        /// <summary>
        /// The EKHO percentages: 9.5 for EGT and for SZJA, 5.5 for TbJarulek.
        /// EKHONyugdijasKulcsSzazalek above also returns 9.5, from its own literal.
        /// </summary>
        public const decimal EKHOEGTKulcsSzazalek = 9.5M;
        public const decimal EKHOSZJAMaganszemelyKulcsSzazalek = 9.5M;
        public const decimal EKHOTbJarulekMaganszemelyKulcsSzazalek = 5.5M;
        /// <summary>
        /// Upper limits in rising order: 60000000 appears twice (EgyebJuttatas and FelsoHatar60),
        /// then 250000000 and 500000000.
        /// </summary>
        public const decimal EKHOFelsoHatarEgyebJuttatas = 60000000M;
        public const decimal EKHOFelsoHatar60 = 60000000M;
        public const decimal EKHOFelsoHatar250 = 250000000M;
        public const decimal EKHOFelsoHatar500 = 500000000M;
        /// <summary>
        /// 450000 equals the sum of the three SZEP card maxima below: 150000 + 75000 + 225000.
        /// Changing one of those without this total breaks that equality.
        /// </summary>
        public const decimal RekreaciosFelsoHatarEgyebJuttatas = 450000M;
        public const decimal SZEPKartyaVendeglatasMaxOsszeg = 150000M;
        public const decimal SZEPKartyaSzabadidoMaxOsszeg = 75000M;
        public const decimal SZEPKartyaSzallashelyMaxOsszeg = 225000M;
        /// <summary>
        /// The Tavaly set adds up to 265000 + 135000 + 400000 = 800000, and no constant here holds
        /// that total.
        /// </summary>
        public const decimal SZEPKartyaTavalyVendeglatasMaxOsszeg = 265000M;
        public const decimal SZEPKartyaTavalySzabadidoMaxOsszeg = 135000M;
        public const decimal SZEPKartyaTavalySzallashelyMaxOsszeg = 400000M;
        /// <summary>
        /// Read by EgyebJarulekHatarOsszeg, which turns it into 60000 using MinimalBer.
        /// </summary>
        public const decimal EgyebJarulekHatarSzazalek = 30M;
        public const decimal VallalkozoiSZJAKulcsSzazalek = 9M;
        /// <summary>
        /// MinimalBer(1) * 12 / 2 = 1200000, twelve times the minimum halved, computed once at
        /// initialization.
        /// </summary>
        public static decimal AtalanyadozoMaxAdomentesOsszeg = MinimalBer(1) * 12M / 2M;
        /// <summary>
        /// Three KATA amounts: 50000, 75000 and 25000. KATAExtraAdoSzorzo is a factor, 0.4, so a
        /// base of 100000 gives 40000.
        /// </summary>
        public const decimal KATAFoallasuOsszeg = 50000M;
        public const decimal KATAFoallasuMagasabbOsszeg = 75000M;
        public const decimal KATAMellekellasuOsszeg = 25000M;
        public const decimal KATAExtraAdoSzorzo = 0.4M;
        /// <summary>
        /// The monthly amount is exactly 30 times the daily one: 280 * 30 = 8400. They are separate
        /// literals, so both must change to keep that ratio.
        /// </summary>
        public const decimal EUSzolgaltatasiJarulekHonapOsszeg = 8400M;
        public const decimal EUSzolgaltatasiJarulekNapOsszeg = 280M;
        /// <summary>
        /// Old (_regi) and current pairs side by side: 500 and 1000, 1000 and 2000, 4000 and 6000.
        /// </summary>
        public const decimal EgyszerusitettKozteherIdenymunka_regi = 500M;
        public const decimal EgyszerusitettKozteherAlkalmimunka_regi = 1000M;
        public const decimal EgyszerusitettKozteherFilmipari_regi = 4000M;
        public const decimal EgyszerusitettKozteherIdenymunka = 1000M;
        public const decimal EgyszerusitettKozteherAlkalmimunka = 2000M;
        public const decimal EgyszerusitettKozteherFilmipari = 6000M;
        /// <summary>
        /// Day limits stored as decimals so they compare with decimal day totals without casts: 120
        /// overall, 90 for Alkalmi, 15 for Alkalmi per month, and 5 in a row.
        /// </summary>
        public const decimal EgyszerusitettOsszMaxNapok = 120M;
        public const decimal EgyszerusitettAlkalmiMaxNapok = 90M;
        public const decimal EgyszerusitettAlkalmiHaviMaxNapok = 15M;
        public const decimal EgyszerusitettEgymastKovetoMaxNapok = 5M;
        /// <summary>
        /// The same 18.5 as TbJarulekSzazalek, kept as its own constant.
        /// </summary>
        public const decimal TBJ56ABiztKotJogvJarulekSzazalek = 18.5M;
        /// <summary>
        /// Factors, not percentages: 0.2 takes a fifth of an amount (10000 gives 2000), and 1.18
        /// raises an amount by 18% (2000 gives 2360).
        /// </summary>
        public const decimal CegtelefonMaganHasznalatSzorzo = 0.2M;
        public const decimal CegtelefonAdoSzorzo = 1.18M;
        public const decimal RepiAdoSzorzo = 1.18M;

        /// <summary>
        /// Holiday dates for the years after the current one, grouped by year in rising order. Each
        /// DateTime has a zero time of day, so a comparison with a value that has a time must use
        /// that value's Date part. The array is readonly only as a reference; its elements can
        /// still be overwritten.
        /// </summary>
        public static readonly System.DateTime[] KovetkezoEvekUnnepNap = {    
             new DateTime(2023, 3, 15), new DateTime(2023, 4, 7), new DateTime(2023, 4, 10), new DateTime(2023, 5, 1), new DateTime(2023, 5, 29), new DateTime(2023, 10, 23),
             new DateTime(2023, 11, 1),new DateTime(2024, 1, 1), new DateTime(2024, 3, 15), new DateTime(2024, 3, 29), new DateTime(2024, 4, 1), new DateTime(2024, 5, 1),new DateTime(2024, 5, 20), new DateTime(2024, 8, 20),
             new DateTime(2024, 10, 23), new DateTime(2024, 11, 1), new DateTime(2024, 12, 25), new DateTime(2024, 12, 26), new DateTime(2025, 1, 1), new DateTime(2025, 4, 18), new DateTime(2025, 4, 21), new DateTime(2025, 5, 1),new DateTime(2025, 6, 9), new DateTime(2025, 8, 20),
             new DateTime(2025, 10, 23), new DateTime(2025, 12, 25), new DateTime(2025, 12, 26)
        };

        /// <summary>
        /// An empty array: any search over it finds nothing and a loop over it does no work, so no
        /// extra working day applies to later years.
        /// </summary>
        public static readonly System.DateTime[] KovetkezoEvekExtraMunkaNap = {
        };
        /// <summary>
        /// Dates for earlier years, grouped with the newest year first and each group headed by a
        /// Hungarian comment; within each group the dates rise. A membership test does not depend
        /// on this order, but Array.BinarySearch would need the whole array sorted.
        /// </summary>
        public static readonly System.DateTime[] ElozoEvekUnnepNap = {    
            //2021.12.31-es verzió
            new DateTime(2021, 1, 1), new DateTime(2021, 3, 15), new DateTime(2021, 4, 2), new DateTime(2021, 4, 5), new DateTime(2021, 5, 24), new DateTime(2021, 8, 20),
            new DateTime(2021, 11,1),new DateTime(2021, 12, 24),
        //2020-as
            new DateTime(2020, 1, 1), new DateTime(2020, 4, 10), new DateTime(2020, 4, 13), new DateTime(2020, 5, 1), new DateTime(2020, 6, 1), new DateTime(2020, 8, 20),new DateTime(2020, 8, 21), new DateTime(2020, 10, 23),
            new DateTime(2020, 12, 24), new DateTime(2020, 12, 25), 
        //2019-es
             new DateTime(2019, 1, 1), new DateTime(2019, 3, 15), new DateTime(2019, 4, 19), new DateTime(2019, 4, 22), new DateTime(2019, 5, 1), new DateTime(2019, 6, 10),
             new DateTime(2019, 8, 19),new DateTime(2019, 8, 20), new DateTime(2019, 10, 23), new DateTime(2019, 11, 1),new DateTime(2019, 12, 24), new DateTime(2019, 12, 25), new DateTime(2019, 12, 26), new DateTime(2019, 12, 27)
        };
        /// <summary>
        /// Six extra working days from earlier years, newest first, in the same way as
        /// ElozoEvekUnnepNap.
        /// </summary>
        public static readonly System.DateTime[] ElozoEvekExtraMunkaNap = {
            new DateTime(2021, 12, 11), new DateTime(2020, 8, 29), new DateTime(2020, 12, 12), new DateTime(2019, 8, 10), new DateTime(2019, 12, 7), new DateTime(2019, 12, 14)//az előző évek
        };

        /// <summary>
        /// Twenty strings in a readonly array. The reference is fixed, but entries can be replaced
        /// at run time.
        /// </summary>
        public static readonly string[] Elfelejtett = {
            "<ELFELEJTETT_KOD_01>", "<ELFELEJTETT_KOD_02>", "<ELFELEJTETT_KOD_03>", "<ELFELEJTETT_KOD_04>", "<ELFELEJTETT_KOD_05>",
            "<ELFELEJTETT_KOD_06>", "<ELFELEJTETT_KOD_07>", "<ELFELEJTETT_KOD_08>", "<ELFELEJTETT_KOD_09>", "<ELFELEJTETT_KOD_10>",
            "<ELFELEJTETT_KOD_11>", "<ELFELEJTETT_KOD_12>", "<ELFELEJTETT_KOD_13>", "<ELFELEJTETT_KOD_14>", "<ELFELEJTETT_KOD_15>",
            "<ELFELEJTETT_KOD_16>", "<ELFELEJTETT_KOD_17>", "<ELFELEJTETT_KOD_18>", "<ELFELEJTETT_KOD_19>", "<ELFELEJTETT_KOD_20>"
        };

        /// <summary>
        /// Each entry pairs a short code, the first constructor argument, with a display label. The
        /// codes run from 1 to 7, and RoviditettFoglalkoztatasJellege repeats them with shorter
        /// labels, so both sets must change together.
        /// </summary>
        public class FoglalkoztatasJellege : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Ostermelo_Vallakozo1 = new ListBoxDataSource("1", "Vállalkozó/Őstermelő");
            public static readonly ListBoxDataSource Alkalmazott2 = new ListBoxDataSource("2", "Alkalmazott");
            public static readonly ListBoxDataSource SzakmunkasTanulo3 = new ListBoxDataSource("3", "Szakmunkás tanuló");
            public static readonly ListBoxDataSource Kozfoglalkoztatott4 = new ListBoxDataSource("4", "Közfoglalkoztatott");
            public static readonly ListBoxDataSource Egyeb5 = new ListBoxDataSource("5", "Egyéb");
            public static readonly ListBoxDataSource EgyszerusitettFoglalkoztats6 = new ListBoxDataSource("6", "Egyszerűsített foglalkoztatás");
            public static readonly ListBoxDataSource Bedolgozo7 = new ListBoxDataSource("7", "Bedolgozó");
        }

        /// <summary>
        /// Explicit values 1 to 6 and no member for 0, so default(TorzsTipus) and any uninitialized
        /// field of this type is 0, which matches no named member. Casting an int outside 1 to 6
        /// also succeeds without error.
        /// </summary>
        public enum TorzsTipus
        {
            Berpotlek = 1,
            NemRendszeresJovedelem = 2,
            EgyebJuttatas = 3,
            Levonas = 4,
            TBellatas = 5,
            Biztosito = 6,
        }
        /// <summary>
        /// Shorter labels for the same seven codes as FoglalkoztatasJellege, so looking up one code
        /// finds matching entries in both sets.
        /// </summary>
        public class RoviditettFoglalkoztatasJellege : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Ostermelo_Vallakozo1 = new ListBoxDataSource("1", "váll./ősterm.");
            public static readonly ListBoxDataSource Alkalmazott2 = new ListBoxDataSource("2", "alkalmazott");
            public static readonly ListBoxDataSource SzakmunkasTanulo3 = new ListBoxDataSource("3", "szakm.tan.");
            public static readonly ListBoxDataSource Kozfoglalkoztatott4 = new ListBoxDataSource("4", "közfoglalkoztatott");
            public static readonly ListBoxDataSource Egyeb5 = new ListBoxDataSource("5", "egyéb");
            public static readonly ListBoxDataSource EgyszerusitettFoglalkoztats6 = new ListBoxDataSource("6", "egysz.fogl.");
            public static readonly ListBoxDataSource Bedolgozo7 = new ListBoxDataSource("7", "bedolgozó");
        }

        public class VallalkozasTipusa : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Tarsas1 = new ListBoxDataSource("1", "Társas");
            public static readonly ListBoxDataSource Egyeni2 = new ListBoxDataSource("2", "Egyéni");
            public static readonly ListBoxDataSource Ostermelo3 = new ListBoxDataSource("3", "Őstermelő");
        }

        /// <summary>
        /// Codes 1, 2, 4 and 5, with no 3. The KATA code 4 matches EgyeniSZJAFizetesModja, but TAO
        /// and KIVA appear only here.
        /// </summary>
        public class AdofizetesModja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource TAO1 = new ListBoxDataSource("1", "TAO");
            public static readonly ListBoxDataSource SZJA2 = new ListBoxDataSource("2", "SZJA");
            public static readonly ListBoxDataSource KATA4 = new ListBoxDataSource("4", "KATA");
            public static readonly ListBoxDataSource KIVA5 = new ListBoxDataSource("5", "KIVA");
        }
       
        public class Tbj56A : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource KulfoldiCeg1 = new ListBoxDataSource("1", "Külföldi cég közvetlenül vagy képviselő útján");
            public static readonly ListBoxDataSource Munkavallalokent2 = new ListBoxDataSource("2", "Munkavállalóként");
        }

        /// <summary>
        /// Nine codes, 1 to 9, repeated with shorter labels in RoviditettFoglalkoztatasModja, so
        /// the two sets must be edited together.
        /// </summary>
        public class FoglalkoztatasModja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource FoFoglalkozas1 = new ListBoxDataSource("1", "Főfoglalkozású");
            public static readonly ListBoxDataSource MellekFoglalkozas2 = new ListBoxDataSource("2", "Mellékfoglalkozású");
            public static readonly ListBoxDataSource Nyugdijas3 = new ListBoxDataSource("3", "Nyugdíjas");
            public static readonly ListBoxDataSource KulfoldiSZMentes4 = new ListBoxDataSource("4", "Külföldi (Szocho-mentes)");
            public static readonly ListBoxDataSource KulfoldiSZKoteles5 = new ListBoxDataSource("5", "Külföldi (Szocho-köteles)");
            public static readonly ListBoxDataSource Alkalmi6 = new ListBoxDataSource("6", "Alkalmi munka");
            public static readonly ListBoxDataSource MezogazdIdeny7 = new ListBoxDataSource("7", "Mezőgazdasági idénymunka");
            public static readonly ListBoxDataSource TurisztIdeny8 = new ListBoxDataSource("8", "Turisztikai idénymunka");
            public static readonly ListBoxDataSource FilmipariStatiszta9 = new ListBoxDataSource("9", "Filmipari statiszta alkalmi munka");
        }

        public class RoviditettFoglalkoztatasModja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource FoFoglalkozas1 = new ListBoxDataSource("1", "főfogl.");
            public static readonly ListBoxDataSource MellekFoglalkozas2 = new ListBoxDataSource("2", "mellékfogl.");
            public static readonly ListBoxDataSource Nyugdijas3 = new ListBoxDataSource("3", "nyugdíjas");
            public static readonly ListBoxDataSource KulfoldiSZMentes4 = new ListBoxDataSource("4", "külf.(szh-mentes)");
            public static readonly ListBoxDataSource KulfoldiSZKoteles5 = new ListBoxDataSource("5", "külf.(szh-köt.)");
            public static readonly ListBoxDataSource Alkalmi6 = new ListBoxDataSource("6", "alk. munka");
            public static readonly ListBoxDataSource MezogazdIdeny7 = new ListBoxDataSource("7", "mez.idénymunka");
            public static readonly ListBoxDataSource TurisztIdeny8 = new ListBoxDataSource("8", "tur.idénymunka");
            public static readonly ListBoxDataSource FilmipariStatiszta9 = new ListBoxDataSource("9", "filmipari alk.munka");
        }

        /// <summary>
        /// The same activity labels as FoglalkoztatasModja codes 6 to 9, but under different codes:
        /// 3 here is 7 there, 5 is 8, 6 is 6 and 7 is 9. Converting between the two sets needs this
        /// mapping, not the raw code.
        /// </summary>
        public class EgyszFoglKodja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource MezogazdIdeny3 = new ListBoxDataSource("3", "Mezőgazdasági idénymunka");
            public static readonly ListBoxDataSource TurisztIdeny5 = new ListBoxDataSource("5", "Turisztikai idénymunka");
            public static readonly ListBoxDataSource Alkalmi6 = new ListBoxDataSource("6", "Alkalmi munka");
            public static readonly ListBoxDataSource FilmipariStatiszta7 = new ListBoxDataSource("7", "Filmipari statiszta alkalmi munka");
        }

        /// <summary>
        /// Codes 0 to 6, where 0 means no declaration was made. The labels of 2, 4 and 5 spell out
        /// the cited section in full.
        /// </summary>
        public class KoltsegelszamoloasiNyilatkozat : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource NincsNyil0 = new ListBoxDataSource("0", "Nem adott nyilatkozatot");
            public static readonly ListBoxDataSource Kolteseghanyad10_1 = new ListBoxDataSource("1", "10% költséghányadról nyilatkozott");
            public static readonly ListBoxDataSource BizonylatNelkul2 = new ListBoxDataSource("2", "SZJA-tv. 3. sz. melléklete II. fejezete (7. a) és 7. b) pontjai) szerinti biz. nélk. elsz. költ. levonásáról nyilatkozott");
            public static readonly ListBoxDataSource Teteles3 = new ListBoxDataSource("3", "Tételes költségelszámolásról nyilatkozott");
            public static readonly ListBoxDataSource BizNelkulA4 = new ListBoxDataSource("4", "SZJA-tv. 3. sz. melléklete II. fejezete (7. a) pontja) szerinti bizonylat nélkül elszámolható költség levonásáról nyilatkozott");
            public static readonly ListBoxDataSource BizNelkulB5 = new ListBoxDataSource("5", "SZJA-tv. 3. sz. melléklete II. fejezete (7. b) pontja) szerinti bizonylat nélkül elszámolható költség levonásáról nyilatkozott");
            public static readonly ListBoxDataSource BizNelkul6 = new ListBoxDataSource("6", "Jogszabály szerinti bizonylat nélküli költség elszámolásáról nyilatkozott");
        }

        public class JarulekFizAlsoHatarNemAlkOk : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource GYEDGYES1 = new ListBoxDataSource("1", "CSED,GYED,GYOD,örökb.díj,GYES,GYET, ápolási díj");
            public static readonly ListBoxDataSource Hallgato2 = new ListBoxDataSource("2", "nappali tagozatos tanuló, hallgató");
        }

        /// <summary>
        /// 0 means no, 1 to 5 each name a specific ground, and 6 any other ground. A test for "any
        /// ground" has to check for a code other than 0, not for 1.
        /// </summary>
        public class MegvaltozottMunkakepessegTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Nem0 = new ListBoxDataSource("0", "nem");
            public static readonly ListBoxDataSource Igen1 = new ListBoxDataSource("1", "egészségi állapot 60%-os vagy kisebb mértékű");
            public static readonly ListBoxDataSource Igen2 = new ListBoxDataSource("2", "min. 40%-os egészségkárosodás");
            public static readonly ListBoxDataSource Igen3 = new ListBoxDataSource("3", "50-100%-os mértékű munkaképesség-csökkenés");
            public static readonly ListBoxDataSource Igen4 = new ListBoxDataSource("4", "fogyatékossági támogatásban részesül");
            public static readonly ListBoxDataSource Igen5 = new ListBoxDataSource("5", "vakok személyi járadékában részesül");
            public static readonly ListBoxDataSource Egyeb6 = new ListBoxDataSource("6", "egyéb ok");
        }

        public class CsaladiKedvErvenyesitesMod : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Semmi0 = new ListBoxDataSource("0", "Egyik sem");
            public static readonly ListBoxDataSource Egyedul1 = new ListBoxDataSource("1", "Egyedül érvényesíti");
            public static readonly ListBoxDataSource Kozosen2 = new ListBoxDataSource("2", "Más jogosulttal közösen érvényesíti");
        }

        public class SZJAFizetesModja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource IgenI = new ListBoxDataSource("I", "Igen");
            public static readonly ListBoxDataSource NemN = new ListBoxDataSource("N", "Nem");
        }

        public class BerezesiForma : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Ido1 = new ListBoxDataSource("1", "Időbér");
            public static readonly ListBoxDataSource IdoesTelj2 = new ListBoxDataSource("2", "Idő- és teljesítmény bér");
            public static readonly ListBoxDataSource Teljesitmeny3 = new ListBoxDataSource("3", "Teljesítménybér");
        }

        public class MunkaszerzodesTipusa : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Hatarozattlan1 = new ListBoxDataSource("1", "Határozatlan idejű");
            public static readonly ListBoxDataSource Hatarozott2 = new ListBoxDataSource("2", "Határozott idejű");
        }

        public class MunkaidoTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource TeljesT = new ListBoxDataSource("T", "Teljes");
            public static readonly ListBoxDataSource ReszR = new ListBoxDataSource("R", "Rész");
        }

        /// <summary>
        /// MinJarulekAlap and MinJarulekAlapTagSzocho share the codes G and M with identical
        /// labels; the second set adds N for none.
        /// </summary>
        public class MinJarulekAlap : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource GarantaltMinimalberG = new ListBoxDataSource("G", "a tényleges jövedelem, de legalább a garantált bérminimum");
            public static readonly ListBoxDataSource MinimalberM = new ListBoxDataSource("M", "a tényleges jövedelem, de legalább a minimálbér");
        }

        public class MinJarulekAlapTagSzocho : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource NincsN = new ListBoxDataSource("N", "nincs");
            public static readonly ListBoxDataSource GarantaltMinimalberG = new ListBoxDataSource("G", "a tényleges jövedelem, de legalább a garantált bérminimum");
            public static readonly ListBoxDataSource MinimalberM = new ListBoxDataSource("M", "a tényleges jövedelem, de legalább a minimálbér");
        }

        /// <summary>
        /// The G label speaks of 87% of the guaranteed minimum, but nothing in this class computes
        /// it. GarantltBerminimum returns the full 260000, and 87% of that would be 226200.
        /// </summary>
        public class KotelezoenFizetendoBer : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource MinimalberM = new ListBoxDataSource("M", "minimálbér");
            public static readonly ListBoxDataSource GarantalberminimumG = new ListBoxDataSource("G", "a garantált bérminimum 87%-a");
        }

        public class SzochoTvCsokkentettOsszeguKedvezmeny : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Egyiksem_0 = new ListBoxDataSource("0", "Egyik sem");
            public static readonly ListBoxDataSource Szocho17A_1 = new ListBoxDataSource("1", "szocho-tv. 17/A. § (2)");
            public static readonly ListBoxDataSource Szocho36D_2 = new ListBoxDataSource("2", "szocho-tv. 36/D. §");
        }

        /// <summary>
        /// The T label states its formula only as text: with a base of 400000, 21 working days and
        /// 8 hours, one hour is 400000 / 168 ≈ 2380.95. The entry itself carries no calculation.
        /// </summary>
        public class TavolletiDijSzamMod : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource TModszerT = new ListBoxDataSource("T", "T-módszer: 1 óra távolléti díj=alapbér/(havi munkanap* napi munkaidő)");
            public static readonly ListBoxDataSource AModszerA = new ListBoxDataSource("A", "A-módszer: a számítás alapja az alábbi mezőkbe beírható távolléti díj");
        }

        public class EgyeniSZJAFizetesModja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource VallalSZJA1 = new ListBoxDataSource("1", "Vállalkozói SZJA");
            public static readonly ListBoxDataSource Atalanyado2 = new ListBoxDataSource("2", "Átalányadó");
            public static readonly ListBoxDataSource KATA4 = new ListBoxDataSource("4", "KATA");
        }

        /// <summary>
        /// Twelve codes, "1" to "12". As strings, "10", "11" and "12" sort between "1" and "2", so
        /// numeric order needs parsing.
        /// </summary>
        public class KilepesOk : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource KozosMeg1 = new ListBoxDataSource("1", "Közös megegyezés");
            public static readonly ListBoxDataSource CegRendesFelmond2 = new ListBoxDataSource("2", "Munkáltató rendes felmondása");
            public static readonly ListBoxDataSource CegAzonnaliFelmond3 = new ListBoxDataSource("3", "Munkáltató azonnali hatályú felmondása");
            public static readonly ListBoxDataSource CegProbaidoAlatt4 = new ListBoxDataSource("4", "Munkáltató próbaidő alatti azonnali hatályú felmondása");

            public static readonly ListBoxDataSource DolgRendesFelmond5 = new ListBoxDataSource("5", "Munkavállaló rendes felmondása");
            public static readonly ListBoxDataSource DolgAzonnaliFelmond6 = new ListBoxDataSource("6", "Munkavállaló azonnali hatályú felmondása");
            public static readonly ListBoxDataSource DolgProbaidoAlatt7 = new ListBoxDataSource("7", "Munkavállaló próbaidő alatti azonnali hatályú felmondása");
            public static readonly ListBoxDataSource HatarozSzerzLejar8 = new ListBoxDataSource("8", "Határozott időre szóló szerződés lejárt");
            public static readonly ListBoxDataSource Nyugellatas9 = new ListBoxDataSource("9", "Nyugellátásra jogosult");
            public static readonly ListBoxDataSource CegMegszunJogutodNelk10 = new ListBoxDataSource("10", "Munkáltató jogutód nélküli megszűnése");
            public static readonly ListBoxDataSource Elhunyt11 = new ListBoxDataSource("11", "Elhunyt");
            public static readonly ListBoxDataSource CegMegszunJogutodal12 = new ListBoxDataSource("12", "Munkáltató megszűnése jogutóddal");
        }
        
        public class BerfizetesModja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Keszpenz1 = new ListBoxDataSource("1", "Készpénzes");
            public static readonly ListBoxDataSource Atutalas2 = new ListBoxDataSource("2", "Átutalásos");
        }
        
        public class SzakmunkasTanJarulekFiz : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource ElsoFelevtol1 = new ListBoxDataSource("1", "Tanulószerződés 1. félév");
            public static readonly ListBoxDataSource MasodikFelevtol2 = new ListBoxDataSource("2", "Tanulószerződés 2. félévtől");
            public static readonly ListBoxDataSource NemBiztositott3 = new ListBoxDataSource("3", "Nem biztosított");
        }

        /// <summary>
        /// Codes 1 to 7, whose labels give multipliers from 1.3 down to 0.7 applied to 15% of the
        /// minimum. With MinimalBer at 200000, code 1 gives 200000 * 0.15 * 1.3 = 39000 and code 7
        /// gives 21000. Only the code 1 figure is computed in this class, by
        /// SzakmunkasNemBiztositottKotelezoBer.
        /// </summary>
        public class SzakmunkasTanKikepIdeje : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Mentes_13_1 = new ListBoxDataSource("1", "80 %-ot (minimálbér 15%-nak 1,3 szerese adómentes)");
            public static readonly ListBoxDataSource Mentes_12_2 = new ListBoxDataSource("2", "70 %-ot (minimálbér 15%-nak 1,2 szerese adómentes)");
            public static readonly ListBoxDataSource Mentes_11_3 = new ListBoxDataSource("3", "60 %-ot (minimálbér 15%-nak 1,1 szerese adómentes)");
            public static readonly ListBoxDataSource Mentes_10_4 = new ListBoxDataSource("4", "50 %-ot (minimálbér 15%-a adómentes)");
            public static readonly ListBoxDataSource Mentes_09_5 = new ListBoxDataSource("5", "40 %-ot (minimálbér 15%-nak 0,9 szerese adómentes)");
            public static readonly ListBoxDataSource Mentes_08_6 = new ListBoxDataSource("6", "30 %-ot (minimálbér 15%-nak 0,8 szerese adómentes)");
            public static readonly ListBoxDataSource Mentes_07_7 = new ListBoxDataSource("7", "20 %-ot (minimálbér 15%-nak 0,7 szerese adómentes)");
        }

        /// <summary>
        /// Code and label are the same text, so the stored value is the title string itself. Spaces
        /// and dots are part of the code, and "Dr.Habil" has no space.
        /// </summary>
        public class Titulus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource dr = new ListBoxDataSource("Dr.", "Dr.");
            public static readonly ListBoxDataSource drdr = new ListBoxDataSource("Dr. Dr.", "Dr. Dr.");
            public static readonly ListBoxDataSource drpr = new ListBoxDataSource("Dr. Pr.", "Dr. Pr.");
            public static readonly ListBoxDataSource id = new ListBoxDataSource("Id.", "Id.");
            public static readonly ListBoxDataSource iddr = new ListBoxDataSource("Id. Dr.", "Id. Dr.");
            public static readonly ListBoxDataSource ifj = new ListBoxDataSource("Ifj.", "Ifj.");
            public static readonly ListBoxDataSource ifjdr = new ListBoxDataSource("Ifj. Dr.", "Ifj. Dr.");
            public static readonly ListBoxDataSource ozv = new ListBoxDataSource("Özv.", "Özv.");
            public static readonly ListBoxDataSource ozvdr = new ListBoxDataSource("Özv. Dr.", "Özv. Dr.");
            public static readonly ListBoxDataSource prdr = new ListBoxDataSource("Pr. Dr.", "Pr. Dr.");
            public static readonly ListBoxDataSource prof = new ListBoxDataSource("Prof.", "Prof.");
            public static readonly ListBoxDataSource drhabil = new ListBoxDataSource("Dr.Habil", "Dr.Habil");
        }

        /// <summary>
        /// Codes 0 to 11 as strings, where 0 alone means none of the listed benefits. The two-digit
        /// codes sort between "1" and "2" as text.
        /// </summary>
        public class NyugdijKod08 : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource NemReszesul0 = new ListBoxDataSource("0", "nem részesül nyugellátásban/, korhatár előtti ellátásban/, rokkantsági ellátásban/, kivételes rokkantsági ellátásban/, rehabilitációs ellátásban");
            public static readonly ListBoxDataSource KorhaterElott1 = new ListBoxDataSource("1", "korhatár előtti ellátásban részesül");
            public static readonly ListBoxDataSource SzolgalatiJarandosag2 = new ListBoxDataSource("2", "szolgálati járandóságban részesül");
            public static readonly ListBoxDataSource Rehabilitacios2011_3 = new ListBoxDataSource("3", "rehabilitációs járadékban részesül a 2011. dec. 31-én hatályos jogszabályok alapján");
            public static readonly ListBoxDataSource Rehabilitacios4 = new ListBoxDataSource("4", "rehabilitációs ellátásban részesül");
            public static readonly ListBoxDataSource Rokkant5 = new ListBoxDataSource("5", "rokkantsági ellátásban/, kivételes rokkantsági ellátásban részesül");
            public static readonly ListBoxDataSource Banyasz6 = new ListBoxDataSource("6", "bányászok egészségkárosodási járadékában részesülő személy");
            public static readonly ListBoxDataSource NokKedvezmenyes7 = new ListBoxDataSource("7", "a nők kedvezményes öregségi nyugdíjában részesülő személy");
            public static readonly ListBoxDataSource KorhatertBetoltott8 = new ListBoxDataSource("8", "öregségi nyugdíjkorhatár fölötti öregségi nyugdíjas");
            public static readonly ListBoxDataSource AtmenetiBanyasz9 = new ListBoxDataSource("9", "átmeneti bányászjáradékban részesül");
            public static readonly ListBoxDataSource Balettmuvesz10 = new ListBoxDataSource("10", "táncművészeti járadékban részesül");
            public static readonly ListBoxDataSource Tartalékos11 = new ListBoxDataSource("11", "szolg. járandóságban részesülő (önk. tartalékos szolg. viszonyban áll...)");
        }

        public class HazastarsTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Nincs0 = new ListBoxDataSource("0", "nincs");
            public static readonly ListBoxDataSource Hazastars1 = new ListBoxDataSource("1", "házastárs");
            public static readonly ListBoxDataSource Elettars2 = new ListBoxDataSource("2", "élettárs");
        }                 
        
        /// <summary>
        /// Two-digit codes in steps of ten, with 31 to 33 splitting one level and 99 for unknown.
        /// The codes are not consecutive, so they cannot index an array directly.
        /// </summary>
        public class IskolaiVegzettseg : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Altalanos7o10 = new ListBoxDataSource("10", "Általános iskola 0-7 évfolyama");
            public static readonly ListBoxDataSource Altalanos20 = new ListBoxDataSource("20", "Általános iskola 8 évfolyama");
            public static readonly ListBoxDataSource Szakmunkas31 = new ListBoxDataSource("31", "Szakképzettség érettségi bizonyítvány nélkül(pl.szakmunkásképző, szakiskolai bizonyítvány)");
            public static readonly ListBoxDataSource Erettseg32 = new ListBoxDataSource("32", "Érettségi bizonyítvány szakképesítés nélkül(pl.gimnáziumi érettségi)");
            public static readonly ListBoxDataSource ErettsegiSzk33 = new ListBoxDataSource("33", "Érettségi bizonyítvány szakképesítéssel, képesítő bizonyítvány");
            public static readonly ListBoxDataSource Technikum40 = new ListBoxDataSource("40", "Érettségire épülő iskolarendszerben szerzett középfokú szakképesítő bizonyítvány");
            public static readonly ListBoxDataSource FelszofokuSzakk50 = new ListBoxDataSource("50", "Felsőoktatási(felsőfokú) szakképzésben szerzett oklevél");
            public static readonly ListBoxDataSource Fosikaola60 = new ListBoxDataSource("60", "Főiskolai vagy felsőfokú alapképzésben(BA/BsC) szerzett oklevél(vagy azzal egyenértékű oklevél)");
            public static readonly ListBoxDataSource Egyetem70 = new ListBoxDataSource("70", "Egyetemi vagy felsőfokú mesterképzésben(MA/MsC) vagy osztatlan képzésben szerzett oklevél");
            public static readonly ListBoxDataSource PhD80 = new ListBoxDataSource("80", "Tudományos fokozatot igazoló oklevél(PhD, DLA)");
            public static readonly ListBoxDataSource Ismeretlen = new ListBoxDataSource("99", "Ismeretlen");
        }

        /// <summary>
        /// Egyeb0 has code 0 and is declared last, after 1 to 7, so declaration order and code
        /// order differ.
        /// </summary>
        public class NemRendszJelleg : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Jutalom1 = new ListBoxDataSource("1", "Jutalom");
            public static readonly ListBoxDataSource EvvegiReszesedes2 = new ListBoxDataSource("2", "Év végi részesedés");
            public static readonly ListBoxDataSource Premium3 = new ListBoxDataSource("3", "Prémium");
            public static readonly ListBoxDataSource Jutalek4 = new ListBoxDataSource("4", "Jutalék");
            public static readonly ListBoxDataSource SzabadsagMegv5 = new ListBoxDataSource("5", "Szabadságmegváltás");
            public static readonly ListBoxDataSource Vegkielegites6 = new ListBoxDataSource("6", "Végkielégítés");
            public static readonly ListBoxDataSource TulvettSzabadsag7 = new ListBoxDataSource("7", "Túlvett szabadság");
            public static readonly ListBoxDataSource Egyeb0 = new ListBoxDataSource("0", "Egyéb");
        }

        public class SZJALEnemvonhatoKod : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Osterm1 = new ListBoxDataSource("1", "Őstermelői kifizetés");
            public static readonly ListBoxDataSource NYESZ2 = new ListBoxDataSource("2", "NYESZ-R nem nyugdíjszolgáltatás");
            public static readonly ListBoxDataSource OKBP3 = new ListBoxDataSource("3", "ÖKBP egyéb jövedelem");
            public static readonly ListBoxDataSource MoNemadozott4 = new ListBoxDataSource("4", "Mo-on nem adóztatható jöv.");
            public static readonly ListBoxDataSource Nempenzb5 = new ListBoxDataSource("5", "Nem pénzben juttatott bevétel");
            public static readonly ListBoxDataSource Lakas6 = new ListBoxDataSource("6", "Lakásbérbeadás SZJA-tv. 17. § (5)");
            public static readonly ListBoxDataSource Egyebok7 = new ListBoxDataSource("7", "Egyéb okok");
        }
        
        public class LevonasBNK : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource BruttobolB = new ListBoxDataSource("B", "Bruttó");
            public static readonly ListBoxDataSource NetoobolN = new ListBoxDataSource("N", "Nettó");
            public static readonly ListBoxDataSource KifizetendobolK = new ListBoxDataSource("K", "Kifizetendő");
        }
        
        public class KoltseghelyTipusa : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Nincs1 = new ListBoxDataSource("1", "Nincs");
            public static readonly ListBoxDataSource Van2 = new ListBoxDataSource("2", "Igen");
            public static readonly ListBoxDataSource Kotelezo3 = new ListBoxDataSource("3", "Igen - kötelező");
        }

        public class TBKifizetoHely : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource AltalanosI = new ListBoxDataSource("I", "Általános");
            public static readonly ListBoxDataSource NemN = new ListBoxDataSource("N", "Nem");
        }

        public class FelszamolasTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource FelszamolasF = new ListBoxDataSource("F", "Felszámolás");
            public static readonly ListBoxDataSource VegelszamolasV = new ListBoxDataSource("V", "Végelszámolás");
            public static readonly ListBoxDataSource AtalakulasA = new ListBoxDataSource("A", "Átalakulás");
            public static readonly ListBoxDataSource SzuneteltetesS = new ListBoxDataSource("S", "Szüneteltetés");
            public static readonly ListBoxDataSource EgyeniVallakozoTevMegszuneseE = new ListBoxDataSource("E", "Egyéni vállalkozói tevékenység megszűnése");
            public static readonly ListBoxDataSource EgyebM = new ListBoxDataSource("M", "Egyéb megszűnés");
            public static readonly ListBoxDataSource KenyszertorlesD = new ListBoxDataSource("D", "Kényszertörlési eljárás");
            public static readonly ListBoxDataSource BeolvadasEUmasB = new ListBoxDataSource("B", "Beolvadás EU más tagállamában jegyzett társaságba");
        }

        public class NaptarTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Altalanos1 = new ListBoxDataSource("1", "Általános naptár");
            public static readonly ListBoxDataSource DolgozonkentEltero2 = new ListBoxDataSource("2", "Eltérő munkarend miatt dolgozónként külön naptár");
        }

        public class FelszamolasKod : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Kezdete1 = new ListBoxDataSource("1", "Eljárást megelőző időszak");
            public static readonly ListBoxDataSource Alatt2 = new ListBoxDataSource("2", "Eljárás ideje alatt");
            public static readonly ListBoxDataSource Vege3 = new ListBoxDataSource("3", "Eljárást lezáró");
        }

        public class EltartottMegosztasMod : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Nincs1 = new ListBoxDataSource("1", "Nincs");
            public static readonly ListBoxDataSource Osszeg2 = new ListBoxDataSource("2", "Összeg");
            public static readonly ListBoxDataSource GyerekekSzama3 = new ListBoxDataSource("3", "Gyermekek száma");
            public static readonly ListBoxDataSource OsszegSajatJogv4 = new ListBoxDataSource("4", "Saját jogviszonyok közötti megosztás");
        }

        public class EltartottTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource NemSzamit0 = new ListBoxDataSource("0", "Kedvezménybe nem számít");
            public static readonly ListBoxDataSource Kedvezmenyezett1 = new ListBoxDataSource("1", "Kedvezményezett eltartott");
            public static readonly ListBoxDataSource Eltartott2 = new ListBoxDataSource("2", "Eltartott");
            public static readonly ListBoxDataSource Felvaltva3 = new ListBoxDataSource("3", "Felváltva gondozott gyermek");
        }

        /// <summary>
        /// Codes start at 4, not 1.
        /// </summary>
        public class EltartottJogJogcim : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource GyermekUtan4 = new ListBoxDataSource("4", "Gyermek után családi pótlékra jogosult...");
            public static readonly ListBoxDataSource SajatJogon5 = new ListBoxDataSource("5", "Családi pótlékra saját jogán jogosult...");
            public static readonly ListBoxDataSource RokkantsagiJar6 = new ListBoxDataSource("6", "Rokkantsági járadékban részesül...");
            public static readonly ListBoxDataSource Magzat7 = new ListBoxDataSource("7", "Várandós...");
        }

        public class CsaladVHazasMegosztasAdatlap : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Egyedul1 = new ListBoxDataSource("1", "Egyedül érvényesített");
            public static readonly ListBoxDataSource Megosztva2 = new ListBoxDataSource("2", "Közössen/Megosztva érv.");
        }

        public class GyermekKedvezmenyTipusa : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Csaladi_1 = new ListBoxDataSource("1", "Családi kedvezmény");
            public static readonly ListBoxDataSource Anyak4_2 = new ListBoxDataSource("2", "Négy vagy több gyermeket nevelő anyák kedvezménye");
            public static readonly ListBoxDataSource Mindketto_3 = new ListBoxDataSource("3", "Együttesen családi és négy vagy több gyermeket nevelő anyák kedvezménye");
        }

        /// <summary>
        /// The entry named Egyeb0 carries code "3", so match on the code string, not on the digit
        /// in the field name.
        /// </summary>
        public class BerpotlekJelleg : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Tulora1 = new ListBoxDataSource("1", "Túlóra");
            public static readonly ListBoxDataSource Muszakpotlek2 = new ListBoxDataSource("2", "Műszakpótlék");
            public static readonly ListBoxDataSource Egyeb0 = new ListBoxDataSource("3", "Egyéb");
        }

        /// <summary>
        /// Codes 1 to 6. The label of code 4 gives the formula hours times hourly rate times
        /// multiplier: 10 hours at 2000 with 1.5 gives 30000.
        /// </summary>
        public class BerpotlekSzamitasModja : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource FixOsszeg1 = new ListBoxDataSource("1", "Fix összeg");
            public static readonly ListBoxDataSource HaviOsszegNapArany2 = new ListBoxDataSource("2", "Havi összeg a ledolgozott napok arányában");
            public static readonly ListBoxDataSource Szazalek3 = new ListBoxDataSource("3", "Százalék");
            public static readonly ListBoxDataSource OrazberSzorzo4 = new ListBoxDataSource("4", "Óra x Órabér x Szorzó (pl. túlóra)");
            public static readonly ListBoxDataSource Napiosszeg5 = new ListBoxDataSource("5", "Napi összeg x Ledolgozott nap");
            public static readonly ListBoxDataSource HaviOsszegNapTavolletArany6 = new ListBoxDataSource("6", "Havi összeg a teljesített napok arányában");
        }

        public class BerpotlekTavolletTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource NemSzamit0 = new ListBoxDataSource("0", "Nem számít be");
            public static readonly ListBoxDataSource MuszakEjszakai1 = new ListBoxDataSource("1", "műszak vagy éjszakai pótlék");
            public static readonly ListBoxDataSource UgyeletKeszenlet2 = new ListBoxDataSource("2", "ügyelet, készenlét");
            public static readonly ListBoxDataSource EgyebPotlek3 = new ListBoxDataSource("3", "egyéb pótlék");
            public static readonly ListBoxDataSource VasarnapiPotlek4 = new ListBoxDataSource("4", "vasárnapi pótlék Mt.151§(2)");
            public static readonly ListBoxDataSource Alapberbe5 = new ListBoxDataSource("5", "alapbér");
        }

        public class EgyebjutSzamitasiMod : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Osszevon1 = new ListBoxDataSource("1", "Összevonandó");
            public static readonly ListBoxDataSource NemOsszevon2 = new ListBoxDataSource("2", "Nem összevonandó");
            public static readonly ListBoxDataSource NemPenzbeli3 = new ListBoxDataSource("3", "Nem pénzbeli juttatások");
            public static readonly ListBoxDataSource FelszolgalasiDij4 = new ListBoxDataSource("4", "Felszolgálási díj");
            public static readonly ListBoxDataSource Ekho5 = new ListBoxDataSource("5", "Ekho");
            public static readonly ListBoxDataSource Adomentes6 = new ListBoxDataSource("6", "Adómentes");
        }

        /// <summary>
        /// Label 4 states base = amount * 1.18, the same factor as CegtelefonAdoSzorzo and
        /// RepiAdoSzorzo: 10000 gives 11800.
        /// </summary>
        public class TermeszetbeniTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource BerenKivuli1 = new ListBoxDataSource("1", "Béren kívüli juttatás");
            public static readonly ListBoxDataSource SZEPKartya2 = new ListBoxDataSource("2", "SZÉP-kártya");
            public static readonly ListBoxDataSource EgyesMeghatarozott3 = new ListBoxDataSource("3", "Egyes meghatározott juttatás");
            public static readonly ListBoxDataSource Egyeb4 = new ListBoxDataSource("4", "Egyéb ( 08 6.sor ,adóalap = juttatás * 1,18)");
        }
        
        /// <summary>
        /// Letter codes E and H, even though the field names end in 1 and 2.
        /// </summary>
        public class EgyebjutGonygyolites : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Evente1 = new ListBoxDataSource("E", "Évente");
            public static readonly ListBoxDataSource Havonta2 = new ListBoxDataSource("H", "Havonta");
        }
        
        /// <summary>
        /// The field names carry a three-digit row number, but the codes are 1 to 6; the row number
        /// appears only in the label.
        /// </summary>
        public class Egyebjut08Sor : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Sor_401 = new ListBoxDataSource("1", "401 -Ősterm. tevékenységre kif. összeg");
            public static readonly ListBoxDataSource Sor_403 = new ListBoxDataSource("2", "403 -EU-s személy munkaviszonyból származó jövedelme");
            public static readonly ListBoxDataSource Sor_404 = new ListBoxDataSource("3", "404 -EU-s személy részére kifizetett tiszteletdíj");
            public static readonly ListBoxDataSource Sor_406 = new ListBoxDataSource("4", "406 -EU-s személy részére kifizetett ingatlan-hasznosításból szárm.j.");
            public static readonly ListBoxDataSource Sor_365 = new ListBoxDataSource("5", "365 -Külföldről származó osztalék");
            public static readonly ListBoxDataSource Sor_368 = new ListBoxDataSource("6", "368 -Értékpapír-kölcsönzés");
        }
        
        public class TBellSZJAKoteles : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Nem0 = new ListBoxDataSource("0", "Nem");
            public static readonly ListBoxDataSource Igen1 = new ListBoxDataSource("1", "Igen");
        }
        
        /// <summary>
        /// Codes 1 to 8 in order, then code 0 declared last.
        /// </summary>
        public class TBellTappenzJellege : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource UzemiBaleset1 = new ListBoxDataSource("1", "Üzemi baleset");
            public static readonly ListBoxDataSource FoglMegbetegedes2 = new ListBoxDataSource("2", "Fogl. megbetegedés");
            public static readonly ListBoxDataSource KozutiBaleset3 = new ListBoxDataSource("3", "Közúti baleset");
            public static readonly ListBoxDataSource EgyebBaleset4 = new ListBoxDataSource("4", "Egyéb baleset");
            public static readonly ListBoxDataSource GyermekApolas5 = new ListBoxDataSource("5", "Beteg gyermek ápolása");
            public static readonly ListBoxDataSource Terhesseg6 = new ListBoxDataSource("6", "Terhesség, szülés miatt");
            public static readonly ListBoxDataSource Kozegeszsegugyi7 = new ListBoxDataSource("7", "Közegészségügyi ok");
            public static readonly ListBoxDataSource Keresokeptelen8 = new ListBoxDataSource("8", "Egyéb keresőképtelenség");
            public static readonly ListBoxDataSource BalesetiEvenTul0 = new ListBoxDataSource("0", "baleseti táppénz 1 éven túl");
        }
        
        public class SzerzodesTipusaEgyebSzamf : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Megbizasi1 = new ListBoxDataSource("1", "Megbízási szerződés");
            public static readonly ListBoxDataSource Felhasznalasi2 = new ListBoxDataSource("2", "Felhasználási szerződés");
        }

        /// <summary>
        /// Each code equals its full label, so the stored value is the whole text. Editing a label
        /// here changes the code as well, and then it no longer matches values saved before.
        /// </summary>
        public class OEPIgazolasTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Tappenz = new ListBoxDataSource("Táppénz", "Táppénz");
            public static readonly ListBoxDataSource GYED = new ListBoxDataSource("Gyermekgondozási díj (GYED)", "Gyermekgondozási díj (GYED)");
            public static readonly ListBoxDataSource CSED = new ListBoxDataSource("Csecsemőgondozási díj (CSED)", "Csecsemőgondozási díj (CSED)");
            public static readonly ListBoxDataSource Gyap = new ListBoxDataSource("Gyermek ápolása címén igényelt táppénz (GYÁP)", "Gyermek ápolása címén igényelt táppénz (GYÁP)");
            public static readonly ListBoxDataSource BTP = new ListBoxDataSource("Baleseti táppénz", "Baleseti táppénz");
            public static readonly ListBoxDataSource CSGY = new ListBoxDataSource("Csecsemőgondozási díj és gyermekgondozási díj együttes igénylése", "Csecsemőgondozási díj és gyermekgondozási díj együttes igénylése");
            public static readonly ListBoxDataSource HGY = new ListBoxDataSource("Hallgatói jogviszony alapján igényelt gyermekgondozási díj", "Hallgatói jogviszony alapján igényelt gyermekgondozási díj");
            public static readonly ListBoxDataSource NEV = new ListBoxDataSource("Nevelőszülői gyermekgondozási díj", "Nevelőszülői gyermekgondozási díj");
            public static readonly ListBoxDataSource NAGY = new ListBoxDataSource("Nagyszülői gyermekgondozási díj", "Nagyszülői gyermekgondozási díj");
            public static readonly ListBoxDataSource OFD = new ListBoxDataSource("Örökbefogadói díj", "Örökbefogadói díj");
        }
      
        public class BankszamlaTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource AdoJArulekA = new ListBoxDataSource("A", "Adók, járulékok");
            public static readonly ListBoxDataSource EgyediE = new ListBoxDataSource("E", "Egyedi rögzített");
        }

        public class FelhasznaloCsoport : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Adminisztrator1 = new ListBoxDataSource("1", "Adminisztrátor");
            public static readonly ListBoxDataSource Berszamfejto2 = new ListBoxDataSource("2", "Bérszámfejtő");
            public static readonly ListBoxDataSource RiportKeszito3 = new ListBoxDataSource("3", "Riport készítő");
        }

        /// <summary>
        /// Codes are longer than the labels they show: "2208" is shown as "08", and the INT variant
        /// keeps its suffix in both.
        /// </summary>
        public class NyomtatvanyTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Ny08 = new ListBoxDataSource("2208", "08");
            public static readonly ListBoxDataSource Ny58 = new ListBoxDataSource("2258", "58");
            public static readonly ListBoxDataSource Ny08INT = new ListBoxDataSource("2208INT", "08INT");
        }

        public class NyomtatasFizModSzures : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Mind1 = new ListBoxDataSource("1", "Mind");
            public static readonly ListBoxDataSource Atutalas2 = new ListBoxDataSource("2", "Átutalás");
            public static readonly ListBoxDataSource Keszpenz3 = new ListBoxDataSource("3", "Készpénz");
        }

        /// <summary>
        /// H, N and E. BevallasGyakorisaga2 below offers only E and H, in reverse order.
        /// </summary>
        public class BevallasGyakorisaga : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Havi_H = new ListBoxDataSource("H", "Havi");
            public static readonly ListBoxDataSource Negyedeves_N = new ListBoxDataSource("N", "Negyedéves");
            public static readonly ListBoxDataSource Eves_E = new ListBoxDataSource("E", "Éves");
        }

        /// <summary>
        /// Quarter codes N1 to N4 plus E, which the label calls the yearly settlement.
        /// </summary>
        public class KIVABevallasIdoszak : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Negyedev_N1 = new ListBoxDataSource("N1", "1. negyedéves előlegbevallás");
            public static readonly ListBoxDataSource Negyedev_N2 = new ListBoxDataSource("N2", "2. negyedéves előlegbevallás");
            public static readonly ListBoxDataSource Negyedev_N3 = new ListBoxDataSource("N3", "3. negyedéves előlegbevallás");
            public static readonly ListBoxDataSource Negyedev_N4 = new ListBoxDataSource("N4", "4. negyedéves előlegbevallás");
            public static readonly ListBoxDataSource Eves_E = new ListBoxDataSource("E", "Éves elszámolás");
        }

        public class TarifaLetszam : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Letszam50felett = new ListBoxDataSource("1", "50 fő felett");
            public static readonly ListBoxDataSource Letszam50alatt = new ListBoxDataSource("2", "legfeljebb 50 fő (teljes adatszolgáltatás)");
        }

        public class TarifaReszmunk : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Reszmunk10alatt = new ListBoxDataSource("1", "10 fő alatt");
            public static readonly ListBoxDataSource Reszmunk10felett = new ListBoxDataSource("2", "10 fő vagy felette");
        }

        /// <summary>
        /// Four codes, 1 to 4, running from 100% down to 0% by label.
        /// </summary>
        public class TarifatulArany : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Arany100 = new ListBoxDataSource("1", "100 %");
            public static readonly ListBoxDataSource AranyTobbsegi = new ListBoxDataSource("2", "többségi");
            public static readonly ListBoxDataSource AranyAranyKisebbsegi = new ListBoxDataSource("3", "kisebbségi");
            public static readonly ListBoxDataSource Arany0 = new ListBoxDataSource("4", "0 %");
        }

        public class BevallasGyakorisaga2 : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Eves_E = new ListBoxDataSource("E", "Éves");
            public static readonly ListBoxDataSource Havi_H = new ListBoxDataSource("H", "Havi");
        }

        /// <summary>
        /// The codes are 1 and 2, even though the field names end in _O and _K.
        /// </summary>
        public class EgyszFoglJovedelemTetel : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Osszes_O = new ListBoxDataSource("1", "Összes");
            public static readonly ListBoxDataSource KetszerMinimal_K = new ListBoxDataSource("2", "Csak minimálbér 2-szerese feletti");
        }

        /// <summary>
        /// Both this set and AdatadFokonyvbeNovitax use codes 0 to 3 with 0 meaning none, but 2 and
        /// 3 mean different things: here 3 is a separate field, while in the other set 3 means
        /// both.
        /// </summary>
        public class AdatadFokonyvbeMinovel : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Nincs_0 = new ListBoxDataSource("0", "Nincs");
            public static readonly ListBoxDataSource Munkaszam_1 = new ListBoxDataSource("1", "Munkaszám");
            public static readonly ListBoxDataSource KoltseghelyKod_2 = new ListBoxDataSource("2", "Költséghely kód");
            public static readonly ListBoxDataSource KoltsegviseloKod_3 = new ListBoxDataSource("3", "Költségviselő kód");
        }

        public class AdatadFokonyvbeNovitax : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Nincs_0 = new ListBoxDataSource("0", "egyik sem");
            public static readonly ListBoxDataSource Munkaszam_1 = new ListBoxDataSource("1", "Munkaszám");
            public static readonly ListBoxDataSource Koltseghely_2 = new ListBoxDataSource("2", "Költséghely ");
            public static readonly ListBoxDataSource Mindketo_3 = new ListBoxDataSource("3", "Mindkettő");
        }

        /// <summary>
        /// Codes 1 to 3, each wider than the one before; 3 covers every person.
        /// </summary>
        public class AtveendoSzemlyek : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource CsakAktivJogviszony = new ListBoxDataSource("1", "Csak aktív jogviszonyos személyek");
            public static readonly ListBoxDataSource AktivJogviszonyesEgysz = new ListBoxDataSource("2", "Aktív jogviszonyos és egyszerűsített foglalkoztatott személyek");
            public static readonly ListBoxDataSource Mindenki = new ListBoxDataSource("3", "Minden személy");
        }

        // a cégautó-adó sor NEV mezőjének jelölése: a függő (még nem véglegesített) sor, amelyet az előző évi átvétel nem visz át
        public class CegAutoNevkotes : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource FuggoAzEjtol = new ListBoxDataSource("F", "függő");
        }

        public class PDFMeret : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Kicsi1 = new ListBoxDataSource("1", "kis méret (betűkészlet nélkül)");
            public static readonly ListBoxDataSource Normal2 = new ListBoxDataSource("2", "normál méret (betűkészlettel)");
        }

        public class NemMaganszemelyTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource KATA = new ListBoxDataSource("K", "Kisadózó vállalkozás");
            public static readonly ListBoxDataSource Tarsashsaz = new ListBoxDataSource("T", "Társasház");
        }

        /// <summary>
        /// Codes are not in declaration order (1, 2, 4, 5, 3, 6), so match entries by code, not by
        /// position.
        /// </summary>
        public class GrafikonTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Grafikon_SzamfejtettLetsz = new ListBoxDataSource("1", "Számfejtett létszám");
            public static readonly ListBoxDataSource Grafikon_BelepokAr = new ListBoxDataSource("2", "Belépők aránya");
            public static readonly ListBoxDataSource Grafikon_KelepokAr = new ListBoxDataSource("4", "Kilépők aránya");
            public static readonly ListBoxDataSource Grafikon_MunkeroForg = new ListBoxDataSource("5", "Munkaerő-forgalom");
            public static readonly ListBoxDataSource Grafikon_BerKozteher = new ListBoxDataSource("3", "Bérek és közterhek");
            public static readonly ListBoxDataSource Grafikon_SzamfejtettLetsz2 = new ListBoxDataSource("6", "Számfejtett létszám egysz.külön");
        }

        public class EMailFeladoAlairasTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Felado_vallalat = new ListBoxDataSource("1", "A vállalat neve");
            public static readonly ListBoxDataSource Felado_ugyintezo = new ListBoxDataSource("2", "A vállalat ügyintézőjének neve");
            public static readonly ListBoxDataSource Felado_fix = new ListBoxDataSource("3", "Fix 'Bérszámfejtés' szöveg");
            public static readonly ListBoxDataSource Felado_egyiksem = new ListBoxDataSource("4", "Egyik sem");
        }

        /// <summary>
        /// Five provider entries with codes 1 to 5. The label is the only provider text held here.
        /// </summary>
        public class SMTPSzolgaltatok : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Gmail = new ListBoxDataSource("1", "Gmail");
            public static readonly ListBoxDataSource Telekom = new ListBoxDataSource("2", "Telekom/t-online");
            public static readonly ListBoxDataSource UPC = new ListBoxDataSource("3", "UPC");
            public static readonly ListBoxDataSource Invitel = new ListBoxDataSource("4", "Invitel");
            public static readonly ListBoxDataSource Office365 = new ListBoxDataSource("5", "Microsoft/Office 365");
        }

        public class BoritekMeret : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource C5_C6_1 = new ListBoxDataSource("1", "C6/C5 114 x 229 mm");
            public static readonly ListBoxDataSource LC_6_2 = new ListBoxDataSource("2", "LC/6 114 x 162 mm");
        }

        public class Nyelv : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Magyar = new ListBoxDataSource("M", "Magyar");
            public static readonly ListBoxDataSource Angol = new ListBoxDataSource("A", "Angol");
            public static readonly ListBoxDataSource Nemet = new ListBoxDataSource("N", "Német");
        }

        /// <summary>
        /// Codes 1 to 3, then code 0, declared last, for not entitled.
        /// </summary>
        public class SZJAElsohazasKod : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource TeljesEn1 = new ListBoxDataSource("1", "A kedvezmény teljes összegét én érvényesítem");
            public static readonly ListBoxDataSource TeljesO2 = new ListBoxDataSource("2", "A teljes összeget a házastársam érvényesíti");
            public static readonly ListBoxDataSource Megosztva3 = new ListBoxDataSource("3", "A kedvezményt házastársammal megosztva /, vele közösen érvényesítem");
            public static readonly ListBoxDataSource NemJogosult = new ListBoxDataSource("0", "Az első házasok kedvezményére nem voltam jogosult");
        }

        public class SZJAIgazolasTipus : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Munkaltatoi_M = new ListBoxDataSource("M", "munkáltatói");
            public static readonly ListBoxDataSource Kifizetoi_K = new ListBoxDataSource("K", "kifizetői");
            public static readonly ListBoxDataSource Egyeb_E = new ListBoxDataSource("E", "egyéb");
        }

        public class SZJASzolgaltatasJelleg : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource Eredeti_E = new ListBoxDataSource("E", "eredeti");
            public static readonly ListBoxDataSource Helyesbites_h = new ListBoxDataSource("H", "helyesbítés");
        }

        public class SZJAK71 : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource SZJAK71_1 = new ListBoxDataSource("1", "értékpapírt bocsátott ki");
            public static readonly ListBoxDataSource SZJAK71_2 = new ListBoxDataSource("2", "megemelte az értékpapír névértékét");
            public static readonly ListBoxDataSource SZJAK71_3 = new ListBoxDataSource("3", "kibocsátott értékpapír átruházásra került");
            public static readonly ListBoxDataSource SZJAK71_4 = new ListBoxDataSource("4", "kibocsátott értékpapír bevonásra került");
            public static readonly ListBoxDataSource SZJAK71_5 = new ListBoxDataSource("5", "kibocsátott értékpapír átalakításra került");
            public static readonly ListBoxDataSource SZJAK71_6 = new ListBoxDataSource("6", "kibocsátott értékpapír kicserélésre került");
            public static readonly ListBoxDataSource SZJAK71_7 = new ListBoxDataSource("7", "az értékpapírt a társaság által ki nem...");
        }

        public class SZJAK91Jogviszony : ListBoxDataSourceSet
        {
            public static readonly ListBoxDataSource SZJAK91_Szemelyes_1 = new ListBoxDataSource("1", "személyes közreműködés");
            public static readonly ListBoxDataSource SZJAK91_Megbizasi_2 = new ListBoxDataSource("2", "megbízási jogviszony");
        }

        /// <summary>A társadalombiztosítási ellátásokhoz (SZTBEL.KapcsolodoTavolletKod) kapcsolódó távollétek TAVOK-kódjai.</summary>
        public class Tavollet : ListBoxDataSourceSet
        {
            /// <summary>
            /// Codes 3, 4 and 13 match GYEDTavolletKod, GYESTavolletKod and GYETTavolletKod and the
            /// ids GYEDAzon, GYESAzon and GYETAzon, so all of these must change together.
            /// </summary>
            public static readonly ListBoxDataSource GYED3 = new ListBoxDataSource("3", "Gyermekgondozási díj (GYED)");
            public static readonly ListBoxDataSource GYES4 = new ListBoxDataSource("4", "Gyermekgondozást segítő ellátás (GYES)");
            public static readonly ListBoxDataSource GYET13 = new ListBoxDataSource("13", "Gyermeknevelési támogatás (GYET)");
        }
    }
}

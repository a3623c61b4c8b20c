using System;

namespace Ber
{
    class CegautoAdoSzamitas
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns the car tax for one month, picked from a rate table keyed by environmental class
        /// and KW band, then scaled by the ownership share. A class not listed in either switch
        /// (for example 11, 12, 13 or anything above 15) matches no case, so ado stays 0 and the
        /// result is 0.
        /// </summary>
        public static decimal Szamitas(CegAutoAdo auto, int honap)
        {
            decimal ado = 0;
            // Months up to 6 use the first table and every other value uses the larger second
            // table, so a month of 0 or below also gets first-half rates.
            if (honap <= 6) // milyen legyen az adó fél éves fizetéskor
            {
                switch (auto.KornyVedelmiOsztaly)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        // Band limits are inclusive: KW exactly 50 gets the lowest rate, and 50.5
                        // falls into the next band.
                        if (auto.KW <= 50)
                        {
                            ado = 16500;
                            // This break leaves the whole switch, not just the if, so no later KW
                            // threshold is tested once a band matches.
                            break;
                        }
                        if (auto.KW <= 90)
                        {
                            ado = 22000;
                            break;
                        }
                        if (auto.KW <= 120)
                        {
                            ado = 33000;
                            break;
                        }
                        ado = 44000;
                        break;

                    // Classes 6 to 10 get the middle rate row.
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        if (auto.KW <= 50)
                        {
                            ado = 8800;
                            break;
                        }
                        if (auto.KW <= 90)
                        {
                            ado = 11000;
                            break;
                        }
                        if (auto.KW <= 120)
                        {
                            ado = 22000;
                            break;
                        }
                        ado = 33000;
                        break;


                    // Classes 5, 14 and 15 get the lowest rate row, even though 5 sits numerically
                    // between the other groups.
                    case 5:
                    case 14:
                    case 15:
                        if (auto.KW <= 50)
                        {
                            ado = 7700;
                            break;
                        }
                        if (auto.KW <= 90)
                        {
                            ado = 8800;
                            break;
                        }
                        if (auto.KW <= 120)
                        {
                            ado = 11000;
                            break;
                        }
                        ado = 22000;
                        break;
                }
            }
            else
            {
                // The second-half table has the same class groups and KW bands as the first. It
                // uses else-if chains instead of early breaks, which gives the same result.
                switch (auto.KornyVedelmiOsztaly)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        if (auto.KW <= 50)
                        {
                            ado = 30500;
                        }
                        else if (auto.KW <= 90)
                        {
                            ado = 41000;
                        }
                        else if (auto.KW <= 120)
                        {
                            ado = 61000;
                        }
                        else
                        {
                            ado = 81000;
                        }
                        break;

                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        if (auto.KW <= 50)
                        {
                            ado = 16000;
                        }
                        else if (auto.KW <= 90)
                        {
                            ado = 20000;
                        }
                        else if (auto.KW <= 120)
                        {
                            ado = 41000;
                        }
                        else
                        {
                            ado = 61000;
                        }
                        break;

                    case 5:
                    case 14:
                    case 15:
                        if (auto.KW <= 50)
                        {
                            ado = 14000;
                        }
                        else if (auto.KW <= 90)
                        {
                            ado = 16000;
                        }
                        else if (auto.KW <= 120)
                        {
                            ado = 20000;
                        }
                        else
                        {
                            ado = 41000;
                        }
                        break;
                }
            }

            // TulajdoniHanyad is treated as a percentage. For example, class 3 at 75 KW in month 4
            // gives 22000, and a 50 share makes it 22000 * 50 / 100 = 11000. Because decimal is
            // used, odd shares such as 33 keep fractions (41000 * 33 / 100 = 13530).
            ado = ado * auto.TulajdoniHanyad / 100;
            // A negative ownership share would make ado negative at this point, before this call.
            return ClassExtensions.MyExtensions.HaNegativLegyenNulla(ado);
        }

        /// <summary>
        /// Adds up the monthly tax of every company-car record whose validity period overlaps the
        /// given month. It returns null instead of 0 when the total is zero.
        /// </summary>
        public static decimal? CegautoAdoOsszesenHonapra(int honap)
        {
            decimal ado = 0;
            DateTime honapElso = Segedeszkoz.HonapEleje(honap);
            DateTime honapMasodik = Segedeszkoz.HonapVege(honap);

            foreach (var track in Adatbazis.DB.vallalat.CegAutoAdo)
            {
                if (Segedeszkoz.VanAtfedesazIdoszakokKozott(honapElso,
                                                            honapMasodik,
                                                            track.Tol,
                                                            track.Ig))
                {
                    // A car is charged the full monthly rate even if its period touches only part
                    // of the month.
                    ado += CegautoAdoSzamitas.Szamitas(track, honap);
                }
            }

            return ado == 0 ? null : (decimal?)ado;
        }

        /// <summary>
        /// Gives the yearly total for one car by charging each month, 1 to 12, that its Tol–Ig
        /// period overlaps. For example, a class 2 car of 100 KW at 100 percent held March to
        /// August pays 4 × 33000 + 2 × 61000 = 254000.
        /// </summary>
        public static decimal? OsszesAdo(CegAutoAdo auto)
        {
            decimal ado = 0;
            DateTime honapElso = Segedeszkoz.HonapEleje(1);

            // The loop compares against the start of month 12, so it runs exactly twelve times,
            // with honapElso going from the first to the twelfth month.
            while (honapElso <= Segedeszkoz.HonapEleje(12))
            {
                if (Segedeszkoz.VanAtfedesazIdoszakokKozott(honapElso,
                                                            Segedeszkoz.HonapVege(honapElso.Month),
                                                            auto.Tol,
                                                            auto.Ig))
                {
                    ado += CegautoAdoSzamitas.Szamitas(auto, honapElso.Month);
                }

                // AddMonths moves to the start of the next month, and that value's Month is then
                // passed to Szamitas.
                honapElso = honapElso.AddMonths(1);
            }

            // A zero yearly total, such as for a car with no overlapping month, is returned as
            // null.
            return ado == 0 ? null : (decimal?)ado;
        }
    }
}

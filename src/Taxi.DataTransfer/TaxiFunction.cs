/*
 * Computes the distance between two coordinates and uses it to build the text that describes an
 * assigned driver in the chosen language. GetTaxiDescription reads the language flag from
 * TextOnScreen and usually takes its format from TextOnScreen.TaxiInfoFormat. A length-only phone
 * number check is also here.
 */
using System;
using System.Net.Http;


namespace Taxi.DataTransfer
{
    public class TaxiFunction
    {
        /// <summary>
        /// Uses the spherical law of cosines to get the central angle in degrees. Each degree is 60
        /// nautical miles, and ×1.1515 turns that into statute miles. 'K' converts to kilometres
        /// and 'N' to nautical miles; any other char leaves miles. For example, one degree gives
        /// 69.09 miles, or about 111.19 km.
        /// </summary>
        public static double GetDistance(double lat1, double lon1, double lat2, double lon2, char unit)
        {
            double theta = lon1 - lon2;
            double dist = Math.Sin(deg2rad(lat1))
                        * Math.Sin(deg2rad(lat2))
                        + Math.Cos(deg2rad(lat1))
                        * Math.Cos(deg2rad(lat2))
                        * Math.Cos(deg2rad(theta));
            dist = Math.Acos(dist);
            dist = rad2deg(dist);
            dist = dist * 60 * 1.1515;
            
            
            if (unit == 'K') {
            dist = dist * 1.609344;
            } else if (unit == 'N') {
            dist = dist * 0.8684;
            }
            return (dist);
        }

        private static double deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }

        private static double rad2deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }

        public static string GetTaxiDescription(TextOnScreen textOnScreen, RequestCarResult requestCarResult, 
            string ifNull, string format, string customerLatitude, string customerLongitude)
        {
            double distance = 0.0;
            // If any of the four coordinate strings is null or empty, distance stays 0.0.
            // Non-numeric text makes double.Parse throw.
            if (!string.IsNullOrEmpty(requestCarResult.EmployeeLatitude) &&
                !string.IsNullOrEmpty(requestCarResult.EmployeeLongitude) &&
                !string.IsNullOrEmpty(customerLatitude) &&
                !string.IsNullOrEmpty(customerLongitude))
            {
                distance = GetDistance(double.Parse(requestCarResult.EmployeeLatitude),
                                       double.Parse(requestCarResult.EmployeeLongitude),
                                       double.Parse(customerLatitude),
                                       double.Parse(customerLongitude), 'K');
            }

            // The distance is formatted as argument {1}; with TaxiInfoFormat's "{1:0.00}", a
            // distance of 3.456 shows as "3.46". A null name in the chosen language returns
            // ifNull, even when the other language's name is present.
            if(textOnScreen.SelectThaiLanguage)
            {
                if (requestCarResult.EmployeeNameTh == null) return ifNull;
                return string.Format(format, requestCarResult.EmployeeNameTh, distance);
            }
            else
            {
                if (requestCarResult.EmployeeNameEn == null ) return ifNull;
                return string.Format(format, requestCarResult.EmployeeNameEn, distance);
            }

        }

        public static bool IsPhoneNumber(string phoneNumber)
        {
            // Only the length is checked: 8 or more characters of any kind pass, so "1234567"
            // fails and "abcdefgh" passes.
            if (string.IsNullOrEmpty(phoneNumber)) return false;
            if (phoneNumber.Length <= 7) return false;
            return true;
        }
    }
}

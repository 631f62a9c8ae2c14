/*
 * Builds slash-separated request paths for the customer side of the taxi service and hands each
 * one to DataFunction, which returns a parsed RequestCarPackResult or, for the last two methods, a
 * raw string with an error flag. Every path is made by Helper.GetRequest, so each argument becomes
 * one path segment after "api/". Customer paths start with "Customer"; ride-request paths start
 * with "RequestCar" and always carry seven slots plus a trailing integer. Requests that use the
 * same resource differ in that trailing integer and in which slots hold real values, with unused
 * slots filled by 0 or "-".
 */
using System;


namespace Taxi.DataTransfer
{
    public class CustomerFunction
    {
        public RequestCarPackResult Customer_SingIn(string machineCode)
        {
            // The machine code is passed through ToSpecialCodeData so that characters such as "/"
            // cannot split it into extra segments; the result is "api/Customer/{encoded code}/4",
            // with "4" coming from serverVersion.
            string request = Helper.GetRequest("Customer", Helper.ToSpecialCodeData(machineCode), Helper.serverVersion);
            return DataFunction.GetDataTaxiResult(request);
        }

        public RequestCarPackResult Customer_UpdateInfo(int customerId, string mobilePhone, int languageCode)
        {
            // Only three values follow "Customer", so the server can tell this apart from sign-in,
            // which sends two.
            string request = Helper.GetRequest("Customer", customerId, mobilePhone, languageCode);
            return DataFunction.GetDataTaxiResult(request);
        }

        public RequestCarPackResult RequestCar_Call(int customerId, int numberOfCar, string mobilePhone, int languageCode,
            string customerNote ,double latitude, double longitude)
        {
            // Nine parameters give the format "api/{0}/…/{8}"; the note is encoded first, and an
            // empty or null note becomes "-" so its slot is never blank.
            var request = Helper.GetRequest("RequestCar", customerId, numberOfCar, mobilePhone, languageCode, Helper.ToSpecialCodeData(customerNote), 
                                        latitude.ToString(), longitude.ToString(), 2);
            // The limit applies to the whole encoded path, so escapes count at full length: each
            // "/" in the note adds four characters as "-Sl-". The Thai message asks the user to
            // shorten the text, and the exception is thrown before anything is sent.
            if (request.Length > 259) throw new Exception("ข้อมูลที่ท่านส่ง มีขนาดใหญ่เกินไป กรุณา ลดจำนวนตัวอักษร");
            // This is the only ride-request call that goes through GetDataRequestCarPackResult
            // instead of GetDataTaxiResult.
            return DataFunction.GetDataRequestCarPackResult(request);
        }

        public RequestCarPackResult RequestCar_UpdatePosition(int customerId, double latitude, double longitude)
        {
            // Only the customer id and coordinates are real here; the four request-id slots are
            // sent as 0.
            var request = Helper.GetRequest("RequestCar", customerId, 0, 0, 0, 0, latitude.ToString(), longitude.ToString(), 5);
            return DataFunction.GetDataTaxiResult(request);
        }

        public RequestCarPackResult RequestCar_StatusSingle(int customerId, int requestCarId, double latitude, double longitude)
        {
            // Sends the same trailing 3 as the multi-id status calls, with the single id in the
            // first slot and 0 in the other three.
            var request = Helper.GetRequest("RequestCar", customerId, requestCarId, 0, 0, 0, latitude.ToString(), longitude.ToString(), 3);
            return DataFunction.GetDataTaxiResult(request);
        }

        public RequestCarPackResult RequestCar_Status(int customerId, int requestCarId1, int requestCarId2, int requestCarId3, int requestCarId4, double latitude, double longitude)
        {
            var request = Helper.GetRequest("RequestCar", customerId, requestCarId1, requestCarId2, requestCarId3, requestCarId4, latitude.ToString(), longitude.ToString(), 3);
            return DataFunction.GetDataTaxiResult(request);
        }

        public RequestCarPackResult RequestCar_Status(RequestCarPackResult requestCar, double latitude, double longitude)
        {
            // Reads up to four ids from an earlier result, using 0 for missing ones; ids past the
            // fourth are not sent. With two cars of ids 11 and 12 the path is
            // "api/RequestCar/{customer}/11/12/0/0/{lat}/{lon}/3". The requestCar argument and its
            // RequestCars list must be non-null.
            var request = Helper.GetRequest("RequestCar", requestCar.CustomerId,
                requestCar.RequestCars.Count > 0 ? requestCar.RequestCars[0].RequestCarId : 0,
                requestCar.RequestCars.Count > 1 ? requestCar.RequestCars[1].RequestCarId : 0,
                requestCar.RequestCars.Count > 2 ? requestCar.RequestCars[2].RequestCarId : 0,
                requestCar.RequestCars.Count > 3 ? requestCar.RequestCars[3].RequestCarId : 0,
                latitude.ToString(), longitude.ToString(), 3);
            return DataFunction.GetDataTaxiResult(request);
        }

        public RequestCarPackResult RequestCar_Cancel(int customerId, int requestCarId)
        {
            // Only the customer and request ids matter; the other five slots are "-".
            var request = Helper.GetRequest("RequestCar", customerId, requestCarId, "-", "-", "-", "-", "-", 4);
            return DataFunction.GetDataTaxiResult(request);
        }

        public RequestCarPackResult RequestCar_Test()
        {
            // Every slot is "-", so only the trailing 7 carries information.
            var request = Helper.GetRequest("RequestCar", "-", "-", "-", "-", "-", "-", "-", 7);
            return DataFunction.GetDataTaxiResult(request);
        }

        public string RequestCar_GetData(out bool isError)
        {
            // Returns the server's reply unparsed; isError is set by DataFunction.GetData.
            var request = Helper.GetRequest("RequestCar", "-", "-", "-", "-", "-", "-", "-", -99);
            return DataFunction.GetData(request, out isError);
        }

        public string RequestCar_ClearTemp(out bool isError)
        {
            // Same shape as RequestCar_GetData but with trailing -98.
            var request = Helper.GetRequest("RequestCar", "-", "-", "-", "-", "-", "-", "-", -98);
            return DataFunction.GetData(request, out isError);
        }

    }
}

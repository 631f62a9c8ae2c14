/*
 * Filled by name from the server's JSON by DataFunction. After a failed request or parse it has
 * IsSuccess false and RequestCars null, so walking RequestCars without a check throws.
 */
namespace Taxi.DataTransfer
{
    using System.Collections.Generic;

    public class RequestCarPackResult
    {
        public bool IsSuccess { get; set; }
        public string ErrorDescription { get; set; }
        public string PopupMessage { get; set; }
        public string ServiceVersion { get; set; }
        public int CustomerId { get; set; }
        public string CustomerPhoneNumber { get; set; }
        /// <summary>1 Thai, 2 English</summary>
        public int LanguageCode { get; set; }
        public string CustomerLatitude { get; set; }
        public string CustomerLongitude { get; set; }
        public List<RequestCarResult> RequestCars { get; set; }
    }
}

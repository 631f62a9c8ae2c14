/*
 * Filled by name from the server's JSON by DataFunction. When a request or its parsing fails,
 * DataFunction returns one with every member default and IsSuccess false.
 */
namespace Taxi.DataTransfer
{
    public class QueueResult
    {
        public bool IsSuccess { get; set; }
        public string ErrorDescription { get; set; }
        public int EmployeeId { get; set; }
        public int QueueId { get; set; }
        public int RequestCarId { get; set; }
        public string CustomerPhoneNumber { get; set; }
        public string CustomerLatitude { get; set; }
        public string CustomerLongitude { get; set; }
    }
}

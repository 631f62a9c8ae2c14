/*
 * One entry of RequestCarPackResult.RequestCars. The server must send positions as JSON strings,
 * because System.Text.Json does not turn numbers into strings by default and the whole parse would
 * fail.
 */
namespace Taxi.DataTransfer
{
    public class RequestCarResult
    {
        public int RequestCarId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeNameTh { get; set; }
        public string EmployeeNameEn { get; set; }
        public string CarLicensePlate { get; set; }
        public string EmployeeLatitude { get; set; }
        public string EmployeeLongitude { get; set; }
    }
}

/*
 * Builds "api/Employee/…" request paths for the driver and queue side of the taxi service and
 * sends them through DataFunction. Every call passes six values: "Employee", four slots and a
 * trailing integer that differs between calls. Slots a call does not use hold "-" or 0. Most
 * methods return the QueueResult parsed by GetDataQueueResult; the two string-returning ones give
 * the raw reply and report failure through isError.
 */
namespace Taxi.DataTransfer
{
    public class EmployeeFunction
    {
        public QueueResult Employee_SingIn(string employeeCode)
        {
            // Only the employee code is escaped with ToSpecialCodeData; it goes out with
            // serverVersion in the next slot and trailing 0, for example
            // "api/Employee/{code}/4/-/-/0".
            string request = Helper.GetRequest("Employee", Helper.ToSpecialCodeData(employeeCode), Helper.serverVersion, "-", "-", 0);
            return DataFunction.GetDataQueueResult(request);
        }

        public QueueResult Employee_DeviceSetRegistration(int employeeId, string RegistrationId)
        {
            // RegistrationId is inserted as given, so its characters reach the path unescaped.
            string request = Helper.GetRequest("Employee", employeeId, RegistrationId, "-", "-", 10);
            return DataFunction.GetDataQueueResult(request);
        }
        
        public QueueResult Employee_ActivateCode(int employeeId, string activateCode)
        {
            // The activation code is also not escaped, unlike the employee code at sign-in.
            string request = Helper.GetRequest("Employee", employeeId, activateCode, "-", "-", 8);
            return DataFunction.GetDataQueueResult(request);
        }

        public QueueResult Queue_SignIn(int employeeId, string mobilePhone, double latitude, double longitude)
        {
            // Coordinates use double.ToString, so their text follows the current culture's number
            // format.
            var request = Helper.GetRequest("Employee", employeeId, mobilePhone, latitude.ToString(), longitude.ToString(), 1);
            return DataFunction.GetDataQueueResult(request);
        }

        public QueueResult Queue_SignOut(int employeeId, int queueId)
        {
            var request = Helper.GetRequest("Employee", employeeId, queueId, "-", "-", 2);
            return DataFunction.GetDataQueueResult(request);
        }

        public QueueResult Queue_Status(int employeeId, int queueId, double latitude, double longitude)
        {
            var request = Helper.GetRequest("Employee", employeeId, queueId, latitude.ToString(), longitude.ToString(), 3);
            return DataFunction.GetDataQueueResult(request);
        }

        public void Queue_RequestCarAccept(int employeeId, int requestCarId)
        {
            // The parsed QueueResult is discarded, so callers of this method get no reply data
            // back.
            var request = Helper.GetRequest("Employee", employeeId, requestCarId, "-", "-", 4);
            DataFunction.GetDataQueueResult(request);
        }

        public QueueResult Queue_RequestCarStatus(int employeeId, int requestCarId, double latitude, double longitude)
        {
            // Carries the driver's position alongside the request id, whereas accept, done and
            // foul send "-" in those slots.
            var request = Helper.GetRequest("Employee", employeeId, requestCarId, latitude.ToString(), longitude.ToString(), 6);
            return DataFunction.GetDataQueueResult(request);
        }

        public QueueResult Queue_RequestCarDone(int employeeId, int requestCarId)
        {
            var request = Helper.GetRequest("Employee", employeeId, requestCarId, "-", "-", 7);
            return DataFunction.GetDataQueueResult(request);
        }

        public QueueResult Queue_RequestCarFoul(int employeeId, int requestCarId)
        {
            var request = Helper.GetRequest("Employee", employeeId, requestCarId, "-", "-", 9);
            return DataFunction.GetDataQueueResult(request);
        }

        public string Queue_GetData(out bool isError)
        {
            // All four slots are "-"; the reply comes back as an unparsed string.
            var request = Helper.GetRequest("Employee", "-", "-", "-", "-", -99);
            return DataFunction.GetData(request, out isError);
        }

        public string Queue_ClearTemp(out bool isError)
        {
            // Same as Queue_GetData except for the trailing -98.
            var request = Helper.GetRequest("Employee", "-", "-", "-", "-", -98);
            return DataFunction.GetData(request, out isError);
        }        

    }
}

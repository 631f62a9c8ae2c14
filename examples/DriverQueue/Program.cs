// A driver signs in, queues, waits for a call, accepts it and ends it as done or foul.
namespace DriverQueue
{
    using System;
    using System.Globalization;
    using System.Text.Json;
    using System.Threading;
    using Taxi.DataTransfer;

    public class Program
    {
        public static int Main(string[] args)
        {
            // Exactly four arguments are required: employee code, phone, latitude and longitude.
            // Any other count prints the usage line and exits with 2, which differs from the 1
            // used when a server step fails.
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: dotnet run --project examples/DriverQueue -- CODE PHONE LAT LNG");
                return 2;
            }
            // The invariant culture makes "55.75" parse the same way under every locale. Text that
            // is not a number throws instead of giving an exit code.
            var latitude = double.Parse(args[2], CultureInfo.InvariantCulture);
            var longitude = double.Parse(args[3], CultureInfo.InvariantCulture);
            var employee = new EmployeeFunction();

            var driver = Print("sign in", employee.Employee_SingIn(args[0]));
            if (!driver.IsSuccess) return 1;
            var queue = Print("queue in", employee.Queue_SignIn(driver.EmployeeId, args[1], latitude, longitude));
            // Polls every three seconds while the answers succeed and RequestCarId is still 0,
            // with no time limit. The first failure or the first nonzero call id ends the loop.
            while (queue.IsSuccess && queue.RequestCarId == 0)
            {
                Thread.Sleep(3000);
                queue = Print("queue status", employee.Queue_Status(driver.EmployeeId, queue.QueueId, latitude, longitude));
            }
            if (!queue.IsSuccess) return 1;

            // The accept result is neither printed nor checked; the status read that follows shows
            // what the server holds.
            employee.Queue_RequestCarAccept(driver.EmployeeId, queue.RequestCarId);
            Print("call status", employee.Queue_RequestCarStatus(driver.EmployeeId, queue.RequestCarId, latitude, longitude));
            Console.WriteLine("Type foul if the customer did not come, else press Enter when the ride is done:");
            // Only "foul", after trimming, marks the call foul. Enter, any other text, or closed
            // input (null) ends it as done.
            if (Console.ReadLine()?.Trim() == "foul")
                Print("foul", employee.Queue_RequestCarFoul(driver.EmployeeId, queue.RequestCarId));
            else
                Print("done", employee.Queue_RequestCarDone(driver.EmployeeId, queue.RequestCarId));
            return 0;
        }

        private static QueueResult Print(string step, QueueResult result)
        {
            Console.WriteLine(step + ": " + JsonSerializer.Serialize(result));
            if (!result.IsSuccess)
                Console.WriteLine("error: " + (result.ErrorDescription ?? "no answer from " + DataFunction.ServerUrl));
            return result;
        }
    }
}

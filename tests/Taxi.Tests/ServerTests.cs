/*
 * Tests the in-process taxi server through the customer and driver client functions, and holds
 * TestServer, which every test class uses to reach it. TestServer starts two servers on free
 * localhost ports the first time it is touched: the main one and a second that knows no customer.
 * Clear switches the library to the main server and empties calls and queue, and each ServerTests
 * test starts with it, so results do not depend on order. A typical test queues drivers with
 * QueueDriver, calls a car with CallOneCar, then checks what the customer and the driver each see.
 */
using System.Linq;
using Taxi.DataTransfer;
using Taxi.Server;
using Xunit;

namespace Taxi.Tests
{
    /// <summary>One stand-in taxi server for all tests, started in-process on a free localhost port.</summary>
    public static class TestServer
    {
        /// <summary>
        /// Static initializers run in textual order, so each address is set before the server that
        /// starts on it.
        /// </summary>
        private static readonly string url = "http://localhost:" + LibraryTests.FreePort() + "/";
        private static readonly TaxiServer server = TaxiServer.Start(url);
        private static readonly string restartedUrl = "http://localhost:" + LibraryTests.FreePort() + "/";
        private static readonly TaxiServer restarted = TaxiServer.Start(restartedUrl);

        public static void Use()
        {
            DataFunction.ServerUrl = url;
        }

        /// <summary>Points the library at a second server that knows no customer, as a server does after a restart.</summary>
        public static void UseRestarted()
        {
            DataFunction.ServerUrl = restartedUrl;
        }

        /// <summary>Empties the queue and removes all calls.</summary>
        public static void Clear()
        {
            // Clears the main server, whichever server the library was last pointed at.
            Use();
            bool isError;
            DataFunction.Customer.RequestCar_ClearTemp(out isError);
            Assert.False(isError);
            new EmployeeFunction().Queue_ClearTemp(out isError);
            Assert.False(isError);
        }

        /// <summary>Signs the driver in and queues it; answers its employee id.</summary>
        public static int QueueDriver(string code, double latitude, double longitude)
        {
            var employee = new EmployeeFunction();
            var driver = employee.Employee_SingIn(code);
            // Sign-in turns the code into an employee id; queuing with a phone number and position
            // must give a positive queue id, meaning the driver now waits for calls.
            Assert.True(employee.Queue_SignIn(driver.EmployeeId, "0899999999", latitude, longitude).QueueId > 0);
            return driver.EmployeeId;
        }
    }

    public class ServerTests
    {
        /// <summary>
        /// The customer side uses the shared DataFunction.Customer; the driver side uses a fresh
        /// EmployeeFunction.
        /// </summary>
        private readonly CustomerFunction customer = DataFunction.Customer;
        private readonly EmployeeFunction employee = new EmployeeFunction();

        public ServerTests()
        {
            // xUnit makes a new instance per test, so every test starts with no calls and an empty
            // queue.
            TestServer.Clear();
        }

        private RequestCarPackResult CallOneCar(string machineCode)
        {
            var signIn = customer.Customer_SingIn(machineCode);
            // Asks for one car for phone 0812345678, language code 2, at 18.79, 98.98.
            return customer.RequestCar_Call(signIn.CustomerId, 1, "0812345678", 2, "near the gate", 18.79, 98.98);
        }

        [Fact]
        public void CustomerSignIn_KeepsTheCustomerOfAMachine_AndUpdateInfoStoresPhoneAndLanguage()
        {
            var first = customer.Customer_SingIn("server-test-a");
            Assert.True(first.IsSuccess);
            Assert.Equal("4", first.ServiceVersion);
            // Signing in again with the same machine code gives the same customer; a different
            // code gives another.
            Assert.Equal(first.CustomerId, customer.Customer_SingIn("server-test-a").CustomerId);
            Assert.NotEqual(first.CustomerId, customer.Customer_SingIn("server-test-b").CustomerId);

            // The update answers the stored number, and a later sign-in returns that number with
            // language code 1.
            Assert.Equal("0811111111", customer.Customer_UpdateInfo(first.CustomerId, "0811111111", 1).CustomerPhoneNumber);
            var again = customer.Customer_SingIn("server-test-a");
            Assert.Equal("0811111111", again.CustomerPhoneNumber);
            Assert.Equal(1, again.LanguageCode);
        }

        [Fact]
        public void Call_AssignsTheDriverLongestInTheQueue_AndStatusShowsIt()
        {
            // D002 is queued before D001, so it has waited longest and must get the call.
            var first = TestServer.QueueDriver("D002", 18.8, 98.99);
            TestServer.QueueDriver("D001", 18.7, 98.9);

            var call = CallOneCar("server-test-call");
            Assert.True(call.IsSuccess);
            var car = Assert.Single(call.RequestCars);
            Assert.Equal(first, car.EmployeeId);
            Assert.Equal("Somsak Rakngan", car.EmployeeNameEn);
            Assert.Equal("2กค 5678 เชียงใหม่", car.CarLicensePlate);

            var status = customer.RequestCar_Status(call, 18.791, 98.981);
            Assert.Equal(car.RequestCarId, Assert.Single(status.RequestCars).RequestCarId);
            // Status returns the driver's position and echoes the customer's new position, both as
            // strings.
            Assert.Equal("18.8", status.RequestCars[0].EmployeeLatitude);
            Assert.Equal("18.791", status.CustomerLatitude);

            var queued = employee.Queue_Status(first, 0, 18.8, 98.99);
            // The assigned driver leaves the queue, so its queue id is 0, while its status names
            // the call and the customer's phone.
            Assert.Equal(0, queued.QueueId);
            Assert.Equal(car.RequestCarId, queued.RequestCarId);
            Assert.Equal("0812345678", queued.CustomerPhoneNumber);
        }

        [Fact]
        public void Cancel_EndsTheCall_ForCustomerAndDriver()
        {
            var driver = TestServer.QueueDriver("D001", 18.8, 98.99);
            var call = CallOneCar("server-test-cancel");
            var requestCarId = call.RequestCars[0].RequestCarId;

            var cancelled = customer.RequestCar_Cancel(call.CustomerId, requestCarId);
            Assert.True(cancelled.IsSuccess);
            Assert.Empty(cancelled.RequestCars);
            Assert.Empty(customer.RequestCar_Status(call, 18.79, 98.98).RequestCars);
            // A second cancel of the same call fails.
            Assert.False(customer.RequestCar_Cancel(call.CustomerId, requestCarId).IsSuccess);

            var status = employee.Queue_RequestCarStatus(driver, requestCarId, 18.8, 98.99);
            Assert.False(status.IsSuccess);
            // The driver's status of a cancelled call fails with a message saying so, and
            // afterwards the driver has no call.
            Assert.Contains("cancelled", status.ErrorDescription);
            Assert.Equal(0, employee.Queue_Status(driver, 0, 18.8, 98.99).RequestCarId);
        }

        [Fact]
        public void Driver_AcceptsSeesCustomerAndEndsCallAsDoneOrFoul()
        {
            foreach (var end in new[] { "done", "foul" })
            {
                // Ending a call takes the driver out of the queue, so each round queues it again.
                var driver = TestServer.QueueDriver("D003", 18.8, 98.99);
                var call = CallOneCar("server-test-" + end);
                var requestCarId = call.RequestCars[0].RequestCarId;

                employee.Queue_RequestCarAccept(driver, requestCarId);
                // The driver's position sent here is what the customer's status shows; the driver
                // in turn sees the customer's phone and call position.
                var status = employee.Queue_RequestCarStatus(driver, requestCarId, 18.795, 98.985);
                Assert.True(status.IsSuccess);
                Assert.Equal("0812345678", status.CustomerPhoneNumber);
                Assert.Equal("18.79", status.CustomerLatitude);
                Assert.Equal("18.795", customer.RequestCar_Status(call, 18.79, 98.98).RequestCars[0].EmployeeLatitude);

                var ended = end == "done" ? employee.Queue_RequestCarDone(driver, requestCarId) : employee.Queue_RequestCarFoul(driver, requestCarId);
                Assert.True(ended.IsSuccess);
                // After done or foul the driver has neither call nor queue place, the customer
                // sees no car, and ending the call again fails.
                Assert.Equal(0, ended.RequestCarId);
                Assert.Equal(0, ended.QueueId);
                Assert.Empty(customer.RequestCar_Status(call, 18.79, 98.98).RequestCars);
                Assert.False(employee.Queue_RequestCarDone(driver, requestCarId).IsSuccess);
            }
        }

        [Fact]
        public void QueueOut_LeavesTheQueue()
        {
            var driver = employee.Employee_SingIn("D001");
            var queued = employee.Queue_SignIn(driver.EmployeeId, "0899999999", 18.8, 98.99);
            // Joining the queue twice keeps the same queue id.
            Assert.Equal(queued.QueueId, employee.Queue_SignIn(driver.EmployeeId, "0899999999", 18.8, 98.99).QueueId);

            // Signing out answers queue id 0, and the status afterwards agrees.
            Assert.Equal(0, employee.Queue_SignOut(driver.EmployeeId, queued.QueueId).QueueId);
            Assert.Equal(0, employee.Queue_Status(driver.EmployeeId, queued.QueueId, 18.8, 98.99).QueueId);
        }

        [Fact]
        public void Call_WithNoDriverQueued_IsTaxiNotAvailable()
        {
            var call = CallOneCar("server-test-none");
            Assert.True(call.IsSuccess);
            // No driver is not an error: the call succeeds with no cars and the TaxiNotAvailable
            // popup key.
            Assert.Empty(call.RequestCars);
            Assert.Equal("TaxiNotAvailable", call.PopupMessage);
        }

        [Fact]
        public void UnknownDriverCode_AndRefillCode_AreRefused()
        {
            var unknown = employee.Employee_SingIn("NOBODY");
            Assert.False(unknown.IsSuccess);
            Assert.Contains("NOBODY", unknown.ErrorDescription);

            // Activating a refill code is refused with a message.
            var refill = employee.Employee_ActivateCode(employee.Employee_SingIn("D001").EmployeeId, "1234-5678");
            Assert.False(refill.IsSuccess);
            Assert.False(string.IsNullOrEmpty(refill.ErrorDescription));
        }

        [Fact]
        public void GetData_ListsCallsAndQueue_AndClearTempEmptiesThem()
        {
            TestServer.QueueDriver("D001", 18.8, 98.99);
            TestServer.QueueDriver("D002", 18.8, 98.99);
            CallOneCar("server-test-data");
            bool isError;
            // The call takes D001, queued first, and the listed call is Assigned.
            Assert.Contains("\"Status\":\"Assigned\"", customer.RequestCar_GetData(out isError));
            Assert.False(isError);
            // D002 is still queued, and its employee id is expected to be 2.
            Assert.Contains("\"EmployeeId\":2", employee.Queue_GetData(out isError));

            TestServer.Clear();
            // After Clear both lists are empty JSON arrays.
            Assert.Equal("[]", customer.RequestCar_GetData(out isError));
            Assert.Equal("[]", employee.Queue_GetData(out isError));
        }
    }
}

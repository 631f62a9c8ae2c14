// Stand-in for the taxi server: answers Helper.GetRequest's "api/..." requests from state kept in memory.
namespace Taxi.Server
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.Json;
    using System.Threading.Tasks;
    using Taxi.DataTransfer;

    public class TaxiServer : IDisposable
    {
        public const string Version = "4";

        public class Customer
        {
            public int Id { get; set; }
            public string PhoneNumber { get; set; }
            public int LanguageCode { get; set; }
            public string Latitude { get; set; }
            public string Longitude { get; set; }
        }

        public class Employee
        {
            public int Id { get; set; }
            public string Code { get; set; }
            public string NameTh { get; set; }
            public string NameEn { get; set; }
            public string CarLicensePlate { get; set; }
            public string RegistrationId { get; set; }
            public string PhoneNumber { get; set; }
            public string Latitude { get; set; }
            public string Longitude { get; set; }
        }

        public class Queue
        {
            public int QueueId { get; set; }
            public int EmployeeId { get; set; }
        }

        public class RequestCar
        {
            public int RequestCarId { get; set; }
            public int CustomerId { get; set; }
            public int EmployeeId { get; set; }
            public string CustomerNote { get; set; }
            /// <summary>Assigned, Accepted, Cancelled, Done or Foul.</summary>
            public string Status { get; set; }
            public bool IsActive { get { return Status == "Assigned" || Status == "Accepted"; } }
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly object gate = new object();
        private readonly Dictionary<string, Customer> customers = new Dictionary<string, Customer>();
        private readonly List<Employee> employees;
        private readonly List<Queue> queue = new List<Queue>();
        private readonly List<RequestCar> requestCars = new List<RequestCar>();
        private int lastQueueId;
        private int lastRequestCarId;

        /// <summary>Where each request and its answer's status are written, if set.</summary>
        public TextWriter Log { get; set; }

        private TaxiServer(string url)
        {
            employees = JsonSerializer.Deserialize<List<Employee>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "employees.json")));
            for (int i = 0; i < employees.Count; i++)
                employees[i].Id = i + 1;
            listener.Prefixes.Add(url);
        }

        public static TaxiServer Start(string url)
        {
            var server = new TaxiServer(url);
            server.listener.Start();
            Task.Run(server.Listen);
            return server;
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                var path = context.Request.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries)
                                  .Select(Uri.UnescapeDataString).ToArray();
                var status = 200;
                string body;
                try
                {
                    lock (gate)
                        body = Answer(path.SkipWhile(s => s != "api").Skip(1).ToArray());
                }
                catch (Exception ex)
                {
                    status = 400;
                    body = ex.Message;
                }
                if (Log != null) Log.WriteLine("GET " + string.Join("/", path) + " -> " + status);
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(string[] p)
        {
            if (p.Length == 3 && p[0] == "Customer") return JsonSerializer.Serialize(CustomerSignIn(p[1], p[2]));
            if (p.Length == 4 && p[0] == "Customer") return JsonSerializer.Serialize(CustomerUpdateInfo(int.Parse(p[1]), p[2], int.Parse(p[3])));
            if (p.Length == 9 && p[0] == "RequestCar") return RequestCarAction(p, int.Parse(p[8]));
            if (p.Length == 6 && p[0] == "Employee") return EmployeeAction(p, int.Parse(p[5]));
            throw new ArgumentException("Unknown request: " + string.Join("/", p));
        }

        #region Customer
        private RequestCarPackResult CustomerSignIn(string machineCode, string version)
        {
            if (version != Version)
                return new RequestCarPackResult { ErrorDescription = "Please update the application to version " + Version + ".", ServiceVersion = Version };
            Customer customer;
            if (!customers.TryGetValue(machineCode, out customer))
                customers.Add(machineCode, customer = new Customer { Id = customers.Count + 1 });
            return Pack(customer, ActiveCars(customer));
        }

        private RequestCarPackResult CustomerUpdateInfo(int customerId, string phoneNumber, int languageCode)
        {
            var customer = FindCustomer(customerId);
            if (customer == null) return new RequestCarPackResult { ErrorDescription = "Unknown customer " + customerId + "." };
            customer.PhoneNumber = phoneNumber;
            customer.LanguageCode = languageCode;
            return Pack(customer, ActiveCars(customer));
        }

        private string RequestCarAction(string[] p, int action)
        {
            if (action == 7) return JsonSerializer.Serialize(new RequestCarPackResult { IsSuccess = true, ServiceVersion = Version });
            if (action == -99) return JsonSerializer.Serialize(requestCars);
            if (action == -98)
            {
                var count = requestCars.Count;
                requestCars.Clear();
                return count + " calls removed";
            }
            return JsonSerializer.Serialize(RequestCarPack(p, action));
        }

        private RequestCarPackResult RequestCarPack(string[] p, int action)
        {
            var customer = FindCustomer(int.Parse(p[1]));
            if (customer == null) return new RequestCarPackResult { ErrorDescription = "Unknown customer " + p[1] + "." };
            if (action == 4)
            {
                var requestCar = requestCars.Find(r => r.RequestCarId.ToString() == p[2] && r.CustomerId == customer.Id && r.IsActive);
                if (requestCar == null) return new RequestCarPackResult { ErrorDescription = "Unknown call " + p[2] + "." };
                requestCar.Status = "Cancelled";
                return Pack(customer, ActiveCars(customer));
            }

            customer.Latitude = Position(p[6]);
            customer.Longitude = Position(p[7]);
            if (action == 2)
            {
                customer.PhoneNumber = p[3];
                customer.LanguageCode = int.Parse(p[4]);
                var assigned = 0;
                for (; assigned < int.Parse(p[2]) && queue.Count > 0; assigned++)
                {
                    requestCars.Add(new RequestCar
                    {
                        RequestCarId = ++lastRequestCarId,
                        CustomerId = customer.Id, EmployeeId = queue[0].EmployeeId, CustomerNote = p[5], Status = "Assigned"
                    });
                    queue.RemoveAt(0);
                }
                var pack = Pack(customer, ActiveCars(customer));
                if (assigned == 0) pack.PopupMessage = "TaxiNotAvailable";
                return pack;
            }
            if (action == 3) return Pack(customer, ActiveCars(customer).Where(r => p.Skip(2).Take(4).Contains(r.RequestCarId.ToString())));
            if (action == 5) return Pack(customer, ActiveCars(customer));
            throw new ArgumentException("Unknown RequestCar action " + action);
        }

        private Customer FindCustomer(int customerId)
        {
            return customers.Values.FirstOrDefault(c => c.Id == customerId);
        }

        private IEnumerable<RequestCar> ActiveCars(Customer customer)
        {
            return requestCars.Where(r => r.CustomerId == customer.Id && r.IsActive);
        }

        private RequestCarPackResult Pack(Customer customer, IEnumerable<RequestCar> cars)
        {
            return new RequestCarPackResult
            {
                IsSuccess = true, ServiceVersion = Version, CustomerId = customer.Id, CustomerPhoneNumber = customer.PhoneNumber,
                LanguageCode = customer.LanguageCode, CustomerLatitude = customer.Latitude, CustomerLongitude = customer.Longitude,
                RequestCars = cars.Select(r =>
                {
                    var employee = employees[r.EmployeeId - 1];
                    return new RequestCarResult
                    {
                        RequestCarId = r.RequestCarId, EmployeeId = employee.Id, EmployeeNameTh = employee.NameTh, EmployeeNameEn = employee.NameEn,
                        CarLicensePlate = employee.CarLicensePlate, EmployeeLatitude = employee.Latitude, EmployeeLongitude = employee.Longitude
                    };
                }).ToList()
            };
        }
        #endregion

        #region Employee
        private string EmployeeAction(string[] p, int action)
        {
            if (action == -99) return JsonSerializer.Serialize(queue);
            if (action == -98)
            {
                var count = queue.Count;
                queue.Clear();
                return count + " drivers removed from the queue";
            }
            return JsonSerializer.Serialize(EmployeeResult(p, action));
        }

        private QueueResult EmployeeResult(string[] p, int action)
        {
            if (action == 0)
            {
                var driver = employees.Find(e => e.Code == p[1]);
                if (driver == null) return new QueueResult { ErrorDescription = "Unknown employee code " + p[1] + "." };
                if (p[2] != Version) return new QueueResult { ErrorDescription = "Please update the application to version " + Version + "." };
                return QueueAnswer(driver, DriverCar(driver));
            }

            var employee = employees.Find(e => e.Id.ToString() == p[1]);
            if (employee == null) return new QueueResult { ErrorDescription = "Unknown employee " + p[1] + "." };
            switch (action)
            {
                case 10:
                    employee.RegistrationId = p[2];
                    return QueueAnswer(employee, DriverCar(employee));
                case 8:
                    return new QueueResult { EmployeeId = employee.Id, ErrorDescription = "Refill codes are sold by the call center; this code is not accepted." };
                case 1:
                    employee.PhoneNumber = p[2];
                    SetPosition(employee, p[3], p[4]);
                    if (!queue.Any(q => q.EmployeeId == employee.Id))
                        queue.Add(new Queue { QueueId = ++lastQueueId, EmployeeId = employee.Id });
                    return QueueAnswer(employee, DriverCar(employee));
                case 2:
                    queue.RemoveAll(q => q.EmployeeId == employee.Id && q.QueueId.ToString() == p[2]);
                    return QueueAnswer(employee, DriverCar(employee));
                case 3:
                    SetPosition(employee, p[3], p[4]);
                    return QueueAnswer(employee, DriverCar(employee));
            }

            var requestCar = requestCars.Find(r => r.RequestCarId.ToString() == p[2] && r.EmployeeId == employee.Id);
            if (requestCar == null) return new QueueResult { EmployeeId = employee.Id, ErrorDescription = "Call " + p[2] + " is not yours." };
            if (!requestCar.IsActive)
                return new QueueResult
                {
                    EmployeeId = employee.Id,
                    ErrorDescription = requestCar.Status == "Cancelled" ? "The customer cancelled call " + p[2] + "." : "Call " + p[2] + " has ended."
                };
            switch (action)
            {
                case 4:
                    requestCar.Status = "Accepted";
                    break;
                case 6:
                    SetPosition(employee, p[3], p[4]);
                    break;
                case 7:
                    requestCar.Status = "Done";
                    break;
                case 9:
                    requestCar.Status = "Foul";
                    break;
                default:
                    throw new ArgumentException("Unknown Employee action " + action);
            }
            return QueueAnswer(employee, requestCar.IsActive ? requestCar : null);
        }

        private RequestCar DriverCar(Employee employee)
        {
            return requestCars.Find(r => r.EmployeeId == employee.Id && r.IsActive);
        }

        private void SetPosition(Employee employee, string latitude, string longitude)
        {
            employee.Latitude = Position(latitude);
            employee.Longitude = Position(longitude);
        }

        private QueueResult QueueAnswer(Employee employee, RequestCar requestCar)
        {
            var queued = queue.Find(q => q.EmployeeId == employee.Id);
            var customer = requestCar == null ? null : FindCustomer(requestCar.CustomerId);
            return new QueueResult
            {
                IsSuccess = true, EmployeeId = employee.Id, QueueId = queued == null ? 0 : queued.QueueId,
                RequestCarId = requestCar == null ? 0 : requestCar.RequestCarId,
                CustomerPhoneNumber = customer == null ? null : customer.PhoneNumber,
                CustomerLatitude = customer == null ? null : customer.Latitude,
                CustomerLongitude = customer == null ? null : customer.Longitude
            };
        }
        #endregion

        private static string Position(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}

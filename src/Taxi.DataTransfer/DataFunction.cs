/*
 * Fetches text from the taxi server with one shared HttpClient and turns it into result objects.
 * GetData blocks the calling thread until the answer arrives. It returns the body, or on any
 * failure the exception's message with isError set. GetDataResult builds on it: after an error,
 * JSON that does not parse, or a JSON null, it returns a new default object instead, so callers
 * never get null and see IsSuccess false.
 */
namespace Taxi.DataTransfer
{
    using System;
    using System.Net.Http;
    using System.Text.Json;

    public class DataFunction
    {
        /// <summary>The taxi server's base address: TAXI_SERVER_URL, else this machine.</summary>
        public static string ServerUrl = Environment.GetEnvironmentVariable("TAXI_SERVER_URL") ?? "http://localhost:5080/";
        public static CustomerFunction Customer = new CustomerFunction();

        private static readonly HttpClient client = new HttpClient();

        public static string GetData(string request, out bool isError)
        {
            try
            {
                // The request is appended to ServerUrl as it stands, so ServerUrl keeps its
                // trailing slash. A non-success HTTP status also throws here, so the server's
                // error text reaches the caller only as the exception message.
                var data = client.GetStringAsync(ServerUrl + request).GetAwaiter().GetResult();
                isError = false;
                return data;
            }
            catch (Exception ex)
            {
                isError = true;
                return ex.Message;
            }
        }

        public static RequestCarPackResult GetDataTaxiResult(string request)
        {
            return GetDataResult<RequestCarPackResult>(request);
        }

        public static RequestCarPackResult GetDataRequestCarPackResult(string request)
        {
            return GetDataResult<RequestCarPackResult>(request);
        }

        public static QueueResult GetDataQueueResult(string request)
        {
            return GetDataResult<QueueResult>(request);
        }

        private static T GetDataResult<T>(string request) where T : new()
        {
            bool isError;
            var data = GetData(request, out isError);
            if (isError) return new T();
            try
            {
                return JsonSerializer.Deserialize<T>(data) ?? new T();
            }
            catch (JsonException)
            {
                return new T();
            }
        }
    }
}

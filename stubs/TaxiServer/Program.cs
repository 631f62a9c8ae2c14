// Stand-in for the taxi server: starts TaxiServer on the given address until the process is stopped.
namespace Taxi.Server
{
    using System;
    using System.Threading;

    public class Program
    {
        public static void Main(string[] args)
        {
            var url = args.Length > 0 ? args[0] : "http://localhost:5080/";
            using (var server = TaxiServer.Start(url))
            {
                server.Log = Console.Out;
                Console.WriteLine("Taxi server stand-in listening on " + url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

/*
 * Unit tests of the shared library's pure functions, plus one check of DataFunction with no server
 * listening. FreePort, also used by TestServer, finds unused localhost ports.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Taxi.DataTransfer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Taxi.Tests
{
    public class LibraryTests
    {
        public static int FreePort()
        {
            // Binding to port 0 lets the system choose an unused loopback port; the listener is
            // stopped at once and only the number is returned.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void Distance_IsInMilesKilometresOrNauticalMiles()
        {
            // One degree of longitude along the equator is about 69.09 miles, 111.19 km or 60
            // nautical miles; the unit letter picks the scale.
            Assert.Equal(69.09, TaxiFunction.GetDistance(0, 0, 0, 1, 'M'), 2);
            Assert.Equal(111.19, TaxiFunction.GetDistance(0, 0, 0, 1, 'K'), 2);
            Assert.Equal(60.00, TaxiFunction.GetDistance(0, 0, 0, 1, 'N'), 2);
        }

        [Fact]
        public void TaxiDescription_FollowsLanguage_AndFallsBackWhenNameMissing()
        {
            var text = new TextOnScreen();
            var car = new RequestCarResult { EmployeeNameTh = "สมชาย", EmployeeNameEn = "Somchai", EmployeeLatitude = "0", EmployeeLongitude = "0" };
            // The car at 0, 0 and the customer at 0, 0.01 are about 1.11 km apart; null customer
            // coordinates give 0.00 km.
            Assert.Equal("Mr.Somchai ( 1.11 km )", TaxiFunction.GetTaxiDescription(text, car, "none", text.TaxiInfoFormat, "0", "0.01"));
            Assert.Equal("Mr.Somchai ( 0.00 km )", TaxiFunction.GetTaxiDescription(text, car, "none", text.TaxiInfoFormat, null, null));
            text.SelectThaiLanguage = true;
            Assert.Equal("คุณ.สมชาย ( 1.11 กม. )", TaxiFunction.GetTaxiDescription(text, car, "none", text.TaxiInfoFormat, "0", "0.01"));
            car.EmployeeNameTh = null;
            // With no Thai name in Thai mode, the fallback text is returned whole.
            Assert.Equal("none", TaxiFunction.GetTaxiDescription(text, car, "none", text.TaxiInfoFormat, "0", "0.01"));
        }

        [Fact]
        public void PhoneNumber_NeedsMoreThanSevenCharacters()
        {
            Assert.False(TaxiFunction.IsPhoneNumber(null));
            Assert.False(TaxiFunction.IsPhoneNumber(""));
            // Seven characters is refused and eight accepted; null and empty are refused too.
            Assert.False(TaxiFunction.IsPhoneNumber("1234567"));
            Assert.True(TaxiFunction.IsPhoneNumber("12345678"));
        }

        [Fact]
        public void Helper_EncodesSpecialCharacters_BuildsRequests_AndChecksVersion()
        {
            // Each special character becomes its own hyphen-wrapped code; empty and null both
            // become a single hyphen.
            Assert.Equal("a-Sl--bSl--pl--st--qi--mo--lo--sh--pc--an--co--pk1--pk2-b", Helper.ToSpecialCodeData("a/\\+*?><#%&:[]b"));
            Assert.Equal("-", Helper.ToSpecialCodeData(""));
            Assert.Equal("-", Helper.ToSpecialCodeData(null));
            // The request path is api, the type name, then id, phone number and language code,
            // separated by slashes.
            Assert.Equal("api/Customer/5/0812345678/2", Helper.GetRequest("Customer", 5, "0812345678", 2));
            // Version 4 matches this library and version 3 does not.
            Assert.True(Helper.isMatchingServerVersion("4"));
            Assert.False(Helper.isMatchingServerVersion("3"));
        }

        [Fact]
        public void TextOnScreen_SwitchesLanguage_AndPopupLosesIndent()
        {
            var text = new TextOnScreen();
            Assert.Equal("Call Taxi", text.CallTaxi);
            Assert.StartsWith("   - Taxi 24 hours", text.CallTaxiCondition);
            Assert.StartsWith("- Taxi 24 hours", text.CallTaxiConditionPopup);
            // The popup form of the conditions has the three-space indent removed everywhere.
            Assert.DoesNotContain("   ", text.CallTaxiConditionPopup);
            text.SelectThaiLanguage = true;
            Assert.Equal("เรียก แท๊กซี่", text.CallTaxi);
            Assert.StartsWith("- บริการเรียกรถ", text.CallTaxiConditionPopup);
        }

        [Fact]
        public void RequestCarCall_RefusesAnOverLongRequest()
        {
            // 250 characters of details are too many, and the call throws a plain Exception.
            var ex = Assert.Throws<Exception>(() => new CustomerFunction().RequestCar_Call(1, 1, "0812345678", 2, new string('x', 250), 18.79, 98.98));
            Assert.Contains("ลดจำนวนตัวอักษร", ex.Message);
        }

        [Fact]
        public void DataFunction_WithNoServer_GivesUnsuccessfulResults()
        {
            var serverUrl = DataFunction.ServerUrl;
            // A port just found free has no server, so every request fails to connect.
            DataFunction.ServerUrl = "http://localhost:" + FreePort() + "/";
            try
            {
                var pack = DataFunction.Customer.Customer_SingIn("phone-1");
                Assert.False(pack.IsSuccess);
                // A connection failure is reported as unsuccessful with no error description.
                Assert.Null(pack.ErrorDescription);
                var queue = new EmployeeFunction().Employee_SingIn("D001");
                Assert.False(queue.IsSuccess);
                Assert.Null(queue.ErrorDescription);
                bool isError;
                // GetData still returns non-empty text and flags the failure through isError.
                Assert.False(string.IsNullOrEmpty(DataFunction.Customer.RequestCar_GetData(out isError)));
                Assert.True(isError);
            }
            finally
            {
                // Restores the address even when an assertion fails, so later tests reach the
                // server.
                DataFunction.ServerUrl = serverUrl;
            }
        }
    }
}

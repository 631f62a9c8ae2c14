/*
 * Drives the customer app's call-taxi screen end to end against the in-process test server.
 * PhoneFixture signs the device's customer in once, starts the screen with a GPS fix and keeps the
 * first screen that shows no dialog; each test's constructor then points the library back at the
 * main server and waits out any dialog left over. Tests send text commands through Device.Execute
 * and read Device.Screen as lines of view name, state and text, polling with WaitFor because the
 * app updates on its own. All tests share one running screen, so a test that changes the phone
 * number, GPS fix or calls puts them back before it ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Taxi.DataTransfer;
using TaxiMobile.Android.Customer;
using Xunit;

namespace Taxi.Tests
{
    /// <summary>The phone, with a last known fix, runs LayoutMapCallTaxi for all app tests; its customer's phone number is on the server.</summary>
    public class PhoneFixture
    {
        public PhoneFixture()
        {
            // Clear also points the library at the main server, so the sign-in below goes there.
            TestServer.Clear();
            // The machine code joins the device's manufacturer, model and serial with hyphens; the
            // first test checks that the app then shows the number stored for this customer.
            var customer = DataFunction.Customer.Customer_SingIn(Build.Manufacturer + "-" + Build.Model + "-" + Build.Serial);
            // Stores 0812345678 with language code 2 for that customer before the app starts.
            DataFunction.Customer.Customer_UpdateInfo(customer.CustomerId, "0812345678", 2);
            // Discards the device's text output.
            Device.Out = TextWriter.Null;
            Device.Execute("gps 18.79 98.98");
            Device.Start(new LayoutMapCallTaxi());
            // Keeps the first screen with no dialog, so a test can inspect the state right after
            // start.
            Started = AppTests.WaitFor(s => !s.Contains("dialog "));
        }

        public string Started { get; private set; }
    }

    public class AppTests : IClassFixture<PhoneFixture>
    {
        private readonly PhoneFixture phone;

        /// <summary>
        /// xUnit builds a new AppTests for each test but hands every one the same PhoneFixture.
        /// </summary>
        public AppTests(PhoneFixture phone)
        {
            this.phone = phone;
            // Some tests switch to the restarted server, so each test starts back on the main one.
            TestServer.Use();
            WaitFor(s => !s.Contains("dialog "));
        }

        /// <summary>
        /// Polls the screen up to 150 times, 100 ms apart, so it gives up after about 15 seconds
        /// plus reading time; on success it returns the screen that matched, and on timeout it
        /// fails the test showing the last screen read.
        /// </summary>
        public static string WaitFor(Func<string, bool> condition)
        {
            var screen = "";
            for (var i = 0; i < 150; i++)
            {
                screen = Device.Screen();
                if (condition(screen)) return screen;
                Thread.Sleep(100);
            }
            Assert.Fail("The screen never showed what was awaited:\n" + screen);
            return screen;
        }

        private static string WaitFor(string text)
        {
            return WaitFor(s => s.Contains(text));
        }

        private static string Line(string screen, string name)
        {
            // The trailing space keeps a view name from matching a longer name that begins with
            // it; First throws if no line matches.
            return screen.Split('\n').First(l => l.StartsWith(name + " "));
        }

        private static void Do(params string[] commands)
        {
            // Each command must be accepted by the device, or the test fails at that command.
            foreach (var command in commands)
                Assert.True(Device.Execute(command));
        }

        /// <summary>Calls one taxi through the conditions popup; answers the screen once the call is sent and the awaited text shows.</summary>
        private static string CallTaxi(string awaited)
        {
            Do("type txtPhoneNumber 0812345678", "tap btnCallTaxi");
            // The conditions popup must show before OK is pressed; its text starts without the
            // indent used on the main screen.
            Assert.Contains("- Taxi 24 hours in Chiang Mai", WaitFor("[OK] [Cancel]"));
            Do("press OK");
            // Waiting for the sending message to disappear as well makes the returned screen show
            // the server's answer.
            return WaitFor(s => s.Contains(awaited) && !s.Contains("\"Sending request car...\""));
        }

        private static void EndCalls()
        {
            TestServer.Clear();
            // With the calls removed, the app's status polling hides the rows; waiting for the
            // first row to be gone keeps the next test from seeing this call.
            WaitFor(s => Line(s, "llTaxiInfo1").Contains(" gone "));
        }

        [Fact]
        public void Start_SignsIn_AndFillsThePhoneNumberFromTheServer()
        {
            Assert.EndsWith("\"0812345678\"", Line(phone.Started, "txtPhoneNumber"));
            Assert.Contains(" enabled ", Line(phone.Started, "btnCallTaxi"));
            Assert.Contains("\"  Please fill your Phone number and Let Call Taxi\"", Line(phone.Started, "txtHeaderInfo"));
        }

        [Fact]
        public void WrongPhoneNumber_IsRefused()
        {
            // Seven digits is one short of the eight-character minimum, so the app refuses the
            // number.
            Do("type txtPhoneNumber 1234567", "tap btnCallTaxi");
            WaitFor("dialog \"Your telephone number is not correct, please check.\" [OK]");
            // Restores the valid number, since later tests share this screen.
            Do("press OK", "type txtPhoneNumber 0812345678");
        }

        [Fact]
        public void CallTaxi_WithAQueuedDriver_ShowsItsRowAndMarker()
        {
            TestServer.Clear();
            TestServer.QueueDriver("D001", 18.80, 98.99);
            // 1.53 km is the distance from the fix 18.79, 98.98 to the driver at 18.80, 98.99:
            // 0.01° of latitude is about 1.11 km and 0.01° of longitude at that latitude about
            // 1.05 km, together about 1.53 km.
            var screen = CallTaxi("\"   Mr.Somchai Jaidee ( 1.53 km )\"");
            // One car was requested, so only the first row shows and the call panel is hidden.
            Assert.Contains(" visible ", Line(screen, "llTaxiInfo1"));
            Assert.Contains(" gone ", Line(screen, "llTaxiInfo2"));
            Assert.Contains(" gone ", Line(screen, "llCallTaxi"));
            WaitFor("marker \"1กข 1234 เชียงใหม่\" (18.8, 98.99) \"   Mr.Somchai Jaidee ( 1.53 km )\"");
            EndCalls();
        }

        [Fact]
        public void CallTaxi_WithNoDriverQueued_SaysTaxiNotAvailable()
        {
            TestServer.Clear();
            // With an empty queue the server answers TaxiNotAvailable, which the app shows as this
            // dialog.
            CallTaxi("dialog \"Taxis are currently serving other passengers please wait and call again.\" [OK]");
            Do("press OK");
            Assert.Contains(" gone ", Line(Device.Screen(), "llTaxiInfo1"));
        }

        [Fact]
        public void GpsFix_AfterStart_IsWhereTheTaxiIsCalled()
        {
            TestServer.Clear();
            TestServer.QueueDriver("D001", 18.80, 98.99);
            // A fix given after start must be the location sent with the call and shown as the
            // customer's marker.
            Do("gps 18.81 98.99");
            CallTaxi("marker \"Your Location\" (18.81, 98.99)");
            // Puts the fix back to the fixture's location for later tests.
            Do("gps 18.79 98.98");
            EndCalls();
        }

        [Fact]
        public void ServerRefusal_OfTheCallAndOfTheStatus_ShowsItsMessage()
        {
            // The restarted server has never seen this customer, so the call is refused.
            TestServer.UseRestarted();
            CallTaxi("dialog \"Unknown customer ");
            Do("press OK");

            TestServer.Clear();
            TestServer.QueueDriver("D001", 18.81, 98.99);
            CallTaxi("Mr.Somchai Jaidee");
            // Switching servers during an active call makes the status polling fail with the same
            // message.
            TestServer.UseRestarted();
            WaitFor("dialog \"Unknown customer ");
            // EndCalls also returns to the main server; polling may have raised several dialogs
            // before that, so all of them are dismissed.
            EndCalls();
            while (Device.Screen().Contains("dialog \"Unknown customer "))
                Do("press OK");
        }

        [Fact]
        public void Relaunch_TheNewActivityFollowsTheCalls()
        {
            TestServer.Clear();
            TestServer.QueueDriver("D001", 18.81, 98.99);
            CallTaxi("Mr.Somchai Jaidee");
            // Keeps the activity that relaunch finishes, to check afterwards that it no longer
            // reacts to the calls.
            var finished = Device.Activity;
            Do("relaunch");
            WaitFor("marker \"1กข 1234 เชียงใหม่\" (18.81, 98.99)");
            EndCalls();
            Thread.Sleep(4000); // more than one status period: a finished activity that still polled would have hidden its row
            // The old activity's row is still visible although the calls ended.
            Assert.Equal(ViewStates.Visible, finished.FindViewById<LinearLayout>(Resource.Id.llTaxiInfo1).Visibility);
        }

        [Fact]
        public void CancelTaxi_AfterConfirming_RemovesItsRow()
        {
            TestServer.Clear();
            TestServer.QueueDriver("D002", 18.80, 98.99);
            CallTaxi("Mr.Somsak Rakngan");
            Do("tap btnTaxiDelete1");
            WaitFor("dialog \"Are you sure to cancelling the call ?\" [OK] [No]");
            Do("press OK");
            // Cancelling hides the row and shows the call panel again.
            WaitFor(s => Line(s, "llTaxiInfo1").Contains(" gone ") && Line(s, "llCallTaxi").Contains(" visible "));
            bool isError;
            // The server keeps the cancelled call and reports its status as Cancelled.
            Assert.Contains("\"Status\":\"Cancelled\"", DataFunction.Customer.RequestCar_GetData(out isError));
        }

        [Fact]
        public void TaxiInfo_OpensTheDriversPage()
        {
            TestServer.Clear();
            TestServer.QueueDriver("D003", 18.80, 98.99);
            CallTaxi("Mr.Prasert Meesuk");
            Do("tap btnTaxiInfo1");
            // The info button opens a web page whose address ends with the driver's id 3; TrimEnd
            // drops trailing spaces from the screen line.
            Assert.EndsWith("https://www.obtafen.com/frame/Employee.aspx?id=3", Line(WaitFor("[Close]"), "  webView1").TrimEnd());
            Do("press Close");
            EndCalls();
        }

        [Fact]
        public void ThaiAndEnglishButtons_SwitchTheTexts()
        {
            // The texts switch at once, so the screen is read without waiting.
            Do("tap btnThai");
            var screen = Device.Screen();
            Assert.EndsWith("\"เรียก แท๊กซี่\"", Line(screen, "btnCallTaxi"));
            Assert.EndsWith("\"1 คัน\"", Line(screen, "lblNumberOfCar"));
            Assert.EndsWith("\"  เบอร์โทรศัพท์ : \"", Line(screen, "lblPhoneNumber"));
            Do("tap btnUsa");
            screen = Device.Screen();
            Assert.EndsWith("\"Call Taxi\"", Line(screen, "btnCallTaxi"));
            Assert.EndsWith("\"1 car\"", Line(screen, "lblNumberOfCar"));
        }

        [Fact]
        public void Back_StartsTheHomeScreen()
        {
            // Back on this screen sends the MAIN intent with the HOME category.
            Do("back");
            Assert.Contains("intent android.intent.action.MAIN android.intent.category.HOME", Device.Screen());
        }
    }
}

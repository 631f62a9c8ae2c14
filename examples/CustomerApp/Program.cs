// The host's part: launches the customer app's main activity on the stand-in phone.
namespace CustomerApp
{
    using Android.App;
    using TaxiMobile.Android.Customer;

    public class Program
    {
        public static void Main()
        {
            Device.Run(new LayoutMapCallTaxi());
        }
    }
}

/*
 * Hosts a prebuilt dialog in a DialogFragment, so the fragment manager can show it.
 */
using Android.App;
using Android.OS;

namespace TaxiMobile.Android.Customer
{
    class ErrorDialogFragment : DialogFragment
    {
        public ErrorDialogFragment()
        {
        }

        public ErrorDialogFragment(Dialog dialog)
        {
            Dialog = dialog;
        }

        public Dialog Dialog { get; private set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The parameterless constructor leaves Dialog null, so the base class builds the
            // dialog instead.
            return Dialog ?? base.OnCreateDialog(savedInstanceState);
        }
    }
}

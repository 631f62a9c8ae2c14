/*
 * Runs a single-screen taxi booking flow. On creation it finds a fine-accuracy location provider
 * and signs the device in on a background worker, then shows either the call form or a map with up
 * to four requested taxis. Every server response passes through the requestCarPack property, whose
 * setter copies the customer and taxi coordinates into the shared marker position list. Calling or
 * cancelling a taxi stops the polling timer, runs the server call on a BackgroundWorker, then
 * refreshes the views with ObjectStatus and restarts polling with UpdateTaxiStatus. While taxis
 * exist, a three-second timer polls their status and repositions the map markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Locations;
using Android.Graphics;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Taxi.DataTransfer;
using System.ComponentModel;
using Android.Media;
using Android.Webkit;

namespace TaxiMobile.Android.Customer
{
    /// <summary>
    /// Because orientation and screen-size changes are declared here, rotating the device does not
    /// recreate the activity, so the pack, timer and map markers are kept across rotations.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true, Icon="@drawable/icon", ConfigurationChanges=global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class LayoutMapCallTaxi : Activity, ILocationListener
    {
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. It
        /// starts disabled; UpdateTaxiStatus gives it its interval and handler.
        /// </summary>
        Timer status = new Timer() { Enabled = false };

        /// <summary>
        /// Backing field for requestCarPack. It starts as an empty result, and InitializeInternet
        /// signs in only while its CustomerId is still 0.
        /// </summary>
        private RequestCarPackResult _requestCarPack = new RequestCarPackResult();
        private LinearLayout llHeaderStatus;
        private ImageButton btnThai;
        private ImageButton btnUsa;
        private TextView txtHeaderInfo;
        
        private EditText txtPhoneNumber;
        private TextView txtCondition;
        private TextView txtLocationText;

        private LinearLayout llCustomerinfo;
        private LinearLayout llCallTaxi;
        private TextView lblPhoneNumber;
        private Spinner cboNumberOfCar;
        private Button btnCallTaxi;

        /// <summary>
        /// The four taxi slots line up with RequestCars indices 0 to 3 and with map marker keys 1
        /// to 4.
        /// </summary>
        private LinearLayout llTaxiInfo1;
        private ImageButton btnTaxiDelete1;
        private ImageButton btnTaxiInfo1;
        private TextView txtTaxiShortInfo1;

        private LinearLayout llTaxiInfo2;
        private ImageButton btnTaxiDelete2;
        private ImageButton btnTaxiInfo2;
        private TextView txtTaxiShortInfo2;

        private LinearLayout llTaxiInfo3;
        private ImageButton btnTaxiDelete3;
        private ImageButton btnTaxiInfo3;
        private TextView txtTaxiShortInfo3;

        private LinearLayout llTaxiInfo4;
        private ImageButton btnTaxiDelete4;
        private ImageButton btnTaxiInfo4;
        private TextView txtTaxiShortInfo4;

        private FrameLayout mapWithLocation;

        private TextOnScreen textOnScreen = new TextOnScreen();
        /// <summary>
        /// Filled by InitializeLocation or InitializeInternet on the worker thread and read in
        /// InitializePageGPS's completion handler; any non-empty value ends the activity through
        /// ShowMessageError.
        /// </summary>
        private string errorInitialize = "";

        private RequestCarPackResult requestCarPack
        {
            get { return _requestCarPack; }
            // Besides storing the pack, the setter projects its coordinates into
            // LocationForCustomIconMarkers: slot 0 is the customer and slots 1 to 4 are
            // RequestCars[0..3]. For example, with two cars, slots 1 and 2 take their employee
            // coordinates and slots 3 and 4 are reset to (0,0). If RequestCars is null, slots 1 to
            // 4 keep their previous values.
            set
            {
                _requestCarPack = value;
                // The customer slot is filled only when the latitude string is non-empty;
                // otherwise it is reset to (0,0), which CreatePictureTaxi does not treat specially
                // for index 0.
                SetItemLocation(0, !string.IsNullOrEmpty(_requestCarPack.CustomerLatitude), _requestCarPack.CustomerLatitude, _requestCarPack.CustomerLongitude);
                if (_requestCarPack.RequestCars != null)
                {
                    // The "0" arguments for missing cars are never parsed, because IsShow is false
                    // and SetItemLocation then takes its reset branch.
                    SetItemLocation(1, _requestCarPack.RequestCars.Count >= 1, _requestCarPack.RequestCars.Count < 1 ? "0" : _requestCarPack.RequestCars[0].EmployeeLatitude, _requestCarPack.RequestCars.Count < 1 ? "0" : _requestCarPack.RequestCars[0].EmployeeLongitude);
                    SetItemLocation(2, _requestCarPack.RequestCars.Count >= 2, _requestCarPack.RequestCars.Count < 2 ? "0" : _requestCarPack.RequestCars[1].EmployeeLatitude, _requestCarPack.RequestCars.Count < 2 ? "0" : _requestCarPack.RequestCars[1].EmployeeLongitude);
                    SetItemLocation(3, _requestCarPack.RequestCars.Count >= 3, _requestCarPack.RequestCars.Count < 3 ? "0" : _requestCarPack.RequestCars[2].EmployeeLatitude, _requestCarPack.RequestCars.Count < 3 ? "0" : _requestCarPack.RequestCars[2].EmployeeLongitude);
                    SetItemLocation(4, _requestCarPack.RequestCars.Count >= 4, _requestCarPack.RequestCars.Count < 4 ? "0" : _requestCarPack.RequestCars[3].EmployeeLatitude, _requestCarPack.RequestCars.Count < 4 ? "0" : _requestCarPack.RequestCars[3].EmployeeLongitude);
                }
            }
        }

        #region Call Taxi
        /// <summary>
        /// Sends a new taxi request with the entered phone number, the chosen car count and the
        /// current location, then updates the screen from the server's reply.
        /// </summary>
        private void SendRequestCar()
        {
            // Polling is paused so that a status poll cannot replace the pack while this request
            // is in flight. UpdateTaxiStatus restarts it in the completion handler.
            status.Enabled = false;
            var phoneNumber = this.txtPhoneNumber.Text;
            // The spinner position is zero-based, so the first item (position 0) asks for one car.
            var numberOfCar = this.cboNumberOfCar.SelectedItemPosition + 1;
            var messageError = "";
            var progressDialog = ProgressDialog.Show(this, textOnScreen.PleaseWait, textOnScreen.PleaseWaitStillCallTaxi, true);
            var worker = new BackgroundWorker();

            //Worker process
            worker.DoWork += (e, b) =>
            {
                try
                {
                    // The language argument is 1 for Thai and 2 otherwise, matching
                    // InitializeInternet, which treats LanguageCode 1 as Thai.
                    var newRequestCar = DataFunction.Customer.RequestCar_Call(requestCarPack.CustomerId, numberOfCar, phoneNumber, textOnScreen.SelectThaiLanguage ? 1 : 2, null,
                        _currentLocation.Latitude, _currentLocation.Longitude);
                    // A server-side failure leaves the pack unchanged and is shown through the UI
                    // thread. messageError stays empty, so the activity is not closed.
                    if (!newRequestCar.IsSuccess)
                    {
                        RunOnUiThread(() => ShowMessage(newRequestCar.ErrorDescription));
                        return;
                    }
                    requestCarPack = newRequestCar;
                }
                catch (Exception ex)
                {
                    // An exception, unlike a reported failure, is shown with ShowMessageError,
                    // which finishes the activity after OK.
                    messageError = ex.Message;
                }
            };

            //Finish
            worker.RunWorkerCompleted += (e, b) =>
            {
                // The worker was started from the UI thread, so this handler touches views
                // directly. Status_Elapsed starts its worker from a timer thread and wraps its UI
                // work in RunOnUiThread instead.
                if (!string.IsNullOrEmpty(messageError))
                    ShowMessageError(messageError);

                // Views are switched first, then polling is restarted; UpdateTaxiStatus does
                // nothing when no cars came back.
                ObjectStatus();
                UpdateTaxiStatus();
                progressDialog.Cancel();
                if (!string.IsNullOrEmpty(requestCarPack.PopupMessage))
                {
                    // The keyword "TaxiNotAvailable" is replaced with localized text, and any
                    // other popup text is shown as received. The field is then cleared so that
                    // later refreshes do not show it again.
                    if(requestCarPack.PopupMessage == "TaxiNotAvailable")
                        ShowMessage(textOnScreen.TaxiNotAvailable);
                    else
                        ShowMessage(requestCarPack.PopupMessage);
                    requestCarPack.PopupMessage = "";
                }
                // A vibration of 300 ms and a notification sound mark that at least one car came
                // back with the reply.
                if (requestCarPack.RequestCars != null && requestCarPack.RequestCars.Count > 0)
                {
                    Vibrate(2);
                    MediaPlayer mediaPlayer = MediaPlayer.Create(this, Resource.Raw.Notification);
                    mediaPlayer.Start();
                }
            };

            worker.RunWorkerAsync();
        }
        #endregion

        #region Update Taxi Status
        /// <summary>
        /// Starts the status polling loop, but only while the pack holds at least one requested
        /// car.
        /// </summary>
        private void UpdateTaxiStatus()
        {
            if (requestCarPack.RequestCars == null || requestCarPack.RequestCars.Count() <= 0)
                return;

            // System.Timers.Timer defaults to a 100 ms interval, so this check is true only on the
            // first call. That keeps Status_Elapsed from being attached more than once.
            if (status.Interval != 3000)
            {
                status.Interval = 3000;
                status.Elapsed += Status_Elapsed;
            }

            if (!status.Enabled)
                status.Enabled = true;
        }

        /// <summary>
        /// One polling cycle. The timer is disabled first and re-enabled only after the completion
        /// handler runs on the UI thread, so two polls never overlap. BackgroundWorker passes
        /// exceptions from DoWork to the completion handler, which ignores them, so polling
        /// continues after a failed poll.
        /// </summary>
        private void Status_Elapsed(object sender, ElapsedEventArgs e)
        {
            ((Timer)sender).Enabled = false;

            var worker = new BackgroundWorker();
            worker.DoWork += (a, b) =>
            {
                // Without a location fix the server call is skipped, but the completion handler
                // still re-enables the timer, so the poll is tried again three seconds later.
                if (_currentLocation == null)
                    return;

                // The whole current pack is sent along with the customer's latest coordinates, and
                // a successful reply replaces it, which also moves the marker positions through
                // the setter.
                var requestCarNewStatus = DataFunction.Customer.RequestCar_Status(requestCarPack, _currentLocation.Latitude, _currentLocation.Longitude);

                if (!requestCarNewStatus.IsSuccess)
                {
                    RunOnUiThread(() => ShowMessage(requestCarNewStatus.ErrorDescription));
                }
                else
                {
                    requestCarPack = requestCarNewStatus;
                }
            };
            worker.RunWorkerCompleted += (a, b) =>
            {
                this.RunOnUiThread(() =>
                {
                    // ObjectStatus runs before UpdateTaxiPositionToMap because the marker snippets
                    // are copied from the slot texts that ObjectStatus writes.
                    ObjectStatus();
                    if (requestCarPack.RequestCars != null && requestCarPack.RequestCars.Count() > 0)
                    {
                        UpdateTaxiPositionToMap();
                    }
                    if (!string.IsNullOrEmpty(requestCarPack.PopupMessage))
                    {
                        ShowMessage(requestCarPack.PopupMessage);
                        requestCarPack.PopupMessage = "";
                    }

                    ((Timer)sender).Enabled = true;                
                });
            };
            worker.RunWorkerAsync();
        }
        #endregion
        
        #region Operation default function
        /// <summary>
        /// Shows a dialog with a web view of the selected taxi's employee page. taxiIndex is a
        /// RequestCars index from 0 to 3.
        /// </summary>
        private void OpenTaxiInformation(int taxiIndex)
        {
            var modal = LayoutInflater.Inflate(Resource.Layout.ModalTaxiDescription, null);
            var alert = new AlertDialog.Builder(this);
            alert.SetView(modal);
            alert.SetNegativeButton(textOnScreen.Close, (EventHandler<DialogClickEventArgs>)null);

            var webView = (WebView)modal.FindViewById(Resource.Id.webView1);
            // The page is chosen by the EmployeeId of the car at taxiIndex. The info buttons are
            // reachable only when their slot is visible, which ObjectStatus allows only when that
            // many cars exist.
            webView.LoadUrl("https://www.obtafen.com/frame/Employee.aspx?id=" + requestCarPack.RequestCars[taxiIndex].EmployeeId);

            alert.Create();
            alert.Show();
        }

        /// <summary>
        /// Asks for confirmation and sends the cancellation only if the user picks the positive
        /// button.
        /// </summary>
        private void CancelTaxi(int taxiIndex)
        {
            ShowMessageAnswer(textOnScreen.ConfirmCancel, () =>
            {
                CancelTaxiSend(taxiIndex);
            }, textOnScreen.OK, textOnScreen.NO);
        }

        /// <summary>
        /// Cancels one requested car on a background worker, pausing polling while the call runs
        /// and restarting it afterwards.
        /// </summary>
        private void CancelTaxiSend(int taxiIndex)
        {
            status.Enabled = false;
            var messageError = "";
            var progressDialog = ProgressDialog.Show(this, textOnScreen.PleaseWait, textOnScreen.Canceling, true);
            var worker = new BackgroundWorker();
            //DoWork 
            worker.DoWork += (e, b) =>
            {
                try
                {
                    // The cancellation names both the customer and the RequestCarId of the car at
                    // taxiIndex.
                    var newRequestCar = DataFunction.Customer.RequestCar_Cancel(requestCarPack.CustomerId, requestCarPack.RequestCars[taxiIndex].RequestCarId);
                    if (!newRequestCar.IsSuccess)
                    {
                        // Here a server failure goes into messageError and is shown with
                        // ShowMessage, which does not close the activity.
                        messageError = newRequestCar.ErrorDescription;
                        return;
                    }
                    requestCarPack = newRequestCar;
                }
                catch (Exception ex)
                {
                    // An exception is also shown with ShowMessage here, so a failed cancellation
                    // keeps the activity open.
                    messageError = ex.Message;
                }
            };

            //Finish
            worker.RunWorkerCompleted += (e, b) =>
            {
                progressDialog.Cancel();

                if (!string.IsNullOrEmpty(messageError))
                    ShowMessage(messageError);

                if (!string.IsNullOrEmpty(requestCarPack.PopupMessage))
                {
                    ShowMessage(requestCarPack.PopupMessage);
                    requestCarPack.PopupMessage = "";
                }

                // If the reply has no cars left, ObjectStatus returns to the call form and
                // UpdateTaxiStatus leaves the timer stopped.
                ObjectStatus();
                UpdateTaxiStatus();
            };

            //Run
            worker.RunWorkerAsync();
        }
        #endregion
        
        #region Event oncreate onpause OnResume On Back Press
        /// <summary>
        /// The layout must be set before UpdateUI looks up its views. The GPS step then starts
        /// sign-in on a worker while the map fragment is being added.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.CallTaxi);
            UpdateUI();
            OnCreate_GPS();
            OnCreate_Map();
        }
        /// <summary>
        /// Location updates stop while paused; OnPause_Map does nothing.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            OnPause_GPS();
            OnPause_Map();
        }
        /// <summary>
        /// Location listening resumes, and the map is set up again if it was not ready in OnCreate.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            OnResume_GPS();
            OnResume_Map();
        }
        /// <summary>
        /// Stops polling and detaches the handler so that the timer no longer calls into this
        /// activity.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            status.Enabled = false;
            status.Elapsed -= Status_Elapsed;
        }

        /// <summary>
        /// Back sends the user to the home screen instead of finishing, so the activity and its
        /// active requests stay alive.
        /// </summary>
        public override void OnBackPressed()
        {
            var homeIntent = new Intent(Intent.ActionMain);
            homeIntent.AddCategory(Intent.CategoryHome);
            StartActivity(homeIntent);
        }
        #endregion

        #region Update UI
        /// <summary>
        /// Looks up every view once, wires the click handlers and then applies the localized texts.
        /// </summary>
        private void UpdateUI()
        {
            llHeaderStatus = FindViewById<LinearLayout>(Resource.Id.llHeaderStatus);
            
            cboNumberOfCar = FindViewById<Spinner>(Resource.Id.lblNumberOfCar);
            txtCondition = FindViewById<TextView>(Resource.Id.txt1);
            txtLocationText = FindViewById<TextView>(Resource.Id.txtLocation);
            txtPhoneNumber = FindViewById<EditText>(Resource.Id.txtPhoneNumber);
            lblPhoneNumber = FindViewById<TextView>(Resource.Id.lblPhoneNumber);
            llCustomerinfo = FindViewById<LinearLayout>(Resource.Id.llCustomerinfo);
            llCallTaxi = FindViewById<LinearLayout>(Resource.Id.llCallTaxi);
            btnCallTaxi = FindViewById<Button>(Resource.Id.btnCallTaxi);

            btnCallTaxi.Click += btnCallTaxi_OnClick;
            btnThai = FindViewById<ImageButton>(Resource.Id.btnThai);
            btnThai.Click += btnThai_Click;
            btnUsa = FindViewById<ImageButton>(Resource.Id.btnUsa);
            btnUsa.Click += btnUsa_Click;
            txtHeaderInfo = FindViewById<TextView>(Resource.Id.txtHeaderInfo);

            llTaxiInfo1 = FindViewById<LinearLayout>(Resource.Id.llTaxiInfo1);
            btnTaxiDelete1 = FindViewById<ImageButton>(Resource.Id.btnTaxiDelete1);
            btnTaxiDelete1.Click += btnTaxiDelete1_Click;
            btnTaxiInfo1 = FindViewById<ImageButton>(Resource.Id.btnTaxiInfo1);
            btnTaxiInfo1.Click += btnTaxiInfo1_Click;
            txtTaxiShortInfo1 = FindViewById<TextView>(Resource.Id.txtTaxiShortInfo1);

            llTaxiInfo2 = FindViewById<LinearLayout>(Resource.Id.llTaxiInfo2);
            btnTaxiDelete2 = FindViewById<ImageButton>(Resource.Id.btnTaxiDelete2);
            btnTaxiDelete2.Click += btnTaxiDelete2_Click;
            btnTaxiInfo2 = FindViewById<ImageButton>(Resource.Id.btnTaxiInfo2);
            btnTaxiInfo2.Click += btnTaxiInfo2_Click;
            txtTaxiShortInfo2 = FindViewById<TextView>(Resource.Id.txtTaxiShortInfo2);

            llTaxiInfo3 = FindViewById<LinearLayout>(Resource.Id.llTaxiInfo3);
            btnTaxiDelete3 = FindViewById<ImageButton>(Resource.Id.btnTaxiDelete3);
            btnTaxiDelete3.Click += btnTaxiDelete3_Click;
            btnTaxiInfo3 = FindViewById<ImageButton>(Resource.Id.btnTaxiInfo3);
            btnTaxiInfo3.Click += btnTaxiInfo3_Click;
            txtTaxiShortInfo3 = FindViewById<TextView>(Resource.Id.txtTaxiShortInfo3);

            llTaxiInfo4 = FindViewById<LinearLayout>(Resource.Id.llTaxiInfo4);
            btnTaxiDelete4 = FindViewById<ImageButton>(Resource.Id.btnTaxiDelete4);
            btnTaxiDelete4.Click += btnTaxiDelete4_Click;
            btnTaxiInfo4 = FindViewById<ImageButton>(Resource.Id.btnTaxiInfo4);
            btnTaxiInfo4.Click += btnTaxiInfo4_Click;
            txtTaxiShortInfo4 = FindViewById<TextView>(Resource.Id.txtTaxiShortInfo4);

            mapWithLocation = FindViewById<FrameLayout>(Resource.Id.mapWithLocation);

            // Texts are applied only after all views are bound, because SetInitialUI writes to
            // several of them.
            SetInitialUI();
        }

        /// <summary>
        /// Switches to English and reapplies the texts. The spinner gets a new adapter, so its
        /// selection goes back to the first item.
        /// </summary>
        private void btnUsa_Click(object sender, EventArgs e)
        {
            this.textOnScreen.SelectThaiLanguage = false;
            SetInitialUI();
        }

        /// <summary>
        /// Switches to Thai and reapplies the texts in the same way as btnUsa_Click.
        /// </summary>
        private void btnThai_Click(object sender, EventArgs e)
        {
            this.textOnScreen.SelectThaiLanguage = true;
            SetInitialUI();
        }

        /// <summary>
        /// Updates the header on location transitions. Going from no fix to a fix shows the ready
        /// text in green and vibrates, and losing a fix shows the searching text in salmon. Two
        /// nulls refresh the header from _currentLocation, and two non-null locations leave it
        /// unchanged.
        /// </summary>
        void SetWhenChange(Location before, Location after)
        {
            if ((before != null && after == null) || (before == null && after != null))
            {
                if (after == null)
                {
                    txtHeaderInfo.Text = "  " + textOnScreen.FinidingLocation;
                    txtHeaderInfo.SetTextColor(Color.Salmon);
                }
                else
                {
                    txtHeaderInfo.Text = "  " + textOnScreen.PleaseFillYourPhoneNumber + textOnScreen.CallTaxi;
                    txtHeaderInfo.SetTextColor(Color.YellowGreen);
                    Vibrate(2);
                }
            }
            else if (before == null && after == null)
            {
                // SetInitialUI passes two nulls to reach this branch, so after a language change
                // the header reflects whether a fix already exists, without vibrating.
                if (_currentLocation == null)
                {
                    txtHeaderInfo.Text = "  " + textOnScreen.FinidingLocation;
                    txtHeaderInfo.SetTextColor(Color.Salmon);
                }
                else
                {
                    txtHeaderInfo.Text = "  " + textOnScreen.PleaseFillYourPhoneNumber + textOnScreen.CallTaxi;
                    txtHeaderInfo.SetTextColor(Color.YellowGreen);
                }
            }
        }

        /// <summary>
        /// Rebuilds the car-count spinner in the selected language and rewrites the static labels
        /// and slot placeholders.
        /// </summary>
        private void SetInitialUI()
        {
            if (textOnScreen.SelectThaiLanguage)
                InitialSpinner(Resource.Id.lblNumberOfCar, Resource.Array.spinner_array_th);
            else
                InitialSpinner(Resource.Id.lblNumberOfCar, Resource.Array.spinner_array);

            SetWhenChange(null, null);

            lblPhoneNumber.Text = textOnScreen.PhoneNumber;
            btnCallTaxi.Text = textOnScreen.CallTaxi;
            txtCondition.Text = textOnScreen.CallTaxiCondition;

            // These placeholders have no leading spaces; ObjectStatus later writes them with a
            // three-space prefix.
            txtTaxiShortInfo1.Text = textOnScreen.PrepareTaxi;
            txtTaxiShortInfo2.Text = textOnScreen.PrepareTaxi;
            txtTaxiShortInfo3.Text = textOnScreen.PrepareTaxi;
            txtTaxiShortInfo4.Text = textOnScreen.PrepareTaxi;
        }
        #endregion

        #region Utility
        /// <summary>
        /// Picks the largest zoom at which the bounds fit in the map view's pixel size, using Web
        /// Mercator with a 256-pixel world at zoom 0. For example, a 1024-pixel-wide view spanning
        /// 0.1 degrees of longitude gives floor(log2(4 / (0.1/360))) = floor(log2(14400)) = 13. The
        /// latitude zoom is worked out the same way, and the smaller of the two, capped at 29, is
        /// reduced by one.
        /// </summary>
        public CameraUpdate getBoundsZoomLevel(LatLngBounds bounds)
        {
            var mapViewWidth = mapWithLocation.Width;
            var mapViewHeight = mapWithLocation.Height;

            var ne = bounds.Northeast;
            var sw = bounds.Southwest;
            // Latitude spans are measured in Mercator projection units and divided by PI to get
            // the fraction of the world's height that the bounds cover.
            var latFraction = (latRad(ne.Latitude) - latRad(sw.Latitude)) / Math.PI;
            var lngDiff = ne.Longitude - sw.Longitude;
            // A negative difference means the bounds cross the antimeridian. For example,
            // northeast -170 and southwest 170 give -340, plus 360, which is 20 degrees.
            var lngFraction = ((lngDiff < 0) ? (lngDiff + 360) : lngDiff) / 360;
            double latZoom = zoom(mapViewHeight, WORLD_PX_HEIGHT, latFraction);
            double lngZoom = zoom(mapViewWidth, WORLD_PX_WIDTH, lngFraction);
            // The smaller zoom is used so that the bounds fit in both dimensions.
            var result = (int)(Math.Min(latZoom, lngZoom));
            var zoomLevel = Math.Min(result, ZOOM_MAX);
            // Zooming out one more level leaves a margin so that markers are not drawn on the edge
            // of the view.
            return CameraUpdateFactory.NewLatLngZoom(bounds.Center, zoomLevel - 1);
        }
        /// <summary>
        /// Returns half the Mercator y value for a latitude in degrees.
        /// </summary>
        private double latRad(double lat)
        {
            double sin = Math.Sin(lat * Math.PI / 180);
            // At the poles sin is plus or minus 1, which makes the logarithm infinite; the clamp
            // to plus or minus PI keeps the result finite.
            double radX2 = Math.Log((1 + sin) / (1 - sin)) / 2;
            return Math.Max(Math.Min(radX2, Math.PI), -Math.PI) / 2;
        }
        private double zoom(int mapPx, int worldPx, double fraction)
        {
            // Dividing the natural log by LN2 turns it into log base 2, because each zoom level
            // doubles the pixel scale.
            return Math.Floor(Math.Log((double)mapPx / worldPx / fraction) / LN2);
        }
        
        /// <summary>
        /// The argument is a count of 150 ms units, so Vibrate(2) vibrates for 300 ms and
        /// Vibrate(3) for 450 ms.
        /// </summary>
        void Vibrate(int sec)
        {
            Vibrator vibrator = (Vibrator)ApplicationContext.GetSystemService(VibratorService);
            vibrator.Vibrate(sec * 150);
        }

        /// <summary>
        /// Shows a one-button message without blocking; the calling code keeps running while the
        /// dialog is open.
        /// </summary>
        void ShowMessage(string description)
        {
            Vibrate(1);
            new AlertDialog.Builder(this).SetNeutralButton("OK", (sender, args) =>
            {
                (sender as AlertDialog).CloseOptionsMenu();
            }).SetMessage(description).Show();
        }
        /// <summary>
        /// Same as ShowMessage, but runs actionOnClose when OK is pressed, if one was given.
        /// </summary>
        void ShowMessage(string description, Action actionOnClose)
        {
            Vibrate(1);
            new AlertDialog.Builder(this).SetNeutralButton("OK", (sender, args) =>
            {
                if (actionOnClose != null)
                    actionOnClose();
                (sender as AlertDialog).CloseOptionsMenu();
            }).SetMessage(description).Show();
        }

        void ShowMessageError(string description)
        {
            ShowMessageError(description, null);
        }
        /// <summary>
        /// Vibrates longer and, after OK, runs the optional action and then finishes the activity.
        /// Every message shown through here therefore ends the screen.
        /// </summary>
        void ShowMessageError(string description, Action actionAfterOk)
        {
            Vibrate(3);
            new AlertDialog.Builder(this).SetNeutralButton("OK", (sender, args) =>
            {
                if (actionAfterOk != null)
                    actionAfterOk();
                Finish();
            }).SetMessage(description).Show();
        }

        /// <summary>
        /// Shows a two-button question. The positive button runs okAction and the negative button
        /// only dismisses the dialog.
        /// </summary>
        void ShowMessageAnswer(string description, Action okAction, string ok, string cancel)
        {
            Vibrate(1);
            new AlertDialog.Builder(this).SetNegativeButton(cancel, (sender, args) =>
            {
                (sender as AlertDialog).CloseOptionsMenu();
            }).SetPositiveButton(ok, (sender, args) =>
            {
                if (okAction != null)
                    okAction();
            }).SetMessage(description).Show();
        }

        /// <summary>
        /// Replaces the spinner's adapter with the given string-array resource and the customer
        /// call-taxi item layouts.
        /// </summary>
        void InitialSpinner(int spinnerId, int spinner_array)
        {
            var spinner = FindViewById<Spinner>(spinnerId);
            var adapter = ArrayAdapter.CreateFromResource(this, spinner_array, Resource.Layout.SpinnerItemCustomerCallTaxi);
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerItemCustomerDropDownCallTaxi);
            spinner.Adapter = adapter;
        }

        /// <summary>
        /// Builds the device identifier from manufacturer, model and serial joined with hyphens.
        /// Customer_SingIn uses it as the sign-in key.
        /// </summary>
        string GetDeviceID()
        {
            return global::Android.OS.Build.Manufacturer + "-" + global::Android.OS.Build.Model + "-" + global::Android.OS.Build.Serial;
        }
        #endregion

        #region Call Location
        /// <summary>
        /// The old location is compared with the new one before it is stored, so that SetWhenChange
        /// can detect the change from no fix to a fix.
        /// </summary>
        public void OnLocationChanged(Location newlocation)
        {
            try
            {
                SetWhenChange(_currentLocation, newlocation);

                _currentLocation = newlocation;
            }
            catch (Exception ex)
            {
                // A failure while handling a location update ends the activity through
                // ShowMessageError.
                ShowMessageError(ex.Message);
            }    
        }
        public void OnProviderDisabled(string provider)
        {
        }
        public void OnProviderEnabled(string provider)
        {
        }
        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
            global::Android.Util.Log.Debug(LogTag, "{0}, {1}", provider, status);
        }

        /// <summary>
        /// Tag used for every location-related debug log entry in this class.
        /// </summary>
        public static readonly string LogTag = "Get Data Location";
        /// <summary>
        /// Holds the chosen provider name. A non-empty value means InitializeLocation has already
        /// succeeded, and an empty value blocks sign-in and location listening.
        /// </summary>
        string _locationProvider;
        LocationManager _locationManager;
        Location _currentLocation;

        /// <summary>
        /// Picks the first enabled provider that meets fine accuracy and seeds _currentLocation
        /// from its last known fix, which may be null. It returns early once a provider is set, so
        /// it can be called again from OnResume_GPS.
        /// </summary>
        void InitializeLocation()
        {
            if(!string.IsNullOrEmpty(_locationProvider))
            {
                return;
            }

            try
            {
                _locationManager = (LocationManager)GetSystemService(LocationService);
                Criteria criteriaForLocationService = new Criteria
                {
                    Accuracy = Accuracy.Fine
                };
                IList<string> acceptableLocationProviders = _locationManager.GetProviders(criteriaForLocationService, true);

                if (acceptableLocationProviders.Any())
                {
                    _locationProvider = acceptableLocationProviders.First();
                    _currentLocation = _locationManager.GetLastKnownLocation(_locationProvider);
                }
                else
                {
                    // With no provider, InitializePageGPS skips sign-in and OnResume_GPS does not
                    // listen; the error message closes the activity.
                    _locationProvider = string.Empty;
                    errorInitialize = textOnScreen.PleaseOpenGPS;
                }
                global::Android.Util.Log.Debug(LogTag, "Using " + _locationProvider + ".");
            }
            catch (Exception ex)
            {
                errorInitialize = ex.Message;
            }
        }

        /// <summary>
        /// Signs the device in and loads its current pack; it is skipped once a non-zero CustomerId
        /// exists. It runs on the worker thread of InitializePageGPS.
        /// </summary>
        void InitializeInternet()
        {
            if (requestCarPack.CustomerId != 0)
                return;

            try
            {
                string deviceId = GetDeviceID();
                var reqCarPack = DataFunction.Customer.Customer_SingIn(deviceId);
                // The reply is stored even on failure, so the setter updates the marker slots and
                // the completion handler can read LanguageCode, ServiceVersion and
                // CustomerPhoneNumber.
                requestCarPack = reqCarPack;
                this.textOnScreen.SelectThaiLanguage = requestCarPack.LanguageCode == 1;
                if (!reqCarPack.IsSuccess)
                {
                    if (!string.IsNullOrEmpty(reqCarPack.ErrorDescription))
                        errorInitialize = reqCarPack.ErrorDescription;
                    else
                        errorInitialize = textOnScreen.PleaseOpenInternet;
                }
            }
            catch (Exception ex)
            {
                errorInitialize = ex.Message;
            }
        }

        /// <summary>
        /// Switches between two modes. With no cars it shows the call form and hides the map; with
        /// cars it hides the form, shows the map, and shows and fills one slot per car, up to four.
        /// </summary>
        void ObjectStatus()
        {
            // Calling a taxi is allowed only after sign-in has returned a positive customer id.
            btnCallTaxi.Enabled = requestCarPack.CustomerId > 0;
            
            if (requestCarPack.RequestCars == null || requestCarPack.RequestCars.Count <= 0)
            {
                llCustomerinfo.Visibility = ViewStates.Visible;
                llCallTaxi.Visibility = ViewStates.Visible;
                txtCondition.Visibility = ViewStates.Visible;
                llHeaderStatus.Visibility = ViewStates.Visible;
                mapWithLocation.Visibility = ViewStates.Gone;
            }
            else
            {
                llCustomerinfo.Visibility = ViewStates.Gone;
                llCallTaxi.Visibility = ViewStates.Gone;
                txtCondition.Visibility = ViewStates.Gone;
                llHeaderStatus.Visibility = ViewStates.Gone;
                mapWithLocation.Visibility = ViewStates.Visible;
            }

            // Slot N is visible when RequestCars has at least N entries, so three cars show slots
            // 1 to 3.
            if (requestCarPack.RequestCars != null && requestCarPack.RequestCars.Count() > 0)
                llTaxiInfo1.Visibility = ViewStates.Visible;
            else
                llTaxiInfo1.Visibility = ViewStates.Gone;

            if (requestCarPack.RequestCars != null && requestCarPack.RequestCars.Count() > 1)
                llTaxiInfo2.Visibility = ViewStates.Visible;
            else
                llTaxiInfo2.Visibility = ViewStates.Gone;

            if (requestCarPack.RequestCars != null && requestCarPack.RequestCars.Count() > 2)
                llTaxiInfo3.Visibility = ViewStates.Visible;
            else
                llTaxiInfo3.Visibility = ViewStates.Gone;

            if (requestCarPack.RequestCars != null && requestCarPack.RequestCars.Count() > 3)
                llTaxiInfo4.Visibility = ViewStates.Visible;
            else
                llTaxiInfo4.Visibility = ViewStates.Gone;

            // With no cars every slot goes back to the placeholder text; otherwise only slots that
            // have a car are rewritten, and hidden slots keep their old text.
            if (requestCarPack.RequestCars == null || requestCarPack.RequestCars.Count() <= 0)
            {
                txtTaxiShortInfo1.Text = "   " + textOnScreen.PrepareTaxi;
                txtTaxiShortInfo2.Text = "   " + textOnScreen.PrepareTaxi;
                txtTaxiShortInfo3.Text = "   " + textOnScreen.PrepareTaxi;
                txtTaxiShortInfo4.Text = "   " + textOnScreen.PrepareTaxi;
            }
            else
            {
                if (requestCarPack.RequestCars.Count() > 0)
                    txtTaxiShortInfo1.Text = "   " + TaxiFunction.GetTaxiDescription(textOnScreen, requestCarPack.RequestCars[0], textOnScreen.PrepareTaxi, textOnScreen.TaxiInfoFormat,
                        requestCarPack.CustomerLatitude, requestCarPack.CustomerLongitude);
                if (requestCarPack.RequestCars.Count() > 1)
                    txtTaxiShortInfo2.Text = "   " + TaxiFunction.GetTaxiDescription(textOnScreen, requestCarPack.RequestCars[1], textOnScreen.PrepareTaxi, textOnScreen.TaxiInfoFormat,
                        requestCarPack.CustomerLatitude, requestCarPack.CustomerLongitude);
                if (requestCarPack.RequestCars.Count() > 2)
                    txtTaxiShortInfo3.Text = "   " + TaxiFunction.GetTaxiDescription(textOnScreen, requestCarPack.RequestCars[2], textOnScreen.PrepareTaxi, textOnScreen.TaxiInfoFormat,
                        requestCarPack.CustomerLatitude, requestCarPack.CustomerLongitude);
                if (requestCarPack.RequestCars.Count() > 3)
                    txtTaxiShortInfo4.Text = "   " + TaxiFunction.GetTaxiDescription(textOnScreen, requestCarPack.RequestCars[3], textOnScreen.PrepareTaxi, textOnScreen.TaxiInfoFormat,
                        requestCarPack.CustomerLatitude, requestCarPack.CustomerLongitude);
            }
        }

        #region In charge for Initila, GPS, Internet and Status Page.
        /// <summary>
        /// First-run setup. ObjectStatus shows the call form for the empty pack, then a worker
        /// finds a location provider and signs in. On completion the texts are refreshed and
        /// polling starts if the pack already has cars.
        /// </summary>
        void InitializePageGPS()
        {
            ObjectStatus();
            var progressDialog = ProgressDialog.Show(this, textOnScreen.PleaseWait, textOnScreen.CheckingAccount, true);
            var worker = new BackgroundWorker();

            worker.DoWork += (e, b) =>
            {
                InitializeLocation();
                // Sign-in needs a provider, so without one errorInitialize already holds the
                // message to open GPS.
                if (string.IsNullOrEmpty(_locationProvider))
                    return;
                InitializeInternet();
            };

            //Finish
            worker.RunWorkerCompleted += (e, b) =>
            {
                if (!string.IsNullOrEmpty(errorInitialize))
                {
                    // When the server's version does not match, pressing OK on the error dialog
                    // opens the Play Store listing before the activity finishes.
                    if (this.requestCarPack.ServiceVersion != null && !Helper.isMatchingServerVersion(this.requestCarPack.ServiceVersion))
                    {
                        Action openStorePage = () =>
                        {
                            var uri = global::Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.ObtaFen.TaxiMobile.Customer");
                            var intent = new Intent(Intent.ActionView, uri);
                            StartActivity(intent);
                        };
                        ShowMessageError(errorInitialize, openStorePage);
                    }
                    else
                        ShowMessageError(errorInitialize);
                }
                
                // The texts are reapplied here because sign-in may have switched
                // SelectThaiLanguage from the server's LanguageCode.
                SetInitialUI();
                txtPhoneNumber.Text = requestCarPack.CustomerPhoneNumber;
                ObjectStatus();
                UpdateTaxiStatus();

                progressDialog.Cancel();
            };

            worker.RunWorkerAsync();
        }
        #endregion

        void OnCreate_GPS()
        {
            InitializePageGPS();
        }
        /// <summary>
        /// Retries the provider lookup, for example after GPS has been turned on while the app was
        /// paused. Times and distances of 0 ask for every update.
        /// </summary>
        void OnResume_GPS()
        {
            InitializeLocation();
            if(!string.IsNullOrEmpty(_locationProvider))
            {
                _locationManager.RequestLocationUpdates(_locationProvider, 0, 0, this);
                global::Android.Util.Log.Debug(LogTag, "Listening for location updates using " + _locationProvider + ".");
            }
        }
        void OnPause_GPS()
        {
            // Unregisters this listener so that no location callbacks arrive while the activity is
            // paused.
            _locationManager.RemoveUpdates(this);
            global::Android.Util.Log.Debug(LogTag, "No longer listening for location updates.");
        }
        #endregion

        #region Mark in UI Event

        /// <summary>
        /// Checks the phone number, then requires a location fix, then asks for confirmation before
        /// SendRequestCar runs.
        /// </summary>
        private void btnCallTaxi_OnClick(object sender, EventArgs eventArgs)
        {
            if (!TaxiFunction.IsPhoneNumber(this.txtPhoneNumber.Text))
            {
                ShowMessage(textOnScreen.IncorrectPhoneNumber);
            }
            else
            {
                //For temporary testing
                if (this.txtPhoneNumber.Text == Helper.testPhoneNumber)
                {
                    _currentLocation = new Location(_locationProvider);
                    _currentLocation.Latitude = 18.857781;
                    _currentLocation.Longitude = 98.884885;
                }
                // Without a fix the user is told that the location is still being looked up, and
                // the listener is registered again.
                if (_currentLocation == null)
                {
                    ShowMessage(textOnScreen.FinidingLocation);
                    _locationManager.RequestLocationUpdates(_locationProvider, 0, 0, this);
                }
                else
                    ShowMessageAnswer(textOnScreen.CallTaxiConditionPopup, SendRequestCar, textOnScreen.OK, textOnScreen.NoCall);
            }
        }

        /// <summary>
        /// The slot buttons are numbered from 1 and RequestCars from 0, so slot 4 cancels index 3.
        /// </summary>
        private void btnTaxiDelete4_Click(object sender, EventArgs e)
        {
            CancelTaxi(3);
        }

        private void btnTaxiDelete3_Click(object sender, EventArgs e)
        {
            CancelTaxi(2);
        }

        private void btnTaxiDelete2_Click(object sender, EventArgs e)
        {
            CancelTaxi(1);
        }

        private void btnTaxiDelete1_Click(object sender, EventArgs e)
        {
            CancelTaxi(0);
        }

        /// <summary>
        /// As with the delete buttons, slot 4 opens RequestCars index 3.
        /// </summary>
        private void btnTaxiInfo4_Click(object sender, EventArgs e)
        {
            OpenTaxiInformation(3);
        }

        private void btnTaxiInfo3_Click(object sender, EventArgs e)
        {
            OpenTaxiInformation(2);
        }

        private void btnTaxiInfo2_Click(object sender, EventArgs e)
        {
            OpenTaxiInformation(1);
        }

        private void btnTaxiInfo1_Click(object sender, EventArgs e)
        {
            OpenTaxiInformation(0);
        }
        #endregion
        
        /// <summary>
        /// Writes one marker slot of the static position list. Empty coordinate strings parse as 0,
        /// and when IsShow is false the slot becomes (0,0), which CreatePictureTaxi hides for taxi
        /// slots.
        /// </summary>
        void SetItemLocation(int index, bool IsShow, string Latitude, string Longitude)
        {
            if(IsShow)
            {
                LocationForCustomIconMarkers[index].Latitude = double.Parse(string.IsNullOrEmpty(Latitude) ? "0" : Latitude);
                LocationForCustomIconMarkers[index].Longitude = double.Parse(string.IsNullOrEmpty(Longitude) ? "0" : Longitude);
            }
            else
                LocationForCustomIconMarkers[index] = new LatLng(0, 0);
            
        }

        #region Taxi Position to Map
        /// <summary>
        /// Adds the map fragment and tries to bind the map at once; OnResume_Map retries if it is
        /// not ready yet.
        /// </summary>
        public void OnCreate_Map()
        {
            InitMapFragment();
            SetupMapIfNeeded();
        }
        public void OnPause_Map()
        {
        }
        /// <summary>
        /// Binding may fail during OnCreate, so each resume calls SetupMapIfNeeded again.
        /// </summary>
        public void OnResume_Map()
        {
            if (SetupMapIfNeeded())
            {
            }
        }

        MapFragment _mapFragment;
        /// <summary>
        /// Five marker positions: index 0 is the customer and 1 to 4 are the taxis. The list is
        /// static, so it is shared by every instance of this activity in the process, and all five
        /// start at the same coordinates until requestCarPack is first assigned.
        /// </summary>
        static List<LatLng> LocationForCustomIconMarkers = new List<LatLng>(new[] 
        { 
            new LatLng(18.807781, 98.984885),
            new LatLng(18.807781, 98.984885),
            new LatLng(18.807781, 98.984885),
            new LatLng(18.807781, 98.984885),
            new LatLng(18.807781, 98.984885)
        });
            
        GoogleMap _map;
        /// <summary>
        /// Reuses the fragment tagged "map" if one exists, so the map is added to mapWithLocation
        /// only once.
        /// </summary>
        private void InitMapFragment()
        {
            _mapFragment = FragmentManager.FindFragmentByTag("map") as MapFragment;
            if (_mapFragment == null)
            {
                GoogleMapOptions mapOptions = new GoogleMapOptions()
                    .InvokeMapType(GoogleMap.MapTypeNormal)
                    .InvokeZoomControlsEnabled(false)
                    .InvokeCompassEnabled(true);


                FragmentTransaction fragTx = FragmentManager.BeginTransaction();
                _mapFragment = MapFragment.NewInstance(mapOptions);
                fragTx.Add(Resource.Id.mapWithLocation, _mapFragment, "map");
                fragTx.Commit();
            }
        }

        /// <summary>
        /// Returns true once the GoogleMap is available and draws the markers the first time. It
        /// returns false while the fragment's Map is still null, for example right after the
        /// asynchronous Commit.
        /// </summary>
        bool SetupMapIfNeeded()
        {
            if (_map == null)
            {
                _map = _mapFragment.Map;
                if (_map != null)
                {
                    UpdateTaxiPositionToMap();
                    AddInitialPolarBarToMap();
                    return true;
                }
                return false;
            }

            return true;
        }
        
        void AddInitialPolarBarToMap()
        {            
        }

        void MapOnMarkerClick(object sender, GoogleMap.MarkerClickEventArgs markerClickEventArgs)
        {
        }

        /// <summary>
        /// Creates or updates all five markers, then fits the camera around the visible ones.
        /// </summary>
        void UpdateTaxiPositionToMap()
        {
            #region Create Picture (Icon Marker)
            for (int i = 0; i < LocationForCustomIconMarkers.Count(); i++)
            {
                CreatePictureTaxi(i, LocationForCustomIconMarkers[i]);
            }
            // The camera is moved only when no info window is open, so a window the user is
            // reading is not moved out of view.
            if (_pictureDic.All(m => !m.Value.IsInfoWindowShown))
            {
                var countZoom = 0;
                LatLngBounds.Builder builder = new LatLngBounds.Builder();
                foreach (var item in _pictureDic)
                {
                    // Markers at latitude or longitude 0 are left out of the bounds, matching the
                    // (0,0) reset used for empty slots.
                    if (item.Value.Visible && item.Value.Position.Latitude != 0 && item.Value.Position.Longitude != 0)
                    {
                        builder.Include(item.Value.Position);
                        countZoom++;
                    }
                }
                // Without any usable marker the camera is left where it is.
                if (countZoom > 0)
                {
                    LatLngBounds bounds = builder.Build();
                    _map.AnimateCamera(getBoundsZoomLevel(bounds));
                }
            }
            #endregion
        }

        /// <summary>
        /// The first call for an index adds the marker: the customer icon for 0 and a taxi icon for
        /// the others, with only the customer shown at first. Later calls move, show or hide the
        /// existing marker.
        /// </summary>
        private void CreatePictureTaxi(int index, LatLng position)
        {
            if (!_pictureDic.ContainsKey(index))
            {
                BitmapDescriptor boundIconNewTaxi = null;
                if (index == 0)
                    boundIconNewTaxi = BitmapDescriptorFactory.FromResource(Resource.Drawable.TaxiOnMapCustomer);
                else
                    boundIconNewTaxi = BitmapDescriptorFactory.FromResource(Resource.Drawable.taxi4);
                var itemTaxi = new MarkerOptions().SetPosition(position).InvokeIcon(boundIconNewTaxi).Visible(index == 0);
                _pictureDic.Add(index, _map.AddMarker(itemTaxi));
            }
            else
            {
                //Position of customer
                if (index == 0)
                {
                    _pictureDic[index].Position = position;
                    _pictureDic[index].Title = textOnScreen.YourLocation;
                    _pictureDic[index].Visible = true;
                }
                else if (requestCarPack.RequestCars == null || requestCarPack.RequestCars.Count < index || position.Latitude == 0 || position.Longitude == 0)
                {
                    // A taxi marker is hidden when there are no cars, when RequestCars has fewer
                    // entries than index (index 3 needs at least three), or when a coordinate is
                    // 0.
                    _pictureDic[index].Visible = false;
                }
                else
                {
                    // The built-in my-location layer is turned off once any taxi marker is shown.
                    _mapFragment.Map.MyLocationEnabled = false;
                    _pictureDic[index].Visible = true;
                    _pictureDic[index].Position = position;

                    // The snippet is copied from the matching slot text, so it shows whatever
                    // ObjectStatus last wrote there.
                    if (index == 1)
                        _pictureDic[index].Snippet = txtTaxiShortInfo1.Text;
                    else if (index == 2)
                        _pictureDic[index].Snippet = txtTaxiShortInfo2.Text;
                    else if (index == 3)
                        _pictureDic[index].Snippet = txtTaxiShortInfo3.Text;
                    else if (index == 4)
                        _pictureDic[index].Snippet = txtTaxiShortInfo4.Text;

                    // Marker index is one above the RequestCars index, so marker 1 shows the plate
                    // of RequestCars[0].
                    _pictureDic[index].Title = requestCarPack.RequestCars[index - 1].CarLicensePlate;
                }
            }
        }

        /// <summary>
        /// Marker for each index of LocationForCustomIconMarkers: 0 for the customer and 1 to 4 for
        /// the taxis.
        /// </summary>
        private Dictionary<int, Marker> _pictureDic = new Dictionary<int, Marker>();
        
        /// <summary>
        /// Natural log of 2, used in zoom to turn logarithms into base 2.
        /// </summary>
        static double LN2 = 0.6931471805599453;
        /// <summary>
        /// Width and height in pixels of the whole Mercator world at zoom 0.
        /// </summary>
        static int WORLD_PX_HEIGHT = 256;
        static int WORLD_PX_WIDTH = 256;
        /// <summary>
        /// Upper limit for the zoom that getBoundsZoomLevel computes, applied before it subtracts
        /// one.
        /// </summary>
        static int ZOOM_MAX = 29;

        #endregion
    }
}

#pragma warning disable 1591

namespace TaxiMobile.Android.Customer {
	
	
	/// <summary>Resource designer class.</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public static void UpdateIdValues() {
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f080000
			public const int spinner_array = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int spinner_array_th = 2131230721;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int adSize = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int adSizes = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int adUnitId = 2130771970;
			
			// aapt resource value: 0x7f010004
			public const int cameraBearing = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int cameraTargetLat = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int cameraTargetLng = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int cameraTilt = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int cameraZoom = 2130771976;
			
			// aapt resource value: 0x7f010003
			public const int mapType = 2130771971;
			
			// aapt resource value: 0x7f010009
			public const int uiCompass = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int uiRotateGestures = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int uiScrollGestures = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int uiTiltGestures = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int uiZoomControls = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int uiZoomGestures = 2130771982;
			
			// aapt resource value: 0x7f01000f
			public const int useViewLifecycle = 2130771983;
			
			// aapt resource value: 0x7f010010
			public const int zOrderOnTop = 2130771984;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f050009
			public const int common_action_bar_splitter = 2131034121;
			
			// aapt resource value: 0x7f050000
			public const int common_signin_btn_dark_text_default = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int common_signin_btn_dark_text_disabled = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int common_signin_btn_dark_text_focused = 2131034115;
			
			// aapt resource value: 0x7f050001
			public const int common_signin_btn_dark_text_pressed = 2131034113;
			
			// aapt resource value: 0x7f050008
			public const int common_signin_btn_default_background = 2131034120;
			
			// aapt resource value: 0x7f050004
			public const int common_signin_btn_light_text_default = 2131034116;
			
			// aapt resource value: 0x7f050006
			public const int common_signin_btn_light_text_disabled = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int common_signin_btn_light_text_focused = 2131034119;
			
			// aapt resource value: 0x7f050005
			public const int common_signin_btn_light_text_pressed = 2131034117;
			
			// aapt resource value: 0x7f05000a
			public const int common_signin_btn_text_dark = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int common_signin_btn_text_light = 2131034123;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int bg = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int common_signin_btn_icon_dark = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int common_signin_btn_icon_disabled_dark = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int common_signin_btn_icon_disabled_focus_light = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int common_signin_btn_icon_disabled_light = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int common_signin_btn_icon_focus_dark = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int common_signin_btn_icon_focus_light = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int common_signin_btn_icon_light = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int common_signin_btn_icon_normal_dark = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int common_signin_btn_icon_normal_light = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int common_signin_btn_icon_pressed_dark = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int common_signin_btn_icon_pressed_light = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int common_signin_btn_text_dark = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int common_signin_btn_text_disabled_dark = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int common_signin_btn_text_disabled_focus_dark = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int common_signin_btn_text_disabled_focus_light = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int common_signin_btn_text_disabled_light = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int common_signin_btn_text_focus_dark = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int common_signin_btn_text_focus_light = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int common_signin_btn_text_light = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int common_signin_btn_text_normal_dark = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int common_signin_btn_text_normal_light = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int common_signin_btn_text_pressed_dark = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int common_signin_btn_text_pressed_light = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int finish = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int flag_thailand = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int flag_usa = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int ic_plusone_medium_off_client = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int ic_plusone_small_off_client = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int ic_plusone_standard_off_client = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int ic_plusone_tall_off_client = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int Icon = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int monkey = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int polarbear = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int remove = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int taxi4 = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int taxi_info = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int TaxiOnMapCustomer = 2130837542;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f090010
			public const int btnCallTaxi = 2131296272;
			
			// aapt resource value: 0x7f090012
			public const int btnTaxiDelete1 = 2131296274;
			
			// aapt resource value: 0x7f090016
			public const int btnTaxiDelete2 = 2131296278;
			
			// aapt resource value: 0x7f09001a
			public const int btnTaxiDelete3 = 2131296282;
			
			// aapt resource value: 0x7f09001e
			public const int btnTaxiDelete4 = 2131296286;
			
			// aapt resource value: 0x7f090013
			public const int btnTaxiInfo1 = 2131296275;
			
			// aapt resource value: 0x7f090017
			public const int btnTaxiInfo2 = 2131296279;
			
			// aapt resource value: 0x7f09001b
			public const int btnTaxiInfo3 = 2131296283;
			
			// aapt resource value: 0x7f09001f
			public const int btnTaxiInfo4 = 2131296287;
			
			// aapt resource value: 0x7f090007
			public const int btnThai = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int btnUsa = 2131296264;
			
			// aapt resource value: 0x7f09000f
			public const int lblNumberOfCar = 2131296271;
			
			// aapt resource value: 0x7f090000
			public const int hybrid = 2131296256;
			
			// aapt resource value: 0x7f09000c
			public const int lblPhoneNumber = 2131296268;
			
			// aapt resource value: 0x7f09000e
			public const int llCallTaxi = 2131296270;
			
			// aapt resource value: 0x7f09000b
			public const int llCustomerinfo = 2131296267;
			
			// aapt resource value: 0x7f090006
			public const int llHeaderStatus = 2131296262;
			
			// aapt resource value: 0x7f090011
			public const int llTaxiInfo1 = 2131296273;
			
			// aapt resource value: 0x7f090015
			public const int llTaxiInfo2 = 2131296277;
			
			// aapt resource value: 0x7f090019
			public const int llTaxiInfo3 = 2131296281;
			
			// aapt resource value: 0x7f09001d
			public const int llTaxiInfo4 = 2131296285;
			
			// aapt resource value: 0x7f090005
			public const int mainPage = 2131296261;
			
			// aapt resource value: 0x7f090023
			public const int mapWithLocation = 2131296291;
			
			// aapt resource value: 0x7f090001
			public const int none = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int normal = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int satellite = 2131296259;
			
			// aapt resource value: 0x7f090025
			public const int simpleSpinnerTextView = 2131296293;
			
			// aapt resource value: 0x7f090004
			public const int terrain = 2131296260;
			
			// aapt resource value: 0x7f090021
			public const int textView1 = 2131296289;
			
			// aapt resource value: 0x7f090022
			public const int txt1 = 2131296290;
			
			// aapt resource value: 0x7f090009
			public const int txtHeaderInfo = 2131296265;
			
			// aapt resource value: 0x7f09000a
			public const int txtLocation = 2131296266;
			
			// aapt resource value: 0x7f09000d
			public const int txtPhoneNumber = 2131296269;
			
			// aapt resource value: 0x7f090014
			public const int txtTaxiShortInfo1 = 2131296276;
			
			// aapt resource value: 0x7f090018
			public const int txtTaxiShortInfo2 = 2131296280;
			
			// aapt resource value: 0x7f09001c
			public const int txtTaxiShortInfo3 = 2131296284;
			
			// aapt resource value: 0x7f090020
			public const int txtTaxiShortInfo4 = 2131296288;
			
			// aapt resource value: 0x7f090024
			public const int webView1 = 2131296292;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f070000
			public const int google_play_services_version = 2131165184;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int CallTaxi = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int ModalTaxiDescription = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int SpinnerItemCustomerDropDownCallTaxi = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int SpinnerItemCustomerCallTaxi = 2130903043;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Layout() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f040000
			public const int Notification = 2130968576;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Raw() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f060020
			public const int activity_description_axml = 2131099680;
			
			// aapt resource value: 0x7f060022
			public const int activity_description_mapwithmarkers = 2131099682;
			
			// aapt resource value: 0x7f060024
			public const int activity_description_mapwithoverlays = 2131099684;
			
			// aapt resource value: 0x7f06001f
			public const int activity_label_axml = 2131099679;
			
			// aapt resource value: 0x7f060021
			public const int activity_label_mapwithmarkers = 2131099681;
			
			// aapt resource value: 0x7f060023
			public const int activity_label_mapwithoverlays = 2131099683;
			
			// aapt resource value: 0x7f06001b
			public const int app_name = 2131099675;
			
			// aapt resource value: 0x7f060015
			public const int auth_client_needs_enabling_title = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int auth_client_needs_installation_title = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int auth_client_needs_update_title = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int auth_client_play_services_err_notification_msg = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int auth_client_requested_by_msg = 2131099673;
			
			// aapt resource value: 0x7f060014
			public const int auth_client_using_bad_version_title = 2131099668;
			
			// aapt resource value: 0x7f060025
			public const int car_promptEn = 2131099685;
			
			// aapt resource value: 0x7f060006
			public const int common_google_play_services_enable_button = 2131099654;
			
			// aapt resource value: 0x7f060005
			public const int common_google_play_services_enable_text = 2131099653;
			
			// aapt resource value: 0x7f060004
			public const int common_google_play_services_enable_title = 2131099652;
			
			// aapt resource value: 0x7f060003
			public const int common_google_play_services_install_button = 2131099651;
			
			// aapt resource value: 0x7f060001
			public const int common_google_play_services_install_text_phone = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int common_google_play_services_install_text_tablet = 2131099650;
			
			// aapt resource value: 0x7f060000
			public const int common_google_play_services_install_title = 2131099648;
			
			// aapt resource value: 0x7f06000c
			public const int common_google_play_services_invalid_account_text = 2131099660;
			
			// aapt resource value: 0x7f06000b
			public const int common_google_play_services_invalid_account_title = 2131099659;
			
			// aapt resource value: 0x7f06000a
			public const int common_google_play_services_network_error_text = 2131099658;
			
			// aapt resource value: 0x7f060009
			public const int common_google_play_services_network_error_title = 2131099657;
			
			// aapt resource value: 0x7f06000d
			public const int common_google_play_services_unknown_issue = 2131099661;
			
			// aapt resource value: 0x7f060010
			public const int common_google_play_services_unsupported_date_text = 2131099664;
			
			// aapt resource value: 0x7f06000f
			public const int common_google_play_services_unsupported_text = 2131099663;
			
			// aapt resource value: 0x7f06000e
			public const int common_google_play_services_unsupported_title = 2131099662;
			
			// aapt resource value: 0x7f060011
			public const int common_google_play_services_update_button = 2131099665;
			
			// aapt resource value: 0x7f060008
			public const int common_google_play_services_update_text = 2131099656;
			
			// aapt resource value: 0x7f060007
			public const int common_google_play_services_update_title = 2131099655;
			
			// aapt resource value: 0x7f060012
			public const int common_signin_button_text = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int common_signin_button_text_long = 2131099667;
			
			// aapt resource value: 0x7f06001a
			public const int location_client_powered_by_google = 2131099674;
			
			// aapt resource value: 0x7f06001c
			public const int mapsAppText = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public const int mapsAppTextDescription = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public const int streetViewText = 2131099678;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private String() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] AdsAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970};
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] MapAttrs = new int[] {
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984};
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 6
			public const int MapAttrs_uiCompass = 6;
			
			// aapt resource value: 7
			public const int MapAttrs_uiRotateGestures = 7;
			
			// aapt resource value: 8
			public const int MapAttrs_uiScrollGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiTiltGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiZoomControls = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomGestures = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_useViewLifecycle = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_zOrderOnTop = 13;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591

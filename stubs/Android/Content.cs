// Stand-in for Android.Content, Android.Content.PM, Android.OS, Android.Runtime, Android.Net, Android.Util, Android.Graphics and Android.Media.
namespace Android.Content
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.OS;

    public class Context
    {
        public const string VibratorService = "vibrator";
        public const string LocationService = "location";

        /// <summary>
        /// Returns the same object, where on Android the application context is the app's single
        /// Application object, not the activity.
        /// </summary>
        public Context ApplicationContext { get { return this; } }

        public object GetSystemService(string name)
        {
            Device.AwaitLaunch();
            if (name == VibratorService) return new Vibrator();
            if (name == LocationService) return Device.LocationManager;
            return null;
        }
    }

    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryHome = "android.intent.category.HOME";

        private readonly List<string> categories = new List<string>();

        public Intent(string action) : this(action, null) { }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public override string ToString()
        {
            return Action + (Data == null ? "" : " " + Data) + string.Concat(categories.Select(c => " " + c));
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which)
        {
            Which = which;
        }

        /// <summary>-1 positive, -2 negative, -3 neutral button.</summary>
        public int Which { get; private set; }
    }
}

namespace Android.Content.PM
{
    using System;

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Build
    {
        /// <summary>
        /// Fixed values, where Android reports the device's own.
        /// </summary>
        public static readonly string Manufacturer = "StandIn";
        public static readonly string Model = "TaxiPhone";
        public static readonly string Serial = "SN0001";
    }

    public class Vibrator
    {
        /// <summary>The stand-in phone has no motor: nothing shakes.</summary>
        public void Vibrate(long milliseconds)
        {
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>The app's resource ids are fixed here: nothing to update.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string uriString;

        private Uri(string uriString)
        {
            this.uriString = uriString;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return uriString;
        }
    }
}

namespace Android.Util
{
    using System;

    /// <summary>The phone's log goes to standard error.</summary>
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            Console.Error.WriteLine("D/" + tag + ": " + msg);
            // Returns 0, where Android's Log.d returns the number of bytes written.
            return 0;
        }

        public static int Debug(string tag, string format, params object[] args)
        {
            return Debug(tag, string.Format(format, args));
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        public int R { get; private set; }
        public int G { get; private set; }
        public int B { get; private set; }

        public static Color Salmon { get { return new Color(250, 128, 114); } }
        public static Color YellowGreen { get { return new Color(154, 205, 50); } }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", R, G, B);
        }
    }
}

namespace Android.Media
{
    using Android.App;
    using Android.Content;

    public class MediaPlayer
    {
        private MediaPlayer(string file)
        {
            File = file;
        }

        public string File { get; private set; }
        public bool IsPlaying { get; private set; }

        public static MediaPlayer Create(Context context, int resid)
        {
            // Throws when the file is missing, where Android's MediaPlayer.create returns null on
            // failure.
            return new MediaPlayer(AppResources.File(context, "raw", "Raw", resid));
        }

        /// <summary>The stand-in phone has no speaker: the sound only counts as playing.</summary>
        public void Start()
        {
            IsPlaying = true;
        }
    }
}

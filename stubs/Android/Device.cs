// Stand-in for the phone: runs the app's activity on one UI thread and takes commands a line at a time.
namespace Android.App
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using Android.Content;
    using Android.Gms.Maps;
    using Android.Locations;
    using Android.Views;
    using Android.Widget;

    public static class Device
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private static readonly List<Dialog> dialogs = new List<Dialog>();
        private static readonly List<Intent> intents = new List<Intent>();
        private static readonly LocationManager locationManager = new LocationManager();
        private static readonly ManualResetEventSlim launched = new ManualResetEventSlim(true);
        private static Thread uiThread;

        /// <summary>Where dialogs, intents and errors are printed as they happen, and the screen on `screen`.</summary>
        public static TextWriter Out { get; set; }
        public static Activity Activity { get; private set; }
        public static LocationManager LocationManager { get { return locationManager; } }

        static Device()
        {
            Out = Console.Out;
        }

        /// <summary>Starts the activity, then runs the commands of standard input until quit, its end or Finish().</summary>
        public static void Run(Activity activity)
        {
            Start(activity);
            string line;
            while (!Activity.IsFinishing && (line = Console.ReadLine()) != null && Execute(line)) { }
            if (Activity.IsFinishing) Out.WriteLine("finished");
        }

        /// <summary>On the one UI thread of the process: OnCreate(null), then OnResume().</summary>
        public static void Start(Activity activity)
        {
            Activity = activity;
            if (uiThread == null)
            {
                uiThread = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new UiContext());
                    foreach (var action in queue.GetConsumingEnumerable())
                        Try(action);
                }) { IsBackground = true, Name = "UI" };
                uiThread.Start();
            }
            launched.Reset();
            Send(() =>
            {
                activity.PerformCreate();
                activity.PerformResume();
            });
            launched.Set();
        }

        internal static bool OnUiThread
        {
            // Before Start, every thread counts as the UI thread, while on Android only the
            // process's main thread does.
            get { return uiThread == null || Thread.CurrentThread == uiThread; }
        }

        /// <summary>On a phone a launch's create and resume run before a worker started in OnCreate gets through to a system service:
        /// here such a worker waits for the launch, so that this order is certain.</summary>
        internal static void AwaitLaunch()
        {
            if (!OnUiThread) launched.Wait();
        }

        /// <summary>Runs one command; false on quit or once the activity is finishing. Before Start, a gps fix becomes the last known one.</summary>
        public static bool Execute(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    Try(() => Thread.Sleep(TimeSpan.FromSeconds(double.Parse(words[1], CultureInfo.InvariantCulture))));
                    break;
                case "screen":
                    Out.Write(Screen());
                    break;
                case "relaunch": // the system finishes the activity, and the launcher creates it anew in the same process
                    var finished = Activity;
                    Send(() =>
                    {
                        finished.Finish();
                        finished.PerformPause();
                        finished.PerformDestroy();
                    });
                    Start((Activity)Activator.CreateInstance(finished.GetType()));
                    break;
                default:
                    Send(() => Command(words));
                    break;
            }
            return Activity == null || !Activity.IsFinishing;
        }

        private static void Command(string[] words)
        {
            switch (words[0])
            {
                case "type":
                    ((TextView)View(words[1])).Text = words.Length > 2 ? words[2] : "";
                    break;
                case "tap":
                    var view = View(words[1]);
                    if (!view.IsShown || !view.Enabled) throw new InvalidOperationException(words[1] + " is not visible and enabled");
                    view.PerformClick();
                    break;
                case "select":
                    ((Spinner)View(words[1])).SetSelection(int.Parse(words[2]));
                    break;
                case "press":
                    var text = string.Join(" ", words.Skip(1));
                    var dialog = OpenDialogs().OfType<AlertDialog>().LastOrDefault(d => d.HasButton(text));
                    if (dialog == null) throw new InvalidOperationException("No open dialog has a button " + text);
                    dialog.Press(text);
                    break;
                case "gps":
                    locationManager.SetFix(double.Parse(words[1], CultureInfo.InvariantCulture), double.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "back":
                    var newest = OpenDialogs().LastOrDefault();
                    if (newest != null) newest.Cancel();
                    else Activity.OnBackPressed();
                    break;
                case "pause":
                    Activity.PerformPause();
                    break;
                case "resume":
                    Activity.PerformResume();
                    break;
                default:
                    throw new InvalidOperationException("Unknown command " + words[0]);
            }
        }

        private static View View(string name)
        {
            var view = Activity.FindViewById<View>(AppResources.Id(Activity, name));
            if (view == null) throw new InvalidOperationException("No view " + name + " on the screen");
            return view;
        }

        /// <summary>The views with an id, open dialogs, visible markers with the camera, and started intents.</summary>
        public static string Screen()
        {
            var screen = new StringBuilder();
            Send(() =>
            {
                AppendViews(screen, Activity.ContentView, "");
                foreach (var dialog in OpenDialogs())
                {
                    screen.AppendLine("dialog " + dialog.Describe());
                    var alert = dialog as AlertDialog;
                    if (alert != null && alert.View != null) AppendViews(screen, alert.View, "  ");
                }
                foreach (var map in Activity.FragmentManager.Fragments.Values.OfType<MapFragment>().Select(f => f.Map))
                {
                    foreach (var marker in map.Markers.Where(m => m.Visible))
                        screen.AppendLine("marker " + Quote(marker.Title) + " " + marker.Position + " " + Quote(marker.Snippet));
                    if (map.Camera != null) screen.AppendLine("camera " + map.Camera);
                }
                lock (intents)
                    foreach (var intent in intents)
                        screen.AppendLine("intent " + intent);
            });
            return screen.ToString();
        }

        private static void AppendViews(StringBuilder screen, View root, string indent)
        {
            if (root == null) return;
            foreach (var view in root.Tree().Where(v => v.Id != 0))
                screen.AppendLine(string.Format("{0}{1,-18} {2,-12} {3,-7} {4,-8} {5}", indent, AppResources.Name(Activity, "Id", view.Id), view.GetType().Name,
                    view.Visibility == ViewStates.Visible ? "visible" : "gone", view.Enabled ? "enabled" : "disabled", view.Describe()).TrimEnd());
        }

        internal static string Quote(string text)
        {
            return text == null ? "\"\"" : "\"" + text.Replace("\n", "\\n") + "\"";
        }

        private static Dialog[] OpenDialogs()
        {
            lock (dialogs)
                return dialogs.ToArray();
        }

        internal static void Opened(Dialog dialog)
        {
            lock (dialogs)
                dialogs.Add(dialog);
            Out.WriteLine("dialog " + dialog.Describe());
        }

        internal static void Closed(Dialog dialog)
        {
            lock (dialogs)
                dialogs.Remove(dialog);
        }

        internal static void Started(Intent intent)
        {
            lock (intents)
                intents.Add(intent);
            Out.WriteLine("intent " + intent);
        }

        internal static void Post(Action action)
        {
            queue.Add(action);
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        internal static void Send(Action action)
        {
            if (OnUiThread)
            {
                action();
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { Try(action); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
        }

        /// <summary>
        /// An exception from queued or sent work is printed as an error line and the UI thread goes
        /// on, while on Android an uncaught exception there ends the app.
        /// </summary>
        private static void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Out.WriteLine("error " + ex.Message);
            }
        }

        /// <summary>Hands BackgroundWorker's completions and other posts back to the UI thread.</summary>
        private class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                queue.Add(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                Device.Send(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }

    /// <summary>The app's resources: an id is named through its Resource class, the file read from Resources/ in its output.</summary>
    internal static class AppResources
    {
        public static string Folder(Context context, string folder)
        {
            return Path.Combine(Path.GetDirectoryName(context.GetType().Assembly.Location), "Resources", folder);
        }

        public static string Name(Context context, string kind, int id)
        {
            var field = Fields(context, kind).FirstOrDefault(f => (int)f.GetRawConstantValue() == id);
            if (field == null) throw new ArgumentException("No " + kind + " resource 0x" + id.ToString("x"));
            return field.Name;
        }

        public static int Id(Context context, string name)
        {
            var field = Fields(context, "Id").FirstOrDefault(f => f.Name == name);
            if (field == null) throw new ArgumentException("No Resource.Id." + name);
            return (int)field.GetRawConstantValue();
        }

        public static string File(Context context, string folder, string kind, int id)
        {
            var name = Name(context, kind, id);
            var directory = Folder(context, folder);
            var file = Directory.Exists(directory) ? Directory.GetFiles(directory, name + ".*").FirstOrDefault() : null;
            if (file == null) throw new FileNotFoundException("Missing resource " + folder + "/" + name);
            return file;
        }

        private static IEnumerable<FieldInfo> Fields(Context context, string kind)
        {
            var type = context.GetType();
            var resource = type.Assembly.GetType(type.Namespace + ".Resource+" + kind);
            if (resource == null) throw new ArgumentException("No Resource." + kind + " in " + type.Namespace);
            return resource.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral);
        }
    }
}

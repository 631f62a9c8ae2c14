// Stand-in for Android.App: the activity, its dialogs and fragments.
namespace Android.App
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        private readonly FragmentManager fragmentManager;

        public Activity()
        {
            fragmentManager = new FragmentManager(this);
        }

        internal View ContentView { get; private set; }
        public bool IsFinishing { get; private set; }
        public FragmentManager FragmentManager { get { return fragmentManager; } }
        public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        internal void PerformCreate() { OnCreate(null); }
        internal void PerformResume() { OnResume(); }
        internal void PerformPause() { OnPause(); }
        internal void PerformDestroy() { OnDestroy(); }

        public void SetContentView(int layoutResID)
        {
            ContentView = LayoutInflater.Inflate(layoutResID, null);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView == null ? null : ContentView.FindViewById<T>(id);
        }

        public void StartActivity(Intent intent)
        {
            // Only records and prints the intent, where Android starts the matching activity.
            Device.Started(intent);
        }

        public void RunOnUiThread(Action action)
        {
            // Always queued, even on the UI thread, where Android's RunOnUiThread runs the action
            // at once.
            Device.Post(action);
        }

        public void Finish()
        {
            // Only marks the activity as finishing, where on Android OnPause and OnDestroy then
            // follow.
            IsFinishing = true;
        }
    }

    public class Dialog
    {
        /// <summary>As on a phone, a dialog can only be made on the UI thread.</summary>
        public Dialog(Context context)
        {
            if (!Device.OnUiThread) throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()");
            Context = context;
        }

        public Context Context { get; private set; }
        public bool IsShowing { get; private set; }

        public void Show()
        {
            IsShowing = true;
            Device.Opened(this);
        }

        public void Cancel()
        {
            Dismiss();
        }

        public void Dismiss()
        {
            IsShowing = false;
            Device.Closed(this);
        }

        internal virtual string Describe()
        {
            return "";
        }
    }

    public class AlertDialog : Dialog
    {
        internal readonly List<Tuple<string, int, EventHandler<DialogClickEventArgs>>> Buttons = new List<Tuple<string, int, EventHandler<DialogClickEventArgs>>>();

        protected internal AlertDialog(Context context) : base(context) { }

        internal string Title { get; set; }
        internal string Message { get; set; }
        internal View View { get; set; }

        /// <summary>A dialog shows no options menu here, so there is none to close.</summary>
        public void CloseOptionsMenu()
        {
        }

        internal bool HasButton(string text)
        {
            return Buttons.Any(b => b.Item1 == text);
        }

        /// <summary>The button closes the dialog, then its handler gets the dialog as sender.</summary>
        internal void Press(string text)
        {
            var button = Buttons.First(b => b.Item1 == text);
            // Dismisses before the handler runs, while Android runs the click handler first and
            // dismisses afterwards.
            Dismiss();
            if (button.Item3 != null) button.Item3(this, new DialogClickEventArgs(button.Item2));
        }

        internal override string Describe()
        {
            return (Title == null ? "" : Device.Quote(Title) + " ") + Device.Quote(Message) + string.Concat(Buttons.Select(b => " [" + b.Item1 + "]"));
        }

        public class Builder
        {
            private readonly Context context;
            private readonly List<Tuple<string, int, EventHandler<DialogClickEventArgs>>> buttons = new List<Tuple<string, int, EventHandler<DialogClickEventArgs>>>();
            private string message;
            private View view;

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                this.view = view;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(text, -1, handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(text, -2, handler);
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(text, -3, handler);
            }

            private Builder SetButton(string text, int which, EventHandler<DialogClickEventArgs> handler)
            {
                buttons.RemoveAll(b => b.Item2 == which);
                buttons.Add(Tuple.Create(text, which, handler));
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context) { Message = message, View = view };
                dialog.Buttons.AddRange(buttons.OrderBy(b => -b.Item2));
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        private ProgressDialog(Context context) : base(context) { }

        /// <summary>
        /// indeterminate is ignored here, while Android's ProgressDialog sets its progress bar with
        /// it.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = new ProgressDialog(context) { Title = title, Message = message };
            dialog.Show();
            return dialog;
        }
    }

    public class Fragment
    {
        public Activity Activity { get; internal set; }
    }

    public class DialogFragment : Fragment
    {
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(Activity);
        }
    }

    public class FragmentManager
    {
        private readonly Activity activity;
        internal readonly Dictionary<string, Fragment> Fragments = new Dictionary<string, Fragment>();

        internal FragmentManager(Activity activity)
        {
            this.activity = activity;
        }

        public Fragment FindFragmentByTag(string tag)
        {
            Fragment fragment;
            return Fragments.TryGetValue(tag, out fragment) ? fragment : null;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(activity);
        }
    }

    public class FragmentTransaction
    {
        private readonly Activity activity;
        private readonly List<Tuple<string, Fragment>> added = new List<Tuple<string, Fragment>>();

        internal FragmentTransaction(Activity activity)
        {
            this.activity = activity;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            // Throws at Add, where Android reports a missing container only when the transaction
            // is carried out.
            if (activity.FindViewById<View>(containerViewId) == null)
                throw new ArgumentException("No view found for id 0x" + containerViewId.ToString("x") + " for fragment " + tag);
            added.Add(Tuple.Create(tag, fragment));
            return this;
        }

        /// <summary>
        /// Takes effect at once and returns how many fragments were added. Android's Commit is
        /// instead scheduled on the main thread and returns a back-stack id or a negative number.
        /// </summary>
        public int Commit()
        {
            foreach (var item in added)
            {
                item.Item2.Activity = activity;
                activity.FragmentManager.Fragments[item.Item1] = item.Item2;
            }
            return added.Count;
        }
    }
}

// Stand-in for Android.Views, Android.Widget and Android.Webkit: views built from the app's layout files; nothing is drawn.
namespace Android.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Android.App;
    using Android.Content;

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class View
    {
        public View(Context context)
        {
            Context = context;
            Visibility = ViewStates.Visible;
            Enabled = true;
        }

        public Context Context { get; private set; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; }
        public ViewGroup Parent { get; internal set; }

        /// <summary>Every view is laid out over the stand-in phone's whole 480 x 800 screen.</summary>
        public int Width { get { return 480; } }
        public int Height { get { return 800; } }

        public event EventHandler Click;

        public bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public View FindViewById(int id)
        {
            return Tree().FirstOrDefault(v => v.Id == id && id != 0);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        internal bool IsShown
        {
            get { return Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown); }
        }

        internal virtual IEnumerable<View> Tree()
        {
            yield return this;
        }

        /// <summary>What the view shows: its text, spinner item or web address.</summary>
        internal virtual string Describe()
        {
            return "";
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            // A child that already has a parent is taken over here and stays in the old group's
            // list as well, unlike Android, which throws IllegalStateException.
            child.Parent = this;
            children.Add(child);
        }

        internal override IEnumerable<View> Tree()
        {
            return new[] { this }.Concat(children.SelectMany(c => c.Tree()));
        }
    }

    public class LayoutInflater
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>Builds the views of layout/NAME: element name = view type, android:id="@+id/X" = Resource.Id.X.</summary>
        public View Inflate(int resource, ViewGroup root)
        {
            var view = Build(XDocument.Load(AppResources.File(context, "layout", "Layout", resource)).Root);
            if (root != null) root.AddView(view);
            // With a root given, the inflated view is still returned here, while Android returns
            // the root itself when it attaches the layout.
            return view;
        }

        private View Build(XElement element)
        {
            // Only element names equal to the simple name of a View type in this assembly are
            // built. A dotted class name therefore throws here, and merge or include get no
            // special handling, though Android handles all three.
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
            if (type == null) throw new InvalidOperationException("Unknown view " + element.Name.LocalName);
            var view = (View)Activator.CreateInstance(type, context);
            // Only android:id is read here; attributes such as android:text or android:visibility
            // are ignored, where Android would apply them.
            var id = (string)element.Attribute(android + "id");
            if (id != null) view.Id = AppResources.Id(context, id.Substring(id.IndexOf('/') + 1));
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child));
            return view;
        }
    }
}

namespace Android.Widget
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Views;

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; }
        public Color TextColor { get; private set; }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        internal override string Describe()
        {
            return Device.Quote(Text);
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class Spinner : View
    {
        private ArrayAdapter adapter;

        public Spinner(Context context) : base(context) { }

        public ArrayAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                SelectedItemPosition = adapter == null || adapter.Count == 0 ? -1 : 0;
            }
        }

        public int SelectedItemPosition { get; private set; }

        public void SetSelection(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count)
                throw new ArgumentOutOfRangeException("position", "No item " + position + " in the spinner");
            SelectedItemPosition = position;
        }

        internal override string Describe()
        {
            return SelectedItemPosition < 0 ? "" : Device.Quote(adapter.Items[SelectedItemPosition]);
        }
    }

    public class ArrayAdapter
    {
        private readonly Context context;

        private ArrayAdapter(Context context, IList<string> items)
        {
            this.context = context;
            Items = items;
        }

        public IList<string> Items { get; private set; }
        public int Count { get { return Items.Count; } }

        /// <summary>The items of the string-array in Resources/values/*.xml; the item layout must exist.</summary>
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
        {
            AppResources.File(context, "layout", "Layout", textViewResId);
            var name = AppResources.Name(context, "Array", textArrayResId);
            var array = Directory.GetFiles(AppResources.Folder(context, "values"), "*.xml").SelectMany(f => XDocument.Load(f).Root.Elements("string-array"))
                                 .FirstOrDefault(a => (string)a.Attribute("name") == name);
            if (array == null) throw new FileNotFoundException("No string-array " + name + " in Resources/values");
            return new ArrayAdapter(context, array.Elements("item").Select(i => i.Value).ToList());
        }

        public void SetDropDownViewResource(int resource)
        {
            // This only checks that the layout file exists and keeps nothing, unlike Android,
            // which uses it to build the drop-down rows.
            AppResources.File(context, "layout", "Layout", resource);
        }
    }
}

namespace Android.Webkit
{
    using Android.App;
    using Android.Content;
    using Android.Views;

    /// <summary>Records the address it is given; nothing is fetched.</summary>
    public class WebView : View
    {
        public WebView(Context context) : base(context) { }

        public string Url { get; private set; }

        public void LoadUrl(string url)
        {
            Url = url;
        }

        internal override string Describe()
        {
            return Url ?? "";
        }
    }
}

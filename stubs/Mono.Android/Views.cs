// Stand-in for Android.Views: the view tree, the layout inflater and the window. Nothing is measured
// or drawn; a layout's XML is read from the app's embedded Resources/layout/NAME.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    /// <summary>
    /// Inflation builds a view tree from layout XML by matching element names to the widget and
    /// view types here.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum StatusBarVisibility
    {
    }

    [Flags]
    public enum SystemUiFlags
    {
        LightStatusBar = 8192
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams(int width, int height) : base(width, height)
        {
        }
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public StatusBarVisibility SystemUiVisibility { get; set; }

        /// <summary>Nothing is laid out: every view stands at the top of its parent.</summary>
        public int Top => 0;

        public event EventHandler Click;

        public void RequestLayout()
        {
        }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public void AddView(View child)
        {
            // There is no check that the child already has a parent, unlike Android, which throws
            // IllegalStateException in that case.
            child.Parent = this;
            children.Add(child);
        }

        public void RemoveAllViews() => children.Clear();

        internal override View Find(int id) => base.Find(id) ?? children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                // The height is dropped, unlike Android, whose LayoutParams keeps it.
                Width = width;
            }

            public int Width { get; set; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";
        private readonly Context context;

        public LayoutInflater(Context context)
        {
            this.context = context;
        }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = Create(App.Host.LayoutXml(resource).Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View Create(XElement element)
        {
            // Only simple names of types in this assembly are found; Android also inflates custom
            // views named by their full class name.
            Type type = typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName)
                ?? typeof(View).Assembly.GetType("Android.Views." + element.Name.LocalName)
                ?? throw new InvalidOperationException("Unknown view " + element.Name.LocalName);
            var view = (View)Activator.CreateInstance(type, context);
            string id = (string)element.Attribute(Android + "id");
            if (id != null)
            {
                view.Id = App.Host.ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
            }
            if (view is Widget.TextView textView)
            {
                textView.Text = (string)element.Attribute(Android + "text") ?? string.Empty;
            }
            string visibility = (string)element.Attribute(Android + "visibility");
            if (visibility != null)
            {
                view.Visibility = Enum.Parse<ViewStates>(visibility, ignoreCase: true);
            }
            foreach (XElement child in element.Elements())
            {
                ((ViewGroup)view).AddView(Create(child));
            }
            return view;
        }
    }

    public class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            DecorView = new ViewGroup(context);
        }

        public ViewGroup DecorView { get; }

        // Nothing is drawn: colours, features and sizes of a window change nothing on the device.
        public void SetStatusBarColor(Color color)
        {
        }

        public bool RequestFeature(WindowFeatures featureId) => true;

        public void SetBackgroundDrawable(Drawable drawable)
        {
        }

        public void SetLayout(int width, int height)
        {
        }
    }
}

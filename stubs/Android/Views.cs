// Android stand-in (stubs/Android): Android.Views and the pieces beside it as the app calls them.
// Views are inflated from the app's layout files; nothing is measured or animated.
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Stub;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context) { }

        public event EventHandler? Click;
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        /// <summary>
        /// Always 0 in this stub, because nothing is measured; on Android it is the view's laid-out
        /// height in pixels.
        /// </summary>
        public int Height => 0;
        public Drawable? Background { get; private set; } = new();
        /// <summary>
        /// Always null in this stub; on Android a view attached to a window returns that window's
        /// token.
        /// </summary>
        public object? WindowToken => null;
        internal ViewGroup? Parent { get; private set; }
        /// <summary>What the text screen shows of this view, or null for nothing.</summary>
        internal virtual string? State => null;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public void SetBackgroundDrawable(Drawable? d) => Background = d;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        /// <summary>
        /// The animation is ignored in this stub, while Android runs it on the view.
        /// </summary>
        public void StartAnimation(Animations.Animation animation) { }

        internal virtual View? Find(int id) => Id == id ? this : null;

        /// <summary>Creates the views that the layout's elements name, with their id, text, visibility and max.</summary>
        public static View Inflate(Context context, int resource, ViewGroup? root) => Create(context, XElement.Load(Resources.File(context, "Layout", "layout", resource)));

        static View Create(Context context, XElement element)
        {
            var name = element.Name.LocalName;
            var type = typeof(View).Assembly.GetType(name.Contains('.') ? name : "Android.Widget." + name, true, true)!;
            var view = (View)Activator.CreateInstance(type, context)!;
            foreach (var attribute in element.Attributes().Where(a => a.Name.Namespace == Device.AndroidNs))
            {
                switch (attribute.Name.LocalName)
                {
                    case "id": view.Id = Resources.Id(context, attribute.Value.Split('/')[1]); break;
                    case "text": ((Widget.TextView)view).Text = attribute.Value; break;
                    case "visibility": view.Visibility = Enum.Parse<ViewStates>(attribute.Value, true); break;
                    case "max": ((Widget.ProgressBar)view).Max = int.Parse(attribute.Value); break;
                }
            }
            foreach (var child in element.Elements())
            {
                var childView = Create(context, child);
                childView.Parent = (ViewGroup)view;
                childView.Parent.Children.Add(childView);
            }
            return view;
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new();

        public ViewGroup(Context context) : base(context) { }

        internal override View? Find(int id) => base.Find(id) ?? Children.Select(child => child.Find(id)).FirstOrDefault(view => view != null);
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        Center = 17
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>The stand-in has no soft keyboard to hide.</summary>
        public bool HideSoftInputFromWindow(object? windowToken, int flags) => false;
    }
}

namespace Android.Transitions
{
    public class TransitionManager
    {
        /// <summary>
        /// Does nothing in this stub; on Android it animates the layout changes made under the
        /// scene root.
        /// </summary>
        public static void BeginDelayedTransition(Views.ViewGroup sceneRoot) { }
    }
}

// Android stand-in (stubs/Android): Android.Content as the app calls it. The app's resources and
// assets are read from the files that its build copies beside it, as a phone reads them from the APK.
using System.Reflection;
using Android.Content.Res;
using Android.Stub;
using Android.Views.InputMethods;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string ClipboardService = "clipboard";

        public AssetManager Assets { get; } = new();

        /// <summary>
        /// Only these two services are known here, and each call gives a new InputMethodManager;
        /// Android serves many more names.
        /// </summary>
        public Java.Lang.Object? GetSystemService(string name) => name switch
        {
            InputMethodService => new InputMethodManager(),
            ClipboardService => Device.Clipboard,
            _ => null
        };
    }

    public class Intent : Java.Lang.Object
    {
        public Intent() { }

        public Intent(Context packageContext, Type type) { Component = type; }

        internal Type? Component { get; }
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData? PrimaryClip { get; set; }
    }

    public class ClipData : Java.Lang.Object
    {
        readonly Item[] _items;

        ClipData(params Item[] items) { _items = items; }

        /// <summary>
        /// The label is dropped, whereas Android keeps it in the clip's description.
        /// </summary>
        public static ClipData NewPlainText(string? label, string? text) => new(new Item(text));

        public Item GetItemAt(int index) => _items[index];

        public class Item
        {
            public Item(string? text) { Text = text; }

            public string? Text { get; }
        }
    }

    public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
    }

    /// <summary>Finds the app's resources through its Resource class and the files copied beside it.</summary>
    public class Resources
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        /// <summary>The name of the app's Resource.KIND field that holds id, or null.</summary>
        internal static string? Name(Context app, string kind, int id) => Fields(app, kind).FirstOrDefault(f => (int)f.GetValue(null)! == id)?.Name;

        internal static int Id(Context app, string name) => (int)(Fields(app, "Id").FirstOrDefault(f => f.Name == name)?.GetValue(null) ?? throw new NotFoundException($"No resource id {name}"));

        internal static string File(Context app, string kind, string folder, int id)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Resources", folder, Name(app, kind, id) + ".xml");
            return System.IO.File.Exists(path) ? path : throw new NotFoundException($"Resource ID #0x{id:x}");
        }

        static IEnumerable<FieldInfo> Fields(Context app, string kind) =>
            app.GetType().Assembly.GetTypes().Where(t => t.Name == kind && t.DeclaringType?.Name == "Resource").SelectMany(t => t.GetFields());
    }
}

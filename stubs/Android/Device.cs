// Android stand-in (stubs/Android): not a part of Android, but the phone that runs the app on the
// stand-in. It holds the main thread, the activity stack, the open dialog, the last toast, the
// clipboard and the permissions the install granted, and it draws the screen as text.
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;

namespace Android.Stub
{
    public static class Device
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static MainThread _main = new();
        static readonly List<Activity> _stack = new();
        static HashSet<string> _granted = new();
        static string? _toast;
        static DateTime _toastUntil;

        public static Activity? Top => _stack.LastOrDefault();
        public static AlertDialog? Dialog { get; internal set; }
        public static ClipboardManager Clipboard { get; private set; } = new();
        public static bool Killed { get; private set; }
        /// <summary>The last toast, while it is still on the screen.</summary>
        public static string? Toast => DateTime.UtcNow < _toastUntil ? _toast : null;

        /// <summary>
        /// Installs the app afresh, with every permission its manifest declares but the revoked
        /// ones, and starts its MainLauncher activity. The calling thread becomes the main thread.
        /// </summary>
        public static void Launch(Assembly app, params string[] revoked)
        {
            _main = new MainThread();
            SynchronizationContext.SetSynchronizationContext(_main);
            _stack.Clear();
            Dialog = null;
            _toast = null;
            Clipboard = new ClipboardManager();
            Killed = false;
            var manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"));
            _granted = manifest.Descendants("uses-permission").Select(e => (string)e.Attribute(AndroidNs + "name")!).Except(revoked).ToHashSet();
            Start(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
        }

        /// <summary>
        /// Runs posted work on the main thread until done() holds (true), or the app is killed or
        /// the time-out passes (false).
        /// </summary>
        public static bool RunUntil(Func<bool> done, int timeoutMs = 10000)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!done())
            {
                if (Killed || clock.ElapsedMilliseconds > timeoutMs) { return false; }
                if (_main.Work.TryTake(out var work, 20)) { work(); }
            }
            return true;
        }

        /// <summary>The device's back button: it closes a cancelable dialog, or else goes to the top activity.</summary>
        public static void Back()
        {
            if (Dialog == null) { Top?.OnBackPressed(); }
            else if (Dialog.Cancelable) { Dialog = null; }
        }

        /// <summary>The Up arrow of the action bar.</summary>
        public static void Up()
        {
            if (Top?.ActionBar?.HomeAsUp != true) { throw new InvalidOperationException("This screen has no Up arrow."); }
            Top.OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home));
        }

        /// <summary>Presses the open dialog's positive button.</summary>
        public static void Ok() => (Dialog ?? throw new InvalidOperationException("No dialog is open.")).Press();

        /// <summary>Sets a date on the open date picker and presses its OK.</summary>
        public static void SetDate(DateTime date)
        {
            if (Dialog is not DatePickerDialog picker) { throw new InvalidOperationException("No date picker is open."); }
            if (date.Date < picker.DatePicker.Earliest) { throw new ArgumentOutOfRangeException(nameof(date), $"The earliest date is {picker.DatePicker.Earliest:yyyy-MM-dd}."); }
            picker.DatePicker.Date = date.Date;
            Ok();
        }

        /// <summary>The screen as text: the title, each visible view with its id, the dialog and the toast.</summary>
        public static string Screen()
        {
            if (Top is not Activity top) { return "(the app is not running)"; }
            var text = new StringBuilder($"=== {top.ActionBar?.Title ?? top.Label} ===\n");
            if (top.Content != null) { Describe(top.Content, top, text); }
            if (Dialog != null) { text.AppendLine($"Dialog: {Dialog}"); }
            if (Toast != null) { text.AppendLine($"Toast: {Toast}"); }
            return text.ToString();
        }

        static void Describe(View view, Context app, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible) { return; }
            var id = Resources.Name(app, "Id", view.Id);
            if (view.State != null) { text.AppendLine(id == null ? view.State : $"{id}: {view.State}"); }
            if (view is ViewGroup group) { group.Children.ForEach(child => Describe(child, app, text)); }
        }

        internal static void Start(Type activityType)
        {
            var activity = (Activity)Activator.CreateInstance(activityType)!;
            _stack.Add(activity);
            activity.Create();
        }

        internal static void Finish(Activity activity) => _stack.Remove(activity);

        internal static void FinishTask() => _stack.Clear();

        internal static void Kill()
        {
            _stack.Clear();
            Dialog = null;
            Killed = true;
        }

        internal static bool Granted(string permission) => _granted.Contains(permission);

        internal static void Post(Action work) => _main.Work.Add(work);

        /// <summary>A short toast stays two seconds, as on Android.</summary>
        internal static void ShowToast(string text)
        {
            _toast = text;
            _toastUntil = DateTime.UtcNow.AddSeconds(2);
        }

        /// <summary>Runs what is posted to it on the one thread that calls RunUntil, as Android's main looper does.</summary>
        sealed class MainThread : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Work = new();

            public override void Post(SendOrPostCallback d, object? state) => Work.Add(() => d(state));
        }

        sealed class MenuItem : IMenuItem
        {
            public MenuItem(int itemId) { ItemId = itemId; }

            public int ItemId { get; }
        }
    }
}

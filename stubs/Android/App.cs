// Android stand-in (stubs/Android): Android.App as the app calls it. Activities run on the stand-in
// device (Device.cs), which keeps them on a stack and shows their dialogs.
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Stub;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Activity : Context
    {
        bool _noTitle;
        ActionBar? _actionBar;
        internal View? Content;

        internal string? Label => GetType().GetCustomAttribute<ActivityAttribute>()?.Label;

        public ActionBar? ActionBar => _noTitle ? null : _actionBar ??= new ActionBar { Title = Label };

        /// <summary>The stand-in has no keyboard, so no view holds the focus.</summary>
        public View? CurrentFocus => null;

        /// <summary>
        /// Calls only OnCreate, with a null bundle, and then OnStart; Android goes on to OnResume.
        /// </summary>
        internal void Create()
        {
            OnCreate(null);
            OnStart();
        }

        protected virtual void OnCreate(Bundle? savedInstanceState) { }

        protected virtual void OnStart() { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            _noTitle |= featureId == WindowFeatures.NoTitle;
            return true;
        }

        public void SetContentView(int layoutResID) => Content = View.Inflate(this, layoutResID, null);

        public T? FindViewById<T>(int id) where T : View => (T?)Content?.Find(id);

        /// <summary>
        /// Both arguments are ignored here, whereas Android hands them back to the calling
        /// activity.
        /// </summary>
        public void SetResult(Result resultCode, Intent? data) { }

        public void Finish() => Device.Finish(this);

        public void FinishAndRemoveTask() => Device.FinishTask();

        public void StartActivity(Intent intent) => Device.Start(intent.Component!);

        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
            // Only checks that each animation's file exists and throws NotFoundException if it
            // does not, even for 0, which Android takes as no animation. Nothing is played.
            Resources.File(this, "Animation", "anim", enterAnim);
            Resources.File(this, "Animation", "anim", exitAnim);
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp;

        internal ActionBar() { }

        public string? Title { get; set; }

        /// <summary>
        /// The drawable is ignored and the bar's look never changes.
        /// </summary>
        public void SetBackgroundDrawable(Drawable? d) { }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Label { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum Result
    {
        Canceled = 0
    }

    public class AlertDialog : Java.Lang.Object
    {
        internal string? Title, Message, Button;
        internal bool Cancelable = true;
        internal EventHandler<DialogClickEventArgs>? OnButton;

        internal AlertDialog() { }

        public void Show() => Device.Dialog = this;

        internal void Press()
        {
            Device.Dialog = null;
            OnButton?.Invoke(this, new DialogClickEventArgs());
        }

        public override string ToString() => $"[{Title}] {Message} ({Button})";

        public class Builder
        {
            readonly AlertDialog _dialog = new();

            public Builder(Context context) { }

            public Builder SetCancelable(bool cancelable) { _dialog.Cancelable = cancelable; return this; }

            public Builder SetTitle(string? title) { _dialog.Title = title; return this; }

            public Builder SetMessage(string? message) { _dialog.Message = message; return this; }

            public Builder SetPositiveButton(string? text, EventHandler<DialogClickEventArgs>? handler)
            {
                _dialog.Button = text;
                _dialog.OnButton = handler;
                return this;
            }

            public AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs>? callBack, int year, int monthOfYear, int dayOfMonth)
        {
            DatePicker = new DatePicker(context) { Date = new DateTime(year, monthOfYear + 1, dayOfMonth) };
            Button = "OK";
            OnButton = (sender, e) => callBack?.Invoke(this, new DateSetEventArgs(DatePicker.Date));
        }

        public DatePicker DatePicker { get; }

        public override string ToString() => $"date picker at {DatePicker.Date:yyyy-MM-dd}, not before {DatePicker.Earliest:yyyy-MM-dd} (OK)";

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }

            public DateTime Date { get; }
        }
    }
}

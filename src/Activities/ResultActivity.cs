/*
 * Displays text handed over by another activity under an action-bar caption, with a button that
 * copies the text to the clipboard. Its input comes from static properties that the caller sets
 * before starting it, not from intent extras. The values are therefore shared by every instance
 * and persist until the next caller overwrites them. MonospacedFont selects which font asset
 * renders the text.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using FunWithChatGpt.Utility;

namespace FunWithChatGpt.Activities
{
    // Declares ResultActivity.
    [Activity(Label = "Result", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    class ResultActivity : BaseActivity
    {
        private Button? _btnCopyToClipboard;
        private TextView? _lblText;
        /// <summary>
        /// These are read once, in InitializeView during OnCreate. Callers must assign them before
        /// StartActivity, or the screen shows whatever the previous caller left.
        /// </summary>
        public static string? Caption { get; set; }
        public static string? Text { get; set; }
        public static bool MonospacedFont { get; set; }

        // Occurs when the activity starts.
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar!.SetBackgroundDrawable(new ColorDrawable(Constants.Blue));
            SetContentView(Resource.Layout.ActivityResult);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            InitializeView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Determine which menu item is selected
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Up behaves exactly like the device back button.
                    OnBackPressed();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // Called when the user presses the back button of the device/emulator.
            Intent resultIntent = new Intent();
            this.SetResult(Result.Canceled, resultIntent);
            Finish();
        }

        // Called by OnCreate
        private void InitializeView()
        {
            ActionBar!.Title = Caption;

            // Both paths are relative to the app's assets folder, and the named file must exist
            // there for the typeface to load.
            string font = MonospacedFont ? "fonts/RobotoMono-Bold.ttf" : "fonts/Roboto-Regular.ttf"; 
            Typeface? typeface = Typeface.CreateFromAsset(Assets, font);

            _lblText = FindViewById<TextView>(Resource.Id.lblText);
            _lblText.Typeface = typeface;
            // The label shows the static Text as it stands at creation time. Later changes to the
            // property do not update it.
            _lblText.Text = Text;

            _btnCopyToClipboard = FindViewById<Button>(Resource.Id.btnCopyToClipboard);
            ButtonHelper.SetColors(_btnCopyToClipboard, Android.Graphics.Color.White, Constants.Blue);

            _btnCopyToClipboard.Click += delegate (object? sender, System.EventArgs args)
            {
                // Copies the static Text, not the label's contents, onto the primary clip as plain
                // text, replacing whatever the clipboard held.
                ClipboardManager? clipboard = (ClipboardManager?)GetSystemService(ClipboardService);
                ClipData? clip = ClipData.NewPlainText("Itinerary", Text);
                clipboard!.PrimaryClip = clip;
                Toast.MakeText(this, "Copied to clipboard.", ToastLength.Short).Show();
            };
        }
    }
}

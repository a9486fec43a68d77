/*
 * Acts as the launcher screen: each time it starts it checks the network permissions, and after a
 * short pause it reveals four buttons that each open a feature screen with a slide-in animation.
 * If the permission request is refused, a dialog leads to OnBackPressed, which removes the task
 * and kills the process. InitializeView is called from OnCreate without being awaited, so OnCreate
 * returns while the pause is still running.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Transitions;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using System;
using System.Threading.Tasks;
using Process = Android.OS.Process;

namespace FunWithChatGpt.Activities
{
    [Activity(Label = "Fun With ChatGPT", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    internal class SplashActivity : BaseActivity
    {
        private LinearLayout? _layoutSplash;
        private Button? _btnTripPlanner;
        private Button? _btnLetterWriter;
        private Button? _btnSongWriter;
        private Button? _btnExplainer;
        private TextView? _lblCopyright;

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.activity_splash);
            // Runs synchronously up to the delay inside InitializeView; the button reveal resumes
            // once the delay finishes.
            InitializeView();
        }
        /// <summary>
        /// OnStart runs on every return to this screen, so the check and dialog repeat whenever
        /// either permission is missing.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Check for permissions
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessNetworkState)
                != Permission.Granted
                || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Internet)
                != Permission.Granted)
            {
                var message = "FunWithChatGPT needs to access the internet in order to run.";
                var builder = new AlertDialog.Builder(this);
                // Not cancelable, so the only way past it is the button that starts the system
                // request.
                builder.SetCancelable(false);
                builder.SetTitle("Permission Required");
                builder.SetMessage(message);
                builder.SetPositiveButton("GOT IT", (s, eventArgs) =>
                {
                    // Request code 0 is not checked when the result comes back.
                    ActivityCompat.RequestPermissions(this, new string[] {
                    Android.Manifest.Permission.Internet,
                    Android.Manifest.Permission.AccessNetworkState,
                    }, 0);
                });
                builder.Show();
            }
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Only the first result is examined; it belongs to Internet, the first entry in the
            // request array.
            if (grantResults[0] != Permission.Granted)
            {
                var message = "FunWithChatGPT cannot run without this permission and will exit.";
                var builder = new AlertDialog.Builder(this);
                builder.SetCancelable(false);
                builder.SetTitle("Required Permission Not Granted");
                builder.SetMessage(message);
                builder.SetPositiveButton("OK", (s, eventArgs) =>
                {
                    OnBackPressed();
                });
                builder.Show();
            }
        }
        /// <summary>
        /// Back from the launcher removes the whole task and kills the process instead of just
        /// finishing; the permission-denied dialog relies on this to exit.
        /// </summary>
        public override void OnBackPressed()
        {
            // Completely shut down application
            FinishAndRemoveTask();
            Process.KillProcess(Process.MyPid());
        }
        /// <summary>
        /// Wires the four feature buttons, waits 1.5 seconds, then makes them visible.
        /// BeginDelayedTransition on the splash layout animates the visibility change instead of
        /// showing the buttons at once.
        /// </summary>
        async Task InitializeView()
        {
            // Splash screen
            FindViewById<RelativeLayout>(Resource.Id.layoutMain).SetBackgroundColor(Constants.Blue);
            _layoutSplash = FindViewById<LinearLayout>(Resource.Id.layoutSplash);

            // Trip planner button
            _btnTripPlanner = FindViewById<Button>(Resource.Id.btnTripPlanner);
            _btnTripPlanner.Click += _btnTripPlanner_Click;

            // Letter writer button
            _btnLetterWriter = FindViewById<Button>(Resource.Id.btnLetterWriter);
            _btnLetterWriter.Click += _btnLetterWriter_Click;

            // Song writer button
            _btnSongWriter = FindViewById<Button>(Resource.Id.btnSongWriter);
            _btnSongWriter.Click += _btnSongWriter_Click;

            // Explainer button
            _btnExplainer = FindViewById<Button>(Resource.Id.btnExplainer);
            _btnExplainer.Click += _btnExplainer_Click;

            // Copyright
            _lblCopyright = FindViewById<TextView>(Resource.Id.lblCopyright);
            _lblCopyright.Text = "By LorleBex";

            // Wait a moment before showing the buttons
            await Task.Delay(1500);
            TransitionManager.BeginDelayedTransition(_layoutSplash);
            ShowButtons();
        }
        /// <summary>
        /// Called only after the splash delay.
        /// </summary>
        private void ShowButtons()
        {
            _btnTripPlanner.Visibility = ViewStates.Visible;
            _btnLetterWriter.Visibility = ViewStates.Visible;
            _btnSongWriter.Visibility = ViewStates.Visible;
            _btnExplainer.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Each feature button starts its activity with no extras and plays a slide-in-from-bottom
        /// animation while this screen holds still.
        /// </summary>
        void _btnTripPlanner_Click(object? sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(TripPlannerActivity));
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in_bottom, Resource.Animation.stay);
        }
        void _btnLetterWriter_Click(object? sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(LetterWriterActivity));
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in_bottom, Resource.Animation.stay);
        }

        void _btnSongWriter_Click(object? sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(SongWriterActivity));
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in_bottom, Resource.Animation.stay);
        }

        private void _btnExplainer_Click(object? sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(ExplainerActivity));
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in_bottom, Resource.Animation.stay);
        }
    }
}

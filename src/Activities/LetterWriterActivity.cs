/*
 * Takes a summary and a letter style, asks a letter-writing service for a letter, and shows the
 * text on the shared result screen. The form state lives in one LetterParms instance. UpdateModel
 * reads the summary box and style radio buttons into it, and UpdateUI pushes its style back onto
 * the buttons. A radio click runs both, so the buttons always reflect the stored style. The write
 * button rejects a blank summary, then InvokeService runs the request with a status card and
 * progress bar and passes the result to ResultActivity via its static properties. Back and Up both
 * close the screen with a Canceled result.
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
using System;
using System.Threading.Tasks;

namespace FunWithChatGpt.Activities
{
    // Declares LetterWriterActivity.
    [Activity(Label = "Letter Writer", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    class LetterWriterActivity : BaseActivity
    {
        /// <summary>
        /// This is the request model kept across clicks. Its default style is shown by the first
        /// UpdateUI call.
        /// </summary>
        private LetterParms _parms = new LetterParms();
        private EditText? _editSummary;
        private RadioButton? _radioStyleHumorous;
        private RadioButton? _radioStyleCasual;
        private RadioButton? _radioStyleFormal;
        private Button? _btnWriteLetter;

        // Occurs when the activity starts.
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar!.SetBackgroundDrawable(new ColorDrawable(Constants.Blue));
            SetContentView(Resource.Layout.ActivityLetterWriter);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            InitializeView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Determine which menu item is selected
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Up is handled the same way as the device back button.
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

        private void _btnWriteLetter_Click(object? sender, System.EventArgs e)
        {
            UpdateModel();
            // IsNullOrWhiteSpace alone already catches null, empty and all-space text, so a
            // summary of "  " shows the toast and stops here.
            if (string.IsNullOrEmpty(_parms.Summary) || string.IsNullOrWhiteSpace(_parms.Summary))
            {
                Toast.MakeText(this, "Enter a summary.", ToastLength.Short).Show();
                return;
            }

            // The call is not awaited, so the click returns immediately. Failures are caught and
            // displayed inside InvokeService.
            InvokeService();
        }

        private async Task InvokeService()
        {
            try
            {
                HideKeyboard();
                ShowStatusMessage(StatusMessageType.Informational, "Writing your letter...");
                ShowProgressBar(true);

                var service = new LetterWriterService(Constants.ApiKey);
                // The service is built fresh on each request with the shared API key. Any
                // exception from it goes to the catch below.
                ChatGpt3ServiceResponse result = await service.GetLetter(_parms);

                ShowProgressBar(false);
                HideStatusMessage();

                // Show the result on a different activity.
                ResultActivity.Caption = "Your Letter";
                ResultActivity.MonospacedFont = false;
                ResultActivity.Text = result.Text;
                Intent intent = new Intent(this, typeof(ResultActivity));
                this.StartActivity(intent);
                OverridePendingTransition(Resource.Animation.slide_from_bottom_to_top, Resource.Animation.fade_in_slide_in_up);
            }
            catch (Exception ex)
            {
                // The progress bar is cleared, but the card stays up, now in failure colours and
                // showing the flattened exception messages.
                ShowProgressBar(false);
                ShowStatusMessage(StatusMessageType.Failure, ex.GetFullMessage());
            }
        }

        // Called by OnCreate
        private async Task InitializeView()
        {
            _editSummary = FindViewById<EditText>(Resource.Id.editSummary);
            _radioStyleHumorous = FindViewById<RadioButton>(Resource.Id.radioStyleHumorous);
            // The click order matters. UpdateModel must read the button states before UpdateUI
            // rewrites every button from the model's single style.
            _radioStyleHumorous.Click += delegate (object? sender, EventArgs args) { HideKeyboard(); UpdateModel(); UpdateUI(); };
            _radioStyleCasual = FindViewById<RadioButton>(Resource.Id.radioStyleCasual);
            _radioStyleCasual.Click += delegate (object? sender, EventArgs args) { HideKeyboard(); UpdateModel(); UpdateUI(); };
            _radioStyleFormal = FindViewById<RadioButton>(Resource.Id.radioStyleFormal);
            _radioStyleFormal.Click += delegate (object? sender, EventArgs args) { HideKeyboard(); UpdateModel(); UpdateUI(); };

            _btnWriteLetter = FindViewById<Button>(Resource.Id.btnWriteLetter);
            ButtonHelper.SetColors(_btnWriteLetter, Android.Graphics.Color.White, Constants.Blue);

            _btnWriteLetter.Click += _btnWriteLetter_Click;

            // Sets the first radio state from the model's default style.
            UpdateUI();
        }

        private void UpdateUI()
        {
            // Exactly one button is checked afterwards, because the model holds one style.
            _radioStyleHumorous.Checked = _parms.Style == LetterStyle.Humorous;
            _radioStyleCasual.Checked = _parms.Style == LetterStyle.Casual;
            _radioStyleFormal.Checked = _parms.Style == LetterStyle.Formal;
        }

        private void UpdateModel()
        {
            _parms.Summary = _editSummary.Text;

            // Casual is the fallback, and Formal is tested before Humorous. If Formal is checked
            // the style is Formal. If Humorous is checked the style is Humorous. If neither is
            // checked, including when Casual is, the style is Casual.
            _parms.Style = LetterStyle.Casual;
            if (_radioStyleFormal.Checked) { _parms.Style = LetterStyle.Formal; }
            else if (_radioStyleHumorous.Checked) { _parms.Style = LetterStyle.Humorous; }
        }
    }
}

/*
 * Collects a topic and a target audience, sends them to an explainer service, and opens the result
 * screen with the returned text. One ExplainerParms instance mirrors the form. UpdateModel copies
 * the text box and radio buttons into it, and UpdateUI copies its audience back onto the radio
 * buttons. Every radio click runs both, in that order. The explain button checks the topic, and
 * then InvokeService shows progress, awaits the service, and hands the text to ResultActivity
 * through its static properties before starting it. Back and the action-bar Up button both finish
 * with a Canceled result.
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
    // Declares ExplainerActivity.
    [Activity(Label = "Explainer", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    class ExplainerActivity : BaseActivity
    {
        /// <summary>
        /// Holds the request state between clicks. Its initial audience is what UpdateUI shows when
        /// the view is first built.
        /// </summary>
        private ExplainerParms _parms = new ExplainerParms();
        private EditText? _editTopic;
        private RadioButton? _radioAudienceTenYearOld;
        private RadioButton? _radioAudienceHighSchoolGraduate;
        private RadioButton? _radioAudienceAdult;
        private Button? _btnExplain;

        // Occurs when the activity starts.
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar!.SetBackgroundDrawable(new ColorDrawable(Constants.Blue));
            SetContentView(Resource.Layout.ActivityExplainer);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            InitializeView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Determine which menu item is selected
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Up is routed through the same path as the device back button, so both give
                    // the same Canceled result.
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

        private void _btnExplain_Click(object? sender, System.EventArgs e)
        {
            UpdateModel();
            // The whitespace test alone already covers null and empty. An input such as "   " is
            // rejected here with a toast, and no request is sent.
            if (string.IsNullOrEmpty(_parms.Topic) || string.IsNullOrWhiteSpace(_parms.Topic))
            {
                Toast.MakeText(this, "Please enter a subject.", ToastLength.Short).Show();
                return;
            }

            // The call is not awaited, so the click handler returns at once. InvokeService reports
            // its own errors through its catch block.
            InvokeService();
        }

        private async Task InvokeService()
        {
            try
            {
                HideKeyboard();
                ShowStatusMessage(StatusMessageType.Informational, "Creating explanation...");
                ShowProgressBar(true);

                var service = new ExplainerService(Constants.ApiKey);
                // Any exception from creating the service or from the request lands in the catch
                // below. That block shows the whole inner-exception message chain as a failure
                // status.
                ChatGpt3ServiceResponse result = await service.GetExplanation(_parms);

                ShowProgressBar(false);
                HideStatusMessage();

                // Show the result on a different activity.
                ResultActivity.Caption = "Explanation";
                ResultActivity.MonospacedFont = false;
                ResultActivity.Text = result.Text;
                Intent intent = new Intent(this, typeof(ResultActivity));
                this.StartActivity(intent);
                OverridePendingTransition(Resource.Animation.slide_from_bottom_to_top, Resource.Animation.fade_in_slide_in_up);
            }
            catch (Exception ex)
            {
                // The status card is left showing, now in failure colours, so the error text stays
                // visible instead of being hidden.
                ShowProgressBar(false);
                ShowStatusMessage(StatusMessageType.Failure, ex.GetFullMessage());
            }
        }

        // Called by OnCreate
        private async Task InitializeView()
        {
            _editTopic = FindViewById<EditText>(Resource.Id.editTopic);
            _radioAudienceTenYearOld = FindViewById<RadioButton>(Resource.Id.radioAudienceTenYearOld);
            // Each radio click hides the keyboard, reads the form into the model, and then
            // rewrites all three Checked states from the single stored audience. Exactly one
            // button ends up checked.
            _radioAudienceTenYearOld.Click += delegate (object? sender, EventArgs args) { HideKeyboard(); UpdateModel(); UpdateUI(); };
            _radioAudienceHighSchoolGraduate = FindViewById<RadioButton>(Resource.Id.radioAudienceHighSchoolGraduate);
            _radioAudienceHighSchoolGraduate.Click += delegate (object? sender, EventArgs args) { HideKeyboard(); UpdateModel(); UpdateUI(); };
            _radioAudienceAdult = FindViewById<RadioButton>(Resource.Id.radioAudienceAdult);
            _radioAudienceAdult.Click += delegate (object? sender, EventArgs args) { HideKeyboard(); UpdateModel(); UpdateUI(); };

            _btnExplain = FindViewById<Button>(Resource.Id.btnExplain);
            ButtonHelper.SetColors(_btnExplain, Android.Graphics.Color.White, Constants.Blue);

            _btnExplain.Click += _btnExplain_Click;

            // Sets the starting radio state from the default parameters.
            UpdateUI();
        }

        private void UpdateUI()
        {
            // The ten-year-old button corresponds to Audience.EightYearOld, which is the same
            // value UpdateModel falls back to.
            _radioAudienceTenYearOld.Checked = _parms.Audience == Audience.EightYearOld;
            _radioAudienceHighSchoolGraduate.Checked = _parms.Audience == Audience.HighSchoolGraduate;
            _radioAudienceAdult.Checked = _parms.Audience == Audience.Adult;
        }

        private void UpdateModel()
        {
            _parms.Topic = _editTopic.Text;

            // EightYearOld is the fallback, and the other two buttons override it. High-school
            // graduate is tested first. If neither of those two is checked, the audience stays
            // EightYearOld.
            _parms.Audience = Audience.EightYearOld;
            if (_radioAudienceHighSchoolGraduate.Checked) { _parms.Audience = Audience.HighSchoolGraduate; }
            else if (_radioAudienceAdult.Checked) { _parms.Audience = Audience.Adult; }
        }
    }
}

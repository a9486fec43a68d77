/*
 * Collects destinations, travel dates, trip intensity and traveller counts into a TripParms model,
 * validates them and sends them to TripPlannerService, then shows the itinerary in ResultActivity.
 * UpdateModel reads the controls into _parms and UpdateUI writes _parms back into them; each seek
 * bar and radio handler calls them in that order. Dates are never read from the views: the date
 * picker callbacks write them into the model and shift the other end when the range would drop
 * below one day.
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
using System.Linq;
using System.Threading.Tasks;

namespace FunWithChatGpt.Activities
{
    [Activity(Label = "Trip Planner", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    internal class TripPlannerActivity : BaseActivity
    {
        #region Private members
        private EditText? _editDestinations;
        private Button? _btnStartDate;
        private Button? _btnEndDate;
        private RadioButton? _radioHolidayLeisurely;
        private RadioButton? _radioHolidayStandard;
        private RadioButton? _radioHolidayActive;
        private TextView? _lblNumberOfAdults;
        private SeekBar? _seekBarNumberOfAdults;
        private TextView? _lblNumberOfChildren;
        private SeekBar? _seekBarNumberOfChildren;
        private Button? _btnPlanMyTrip;
        #endregion

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Constants.Blue));
            SetContentView(Resource.Layout.activity_tripplanner);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            _ = InitializeView();
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // go back
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        public override void OnBackPressed()
        {
            var intent = new Intent();
            SetResult(Result.Canceled, intent);
            Finish();
        }

        #region Event handlers
        /// <summary>
        /// Checks the freshly read model: at least one non-blank destination and an end at least
        /// one full day after the start. A failure shows a short toast and skips the service call.
        /// </summary>
        void _btnPlanMyTrip_Click(object? sender, EventArgs e)
        {
            UpdateModel();
            if (!_parms.Locations.Any())
            {
                Toast.MakeText(this, "Enter one or more destinations.", ToastLength.Short).Show();
                return;
            }
            // Example: a start and end on the same day give 0 days and are rejected; consecutive
            // days give 1 and pass.
            if ((_parms.End - _parms.Start).TotalDays < 1)
            {
                Toast.MakeText(this, "Invalid travel dates.", ToastLength.Short).Show();
                return;
            }
            _ = InvokeService();
        }
        #endregion

        /// <summary>
        /// Shows status text and a progress bar while awaiting the itinerary, then sets
        /// ResultActivity's caption, proportional font and text before starting it. An exception
        /// hides the progress bar and shows its full message as a failure.
        /// </summary>
        async Task InvokeService()
        {
            try
            {
                HideKeyboard();
                ShowStatusMessage(StatusMessageType.Informational, "Planning your trip...");
                ShowProgressBar(true);
                var svc = new TripPlannerService(Constants.ApiKey);
                var response = await svc.GetItinerary(_parms);
                ShowProgressBar(false);
                HideStatusMessage();
                ResultActivity.Caption = "Your Trip";
                ResultActivity.MonospacedFont = false;
                ResultActivity.Text = response.Text;
                var intent = new Intent(this, typeof(ResultActivity));
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.slide_in_bottom, Resource.Animation.stay);
            }
            catch (Exception ex)
            {
                ShowProgressBar(false);
                ShowStatusMessage(StatusMessageType.Failure, ex.GetFullMessage());
            }
        }

        #region Date selection
        /// <summary>
        /// Keeps the old trip length when the new start reaches or passes the end. Example: 10th to
        /// 14th is duration 4; picking the 20th as start moves the end to the 24th, while picking
        /// the 12th leaves the end on the 14th.
        /// </summary>
        void OnStartDateSelected(object? sender, DatePickerDialog.DateSetEventArgs e)
        {
            // Taken before the start is overwritten, so this is the old trip length in whole days.
            var duration = (int)(_parms.End - _parms.Start).TotalDays;
            _parms.Start = e.Date;
            if ((int)(_parms.End - _parms.Start).TotalDays < 1)
            {
                _parms.End = _parms.Start.AddDays(duration);
            }
            UpdateUI();
        }
        /// <summary>
        /// When the new end falls on or before the start, the start moves back by the old duration
        /// but no earlier than today. Example: 10th to 14th (duration 4), new end the 8th gives a
        /// start on the 4th, or today if that is later.
        /// </summary>
        void OnEndDateSelected(object? sender, DatePickerDialog.DateSetEventArgs e)
        {
            var duration = (int)(_parms.End -_parms.Start).TotalDays;
            _parms.End = e.Date;
            if ((int)(_parms.End - _parms.Start).TotalDays < 1)
            {
                _parms.Start = _parms.End.AddDays(-duration);
                if (_parms.Start < DateTime.Today)
                {
                    _parms.Start = DateTime.Today;
                }
            }
            UpdateUI();
        }
        #endregion

        #region Initialization
        async Task InitializeView()
        {
            // Destinations
            _editDestinations = FindViewById<EditText>(Resource.Id.editDestinations);

            // Start Date button
            _btnStartDate = FindViewById<Button>(Resource.Id.btnStartDate);
            ButtonHelper.SetColors(_btnStartDate, Color.White, Constants.Blue);
            _btnStartDate.Click += (object? sender, EventArgs args) =>
            {
                HideKeyboard();
                // DatePickerDialog months are zero-based, hence Month - 1; the picker opens on the
                // model's current start.
                var dlg = new DatePickerDialog(this, OnStartDateSelected, _parms.Start.Year, _parms.Start.Month - 1, _parms.Start.Day);
                // MinDate is in epoch milliseconds; this is one day after the current UTC instant,
                // and every date before it is blocked.
                long unixTimestamp = (long)DateTime.UtcNow.AddDays(1).Subtract(DateTime.UnixEpoch).TotalSeconds;
                dlg.DatePicker!.MinDate = unixTimestamp * 1000;
                dlg.Show();
            };

            // End Date button
            _btnEndDate = FindViewById<Button>(Resource.Id.btnEndDate);
            ButtonHelper.SetColors(_btnEndDate, Color.White, Constants.Blue);
            _btnEndDate.Click += (object? sender, EventArgs args) =>
            {
                HideKeyboard();
                var dlg = new DatePickerDialog(this, OnEndDateSelected, _parms.End.Year, _parms.End.Month - 1, _parms.End.Day);
                long unixTimestamp = (long)DateTime.UtcNow.AddDays(1).Subtract(DateTime.UnixEpoch).TotalSeconds;
                dlg.DatePicker!.MinDate = unixTimestamp * 1000;
                dlg.Show();
            };

            // Number of adults
            _lblNumberOfAdults = FindViewById<TextView>(Resource.Id.lblNumberOfAdults);
            _seekBarNumberOfAdults = FindViewById<SeekBar>(Resource.Id.seekbarNumberOfAdults);
            // UpdateModel runs first so that UpdateUI, which rewrites every control, shows the
            // value the user just set rather than the old model value.
            _seekBarNumberOfAdults.ProgressChanged += (object? sender, SeekBar.ProgressChangedEventArgs args) =>
            {
                HideKeyboard();
                UpdateModel();
                UpdateUI();
            };

            // Number of kids
            _lblNumberOfChildren = FindViewById<TextView>(Resource.Id.lblNumberOfChildren);
            _seekBarNumberOfChildren = FindViewById<SeekBar>(Resource.Id.seekbarNumberOfChildren);
            _seekBarNumberOfChildren.ProgressChanged += (object? sender, SeekBar.ProgressChangedEventArgs args) =>
            {
                HideKeyboard();
                UpdateModel();
                UpdateUI();
            };

            // Vacation type (Leisurely/Standard/Active)
             _radioHolidayLeisurely = FindViewById<RadioButton>(Resource.Id.radioHolidayLeisurely);
             // Radio clicks use the same model round trip; UpdateUI then checks only the button
             // that matches the stored intensity.
             _radioHolidayLeisurely.Click += (object? sender, EventArgs args) =>
             {
                 HideKeyboard();
                 UpdateModel();
                 UpdateUI();
             };
            _radioHolidayStandard = FindViewById<RadioButton>(Resource.Id.radioHolidayStandard);
            _radioHolidayStandard.Click += (object? sender, EventArgs args) =>
            {
                HideKeyboard();
                UpdateModel();
                UpdateUI();
            };
            _radioHolidayActive = FindViewById<RadioButton>(Resource.Id.radioHolidayActive);
            _radioHolidayActive.Click += (object? sender, EventArgs args) =>
            {
                HideKeyboard();
                UpdateModel();
                UpdateUI();
            };

            // Plan my trip button
            _btnPlanMyTrip = FindViewById<Button>(Resource.Id.btnPlanMyTrip);
            ButtonHelper.SetColors(_btnPlanMyTrip, Color.White, Constants.Blue);
            _btnPlanMyTrip.Click += _btnPlanMyTrip_Click;

            // First fill from the model's initial values; the destinations field is not set here,
            // because UpdateUI never writes it.
            UpdateUI();
        }
        void UpdateUI()
        {
            SetButtonDate(_btnStartDate, _parms.Start);
            SetButtonDate(_btnEndDate, _parms.End);
            _radioHolidayLeisurely.Checked = _parms.Intensity == TripIntensity.Leisurely;
            _radioHolidayStandard.Checked = _parms.Intensity == TripIntensity.Normal;
            _radioHolidayActive.Checked = _parms.Intensity == TripIntensity.Active;
            // The adults seek bar is offset by one, so progress 0 means 1 adult and a count below
            // one cannot be read back; children map directly, with 0 shown as "None".
            _seekBarNumberOfAdults.Progress = _parms.NumberOfAdultTravellers - 1;
            _lblNumberOfAdults.Text = $"Adults:  {_parms.NumberOfAdultTravellers}";
            _seekBarNumberOfChildren.Progress = _parms.NumberOfChildren;
            var kids = (_parms.NumberOfChildren == 0) ? "None" : _parms.NumberOfChildren.ToString();
            _lblNumberOfChildren.Text = "Children:  " + kids;
        }
        void UpdateModel()
        {
            // Splits on commas, trims entries and drops blank ones: " Paris, , Rome " becomes
            // [Paris, Rome]. An empty field gives an empty list, which the plan button rejects.
            _parms.Locations = _editDestinations!.Text.Split(",", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
            _parms.Start = _parms.Start;
            _parms.End = _parms.End;

            // Normal is the fallback when neither the leisurely nor the active button is checked,
            // which covers the standard button.
            _parms.Intensity = TripIntensity.Normal;
            if (_radioHolidayLeisurely.Checked)
            {
                _parms.Intensity = TripIntensity.Leisurely;
            }
            else if (_radioHolidayActive.Checked)
            {
                _parms.Intensity = TripIntensity.Active;
            }

            _parms.NumberOfAdultTravellers = _seekBarNumberOfAdults.Progress + 1;
            _parms.NumberOfChildren = _seekBarNumberOfChildren.Progress;
        }
        void SetButtonDate(Button btn, DateTime date)
        {
            // Abbreviated weekday, day without a leading zero, abbreviated month and four-digit
            // year; the names follow the current culture.
            btn.Text = date.ToString("ddd d MMM yyyy");
        }
        #endregion
        #region Model
        /// <summary>
        /// The screen's single model; its initial dates and counts seed the first UpdateUI.
        /// </summary>
        private TripParms _parms = new();
        #endregion
    }
}

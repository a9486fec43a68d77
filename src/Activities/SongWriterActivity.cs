/*
 * Collects song-writing options from spinners, text fields and a seek bar into one SongParms
 * model, sends it to SongWriterService and hands the returned text to ResultActivity through
 * static properties. InitializeView builds name-to-enum dictionaries whose insertion order fixes
 * each spinner's row order, so a selected position maps back to its enum value through
 * Values.ElementAt. Spinner choices go straight into the model through OnItemSelected, while the
 * text fields and verse count are copied only by UpdateModel, and UpdateUI pushes the model back
 * into the views. OnItemSelected ignores callbacks until _uiInitialized is set at the end of
 * InitializeView.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using FunWithChatGpt.Adapters;
using FunWithChatGpt.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FunWithChatGpt.Activities
{
    [Activity(Label = "Song Composer", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    internal class SongWriterActivity : BaseActivity, AdapterView.IOnItemSelectedListener
    {
        #region Private members
        /// <summary>
        /// Set as the last step of InitializeView; until then OnItemSelected returns without
        /// touching the model.
        /// </summary>
        private bool _uiInitialized;
        private SpinnerAdapter _songTypesAdapter;
        /// <summary>
        /// Display name to enum value: Keys feed the spinner adapter and Values.ElementAt(position)
        /// turns a selected row back into a value, which works because Keys and Values enumerate in
        /// the same order.
        /// </summary>
        private Dictionary<string, SongType> _songTypes;
        private SpinnerAdapter _songMoodsAdapter;
        private Dictionary<string, SongMood> _songMoods;
        private SpinnerAdapter _keyNotesAdapter;
        private Dictionary<string, Note> _keyNotes;
        private SpinnerAdapter _chordTypesAdapter;
        private Dictionary<string, ChordType> _chordTypes;
        private Spinner? _spinnerSongType;
        private Spinner? _spinnerSongMood;
        private EditText? _editTheme;
        private EditText? _editArtist;
        private Spinner? _spinnerKeyNote;
        private Spinner? _spinnerChordType;
        private TextView? _lblNumberOfVerses;
        private SeekBar? _seekBarNumberOfVerses;
        private Button? _btnWriteSong;
        #endregion

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Constants.Blue));
            SetContentView(Resource.Layout.activity_songwriter);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            // InitializeView contains no await, so it runs to completion before OnCreate returns;
            // the returned task is discarded.
            _ = InitializeView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The Home id is the action bar's up arrow enabled in OnCreate; it takes the same path
            // as the back button.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // go back
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Closes the screen with Result.Canceled and an intent carrying no extras.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent();
            SetResult(Result.Canceled, intent);
            Finish();
        }

        #region AdapterView.IOnItemSelectedListener
        /// <summary>
        /// One listener serves all four spinners, and the parent reference tells which one changed.
        /// Example: position 3 in the song type spinner is "Country", the fourth entry added, so
        /// the model gets SongType.CountrySong.
        /// </summary>
        public void OnItemSelected(AdapterView? parent, View? view, int position, long id)
        {
            if (!_uiInitialized)
            {
                return;
            }

            // Song types
            if (parent == _spinnerSongType)
            {
                _parms.SongType = _songTypes.Values.ElementAt(position);
            }

            // Song mood
            if (parent == _spinnerSongMood)
            {
                _parms.Mood = _songMoods.Values.ElementAt(position);
            }

            // Key Note
            if (parent == _spinnerKeyNote)
            {
                var note = _keyNotes.Values.ElementAt(position);
                // SongKey is rebuilt, carrying over the current chord Type, so only the note
                // changes.
                _parms.Key = new SongKey() { Note = note, Type = _parms.Key.Type };
            }

            // Chord type
            if (parent == _spinnerChordType)
            {
                var type = _chordTypes.Values.ElementAt(position);
                // Rebuilt the same way, keeping the current note and replacing only the chord
                // type.
                _parms.Key = new SongKey() { Note = _parms.Key.Note, Type = type };
            }
        }

        public void OnNothingSelected(AdapterView? parent)
        {
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// The model must first take the theme, artist and verse count, because these are read from
        /// the views only on demand, unlike spinner choices; the service call then runs without
        /// being awaited.
        /// </summary>
        void _btnWriteSong_Click(object? sender, EventArgs e)
        {
            UpdateModel();
            _ = InvokeService();
        }
        #endregion

        /// <summary>
        /// For each spinner: fill a dictionary, attach this activity as the listener, bind an
        /// adapter over the keys, then select the model's current value by casting the enum to int.
        /// That cast equals the row index only while dictionary order matches enum declaration
        /// order.
        /// </summary>
        async Task InitializeView()
        {
            // Song type
            _songTypes = new Dictionary<string, SongType>();
            _songTypes.Add("Generic", SongType.Generic);
            _songTypes.Add("Ballad", SongType.Ballad);
            _songTypes.Add("Power rock ballad", SongType.PowerRockBallad);
            _songTypes.Add("Country", SongType.CountrySong);
            _songTypes.Add("Blues", SongType.Blues);
            _songTypes.Add("Love song", SongType.LoveSong);

            _spinnerSongType = FindViewById<Spinner>(Resource.Id.spinnerSongType);
            _spinnerSongType.OnItemSelectedListener = this;
            _songTypesAdapter = new SpinnerAdapter(this, _songTypes.Keys, GravityFlags.Left);
            _spinnerSongType.Adapter = _songTypesAdapter;
            // Works because the six entries above are added in SongType declaration order.
            _spinnerSongType.SetSelection((int)_parms.SongType);

            // Song mood
            _songMoods = new Dictionary<string, SongMood>();
            // Enum.GetValues returns members sorted by value, which for these default-numbered
            // enums is declaration order, so the SetSelection cast lines up; the member name is
            // the display text.
            foreach (SongMood mood in Enum.GetValues(typeof(SongMood)))
            {
                _songMoods.Add(mood.ToString(), mood);
            }

            _spinnerSongMood = FindViewById<Spinner>(Resource.Id.spinnerSongMood);
            _spinnerSongMood.OnItemSelectedListener = this;
            _songMoodsAdapter = new SpinnerAdapter(this, _songMoods.Keys, GravityFlags.Left);
            _spinnerSongMood.Adapter = _songMoodsAdapter;
            _spinnerSongMood.SetSelection((int)_parms.Mood);

            // Key notes
            _keyNotes = new Dictionary<string, Note>();
            _keyNotes.Add("C", Note.C);
            _keyNotes.Add("C#", Note.CSharp);
            _keyNotes.Add("D", Note.D);
            _keyNotes.Add("Eb", Note.Eb);
            _keyNotes.Add("E", Note.E);
            _keyNotes.Add("F", Note.F);
            _keyNotes.Add("F#", Note.FSharp);
            _keyNotes.Add("G", Note.G);
            _keyNotes.Add("G#", Note.GSharp);
            _keyNotes.Add("A", Note.A);
            _keyNotes.Add("Bb", Note.Bb);
            _keyNotes.Add("B", Note.B);

            _spinnerKeyNote = FindViewById<Spinner>(Resource.Id.spinnerKeyNote);
            _spinnerKeyNote.OnItemSelectedListener = this;
            _keyNotesAdapter = new SpinnerAdapter(this, _keyNotes.Keys, GravityFlags.Left);
            _spinnerKeyNote.Adapter = _keyNotesAdapter;
            // The twelve notes are added in Note declaration order, so C is row 0 and B is row 11.
            _spinnerKeyNote.SetSelection((int)_parms.Key.Note);

            // Chord types
            _chordTypes = new Dictionary<string, ChordType>();
            foreach (ChordType type in Enum.GetValues(typeof(ChordType)))
            {
                _chordTypes.Add(type.ToString(), type);
            }

            _spinnerChordType = FindViewById<Spinner>(Resource.Id.spinnerChordType);
            _spinnerChordType.OnItemSelectedListener = this;
            _chordTypesAdapter = new SpinnerAdapter(this, _chordTypes.Keys, GravityFlags.Left);
            _spinnerChordType.Adapter = _chordTypesAdapter;
            _spinnerChordType.SetSelection((int)_parms.Key.Type);

            // Theme
            _editTheme = FindViewById<EditText>(Resource.Id.editTheme);
            _editTheme.Text = _parms.Theme;

            // Artist
            _editArtist = FindViewById<EditText>(Resource.Id.editArtist);
            _editArtist.Text = _parms.Artist;

            // Number of verses
            _lblNumberOfVerses = FindViewById<TextView>(Resource.Id.lblNumberOfVerses);
            _seekBarNumberOfVerses = FindViewById<SeekBar>(Resource.Id.seekbarNumberOfVerses);
            // UpdateModel runs before UpdateUI so typed theme and artist text is saved rather than
            // overwritten when UpdateUI rewrites those fields.
            _seekBarNumberOfVerses.ProgressChanged += (object? sender, SeekBar.ProgressChangedEventArgs args) =>
            {
                HideKeyboard();
                UpdateModel();
                UpdateUI();
            };

            // Write button
            _btnWriteSong = FindViewById<Button>(Resource.Id.btnWriteSong);
            ButtonHelper.SetColors(_btnWriteSong, Color.White, Constants.Blue);
            _btnWriteSong.Click += _btnWriteSong_Click;

            // Fills text fields, seek bar and label from the model before spinner handling is
            // switched on.
            UpdateUI();
            _uiInitialized = true;
        }

        void UpdateUI()
        {
            _editTheme.Text = _parms.Theme;
            _editArtist.Text = _parms.Artist;
            // The seek bar is zero-based while verses count from one: 3 verses is progress 2.
            _seekBarNumberOfVerses.Progress = _parms.NumberOfVerses - 1;
            // 1 gives "1 verse"; 2 gives "2 verses".
            var items = (_parms.NumberOfVerses == 1) ? String.Empty : "s";
            _lblNumberOfVerses.Text = $"{_parms.NumberOfVerses} verse{items}";
        }

        /// <summary>
        /// Reads only the text fields and seek bar; spinner choices are already in the model.
        /// </summary>
        void UpdateModel()
        {
            _parms.Theme = _editTheme.Text;
            _parms.Artist = _editArtist.Text;
            _parms.NumberOfVerses = _seekBarNumberOfVerses.Progress + 1;
        }

        /// <summary>
        /// Shows a status message and progress bar, awaits the song, then sets ResultActivity's
        /// caption, font and text before starting it. Any exception hides the progress bar and
        /// shows the full message as a failure status instead.
        /// </summary>
        async Task InvokeService()
        {
            try
            {
                HideKeyboard();
                ShowStatusMessage(StatusMessageType.Informational, "Composing...");
                ShowProgressBar(true);
                var svc = new SongWriterService(Constants.ApiKey);
                var response = await svc.WriteSong(_parms);
                ShowProgressBar(false);
                HideStatusMessage();
                // These static properties carry the result, so they must be set before
                // StartActivity; the intent carries no extras.
                ResultActivity.Caption = "Song";
                ResultActivity.MonospacedFont = true;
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
        #region Model
        /// <summary>
        /// One options object shared by every handler; spinners, text fields and the seek bar write
        /// into it and UpdateUI reads from it.
        /// </summary>
        private SongParms _parms = new();
        #endregion
    }
}

using Android.Stub;
using Android.Views;
using Android.Widget;
using Xunit;

namespace FunWithChatGpt.Tests
{
    /// <summary>
    /// One test a job, from the menu to the result screen.
    /// </summary>
    public class JobTests : AppTest
    {
        [Fact]
        public void Launch_ShowsTheMenuAfterItsDelay_EachButtonOpensItsScreen_AndBackEndsTheApp()
        {
            Launch();
            // Right after launch the menu buttons are still hidden; Run steps the device until the
            // Explainer button shows, so the taps below don't hit an invisible button.
            Assert.Equal(ViewStates.Invisible, View<Button>(Resource.Id.btnTripPlanner).Visibility);
            Run(() => View<Button>(Resource.Id.btnExplainer).Visibility == ViewStates.Visible);
            // Each pair is a menu button and the action bar title its screen must show; Back
            // returns to the menu before the next tap.
            foreach (var (button, title) in new[] { (Resource.Id.btnTripPlanner, "Trip Planner"), (Resource.Id.btnLetterWriter, "Letter Writer"), (Resource.Id.btnSongWriter, "Song Composer"), (Resource.Id.btnExplainer, "Explainer") })
            {
                Tap(button);
                Assert.Equal(title, Title);
                Device.Back();
            }
            // A Back on the menu itself ends the app, which the device reports as Killed.
            Device.Back();
            Assert.True(Device.Killed);
        }

        [Fact]
        public void PermissionRefused_AsksThenSaysSoAndEndsTheApp()
        {
            // Launch's arguments are permissions the device refuses, so with Internet revoked the
            // first dialog asks for it.
            Launch(Android.Manifest.Permission.Internet);
            Assert.Contains("Permission Required", Device.Dialog!.ToString());
            Device.Ok();
            // The second dialog only appears after the device runs on, hence Run rather than an
            // immediate check.
            Run(() => Device.Dialog != null);
            Assert.Contains("cannot run without this permission", Device.Dialog!.ToString());
            Device.Ok();
            Assert.True(Device.Killed);
            // No screen is left on top once the app has ended.
            Assert.Null(Device.Top);
        }

        [Fact]
        public void Explainer_ExplainsTheTopicToTheAudience()
        {
            Open(Resource.Id.btnExplainer);
            Type(Resource.Id.editTopic, "photosynthesis");
            Tap(Resource.Id.radioAudienceHighSchoolGraduate);
            Assert.Equal("Explain photosynthesis to a high school graduate.", Submit(Resource.Id.btnExplain));
            Assert.Equal("Explanation", Title);
        }

        [Fact]
        public void LetterWriter_WritesTheSummaryInTheStyle()
        {
            Open(Resource.Id.btnLetterWriter);
            Type(Resource.Id.editSummary, "thank my aunt for the socks");
            Tap(Resource.Id.radioStyleFormal);
            Assert.Equal("Write a formal letter about the following: thank my aunt for the socks", Submit(Resource.Id.btnWriteLetter));
            Assert.Equal("Your Letter", Title);
        }

        [Fact]
        public void SongWriter_WritesWhatWasPickedAndTyped_InTheMonospacedFont()
        {
            Open(Resource.Id.btnSongWriter);
            // Spinner positions index the app's lists: with these four picks the prompt reads
            // power rock ballad, angry, C# and minor 7th, as the expected text shows.
            Pick(Resource.Id.spinnerSongType, 2);
            Pick(Resource.Id.spinnerSongMood, 7);
            Pick(Resource.Id.spinnerKeyNote, 1);
            Pick(Resource.Id.spinnerChordType, 4);
            // Progress 3 comes out as 4 verses, one more than the seekbar's value.
            View<SeekBar>(Resource.Id.seekbarNumberOfVerses).Progress = 3;
            // Typed last, just before the tap.
            Type(Resource.Id.editTheme, "a lighthouse");
            Type(Resource.Id.editArtist, "Sting");
            Assert.Equal("Write a power rock ballad with 4 verses in the key of C# minor 7th. The mood is angry. " +
                "The theme is a lighthouse. Write it in the style of Sting. Put the chords over the lyrics.", Submit(Resource.Id.btnWriteSong));
            // Song results use the monospaced bold font, unlike the regular font the Explainer
            // result gets in the last test.
            Assert.Equal("fonts/RobotoMono-Bold.ttf", View<TextView>(Resource.Id.lblText).Typeface!.ToString());
        }

        [Fact]
        public void TripPlanner_PlansTheDestinationsDatesPaceAndTravellers()
        {
            Open(Resource.Id.btnTripPlanner);
            // The blank entry and the trailing space are dropped, so the prompt lists only Lisbon,
            // Porto.
            Type(Resource.Id.editDestinations, "Lisbon, , Porto ");
            // Ten days ahead keeps the start after today on whatever day the test runs.
            var start = DateTime.Today.AddDays(10);
            PickDate(Resource.Id.btnStartDate, start);
            PickDate(Resource.Id.btnEndDate, start.AddDays(3));
            Tap(Resource.Id.radioHolidayLeisurely);
            // Adults progress 1 shows as 2 adults while children progress 2 stays 2 children, so
            // only the adults count is one more than its seekbar.
            View<SeekBar>(Resource.Id.seekbarNumberOfAdults).Progress = 1;
            View<SeekBar>(Resource.Id.seekbarNumberOfChildren).Progress = 2;
            Assert.Equal($"Write a day-by-day itinerary for a trip to Lisbon, Porto, from {Format(start)} to {Format(start.AddDays(3))}, " +
                "for 2 adults and 2 children. The pace should be leisurely.", Submit(Resource.Id.btnPlanMyTrip));
            Assert.Equal("Your Trip", Title);
        }

        [Fact]
        public void Result_CopiesTheTextToTheClipboard_AndUpGoesBack()
        {
            Open(Resource.Id.btnExplainer);
            Type(Resource.Id.editTopic, "tides");
            var text = Submit(Resource.Id.btnExplain);
            Assert.Equal("fonts/Roboto-Regular.ttf", View<TextView>(Resource.Id.lblText).Typeface!.ToString());
            Tap(Resource.Id.btnCopyToClipboard);
            // The clipboard's first item holds exactly the result text, and a toast confirms the
            // copy.
            Assert.Equal(text, Device.Clipboard.PrimaryClip!.GetItemAt(0).Text);
            Assert.Equal("Copied to clipboard.", Device.Toast);
            // Up returns to the form that sent the request, not to the menu.
            Device.Up();
            Assert.Equal("Explainer", Title);
        }
    }
}

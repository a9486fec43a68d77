/*
 * Checks the rules the job screens keep and how failures reach the user. Blank input is refused
 * with a toast before any request, trip dates keep their length and never start before today, and
 * a new key note keeps the chosen chord type. Request failures, a refused key or an unreachable
 * server, fill the failure banner with the full exception message, whose joining rule the last
 * test checks directly on nested exceptions.
 */
using System.Net;
using System.Net.Sockets;
using Android.Stub;
using Android.Views;
using Android.Widget;
using FunWithChatGpt.Utility;
using Xunit;

namespace FunWithChatGpt.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests : AppTest
    {
        /// <summary>
        /// Whitespace-only and comma-only text count as empty; each row gives a screen, a field,
        /// its text, the submit button and the toast that must show instead of a request.
        /// </summary>
        [Theory]
        [InlineData(Resource.Id.btnExplainer, Resource.Id.editTopic, "  ", Resource.Id.btnExplain, "Please enter a subject.")]
        [InlineData(Resource.Id.btnLetterWriter, Resource.Id.editSummary, "", Resource.Id.btnWriteLetter, "Enter a summary.")]
        [InlineData(Resource.Id.btnTripPlanner, Resource.Id.editDestinations, " , ", Resource.Id.btnPlanMyTrip, "Enter one or more destinations.")]
        public void EmptyField_IsRefused_AndNothingIsSent(int screen, int field, string text, int submit, string refusal)
        {
            Open(screen);
            Type(field, text);
            Tap(submit);
            Assert.Equal(refusal, Device.Toast);
            // The failure banner stays Gone, which shows no request was started.
            Assert.Equal(ViewStates.Gone, View<View>(Resource.Id.statusMessageCardView).Visibility);
        }

        [Fact]
        public void TripDates_KeepTheTripsLength_AndNeverStartBeforeToday()
        {
            Open(Resource.Id.btnTripPlanner);
            var today = DateTime.Today;
            string Shown(int button) => View<Button>(button).Text;
            // The first trip runs from tomorrow for three days.
            PickDate(Resource.Id.btnStartDate, today.AddDays(10));
            // Moving the start to day 10 moves the end to day 13, keeping the three-day length.
            Assert.Equal(today.AddDays(13).ToString("ddd d MMM yyyy"), Shown(Resource.Id.btnEndDate));
            PickDate(Resource.Id.btnEndDate, today.AddDays(5));
            // An end on day 5 comes before the start, so the start moves back to day 2, again
            // three days earlier.
            Assert.Equal(today.AddDays(2).ToString("ddd d MMM yyyy"), Shown(Resource.Id.btnStartDate));
            PickDate(Resource.Id.btnEndDate, today.AddDays(1));
            // An end on day 1 would put the start at day -2, so the start is held at today
            // instead.
            Assert.Equal(today.ToString("ddd d MMM yyyy"), Shown(Resource.Id.btnStartDate));
        }

        [Fact]
        public void SongKey_ANewNoteKeepsTheChordType()
        {
            Open(Resource.Id.btnSongWriter);
            // Chord type 1 is picked first and key note 4 after it; the prompt keeps minor with
            // the new note, E.
            Pick(Resource.Id.spinnerChordType, 1);
            Pick(Resource.Id.spinnerKeyNote, 4);
            Assert.Contains("in the key of E minor.", Submit(Resource.Id.btnWriteSong));
        }

        [Fact]
        public void RefusedKey_ShowsTheServersMessageInTheFailureBanner()
        {
            Environment.SetEnvironmentVariable("OPENAI_API_KEY", null);
            Open(Resource.Id.btnLetterWriter);
            Type(Resource.Id.editSummary, "thanks");
            Assert.Equal("You didn't provide an API key. Send it in the Authorization header as Bearer KEY.", Fail(Resource.Id.btnWriteLetter));
        }

        [Fact]
        public void UnreachableServer_ShowsTheFullMessageInTheFailureBanner()
        {
            // Starting a listener on a free loopback port and stopping it at once leaves a port
            // that nothing listens on, so connecting to it is refused.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            var port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Environment.SetEnvironmentVariable("OPENAI_API_URL", $"http://127.0.0.1:{port}/v1/completions");
            Open(Resource.Id.btnExplainer);
            Type(Resource.Id.editTopic, "tides");
            // The outer and the inner message are joined by a newline, and the last one ends in a
            // single period.
            Assert.Equal($"Connection refused (127.0.0.1:{port}){Environment.NewLine}Connection refused.", Fail(Resource.Id.btnExplain));
        }

        [Fact]
        public void GetFullMessage_JoinsTheMessagesOnePerLine_EndingInOnePeriod()
        {
            // The empty middle message is skipped and the last one gets a period added, while a
            // message already ending in one gets no second.
            Assert.Equal($"Outer{Environment.NewLine}Inner.", new Exception("Outer", new Exception("", new Exception("Inner"))).GetFullMessage());
            Assert.Equal("Done.", new Exception("Done.").GetFullMessage());
        }
    }
}

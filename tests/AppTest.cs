using System.Globalization;
using Android.Stub;
using Android.Views;
using Android.Widget;
using OpenAi;
using Xunit;

// The device is one phone: the tests take turns on it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FunWithChatGpt.Tests
{
    /// <summary>
    /// Drives the app on the Android stand-in as the launcher does, against the OpenAI stand-in.
    /// </summary>
    public abstract class AppTest
    {
        static readonly OpenAiServer Server = new();

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("OPENAI_API_KEY", "test-key");
            Environment.SetEnvironmentVariable("OPENAI_API_URL", Server.Url);
        }

        protected static string Title => Device.Top!.ActionBar!.Title!;

        protected static void Launch(params string[] revoked) => Device.Launch(typeof(Resource).Assembly, revoked);

        /// <summary>Starts the app and opens the screen behind a menu button.</summary>
        protected static void Open(int button)
        {
            Launch();
            Run(() => View<Button>(button).Visibility == ViewStates.Visible);
            Tap(button);
        }

        protected static T View<T>(int id) where T : View => Device.Top!.FindViewById<T>(id)!;

        protected static void Run(Func<bool> until) => Assert.True(Device.RunUntil(until));

        protected static void Tap(int id) => View<View>(id).PerformClick();

        protected static void Type(int id, string text) => View<TextView>(id).Text = text;

        protected static void Pick(int id, int position) => View<Spinner>(id).SetSelection(position);

        protected static void PickDate(int button, DateTime date)
        {
            Tap(button);
            Device.SetDate(date);
        }

        protected static string Format(DateTime date) => date.ToString("dddd, MMMM d, yyyy", CultureInfo.InvariantCulture);

        /// <summary>Taps the form's button and returns the text of the result screen.</summary>
        protected static string Submit(int button)
        {
            Tap(button);
            Run(() => Device.Top!.FindViewById<TextView>(Resource.Id.lblText) != null);
            return View<TextView>(Resource.Id.lblText).Text;
        }

        /// <summary>Taps the form's button and returns the message of the failure banner.</summary>
        protected static string Fail(int button)
        {
            Tap(button);
            Run(() => View<ProgressBar>(Resource.Id.statusMessageprogressBar).Visibility != ViewStates.Visible);
            Assert.Equal(ViewStates.Visible, View<View>(Resource.Id.statusMessageCardView).Visibility);
            return View<TextView>(Resource.Id.statusMessageTextView).Text;
        }
    }
}

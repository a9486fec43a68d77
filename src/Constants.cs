using Android.Graphics;
using System;

namespace FunWithChatGpt
{
    /// <summary>
    /// The app's colour and the settings of the OpenAI service, read from the environment.
    /// </summary>
    static class Constants
    {
        public static readonly Color Blue = Color.ParseColor("#0366fc");

        public static string? ApiKey => Environment.GetEnvironmentVariable("OPENAI_API_KEY");

        public static string ApiUrl => Environment.GetEnvironmentVariable("OPENAI_API_URL") ?? "https://api.openai.com/v1/completions";
    }
}

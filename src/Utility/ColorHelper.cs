/*
 * Maps each status message type to the text and background colours used by the status card in
 * BaseActivity.
 */
using Android.Graphics;

namespace FunWithChatGpt.Utility
{
    static class ColorHelper
    {
        public static Color GetStatusMessageForegroundColor(StatusMessageType msgType)
        {
            // Success and Failure get white text. Warning and any type without a case, such as
            // Informational, get black.
            switch (msgType)
            {
                case StatusMessageType.Success: return Android.Graphics.Color.White;
                case StatusMessageType.Warning: return Android.Graphics.Color.Black;
                case StatusMessageType.Failure: return Android.Graphics.Color.White;
                default: return Android.Graphics.Color.Black;
            }
        }

        public static Color GetStatusMessageBackgroundColor(StatusMessageType msgType)
        {
            // Any type without a case, including Informational, falls back to light blue.
            switch (msgType)
            {

                case StatusMessageType.Success: return ParseColor("#429e2e");
                case StatusMessageType.Warning: return ParseColor("#F7BF2A");
                case StatusMessageType.Failure: return Android.Graphics.Color.ParseColor("#E0462D");
                default: return Android.Graphics.Color.LightBlue;
            }
        }
        /// <summary>
        /// Expects a "#RRGGBB" style string. Android's parser throws on a malformed one.
        /// </summary>
        private static Color ParseColor(string htmlColor)
        {
            return Android.Graphics.Color.ParseColor(htmlColor);
        }
    }
}

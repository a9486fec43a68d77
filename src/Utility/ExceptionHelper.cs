/*
 * Flattens an exception and its chain of inner exceptions into one text. Each non-empty message
 * goes on its own line, outermost first.
 */
using System;

namespace FunWithChatGpt.Utility
{
    static class ExceptionHelper
    {
        public static string GetFullMessage(this Exception ex)
        {
            string fullMessage = string.Empty;
            while (ex != null)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    fullMessage += Environment.NewLine + ex.Message;
                }
                ex = ex.InnerException;
            }
            fullMessage = fullMessage.Trim();
            // Ensures a final period. With no messages at all, the result is just ".".
            if (!fullMessage.EndsWith(".")) { fullMessage += "."; }
            return fullMessage.Trim();
        }
    }
}

/*
 * Severity levels for messages shown on the status line.
 */
namespace FunWithChatGpt.Utility
{
    enum StatusMessageType
    {
        Informational,
        Warning,
        Success,
        Failure
    }
}

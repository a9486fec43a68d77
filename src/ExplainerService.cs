/*
 * Builds a one-sentence prompt asking for a topic to be explained to a chosen audience and returns
 * the inherited GetCompletion task unawaited.
 */
using System.Threading.Tasks;

namespace FunWithChatGpt
{
    class ExplainerService : ChatGpt3Service
    {
        public ExplainerService(string? apiKey) : base(apiKey)
        {
        }

        public Task<ChatGpt3ServiceResponse> GetExplanation(ExplainerParms parms)
        {
            // Only the topic's surrounding whitespace is trimmed; it is not checked for being
            // empty.
            return GetCompletion($"Explain {parms.Topic.Trim()} to {GetAudience(parms.Audience)}.");
        }

        private static string GetAudience(Audience audience)
        {
            switch (audience)
            {
                case Audience.EightYearOld: return "an eight-year-old";
                case Audience.HighSchoolGraduate: return "a high school graduate";
                // Every Audience value other than the two named ones, including any undefined cast
                // value, is worded as an adult.
                default: return "an adult";
            }
        }
    }
}

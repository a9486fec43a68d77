using System.Threading.Tasks;

namespace FunWithChatGpt
{
    class LetterWriterService : ChatGpt3Service
    {
        public LetterWriterService(string? apiKey) : base(apiKey)
        {
        }

        public Task<ChatGpt3ServiceResponse> GetLetter(LetterParms parms)
        {
            // The style names read as they are: humorous, casual, formal.
            return GetCompletion($"Write a {parms.Style.ToString().ToLower()} letter about the following: {parms.Summary.Trim()}");
        }
    }
}

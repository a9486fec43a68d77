using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace FunWithChatGpt
{
    /// <summary>
    /// The text that the completions API answered.
    /// </summary>
    class ChatGpt3ServiceResponse
    {
        public string Text { get; set; } = string.Empty;
    }

    /// <summary>
    /// Sends a prompt to OpenAI's completions endpoint; each screen's service builds its prompt
    /// and hands it to GetCompletion.
    /// </summary>
    class ChatGpt3Service
    {
        private static readonly HttpClient _httpClient = new HttpClient();
        private readonly string? _apiKey;

        public ChatGpt3Service(string? apiKey)
        {
            _apiKey = apiKey;
        }

        protected async Task<ChatGpt3ServiceResponse> GetCompletion(string prompt)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, Constants.ApiUrl);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _apiKey);
            request.Content = JsonContent.Create(new { model = "gpt-3.5-turbo-instruct", prompt, max_tokens = 2000, temperature = 0.7 });
            using var response = await _httpClient.SendAsync(request);
            using var json = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
            if (!response.IsSuccessStatusCode)
            {
                // The API's own message, so that the screen's failure banner says what went wrong.
                throw new HttpRequestException(json.RootElement.GetProperty("error").GetProperty("message").GetString());
            }
            var text = json.RootElement.GetProperty("choices")[0].GetProperty("text").GetString();
            return new ChatGpt3ServiceResponse { Text = (text ?? string.Empty).Trim() };
        }
    }
}

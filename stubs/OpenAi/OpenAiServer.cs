// OpenAI stand-in (stubs/OpenAi): not OpenAI's server, which can't be had here, and no language model.
// It serves POST /v1/completions on 127.0.0.1 only, in OpenAI's shapes: a request without a bearer key
// gets 401 with an error body; any other gets a completion whose text is the prompt it received, so a
// run shows what the app asked.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

namespace OpenAi
{
    public sealed class OpenAiServer : IDisposable
    {
        readonly HttpListener _listener = new();

        /// <summary>Starts serving on the port, or on a free one when it is 0.</summary>
        public OpenAiServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = $"http://127.0.0.1:{port}/v1/completions";
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            _ = Serve();
        }

        /// <summary>The completions endpoint, for OPENAI_API_URL.</summary>
        public string Url { get; }

        async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) when (!_listener.IsListening) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        static void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var (status, body) = Complete(request.HttpMethod, request.Url!.AbsolutePath, request.Headers["Authorization"], new StreamReader(request.InputStream).ReadToEnd());
            var bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }

        static (int, JsonNode) Complete(string method, string path, string? authorization, string body)
        {
            if (method != "POST" || path != "/v1/completions") { return Error(404, $"Unknown request: {method} {path}"); }
            var key = authorization?.StartsWith("Bearer ") == true ? authorization["Bearer ".Length..].Trim() : "";
            if (key == "") { return Error(401, "You didn't provide an API key. Send it in the Authorization header as Bearer KEY."); }
            var request = JsonNode.Parse(body);
            var prompt = request?["prompt"]?.GetValue<string>() ?? "";
            var model = request?["model"]?.GetValue<string>() ?? "";
            return (200, new JsonObject
            {
                ["id"] = $"cmpl-{Guid.NewGuid():N}",
                ["object"] = "text_completion",
                ["created"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                ["model"] = model,
                ["choices"] = new JsonArray(new JsonObject { ["text"] = "\n\n" + prompt, ["index"] = 0, ["finish_reason"] = "stop" })
            });
        }

        static (int, JsonNode) Error(int status, string message) =>
            (status, new JsonObject { ["error"] = new JsonObject { ["message"] = message, ["type"] = "invalid_request_error" } });

        public void Dispose() => _listener.Close();
    }
}

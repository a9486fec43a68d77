// OpenAI stand-in (stubs/OpenAi): serves the stand-in completions endpoint on 127.0.0.1 at the port
// given on the command line until it is stopped.
using OpenAi;

using var server = new OpenAiServer(int.Parse(args[0]));
Console.WriteLine($"OpenAI stand-in listening on {server.Url}");
Thread.Sleep(Timeout.Infinite);

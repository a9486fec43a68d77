// The launcher: it plays the phone's part for the app on the Android stand-in (stubs/Android). It
// starts the app's MainLauncher activity, then hands the app one command a line from standard input:
//   tap ID | type ID TEXT | pick ID N | slide ID N | date YYYY-MM-DD | ok | up | back | clip | quit
// ID is a Resource.Id name. It prints the screen after each command and whenever posted work changed
// it, and ends on quit, at the end of its input, or when the app kills its own process.
using System.Collections.Concurrent;
using System.Globalization;
using Android.Stub;
using Android.Views;
using Android.Widget;
using FunWithChatGpt;

var lines = new BlockingCollection<string?>();
new Thread(() =>
{
    string? read;
    while ((read = Console.ReadLine()) != null) { lines.Add(read); }
    lines.Add(null);
}) { IsBackground = true }.Start();

var shown = "";
void Print(bool always)
{
    var screen = Device.Screen();
    if (always || screen != shown) { Console.WriteLine(shown = screen); }
}
// Lets posted work run, as a person waits, until the condition holds or ten seconds pass.
bool Wait(Func<bool> done, int timeoutMs = 10000) => Device.RunUntil(() => { Print(false); return done(); }, timeoutMs);

View? Find(string name)
{
    var id = typeof(Resource.Id).GetField(name)?.GetValue(null) as int?;
    if (id == null) { return null; }
    Wait(() => Device.Top?.FindViewById<View>(id.Value)?.Visibility == ViewStates.Visible);
    return Device.Top?.FindViewById<View>(id.Value);
}

Device.Launch(typeof(Resource).Assembly);
Print(true);
string? line = null;
while (!Device.Killed && Wait(() => lines.TryTake(out line), int.MaxValue) && line != null && line.Trim() != "quit")
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) { continue; }
    try
    {
        var name = words.ElementAtOrDefault(1) ?? "";
        var view = words[0] is "tap" or "type" or "pick" or "slide" ? Find(name) ?? throw new ArgumentException($"No view {name} on this screen.") : null;
        switch (words[0])
        {
            case "tap": view!.PerformClick(); break;
            case "type": ((TextView)view!).Text = words.Length > 2 ? words[2] : ""; break;
            case "pick": ((Spinner)view!).SetSelection(int.Parse(words[2])); break;
            case "slide": ((SeekBar)view!).Progress = int.Parse(words[2]); break;
            case "date":
                Wait(() => Device.Dialog is Android.App.DatePickerDialog);
                Device.SetDate(DateTime.ParseExact(words[1], "yyyy-MM-dd", CultureInfo.InvariantCulture));
                break;
            case "ok": Wait(() => Device.Dialog != null); Device.Ok(); break;
            case "up": Device.Up(); break;
            case "back": Device.Back(); break;
            case "clip": Console.WriteLine($"Clipboard: {Device.Clipboard.PrimaryClip?.GetItemAt(0).Text}"); continue;
            default: Console.WriteLine($"Unknown command: {words[0]}"); continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"{line}: {e.Message}");
        continue;
    }
    Print(true);
}

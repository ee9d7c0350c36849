using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

// Runs the stand-in game server on a script and the host against it, as two processes on a free
// loopback port, and reads both screens.
public sealed class HostSession : IDisposable
{
    readonly Process server, host;
    readonly BlockingCollection<string> hostLines = new BlockingCollection<string>();
    readonly List<string> serverLines = new List<string>();
    /// <summary>What the client answered the automation's read commands (its bankData calls).</summary>
    public readonly List<string> Replies = new List<string>();
    readonly List<string> hostLog = new List<string>();

    /// <param name="hostArgs">further host options, e.g. the device's "--platform Android"</param>
    public HostSession(string script, float speed = 3, string hostArgs = "")
    {
        string dir = AppContext.BaseDirectory;
        server = Start("GameServer.dll", "0 " + Path.Combine(dir, "scripts", script));
        string first = server.StandardOutput.ReadLine();
        Assert.StartsWith("LISTENING ", first);
        string assets = server.StandardOutput.ReadLine().Substring(7); // "ASSETS <port>": the asset-server stand-in
        new Thread(() => { string l; while ((l = server.StandardOutput.ReadLine()) != null) lock (serverLines) serverLines.Add(l); }) { IsBackground = true }.Start();
        host = Start("Host.dll", hostArgs + " --port " + first.Substring(10) + " --speed " + speed.ToString(System.Globalization.CultureInfo.InvariantCulture) +
            " --assets http://127.0.0.1:" + assets + "/AssetBundles"); // the host reads an option's first mention: a test's own --assets wins
        new Thread(() => { string l; while ((l = host.StandardOutput.ReadLine()) != null) { hostLines.Add(l); if (l.StartsWith("bankData ")) lock (Replies) Replies.Add(l.Substring(9)); } }) { IsBackground = true }.Start();
    }

    static Process Start(string dll, string args)
    {
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, dll) + "\" " + args) {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        var p = Process.Start(info);
        p.ErrorDataReceived += (s, e) => { };
        p.BeginErrorReadLine();
        return p;
    }

    /// <summary>Types a command line into the host.</summary>
    public void Type(string line) { host.StandardInput.WriteLine(line); host.StandardInput.Flush(); }

    /// <summary>Runs the loop the given engine seconds, then returns what the screen shows.</summary>
    public string Screen(float waitSeconds = 0)
    {
        if (waitSeconds > 0) Type("wait " + waitSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Type("screen");
        var sb = new StringBuilder();
        while (hostLines.TryTake(out string line, 120000))
        {
            if (line == "==") return sb.ToString();
            if (line.StartsWith("== scene ") || sb.Length > 0) sb.AppendLine(line);
            else lock (hostLog) hostLog.Add(line);
        }
        throw new TimeoutException("host gave no screen");
    }

    /// <summary>Runs the loop a second at a time until the screen shows the text; returns that screen.</summary>
    public string Until(string text, float maxSeconds = 60)
    {
        for (float t = 0; t < maxSeconds; t++)
        {
            string screen = Screen(1);
            if (screen.Contains(text)) return screen;
        }
        throw new TimeoutException("the screen never showed " + text + ":\n" + Screen());
    }

    /// <summary>The sign-in screen once its scene has loaded (its objects show a few frames earlier).</summary>
    public const string SignIn = "== scene 2\nBaseController";

    /// <summary>Logs in as a guest from the sign-in screen and waits for the main lobby.</summary>
    public string GuestLogin()
    {
        Until(SignIn);
        Type("{\"action\":0,\"path\":\"SigninController/guestLoginBtn\"}");
        return Until("== scene 3");
    }

    /// <summary>Host lines printed outside the screens read so far (engine reports such as "[engine] OpenURL …") that contain the text.</summary>
    public List<string> Printed(string text) { lock (hostLog) return hostLog.Where(l => l.Contains(text)).ToList(); }

    /// <summary>A click on the Button at the path, as the automation's JSON line.</summary>
    public static string Click(string path) => "{\"action\":0,\"path\":\"" + path + "\"}";

    /// <summary>The screen's first line for the named object and the lines of its children ("" when it isn't shown).</summary>
    public static string Block(string screen, string name)
    {
        var lines = screen.Split('\n');
        int i = Array.FindIndex(lines, l => l.TrimStart() == name || l.TrimStart().StartsWith(name + " :"));
        if (i < 0) return "";
        int depth = lines[i].Length - lines[i].TrimStart().Length;
        return string.Join("\n", new[] { lines[i] }.Concat(lines.Skip(i + 1).TakeWhile(l => l.Length - l.TrimStart().Length > depth))) + "\n";
    }

    /// <summary>Logs in as a guest, opens a game's lobby from its main-lobby button and waits for the lobby's button.</summary>
    public static HostSession InLobby(string script, string game, string button, string hostArgs = "")
    {
        var s = new HostSession(script, 4, hostArgs);
        s.GuestLogin();
        s.Until(game + "\n");
        s.Type(Click(game + "/buttonBG"));
        s.Until(button + "\n");
        return s;
    }

    /// <summary>Opens the game's lobby, presses its play button and waits for the table to show the text.</summary>
    public static HostSession AtTable(string script, string game, string play, string until)
    {
        var s = InLobby(script, game, play);
        s.Type(Click(play + "/buttonBG"));
        s.Until(until);
        return s;
    }

    /// <summary>A copy of a script in tests/scripts with one text replaced, as a temporary file; its path serves as the script.</summary>
    public static string Variant(string script, string text, string replacement)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "-" + script);
        File.WriteAllText(path, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scripts", script)).Replace(text, replacement));
        return path;
    }

    /// <summary>The scene index the screen shows.</summary>
    public static int SceneOf(string screen) => int.Parse(screen.Split('\n')[0].Substring(9).Trim());

    /// <summary>Frames the server received from the client with this classID, as JSON text.</summary>
    public List<string> Received(int classID) => Lines("RECV " + classID + " ");
    public List<string> Sent(int classID) => Lines("SEND " + classID + " ");
    List<string> Lines(string prefix)
    {
        lock (serverLines) return serverLines.Where(l => l.StartsWith(prefix)).Select(l => l.Substring(l.IndexOf(' ', prefix.Length) + 1)).ToList();
    }

    /// <summary>Pushes a frame from the server now.</summary>
    public void ServerSend(string frameJson) => Server("send " + frameJson);
    /// <summary>Types a line into the server ("drop" closes the client's connection).</summary>
    public void Server(string line) { server.StandardInput.WriteLine(line); server.StandardInput.Flush(); }

    public void Dispose()
    {
        foreach (var p in new[] { host, server })
            try { p.Kill(true); p.WaitForExit(5000); } catch (Exception) { }
    }
}

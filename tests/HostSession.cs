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

    public HostSession(string script, float speed = 3)
    {
        string dir = AppContext.BaseDirectory;
        server = Start("GameServer.dll", "0 " + Path.Combine(dir, "scripts", script));
        string first = server.StandardOutput.ReadLine();
        Assert.StartsWith("LISTENING ", first);
        new Thread(() => { string l; while ((l = server.StandardOutput.ReadLine()) != null) lock (serverLines) serverLines.Add(l); }) { IsBackground = true }.Start();
        host = Start("Host.dll", "--port " + first.Substring(10) + " --speed " + speed.ToString(System.Globalization.CultureInfo.InvariantCulture));
        new Thread(() => { string l; while ((l = host.StandardOutput.ReadLine()) != null) hostLines.Add(l); }) { IsBackground = true }.Start();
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
        }
        throw new TimeoutException("host gave no screen");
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
    public void ServerSend(string frameJson) { server.StandardInput.WriteLine("send " + frameJson); server.StandardInput.Flush(); }

    public void Dispose()
    {
        foreach (var p in new[] { host, server })
            try { p.Kill(true); p.WaitForExit(5000); } catch (Exception) { }
    }
}

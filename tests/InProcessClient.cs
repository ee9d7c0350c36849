using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The client booted by the host's own Boot inside the test process, for the few tests whose own
// call must reach into it (a stand-in's test-only switch, a popup shown for one frame).
// The client's singletons live once per process, so there is one such client, shared by the
// collection below, against the stand-in server playing scripts/inprocess.json.
public sealed class InProcessClient : IDisposable
{
    readonly Process server;
    readonly System.Collections.Generic.List<string> received = new System.Collections.Generic.List<string>();

    /// <summary>How many frames of that classID the server has received from the client.</summary>
    public int Received(int classID) { lock (received) return received.FindAll(l => l.StartsWith("RECV " + classID + " ")).Count; }

    public InProcessClient()
    {
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GameServer.dll") + "\" 0 \"" +
            Path.Combine(AppContext.BaseDirectory, "scripts", "inprocess.json") + "\"") {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        server = Process.Start(info);
        string port = server.StandardOutput.ReadLine().Substring(10);
        new Thread(() => { string l; while ((l = server.StandardOutput.ReadLine()) != null) lock (received) received.Add(l); }) { IsBackground = true }.Start();
        Program.Boot("127.0.0.1", port);
    }

    /// <summary>Runs the loop the given engine seconds, three times faster than the wall clock.</summary>
    public void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Engine.FrameStep)
        {
            Engine.Frame();
            Thread.Sleep(TimeSpan.FromSeconds(Engine.FrameStep / 3));
        }
    }

    /// <summary>Runs the loop a tenth of a second at a time until the screen shows the text.</summary>
    public string Until(string text, float maxSeconds = 60)
    {
        for (float t = 0; t < maxSeconds; t += 0.1f)
        {
            Run(0.1f);
            string screen = Program.ScreenText();
            if (screen.Contains(text)) return screen;
        }
        throw new TimeoutException("the screen never showed " + text + ":\n" + Program.ScreenText());
    }

    public void Dispose() { try { server.Kill(true); } catch (Exception) { } }
}

[CollectionDefinition("client in process")]
public class InProcessCollection : ICollectionFixture<InProcessClient> { }

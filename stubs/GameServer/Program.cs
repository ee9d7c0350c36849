// Stand-in for the game server the client talks to. It decides nothing: it listens on 127.0.0.1,
// speaks the client's frame format (CommonLibrary/src/SocketUtil.encodeMessage and
// SocketConnection.startReceiver) and plays a JSON script:
//   { "onConnect": [frame, ...], "answers": { "<classID>": [[frame, ...], [frame, ...], ...] } }
//   frame = { "classID": int, "receiverID": long = 0, "json": any JSON value (sent compact),
//             "compress": bool, "large": bool, "delay": seconds to wait before sending }
// The n-th arrival of classID C gets answers[C][n] (the last list repeats; counters survive
// reconnects). compress/large default to the client's own rule (payload > 100 / > 32767 bytes).
// It also stands in for the asset server: on the next port (any free one for port 0) it answers
// every HTTP GET of a bundle's path with a blank bundle (no bytes: the art is a blank placeholder).
// Usage: GameServer <port|0> <script.json>. Stdout: "LISTENING <port>" and "ASSETS <port>" first,
// then one line per event: CONNECTED, CLOSED, "RECV|SEND <classID> <receiverID> <json>",
// "ASSET <request line>". Stdin lines:
// "send {frame}" sends a frame now, "drop" closes the current connection, "quit" exits.
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

static class Program
{
    sealed record Out(int ClassID, long ReceiverID, string Json, bool? Compress, bool? Large, double Delay);

    static readonly JsonSerializerOptions Compact = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    static readonly object OutLock = new(), SendLock = new();
    static readonly Dictionary<int, List<List<Out>>> Answers = new();
    static readonly Dictionary<int, int> Arrivals = new();
    static readonly BlockingCollection<(Socket, Out)> Queue = new();
    static List<Out> onConnect;
    static volatile Socket client;

    static int Main(string[] args)
    {
        if (args.Length != 2) { Console.Error.WriteLine("usage: GameServer <port> <script.json>"); return 2; }
        var script = JsonNode.Parse(File.ReadAllText(args[1]), null,
            new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
        onConnect = ParseList(script?["onConnect"]);
        if (script?["answers"] is JsonObject answers)
            foreach (var kv in answers)
                Answers[int.Parse(kv.Key)] = kv.Value.AsArray().Select(ParseList).ToList();

        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Print("LISTENING " + ((IPEndPoint)listener.LocalEndpoint).Port);
        var assets = new TcpListener(IPAddress.Loopback, args[0] == "0" ? 0 : int.Parse(args[0]) + 1);
        assets.Start();
        Print("ASSETS " + ((IPEndPoint)assets.LocalEndpoint).Port);
        new Thread(() => ServeAssets(assets)) { IsBackground = true }.Start();
        new Thread(SendLoop) { IsBackground = true }.Start();
        new Thread(ReadStdin) { IsBackground = true }.Start();
        while (true)
        {
            var s = listener.AcceptSocket();
            var old = client;
            client = s;
            Drop(old); // one client at a time: the newest connection is the current one
            Print("CONNECTED");
            foreach (var f in onConnect) Queue.Add((s, f));
            new Thread(() => ReadLoop(s)) { IsBackground = true }.Start();
        }
    }

    // One request per connection: its request line is printed and it gets an empty 200.
    static void ServeAssets(TcpListener listener)
    {
        while (true)
            using (var c = listener.AcceptTcpClient())
                try
                {
                    var stream = c.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string request = reader.ReadLine() ?? "";
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    Print("ASSET " + request);
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
                }
                catch (IOException) { }
    }

    static List<Out> ParseList(JsonNode list) => list == null ? new() : list.AsArray().Select(ParseFrame).ToList();

    static Out ParseFrame(JsonNode f) => new(
        f["classID"].GetValue<int>(),
        f["receiverID"]?.GetValue<long>() ?? 0,
        f["json"]?.ToJsonString(Compact) ?? "",
        f["compress"]?.GetValue<bool>(),
        f["large"]?.GetValue<bool>(),
        f["delay"]?.GetValue<double>() ?? 0);

    static void Print(string line)
    {
        lock (OutLock) { Console.Out.WriteLine(line); Console.Out.Flush(); }
    }

    // Reads the client's frames: flag byte (0x80 large, 0x40 zlib), classID int32, receiverID int64,
    // payload length int16 (int32 when large), [compressed length, same width], payload; big-endian.
    static void ReadLoop(Socket s)
    {
        try
        {
            using var stream = new NetworkStream(s, false);
            byte[] Read(int n) { var b = new byte[n]; stream.ReadExactly(b); return b; }
            while (true)
            {
                byte flag = Read(1)[0];
                bool large = (flag & 0x80) != 0, compressed = (flag & 0x40) != 0;
                int Len() => large ? BinaryPrimitives.ReadInt32BigEndian(Read(4)) : BinaryPrimitives.ReadUInt16BigEndian(Read(2));
                int classID = BinaryPrimitives.ReadInt32BigEndian(Read(4));
                long receiverID = BinaryPrimitives.ReadInt64BigEndian(Read(8));
                int length = Len();
                byte[] payload = compressed ? Inflate(Read(Len())) : Read(length);
                Print($"RECV {classID} {receiverID} {OneLine(Encoding.UTF8.GetString(payload))}");
                Answer(s, classID);
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException or EndOfStreamException) { }
        catch (Exception e) { Console.Error.WriteLine("GameServer: bad frame: " + e.Message); }
        s.Close();
        if (client == s) Print("CLOSED");
    }

    static void Answer(Socket s, int classID)
    {
        List<Out> list;
        lock (Arrivals)
        {
            if (!Answers.TryGetValue(classID, out var lists) || lists.Count == 0) return;
            int n = Arrivals.GetValueOrDefault(classID);
            Arrivals[classID] = n + 1;
            list = lists[Math.Min(n, lists.Count - 1)];
        }
        foreach (var f in list) Queue.Add((s, f));
    }

    // Scripted frames go out one after another; each waits its delay first.
    static void SendLoop()
    {
        foreach (var (s, f) in Queue.GetConsumingEnumerable())
        {
            if (f.Delay > 0) Thread.Sleep(TimeSpan.FromSeconds(f.Delay));
            if (s == client) Send(s, f);
        }
    }

    static void Send(Socket s, Out f)
    {
        byte[] payload = Encoding.UTF8.GetBytes(f.Json);
        bool large = (f.Large ?? false) || payload.Length > 32767, compress = f.Compress ?? payload.Length > 100;
        byte[] body = compress ? Deflate(payload) : payload;
        if (body.Length > 32767) large = true;
        var frame = new MemoryStream();
        var num = new byte[8];
        void Int(int v) { BinaryPrimitives.WriteInt32BigEndian(num, v); frame.Write(num, 0, 4); }
        void Len(int v) { if (large) Int(v); else { BinaryPrimitives.WriteInt16BigEndian(num, (short)v); frame.Write(num, 0, 2); } }
        frame.WriteByte((byte)((large ? 0x80 : 0) | (compress ? 0x40 : 0)));
        Int(f.ClassID);
        BinaryPrimitives.WriteInt64BigEndian(num, f.ReceiverID);
        frame.Write(num, 0, 8);
        Len(payload.Length);
        if (compress) Len(body.Length);
        frame.Write(body);
        try
        {
            lock (SendLock) s.Send(frame.ToArray());
            Print($"SEND {f.ClassID} {f.ReceiverID} {f.Json}");
        }
        catch (Exception e) when (e is SocketException or ObjectDisposedException)
        {
            Console.Error.WriteLine($"GameServer: send {f.ClassID} failed: {e.Message}");
        }
    }

    static byte[] Deflate(byte[] data)
    {
        var ms = new MemoryStream();
        using (var z = new ZLibStream(ms, CompressionLevel.SmallestSize)) z.Write(data);
        return ms.ToArray();
    }

    static byte[] Inflate(byte[] data)
    {
        var ms = new MemoryStream();
        using (var z = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress)) z.CopyTo(ms);
        return ms.ToArray();
    }

    static void Drop(Socket s)
    {
        try { s?.Shutdown(SocketShutdown.Both); } catch (Exception) { }
        s?.Close();
    }

    static string OneLine(string text) => text.Replace("\r", "\\r").Replace("\n", "\\n");

    // EOF on stdin leaves the server running (tests may start it without stdin).
    static void ReadStdin()
    {
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            line = line.Trim();
            try
            {
                if (line == "quit") Environment.Exit(0);
                else if (line == "drop") Drop(client);
                else if (line.StartsWith("send "))
                {
                    var f = ParseFrame(JsonNode.Parse(line[5..]));
                    var s = client;
                    if (s == null) { Console.Error.WriteLine("GameServer: no client"); continue; }
                    if (f.Delay > 0) Thread.Sleep(TimeSpan.FromSeconds(f.Delay));
                    Send(s, f);
                }
                else if (line.Length > 0) Console.Error.WriteLine("GameServer: unknown command: " + line);
            }
            catch (Exception e) { Console.Error.WriteLine("GameServer: " + e.Message); }
        }
    }
}

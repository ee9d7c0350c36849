/*
 * Checks the client's socket framing end to end. Encode builds a frame: a flag byte (0x80 for
 * large, 0x40 for compressed), a big-endian 4-byte class ID and 8-byte receiver ID, then the
 * payload length and, for compressed frames, the body length, each 2 bytes or 4 if large, and
 * finally the body. Connect points the client's shared SocketConnection at a loopback listener and
 * hands back the accepted server end once CONNECTED arrives. Each test writes frames from that
 * server end and reads what the client's receiver delegate or status callback got.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using CommonLibrary;
using Xunit;

// The wire path every job uses: frames written as Frame.cs describes reach the client's receiver.
[Collection("client in process")]
public class WireTests
{
    static byte[] Encode(int classID, long receiverID, string json, bool compress, bool large)
    {
        byte[] payload = Encoding.UTF8.GetBytes(json);
        var body = new MemoryStream();
        if (compress)
            using (var z = new ZLibStream(body, CompressionLevel.Optimal, true)) z.Write(payload);
        else body.Write(payload);
        var frame = new MemoryStream();
        frame.WriteByte((byte)((large ? 0x80 : 0) | (compress ? 0x40 : 0)));
        // An 8-byte scratch buffer reused for every big-endian field.
        byte[] n = new byte[8];
        BinaryPrimitives.WriteInt32BigEndian(n, classID); frame.Write(n, 0, 4);
        BinaryPrimitives.WriteInt64BigEndian(n, receiverID); frame.Write(n, 0, 8);
        // Lengths in a non-large frame are cast to short, so they must stay at or below 32767.
        void Length(int v) { if (large) { BinaryPrimitives.WriteInt32BigEndian(n, v); frame.Write(n, 0, 4); } else { BinaryPrimitives.WriteInt16BigEndian(n, (short)v); frame.Write(n, 0, 2); } }
        Length(payload.Length);
        // The uncompressed length is always written and the body length only for compressed
        // frames, so a compressed frame carries two length fields.
        if (compress) Length((int)body.Length);
        frame.Write(body.ToArray());
        return frame.ToArray();
    }

    // Connects the client's socket to a new loopback listener; the client's statuses go to status.
    static TcpClient Connect(out TcpListener listener, BlockingCollection<SocketData.SocketStatus> status, SocketData.MessageReceiver receiver)
    {
        // Port 0 lets the system pick a free port, which is read back for the client.
        listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        SocketData.Host = "127.0.0.1";
        SocketData.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        SocketConnection.Instance.setMessageReceiverDelegate(receiver);
        SocketConnection.Instance.connectSocket(status.Add, null, null, null, null);
        // Blocks until the client's connect arrives.
        var server = listener.AcceptTcpClient();
        Assert.True(status.TryTake(out var s, 5000));
        Assert.Equal(SocketData.SocketStatus.CONNECTED, s);
        return server;
    }

    [Fact]
    public void PlainCompressedNormalAndLargeFramesReachTheReceiver()
    {
        var received = new BlockingCollection<Frame>();
        using var server = Connect(out var listener, new BlockingCollection<SocketData.SocketStatus>(), received.Add);

        // The payload is 40011 bytes, over the 32767 a 2-byte length can hold, so it needs the
        // large form.
        string big = "{\"text\":\"" + new string('x', 40000) + "\"}";
        // Together the cases cover all four compress and large combinations, with receiver IDs of
        // 0, one beyond 32 bits, and a negative one.
        var cases = new (int id, long receiver, string json, bool compress, bool large)[] {
            (2097179, 0, "{\"name\":\"Guest\"}", false, false),
            (2097381, 77, "{\"n\":\"" + new string('a', 300) + "\"}", true, false),
            (4194349, 123456789012, big, false, true),
            (4194350, -5, big, true, true),
        };
        // Every frame is written before any is read, so the receiver has to split back-to-back
        // frames in one stream and keep them in order.
        foreach (var c in cases) server.GetStream().Write(Encode(c.id, c.receiver, c.json, c.compress, c.large));
        foreach (var c in cases)
        {
            Assert.True(received.TryTake(out Frame f, 5000));
            Assert.Equal(c.id, f.classID);
            Assert.Equal(c.receiver, f.receiverID);
            Assert.Equal(c.json, Encoding.UTF8.GetString(f.payload));
        }
        // Closes the shared connection so the next test in the collection starts fresh.
        SocketConnection.Instance.closeSocket();
        listener.Stop();
    }

    // A frame the receiver can't read (it inflates past its announced length) ends the connection, as the socket's
    // own end does, instead of leaving it open with nothing reading it.
    [Fact]
    public void AnUnreadableFrameClosesTheConnection()
    {
        var status = new BlockingCollection<SocketData.SocketStatus>();
        using var server = Connect(out var listener, status, f => { });
        byte[] frame = Encode(2097179, 0, "{\"n\":\"" + new string('a', 300) + "\"}", true, false);
        // Offset 13 (1 flag byte + 4 + 8) is the payload-length field; 10 replaces 308 (6 + 300 +
        // 2), and the body length that follows is left as it was.
        BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(13), 10);           // announces 10 bytes of a 308-byte payload
        server.GetStream().Write(frame);
        Assert.True(status.TryTake(out var s, 5000));
        Assert.Equal(SocketData.SocketStatus.CLOSED_MANUALLY, s);
        // The timeout turns a connection left open into a failed read instead of a hang; reading 0
        // bytes means the client closed its end.
        server.ReceiveTimeout = 5000;
        Assert.Equal(0, server.GetStream().Read(new byte[1]));
        listener.Stop();
    }
}

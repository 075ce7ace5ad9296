// Stand-in for the Photon client library (not Photon itself): a small working client over a TCP
// socket, whatever protocol is asked for. It sends operation requests and hands the listener its
// status changes and operation responses in Service, on the caller's thread. Wire is the framing
// that the game server's stand-in (stubs/Server) speaks too.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace ExitGames.Client.Photon
{
    public enum ConnectionProtocol { Udp }
    public enum DebugLevel { OFF, ERROR }
    public enum StatusCode { Connect, Disconnect }

    public class OperationResponse
    {
        public byte OperationCode;
        public short ReturnCode;
        public Dictionary<byte, object> Parameters;
    }

    public class EventData
    {
        public byte Code;
        public Dictionary<byte, object> Parameters;
    }

    public interface IPhotonPeerListener
    {
        void DebugReturn(DebugLevel level, string message);
        void OnOperationResponse(OperationResponse operationResponse);
        void OnStatusChanged(StatusCode statusCode);
        void OnEvent(EventData eventData);
    }

    public class PhotonPeer
    {
        readonly IPhotonPeerListener listener;
        readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
        readonly object sending = new object();
        Stream stream;
        int state; // 0 disconnected, 1 connecting, 2 connected

        /// <summary>
        /// protocolType is ignored and the stub always opens a TCP socket, whereas Photon's
        /// PhotonPeer connects over the protocol it is given, such as UDP.
        /// </summary>
        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocolType)
        {
            this.listener = listener;
        }

        /// <summary>Starts connecting to "host:port"; false while a connection is up or under way.</summary>
        public bool Connect(string serverAddress, string applicationName)
        {
            if (Interlocked.CompareExchange(ref state, 1, 0) != 0) return false;
            int colon = serverAddress.LastIndexOf(':');
            string host = serverAddress.Substring(0, colon);
            int port = int.Parse(serverAddress.Substring(colon + 1));
            new Thread(() => Run(host, port, applicationName)) { IsBackground = true }.Start();
            return true;
        }

        void Run(string host, int port, string application)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(host, port);
                    stream = client.GetStream();
                    Wire.Write(stream, Wire.Hello, 0, 0, new Dictionary<byte, object> { { 0, application } });
                    state = 2;
                    inbox.Enqueue(() => listener.OnStatusChanged(StatusCode.Connect));
                    while (Wire.Read(stream, out byte kind, out byte code, out short returnCode, out Dictionary<byte, object> parameters))
                    {
                        var response = new OperationResponse { OperationCode = code, ReturnCode = returnCode, Parameters = parameters };
                        // Only responses reach the listener; frames of other kinds are read and
                        // dropped. So OnEvent is never called here, unlike Photon, which hands
                        // server events to OnEvent.
                        if (kind == Wire.Response) inbox.Enqueue(() => listener.OnOperationResponse(response));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
                inbox.Enqueue(() => listener.DebugReturn(DebugLevel.ERROR, e.Message));
            }
            stream = null;
            state = 0;
            inbox.Enqueue(() => listener.OnStatusChanged(StatusCode.Disconnect));
        }

        /// <summary>Hands the listener what has arrived, on the caller's thread.</summary>
        public void Service()
        {
            while (inbox.TryDequeue(out Action deliver)) deliver();
        }

        /// <summary>
        /// sendReliable is ignored and the request is written to the socket at once. Photon instead
        /// queues operations and sends them when Service or SendOutgoingCommands runs.
        /// </summary>
        public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
        {
            Stream s = stream;
            if (state != 2 || s == null) return false;
            try
            {
                lock (sending) Wire.Write(s, Wire.Request, customOpCode, 0, customOpParameters);
                return true;
            }
            catch (IOException) { return false; }
        }
    }

    /// <summary>Frames: a length, then kind, code, return code and a parameter dictionary of ints,
    /// longs, strings and nested dictionaries.</summary>
    public static class Wire
    {
        public const byte Hello = 0, Request = 1, Response = 2;

        public static void Write(Stream stream, byte kind, byte code, short returnCode, Dictionary<byte, object> parameters)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body);
            w.Write(kind);
            w.Write(code);
            w.Write(returnCode);
            WriteValue(w, parameters ?? new Dictionary<byte, object>());
            byte[] frame = body.ToArray();
            var whole = new byte[4 + frame.Length];
            BitConverter.GetBytes(frame.Length).CopyTo(whole, 0);
            frame.CopyTo(whole, 4);
            stream.Write(whole, 0, whole.Length);
            stream.Flush();
        }

        /// <summary>False at the end of the stream.</summary>
        public static bool Read(Stream stream, out byte kind, out byte code, out short returnCode, out Dictionary<byte, object> parameters)
        {
            kind = code = 0;
            returnCode = 0;
            parameters = null;
            byte[] length = ReadExactly(stream, 4);
            if (length == null) return false;
            byte[] frame = ReadExactly(stream, BitConverter.ToInt32(length, 0));
            if (frame == null) return false;
            var r = new BinaryReader(new MemoryStream(frame));
            kind = r.ReadByte();
            code = r.ReadByte();
            returnCode = r.ReadInt16();
            parameters = (Dictionary<byte, object>)ReadValue(r);
            return true;
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int at = 0; at < count;)
            {
                int n = stream.Read(buffer, at, count - at);
                if (n <= 0) return null;
                at += n;
            }
            return buffer;
        }

        static void WriteValue(BinaryWriter w, object value)
        {
            switch (value)
            {
                case int i: w.Write((byte)'i'); w.Write(i); break;
                case long l: w.Write((byte)'l'); w.Write(l); break;
                case string s: w.Write((byte)'s'); w.Write(s); break;
                case Dictionary<byte, object> d:
                    w.Write((byte)'D');
                    w.Write(d.Count);
                    foreach (var pair in d) { w.Write(pair.Key); WriteValue(w, pair.Value); }
                    break;
                default: throw new ArgumentException("cannot send a " + (value == null ? "null" : value.GetType().Name));
            }
        }

        static object ReadValue(BinaryReader r)
        {
            switch ((char)r.ReadByte())
            {
                case 'i': return r.ReadInt32();
                case 'l': return r.ReadInt64();
                case 's': return r.ReadString();
                case 'D':
                    var d = new Dictionary<byte, object>();
                    for (int n = r.ReadInt32(); n > 0; n--) { byte key = r.ReadByte(); d[key] = ReadValue(r); }
                    return d;
                default: throw new InvalidDataException("unknown value tag");
            }
        }
    }
}

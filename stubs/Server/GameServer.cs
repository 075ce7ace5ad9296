// Stand-in for the game's server, CGServer_bratelix (not the real server): it answers what
// PhotonGame sends, over the Photon stand-in's framing, and prints one line for each request.
// Roles, quit times and redeemed gift codes live in memory while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CGProtocol;
using ExitGames.Client.Photon;

public class GameServer
{
    public const string Application = "CGServer_bratelix";

    readonly TcpListener listener;
    readonly string version;
    readonly List<Libaodata> libao;
    readonly Dictionary<string, int> roles = new Dictionary<string, int>();
    readonly HashSet<(int, string)> redeemed = new HashSet<(int, string)>();

    /// <summary>When each role last quit, as FileTime UTC.</summary>
    public readonly Dictionary<int, long> LastQuit = new Dictionary<int, long>();

    /// <summary>How many statistics requests came, by operation name.</summary>
    public readonly Dictionary<string, int> Counts = new Dictionary<string, int>();

    public GameServer(IPEndPoint address, string version)
    {
        listener = new TcpListener(address);
        this.version = version;
        libao = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "libao.csv")).Skip(1)
            .Where(l => l.Trim().Length > 0).Select(l => l.Split(','))
            .Select((f, i) => new Libaodata { m_id = i + 1, m_jihuoma = f[0], m_tilinum = int.Parse(f[1]), m_daojunum = int.Parse(f[2]) })
            .ToList();
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
        }) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Stop(); }

    void Serve(TcpClient client)
    {
        using (client)
        using (Stream stream = client.GetStream())
        {
            try
            {
                if (!Wire.Read(stream, out byte kind, out _, out _, out Dictionary<byte, object> hello)
                    || kind != Wire.Hello || (string)hello[0] != Application) return;
                int role = 0;
                while (Wire.Read(stream, out kind, out byte code, out _, out Dictionary<byte, object> request))
                {
                    var answer = new Dictionary<byte, object>();
                    short returnCode;
                    lock (this) returnCode = Handle((Operation_Code)code, request, answer, ref role);
                    Console.WriteLine("[server] " + (Operation_Code)code + " " + Show(request) + " -> " + returnCode);
                    Wire.Write(stream, Wire.Response, code, returnCode, answer);
                }
            }
            catch (IOException) { }
        }
    }

    /// <summary>A request with role 0 counts for the role that logged in on the same connection.</summary>
    short Handle(Operation_Code code, Dictionary<byte, object> request, Dictionary<byte, object> answer, ref int role)
    {
        int asked = request.TryGetValue((byte)Item_Code.RoleID, out object r) ? (int)r : 0;
        int who = asked != 0 ? asked : role;
        long now = DateTime.Now.ToFileTimeUtc();
        switch (code)
        {
            case Operation_Code.Login:
                if ((string)request[(byte)Item_Code.VersionID] != version) return (short)Error_Code.VersionError;
                string device = (string)request[(byte)Item_Code.AndroidNum];
                if (!roles.TryGetValue(device, out role)) roles[device] = role = 1000 + roles.Count + 1;
                answer[(byte)Item_Code.RoleID] = role;
                return (short)Error_Code.OK;
            case Operation_Code.GetSP:
                answer[(byte)Item_Code.OnlineTime] = now;
                answer[(byte)Item_Code.OfflineTime] = LastQuit.TryGetValue(who, out long quit) ? quit : now;
                return (short)Error_Code.OK;
            case Operation_Code.QuitGame:
                LastQuit[who] = now;
                return (short)Error_Code.OK;
            case Operation_Code.GetLibao:
                var list = new Dictionary<byte, object>();
                foreach (Libaodata pack in libao)
                    list[(byte)list.Count] = new Dictionary<byte, object>
                    {
                        { (byte)LibaoInfo_Code.Jihuoma, pack.m_jihuoma },
                        { (byte)LibaoInfo_Code.TiliNum, pack.m_tilinum },
                        { (byte)LibaoInfo_Code.DaojuNum, pack.m_daojunum },
                    };
                answer[(byte)Item_Code.LibaoInfo] = list;
                return (short)Error_Code.OK;
            case Operation_Code.LibaoCheck:
                int id = (int)request[(byte)Item_Code.LibaoID];
                answer[(byte)Item_Code.LibaoID] = id;
                bool held = libao.Any(p => p.m_jihuoma == id.ToString());
                return (short)(held && redeemed.Add((who, id.ToString())) ? Error_Code.OK : Error_Code.alreadyGet);
            case Operation_Code.Tongji_renshu:
            case Operation_Code.Tongji_tili:
            case Operation_Code.Tongji_daoju:
                Counts[code.ToString()] = Counts.TryGetValue(code.ToString(), out int n) ? n + 1 : 1;
                return (short)Error_Code.OK;
        }
        return (short)Error_Code.OK;
    }

    static string Show(Dictionary<byte, object> parameters)
    {
        return string.Join(" ", parameters.Select(p => (Item_Code)p.Key + "=" + p.Value));
    }

    /// <summary>Options: --address HOST:PORT (127.0.0.1:5055) and --version V (StaticDate.m_VersionID).</summary>
    public static void Main(string[] args)
    {
        string address = "127.0.0.1:5055", version = StaticDate.m_VersionID;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--address") address = args[i + 1];
            else if (args[i] == "--version") version = args[i + 1];
        }
        int colon = address.LastIndexOf(':');
        var server = new GameServer(new IPEndPoint(IPAddress.Parse(address.Substring(0, colon)), int.Parse(address.Substring(colon + 1))), version);
        server.Start();
        Console.WriteLine("[server] " + Application + " listening on " + address + ", version " + version);
        Thread.Sleep(Timeout.Infinite);
    }
}

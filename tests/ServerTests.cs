using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>PhotonGame run by the stand-in engine against the server's stand-in.</summary>
public class ServerTests
{
    /// <summary>
    /// Advances the engine 0.02 s per frame with a 20 ms sleep for up to 10 wall-clock seconds,
    /// then asserts the condition.
    /// </summary>
    static void RunUntil(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < 10)
        {
            Engine.Frame(0.02f);
            Thread.Sleep(20);
        }
        Assert.True(done());
    }

    [Fact]
    public void LoginGivesARoleIdAndGetSPRestoresStaminaFromTheLastQuit()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("server").FullName;
        var server = new GameServer(new IPEndPoint(IPAddress.Loopback, 0), "1.0.6");
        server.Start();
        Engine.AddScene("Session", () => new GameObject("PhotonGame").AddComponent<PhotonGame>().ServerAddress = "127.0.0.1:" + server.Port);
        Engine.LoadScene("Session");
        // Clears the flags so the loop below waits for fresh replies.
        Hero.Myhero.m_GettedSP = false;
        Hero.Myhero.m_roleID = 0;

        RunUntil(() => Hero.Myhero.m_GettedSP);
        int role = Hero.Myhero.m_roleID;
        Assert.True(role > 0);
        Assert.True(Hero.Myhero.m_haveConnected);

        // The role's last quit, 1500 s ago, makes the next GetSP restore 5 points, so 50 becomes
        // 55, while the role id stays the same.
        server.LastQuit[role] = DateTime.Now.ToFileTimeUtc() - 1500 * 10000000L;
        Hero.Myhero.m_SP = 50;
        Hero.Myhero.m_GettedSP = false;
        RunUntil(() => Hero.Myhero.m_GettedSP);
        Assert.Equal(55, Hero.Myhero.m_SP);
        Assert.Equal(role, Hero.Myhero.m_roleID);
        server.Stop();
    }
}

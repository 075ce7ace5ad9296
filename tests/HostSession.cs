using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The host program run as its own process, fed commands one at a time; and the server's
/// stand-in on a free loopback port.</summary>
public sealed class HostSession : IDisposable
{
    readonly Process process;
    public readonly List<string> Output = new List<string>();
    public readonly string Save;
    public readonly GameServer Server;

    /// <summary>With a server of that version on a free port, or with none when version is null.</summary>
    public HostSession(string save = null, string version = "1.0.6")
    {
        Save = save ?? Directory.CreateTempSubdirectory("save").FullName;
        if (version != null)
        {
            Server = new GameServer(new IPEndPoint(IPAddress.Loopback, 0), version);
            Server.Start();
        }
        string address = "127.0.0.1:" + (Server != null ? Server.Port : 9);
        var start = new ProcessStartInfo("dotnet", $"Host.dll --server {address} --save {Save}")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        process = Process.Start(start);
    }

    /// <summary>A save folder whose save file Hero wrote after the change.</summary>
    public static string Prepared(Action<Hero> change)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("save").FullName;
        Hero hero = new Hero();
        change(hero);
        hero.save();
        return Application.persistentDataPath;
    }

    /// <summary>Logs in at 8x speed and returns the session on the category menu.</summary>
    public static HostSession Menu(Action<Hero> change = null, string save = null)
    {
        var host = new HostSession(change == null ? save : Prepared(change));
        host.Do("key T", "wait 0.5", "click Login", "wait 0.5");
        return host;
    }

    /// <summary>Runs the commands and returns what they printed; the echo of a closing
    /// "wait 0" marks the end.</summary>
    public string Do(params string[] commands)
    {
        foreach (string c in commands) process.StandardInput.WriteLine(c);
        process.StandardInput.WriteLine("wait 0");
        var printed = new List<string>();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != "> wait 0")
            printed.Add(line);
        Output.AddRange(printed);
        Assert.DoesNotContain(printed, l => l.StartsWith("[error]"));
        return string.Join("\n", printed);
    }

    /// <summary>Ends the input and returns the rest of the output.</summary>
    public string End()
    {
        process.StandardInput.Close();
        string rest = process.StandardOutput.ReadToEnd();
        Assert.True(process.WaitForExit(20000));
        return rest;
    }

    /// <summary>The line that shows an active object, or null.</summary>
    public static string Line(string shown, string name)
    {
        Match m = Regex.Match(shown, @"^ *" + Regex.Escape(name) + @"( .*)?$", RegexOptions.Multiline);
        return m.Success ? m.Value.Trim() : null;
    }

    /// <summary>The lines that show an object and its children.</summary>
    public static string Block(string shown, string name)
    {
        Match m = Regex.Match(shown, @"^( *)" + Regex.Escape(name) + @"( .*)?$(\n\1 .*$)*", RegexOptions.Multiline);
        return m.Success ? m.Value : null;
    }

    /// <summary>A field of the save file, decoded.</summary>
    public static string SaveField(string save, int index)
    {
        return EncryptHelp.Instance.DESDecrypt(File.ReadAllText(Path.Combine(save, "HeroStatus.csv")).Trim().Split(',')[index]);
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
        if (Server != null) Server.Stop();
    }
}

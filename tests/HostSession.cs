using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The host program run as its own process, fed commands one at a time; and the server's
/// stand-in on a free loopback port.</summary>
public sealed class HostSession : IDisposable
{
    readonly Process process;
    public readonly List<string> Output = new List<string>();
    public readonly string Save;

    public HostSession(string server, string save = null)
    {
        Save = save ?? Directory.CreateTempSubdirectory("save").FullName;
        var start = new ProcessStartInfo("dotnet", $"Host.dll --server {server} --save {Save}")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        process = Process.Start(start);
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

    public static GameServer Server(string version = "1.0.6")
    {
        var server = new GameServer(new IPEndPoint(IPAddress.Loopback, 0), version);
        server.Start();
        return server;
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
    }
}

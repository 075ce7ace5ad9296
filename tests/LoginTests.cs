using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The Login scene through the host's own loop and commands.</summary>
public class LoginTests
{
    [Fact]
    public void LogoThenLoginObjectAndLoadingUntilTheServerAnswersGetSP()
    {
        // Without a server the logo is gone after 3 s and Login appears, but the loading text
        // stays on Connecting.
        using (var alone = new HostSession(version: null))
        {
            string early = alone.Do("wait 0.5", "show");
            Assert.NotNull(HostSession.Line(early, "Logo"));
            Assert.Null(HostSession.Line(early, "Login"));
            string later = alone.Do("wait 2.5", "show");
            Assert.Null(HostSession.Line(later, "Logo"));
            Assert.NotNull(HostSession.Line(later, "Login"));
            Assert.Equal("Loading \"Connecting...\"", HostSession.Line(later, "Loading"));
            Assert.Null(HostSession.Line(later, "PressToStart"));
        }
        // With a server, after 3 s the prompt replaces the loading text.
        using var host = new HostSession();
        string shown = host.Do("wait 3", "show");
        Assert.Equal("PressToStart \"Press OK to start\"", HostSession.Line(shown, "PressToStart"));
        Assert.Null(HostSession.Line(shown, "Loading"));
    }

    [Fact]
    public void LoginLoadsGameMainOnceForTwoPresses()
    {
        using var host = new HostSession();
        // Two quick Login clicks must produce a single LoadLevelAsync of GameMain.
        string shown = host.Do("wait 3", "click Login", "click Login", "wait 1", "show");
        Assert.Single(Regex.Matches(shown, "LoadLevelAsync GameMain"));
        Assert.Contains("scene: GameMain", shown);
    }

    [Fact]
    public void WithoutAServerTheErrorDialogOpensAfter20SecondsAndItsButtonQuits()
    {
        using var host = new HostSession(version: null);
        // Key T speeds the game up 8x, so 2 s is 16 game seconds and 3 s is 24, placing the 20 s
        // dialog between the two checks.
        string shown = host.Do("key T", "wait 2", "show");
        Assert.Null(HostSession.Line(shown, "ErrorMessage"));
        shown = host.Do("wait 1", "show");
        Assert.Contains("The game server cannot be reached", HostSession.Line(shown, "ErrorMessage"));
        // End closes the input and reads the rest of the output, so a Quit printed after the click
        // is still caught.
        Assert.Contains("[app] Quit", host.Do("click ErrorClose") + host.End());
    }

    [Fact]
    public void ALoginOfAnotherVersionOpensTheErrorDialog()
    {
        using var host = new HostSession(version: "9.9.9");
        string shown = host.Do("wait 2", "show");
        Assert.Contains("This version of the game is out of date", HostSession.Line(shown, "ErrorMessage"));
    }

    [Fact]
    public void TheSaveFileIsWrittenAtTheFirstStartAndReadBackAtTheNext()
    {
        string first;
        string save;
        using (var host = new HostSession(version: null))
        {
            // End drains all remaining output, which includes the message about the missing save
            // file.
            first = host.Do("wait 0.1") + host.End();
            save = host.Save;
        }
        string file = Path.Combine(save, "HeroStatus.csv");
        Assert.Contains("Didn't exist HeroStatus.csv", first);
        // The first start writes a save with 18 comma-separated fields.
        Assert.Equal(18, File.ReadAllText(file).Trim().Split(',').Length);

        string[] fields = File.ReadAllText(file).Trim().Split(',');
        // Field 6 is replaced with an encrypted 77, which must appear as SP after the next login.
        fields[6] = EncryptHelp.Instance.DESEncrypt("77");
        File.WriteAllText(file, string.Join(",", fields));
        using (var host = new HostSession(save, null))
        {
            string shown = host.Do("key T", "wait 0.5", "click Login", "wait 0.5", "show");
            Assert.DoesNotContain("Didn't exist", shown);
            Assert.Equal("SP \"77\"", HostSession.Line(shown, "SP"));
            // The Delete key removes the save file.
            host.Do("key Delete", "wait 0.1");
            Assert.False(File.Exists(file));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using static HostSession;

/// <summary>The GamePlay scene through the host, from stage select.</summary>
public class GamePlayTests
{
    /// <summary>
    /// When a question text appears more than once, GroupBy keeps the first entry's answer, so
    /// ToDictionary does not throw on duplicates. Enjoy entries come first because they are
    /// concatenated first.
    /// </summary>
    static readonly Dictionary<string, string> Correct = EnjoyConfig.Instance.EnjoyConfigList.Values.Select(q => (q.m_Question, q.m_Correct))
        .Concat(EncyclopediaConfig.Instance.EncyclopediaConfigList.Values.Select(q => (q.m_Question, q.m_Correct)))
        .GroupBy(q => q.m_Question).ToDictionary(g => g.Key, g => g.First().m_Correct);

    /// <summary>
    /// The pattern is greedy, so it captures from the first to the last double quote: `Progress
    /// "Question 1/10"` gives Question 1/10. A null line makes Regex.Match throw.
    /// </summary>
    static string Text(string line) { return Regex.Match(line, "\"(.*)\"").Groups[1].Value; }

    /// <summary>
    /// Logs in with an optional save change, then clicks the category and the stage, with waits
    /// between so each click's scene change has run before the next command.
    /// </summary>
    static HostSession Round(Action<Hero> change = null, string stage = "A", string category = "Table_0")
    {
        HostSession host = Menu(change);
        host.Do("click " + category, "wait 0.2", "click " + stage, "wait 0.3");
        return host;
    }

    /// <summary>The item that holds the right answer, or a wrong one.</summary>
    static string Item(string shown, bool right)
    {
        // Throws KeyNotFoundException when the shown question is in neither config.
        string correct = Correct[Text(Line(shown, "Question"))];
        // Comparing the match result with `right` lets one query serve both cases: with right
        // false, it takes the first button whose answer differs. First throws if no button
        // qualifies.
        return "ABCD".Select(c => c.ToString()).First(c => (Text(Line(Block(shown, c), "Answer")) == correct) == right);
    }

    static string Answer(HostSession host, bool right)
    {
        // Reads the screen, clicks the chosen button and returns everything the click and the wait
        // printed, which the sound tests search.
        return host.Do("click " + Item(host.Do("show"), right), "wait 0.4");
    }

    [Fact]
    public void ARoundAnsweredRightSavesThreeStarsAndOpensStageSelect()
    {
        using HostSession host = Round();
        // The round must start on question 1 of 10.
        Assert.Equal("Progress \"Question 1/10\"", Line(host.Do("show"), "Progress"));
        for (int i = 0; i < 10; i++) Answer(host, true);
        string shown = host.Do("wait 0.5", "show");
        Assert.Contains("scene: GameMain", shown);
        Assert.NotNull(Line(shown, "StageRoot"));
        Assert.Equal("Star3 [star]", Line(Block(shown, "A"), "Star3"));
        // Field 11 of the decoded save must begin with 3|10|10| after a perfect round.
        Assert.StartsWith("3|10|10|", SaveField(host.Save, 11));
    }

    [Fact]
    public void AHintByTheBKeySpendsAnItemAndMarksTheRightAnswer()
    {
        using HostSession host = Round();
        string right = Item(host.Do("show"), true);
        string shown = host.Do("key B", "wait 0.05", "show");
        // Pressing B marks the right button's Back as correct and lowers the item count to 0.
        Assert.Equal("Back [correct]", Line(Block(shown, right), "Back"));
        Assert.Equal("Items \"0\"", Line(shown, "Items"));
        // A second B press with no items left opens TiliRoot instead.
        Assert.NotNull(Line(host.Do("wait 0.4", "key B", "wait 0.05", "show"), "TiliRoot"));
    }

    [Fact]
    public void HelpOpensAtFiveSecondsLeftOnlyTheFirstTimeAndPausesTheCountdown()
    {
        using HostSession host = Round();
        // After 2 host seconds the help window is open and the countdown is at 5.
        string shown = host.Do("wait 2", "show");
        Assert.NotNull(Line(shown, "HelpRoot"));
        Assert.Equal("Countdown \"5\"", Line(shown, "Countdown"));
        // The countdown still reads 5 half a second later, so it is paused while help is open.
        Assert.Equal("Countdown \"5\"", Line(host.Do("wait 0.5", "show"), "Countdown"));
        // B closes the help. Three seconds later the round has reached question 3 without any
        // answer clicked.
        shown = host.Do("key B", "wait 3", "show");
        Assert.Null(Line(shown, "HelpRoot"));
        Assert.Equal("Progress \"Question 3/10\"", Line(shown, "Progress"));
    }

    [Fact]
    public void RunningOutOfStaminaMidRoundOpensTheDialogAndBuyingResumes()
    {
        using HostSession host = Menu(hero => hero.m_SP = 1);
        // The save starts with 1 stamina point, and TiliEnter must be clicked after choosing the
        // stage.
        host.Do("click Table_0", "wait 0.2", "click A", "wait 0.1", "click TiliEnter", "wait 0.3");
        Answer(host, false);
        // The wrong answer used the last point, so the next click opens TiliRoot and stays on
        // question 2.
        string shown = host.Do("click A", "wait 0.05", "show");
        Assert.NotNull(Line(shown, "TiliRoot"));
        Assert.Equal("Progress \"Question 2/10\"", Line(shown, "Progress"));
        // After buying Pack_1, stamina shows 9 and the answer click moves on to question 3.
        shown = host.Do("click Pack_1", "wait 0.05", "click A", "wait 0.4", "show");
        Assert.Null(Line(shown, "TiliRoot"));
        Assert.Equal("SP \"9\"", Line(shown, "SP"));
        Assert.Equal("Progress \"Question 3/10\"", Line(shown, "Progress"));
    }

    [Fact]
    public void SpentStaminaUsedItemsFinishedStagesAndUnlocksReachTheServer()
    {
        using HostSession host = Menu();
        // Unlocks Table_1 with Confirm, enters stage A of Table_0 and spends the B hint on
        // question 1. The loop below then answers the other nine.
        host.Do("click Table_1", "wait 0.2", "click Confirm", "wait 0.2", "click Table_0", "wait 0.2", "click A", "wait 0.3", "key B", "wait 0.4");
        for (int i = 0; i < 9; i++) host.Do("click A", "wait 0.4");
        host.Do("wait 0.3");
        // Reports reach the server asynchronously, so this polls up to 20 times, 100 ms apart, for
        // the second Tongji_renshu count. GetValueOrDefault reads 0 before any count has arrived.
        for (int i = 0; i < 20 && host.Server.Counts.GetValueOrDefault("Tongji_renshu") < 2; i++) Thread.Sleep(100);
        Assert.Equal(10, host.Server.Counts["Tongji_tili"]);
        Assert.Equal(1, host.Server.Counts["Tongji_daoju"]);
        Assert.Equal(2, host.Server.Counts["Tongji_renshu"]);
    }

    [Fact]
    public void AnswersPlayTheirSoundsAndAVoiceLineUnlessEffectsAreOff()
    {
        using HostSession host = Round(hero => hero.m_TixingUnlockLV = "01".ToCharArray(), category: "Table_1");
        string played = Answer(host, false);
        Assert.Contains("PlayOneShot SE_1019 volume 1", played);
        // One of SE_321 to SE_323 must also play. The trailing space keeps the match to exactly
        // those three names.
        Assert.Matches("PlayOneShot SE_32[1-3] ", played);
        // Turning sound off in Settings must silence both the answer sound and the voice line of
        // the next answer.
        host.Do("click Settings", "click SoundOff", "click Continue", "wait 0.2");
        Assert.DoesNotContain("PlayOneShot", Answer(host, false));
        Assert.Equal("Progress \"Question 3/10\"", Line(host.Do("show"), "Progress"));
    }

    [Fact]
    public void EscapeOpensThePauseWindowInPlayAndAVolumeIsKeptAcrossARestart()
    {
        string save;
        using (HostSession host = Round())
        {
            string shown = host.Do("key Escape", "wait 0.05", "show");
            Assert.NotNull(Line(shown, "PauseRoot"));
            // While paused, the countdown reads the same after another half second.
            Assert.Equal(Line(shown, "Countdown"), Line(host.Do("wait 0.5", "show"), "Countdown"));
            // Moves the sound slider to 0.4 before leaving the pause window.
            host.Do("slide SoundSlider 0.4", "wait 0.05");
            Assert.Null(Line(host.Do("key Escape", "wait 0.2", "show"), "PauseRoot"));
            // The save folder outlives the disposed session so a new process can read it.
            save = host.Save;
        }
        using HostSession again = Menu(save: save);
        // The reopened settings must show the slider with two SoundBlock lines, the volume saved
        // before the restart.
        Assert.Equal(2, Regex.Matches(Block(again.Do("click Settings", "wait 0.05", "show"), "SoundSlider"), "SoundBlock").Count);
    }

    [Fact]
    public void ATimeoutCostsAPointTakesNoAnswerAndMovesOn()
    {
        using HostSession host = Round(hero => hero.m_UsedHelp = 1);
        Assert.Equal("DialogSprite [timeup]", Line(host.Do("wait 2.4", "show"), "DialogSprite"));
        string shown = host.Do("click A", "wait 0.2", "show");
        // The timeout takes one point from the default 100 and advances to question 2.
        Assert.Equal("SP \"99\"", Line(shown, "SP"));
        Assert.Equal("Progress \"Question 2/10\"", Line(shown, "Progress"));
    }

    [Fact]
    public void ThirtyStarsInTheFirstCategoryAnnounceTheNextAndGoRevealsIt()
    {
        using HostSession host = Round(hero => { for (int s = 0; s < 9; s++) hero.m_StarNumList[0][s].starNum = 3; }, "J");
        // Sets the music volume to 0.4 in the pause window before answering.
        host.Do("key Escape", "wait 0.05", "slide MusicSlider 0.4", "key Escape", "wait 0.2");
        for (int i = 0; i < 10; i++) Answer(host, true);
        string shown = host.Do("wait 0.6", "show");
        // Searches the whole session's output, because the BGM pause is printed during an earlier
        // command.
        Assert.Contains("[audio] Pause BGM_Main volume 0.4", string.Join("\n", host.Output));
        Assert.Equal("UnlockButtonText \"Take a look now\"", Line(shown, "UnlockButtonText"));
        Assert.NotNull(Line(shown, "Stay"));
        shown = host.Do("click Go", "wait 0.05", "show");
        // Clicking Go resumes the BGM and shows TixingRoot with Lock_1 still present.
        Assert.Contains("[audio] Play BGM_Main", shown);
        Assert.NotNull(Line(shown, "TixingRoot"));
        Assert.NotNull(Line(shown, "Lock_1"));
        // Lock_1 is gone 0.4 s later.
        Assert.Null(Line(host.Do("wait 0.4", "show"), "Lock_1"));
        // Save field 1 becomes "01", the same value GamePlayTests writes to m_TixingUnlockLV.
        Assert.Equal("01", SaveField(host.Save, 1));
    }
}

using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using static HostSession;

/// <summary>The GameMain scene through the host's own loop and commands.</summary>
public class GameMainTests
{
    [Fact]
    public void CategoryMenuShowsLocksPagesAndFollowsFocus()
    {
        using HostSession host = Menu();
        string shown = host.Do("show");
        // Lock_0 is absent because category 0 is open from the start. Lock_1 to Lock_5 mark the
        // other five of the six tables.
        Assert.Null(Line(shown, "Lock_0"));
        Assert.All(Enumerable.Range(1, 5), i => Assert.NotNull(Line(shown, "Lock_" + i)));
        Assert.Null(Line(shown, "SPCount"));
        Assert.Null(Line(shown, "ArrowLeft"));
        Assert.NotNull(Line(shown, "ArrowRight"));

        // Paging right shows both arrows. Focusing Table_5 moves to the last page, where the right
        // arrow is gone.
        shown = host.Do("click ArrowRight", "wait 0.2", "show");
        Assert.NotNull(Line(shown, "ArrowLeft"));
        Assert.NotNull(Line(shown, "ArrowRight"));
        shown = host.Do("click Table_5", "wait 0.2", "show");
        Assert.NotNull(Line(shown, "ArrowLeft"));
        Assert.Null(Line(shown, "ArrowRight"));
    }

    [Fact]
    public void AnUnlockedCategoryOpensItsStagesAndALockedOneItsUnlockBox()
    {
        using HostSession host = Menu();
        string shown = host.Do("click Table_0", "wait 0.2", "show");
        Assert.NotNull(Line(shown, "StageRoot"));
        Assert.Null(Line(shown, "TixingRoot"));
        // The open category shows its stages instead of the category menu, and its Category line
        // names Question_0.
        Assert.Equal("Category [Question_0]", Line(shown, "Category"));

        // Return goes back to the category menu. Table_1 is still locked, so the menu stays and
        // the unlock question appears instead of stages.
        shown = host.Do("click Return", "wait 0.2", "click Table_1", "wait 0.2", "show");
        Assert.NotNull(Line(shown, "TixingRoot"));
        Assert.Equal("Message \"Unlock this category?\"", Line(shown, "Message"));
    }

    [Fact]
    public void UnlockingACategoryAsksFirstAndItsEffectRemovesItself()
    {
        using HostSession host = Menu();
        // Cancel closes the message and leaves category 2 locked.
        string shown = host.Do("click Table_2", "wait 0.2", "click Cancel", "wait 0.2", "show");
        Assert.Null(Line(shown, "MessageRoot"));
        Assert.NotNull(Line(shown, "Lock_2"));

        // No wait follows Confirm, so the lock is already gone and the effect already exists at
        // this step. The "(Clone)" suffix comes from Engine.CloneTree, which names an instantiated
        // root copy that way.
        shown = host.Do("click Table_1", "wait 0.2", "click Confirm", "show");
        Assert.Null(Line(shown, "Lock_1"));
        Assert.NotNull(Line(shown, "UnlockEffect(Clone)"));
        // The unlock reaches the save without any wait.
        Assert.Equal("01", SaveField(host.Save, 1));
        // The effect copy is destroyed again within 0.3 seconds.
        Assert.Null(Line(host.Do("wait 0.3", "show"), "UnlockEffect(Clone)"));
    }

    [Fact]
    public void StageSelectShowsStarsScoresAndLocksAndAStageLoadsGamePlay()
    {
        using HostSession host = Menu(hero =>
        {
            // m_StarNumList is indexed by category, then by stage. Stages A and B of category 0
            // get stars and correct counts, and stage C gets none.
            hero.m_StarNumList[0][0].starNum = 3;
            hero.m_StarNumList[0][0].questionCorrectNum = 10;
            hero.m_StarNumList[0][1].starNum = 2;
            hero.m_StarNumList[0][1].questionCorrectNum = 8;
        });
        string shown = host.Do("click Table_0", "wait 0.2", "show");
        string a = Block(shown, "A"), b = Block(shown, "B"), c = Block(shown, "C");
        Assert.Equal("Star3 [star]", Line(a, "Star3"));
        Assert.Equal("Score \"8/10\"", Line(b, "Score"));
        Assert.Equal("Star2 [star]", Line(b, "Star2"));
        // Star3 without the [star] marker is an empty third star, since stage B has only two.
        Assert.Equal("Star3", Line(b, "Star3"));
        Assert.Null(Line(b, "Lock"));
        Assert.NotNull(Line(c, "Lock"));
        // Locked stage C loads nothing, while stage B loads GamePlay; the check matches the
        // console line that Application.LoadLevelAsync prints.
        Assert.DoesNotContain("LoadLevelAsync", host.Do("click C", "wait 0.2"));
        Assert.Contains("LoadLevelAsync GamePlay", host.Do("click B", "wait 0.2"));
    }

    [Fact]
    public void StaminaDialogSellsPacksAndItsEnterButtonIsOffWithoutStamina()
    {
        using HostSession host = Menu(hero => hero.m_SP = 0);
        // With m_SP at 0, stage A opens the stamina dialog instead of loading, and its enter
        // button does not react.
        string shown = host.Do("click Table_0", "wait 0.2", "click A", "wait 0.1", "show");
        Assert.Equal("Amount \"Stamina x10\"", Line(Block(shown, "Pack_1"), "Amount"));
        Assert.Contains("takes no click", host.Do("click TiliEnter"));

        // Pack_0 closes the dialog and raises stamina from 0 to 1. Pack_2 later raises it from 1
        // to 26, so that pack adds 25.
        shown = host.Do("click Pack_0", "wait 0.1", "show");
        Assert.Null(Line(shown, "TiliRoot"));
        Assert.Equal("StageSP \"1\"", Line(shown, "StageSP"));
        shown = host.Do("wait 0.5", "click A", "wait 0.1", "click Pack_2", "wait 0.1", "show");
        Assert.Equal("StageSP \"26\"", Line(shown, "StageSP"));
        // With stamina bought, the same enter button now loads GamePlay.
        string entered = host.Do("wait 0.5", "click A", "wait 0.1", "click TiliEnter", "wait 0.2");
        Assert.Contains("LoadLevelAsync GamePlay", entered);
    }

    [Fact]
    public void GiftCodesFromTheServerAddStaminaAndItems()
    {
        using HostSession host = Menu();
        // BuyItem opens the gift dialog directly, and Libao opens it with the code prompt.
        Assert.NotNull(Line(host.Do("click BuyItem", "show"), "GiftRoot"));
        Assert.Null(Line(host.Do("click GiftClose", "wait 0.1", "show"), "GiftRoot"));

        string shown = host.Do("click Libao", "wait 0.3", "show");
        Assert.Equal("GiftTitle \"Enter your gift code\"", Line(shown, "GiftTitle"));
        // Code 20261201 grants stamina and items but no keys, and GiftGet commits them to save
        // fields 6 and 8.
        shown = host.Do("type 20261201", "wait 0.3", "show");
        Assert.Equal("GiftStamina \"10\"", Line(shown, "GiftStamina"));
        Assert.Equal("GiftItems \"5\"", Line(shown, "GiftItems"));
        Assert.Null(Line(shown, "GiftKeys"));
        Assert.Null(Line(host.Do("click GiftGet", "show"), "GiftRoot"));
        Assert.Equal("110", SaveField(host.Save, 6));
        Assert.Equal("6", SaveField(host.Save, 8));
    }

    [Fact]
    public void AGiftCodeIsRefusedWhenUnknownOrUsedBefore()
    {
        using HostSession host = Menu();
        // BuySP also opens the code prompt, and an unknown code shows the invalid-code message.
        string shown = host.Do("click BuySP", "wait 0.3", "type 12345678", "wait 0.1", "show");
        Assert.Equal("GiftErrorText \"This gift code is not valid.\"", Line(shown, "GiftErrorText"));
        // Redeeming 88886666 once makes a second entry of it fail with the already-used message
        // and no result.
        host.Do("click GiftCode", "type 88886666", "wait 0.3", "click GiftGet");
        shown = host.Do("click Libao", "wait 0.3", "type 88886666", "wait 0.3", "show");
        Assert.Equal("GiftErrorText \"This gift code has already been used.\"", Line(shown, "GiftErrorText"));
        Assert.Null(Line(shown, "GiftResult"));
    }

    [Fact]
    public void BackKeyOpensTheExitDialogOnTheMenuAndLeavesStageSelect()
    {
        using HostSession host = Menu();
        // On the menu the back key toggles the exit dialog. In stage select it returns to the
        // category menu without opening the exit dialog.
        Assert.NotNull(Line(host.Do("key Escape", "wait 0.1", "show"), "ExitRoot"));
        Assert.Null(Line(host.Do("key Escape", "wait 0.1", "show"), "ExitRoot"));
        string shown = host.Do("click Table_0", "wait 0.2", "key Escape", "wait 0.1", "show");
        Assert.NotNull(Line(shown, "TixingRoot"));
        Assert.Null(Line(shown, "StageRoot"));
        Assert.Null(Line(shown, "ExitRoot"));
    }

    [Fact]
    public void BackKeyClosesTheTopmostPopupFirst()
    {
        using HostSession host = Menu();
        // About, opened over the gift dialog, is closed first by the back key and the gift dialog
        // second. Only a third press, with no popup left, opens the exit dialog.
        string shown = host.Do("click BuyItem", "click AboutOpen", "show");
        Assert.NotNull(Line(shown, "GiftRoot"));
        Assert.NotNull(Line(shown, "AboutRoot"));
        shown = host.Do("key Escape", "wait 0.1", "show");
        Assert.Null(Line(shown, "AboutRoot"));
        Assert.NotNull(Line(shown, "GiftRoot"));
        shown = host.Do("key Escape", "wait 0.1", "show");
        Assert.Null(Line(shown, "GiftRoot"));
        Assert.Null(Line(shown, "ExitRoot"));
        Assert.NotNull(Line(host.Do("key Escape", "wait 0.1", "show"), "ExitRoot"));
    }

    [Fact]
    public void ExitDialogYesTellsTheServerSavesAndQuits()
    {
        using HostSession host = Menu();
        Assert.NotNull(Line(host.Do("key Escape", "wait 0.1", "show"), "ExitRoot"));
        // ExitNo only closes the dialog.
        Assert.Null(Line(host.Do("click ExitNo", "wait 0.1", "show"), "ExitRoot"));
        // End is appended so the rest of the host's output is also searched for the line that
        // Application.Quit prints.
        string rest = host.Do("key Escape", "wait 0.1", "click ExitYes") + host.End();
        Assert.Contains("[app] Quit", rest);
        // Polls the server up to 50 times, 100 ms apart (about five seconds at most), before
        // asserting that exactly one quit was recorded.
        for (int i = 0; i < 50 && host.Server.LastQuit.Count == 0; i++) Thread.Sleep(100);
        Assert.Single(host.Server.LastQuit);
    }

    [Fact]
    public void StaminaComesBackByTheSecondTimerAndTheLabelsShowIt()
    {
        // Prepared does not bring the session to the menu, so the test clicks Login itself.
        // Stamina starts at 50 with m_SPCD at 1.
        var host = new HostSession(Prepared(hero => { hero.m_SP = 50; hero.m_SPCD = 1; }));
        using (host)
        {
            string shown = host.Do("wait 3", "click Login", "wait 5", "show");
            // Stamina rose from 50 to 51. The pattern accepts any countdown from 04:50 to 04:59
            // rather than one exact value.
            Assert.Equal("SP \"51\"", Line(shown, "SP"));
            Assert.Matches("^SPCD \"04:5[0-9]\"$", Line(shown, "SPCD"));
        }
    }

    [Fact]
    public void LabelsComeFromTheStringsTableAndTheNoticeCycles()
    {
        using HostSession host = Menu();
        string shown = host.Do("show");
        Assert.Equal("TixingTitle \"Choose a category\"", Line(shown, "TixingTitle"));
        // After one second the notice shows its next text.
        Assert.Contains("Welcome to the quiz", Line(shown, "NoticeText"));
        Assert.Contains("Three stars", Line(host.Do("wait 1", "show"), "NoticeText"));
        // Typed code text is shown upper-cased.
        Assert.Equal("GiftCodeText \"ABC\"", Line(host.Do("click BuyItem", "type abc", "wait 0.1", "show"), "GiftCodeText"));
    }

    [Fact]
    public void PauseWindowSetsVolumesOnFiveBlockBarsAndOpensAbout()
    {
        using HostSession host = Menu();
        // A slider at 0.6 fills 3 of the 5 blocks (0.6 × 5 = 3). It is saved in PlayerPrefs.txt as
        // m_BGM_Volum=0.6, the stub's key=value line with the value in round-trip format.
        string shown = host.Do("click Settings", "slide MusicSlider 0.6", "wait 0.1", "show");
        string music = Block(shown, "MusicSlider");
        Assert.Equal(3, Regex.Matches(music, "MusicBlock").Count);
        Assert.Contains("m_BGM_Volum=0.6", File.ReadAllText(Path.Combine(host.Save, "PlayerPrefs.txt")));
        // MusicOff empties the music bar, and SoundOn fills all five sound blocks.
        shown = host.Do("click MusicOff", "click SoundOn", "wait 0.1", "show");
        Assert.DoesNotContain("MusicBlock", shown);
        Assert.Equal(5, Regex.Matches(shown, "SoundBlock").Count);

        // About opens from the pause window, and closing About closes the pause window as well.
        shown = host.Do("click About", "show");
        Assert.Contains("A quiz for the whole family", Line(shown, "AboutText"));
        shown = host.Do("click AboutClose", "wait 0.3", "show");
        Assert.Null(Line(shown, "AboutRoot"));
        Assert.Null(Line(shown, "PauseRoot"));
    }
}

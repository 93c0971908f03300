/*
 * Walks the menu scenes: the splash screen's timed move to the main menu, the main menu's buttons
 * and Escape key, and level selection's locks, highlight and Next button, checking the scene
 * loaded, the panels shown, the saved prefs and the printed output.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void SplashLoadsTheAdsInAwakeAndTheMainMenuAfterTwoSecondsOfScaledTime()
    {
        Open("UISplashScreen");
        Assert.Contains("Ads: load", output.ToString());
        // Scaled time: 1.5 at scale 1, then 0.8 × 0.5 = 0.4 makes 1.9, short of 2; the next 0.4 ×
        // 0.5 = 0.2 makes 2.1, and the main menu loads.
        Engine.Frame(1.5f);
        Time.timeScale = 0.5f;
        Engine.Frame(0.8f);
        Assert.Null(loaded);
        Engine.Frame(0.4f);
        Assert.Equal("UIMainMenu", loaded);
    }

    [Fact]
    public void MainMenuShowsAnAdAndPlayOpensLevelSelection()
    {
        Open("UIMainMenu");
        Assert.Contains("Ads: show Heyzap", output.ToString());
        Program.Run("click OnPlayClick");
        Assert.Equal("UILevelSelection", loaded);
    }

    [Theory]
    [InlineData("key Escape")]
    [InlineData("click OnExitClick")]
    public void EscapeOrExitOpensTheExitPanelNoGoesBackAndYesQuits(string command)
    {
        // Escape and Exit each swap GamePanel for ExitPanel; No swaps back and Yes sets the
        // engine's quit flag.
        Open("UIMainMenu");
        Program.Run(command);
        Assert.False(Object("GamePanel").activeSelf);
        Assert.True(Object("ExitPanel").activeSelf);
        Program.Run("click OnNoClick");
        Assert.True(Object("GamePanel").activeSelf);
        Assert.False(Object("ExitPanel").activeSelf);
        Program.Run(command);
        Program.Run("click OnYesClick");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MoreGamesOpensTheStoreAndRemoveAdsReloadsTheMenu()
    {
        Open("UIMainMenu");
        Program.Run("click OnMoreGamesClick");
        Assert.Contains("OpenURL market://search?q=pub:briraTro", output.ToString());
        // Remove Ads reloads the main menu itself.
        Program.Run("click OnRemoveAdsClick");
        Assert.Equal("UIMainMenu", loaded);
    }

    [Fact]
    public void LevelSelectionUnlocksLevelOneOnAFirstLaunchAndNextLoadsTheClickedLevel()
    {
        // On a first launch no unlocked count is saved, and level selection writes 1.
        Open("UILevelSelection");
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
        Program.Run("click OnLevelClick 1");
        Program.Run("click OnNextClick");
        Assert.Equal("Level1", loaded);
        Assert.Contains("== Level1", output.ToString());
    }

    [Fact]
    public void OnlyTheLocksOfUnlockedLevelsComeOff()
    {
        // The count is inclusive: levels up to 3 open and level 4 on stays locked.
        PlayerPrefs.SetInt("unlockedLevels", 3);
        Open("UILevelSelection");
        Assert.False(Object("Levels/Level2/Lock").activeSelf);
        Assert.False(Object("Levels/Level3/Lock").activeSelf);
        Assert.True(Object("Levels/Level4/Lock").activeSelf);
    }

    [Fact]
    public void ALockedLevelIsHighlightedButNotSavedAndNextThenDoesNothing()
    {
        Open("UILevelSelection");
        // Level 3 is locked on a first launch: it is highlighted, but levelNumber stays at its
        // unset 0, so Next shows no Loading panel and loads nothing.
        Program.Run("click OnLevelClick 3");
        Assert.True(Object("Levels/Level3/Selected").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("levelNumber"));
        Program.Run("click OnNextClick");
        Assert.False(Object("Loading").activeSelf);
        Assert.Null(loaded);
    }

    [Fact]
    public void TheHighlightMovesToTheLevelClickedLast()
    {
        Open("UILevelSelection");
        // Only one level is highlighted at a time.
        Program.Run("click OnLevelClick 1");
        Program.Run("click OnLevelClick 2");
        Assert.False(Object("Levels/Level1/Selected").activeSelf);
        Assert.True(Object("Levels/Level2/Selected").activeSelf);
    }

    [Fact]
    public void BackLoadsTheMainMenu()
    {
        Open("UILevelSelection");
        Program.Run("click OnBackClick");
        Assert.Equal("UIMainMenu", loaded);
    }
}

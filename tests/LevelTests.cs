/*
 * Plays the built levels through Program.Run commands that click UI handlers and move named
 * objects, then checks panels, Time.timeScale, saved prefs, the name of the scene loaded and the
 * ads printed to the captured console. Play resets the static flags in GamePlayValues, saves the
 * level as both current and unlocked, and opens its scene, so each test starts from the defaults
 * whatever ran before. The helpers read the controller, the interactable state of a pause-panel
 * button, and the ad lines in the order printed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
    // The flags are static and outlive a scene, as in Unity, so each test starts from the defaults.
    void Play(int level)
    {
        GamePlayValues.isButtonsConrtol = false;
        GamePlayValues.isSteeringConrtol = true;
        GamePlayValues.isAccelerometerConrtol = false;
        GamePlayValues.isMusicOn = true;
        GamePlayValues.isGamePaused = false;
        GamePlayValues.islevelCompleted = false;
        GamePlayValues.isLevelFailed = false;
        PlayerPrefs.SetInt("levelNumber", level);
        // Saving the level itself as the unlocked count lets a completion's raise show, as 2
        // becomes 3.
        PlayerPrefs.SetInt("unlockedLevels", level);
        Open("Level" + level);
    }

    static UINController Controller => Object("UINController").GetComponent<UINController>();
    /// <summary>
    /// Reads a button under the GamePaused panel, which Object finds even while the panel is
    /// inactive.
    /// </summary>
    static bool Interactable(string button) => Object("GamePaused/" + button).GetComponent<Button>().interactable;
    /// <summary>
    /// Splitting on '\n' leaves a '\r' where lines end in "\r\n", which Trim drops so the lines
    /// compare equal; the order printed is kept.
    /// </summary>
    string[] Ads() => output.ToString().Split('\n').Where(l => l.StartsWith("Ads: show")).Select(l => l.Trim()).ToArray();

    [Fact]
    public void PauseOpensThePanelOnTheNextFrameAndResumeAndMenuLeaveIt()
    {
        Play(2);
        // SendMessage calls the handler at once, yet the panel stays hidden until the next frame.
        Object("UINController").SendMessage("OnPauseClick");
        Assert.False(Object("GamePaused").activeSelf);
        Engine.Frame(0.1f);
        Assert.True(Object("GamePaused").activeSelf);
        // Paused, time stops and the steering wheel hides; its pause-panel button is off because
        // steering is the default control, and one Heyzap ad is printed.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Object("Steering").activeSelf);
        Assert.False(Interactable("Steering1"));
        Assert.Equal(new[] { "Ads: show Heyzap" }, Ads());
        Program.Run("click OnResumeClick");
        Assert.False(Object("GamePaused").activeSelf);
        Assert.True(Object("Steering").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Program.Run("click OnMenuClick");
        Assert.Equal("UIMainMenu", loaded);
    }

    [Fact]
    public void ParkingTheRigCompletesOnlyWithBothEndsInAndNextLoadsTheFollowingLevel()
    {
        Play(2);
        // At z = -7 only one end of the rig is in the parking, so nothing completes; at z = 0 both
        // are.
        Program.Run("move Tractor_01 20 0 -7");
        Assert.False(Object("LevelCompleted").activeSelf);
        Program.Run("move Tractor_01 20 0 0");
        Assert.True(Object("LevelCompleted").activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Completing level 2 saves 3 as both the next level and the unlocked count.
        Assert.Equal(3, PlayerPrefs.GetInt("levelNumber"));
        Assert.Equal(3, PlayerPrefs.GetInt("unlockedLevels"));
        Program.Run("click OnNextClick");
        Assert.Equal("Level3", loaded);
    }

    [Fact]
    public void AnEndThatLeftTheParkingNoLongerCounts()
    {
        Play(2);
        Program.Run("move Tractor_01 20 0 -7");
        Program.Run("move Tractor_01 0 0 0");
        // After leaving at 0 0 0, at z = 5 again only one end is in; the end that left no longer
        // counts, so completion waits for z = 0.
        Program.Run("move Tractor_01 20 0 5");
        Assert.False(Object("LevelCompleted").activeSelf);
        Program.Run("move Tractor_01 20 0 0");
        Assert.True(Object("LevelCompleted").activeSelf);
    }

    [Fact]
    public void NextAfterTheLastLevelOpensLevelSelectionWithEveryLevelUnlocked()
    {
        Play(10);
        // Level 10 is the last: Next opens level selection rather than another level, and there
        // the tenth lock is off with no exception printed.
        Program.Run("move Tractor_01 20 0 0");
        Program.Run("click OnNextClick");
        Assert.Equal("UILevelSelection", loaded);
        Engine.Frame(0);
        Assert.False(Object("Levels/Level10/Lock").activeSelf);
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void CompletingAnEarlierLevelDoesNotLowerUnlockedLevels()
    {
        Play(2);
        // The count is raised to 5 after Play and the scene reopened, so completing level 2 must
        // keep 5 rather than write 3.
        PlayerPrefs.SetInt("unlockedLevels", 5);
        Open("Level2");
        Program.Run("move Tractor_01 20 0 0");
        Assert.Equal(5, PlayerPrefs.GetInt("unlockedLevels"));
    }

    [Theory]
    [InlineData("Tractor_01", true)]
    [InlineData("trailor", true)]
    [InlineData("Rock", false)]
    public void OnlyTheTractorOrTrailerHittingTheBarrierFailsTheLevel(string name, bool fails)
    {
        Play(2);
        // A plain collider named Rock is moved onto the barrier like the rig parts; only the
        // tractor and trailer fail the level and stop time.
        new GameObject("Rock").AddComponent<BoxCollider>();
        Program.Run("move " + name + " -20 0 0");
        Assert.Equal(fails, Object("LevelFailed").activeSelf);
        Assert.Equal(fails ? 0 : 1, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheSameLevelWithTheFlagsCleared()
    {
        Play(4);
        // Failing sets isLevelFailed and stops time; Restart must clear both as it reloads.
        Program.Run("move Tractor_01 -20 0 0");
        Program.Run("click OnRestartClick");
        Assert.Equal("Level4", loaded);
        Assert.False(GamePlayValues.isLevelFailed);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelOnesFinishShowsTheCompletedPanel()
    {
        Play(1);
        // Level 1 finishes at z = 30 instead of in a two-ended parking.
        Program.Run("move Tractor_01 0 0 30");
        Assert.True(Object("LevelCompleted").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData(-4.5f, true)]
    [InlineData(-15.5f, false)]
    public void OnlyTheTractorsBackHitchesTheTrailer(float z, bool hitched)
    {
        Play(2);
        // At z = -4.5 the tractor's back reaches the trailer and a hinge joins them, hiding the
        // marker; at -15.5 nothing joins and the marker stays.
        Program.Run("move Tractor_01 0 0 " + z);
        HingeJoint hinge = Object("trailor").GetComponent<HingeJoint>();
        Assert.Equal(hitched, hinge != null);
        Assert.Equal(!hitched, Object("HitchMarker").activeSelf);
        if (hitched)
        {
            // The hinge ties the trailer to the tractor's body, turns about the vertical and is
            // limited to -50 and 50.
            Assert.Same(Object("Tractor_01").rigidbody, hinge.connectedBody);
            Assert.Equal(Vector3.up, hinge.axis);
            Assert.True(hinge.useLimits);
            Assert.Equal((-50f, 50f), (hinge.limits.min, hinge.limits.max));
        }
    }

    [Fact]
    public void TheMoveButtonsSetTheirFlagWhilePressed()
    {
        Play(2);
        // Each pair is a handler suffix and the controller flag it drives, checked one control at
        // a time: ClickDown sets the flag and ClickUp clears it.
        foreach ((string handler, System.Func<UINController, bool> flag) in new (string, System.Func<UINController, bool>)[] {
            ("Race", c => c.isMoveForward), ("Break", c => c.isMoveBackward), ("Left", c => c.isMoveLeft), ("Right", c => c.isMoveRight) })
        {
            Program.Run("click On" + handler + "ClickDown");
            Assert.True(flag(Controller));
            Program.Run("click On" + handler + "ClickUp");
            Assert.False(flag(Controller));
        }
    }

    [Fact]
    public void TheChosenControlIsShownAtStartAndItsButtonIsOffInThePausePanel()
    {
        Play(2);
        // The flags are changed after Play and the level reopened, so the scene starts with the
        // button control.
        GamePlayValues.isButtonsConrtol = true;
        GamePlayValues.isSteeringConrtol = false;
        Open("Level2");
        Assert.True(Object("ButtonLeft").activeSelf && Object("ButtonRight").activeSelf);
        Assert.False(Object("Steering").activeSelf);
        Program.Run("click OnPauseClick");
        // The tuples read the Buttons, Steering1 and Accelerometer buttons in that order: the
        // current control's button is the only one off, and switching moves which is off and which
        // controls are shown.
        Assert.Equal((false, true, true), (Interactable("Buttons"), Interactable("Steering1"), Interactable("Accelerometer")));
        Program.Run("click OnSteeringControlClick");
        Assert.Equal((true, false, true), (Interactable("Buttons"), Interactable("Steering1"), Interactable("Accelerometer")));
        Assert.True(Object("Steering").activeSelf);
        Assert.False(Object("ButtonLeft").activeSelf);
        Program.Run("click OnAccelerometerControlClick");
        Assert.Equal((true, true, false), (Interactable("Buttons"), Interactable("Steering1"), Interactable("Accelerometer")));
        Assert.False(Object("Steering").activeSelf || Object("ButtonLeft").activeSelf);
    }

    [Fact]
    public void MusicFlipsItsSpriteAndMoreGamesOpensTheStore()
    {
        Play(2);
        Program.Run("click OnPauseClick");
        // Each click flips isMusicOn and swaps the On image's override sprite between MusicOff and
        // MusicOn.
        Program.Run("click OnMusicOnClick");
        Assert.False(GamePlayValues.isMusicOn);
        Assert.Equal("MusicOff", Object("GamePaused/On").GetComponent<Image>().overrideSprite.name);
        Program.Run("click OnMusicOnClick");
        Assert.Equal("MusicOn", Object("GamePaused/On").GetComponent<Image>().overrideSprite.name);
        // More Games prints an OpenURL line with the store's search address.
        Program.Run("click OnMoreGamesClick");
        Assert.Contains("OpenURL market://search?q=pub:briraTro", output.ToString());
    }

    [Fact]
    public void ACameraButtonSwitchesItsCameraOnAndOffAndTheGameControllerSetsItsViewport()
    {
        Play(2);
        // Each OnBackCamDown click flips BackCam between on and off.
        Program.Run("click OnBackCamDown");
        Assert.True(Object("BackCam").activeSelf);
        Program.Run("click OnBackCamDown");
        Assert.False(Object("BackCam").activeSelf);
        Program.Run("click onRightCam");
        // After onRightCam the RightCam viewport reads as (x, y, width, height).
        Rect rect = Object("RightCam").GetComponent<Camera>().rect;
        Assert.Equal((0.81f, 0.39f, 0.16f, 0.21f), (rect.x, rect.y, rect.width, rect.height));
    }

    [Fact]
    public void TheAdsComeInTurnAcrossALevelLoad()
    {
        Play(2);
        // Two failures and a trip to the menu print three ads across the scene loads.
        Program.Run("move Tractor_01 -20 0 0");
        Program.Run("click OnRestartClick");
        Program.Run("move Tractor_01 -20 0 0");
        Program.Run("click OnMenuClick");
        string[] turn = { "Ads: show AdMob", "Ads: show Chartboost", "Ads: show Heyzap" };
        string[] ads = Ads();
        Assert.Equal(3, ads.Length);
        // The first ad may be any of the three, but the rest must follow the cycle: if ads[0] is
        // Chartboost, first = 1 and the expected order is Chartboost, Heyzap, AdMob.
        int first = System.Array.IndexOf(turn, ads[0]);
        Assert.Equal(new[] { turn[first], turn[(first + 1) % 3], turn[(first + 2) % 3] }, ads);
    }

    [Fact]
    public void TheParkingLogsWhatEntersIt()
    {
        Play(2);
        // Entering the parking logs each collider's name and tag, among them the tractor and its
        // end named back.
        Program.Run("move Tractor_01 20 0 0");
        Assert.Contains("collider nme = Tractor_01 colllider tag = Untagged", output.ToString());
        Assert.Contains("collider nme = back colllider tag = back", output.ToString());
    }
}

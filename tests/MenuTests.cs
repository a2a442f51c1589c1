/*
 * Tests the menu, level flow, HUD, scoring and pause handling by driving the scene with text
 * commands through the shared base class and then checking which objects are active, what the UI
 * text reads, which audio sources play, and the values held by UiManager, ScManager and
 * PlayerPrefs. Most tests first reach a running level through StartLevel and then push it towards
 * a win, a game over, a pause or a return to the menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Looks the object up again on every call, so it returns the current text; it fails if no
    /// active object has that name.
    /// </summary>
    static string Text(string name) { return GameObject.Find(name).GetComponent<TMP_Text>().text; }
    static Scrollbar Bar { get { return GameObject.Find("BtnScrollbarHorizontal").GetComponent<Scrollbar>(); } }
    static PlayerWeapons Weapons { get { return Object.FindObjectOfType<PlayerWeapons>(); } }
    /// <summary>
    /// Reads the player component from the object UiManager holds, so it works even while that
    /// object is inactive and Shown("Player") would be false.
    /// </summary>
    static FPSPlayer Player { get { return Ui.FPSPlayer.GetComponent<FPSPlayer>(); } }

    [Fact]
    public void StartShowsTheFaderThenTheMainMenu()
    {
        // Set to 0 first so the next check shows that startup itself switched the screen to never
        // sleep.
        Screen.sleepTimeout = 0;
        Do("run 1");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Shown("Pnl_SceneFader") && Sound(Ui, 0).isPlaying);
        Do("run 2.1");
        Assert.False(Shown("Pnl_SceneFader"));
        Assert.True(Shown("Pnl_MainMenu"));
    }

    [Fact]
    public void PlayOpensTheLevelListScrolledOnlyFor25To49Unlocked()
    {
        // A non-zero slot, so the reset to slot 0 when Play is pressed can be seen.
        Weapons.currentWeapon = 5;
        PlayerPrefs.SetInt("TotalLevelsUnlocked", 50);
        // The printed output of the Play press must include the interstitial ad line.
        Assert.Contains("admob interstitial", Do("run 4", "press Btn_Play"));
        Assert.Equal(0, Weapons.currentWeapon);
        Assert.True(Shown("Pnl_SelectLevel"));
        Assert.Equal(0, Bar.value);
        // With 50 levels unlocked the list stays at 0, and with 25 it jumps fully to 1; only these
        // two counts are checked.
        PlayerPrefs.SetInt("TotalLevelsUnlocked", 25);
        Do("press Btn_Play");
        Assert.Equal(1, Bar.value);
    }

    [Fact]
    public void TheLevelListEasesRightAndLeft()
    {
        // The one second after each slide press lets the easing move the bar partway, so it ends
        // between the limits rather than on them.
        Do("run 4", "press Btn_Play", "press Btn_RightSlide", "run 1");
        float right = Bar.value;
        Assert.InRange(right, 0.5f, 0.99f);
        Do("press Btn_LeftSlide", "run 1");
        Assert.InRange(Bar.value, 0.01f, right - 0.2f);
    }

    [Fact]
    public void PickingALevelMakesItAndShowsItsObjective()
    {
        // Picking level 0 and then level 1 keeps only the second level's clone, and its objective
        // reads pass 20, golden 50, gray 35 with 90 seconds.
        Do("run 4", "press Btn_Play", "level 0", "level 1");
        Assert.False(Shown("Level1(Clone)"));
        Assert.Equal("Level2(Clone)", LevelHandler.instance.name);
        Assert.Equal("Level Number : 2", Text("Txt_Level"));
        Assert.Equal(new[] { "20", "50", "35" }, new[] { Text("Txt_PassScore"), Text("Txt_GoldenScore"), Text("Txt_GrayScore") });
        Assert.Equal(90, Ui.missionTime);
        // A third pick, of index 2, leaves both the selected id and the live clone unchanged.
        Do("level 2");
        Assert.Equal(1, Sc.levelSelectedId);
        Assert.Equal("Level2(Clone)", LevelHandler.instance.name);
    }

    [Fact]
    public void WeaponButtonsPickTheirSlot()
    {
        Do("run 4", "press Btn_Play", "level 0");
        // Each button paired with the weapon slot it must select; the slots do not follow button
        // order.
        var slots = new[] { ("W1_M1911", 2), ("W2_M4", 6), ("W3_Shotgun", 3), ("W4_Ak47", 5), ("W5_Sniper", 7) };
        foreach (var (button, slot) in slots)
        {
            Do("press " + button);
            Assert.Equal(slot, Weapons.currentWeapon);
        }
        Do("press Btn_SelectWeapon");
        Assert.False(Shown("Pnl_SelectLevel"));
    }

    [Fact]
    public void StartGameRunsTheLevelWithItsHud()
    {
        StartLevel(0);
        Assert.False(Shown("Pnl_MainMenu") || Shown("Pnl_MissionObjective"));
        Assert.True(Shown("Pnl_Hud") && Shown("Player") && LevelHandler.instance.Waves.activeInHierarchy);
        Assert.True(Sc.IsLevelStarted && Sc.IsMissionStarted && Player.enabled);
        Assert.False(Sound(Ui, 0).isPlaying);
        Assert.True(Sound(Sc, 0).isPlaying);
        // Level 1 starts with a score of 0 against a pass score of 10, and a full 12-round
        // magazine.
        Assert.Equal(new[] { "0/10", "12/12", "LevelNo 1" }, new[] { Text("Txt_Score"), Text("Txt_Bullets"), Ui.txtlevelNumber.text });
    }

    [Fact]
    public void TheClockShowsMinutesAndSeconds()
    {
        StartLevel(0);
        // One second after the start, a 60 second clock shows 59.
        Assert.Equal("00:59", Text("Txt_MissionTime"));
        // 125.7 seconds shows as 02:05 (125 = 2 × 60 + 5), so the fraction is dropped; 605 shows
        // as 10:05, so minutes are not capped at two digits.
        Ui.missionTime = 125.7f;
        Do("run 0.04");
        Assert.Equal("02:05", Text("Txt_MissionTime"));
        Ui.missionTime = 605;
        Do("run 0.04");
        Assert.Equal("10:05", Text("Txt_MissionTime"));
    }

    [Fact]
    public void TheClockEndsInGameOverBelowThePassScore()
    {
        StartLevel(0);
        // A score of 9 is one short of level 1's pass score of 10; the 61 seconds let the 60
        // second clock run out.
        Do("call UiManager FnScoreShow 9", "run 61");
        Assert.False(Sc.IsLevelStarted);
        Assert.True(Shown("Pnl_GameOver"));
        Assert.False(Shown("Pnl_Mission"));
    }

    [Fact]
    public void TheClockEndsInCompletionAtThePassScore()
    {
        StartLevel(0);
        Do("call UiManager FnScoreShow 10", "run 61");
        Assert.True(Shown("Pnl_Mission"));
        Assert.True(Ui.BrownStarImage.enabled);
        Assert.False(Shown("Pnl_GameOver"));
    }

    [Fact]
    public void ScoresAddUpAndTheirPanelsShowAndHide()
    {
        // The stored high score is checked against the running total: the first 10 leaves 15 in
        // place, and the second raises the total to 20, which replaces it.
        PlayerPrefs.SetInt("HighScore", 15);
        StartLevel(0);
        Do("call UiManager FnScoreShow 10", "call UiManager FnActivateShowPanel");
        Assert.Equal(15, PlayerPrefs.GetInt("HighScore"));
        Do("call UiManager FnScoreShow 10", "call UiManager FnHideMissHitPnl");
        Assert.Equal(20, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(new[] { "10", "20/10" }, new[] { Text("Txt_ShowScore"), Text("Txt_Score") });
        Assert.True(Shown("Pnl_ShowScore") && Shown("Pnl_MissHit") && Sound(Sc, 2).isPlaying);
        // The miss-hit panel is gone after 1.1 seconds, while the score panel and its sound last
        // until after 3.1 seconds.
        Do("run 1.1");
        Assert.False(Shown("Pnl_MissHit"));
        Do("run 2");
        Assert.False(Shown("Pnl_ShowScore") || Sound(Sc, 2).isPlaying);
    }

    [Fact]
    public void WithBulletsLeftOnlyTheGoldenScoreWinsEarly()
    {
        StartLevel(0);
        // A score of 20 with bullets left does not end the level; raising it to 30 wins at once
        // with the golden star.
        Do("call UiManager FnScoreShow 20", "call UiManager FnTargetWinCondition");
        Assert.True(Sc.IsLevelStarted);
        Do("call UiManager FnScoreShow 10", "call UiManager FnTargetWinCondition");
        Assert.True(Sound(Sc, 1).isPlaying && Ui.GoldenStarImage.enabled);
        Assert.False(Player.enabled || Ui.GraystarImage.enabled || Ui.BrownStarImage.enabled);
        Do("run 1.1");
        Assert.True(Shown("Pnl_Mission"));
        Assert.False(Shown("Player"));
        // After a win on the first level the remaining-levels text reads 1/3 and the slider reads
        // 1.
        Assert.Equal("1/3", Text("Txt_RemainingLevels"));
        Assert.Equal(1, GameObject.Find("LevelSlider").GetComponent<Slider>().value);
    }

    [Fact]
    public void WithNoBulletsLeftThePassScoreWins()
    {
        StartLevel(0);
        // With no bullets left, reaching the pass score of 10 is enough to win, with the brown
        // star.
        Sc.isBulletLeft = false;
        Do("call UiManager FnScoreShow 10", "call UiManager FnTargetWinCondition", "run 1.1");
        Assert.True(Shown("Pnl_Mission") && Ui.BrownStarImage.enabled);
    }

    [Fact]
    public void TheStarFollowsTheScore()
    {
        StartLevel(0);
        // The boundaries run 30 and above golden, 20 to 29 gray, below 20 brown.
        foreach (var (score, star) in new[] { (30, Ui.GoldenStarImage), (29, Ui.GraystarImage), (20, Ui.GraystarImage), (19, Ui.BrownStarImage) })
        {
            Ui.Count = score;
            // Unity runs a coroutine's code up to its first yield inside StartCoroutine, so the
            // star states can be checked right away.
            Ui.StartCoroutine(Sc.FnGameComplete());
            Assert.Single(new[] { Ui.GoldenStarImage, Ui.GraystarImage, Ui.BrownStarImage }, i => i.enabled);
            Assert.True(star.enabled);
        }
    }

    [Fact]
    public void PauseResumeRestartAndMenu()
    {
        StartLevel(0);
        Do("call UiManager FnPasueMenu");
        Assert.True(Shown("Pnl_Pause") && Sound(Ui, 0).isPlaying);
        Assert.False(Sound(Sc, 0).isPlaying || Ui.ControlFreakcanvas.GetComponent<Canvas>().enabled);
        Do("press Btn_Resume");
        Assert.False(Shown("Pnl_Pause") || Sound(Ui, 0).isPlaying);
        Assert.True(Shown("Pnl_Hud") && Sound(Sc, 0).isPlaying && Player.enabled);
        // While paused, 70 seconds pass without a game over, and after two Escape presses the
        // pause panel is still shown and time stays stopped.
        Do("call UiManager FnPasueMenu", "run 70", "key Escape", "run 0.04", "key Escape", "run 0.04");
        Assert.True(Shown("Pnl_Pause") && !Shown("Pnl_GameOver") && Time.timeScale == 0);
        Do("press Btn_Resume");
        var level = LevelHandler.instance;
        Do("call UiManager FnScoreShow 5", "call UiManager FnPasueMenu", "press Btn_PRestart");
        // Unity's overloaded equality makes a destroyed level compare equal to null, so this
        // proves the restart destroyed the old level and reset the score and clock.
        Assert.True(level == null && Sc.IsLevelStarted && Ui.Count == 0);
        Assert.Equal(60, Ui.missionTime);
        Do("call UiManager FnPasueMenu", "press Btn_PMainMenu");
        // Going to the menu mutes the current weapon's effects and turns off the level music, the
        // waves, the navigation agent and the player.
        Assert.True(Shown("Pnl_MainMenu") && Weapons.CurrentWeaponBehaviorComponent.otherfx.mute);
        Assert.False(Sc.IsLevelStarted || Sound(Sc, 0).isPlaying || LevelHandler.instance.Waves.activeInHierarchy);
        Assert.False(Ui.FPSPlayer.GetComponent<NavMeshAgent>().enabled || Player.enabled);
    }

    [Fact]
    public void AfterAMissionNextLevelRaisesTheUnlockCountOnly()
    {
        StartLevel(0);
        // After the first win, going to level select sets the selected id and the unlock count to
        // 1.
        Do("call UiManager FnScoreShow 30", "call UiManager FnTargetWinCondition", "run 1.1", "press Btn_SelectLevel");
        Assert.Equal(1, Sc.levelSelectedId);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalLevelsUnlocked"));
        Assert.True(Shown("Pnl_SelectLevel"));
        PlayerPrefs.SetInt("TotalLevelsUnlocked", 5);
        // Winning level 0 again with 5 already unlocked leaves the count at 5, so the count is
        // never lowered.
        Do("level 0", "press Btn_StartGame", "run 1", "call UiManager FnScoreShow 30", "call UiManager FnTargetWinCondition", "run 1.1");
        Do("press Btn_SelectLevel");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalLevelsUnlocked"));
    }

    [Fact]
    public void AfterAMissionRestartAndMenu()
    {
        StartLevel(0);
        Do("call UiManager FnScoreShow 30", "call UiManager FnTargetWinCondition", "run 1.1", "press Btn_McRestart");
        Assert.True(Sc.IsLevelStarted && Sc.IsMissionStarted && !Ui.TimeStop);
        Assert.Equal(60, Ui.missionTime);
        Assert.False(Shown("Pnl_Mission"));
        Do("call UiManager FnScoreShow 30", "call UiManager FnTargetWinCondition", "run 1.1", "press Btn_Menu");
        Assert.True(Shown("Pnl_MainMenu"));
    }

    [Fact]
    public void AfterAGameOverRestartAndMenu()
    {
        StartLevel(0);
        // Lowered health must be back at 100 after restarting from game over.
        Player.hitPoints = 10;
        var level = LevelHandler.instance;
        Do("run 61", "press Btn_GORestart");
        Assert.True(level == null && Sc.IsLevelStarted && Shown("Pnl_Hud"));
        Assert.Equal(100, Player.hitPoints);
        // The 62 seconds run the new level's clock out again, reaching game over before the menu
        // button is pressed.
        Do("run 62", "press Btn_GoMainMenu");
        Assert.True(Shown("Pnl_MainMenu"));
        Assert.False(Player.enabled || LevelHandler.instance.Waves.activeInHierarchy);
    }

    [Fact]
    public void QuitPanelByButtonAndEscape()
    {
        bool quit = false;
        // The quitting event shows whether Quit Yes really asked the application to close.
        Application.quitting += () => quit = true;
        Do("run 4", "press Btn_Exit");
        Assert.True(Shown("Pnl_Quit"));
        Do("press Btn_QuitNo");
        Assert.False(Shown("Pnl_Quit"));
        // On the main menu, Escape opens the quit panel and stops time, a second Escape closes it
        // and restarts time, and the No button also restarts time.
        Do("key Escape", "run 0.04");
        Assert.True(Shown("Pnl_Quit") && Time.timeScale == 0);
        Do("key Escape", "run 0.04");
        Assert.True(!Shown("Pnl_Quit") && Time.timeScale == 1);
        Do("key Escape", "run 0.04", "press Btn_QuitNo");
        Assert.Equal(1, Time.timeScale);
        Do("press Btn_Exit", "press Btn_QuitYes");
        Assert.True(quit);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStore()
    {
        // Both presses print an OpenURL line, one for the developer's store page and one for the
        // app's own page.
        var said = Do("run 4", "press Btn_MoreGame", "press Btn_RateUs");
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=", said);
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=", said);
    }

    [Fact]
    public void FocusAndPauseStopTimeAndMusic()
    {
        Do("send OnApplicationFocus false");
        Assert.True(Time.timeScale == 0 && !Sound(Ui, 0).isPlaying);
        Do("send OnApplicationFocus true");
        Assert.True(Time.timeScale == 1 && Sound(Ui, 0).isPlaying);
        StartLevel(0);
        Do("send OnApplicationPause true");
        Assert.Equal(0, Time.timeScale);
        Do("send OnApplicationPause false");
        // Coming back from a pause during a level restarts time but leaves the menu music off.
        Assert.True(Time.timeScale == 1 && !Sound(Ui, 0).isPlaying);
    }

    [Fact]
    public void SoundsAndHudCalls()
    {
        StartLevel(0);
        Assert.Contains("sound GlassBreak", Do("call UiManager FnGlassSound"));
        Assert.Contains("sound WoodHit", Do("call UiManager FnWoodSound"));
        // Neither the health update nor a score-panel call with no score shows the score panel.
        Do("call UiManager FncUpdatePlayerHealth 10", "call UiManager FnActivateShowPanel");
        Ui.FnShowBulletsNumber(3, 12);
        Assert.Equal("3/12", Text("Txt_Bullets"));
        Assert.False(Shown("Pnl_ShowScore"));
        Ui.FnActiveStarsImage(true, true, false);
        Assert.True(Ui.GraystarImage.enabled && !Ui.GoldenStarImage.enabled);
        // Reaching the target shows the mission panel, hides the HUD and stops the clock.
        Do("call UiManager fnTargetAchive");
        Assert.True(Shown("Pnl_Mission") && Ui.TimeStop && !Shown("Pnl_Hud"));
    }
}

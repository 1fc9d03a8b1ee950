/*
 * Checks the menu-side scripts: level unlocks and loads, logo and scene fades, music kept across
 * loads, pause, and the level-end trigger that records progress. Each load call is followed by a
 * frame before the active scene is read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>
    /// Empty until the test loads a scene.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Six level buttons; the frame runs the menu's setup, which decides which buttons are open.
    /// </summary>
    MainMenu Menu()
    {
        MainMenu menu = Add<MainMenu>();
        menu.animPanel = Add<Animator>();
        menu.animPlayButton = Add<Animator>();
        menu.animTitle = Add<Animator>();
        menu.levelButtons = Enumerable.Range(0, 6).Select(i => Add<Button>()).ToArray();
        Engine.Frame();
        return menu;
    }

    static bool[] Open(MainMenu menu) => menu.levelButtons.Select(b => b.interactable).ToArray();

    [Fact]
    public void MainMenuOpensTheFirstLevelPlaysItsTriggersAndLoadsLevels()
    {
        MainMenu menu = Menu();
        // With no level recorded, only the first button is open.
        Assert.Equal(new[] { true, false, false, false, false, false }, Open(menu));

        menu.Play();
        Assert.True(menu.animPanel.GetBool("menuDropDownTrigger"));
        Assert.True(menu.animPlayButton.GetBool("playButtonTrigger"));
        Assert.True(menu.animTitle.GetBool("titleFadeOut"));

        // Right before any Left, and a Left straight after a Left, fire no trigger; a Right after
        // a Left does.
        menu.SwapRight();
        Assert.Equal(0, Printed("[trigger] rightButtonPressed"));
        menu.SwapLeft();
        menu.SwapLeft();
        Assert.Equal(1, Printed("[trigger] leftButtonPressed"));
        menu.SwapRight();
        Assert.Equal(1, Printed("[trigger] rightButtonPressed"));

        // Level01 loads IntroScene rather than a scene of its own name, while Level06 loads
        // Level06.
        menu.Level01();
        Engine.Frame();
        Assert.Equal("IntroScene", Scene);
        menu.Level06();
        Engine.Frame();
        Assert.Equal("Level06", Scene);
    }

    [Fact]
    public void LogoLoadsItsSceneAfterWaitForSecsAndNotBefore()
    {
        LogoFading logo = Add<LogoFading>();
        logo.waitForSecs = 3;
        logo.fadeToScene = "MainMenu";
        // With waitForSecs 3, the load falls between 2.9 and 3.1 s.
        Engine.Run(2.9f);
        Assert.Equal("", Scene);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void SceneFadesInAlongTheCurveAndLoadsOnlyWhenFadedOut()
    {
        SceneFading fading = Add<SceneFading>();
        fading.img = Add<Image>();
        fading.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(2, 1));
        // At 1 s, half of the 2 s curve, alpha is 0.5; by 2.1 s the fade-in is done and the image
        // is clear.
        Engine.Run(1);
        Assert.Equal(0.5f, fading.img.color.a, 1);
        Engine.Run(1.1f);
        Assert.Equal(0, fading.img.color.a);

        fading.FadeTo("Level02");
        // Fading out, the scene loads only when alpha reaches 1, between 1.9 and 2.1 s.
        Engine.Run(1.9f);
        Assert.Equal("", Scene);
        Engine.Run(0.2f);
        Assert.Equal("Level02", Scene);
        Assert.Equal(1, fading.img.color.a);
    }

    [Fact]
    public void MusicSurvivesALoadRemovesASecondCopyAndEndsAfter27Seconds()
    {
        GameObject music = Make("music");
        music.AddComponent<DontDestroy>();
        Engine.Frame();
        SceneManager.LoadScene("Level02");
        Engine.Frame();
        // A second music object made after the load is removed, leaving only the first one, which
        // survived the load.
        Make("music").AddComponent<DontDestroy>();
        Engine.Frame();
        Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("music"));

        // The kept music object is gone between 26.9 and 27 s of running.
        Engine.Run(26.9f);
        Assert.Same(music, GameObject.FindWithTag("music"));
        Engine.Run(0.1f);
        Assert.Null(GameObject.FindWithTag("music"));
    }

    [Fact]
    public void PauseStopsTimeAndMusicUntilResumeRestartOrExit()
    {
        PauseMenuMine pause = Add<PauseMenuMine>();
        pause.pauseUI = Make();
        pause.pauseUI.SetActive(false);
        pause.backgroundMusic = Add<AudioSource>();
        pause.currentScene = "Level03";
        Engine.Frame();
        pause.backgroundMusic.Play();
        void AssertPaused(bool paused)
        {
            Assert.Equal(paused, pause.pauseUI.activeSelf);
            Assert.Equal(paused ? 0 : 1, Time.timeScale);
            Assert.Equal(!paused, pause.backgroundMusic.isPlaying);
        }

        // Escape pauses through a frame's update, while Resume and GamePause act at once.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        AssertPaused(true);
        pause.Resume();
        AssertPaused(false);
        pause.GamePause();
        AssertPaused(true);

        // Restart reloads currentScene and Exit loads MainMenu; both restore time scale 1 although
        // the game was paused.
        pause.Restart();
        Engine.Frame();
        Assert.Equal("Level03", Scene);
        Assert.Equal(1, Time.timeScale);
        pause.GamePause();
        pause.Exit();
        Engine.Frame();
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelEndLoadsItsSceneAndOnlyRaisesTheUnlockedLevel()
    {
        LevelEndTrigger End(string scene, int level)
        {
            LevelEndTrigger end = Add<LevelEndTrigger>();
            end.sceneToLoad = scene;
            end.levelToUnlock = level;
            Engine.Frame();
            return end;
        }
        LevelEndTrigger third = End("Level03", 3);
        // A wood-tagged object neither loads nor records progress; GetInt gives 0 when nothing is
        // stored.
        Engine.Touch("OnTriggerEnter", Make("wood"), third.gameObject);
        Engine.Frame();
        Assert.Equal("", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("levelReached"));
        Engine.Touch("OnTriggerEnter", Make("PlayerTwo"), third.gameObject);
        Engine.Frame();
        Assert.Equal("Level03", Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("levelReached"));

        // A later end with a lower level still loads its scene but leaves levelReached at 3, so
        // progress only rises.
        Engine.Touch("OnTriggerEnter", Make("PlayerOne"), End("Level02", 2).gameObject);
        Engine.Frame();
        Assert.Equal("Level02", Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("levelReached"));

        // levelReached 3 opens the first three of the six buttons.
        Assert.Equal(new[] { true, true, true, false, false, false }, Open(Menu()));
    }
}

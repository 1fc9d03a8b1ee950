/*
 * Drives three cutscene triggers through their timelines. The tests check which texts, cameras,
 * listeners and buttons are shown, when movement is locked and given back, and that each
 * cutscene's animation prints once. Each test wires the fields, runs one setup frame, then sends
 * touches and advances time; the times below are running totals from the first touch.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests : EngineTest
{
    [Fact]
    public void LevelThreeCutsceneRunsOnceAndShowsTheSwapButtonOnlyAtTheEnd()
    {
        Player player = MakePlayer("PlayerOne");
        CutSceneTrigger scene = Add<CutSceneTrigger>();
        scene.cameraOneLevel03Anim = Add<Animation>();
        scene.swapButton = Add<Button>();
        // The switch button is the swap button's own object, so hiding it and the interactable
        // flag act on one object.
        scene.switchButton = scene.swapButton.gameObject;
        scene.playerToShow = MakeHidden();
        scene.switchButtonText = MakeHidden();
        scene.ohNoText = MakeHidden();
        scene.isAny1ThereText = MakeHidden();
        scene.playerTwoIsAvailableText = MakeHidden();
        scene.plzHelpText = MakeHidden();
        Engine.Frame();
        AssertActive(false, scene.switchButton);
        Assert.False(scene.swapButton.interactable);

        // PlayerTwo and PlayerOne touch at the same moment, and the single animation print at the
        // end shows the cutscene starts only once.
        Engine.Touch("OnTriggerEnter", Make("PlayerTwo"), scene.gameObject);
        Engine.Touch("OnTriggerEnter", player.gameObject, scene.gameObject);
        Engine.Run(1);
        // By 1 s the first line shows while the player can still walk; movement is locked only
        // with the second line, by 5 s.
        AssertActive(true, scene.ohNoText);
        Assert.True(player.canMove);
        Engine.Run(4);
        AssertActive(false, scene.ohNoText);
        AssertActive(true, scene.isAny1ThereText);
        Assert.False(player.canMove);
        // A repeat touch mid-cutscene does not restart it, so the later checks stay on the first
        // run's clock.
        Engine.Touch("OnTriggerEnter", player.gameObject, scene.gameObject);
        Engine.Run(5);
        AssertActive(false, scene.ohNoText, scene.isAny1ThereText);
        AssertActive(true, scene.playerTwoIsAvailableText, scene.playerToShow);
        Engine.Run(4);
        AssertActive(true, scene.plzHelpText);
        Engine.Run(2);
        // By 16 s the last line is gone, yet the switch button stays hidden and inert until 18 s.
        AssertActive(false, scene.plzHelpText, scene.switchButton);
        Assert.False(scene.swapButton.interactable);
        Engine.Run(2);
        // By 18 s the button is back and usable, the shown player is hidden and movement returns;
        // the button text lingers until 21 s.
        AssertActive(true, scene.switchButton, scene.switchButtonText);
        AssertActive(false, scene.playerToShow);
        Assert.True(scene.swapButton.interactable);
        Assert.True(player.canMove);
        Engine.Run(3);
        AssertActive(false, scene.switchButtonText);
        Assert.Equal(1, Printed("[animation] CameraOneLevel3CutSceneAnim"));
    }

    [Fact]
    public void LevelFourCutsceneSwapsCamerasWhileMovementIsLocked()
    {
        Player player = MakePlayer("PlayerOne");
        CutSceneLevel04 scene = Add<CutSceneLevel04>();
        scene.CutSceneCameraAnim = Add<Animation>();
        scene.mainCameraOne = Make();
        scene.cutSceneCamera = MakeHidden();
        scene.switchButton = MakeHidden();
        scene.playerToShow = MakeHidden();
        scene.iSeeLight = MakeHidden();
        scene.noooo = MakeHidden();
        scene.whoIsThere = MakeHidden();
        scene.iWillHelp = MakeHidden();
        Engine.Frame();

        // The first line shows by 1 s and the second by 8 s, and movement stays free until the
        // camera swap by 13.5 s.
        Engine.Touch("OnTriggerEnter", player.gameObject, scene.gameObject);
        Engine.Run(1);
        AssertActive(true, scene.iSeeLight);
        Engine.Run(7);
        AssertActive(false, scene.iSeeLight);
        AssertActive(true, scene.noooo);
        Assert.True(player.canMove);
        Engine.Run(5.5f);
        AssertActive(false, scene.noooo, scene.mainCameraOne);
        AssertActive(true, scene.whoIsThere, scene.cutSceneCamera, scene.playerToShow);
        Assert.False(player.canMove);
        // A second touch leaves the clock unchanged; the last line shows by 17 s and everything is
        // swapped back by 21 s.
        Engine.Touch("OnTriggerEnter", player.gameObject, scene.gameObject);
        Engine.Run(3.5f);
        AssertActive(true, scene.iWillHelp);
        AssertActive(false, scene.whoIsThere, scene.switchButton);
        Engine.Run(4);
        AssertActive(false, scene.iWillHelp, scene.cutSceneCamera, scene.playerToShow);
        AssertActive(true, scene.mainCameraOne, scene.switchButton);
        Assert.True(player.canMove);
        Assert.Equal(1, Printed("[animation] cameraCutSceneLevel04"));
    }

    [Fact]
    public void LevelFiveCutsceneSwapsCamerasAndListenersAndGivesBackTheSwapButton()
    {
        Player player = MakePlayer("PlayerOne");
        cutSceneTriggerLevel05 scene = Add<cutSceneTriggerLevel05>();
        // All three animation fields share one Animation, so every play goes through it; the test
        // counts only the player clip.
        scene.playersAnim = scene.platformAnim = scene.cutSceneCamAnim = Add<Animation>();
        scene.audio1 = Add<AudioListener>();
        scene.audio2 = Add<AudioListener>();
        // The second listener starts inactive, so the swap shows as the first going off and the
        // second coming on.
        scene.audio2.gameObject.SetActive(false);
        scene.cam1 = Make();
        scene.sutSceneCam = MakeHidden();
        scene.switchButton = MakeHidden();
        scene.playerToShow = MakeHidden();
        scene.useThisText = MakeHidden();
        scene.swapButton = Add<Button>();
        Engine.Frame();

        // Unlike the other two cutscenes, this one swaps cameras, listeners and buttons at the
        // touch itself, with no time run.
        Engine.Touch("OnTriggerEnter", player.gameObject, scene.gameObject);
        Assert.False(scene.swapButton.interactable);
        Assert.False(player.canMove);
        AssertActive(false, scene.audio1.gameObject, scene.cam1, scene.switchButton);
        AssertActive(true, scene.audio2.gameObject, scene.sutSceneCam, scene.playerToShow);
        Engine.Run(3);
        AssertActive(true, scene.useThisText);
        // A repeat touch at 3 s does not restart it; by 8 s everything is swapped back.
        Engine.Touch("OnTriggerEnter", player.gameObject, scene.gameObject);
        Engine.Run(5);
        AssertActive(false, scene.useThisText, scene.audio2.gameObject, scene.sutSceneCam, scene.playerToShow);
        AssertActive(true, scene.audio1.gameObject, scene.cam1, scene.switchButton);
        Assert.True(scene.swapButton.interactable);
        Assert.True(player.canMove);
        Assert.Equal(1, Printed("[animation] PlayerTwoLevel05"));
    }
}

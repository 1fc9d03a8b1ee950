/*
 * Checks the player's run and charged jump, and the two-player switch. The first test feeds axes
 * and buttons through Input and reads the rigidbody's velocity. The second relies on the switcher
 * keeping one player, camera and listener active at a time.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
    [Fact]
    public void RunsAndLaunchesAChargedJumpOnlyFromTheGround()
    {
        GameObject ground = Make("ground");
        Player player = MakePlayer("PlayerOne");
        GameObject body = player.gameObject;
        Rigidbody rb = body.GetComponent<Rigidbody>();
        Animator anim = body.GetComponent<Animator>();
        player.minJump = 5;
        player.maxJump = 10;
        Engine.Frame();

        Input.SetAxis("Horizontal", 1);
        Engine.Frame();
        // A full Horizontal axis gives a run speed of 6 along x.
        Assert.Equal(new Vector3(6, 0, 0), rb.velocity);

        // Off the ground a held and released Jump does nothing.
        Input.SetAxis("Horizontal", 0);
        Input.SetButton("Jump", true);
        Engine.Run(1);
        Input.SetButton("Jump", false);
        Engine.Frame();
        // Velocity also falls back to zero with the axis at 0.
        Assert.Equal(Vector3.zero, rb.velocity);

        Engine.Touch("OnTriggerEnter", body, ground);
        Assert.True(anim.GetBool("onGround"));
        Input.SetButton("Jump", true);
        Engine.Run(1);
        Input.SetButton("Jump", false);
        Engine.Frame();
        // One second of charge adds 5 to minJump's 5, and the launch clears onGround.
        Assert.Equal(10, rb.velocity.y, 2);
        Assert.False(player.onGround);

        // The charge is capped at maxJump, so the launch tops out at maxJump + minJump.
        Engine.Touch("OnTriggerEnter", body, ground);
        Input.SetButton("Jump", true);
        Engine.Run(3);
        Input.SetButton("Jump", false);
        Engine.Frame();
        Assert.Equal(15, rb.velocity.y);

        player.canMove = false;
        rb.velocity = Vector3.zero;
        Input.SetAxis("Horizontal", 1);
        Engine.Frame();
        // With canMove false the axis is ignored, so velocity stays where it was set.
        Assert.Equal(Vector3.zero, rb.velocity);

        // Jump() as a button: the press charges one frame's worth, the next call launches.
        Input.SetButton("Jump", true);
        player.Jump();
        Input.SetButton("Jump", false);
        Engine.Frame();
        player.Jump();
        // 5.1 is minJump plus the 0.1 one frame adds, which is the 5 a second seen above spread
        // over 50 frames.
        Assert.Equal(5.1f, rb.velocity.y, 3);
    }

    [Fact]
    public void EachSwitchSwapsPlayerCameraAndListenerAndTheTriggerHidesTheSwapButton()
    {
        SwitchingPlayers switching = Add<SwitchingPlayers>();
        switching.player1 = Make("PlayerOne");
        switching.player2 = Make("PlayerTwo");
        switching.cam1 = Make();
        switching.cam2 = Make();
        switching.audioListen1 = Add<AudioListener>();
        switching.audioListen2 = Add<AudioListener>();
        GameObject[] ones = { switching.player1, switching.cam1, switching.audioListen1.gameObject };
        GameObject[] twos = { switching.player2, switching.cam2, switching.audioListen2.gameObject };
        Engine.Frame();
        // After the setup frame, set one is on and set two off; each SwitchPlayer swaps all three
        // pairs together.
        AssertActive(true, ones);
        AssertActive(false, twos);
        switching.SwitchPlayer();
        AssertActive(false, ones);
        AssertActive(true, twos);
        switching.SwitchPlayer();
        AssertActive(true, ones);
        AssertActive(false, twos);

        SwapButtonDisableTrigger trigger = Add<SwapButtonDisableTrigger>();
        trigger.swapButton = Make();
        Engine.Frame();
        // Only PlayerOne entering the trigger hides the swap button.
        Engine.Touch("OnTriggerEnter", switching.player2, trigger.gameObject);
        Assert.True(trigger.swapButton.activeSelf);
        Engine.Touch("OnTriggerEnter", switching.player1, trigger.gameObject);
        Assert.False(trigger.swapButton.activeSelf);
    }
}

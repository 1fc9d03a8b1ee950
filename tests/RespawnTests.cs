/*
 * Checks deaths and respawns: a dead line, a laser and a swinging trap each hide a player and put
 * it back at its own checkpoint within 0.82 s. Meanwhile the level manager resets gravity, the
 * following light and the traps. The constructor wires one fixture, which xUnit builds afresh for
 * each test after the base class resets the engine.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class RespawnTests : EngineTest
{
    readonly GameObject one;
    readonly GameObject two;
    readonly GameObject checkOne;
    readonly GameObject checkTwo;
    readonly Animation fade;
    readonly LevelManager lm;
    readonly FollowLight followLight;
    readonly SphereTrapTrigger sphere;
    readonly fallingSpikesTrigger spikes;

    public RespawnTests()
    {
        one = Make("PlayerOne");
        two = Make("PlayerTwo");
        checkOne = Make("Untagged", new Vector3(1, 2, 0));
        checkTwo = Make("Untagged", new Vector3(5, 2, 0));
        fade = Add<Animation>();
        lm = Add<LevelManager>();
        followLight = Add<FollowLight>();
        followLight.transform.position = new Vector3(20, 0, 0);
        sphere = Add<SphereTrapTrigger>();
        spikes = Add<fallingSpikesTrigger>();
        Add<PlayerFollowLightSiglenton>().player = one;
        followLight.gameObject.AddComponent<NavMeshAgent>();
        // One Animation serves every fade and trap animation field, so all their plays are counted
        // from the same printed lines.
        sphere.sphereTrapAnim = spikes.cameraShakeAnim = spikes.fallingSpikesAnim = fade;
        spikes.fallingSpikesSound = new AudioClip();
        lm.curCheckpointPlayersOne = checkOne;
        lm.curCheckpointPlayersTwo = checkTwo;
        lm.PlayerOne = one;
        lm.PlayerTwo = two;
        lm.playersOneRB = one.AddComponent<Rigidbody>();
        lm.playersTwoRB = two.AddComponent<Rigidbody>();
        lm.followingLight = followLight.gameObject;
        lm.followingLightRB = followLight.gameObject.AddComponent<Rigidbody>();
        lm.fadeInAndOutWhenDieAnim = fade;
        Engine.Frame();
    }

    [Fact]
    public void DeadLineRespawnsPlayerOneAndTheLightAtItsCheckpointAndReArmsTheTraps()
    {
        GameObject deadLine = Add<DeadLine>().gameObject;
        // Parenting PlayerOne under another object lets the test see the respawn detach it.
        one.transform.parent = Make().transform;
        Engine.Frame();
        void EnterTraps()
        {
            Engine.Touch("OnTriggerEnter", one, sphere.gameObject);
            Engine.Touch("OnTriggerEnter", one, spikes.gameObject);
        }
        EnterTraps();
        // Entering each trap twice plays its animation only once.
        EnterTraps();
        Assert.Equal(1, Printed("[animation] SphereTRap"));
        Assert.Equal(1, Printed("[animation] fallingSpikesAnim"));
        followLight.lightIsFollowing = true;
        // The light is set following and gravity upward so the death can be seen resetting both.
        Physics.gravity = new Vector3(0, 19, 0);

        Engine.Touch("OnTriggerEnter", one, deadLine);
        Assert.False(one.activeSelf);
        Assert.True(lm.playersOneRB.isKinematic);
        // Gravity goes to -19 here, not to the -9.81 default.
        Assert.Equal(new Vector3(0, -19, 0), Physics.gravity);
        Assert.Equal(1, Printed("[animation] FadeInAndOutWhenDie"));
        Assert.False(spikes.animIsPlaying);
        Engine.Run(0.78f);
        Assert.False(one.activeSelf);

        // The return falls between 0.78 and 0.82 s: active, body free, at checkpoint one,
        // unparented, with the light brought there too.
        Engine.Run(0.04f);
        Assert.True(one.activeSelf);
        Assert.False(lm.playersOneRB.isKinematic);
        Assert.Equal(checkOne.transform.position, one.transform.position);
        Assert.Null(one.transform.parent);
        Assert.Equal(checkOne.transform.position, followLight.transform.position);
        Assert.False(sphere.hasDropTheSphereLevel02);
        // With the sphere flag cleared, both traps fire again.
        EnterTraps();
        Assert.Equal(2, Printed("[animation] SphereTRap"));
        Assert.Equal(2, Printed("[animation] fallingSpikesAnim"));
    }

    [Fact]
    public void LaserAndSwingingTrapRespawnPlayerTwoAtItsOwnCheckpoint()
    {
        GameObject laser = Add<LaserBeamTrigger>().gameObject;
        SwingingTrap trap = Add<SwingingTrap>();
        trap.fadeInAndOutWhenDieAnim = fade;
        two.transform.parent = Make().transform;
        Engine.Frame();

        Engine.Touch("OnTriggerEnter", two, laser);
        Assert.False(two.activeSelf);
        // PlayerTwo comes back at its own checkpoint, not PlayerOne's.
        Engine.Run(0.82f);
        Assert.True(two.activeSelf);
        Assert.Equal(checkTwo.transform.position, two.transform.position);
        Assert.Null(two.transform.parent);

        two.transform.position = Vector3.zero;
        Engine.Touch("OnTriggerEnter", two, trap.gameObject);
        // Three fade plays in all across the laser and swinging-trap deaths, since the trap and
        // the level manager share one Animation.
        Assert.Equal(3, Printed("[animation] FadeInAndOutWhenDie"));
        Engine.Run(0.82f);
        Assert.Equal(checkTwo.transform.position, two.transform.position);
        Assert.True(two.activeSelf);
    }
}

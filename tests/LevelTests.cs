/*
 * Checks the level scripts: water that flips gravity, a light that chases PlayerOne inside a
 * radius, a flashing light, carrying platforms, a teleport, a rotating platform and a hint text.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LevelTests : EngineTest
{
    [Fact]
    public void WaterTurnsGravityUpWhilePlayerOneStaysAndJumpPushesItDown()
    {
        Player player = MakePlayer("PlayerOne");
        InWaterGravityChange water = Add<InWaterGravityChange>();
        water.playersRB = player.GetComponent<Rigidbody>();
        Engine.Frame();
        // This is set after the setup frame, so it is the water that clears onGround below.
        player.onGround = true;

        // PlayerTwo in the water leaves the default gravity of -9.81 untouched.
        Engine.Touch("OnTriggerStay", Make("PlayerTwo"), water.gameObject);
        Assert.Equal(new Vector3(0, -9.81f, 0), Physics.gravity);
        Engine.Touch("OnTriggerStay", player.gameObject, water.gameObject);
        Assert.Equal(new Vector3(0, 19, 0), Physics.gravity);
        Assert.False(player.onGround);
        Assert.Equal(Vector3.zero, water.playersRB.velocity);
        Input.SetButton("Jump", true);
        Engine.Touch("OnTriggerStay", player.gameObject, water.gameObject);
        // With Jump held, a stay pushes the body down at 10 units a second.
        Assert.Equal(new Vector3(0, -10, 0), water.playersRB.velocity);
        Engine.Touch("OnTriggerExit", player.gameObject, water.gameObject);
        // Leaving sets gravity to -19, not back to the -9.81 it started with.
        Assert.Equal(new Vector3(0, -19, 0), Physics.gravity);
    }

    [Fact]
    public void FollowLightChasesPlayerOneOnlyOnceWithinRadius()
    {
        GameObject player = Make("PlayerOne", new Vector3(10, 0, 0));
        Add<PlayerFollowLightSiglenton>().player = player;
        FollowLight light = Add<FollowLight>();
        light.radius = 3;
        light.gameObject.AddComponent<NavMeshAgent>();
        // At x = 10 the player is outside the 3 unit radius, so the light stays put for half a
        // second.
        Engine.Run(0.5f);
        Assert.False(light.lightIsFollowing);
        Assert.Equal(Vector3.zero, light.transform.position);

        // x = 2 is inside the radius; one frame starts the chase, aims the agent at the player and
        // moves the light 0.07 along x.
        player.transform.position = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.True(light.lightIsFollowing);
        Assert.Equal(player.transform.position, light.agent.destination);
        Assert.Equal(0.07f, light.transform.position.x, 3);
        Engine.Run(1);
        Assert.Equal(player.transform.position, light.transform.position);
    }

    [Fact]
    public void FlashingLightTogglesAtIntervalsBetweenItsBounds()
    {
        FlashingLight flashing = Add<FlashingLight>();
        Light light = flashing.gameObject.AddComponent<Light>();
        flashing.minValue = 0.5f;
        flashing.maxValue = 1;
        // Counts light toggles and measures the time since the last one, or since the start, in
        // 0.02 s frames.
        int toggles = 0;
        float since = 0;
        for (int frame = 0; frame < 500; frame++)
        {
            bool was = light.enabled;
            Engine.Frame();
            since += 0.02f;
            if (light.enabled != was)
            {
                // The slack of 0.01 below and 0.03 above the 0.5 to 1 s bounds allows for whole
                // frames.
                Assert.InRange(since, 0.49f, 1.03f);
                toggles++;
                since = 0;
            }
        }
        // 500 frames are 10 s, and gaps of 0.5 to 1 s give between 10 and 20 toggles.
        Assert.InRange(toggles, 10, 20);
    }

    [Fact]
    public void PlatformsCarryTheirPlayerWhileOnAndTheTeleportMovesIt()
    {
        GameObject one = Make("PlayerOne", new Vector3(0, 1, 0));
        GameObject two = Make("PlayerTwo", new Vector3(0, 1, 0));
        MovingPlatform moving = Add<MovingPlatform>();
        TilitingPlatform tilting = Add<TilitingPlatform>();
        tilting.player = one;
        Engine.Frame();

        // Both players are carried: moving the platform 3 along x takes each from (0, 1, 0) to (3,
        // 1, 0).
        Engine.Touch("OnTriggerEnter", one, moving.gameObject);
        Engine.Touch("OnTriggerEnter", two, moving.gameObject);
        moving.transform.position = new Vector3(3, 0, 0);
        Assert.Equal(new Vector3(3, 1, 0), one.transform.position);
        Assert.Equal(new Vector3(3, 1, 0), two.transform.position);
        // Once PlayerOne leaves, it is unparented and stays put, while PlayerTwo rides back to (0,
        // 1, 0).
        Engine.Touch("OnTriggerExit", one, moving.gameObject);
        moving.transform.position = Vector3.zero;
        Assert.Null(one.transform.parent);
        Assert.Equal(new Vector3(3, 1, 0), one.transform.position);
        Assert.Equal(new Vector3(0, 1, 0), two.transform.position);

        // A PlayerTwo collision parents nothing, while PlayerOne, also the platform's player
        // field, is taken.
        Engine.Touch("OnCollisionEnter", Make("PlayerTwo"), tilting.gameObject);
        Assert.Null(one.transform.parent);
        Engine.Touch("OnCollisionEnter", one, tilting.gameObject);
        tilting.transform.position = new Vector3(0, 2, 0);
        // Held at an offset of (3, 1, 0), PlayerOne rides the platform's 2 unit lift to (3, 3, 0).
        Assert.Equal(new Vector3(3, 3, 0), one.transform.position);
        Engine.Touch("OnCollisionExit", one, tilting.gameObject);
        Assert.Null(one.transform.parent);

        Teleportation teleport = Add<Teleportation>();
        teleport.myPlayer = one;
        teleport.destination = Make("Untagged", new Vector3(9, 9, 0)).transform;
        teleport.teleportSound = Clip("teleport");
        teleport.fadeInAndOutWhenDieAnim = Add<Animation>();
        Engine.Frame();
        // PlayerTwo entering the teleport moves nothing; PlayerOne entering jumps to the
        // destination, with one fade print and one sound print.
        Engine.Touch("OnTriggerEnter", Make("PlayerTwo"), teleport.gameObject);
        Assert.Equal(new Vector3(3, 3, 0), one.transform.position);
        Engine.Touch("OnTriggerEnter", one, teleport.gameObject);
        Assert.Equal(teleport.destination.position, one.transform.position);
        Assert.Equal(1, Printed("[animation] fadeBlackFast"));
        Assert.Equal(1, Printed("[sound] teleport 1"));
    }

    [Fact]
    public void RotatingPlatformTurnsAboutY()
    {
        RotatingPlatform platform = Add<RotatingPlatform>();
        Engine.Run(1);
        Vector3 forward = platform.transform.forward;
        Assert.Equal(0, forward.y, 4);
        // After one second the forward stays level and is turned about 10° toward +x, checked to
        // two decimals.
        Assert.Equal(Math.Sin(10 * Math.PI / 180), forward.x, 2);
    }

    [Fact]
    public void HintShowsWhilePlayerOneStaysAndNotAgainAfterLeaving()
    {
        TriggerMessage message = Add<TriggerMessage>();
        message.text = MakeHidden();
        GameObject one = Make("PlayerOne");
        Engine.Frame();

        Engine.Touch("OnTriggerStay", Make("PlayerTwo"), message.gameObject);
        AssertActive(false, message.text);
        Engine.Touch("OnTriggerStay", one, message.gameObject);
        AssertActive(true, message.text);
        Engine.Touch("OnTriggerExit", one, message.gameObject);
        AssertActive(false, message.text);
        // Staying again after leaving does not bring the hint back, so it shows only once.
        Engine.Touch("OnTriggerStay", one, message.gameObject);
        AssertActive(false, message.text);
    }
}

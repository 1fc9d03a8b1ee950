using UnityEngine;
using Xunit;

public class TrapTests : EngineTest
{
    [Fact]
    public void SwingingTrapSoundPlaysTheSwooshWhenPlayerOneEnters()
    {
        SwingingTrapInTriggerSound trap = Add<SwingingTrapInTriggerSound>();
        trap.swoosh = trap.gameObject.AddComponent<AudioSource>();
        Engine.Frame();
        Engine.Touch("OnTriggerEnter", Make("PlayerTwo"), trap.gameObject);
        Assert.False(trap.swoosh.isPlaying);
        Engine.Touch("OnTriggerEnter", Make("PlayerOne"), trap.gameObject);
        Assert.True(trap.swoosh.isPlaying);
    }
}

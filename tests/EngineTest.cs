// The tests' base: each test starts with an empty world (Engine.Reset) and reads what the stand-in
// prints; Make builds an object as a scene would hold it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    readonly StringWriter output = new StringWriter();

    protected EngineTest()
    {
        Engine.Reset();
        Console.SetOut(output);
    }

    /// <summary>A tagged object with a collider, at the given place.</summary>
    protected static GameObject Make(string tag = "Untagged", Vector3 position = default)
    {
        GameObject made = new GameObject(tag);
        made.tag = tag;
        made.transform.position = position;
        made.AddComponent<Collider>();
        return made;
    }

    /// <summary>A player as a level holds it: Player with its Rigidbody and Animator.</summary>
    protected static Player MakePlayer(string tag)
    {
        GameObject body = Make(tag);
        body.AddComponent<Rigidbody>();
        body.AddComponent<Animator>();
        return body.AddComponent<Player>();
    }

    protected static GameObject MakeHidden()
    {
        GameObject made = Make();
        made.SetActive(false);
        return made;
    }

    protected static void AssertActive(bool active, params GameObject[] objects)
    {
        Assert.All(objects, o => Assert.Equal(active, o.activeSelf));
    }

    protected static AudioClip Clip(string name) => new AudioClip { name = name };

    protected static T Add<T>(string tag = "Untagged") where T : Component, new() => Make(tag).AddComponent<T>();

    /// <summary>How often the stand-in has printed this line so far.</summary>
    protected int Printed(string line) => output.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line);
}

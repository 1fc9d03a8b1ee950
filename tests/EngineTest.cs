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

    protected static T Add<T>(string tag = "Untagged") where T : Component, new() => Make(tag).AddComponent<T>();

    /// <summary>How often the stand-in has printed this line so far.</summary>
    protected int Printed(string line) => output.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line);
}

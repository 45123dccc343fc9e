using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through its own input lines, with the engine's log kept out.
/// </summary>
public abstract class Match
{
    protected Match()
    {
        Console.SetError(TextWriter.Null);
        Scenes.Register();
        Host.Load("MainMenu");
    }

    protected static void StartMatch()
    {
        Play("1 A_P1");
    }

    protected static void Play(string line)
    {
        Assert.True(Program.Play(line));
    }

    protected static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static void Put(string name, float x, float y)
    {
        GameObject.Find(name).transform.position = new Vector3(x, y, 0f);
    }

    protected static int Count(string name)
    {
        return Host.Objects.Count(o => o.name == name);
    }

    /// <summary>Plays the line a frame at a time until the first bullet of that name appears.</summary>
    protected static Transform FirstShot(string line, string bulletName)
    {
        for (int i = 0; i < 50 && Count(bulletName) == 0; i++)
        {
            Play(line);
        }
        return GameObject.Find(bulletName).transform;
    }
}

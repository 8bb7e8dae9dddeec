using System;
using System.IO;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new scene built by the example, sound on, after its first frame.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Load(true);
    }

    /// <summary>
    /// Leaves the scene and starts it anew with the sound setting as saved.
    /// </summary>
    protected static void Load(bool soundActivated)
    {
        Engine.Unload();
        SaveAndLoad.SoundActivated = soundActivated;
        Scene.Build();
        Frame();
    }

    protected static void Frame(params KeyCode[] keys)
    {
        Engine.Frame(1 / 60f, keys);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Frame();
        }
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static AudioSource[] Variations(string group)
    {
        return Find<MasterAudioGroup>(group).groupVariations.Select(v => v.GetComponent<AudioSource>()).ToArray();
    }

    protected static bool Playing(string group)
    {
        return Variations(group).Any(source => source.isPlaying);
    }

    /// <summary>
    /// What the action writes to the console, Debug output included.
    /// </summary>
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}

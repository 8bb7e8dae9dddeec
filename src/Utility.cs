using System;
using System.Collections;
using UnityEngine;

public static class Utility
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }

    public static bool State(GameState state)
    {
        return MainScript.instance.gameState == state;
    }

    /// <summary>
    /// Calls back each frame with the progress from 0 to 1 over duration seconds, ending on 1.
    /// </summary>
    public static IEnumerator ProgressOverTime(Action<float> callback, float duration)
    {
        for (float passed = 0; passed < duration; passed += Time.deltaTime)
        {
            callback(passed / duration);
            yield return null;
        }
        callback(1);
    }
}

/*
 * Sets per-world ambience each time a level starts: a wind loop in Wastelands, and the listener's
 * speed-dependent low-pass filter in TimeLabyrinth. Start registers LevelStarted with MainScript's
 * restart callbacks and runs it at once if a level is already in progress. Leaving the game
 * switches the filter off.
 */
using UnityEngine;

public class AmbientSounds : MonoBehaviour
{
    // CONSTS
    public const float lerpSpeed = 3f;
    // PUBLICS
    public AudioSource wind;
    public float windVolume = 0.5f;
    // PRIVATES
    bool windEnabled = false;
    FilterDependingOnPlayerSpeed lowPassFilterHandler;

    void Start()
    {
        MainScript.instance.levelRestartedCallback.Add(LevelStarted);
        // AudioListener is singleton
        lowPassFilterHandler = GameObject.Find("AudioListener").GetComponent<FilterDependingOnPlayerSpeed>();
        MainScript.instance.OnInGameStateChanged += HandleOnInGameStateChanged;

        if(MainScript.instance.InGame)
        {
            LevelStarted();
        }
    }

    void HandleOnInGameStateChanged(bool value)
    {
        if (lowPassFilterHandler && !value)
        {
            lowPassFilterHandler.enabled = false;
        }
    }

    void LevelStarted()
    {
        windEnabled = false;
        wind.Stop();
        lowPassFilterHandler.enabled = false;

        if (MainScript.instance.CurrentLevelAttributes)
        {
            if(MainScript.instance.CurrentLevelIcon && MainScript.instance.CurrentLevelIcon.world == Worlds.Wastelands)
            {
                windEnabled = true;
                wind.Play();
            }

            if(MainScript.instance.CurrentLevelIcon && MainScript.instance.CurrentLevelIcon.world == Worlds.TimeLabyrinth)
            {
                lowPassFilterHandler.enabled = true;
            }
        }
        // Calling Update here applies the wind volume in this frame instead of the next one.
        Update();
    }

    void Update()
    {
        if(windEnabled)
        {
            if (Utility.State(GameState.Alive))
            {
                // While alive, the wind follows game speed: speed 0.6 with windVolume 0.5 gives
                // 0.3. Otherwise it eases towards silence at a rate of three times the frame time.
                wind.volume = MainScript.instance.GameSpeedNormalized * windVolume;
            }
            else
            {
                wind.volume = Mathf.Lerp(wind.volume, 0, Time.deltaTime * lerpSpeed);
            }
        }
    }
}

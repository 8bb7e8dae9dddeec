/*
 * Drives the AudioLowPassFilter on the same object from the player's state. While alive, the
 * cutoff rises with player speed; while dying, it eases back to minValue; outside those states or
 * outside the game, the filter is off.
 */
using UnityEngine;

public class FilterDependingOnPlayerSpeed : MonoBehaviour
{
    // CONSTS
    const float deathLerpSpeed = 1.2f;
    // PUBLICS
    public float factor = 100;
    public float minValue = 100;

    AudioLowPassFilter lowPass;

    void Start()
    {
        if (!lowPass)
        {
            lowPass = GetComponent<AudioLowPassFilter>();
        }
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the filter is looked up here too, before Update uses it.
        if (!lowPass)
        {
            lowPass = GetComponent<AudioLowPassFilter>();
        }
        Update();
    }

    void OnDisable()
    {
        lowPass.enabled = false;
    }

    void Update()
    {
        lowPass.enabled = MainScript.instance.InGame && (Utility.State(GameState.Alive) || Utility.State(GameState.Dying));

        if(Utility.State(GameState.Alive))
        {
            // With the defaults, a smoothed speed of 5 gives a cutoff of 100 + 5 × 100 = 600 Hz.
            lowPass.cutoffFrequency = minValue + Player.instance.SmoothSpeed.magnitude * factor;
        }
        else if(Utility.State(GameState.Dying))
        {
            lowPass.cutoffFrequency = Mathf.Lerp(lowPass.cutoffFrequency, minValue, Time.deltaTime * deathLerpSpeed);
        }
    }
}

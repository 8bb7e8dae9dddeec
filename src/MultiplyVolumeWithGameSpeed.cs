using UnityEngine;

public class MultiplyVolumeWithGameSpeed : MonoBehaviour
{
    private float initialValue;
    private float lastValue = -1;

    void Start()
    {
        initialValue = GetComponent<AudioSource>().volume;
    }

    void Update()
    {
        float newValue = MainScript.instance.GameSpeedNormalized;

        // Only acts when the game speed changes, so Play is not called every frame.
        if(newValue != lastValue)
        {
            // The source is disabled at speed 0, and enabled again before Play, which a disabled
            // source ignores.
            GetComponent<AudioSource>().enabled = newValue != 0;

            if(newValue != 0 && !GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }

            GetComponent<AudioSource>().volume = MainScript.instance.GameSpeedNormalized * initialValue;
            lastValue = newValue;
        }
    }
}

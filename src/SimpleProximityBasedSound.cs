/*
 * Plays a looping sound whose volume grows as the player comes within maxDistance. Awake prepares
 * a disabled looping AudioSource, adding one if missing, and can take its clip and base volume
 * from a random variation of a MasterAudio group. Update starts playback the first time the player
 * is in range, eases the volume towards the target, scales it by game speed and mutes it while
 * AudioManager has sound off. FadeOutAndDestroy fades the current volume to 0, then removes either
 * the object or only this component.
 */
using System.Collections;
using UnityEngine;

public class SimpleProximityBasedSound : MonoBehaviour
{
    // CONSTS
    const float deathFadeOutSpeed = 0.3f;
    // PUBLICS
    public float maxDistance = 10;
    public float multiplicator = 1;
    public float volScale = 0.5f;
    public float rampSpeed = 3;
    private float initialVolume = 1;
    public float maxPitch = 1.5f;
    public float maxPlayerSpeed = 40;
    public float dopplerLevel = 0;
    public bool pitchDependsOnPlayerSpeed = false;
    public AnimationCurve volumeCurve = AnimationCurve.Linear(0, 0, 1, 1);
    // PRIVATES
    float currentVolume;
    AudioSource audio;
    public string audioGroup;
    private SpriteRenderer renderer2D;

    public float Pitch
    {
        set
        {
            if(value != audio.pitch)
            {
                audio.pitch = value;
            }
        }
    }

    public void FadeOutAndDestroy(bool destroyWholeGameObject)
    {
        StartCoroutine(DoFadeOutAndDestroy(destroyWholeGameObject));
    }

    IEnumerator DoFadeOutAndDestroy(bool destroyWholeGameObject)
    {
        // This local shadows the field, so the fade starts from the volume currently playing.
        float initialVolume = audio.volume;

        yield return StartCoroutine(Utility.ProgressOverTime(progress =>
            {
                audio.volume = Mathf.Lerp(initialVolume, 0, progress);
            }, 
            deathFadeOutSpeed));

        if (destroyWholeGameObject)
        {
            Destroy(gameObject);
        }
        else
        {
            Destroy(this);
        }
    }

    public void StopAudio()
    {
        audio.Stop();
    }

    public void ResetAndStartAudio()
    {
        audio.time = 0;
        audio.Play();
    }

    void Awake()
    {
        renderer2D = GetComponent<SpriteRenderer>();
        audio = GetComponent<AudioSource>();
        if(!audio)
        {
            audio = gameObject.AddComponent<AudioSource>();
            audio.dopplerLevel = dopplerLevel;
            // Doppler level and min distance are applied only to a source added here; an existing
            // source keeps its own settings.
            audio.minDistance = 100;
        }
        audio.enabled = false;
        audio.loop = true;
        audio.playOnAwake = false;
        

        if (audioGroup != string.Empty && audioGroup != null && DarkTonic.MasterAudio.MasterAudio.AudioSourcesBySoundType.ContainsKey(audioGroup))
        {
            DarkTonic.MasterAudio.MasterAudio.AudioGroupInfo info = DarkTonic.MasterAudio.MasterAudio.AudioSourcesBySoundType[audioGroup];

            // Random.Range on ints excludes the upper bound, so any variation index in the list
            // can be picked.
            DarkTonic.MasterAudio.SoundGroupVariation variation = info.Group.groupVariations[Random.Range(0, info.Group.groupVariations.Count)];

            initialVolume = info.Group.groupMasterVolume;

            audio.clip = variation.GetComponent<AudioSource>().clip;


        }
        else if(audioGroup != string.Empty && audioGroup != null)
        {
            Debug.LogWarning("Sound group " + audioGroup + " not found!", this);
        }
    }

    void EnableAudio()
    {
        audio.enabled = true;
        if (!audio.isPlaying)
        {
            audio.Play();
        }
    }

    void Update()
    {
        float newVol = 0;

        float distance = Vector2.Distance(transform.position, Player.instance.transform.position);

        bool renderingEnabled = (!renderer2D || renderer2D.enabled);

        if(distance < maxDistance && MainScript.instance.GameSpeed > 0.0f && renderingEnabled)
        {
            EnableAudio();

            // For example, maxDistance 10 and distance 4 give 0.6, and with volScale 0.5 and
            // multiplicator 1 a target volume of 0.3.
            float linDistance = 1 - distance / maxDistance;
            newVol = linDistance * volScale * multiplicator;
        }

        if(rampSpeed != 0)
        {
            // A rampSpeed of 0 skips easing and sets the target volume at once.
            currentVolume = Mathf.Lerp(currentVolume, newVol, rampSpeed * Time.deltaTime);
        }
        else
        {
            currentVolume = newVol;
        }

        audio.volume = currentVolume * MainScript.instance.GameSpeed * initialVolume;

        if(pitchDependsOnPlayerSpeed)
        {
            // Squared speed over squared maximum is clamped to 1: speed 20 of 40 gives 0.25, so
            // pitch is 1.125 with maxPitch 1.5.
            audio.pitch = Mathf.Lerp(1, maxPitch, Mathf.Min(1, Player.instance.SmoothSpeed.sqrMagnitude / (maxPlayerSpeed * maxPlayerSpeed)));
        }

        if (!AudioManager.instance.playSound)
        {
            audio.volume = 0;
        }
    }
}

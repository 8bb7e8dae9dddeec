/*
 * Central entry point for game audio on top of MasterAudio, reached through the static instance
 * set in Awake. Play methods are skipped while playSound is off unless alwaysPlay is passed, and
 * they raise OnStereoSoundPlayed or OnMonoSoundPlayed before playing unless disableCallback is
 * set. ToggleSound flips playSound, sets the AudioListener volume to 0.3 or 0 and saves the
 * choice; Start reapplies a saved off state. Each frame, the buses named in
 * busesAffectedByGameSpeed are scaled by the game's transparency.
 */
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class AudioManager : MonoBehaviour
{
    public string[] busesAffectedByGameSpeed; 
    private bool useSound = true;

    public bool logEvents = true;

    private float soundToggledThisFrame = -1;

    public bool playMusic = true;
    public bool playSound = true;

    const float globalVolume = 0.3f;
    public static AudioManager instance;

    List<Bus> buses = new List<Bus>();

    public void Awake()
    {
        // The listener volume is set before the enabled check, so a disabled manager still applies
        // it.
        AudioListener.volume = playSound ? globalVolume : 0;

        if (!enabled)
        {
            return;
        }

        // Inspector values are overridden here, so every enabled manager starts with music and
        // sound on, and Start may then switch sound off from the save.
        playMusic = true;
        playSound = true;

        if (instance)
        {
            Utility.LogError("You can only have one Audio manager in a scene");
        }
        instance = this;
    }

    public void FadeMusic(AnimationCurve curve, float duration)
    {
        // The curve is sampled at each progress value that Utility.ProgressOverTime reports, and
        // the result is written straight to the playlist master volume.
        StartCoroutine(Utility.ProgressOverTime(progress =>
        {
            MasterAudio.PlaylistMasterVolume = curve.Evaluate(progress);
        },
        duration));
    }

    public void FadeOutSound(string name, float time = 0)
    {
        if(logEvents)
        {
            Utility.Log("Fading out sound " + name);
        }

        MasterAudio.FadeOutAllOfSound(name, time);
    }

    void Start()
    {

        SetInitialBusVolume();

        if(!playMusic)
        {
            MasterAudio.FireCustomEvent(SoundEvents.fingerPressedEvent, Vector3.zero, true);
        }
        Debug.Log("Sound safed as " + SaveAndLoad.SoundActivated);
        // If sound not activated
        if ((!SaveAndLoad.SoundActivated) && playSound)
        {
            Debug.Log("Sound deactivated in safes");
            ToggleSound();
        }
    }

    public void TriggerSoundEvent(string eventName, Vector3 origin)
    {
        if (!playMusic)
        {
            return;
        }

        if (logEvents)
        {
            Utility.Log("Trigger Event: " + eventName);
        }

        if (!useSound)
        {
            return;
        }

        // If any playlist controller is not ready, the event is dropped rather than queued.
        foreach (PlaylistController controller in PlaylistController.Instances)
        {
            if (!controller.ControllerIsReady)
            {
                Debug.LogWarning("Playlist controller not ready yet");
                return;
            }
        }

        MasterAudio.FireCustomEvent(eventName, origin, true /* logMissingEvents */);
    }

    public event StereoCallback OnStereoSoundPlayed;

    public event MonoCallback OnMonoSoundPlayed;

    // Don't use this, use brass and performance pools as often as possible.
    public void RefillSoundGroupPool(string name)
    {
        MasterAudio.RefillSoundGroupPool(name);
    }

    public void PlaySound3DAndForget(string name, Vector3 origin, bool disableCallback = false, bool alwaysPlay= false)
    {
        if (!playSound && !alwaysPlay)
        {
            return;
        }
        if(logEvents)
        {
            Utility.Log("Play sound and forget: " + name);
        }

        if (!disableCallback && OnStereoSoundPlayed != null)
        {
            OnStereoSoundPlayed(name, origin);
        }

        MasterAudio.PlaySound3DAtVector3AndForget(name, origin);
    }

    public PlaySoundResult PlaySound3D(string name, Vector3 origin, bool disableCallback = false, bool alwaysPlay = false)
    {
        if (!playSound && !alwaysPlay)
        {
            return null;
        }
        if (logEvents)
        {
            Utility.Log("Play sound: " + name);
        }

        if (!disableCallback && OnStereoSoundPlayed != null)
        {
            OnStereoSoundPlayed(name, origin);
        }

        return MasterAudio.PlaySound3DAtVector3(name, origin);
    }
    

    public PlaySoundResult PlaySound(string name, bool disableCallback = false, bool alwaysPlay = false)
    {
        if (!playSound && !alwaysPlay)
        {
            return null;
        }
        if (logEvents)
        {
            Utility.Log("Play sound: " + name);
        }

        if (OnMonoSoundPlayed != null && !disableCallback)
        {
            OnMonoSoundPlayed(name);
        }

        return MasterAudio.PlaySound(name);
    }

    public void ToggleSound()
    {
        // Time.time is the same for every call within one frame, so a second toggle in that frame
        // is ignored; the -1 start value lets the first call through.
        if(soundToggledThisFrame == Time.time)
        {
            Debug.LogWarning("Audio can only be toggled once per frame");
            return;
        }
        soundToggledThisFrame = Time.time;

        playSound = !playSound;

        AudioListener.volume = playSound ? globalVolume : 0;

        SaveAndLoad.SoundActivated = playSound;
        SaveAndLoad.Save();
    }

    void Update()
    {
        UpdateBuses();
    }

    public delegate void MonoCallback(string name);
    public delegate void StereoCallback(string name, Vector3 origin);

    class Bus
    {
        public GroupBus bus;
        public float initialVolume;

        public Bus(GroupBus bus)
        {
            this.bus = bus;
            initialVolume = bus.volume;
        }
    }

    void SetInitialBusVolume()
    {
        foreach (GroupBus bus in MasterAudio.GroupBuses)
        {
            // FirstOrDefault yields null when no configured name matches, so only listed buses are
            // tracked.
            if (busesAffectedByGameSpeed.FirstOrDefault(name => name == bus.busName) != null)
            {
                buses.Add(new Bus(bus));
            }
        }
    }

    void UpdateBuses()
    {
        foreach (Bus bus in buses)
        {
            // Scaling from the volume captured in Start keeps the change from compounding: a bus
            // at 0.8 with transparency 0.5 plays at 0.4 every frame until transparency changes.
            bus.bus.volume = bus.initialVolume * MainScript.instance.GameTransparency;
        }
    }
}

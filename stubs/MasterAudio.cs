// Replacement for Master Audio, the outside audio package the scripts play through: a small working
// version of the members they call. Sound groups with their variations, pools, buses, custom events,
// fades and playlist controllers work on the engine stand-in's AudioSources.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class SoundGroupVariation : MonoBehaviour
    {
    }

    public class GroupBus
    {
        public string busName;
        public float volume = 1;
    }

    public class PlaySoundResult
    {
        public bool SoundPlayed;
        public SoundGroupVariation ActingVariation;
    }

    /// <summary>
    /// A sound group, known by its object's name. It plays on the bus named busName, and for each custom
    /// event named in customEvents.
    /// </summary>
    public class MasterAudioGroup : MonoBehaviour
    {
        public List<SoundGroupVariation> groupVariations = new List<SoundGroupVariation>();
        public float groupMasterVolume = 1;
        public string busName;
        public List<string> customEvents = new List<string>();
        internal List<SoundGroupVariation> pool = new List<SoundGroupVariation>();

        void Awake()
        {
            MasterAudio.AudioSourcesBySoundType[gameObject.name] = new MasterAudio.AudioGroupInfo { Group = this };
        }

        void OnDestroy()
        {
            MasterAudio.AudioSourcesBySoundType.Remove(gameObject.name);
        }
    }

    public class PlaylistController : MonoBehaviour
    {
        public static List<PlaylistController> Instances = new List<PlaylistController>();

        public bool ControllerIsReady { get; private set; }

        void Awake()
        {
            Instances.Add(this);
        }

        void Start()
        {
            ControllerIsReady = true;
        }

        void OnDestroy()
        {
            Instances.Remove(this);
        }
    }

    public static class MasterAudio
    {
        public class AudioGroupInfo
        {
            public MasterAudioGroup Group;
        }

        public static Dictionary<string, AudioGroupInfo> AudioSourcesBySoundType = new Dictionary<string, AudioGroupInfo>();
        public static List<GroupBus> GroupBuses = new List<GroupBus>();
        static float playlistMasterVolume = 1;

        /// <summary>
        /// The volume of every playlist controller's AudioSource.
        /// </summary>
        public static float PlaylistMasterVolume
        {
            get { return playlistMasterVolume; }
            set
            {
                playlistMasterVolume = value;
                foreach (PlaylistController controller in PlaylistController.Instances)
                {
                    controller.GetComponent<AudioSource>().volume = value;
                }
            }
        }

        public static PlaySoundResult PlaySound(string name)
        {
            return Play(Group(name), null);
        }

        public static PlaySoundResult PlaySound3DAtVector3(string name, Vector3 position)
        {
            return Play(Group(name), position);
        }

        public static void PlaySound3DAtVector3AndForget(string name, Vector3 position)
        {
            Play(Group(name), position);
        }

        public static void RefillSoundGroupPool(string name)
        {
            MasterAudioGroup group = Group(name);
            if (group)
            {
                group.pool = new List<SoundGroupVariation>(group.groupVariations);
            }
        }

        /// <summary>
        /// The group's playing variations fade to 0 over time, then stop.
        /// </summary>
        public static void FadeOutAllOfSound(string name, float time)
        {
            MasterAudioGroup group = Group(name);
            if (!group)
            {
                return;
            }
            foreach (SoundGroupVariation variation in group.groupVariations)
            {
                AudioSource source = variation.GetComponent<AudioSource>();
                if (source.isPlaying)
                {
                    group.StartCoroutine(FadeOut(source, time));
                }
            }
        }

        public static void FireCustomEvent(string eventName, Vector3 origin, bool logMissing)
        {
            bool tied = false;
            foreach (AudioGroupInfo info in AudioSourcesBySoundType.Values)
            {
                if (info.Group.customEvents.Contains(eventName))
                {
                    tied = true;
                    Play(info.Group, origin);
                }
            }
            if (!tied && logMissing)
            {
                Debug.LogWarning("Master Audio: no sound group is tied to the custom event " + eventName);
            }
        }

        static MasterAudioGroup Group(string name)
        {
            if (AudioSourcesBySoundType.TryGetValue(name, out AudioGroupInfo info))
            {
                return info.Group;
            }
            Debug.LogWarning("Master Audio: no sound group named " + name);
            return null;
        }

        /// <summary>
        /// Plays a variation that has not played since the pool was last full, at group volume x bus volume.
        /// </summary>
        static PlaySoundResult Play(MasterAudioGroup group, Vector3? position)
        {
            if (!group)
            {
                return new PlaySoundResult();
            }
            if (group.pool.Count == 0)
            {
                group.pool.AddRange(group.groupVariations);
            }
            SoundGroupVariation variation = group.pool[Random.Range(0, group.pool.Count)];
            group.pool.Remove(variation);
            if (position.HasValue)
            {
                variation.transform.position = position.Value;
            }
            GroupBus bus = GroupBuses.Find(b => b.busName == group.busName);
            AudioSource source = variation.GetComponent<AudioSource>();
            source.volume = group.groupMasterVolume * (bus != null ? bus.volume : 1);
            source.Play();
            Debug.Log("Master Audio: " + variation.gameObject.name + " plays at volume " + source.volume);
            return new PlaySoundResult { SoundPlayed = true, ActingVariation = variation };
        }

        static IEnumerator FadeOut(AudioSource source, float time)
        {
            float startVolume = source.volume;
            for (float passed = 0; passed < time; passed += Time.deltaTime)
            {
                source.volume = startVolume * (1 - passed / time);
                yield return null;
            }
            source.volume = 0;
            source.Stop();
        }
    }
}

// The start: does the host's part, as Unity would with a scene of this game. It makes the objects the
// scripts look up, sets their inspector values while they are inactive, activates them, then runs a
// frame of 1/60 s for each line of standard input; each word on a line is a key pressed in that frame.
using System;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// The bus that the death group plays on and that AudioManager gets as the bus affected by game
    /// speed; both places use this name, so they must match.
    /// </summary>
    const string GameBus = "Game";

    /// <summary>
    /// Holds the objects that Make creates and keeps inactive until Build ends, so every inspector
    /// value is in place before any component's Awake or OnEnable runs.
    /// </summary>
    static readonly List<GameObject> inactive = new List<GameObject>();

    public static void Main()
    {
        Build();
        // Ends when standard input ends, because ReadLine then gives null; a blank line still runs
        // one frame with no keys.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Case is ignored, so "escape" gives Escape; a word that names no KeyCode makes
            // Enum.Parse throw and ends the run.
            KeyCode[] keys = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(word => Enum.Parse<KeyCode>(word, true)).ToArray();
            Engine.Frame(1 / 60f, keys);
        }
    }

    public static void Build()
    {
        // The stub's Play multiplies group volume by bus volume, so a group on this bus plays at 1
        // × 0.8 = 0.8; a group with no bus finds none and plays at 1.
        MasterAudio.GroupBuses = new List<GroupBus> { new GroupBus { busName = GameBus, volume = 0.8f } };
        foreach (string sound in new[] { SoundEvents.patrolEnemyChangeDirection, SoundEvents.collectDot, SoundEvents.unlockLevelFailDots, SoundEvents.dotApproach })
        {
            SoundGroup(sound);
        }
        MasterAudioGroup death = SoundGroup(SoundEvents.death);
        death.busName = GameBus;
        death.customEvents.Add(SoundEvents.deathEvent);

        GameObject music = Make("PlaylistController");
        music.AddComponent<AudioSource>();
        music.AddComponent<PlaylistController>();
        Make("AudioManager").AddComponent<AudioManager>().busesAffectedByGameSpeed = new[] { GameBus };
        Make("MainScript").AddComponent<MainScript>();

        GameObject player = Make("Player");
        player.AddComponent<SpriteRenderer>().sharedMaterial = new Material();
        player.AddComponent<Player>();
        GameObject glow = Make("PlayerGlow", player);
        glow.AddComponent<SpriteRenderer>();
        // The curve rises from 1 to 1.2 at time 0.5 and falls back to 1 at time 1; the stub joins
        // keys linearly, so at 0.25 it gives 1 + 0.2 × 0.5 = 1.1.
        glow.AddComponent<PlayerGlowEffect>().scaleCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 1.2f), new Keyframe(1, 1));
        GameObject shadow = Make("PlayerShadow", player);
        shadow.AddComponent<SpriteRenderer>();
        shadow.AddComponent<SharedMaterialAdopter>();

        GameObject listener = Make("AudioListener");
        listener.AddComponent<AudioLowPassFilter>();
        listener.AddComponent<FilterDependingOnPlayerSpeed>();
        GameObject wind = Make("Wind");
        // Both components are added while the object is inactive, so the field is set before
        // either Awake runs.
        wind.AddComponent<AmbientSounds>().wind = wind.AddComponent<AudioSource>();
        GameObject drone = Make("Drone");
        drone.AddComponent<AudioSource>().volume = 0.8f;
        drone.AddComponent<MultiplyVolumeWithGameSpeed>();
        GameObject dot = Make("DotApproach");
        dot.transform.position = new Vector3(5, 0, 0);
        dot.AddComponent<SimpleProximityBasedSound>().audioGroup = SoundEvents.dotApproach;
        Make("JukeBox").AddComponent<JukeBox>();

        LevelList levelList = Make("LevelList").AddComponent<LevelList>();
        levelList.levels.Add(Level(564, Worlds.Wastelands, LevelIconState.Unlocked));
        levelList.levels.Add(Level(565, Worlds.TimeLabyrinth, LevelIconState.Locked));
        Make("LevelSelection").AddComponent<LevelSelectionCreator>();
        Make("AdvertisementHandler").AddComponent<AdvertisementHandler>();
        Make("AdMenu").AddComponent<AdMenu>();
        // At time 4 this curve gives 0.5 + 1.5 × 0.4 = 1.1; past 10 it stays at 2.
        Make("Globals").AddComponent<Globals>().tvosMapMovementCurve = AnimationCurve.Linear(0, 0.5f, 10, 2);
        Make("Map").AddComponent<TVOSDrag>();

        // Objects wake in creation order, so the sound groups register under their names before
        // the scripts made after them run Awake.
        foreach (GameObject go in inactive)
        {
            go.SetActive(true);
        }
        inactive.Clear();
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // Objects start active in the stub, so this must come before any AddComponent; otherwise
        // the component would wake at once.
        go.SetActive(false);
        go.transform.parent = parent?.transform;
        inactive.Add(go);
        return go;
    }

    static MasterAudioGroup SoundGroup(string name)
    {
        MasterAudioGroup group = Make(name).AddComponent<MasterAudioGroup>();
        // Play draws a variation from the group's pool and removes it, refilling the pool when it
        // is empty; with two variations, the play after one always uses the other unless the pool
        // was refilled.
        for (int i = 0; i < 2; i++)
        {
            GameObject variation = Make(name + " " + i, group.gameObject);
            variation.AddComponent<AudioSource>().clip = new AudioClip();
            group.groupVariations.Add(variation.AddComponent<SoundGroupVariation>());
        }
        return group;
    }

    static GameObject Level(int id, Worlds world, LevelIconState iconState)
    {
        GameObject level = Make("Level " + id);
        level.tag = Tags.Level;
        level.AddComponent<LevelAttributes>().id = id;
        LevelIcon icon = level.AddComponent<LevelIcon>();
        icon.world = world;
        icon.iconState = iconState;
        return level;
    }
}

/*
 * Exercises AudioManager on the built scene. It covers the sound toggle with its listener volume,
 * saved preference and one-toggle-per-frame limit. It also covers 2D, 3D and fire-and-forget
 * playback through MasterAudio groups, and sound events gated by music and playlist readiness.
 * Further tests cover music and sound fades, pool refills and bus volume tied to game
 * transparency. Each frame is 1/60 s, so the frame counts below map directly onto the fade
 * durations.
 */
using System;
using System.IO;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class AudioTests : SceneTest
{
    AudioManager Audio => AudioManager.instance;

    [Fact]
    public void ToggleSoundMutesSavesAndWorksOnceAFrame()
    {
        // With sound on, the listener sits at 0.3 rather than 1.
        Assert.Equal(0.3f, AudioListener.volume);

        // The second toggle in the same frame is refused with a "once per frame" message, so the
        // pair leaves sound off instead of back on.
        string output = Output(() =>
        {
            Audio.ToggleSound();
            Audio.ToggleSound();
        });

        Assert.Contains("once per frame", output);
        Assert.False(Audio.playSound);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(SaveAndLoad.SoundActivated);
        // The setting is also written through to PlayerPrefs.txt beside the test assembly, not
        // only held in memory.
        Assert.Contains("SoundActivated=0", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt")));

        // Advancing a frame lifts the once-per-frame block, so this toggle turns sound back on.
        Frame();
        Audio.ToggleSound();
        Assert.True(Audio.playSound);
        Assert.Equal(0.3f, AudioListener.volume);
    }

    [Fact]
    public void StartRestoresSoundSavedOff()
    {
        // Rebuilding with sound saved off shows that startup reads the saved value and mutes the
        // listener.
        Load(false);

        Assert.False(Audio.playSound);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void PlaySoundsThroughMasterAudioWithCallbacks()
    {
        string mono = null;
        Vector3 origin = new Vector3(1, 2, 3);
        Vector3 stereo = Vector3.zero;
        Audio.OnMonoSoundPlayed += name => mono = name;
        Audio.OnStereoSoundPlayed += (name, position) => stereo = position;

        PlaySoundResult result = Audio.PlaySound(SoundEvents.death);
        Assert.Equal(SoundEvents.death, mono);
        Assert.True(result.SoundPlayed);
        AudioSource source = result.ActingVariation.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.Equal(0.8f, source.volume);

        result = Audio.PlaySound3D(SoundEvents.collectDot, origin);
        Assert.Equal(origin, stereo);
        Assert.Equal(origin, result.ActingVariation.transform.position);

        // PlaySound3DAndForget returns no result, so playback is checked through the group's
        // variations instead.
        Audio.PlaySound3DAndForget(SoundEvents.unlockLevelFailDots, origin);
        Assert.True(Playing(SoundEvents.unlockLevelFailDots));
    }

    [Fact]
    public void SoundOffPlaysOnlyWhenAlwaysPlay()
    {
        Audio.ToggleSound();

        // With sound off, the play calls return null rather than a result with SoundPlayed false.
        Assert.Null(Audio.PlaySound(SoundEvents.death));
        Assert.Null(Audio.PlaySound3D(SoundEvents.collectDot, Vector3.zero));
        Audio.PlaySound3DAndForget(SoundEvents.unlockLevelFailDots, Vector3.zero);
        Assert.False(Playing(SoundEvents.death) || Playing(SoundEvents.collectDot) || Playing(SoundEvents.unlockLevelFailDots));

        // alwaysPlay makes the sound play even though the setting is off.
        Assert.True(Audio.PlaySound(SoundEvents.death, alwaysPlay: true).SoundPlayed);
    }

    [Fact]
    public void UnknownSoundPlaysNothingAndWarns()
    {
        PlaySoundResult result = null;
        // Unlike the sound-off case, an unknown name still returns a result, just one whose sound
        // did not play.
        string output = Output(() => result = Audio.PlaySound("no such sound"));

        Assert.False(result.SoundPlayed);
        Assert.Contains("Warning", output);
    }

    [Fact]
    public void SoundEventPlaysItsGroupsUnlessDropped()
    {
        // With music off, the event is dropped entirely.
        Audio.playMusic = false;
        Audio.TriggerSoundEvent(SoundEvents.deathEvent, Vector3.zero);
        Assert.False(Playing(SoundEvents.death));

        Audio.playMusic = true;
        // A PlaylistController created in this frame makes the event report "not ready" and drop.
        // One frame later the same call plays.
        GameObject late = new GameObject("Late playlist");
        late.AddComponent<AudioSource>();
        late.AddComponent<PlaylistController>();
        Assert.Contains("not ready", Output(() => Audio.TriggerSoundEvent(SoundEvents.deathEvent, Vector3.zero)));
        Assert.False(Playing(SoundEvents.death));

        Frame();
        Audio.TriggerSoundEvent(SoundEvents.deathEvent, Vector3.zero);
        Assert.True(Playing(SoundEvents.death));
    }

    [Fact]
    public void FadeMusicFollowsTheCurve()
    {
        AudioSource music = Find<AudioSource>("PlaylistController");

        // The curve runs linearly from 1 to 0.2 over one second. After 30 frames (0.5 s) the
        // volume is 1 + (0.2 − 1) × 0.5 = 0.6. After 61 frames in total the fade is past its end
        // and holds the last value, 0.2.
        Audio.FadeMusic(AnimationCurve.Linear(0, 1, 1, 0.2f), 1);
        Frames(30);
        Assert.Equal(0.6f, music.volume, 2);

        Frames(31);
        Assert.Equal(0.2f, music.volume);
    }

    [Fact]
    public void FadeOutSoundFadesThenStops()
    {
        AudioSource source = Audio.PlaySound(SoundEvents.collectDot).ActingVariation.GetComponent<AudioSource>();

        // 15 frames are 0.25 s, half of the 0.5 s fade, so the volume is midway and the source
        // still plays. By 31 frames (about 0.52 s) the fade has ended and the source has stopped.
        Audio.FadeOutSound(SoundEvents.collectDot, 0.5f);
        Frames(15);
        Assert.InRange(source.volume, 0.4f, 0.6f);
        Assert.True(source.isPlaying);

        Frames(16);
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void RefilledPoolPlaysEachVariationBeforeRepeating()
    {
        // The check is repeated twenty times because the variation is chosen from a pool; after
        // each refill, two plays in a row must use different variations.
        for (int round = 0; round < 20; round++)
        {
            Audio.PlaySound(SoundEvents.collectDot);
            Audio.RefillSoundGroupPool(SoundEvents.collectDot);
            SoundGroupVariation first = Audio.PlaySound(SoundEvents.collectDot).ActingVariation;
            Assert.NotSame(first, Audio.PlaySound(SoundEvents.collectDot).ActingVariation);
        }
    }

    [Fact]
    public void BusesFollowGameTransparency()
    {
        // Transparency 0.5 halves the death variation's 0.8 to 0.4 after one frame, and the single
        // group bus reads 0.4 as well.
        MainScript.instance.GameTransparency = 0.5f;
        Frame();

        Assert.Equal(0.4f, MasterAudio.GroupBuses.Single().volume);
        Assert.Equal(0.4f, Audio.PlaySound(SoundEvents.death).ActingVariation.GetComponent<AudioSource>().volume);
    }
}

/*
 * Checks audio that follows game state. The Wind source and the AudioListener's low-pass filter
 * are tested as levels restart, game speed changes and the player dies. The Drone volume is tested
 * against game speed. The DotApproach proximity sound is tested against player speed, distance and
 * the sound toggle, and through its own stop, restart and fade calls.
 */
using UnityEngine;
using Xunit;

public class GameStateTests : SceneTest
{
    MainScript Main => MainScript.instance;
    AudioSource Wind => Find<AudioSource>("Wind");
    AudioLowPassFilter LowPass => Find<AudioLowPassFilter>("AudioListener");

    [Fact]
    public void WindPlaysOnlyInWastelandsAndFollowsGameSpeed()
    {
        // Level 564 starts the wind at 0.5 with the low-pass off; halving GameSpeed halves the
        // volume to 0.25.
        Main.RestartLevel(GameObject.Find("Level 564"));
        Assert.True(Wind.isPlaying);
        Assert.Equal(0.5f, Wind.volume);
        Assert.False(LowPass.enabled);

        Main.GameSpeed = 0.5f;
        Frame();
        Assert.Equal(0.25f, Wind.volume);

        // Dying pulls the volume down further within one frame, to between 0.2 and 0.249.
        Main.gameState = GameState.Dying;
        Frame();
        Assert.InRange(Wind.volume, 0.2f, 0.249f);

        // After Level 565 the wind volume no longer tracks game speed, and the low-pass is on.
        Main.RestartLevel(GameObject.Find("Level 565"));
        float volume = Wind.volume;
        Main.GameSpeed = 1;
        Frame();
        Assert.Equal(volume, Wind.volume);
        Assert.True(LowPass.enabled);

        // A level with no matching icon switches the low-pass back off.
        GameObject level = new GameObject("Level without icon");
        level.AddComponent<LevelAttributes>();
        Main.RestartLevel(level);
        Assert.False(LowPass.enabled);
    }

    [Fact]
    public void LowPassCutoffFollowsPlayerSpeedUntilTheGameIsLeft()
    {
        Main.RestartLevel(GameObject.Find("Level 565"));
        Transform player = Player.instance.transform;
        // Moving 0.1 units a frame at 60 frames a second is 6 units a second; after two seconds at
        // that speed the cutoff reads 700 Hz.
        for (int i = 0; i < 120; i++)
        {
            player.position = new Vector3(player.position.x + 0.1f, 0, 0);
            Frame();
        }
        Assert.True(LowPass.enabled);
        Assert.Equal(700, LowPass.cutoffFrequency, 0);

        // Dying lowers the cutoff within a single frame.
        Main.gameState = GameState.Dying;
        Frame();
        Assert.InRange(LowPass.cutoffFrequency, 600, 699);

        // Leaving the game disables both the filter and the component that drives it at once,
        // without waiting for a frame.
        Main.InGame = false;
        Assert.False(LowPass.enabled);
        Assert.False(Find<FilterDependingOnPlayerSpeed>("AudioListener").enabled);
    }

    [Fact]
    public void VolumeFollowsGameSpeedAndStopsAtZero()
    {
        AudioSource drone = Find<AudioSource>("Drone");
        // Speed 2 gives a volume of 0.8 and speed 0.5 gives 0.4. Speed 0 disables and stops the
        // source, and a nonzero speed re-enables and replays it.
        Main.GameSpeed = 2;
        Frame();
        Assert.Equal(0.8f, drone.volume);

        Main.GameSpeed = 0;
        Frame();
        Assert.False(drone.enabled || drone.isPlaying);

        Main.GameSpeed = 0.5f;
        Frame();
        Assert.True(drone.enabled && drone.isPlaying);
        Assert.Equal(0.4f, drone.volume);
    }

    [Fact]
    public void ProximitySoundFollowsDistanceSpeedAndSoundSetting()
    {
        SimpleProximityBasedSound sound = Find<SimpleProximityBasedSound>("DotApproach");
        AudioSource source = sound.GetComponent<AudioSource>();
        Assert.Contains(source.clip, System.Array.ConvertAll(Variations(SoundEvents.dotApproach), v => v.clip));

        // Disabling Player stops its Update from running while SmoothSpeed is set by hand. With
        // these inputs, one frame gives volume 0.125 and pitch 1.125.
        sound.rampSpeed = 0;
        sound.pitchDependsOnPlayerSpeed = true;
        Main.GameSpeed = 0.5f;
        Player.instance.enabled = false;
        Player.instance.SmoothSpeed = new Vector2(20, 0);
        Frame();
        Assert.True(source.enabled && source.isPlaying);
        Assert.Equal(0.125f, source.volume, 3);
        Assert.Equal(1.125f, source.pitch, 2);

        AudioManager.instance.ToggleSound();
        Frame();
        Assert.Equal(0, source.volume);

        // The extra frame is needed because ToggleSound works only once per frame. With sound back
        // on, a player 20 units away still gives volume 0.
        Frame();
        AudioManager.instance.ToggleSound();
        Player.instance.transform.position = new Vector3(20, 0, 0);
        Frame();
        Assert.Equal(0, source.volume);
    }

    [Fact]
    public void ProximitySoundFadesOutStopsAndRestarts()
    {
        SimpleProximityBasedSound sound = Find<SimpleProximityBasedSound>("DotApproach");
        AudioSource source = sound.GetComponent<AudioSource>();
        // One frame first lets the sound start before it is stopped. ResetAndStartAudio then
        // rewinds to time 0 as well as playing.
        Frame();
        sound.StopAudio();
        Assert.False(source.isPlaying);
        source.time = 3;
        sound.ResetAndStartAudio();
        Assert.True(source.isPlaying);
        Assert.Equal(0, source.time);

        // After 20 frames of fading, the component is destroyed and so compares false, while the
        // DotApproach object itself remains.
        sound.FadeOutAndDestroy(false);
        Frames(20);
        Assert.False(sound);
        Assert.Equal(0, source.volume);
        Assert.NotNull(GameObject.Find("DotApproach"));
    }

    [Fact]
    public void ProximitySoundWarnsOfAnUnknownGroup()
    {
        GameObject go = new GameObject("Lost");
        // The object starts inactive so the group name can be set before the component runs on
        // activation, which is when the lookup warns.
        go.SetActive(false);
        go.AddComponent<SimpleProximityBasedSound>().audioGroup = "no such group";

        Assert.Contains("Sound group no such group not found!", Output(() => go.SetActive(true)));
    }
}

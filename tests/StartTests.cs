/*
 * Checks that the jukebox keys V, C and X each play their sound group. It also checks that a
 * LevelList keeps only Tags.Level objects from its levels, while the first instance stays
 * LevelList.instance.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void JukeBoxKeysPlayTheirSounds()
    {
        Frame(KeyCode.V);
        Frame();
        Frame(KeyCode.C, KeyCode.X);

        Assert.True(Playing(SoundEvents.patrolEnemyChangeDirection));
        Assert.True(Playing(SoundEvents.collectDot));
        Assert.True(Playing(SoundEvents.unlockLevelFailDots));
    }

    [Fact]
    public void LevelListKeepsTaggedLevelsAndTheFirstInstance()
    {
        LevelList first = LevelList.instance;
        Assert.Equal(2, first.activeLevels.Count);

        GameObject tagged = new GameObject("Tagged") { tag = Tags.Level };
        GameObject inactive = new GameObject("Inactive") { tag = Tags.LevelInactive };
        GameObject holder = new GameObject("Second LevelList");
        // The holder is built inactive so that levels is set before the component wakes on
        // activation and filters the list.
        holder.SetActive(false);
        LevelList second = holder.AddComponent<LevelList>();
        second.levels = new List<GameObject> { tagged, inactive };
        holder.SetActive(true);

        Assert.Equal(new[] { tagged }, second.activeLevels);
        Assert.Same(first, LevelList.instance);
    }
}

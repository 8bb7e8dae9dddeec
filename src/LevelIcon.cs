/*
 * Holds a level's world and lock state, which is locked unless set.
 */
using UnityEngine;

public class LevelIcon : MonoBehaviour
{
    public Worlds world;
    public LevelIconState iconState = LevelIconState.Locked;
}

/*
 * Holds the game's shared state in one static instance that Awake sets. RestartLevel points the
 * current level fields at the given object's components, marks the player alive, enters the game
 * and then runs the restart callbacks in list order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state: speed, transparency, the current level and whether a level is being played.
/// </summary>
public class MainScript : MonoBehaviour
{
    public static MainScript instance;

    public float GameSpeed = 1;
    public float GameTransparency = 1;
    public GameState gameState = GameState.Alive;
    public LevelIcon CurrentLevelIcon;
    public LevelAttributes CurrentLevelAttributes;

    public List<System.Action> levelRestartedCallback = new List<System.Action>();
    public event System.Action<bool> OnInGameStateChanged;

    private bool inGame;

    public float GameSpeedNormalized
    {
        // Clamped to the range 0 to 1, so a GameSpeed of 1.5 gives 1 and −0.2 gives 0.
        get { return Mathf.Clamp01(GameSpeed); }
    }

    public bool InGame
    {
        get { return inGame; }
        set
        {
            if (inGame != value)
            {
                inGame = value;
                OnInGameStateChanged?.Invoke(value);
            }
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Starts or restarts the given level object.
    /// </summary>
    public void RestartLevel(GameObject level)
    {
        CurrentLevelAttributes = level.GetComponent<LevelAttributes>();
        CurrentLevelIcon = level.GetComponent<LevelIcon>();
        gameState = GameState.Alive;
        // This is set after the fields, so OnInGameStateChanged handlers already see the new
        // level; a restart while already in game raises no event.
        InGame = true;

        foreach (System.Action callback in levelRestartedCallback)
        {
            callback();
        }
    }
}

/// <summary>
/// Whether the player is alive or dying; MainScript holds the current value.
/// </summary>
public enum GameState
{
    Alive,
    Dying
}

/// <summary>
/// Whether a level icon is locked or unlocked; LevelIcon defaults to Locked.
/// </summary>
public enum LevelIconState
{
    Locked,
    Unlocked
}

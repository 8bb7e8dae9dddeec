/// <summary>
/// The worlds a level can belong to, as set on LevelIcon.
/// </summary>
public enum Worlds
{
    Wastelands,
    TimeLabyrinth
}

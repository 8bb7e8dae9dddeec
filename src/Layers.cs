/// <summary>
/// Unity's built-in layers at their indices.
/// </summary>
public enum Layers
{
    Default = 0,
    TransparentFX = 1,
    IgnoreRaycast = 2,
    Water = 4,
    UI = 5
}

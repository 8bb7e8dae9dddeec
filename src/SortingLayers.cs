/// <summary>
/// Sorting layer names as static strings; since they are not readonly, any code can reassign them.
/// </summary>
public static class SortingLayers {
	public static string Default = "Default";
	public static string Shadows = "Shadows";
	public static string Walls = "Walls";
	public static string Foreground = "Foreground";
	public static string Fog = "Fog";
	public static string Gate = "Gate";
	public static string GUI = "GUI";
}

/*
 * Tag names kept as static strings, so comparisons elsewhere share one spelling for each tag.
 */
using UnityEngine;

public static class Tags {
	/// <summary>
	/// Unity's built-in name for objects with no tag, so it differs from the field name.
	/// </summary>
	public static string Default = "Untagged";
	public static string Level = "Level";
	public static string Collectable = "Collectable";
	public static string TouchText = "TouchText";
	public static string MapLevel = "MapLevel";
	public static string StartArea = "StartArea";
	public static string Waypoint = "Waypoint";
	public static string CollectableDot = "CollectableDot";
	public static string LevelInactive = "LevelInactive";
	public static string Player = "Player";
	public static string WorldIcon = "WorldIcon";
}

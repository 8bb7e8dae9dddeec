/*
 * Converts a Layers enum value to its underlying integer layer number.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Layer {
	public static int Get(Layers l) {
		return (int)l;
	}
}

/*
 * On Awake, registers the first LevelList as the shared instance and copies the listed levels
 * tagged "Level" into activeLevels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelList : MonoBehaviour {

	public static LevelList instance;

	public List<GameObject> levels = new List<GameObject>();

	[HideInInspector]
	public List<GameObject> activeLevels = new List<GameObject>();

	// Use this for initialization
	void Awake () {
		if (!instance) {
			instance = this;
		}

		foreach (var level in levels) {
			// Levels with any other tag are left out.
			if (level.tag == "Level") {
				activeLevels.Add(level);
			}
		}
	}

}

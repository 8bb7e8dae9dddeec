using System.Collections.Generic;
using UnityEngine;

public class LevelSelectionCreator : MonoBehaviour
{
    public static LevelSelectionCreator Instance;

    /// <summary>
    /// The icon of each active level, keyed by the level's id.
    /// </summary>
    public Dictionary<int, LevelIcon> levelIcons = new Dictionary<int, LevelIcon>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        foreach (GameObject level in LevelList.instance.activeLevels)
        {
            levelIcons[level.GetComponent<LevelAttributes>().id] = level.GetComponent<LevelIcon>();
        }
    }
}

/*
 * Holds a level object's id, by which level icons are keyed.
 */
using UnityEngine;

public class LevelAttributes : MonoBehaviour
{
    public int id;
}

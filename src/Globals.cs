/*
 * Exposes its last awoken instance statically, with one curve field.
 */
using UnityEngine;

public class Globals : MonoBehaviour
{
    public static Globals instance;

    public AnimationCurve tvosMapMovementCurve;

    void Awake()
    {
        instance = this;
    }
}

/*
 * Debug helper that plays three sounds at this object's position through AudioManager when V, C or
 * X is pressed; those calls are still skipped while sound is off.
 */
using UnityEngine;

public class JukeBox : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.V))
        {
            AudioManager.instance.PlaySound3D(SoundEvents.patrolEnemyChangeDirection, transform.position);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            AudioManager.instance.PlaySound3D(SoundEvents.collectDot, transform.position);
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            AudioManager.instance.PlaySound3D(SoundEvents.unlockLevelFailDots, transform.position);
        }
    }
}

/*
 * Each Update measures the object's velocity from its position change over Time.deltaTime and
 * eases SmoothSpeed toward it; with smoothing 10 at 1/60 s, it closes a sixth of the gap per
 * frame.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player instance;

    /// <summary>
    /// How fast SmoothSpeed follows the measured velocity, per second.
    /// </summary>
    public float smoothing = 10;

    public Vector2 SmoothSpeed;
    private Vector2 lastPosition;

    void Awake()
    {
        instance = this;
        lastPosition = transform.position;
    }

    void Update()
    {
        Vector2 velocity = ((Vector2)transform.position - lastPosition) / Time.deltaTime;
        lastPosition = transform.position;
        SmoothSpeed = SmoothSpeed + (velocity - SmoothSpeed) * Mathf.Clamp01(Time.deltaTime * smoothing);
    }
}

using UnityEngine;

/// <summary>
/// Each frame, its sprite's alpha is the parent sprite's alpha times multiplicator.
/// </summary>
public class ParentTransparencyAdopter : MonoBehaviour
{
    public float multiplicator = 1;

    void Update()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        Color color = sprite.color;
        color.a = transform.parent.GetComponent<SpriteRenderer>().color.a * multiplicator;
        sprite.color = color;
    }
}

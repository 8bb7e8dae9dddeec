using UnityEngine;

/// <summary>
/// Moves the map by finger input; CurrentScroll is how far it has been moved.
/// </summary>
public abstract class MapDrag : MonoBehaviour
{
    public Vector2 CurrentScroll;

    public abstract bool IsBeingDragged();

    public abstract void FingerDown(Vector2 screenPosition, int idx);

    public abstract void FingerDrag(Vector2 screenPosition, int idx);

    public abstract void FingerUp(Vector2 screenPosition, int idx);
}

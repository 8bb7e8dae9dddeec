/*
 * Turns finger input into map scrolling: FingerDown stores the start point, each FingerDrag adds
 * the scaled movement to CurrentScroll, and FingerUp ends the drag.
 */
using UnityEngine;

public class TVOSDrag : MapDrag
{
    private Vector2 lastPosition;
    /// <summary>
    /// -1 means no finger is down.
    /// </summary>
    private int idx = -1;

    public override bool IsBeingDragged()
    {
        return idx != -1;
    }

    private Vector2 Normalize(Vector2 screenPos)
    {
        // Gives fractions of screen size, so (960, 540) on a 1920x1080 screen becomes (0.5, 0.5).
        return new Vector2(screenPos.x / Screen.width, screenPos.y / Screen.height);
    }

    public override void FingerDown(Vector2 screenPosition, int idx)
    {
        lastPosition = Normalize(screenPosition);
        this.idx = idx;
    }


    public override void FingerDrag(Vector2 screenPosition, int idx)
    {
        Vector2 curr = Normalize(screenPosition);
        Vector2 diff = curr - lastPosition;
        // The curve is sampled at speed in screen fractions per second, so a move of 0.01 over a
        // 0.02 s frame reads it at 0.5.
        diff *= Globals.instance.tvosMapMovementCurve.Evaluate(diff.magnitude/ Time.deltaTime);
        if (enabled)
        {
            CurrentScroll += diff;
        }
        // This is updated even while disabled, so a later drag step does not add the movement
        // skipped while disabled.
        lastPosition = curr;
        this.idx = idx;
    }

    public override void FingerUp(Vector2 screenPosition, int idx)
    {
        this.idx = -1;
    }
}

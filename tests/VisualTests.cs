/*
 * Checks visual effects on the built scene: the player glow's alpha and pulsing scale, and the
 * shadow renderer sharing the player's material. It also checks that the map's TVOSDrag turns
 * finger moves into scroll measured in screen fractions.
 */
using UnityEngine;
using Xunit;

public class VisualTests : SceneTest
{
    [Fact]
    public void GlowPulsesAndFadesAgainstGameTransparency()
    {
        GameObject glow = GameObject.Find("PlayerGlow");
        PlayerGlowEffect effect = glow.GetComponent<PlayerGlowEffect>();
        // Player alpha 0.8 with GameTransparency 0.25 gives the glow an alpha of 0.6 after two
        // frames.
        GameObject.Find("Player").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.8f);
        MainScript.instance.GameTransparency = 0.25f;
        Frames(2);

        Assert.Equal(0.6f, glow.GetComponent<SpriteRenderer>().color.a, 4);
        // The scale repeats every cycle because the curve is sampled at the fractional part of
        // time × speed.
        float scale = effect.scaleCurve.Evaluate(Time.time * effect.speed % 1);
        Assert.NotEqual(1, scale);
        Assert.Equal(scale, glow.transform.localScale.x, 4);
    }

    [Fact]
    public void ChildRendersWithItsParentsOwnMaterial()
    {
        SpriteRenderer parent = Find<SpriteRenderer>("Player");
        Assert.Same(parent.material, Find<SpriteRenderer>("PlayerShadow").sharedMaterial);
        Assert.Same(parent.material, parent.sharedMaterial);
    }

    [Fact]
    public void DragMovesScrollByScreenFractionUnlessDisabled()
    {
        TVOSDrag drag = Find<TVOSDrag>("Map");
        // Dragging a tenth of the screen width in one frame is a speed of 0.1 / deltaTime screen
        // fractions per second, the value the curve turns into a factor on the move.
        float factor = Globals.instance.tvosMapMovementCurve.Evaluate(0.1f / Time.deltaTime);

        drag.FingerDown(new Vector2(0, 0), 3);
        drag.FingerDrag(new Vector2(Screen.width / 10f, 0), 3);
        Assert.True(drag.IsBeingDragged());
        Assert.Equal(0.1f * factor, drag.CurrentScroll.x, 4);
        Assert.Equal(0, drag.CurrentScroll.y);

        // Neither the drag while disabled nor the enabled drag that follows it to the same point
        // changes the scroll, which stays where the first move left it.
        drag.enabled = false;
        drag.FingerDrag(new Vector2(Screen.width / 5f, 0), 3);
        drag.enabled = true;
        drag.FingerDrag(new Vector2(Screen.width / 5f, 0), 3);
        drag.FingerUp(new Vector2(Screen.width / 5f, 0), 3);
        Assert.Equal(0.1f * factor, drag.CurrentScroll.x, 4);
        Assert.False(drag.IsBeingDragged());
    }
}

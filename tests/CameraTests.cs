/*
 * Checks GameCamera's bounds and helpers for a 640-high view. It then checks that quakes started
 * on the camera move its origin within their size and leave it at zero once they end or run out.
 */
using UnityEngine;
using Xunit;

public class CameraTests : EngineTest
{
    [Fact]
    public void CameraReportsItsBoundsAndShakesWhileTimeRuns()
    {
        var camera = Camera();
        Assert.Equal(-320f, camera.Bottom);
        Assert.Equal(320f, camera.Top);
        Assert.Equal(640f, camera.Height);
        // x 479 is inside the view but 480 is not, so the right edge is exclusive.
        Assert.True(camera.InViewport(new Vector2(479, -320)));
        Assert.False(camera.InViewport(new Vector2(480, 0)));
        Assert.Equal(2f / 3f, camera.ScreenAspect);
        Assert.Equal(50f, camera.CorrectProportion(100), 4);

        var quake = new CameraEarthQuake(5);
        camera.StartQuake(quake);
        Frames(2);
        var pos = camera.Origin.Pos;
        Assert.InRange(pos.x, -5, 5);
        Assert.InRange(pos.y, -5, 5);
        Assert.NotEqual(Vector2.zero, pos);
        // Bottom follows the shaken origin and stays 320 below its y.
        Assert.Equal(pos.y - 320, camera.Bottom);

        quake.Active = false;
        Frames(2);
        Assert.Equal(Vector2.zero, camera.Origin.Pos);
    }

    [Fact]
    public void BlastQuakeRestsWhilePausedThenFadesOut()
    {
        var camera = Camera();
        camera.StartQuake(new CameraBlastQuake(0.5f, 10));
        TimeManager.Instance.SetPause(true);
        Frames(3);
        Assert.Equal(Vector2.zero, camera.Origin.Pos);

        TimeManager.Instance.SetPause(false);
        Frames(1);
        // 1.4143 is about √2, so the bound allows up to 8 on both axes at once.
        Assert.InRange(camera.Origin.Pos.magnitude, 0.001f, 8 * 1.4143f);
        Frames(7);
        // Eight unpaused frames, 0.8 s in all, outlast the 0.5 s blast.
        Assert.Equal(Vector2.zero, camera.Origin.Pos);
    }
}

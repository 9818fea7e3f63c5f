/*
 * Builds background objects as the editor would, inactive and with prototype sprites set through
 * UnityHost.SetField before activation, then runs frames and checks where the spawned sprites end
 * up. The first test checks how back and fire lines tile around the camera. The second checks a
 * tile scroller's spacing, its scrolling by GameSession.Instance.DuckSpeed, its colour and its
 * removal of tiles that leave the view. The third checks that moving to the next circle shows its
 * name, halves time and fades the back colour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BackgroundTests : EngineTest
{
    /// <summary>
    /// Sorting the position strings makes the comparison independent of the order FindObjectsOfType
    /// returns. The strings sort as text, so "(-200.0, …)" comes before "(100.0, …)".
    /// </summary>
    private static string[] Positions(GameObject[] objects)
    {
        return objects.Select(o => new Transform2D(o).GlobalPos.ToString()).OrderBy(p => p).ToArray();
    }

    [Fact]
    public void BackAndFireLinesTileAroundTheCamera()
    {
        Camera();
        GameSession.Instance.DuckSpeed = 100;
        var go = Inactive("Background");
        var background = go.AddComponent<BackgroundBehaviour>();
        UnityHost.SetField(background, "_backProto", Sprite(Child(go, "Back"), 960, 512));
        UnityHost.SetField(background, "_fireProto", Sprite(Child(go, "Fire"), 300, 400));
        go.SetActive(true);

        Frames(1);

        var sprites = Object.FindObjectsOfType<tk2dSprite>().Select(s => s.gameObject).ToArray();
        // The two back sprites are 512 apart (-330 + 512 = 182), the height of the 960×512
        // prototype, so they stack with no gap.
        Assert.Equal(new[] { "(0.0, -330.0)", "(0.0, 182.0)" }, Positions(sprites.Where(s => s.name.StartsWith("Back")).ToArray()));
        // The fire sprites form a 2×2 grid stepped by the prototype's size: x differs by 300
        // (-200, 100) and y by 400 (-390, 10).
        Assert.Equal(new[] { "(-200.0, -390.0)", "(-200.0, 10.0)", "(100.0, -390.0)", "(100.0, 10.0)" },
            Positions(sprites.Where(s => s.name.StartsWith("Fire")).ToArray()));
    }

    [Fact]
    public void TileScrollerFillsScrollsByTheDucksSpeedAndDropsSpritesBelowTheCamera()
    {
        Camera();
        GameSession.Instance.DuckSpeed = 0;
        var go = Inactive("Tiles");
        var scroller = go.AddComponent<BackgroundTileScroller>();
        // Only the hidden source is given. GetComponentsInChildren skips inactive objects, so the
        // list below holds just the spawned copies.
        UnityHost.SetField(scroller, "_sourceSprites", new[] { Hidden(Sprite(Child(go, "Tile"), 80, 100)) });
        UnityHost.SetField(scroller, "_minDistance", 50f);
        UnityHost.SetField(scroller, "_maxDistance", 50f);
        go.SetActive(true);

        Frames(1);
        var tiles = go.GetComponentsInChildren<tk2dSprite>().Select(s => s.gameObject).ToArray();
        // With min and max distance both 50 and a 100-high tile, each tile starts 150 above the
        // last: -270, -120, 30, 180, 330.
        Assert.Equal(new[] { -270f, -120f, 30f, 180f, 330f }, tiles.Select(t => t.transform.position.y));

        GameSession.Instance.DuckSpeed = 500;
        scroller.Color = new Color(1, 0, 0);
        Frames(1);
        var moved = go.GetComponentsInChildren<tk2dSprite>();
        // One 0.1 s frame at speed 500 moves every tile down 50, and the new Color reaches every
        // existing tile.
        Assert.Equal(new[] { -320f, -170f, -20f, 130f, 280f }, moved.Select(s => s.transform.position.y));
        Assert.All(moved, s => Assert.Equal(new Color(1, 0, 0), s.color));

        Frames(3);
        // Three more frames move the tiles down another 150. tiles[0] reaches -470, so its whole
        // 100-high sprite is under the camera bottom of -320, and it is destroyed. tiles[1], at
        // -320, is kept.
        Assert.False(tiles[0]);
        Assert.True(tiles[1]);
    }

    [Fact]
    public void EnteringACircleShowsItsNameSlowsTimeAndBlendsTheBackColour()
    {
        Camera();
        GameSession.Instance.DuckSpeed = 1000;
        var go = Inactive("BackColor");
        var colors = go.AddComponent<BackColorBehaviour>();
        var circle = Child(go, "Circle").AddComponent<CircleEnterScroller>();
        var title = Sprite(Child(circle.gameObject, "Title"), 400, 100);
        Child(title, "Text").AddComponent<tk2dTextMesh>();
        // The text mesh sits under the hidden source title. GetComponentInChildren skips inactive
        // objects, so the lookups below find only a shown copy.
        UnityHost.SetField(circle, "_sourceSprites", new[] { Hidden(title) });
        go.SetActive(true);
        Frames(1);
        var spawner = GameSession.Instance.MonsterSpawner;
        var from = spawner.BackColor;
        Assert.Equal(from, colors.BackColor);

        spawner.NextCircle();
        // NextCircle acts at once: before any frame runs, the copy's text is already the new
        // level's name and time runs at half speed.
        Assert.Equal(GameBalance.LevelNames[spawner.Index], circle.GetComponentInChildren<tk2dTextMesh>().text);
        Assert.Equal(0.5f, Time.timeScale);
        Frames(1);
        // After one frame the back colour is expected 5% of the way to the new circle's colour.
        // Only red and blue are compared, to four places.
        var blended = Color.Lerp(from, spawner.BackColor, 0.05f);
        Assert.Equal(blended.r, colors.BackColor.r, 4);
        Assert.Equal(blended.b, colors.BackColor.b, 4);

        Frames(20);
        // Twenty frames later the title copy is gone, time is back to normal and the colour has
        // reached the target.
        Assert.Null(circle.GetComponentInChildren<tk2dTextMesh>());
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(spawner.BackColor, colors.BackColor);
    }
}

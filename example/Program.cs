// The start: plays Unity's part for one scene. It builds the scene's prefab as a designer would in
// the editor (placeholder sprites with a size), registers it through the stand-in's host side,
// starts it with SceneDirector and runs three seconds of frames, printing a line a second.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Set so that ToString("F0") and the :F0 and :F3 formats in Print write a dot as the
        // decimal sign on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var scene = new GameObject("GameScene");
        // The root stays inactive while it is assembled and is then handed to UnityHost as an
        // asset; Print reads the object RunScene returns, not this one.
        scene.SetActive(false);

        var camera = Child(scene, "Camera");
        camera.AddComponent<Camera>();
        // Camera's viewport conversions look up the tk2dCamera on its own object, so both
        // components sit together here.
        camera.AddComponent<tk2dCamera>();
        camera.AddComponent<GameCamera>();

        var background = Child(scene, "Background").AddComponent<BackgroundBehaviour>();
        // SetField writes the behaviour's serialized field by name, in place of the editor's
        // inspector.
        UnityHost.SetField(background, "_backProto", Sprite(Child(background.gameObject, "Back"), 960, 512));
        UnityHost.SetField(background, "_fireProto", Sprite(Child(background.gameObject, "Fire"), 480, 400));

        var backColor = Child(scene, "BackColor");
        backColor.AddComponent<BackColorBehaviour>();
        var tiles = Child(backColor, "Tiles").AddComponent<BackgroundTileScroller>();
        // The source sprite is deactivated by Hidden before it is handed over as a one-element
        // array.
        UnityHost.SetField(tiles, "_sourceSprites", new[] { Hidden(Sprite(Child(tiles.gameObject, "Tile"), 200, 150)) });
        UnityHost.SetField(tiles, "_minDistance", 50f);
        UnityHost.SetField(tiles, "_maxDistance", 150f);
        var circle = Child(backColor, "CircleEnter").AddComponent<CircleEnterScroller>();
        var title = Sprite(Child(circle.gameObject, "Title"), 400, 100);
        // The title's Text child holds the tk2dTextMesh that Print reads under
        // CircleEnterScroller.
        Child(title, "Text").AddComponent<tk2dTextMesh>();
        UnityHost.SetField(circle, "_sourceSprites", new[] { Hidden(title) });

        var chain = Child(scene, "Chain").AddComponent<ChainBehaviour>();
        UnityHost.SetField(chain, "_linkProto", Sprite(Child(chain.gameObject, "Link"), 10, 20));
        UnityHost.SetField(chain, "_bottomRadius", 50f);
        UnityHost.SetField(chain, "_topRadius", 50f);
        UnityHost.SetField(chain, "_distance", 200f);
        UnityHost.SetField(chain, "_linkStep", 30f);
        UnityHost.SetField(chain, "_speed", 100f);

        var wheel = Child(scene, "Wheel").AddComponent<RotationBehaviour>();
        UnityHost.SetField(wheel, "_speed", 90f);

        UnityHost.AddAsset("GameScene", scene);
        var running = SceneDirector.Instance.RunScene("GameScene");

        // The duck's part, which these scripts do not hold.
        GameSession.Instance.DuckSpeed = 800;

        // 180 frames of 1/60 s make three seconds; frames 60, 120 and 180 print seconds 1, 2 and
        // 3.
        for (var frame = 1; frame <= 180; frame++)
        {
            UnityHost.RunFrame(1f / 60);
            // At frame 60 the circle moves from index 0 to 1 after that frame has run and before
            // the first Print, so no frame passes between the event and that line.
            if (frame == 60)
                GameSession.Instance.MonsterSpawner.NextCircle();
            if (frame % 60 == 0)
                Print(frame / 60, running);
        }
    }

    private static void Print(int second, GameObject scene)
    {
        var tiles = scene.GetComponentInChildren<BackgroundTileScroller>().GetComponentsInChildren<tk2dSprite>();
        var titles = scene.GetComponentInChildren<CircleEnterScroller>().GetComponentsInChildren<tk2dTextMesh>();
        // Child 0 of the chain is the Link prototype added in Main, so index 1 is the first child
        // added after it.
        var link = new Transform2D(scene.GetComponentInChildren<ChainBehaviour>().transform.GetChild(1).gameObject);
        Console.WriteLine(
            $"{second}s camera {tk2dCamera.Instance.ScreenExtents} tiles y [{string.Join(" ", tiles.Select(t => t.transform.position.y.ToString("F0")))}] " +
            $"back {scene.GetComponentInChildren<BackColorBehaviour>().BackColor} circle '{string.Join(",", titles.Select(t => t.text))}' " +
            $"link {link.Pos} {link.Angle:F0} wheel {scene.GetComponentInChildren<RotationBehaviour>().Origin.Angle:F0} timeScale {Time.timeScale:F3}");
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>Blank placeholder art: a sprite of the given size standing on its origin.</summary>
    private static GameObject Sprite(GameObject obj, float width, float height)
    {
        // Bounds centred at (0, height / 2) put the bottom edge on the origin: a 400 by 100 title
        // spans x -200 to 200 and y 0 to 100.
        obj.AddComponent<tk2dSprite>().definition = new tk2dSpriteDefinition(new Bounds(new Vector3(0, height / 2), new Vector3(width, height)));
        return obj;
    }

    private static GameObject Hidden(GameObject obj)
    {
        // Returns the same object so the call can wrap Sprite(...) inline.
        obj.SetActive(false);
        return obj;
    }
}

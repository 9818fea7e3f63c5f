using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in an empty scene with time at normal speed and no popup open. The helpers
/// build objects as a designer would in the editor; the frames are the stand-in's.
/// </summary>
public abstract class EngineTest
{
    static EngineTest()
    {
        // A new player: nothing saved by an earlier run.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    protected EngineTest()
    {
        UnityHost.UnloadScene();
        TimeManager.Instance.CancelAllScales();
        PopupManager.Instance.DestroyAll();
        PopupManager.Instance.Configure(null);
    }

    protected static void Frames(int count, float seconds = 0.1f)
    {
        for (var i = 0; i < count; i++)
            UnityHost.RunFrame(seconds);
    }

    /// <summary>Inactive, so that fields can be set before its behaviours awake.</summary>
    protected static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>Blank placeholder art: a sprite of the given size standing on its origin.</summary>
    protected static GameObject Sprite(GameObject go, float width, float height)
    {
        go.AddComponent<tk2dSprite>().definition =
            new tk2dSpriteDefinition(new Bounds(new Vector3(0, height / 2), new Vector3(width, height)));
        return go;
    }

    protected static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    protected static GameCamera Camera()
    {
        var go = new GameObject("Camera");
        go.AddComponent<UnityEngine.Camera>();
        go.AddComponent<tk2dCamera>();
        return go.AddComponent<GameCamera>();
    }

    protected static void Clip(string path)
    {
        UnityHost.AddAsset(path, new AudioClip { name = path });
    }

    protected static string Logged(System.Action action)
    {
        var console = System.Console.Out;
        var log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>The MessagePopup prefab: the popup with a title and a text mesh.</summary>
    protected static void RegisterMessagePopup()
    {
        var prefab = Sprite(Inactive("MessagePopup"), 300, 200);
        var popup = prefab.AddComponent<MessagePopup>();
        UnityHost.SetField(popup, "_title", Child(prefab, "Title").AddComponent<tk2dTextMesh>());
        UnityHost.SetField(popup, "_text", Child(prefab, "Text").AddComponent<tk2dTextMesh>());
        UnityHost.AddAsset("MessagePopup", prefab);
    }

    /// <summary>The title and text of the newest message popup.</summary>
    protected static string[] ShownMessage()
    {
        return Object.FindObjectsOfType<MessagePopup>().Last().GetComponentsInChildren<tk2dTextMesh>().Select(t => t.text).ToArray();
    }
}

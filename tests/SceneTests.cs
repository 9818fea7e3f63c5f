/*
 * Checks SceneDirector and PopupManager using prefabs registered in the constructor.
 * RecordingScene logs transition callbacks into a static list, and SlowTransition keeps a
 * transition running for three director updates. RecordingConfig supplies fixed popup depths and
 * screen geometry and logs the first-open and last-close hooks. Destruction is checked only after
 * a frame has run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RecordingScene : SceneBehaviour
{
    /// <summary>
    /// The list is static so that every scene instance writes to the same one. The test constructor
    /// clears it before each test.
    /// </summary>
    public static readonly List<string> Log = new List<string>();

    public override void OnTransitionCompleted() { Log.Add(name + " ready"); }

    public override void OnStartFadeOut() { Log.Add(name + " fades"); }
}

public class ClosablePopup : BasePopup
{
    /// <summary>
    /// Exposes the protected Close so a test can close the popup from outside.
    /// </summary>
    public void Ok() { Close(); }
}

public class SceneTests : EngineTest
{
    private class SlowTransition : ISceneTransition
    {
        private int _frames;

        /// <summary>
        /// Each transition lasts three Update calls, whatever scenes are passed in.
        /// </summary>
        public void StartTranslate(GameObject prevScene, GameObject currentScene) { _frames = 3; }
        public bool IsActive() { return _frames > 0; }
        public void Update() { _frames--; }
        public void Stop() { _frames = 0; }
    }

    private class RecordingConfig : IPopupConfig
    {
        public readonly List<string> Log = new List<string>();

        /// <summary>
        /// Popups start at depth 10, and each later one is 2 nearer. The screen centre is (100, 50)
        /// and its size is (200, 100).
        /// </summary>
        public float StartDepth() { return 10; }
        public float PopupDepthStep() { return 2; }
        public Vector2 ScreenCenter() { return new Vector2(100, 50); }
        public Vector2 ScreenSize() { return new Vector2(200, 100); }
        public GameObject CreateWindowBack() { return new GameObject("Back"); }
        public void OnActivate() { Log.Add("activate"); }
        public void OnDeactivate() { Log.Add("deactivate"); }
    }

    public SceneTests()
    {
        RecordingScene.Log.Clear();
        foreach (var name in new[] { "SceneA", "SceneB" })
        {
            var prefab = Inactive(name);
            prefab.AddComponent<RecordingScene>();
            UnityHost.AddAsset(name, prefab);
        }
        var popup = Inactive("Popup");
        // The body's bounds centre sits 10 above its origin, so the -10 offset centres the sprite
        // on the popup's origin.
        Sprite(Child(popup, "Body"), 40, 20).transform.localPosition = new Vector3(0, -10, 0);
        popup.AddComponent<ClosablePopup>();
        UnityHost.AddAsset("Popup", popup);
    }

    [Fact]
    public void DirectorRunsScenesFromPrefabsWithTheDefaultTransition()
    {
        // RunScene returns an instance that is already active.
        var a = SceneDirector.Instance.RunScene("SceneA");
        Assert.True(a.activeSelf);
        var b = SceneDirector.Instance.RunScene("SceneB");
        Frames(1);

        // Instance names end in "(Clone)". A finishes its transition, then fades as B arrives,
        // then B completes its own.
        Assert.Equal(new[] { "SceneA(Clone) ready", "SceneA(Clone) fades", "SceneB(Clone) ready" }, RecordingScene.Log);
        Assert.False(a);
        Assert.Same(b, SceneDirector.Instance.CurrentScene);

        // A null name runs no scene and returns null, yet the current scene is still removed after
        // a frame.
        Assert.Null(SceneDirector.Instance.RunScene(null));
        Frames(1);
        Assert.False(b);
    }

    [Fact]
    public void TransitionLastingSeveralFramesEndsThroughTheDirectorsUpdate()
    {
        SceneDirector.Instance.SceneTransition = new SlowTransition();
        SceneDirector.Instance.RunScene("SceneA");
        Frames(2);
        // After two of the three updates the transition is still running, and no scene has been
        // told it is ready.
        Assert.True(SceneDirector.Instance.IsTransition);
        Assert.Empty(RecordingScene.Log);

        Frames(1);
        Assert.Equal(new[] { "SceneA(Clone) ready" }, RecordingScene.Log);
        SceneDirector.Instance.SceneTransition = null;
        // Clearing the transition falls back to a new DefaultSceneTransition.
        Assert.IsType<DefaultSceneTransition>(SceneDirector.Instance.SceneTransition);
    }

    [Fact]
    public void PopupOpensCentredAndClosesItself()
    {
        var popup = PopupManager.Instance.OpenPopup("Popup");
        Assert.True(PopupManager.Instance.IsActive);
        // With no config, the popup sits at the origin at depth -1.
        Assert.Equal(new Vector3(0, 0, -1), popup.transform.position);

        popup.GetComponent<ClosablePopup>().Ok();
        Frames(1);
        Assert.False(PopupManager.Instance.IsActive);
        Assert.False(popup);
        // Closing also removes the BoxCollider that was made for the popup.
        Assert.Empty(Object.FindObjectsOfType<BoxCollider>());
    }

    [Fact]
    public void PopupsStackInFrontWithColliderAndBackdropAndHooksOnFirstAndLast()
    {
        var config = new RecordingConfig();
        PopupManager.Instance.Configure(config);
        var first = PopupManager.Instance.OpenPopup("Popup");
        var second = PopupManager.Instance.OpenPopup("Popup");

        // The first popup, at z 8, is one step in front of the start depth of 10, and the second,
        // at 6, is one step further.
        Assert.Equal(new Vector3(100, 50, 8), first.transform.position);
        Assert.Equal(6f, second.transform.position.z);
        var collider = Object.FindObjectsOfType<BoxCollider>()[0];
        // Only one collider exists. It is 1.5 times the 200×100 screen size, placed at the first
        // popup and offset 1 behind it.
        Assert.Equal(new Vector3(300, 150, 0), collider.size);
        Assert.Equal(new Vector3(0, 0, 1), collider.center);
        Assert.Equal(first.transform.position, collider.transform.position);
        var backs = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Back").Select(t => t.position);
        // Each popup gets a backdrop at its centre, one unit behind it: z 9 for the first and 7
        // for the second.
        Assert.Equal(new[] { new Vector3(100, 50, 9), new Vector3(100, 50, 7) }, backs);

        PopupManager.Instance.ClosePopup(first);
        // OnActivate ran once, for the first open. Closing one of two popups does not deactivate.
        Assert.Equal(new[] { "activate" }, config.Log);
        PopupManager.Instance.ClosePopup(second);
        Assert.Equal(new[] { "activate", "deactivate" }, config.Log);

        PopupManager.Instance.OpenPopup("Popup");
        PopupManager.Instance.OpenPopup("Popup");
        PopupManager.Instance.DestroyAll();
        Frames(1);
        // DestroyAll also runs the last-close hook, and the popups are gone after a frame.
        Assert.Equal(new[] { "activate", "deactivate", "activate", "deactivate" }, config.Log);
        Assert.Empty(Object.FindObjectsOfType<ClosablePopup>());
    }

    [Fact]
    public void MessagePopupShowsItsTitleAndText()
    {
        RegisterMessagePopup();
        MessagePopup.ShowInfo("Billing", "Done");
        Assert.Equal(new[] { "Billing", "Done" }, ShownMessage());
    }
}

/*
 * Swaps scenes as a singleton. RunScene instantiates a prefab from Resources and hands the old and
 * new roots to the current ISceneTransition. Update, driven every frame by TaskManager, advances a
 * running transition; once it ends, Update unloads unused assets and notifies the new scene.
 */
using UnityEngine;

public class SceneDirector : ITimeAction
{
    private static SceneDirector _instance;

    private GameObject _currentScene;
    private ISceneTransition _sceneTransition;

    private SceneDirector()
    {
        _sceneTransition = new DefaultSceneTransition();

        // Registering here gives the director per-frame updates; IsActive always returns true, so
        // TaskManager never drops it.
        TaskManager.Instance.AddAction(this);
    }

    public static SceneDirector Instance
    {
        get { return _instance ?? (_instance = new SceneDirector()); }
    }

    public ISceneTransition SceneTransition
    {
        get { return _sceneTransition; }
        // Setting null restores the instant DefaultSceneTransition, so _sceneTransition is never
        // null.
        set { _sceneTransition = value ?? new DefaultSceneTransition(); }
    }

    public bool IsTransition
    {
        get { return _sceneTransition.IsActive(); }
    }

    public GameObject CurrentScene
    {
        get { return _currentScene; }
    }

    public GameObject RunScene(string prefabName)
    {
        Debug.Log("starting scene: " + prefabName);

        SoundManager.Instance.StopLoopSounds();

        if (_sceneTransition.IsActive())
        {
            _sceneTransition.Stop();
        }


        var prevScene = _currentScene;

        // A null or empty prefabName leaves no current scene, but the previous scene is still
        // passed to the transition.
        _currentScene = null;
        
        if (!string.IsNullOrEmpty(prefabName))
        {
            _currentScene = (GameObject) Object.Instantiate(Resources.Load(prefabName));
            _currentScene.SetActive(true);
        }

        _sceneTransition.StartTranslate(prevScene, _currentScene);

        return _currentScene;
    }

    public void Update(float deltaTime)
    {
        if (_sceneTransition.IsActive())
        {
            _sceneTransition.Update();

            // This branch is reached only on the frame a transition goes from active to inactive.
            if (!_sceneTransition.IsActive())
            {
                // destroy unused scene assets
                Resources.UnloadUnusedAssets();

                // scene has finished transition
                if (_currentScene)
                {
                    var fadeObjs = _currentScene.GetComponentsInChildren<SceneBehaviour>();
                    foreach (var b in fadeObjs)
                    {
                        b.OnTransitionCompleted();
                    }
                }
            }
        }
    }

    public bool IsActive()
    {
        return true;
    }
}

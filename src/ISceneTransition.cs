using UnityEngine;

/// <summary>
/// How SceneDirector moves from one scene to the next. While IsActive, the director calls Update
/// every frame; when it turns inactive, the new scene is told the transition is complete.
/// </summary>
public interface ISceneTransition
{
    void StartTranslate(GameObject prevScene, GameObject currentScene);

    bool IsActive();

    void Update();

    void Stop();
}

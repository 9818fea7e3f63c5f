using UnityEngine;


/// <summary>
/// Common abstract base for all game scenes. Don't inherit from
/// MonoBehaviour directly.
/// </summary>
public abstract class SceneBehaviour : BaseBehaviour
{
    /// <summary>
    /// Global method in scene, which is called after scene appears and everything is ready for gameplay.
    /// </summary>
    public abstract void OnTransitionCompleted();

    /// <summary>
    /// Global scene lifecycle method, which is called when new scene starts preparation and the scene is on
    /// the top of scene stack.
    /// </summary>
    public abstract void OnStartFadeOut();
}

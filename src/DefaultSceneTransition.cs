/*
 * Switches scenes at once: StartTranslate notifies and destroys the previous scene and notifies
 * the new one. IsActive is always false, so no per-frame update is needed.
 */
using UnityEngine;

public class DefaultSceneTransition : ISceneTransition 
{
    public void StartTranslate(GameObject prevScene, GameObject currentScene)
    {
        if (prevScene)
        {
            var sb = prevScene.GetComponent<SceneBehaviour>();
            if (sb != null)
                sb.OnStartFadeOut();

            Object.Destroy(prevScene);
        }

        if (currentScene)
        {
            // Only the SceneBehaviour on the scene root itself is notified here.
            var sb = currentScene.GetComponent<SceneBehaviour>();
            if (sb != null)
                sb.OnTransitionCompleted();
        }
    }

    public bool IsActive()
    {
        return false;
    }

    public void Update()
    {
    }

    public void Stop()
    {
    }
}

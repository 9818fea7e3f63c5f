/*
 * Provides two timers for UI: CallLater runs deferred calls in parallel on unscaled time, and
 * EnqueueCall runs them one after another on scaled time. Awake also binds child camera anchors.
 */
using System;

using UnityEngine;

public class BaseUIBehaviour : BaseBehaviour
{
    readonly TimeActions _actions = new TimeActions(true);
    readonly TimeActionsQueue _actionsQueue = new TimeActionsQueue();

    public void CallLater(float time, Action action)
    {
        _actions.AddAction(new TimeActionDeferred(time, action));
    }

    public void EnqueueCall(float time, Action action)
    {
        _actionsQueue.AddAction(new TimeActionDeferred(time, action));
    }

    protected override void Awake()
    {
        base.Awake();

        PrepareAnchors(this);
    }

    protected override void Update()
    {
        _actions.Update();
        _actionsQueue.Update(Time.deltaTime);
    }




    /// <summary>
    /// Binds every tk2dCameraAnchor under b to the Camera of the first tk2dCamera found; when the
    /// scene has no tk2dCamera, the anchors are left unchanged.
    /// </summary>
    public static void PrepareAnchors(MonoBehaviour b)
    {
        var cameras = FindObjectsOfType<tk2dCamera>();
        if (cameras.Length > 0)
        {
            var cam = cameras[0];
            var anchors = b.GetComponentsInChildren<tk2dCameraAnchor>();
            foreach (var a in anchors)
            {
                a.AnchorCamera = cam.GetComponent<Camera>();
            }
        }
    }
}

/*
 * Supplies fallback popup settings: depths start at 0 and step by 1, screen center and size are
 * zero vectors, no window background is created, and the activation hooks do nothing.
 */
using UnityEngine;

public class DefaultPopupConfig : IPopupConfig
{
    public float StartDepth()
    {
        return 0;
    }

    public float PopupDepthStep()
    {
        return 1;
    }

    public Vector2 ScreenCenter()
    {
        return default(Vector2);
    }

    public Vector2 ScreenSize()
    {
        return default(Vector2);
    }

    public GameObject CreateWindowBack()
    {
        return null;
    }

    public void OnActivate()
    {
    }

    public void OnDeactivate()
    {
    }
}

using UnityEngine;

/// <summary>
/// Placement and hooks that PopupManager applies to every popup it opens.
/// </summary>
public interface IPopupConfig
{
    float StartDepth();

    float PopupDepthStep();

    Vector2 ScreenCenter();

    Vector2 ScreenSize();

    /// <summary>
    /// The modal backdrop placed behind a popup, or null for none.
    /// </summary>
    GameObject CreateWindowBack();

    void OnActivate();

    void OnDeactivate();
}

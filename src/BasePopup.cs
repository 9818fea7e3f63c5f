using UnityEngine;

/// <summary>
/// Base class for all popups (Controllers) in MVC pattern.
/// </summary>
public class BasePopup : BaseUIBehaviour
{
    protected readonly TimeActionsQueue ActionsQueue = new TimeActionsQueue();

    protected override void Update()
    {
        base.Update();
        // Popup sequences use unscaled time, so they keep running while the game is paused.
        ActionsQueue.Update(Time.unscaledDeltaTime);
    }

    /// <summary>
    /// Closes current popup
    /// </summary>
    protected virtual void Close()
    {
        PopupManager.Instance.ClosePopup(TheObject);
    }
}

using UnityEngine;

/// <summary>
/// A popup with a title and a text, opened from the "MessagePopup" prefab.
/// </summary>
public class MessagePopup : BasePopup
{
    [SerializeField] private tk2dTextMesh _title;
    [SerializeField] private tk2dTextMesh _text;

    public static void ShowInfo(string title, string text)
    {
        var popup = PopupManager.Instance.OpenPopup("MessagePopup").GetComponent<MessagePopup>();
        popup._title.text = title;
        popup._text.text = text;
    }
}

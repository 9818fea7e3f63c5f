// Stand-in for 2D Toolkit's camera and anchors (tk2d), an engine plug-in no registry serves.
// Not its code: a plain replacement where one unit is one pixel of the native resolution.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    public float nativeResolutionWidth = 960;
    public float nativeResolutionHeight = 640;

    /// <summary>The camera awoken last.</summary>
    public static tk2dCamera Instance { get; private set; }

    /// <summary>The world rect it shows: its native size, centred on its position.</summary>
    public Rect ScreenExtents
    {
        get
        {
            var p = transform.position;
            return new Rect(p.x - nativeResolutionWidth / 2, p.y - nativeResolutionHeight / 2, nativeResolutionWidth, nativeResolutionHeight);
        }
    }

    public Camera ScreenCamera { get { return GetComponent<Camera>(); } }

    private void Awake() { Instance = this; }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }
}

public class tk2dCameraAnchor : MonoBehaviour
{
    public Camera AnchorCamera;
}

/*
 * Each frame, moves the object's Origin position smoothly toward the mouse cursor, mapped from
 * screen to viewport to world space through the game's 2D screen camera.
 */
using UnityEngine;


public class AccelMovementTest : BaseBehaviour
{
    private Vector3 _vel = Vector3.zero; 


    protected override void Update()
    {
        base.Update();

        var cam = GameCamera.Instance.Camera2D.ScreenCamera;

        var mousePosView = Input.mousePosition;
        var mousePosIso = cam.ViewportToWorldPoint(cam.ScreenToViewportPoint(mousePosView));

        Origin.Pos = Vector3.SmoothDamp(Origin.Pos, mousePosIso, ref _vel, 0.1f, 500);
    }
}

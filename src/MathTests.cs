/*
 * Logs 36 angles, 0 to 350 in steps of 10, each with the result of passing it through
 * MathUtils.AngleToDir and then DirToAngle.
 */
using UnityEngine;


public class MathTests : BaseBehaviour
{

    protected override void Awake()
    {
        base.Awake();

        for (var angle = 0f; angle < 360f; angle += 10f)
        {
            var dir = MathUtils.AngleToDir(angle);
            var a = MathUtils.DirToAngle(dir);

            Log.Info(angle + " dir: " + dir + "   angle: " + a);
        }
    }
}

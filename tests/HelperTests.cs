/*
 * Checks small shared helpers. These cover anchoring UI to the tk2d camera, the GameObject cloning
 * variants, child lookup and deferred destruction, and collider and rect maths. They also cover a
 * 2D array, time formatting, the state holder's enter and exit order, sprite size, animator
 * position, the angle round trip logged by MathTests, and AccelMovementTest following the mouse.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : EngineTest
{
    /// <summary>
    /// Writes each enter and exit into one list shared by the states of a test, so the order of
    /// calls can be asserted.
    /// </summary>
    private class State : IState
    {
        private readonly string _name;
        private readonly System.Collections.Generic.List<string> _log;

        public State(string name, System.Collections.Generic.List<string> log) { _name = name; _log = log; }
        public void Enter() { _log.Add("enter " + _name); }
        public void Exit() { _log.Add("exit " + _name); }
    }

    [Fact]
    public void UiBehaviourPointsItsAnchorsAtTheTk2dCamera()
    {
        var ui = Inactive("UI");
        var anchor = Child(ui, "Anchor").AddComponent<tk2dCameraAnchor>();
        ui.AddComponent<BaseUIBehaviour>();
        ui.SetActive(true);
        // There is no camera in the scene at awake, so the anchor is left without one.
        Assert.Null(anchor.AnchorCamera);

        var camera = Camera();
        // Calling PrepareAnchors again, once a camera exists, assigns that camera's
        // UnityEngine.Camera.
        BaseUIBehaviour.PrepareAnchors(ui.GetComponent<BaseUIBehaviour>());
        Assert.Same(camera.GetComponent<UnityEngine.Camera>(), anchor.AnchorCamera);
    }

    [Fact]
    public void ClonesKeepWhatTheirNamesSay()
    {
        var parent = new GameObject("Parent");
        var proto = Child(parent, "Proto");
        // The parent at x 10 with scale 2 puts proto's local x of 5 at world x 20.
        parent.transform.position = new Vector3(10, 0, 0);
        parent.transform.localScale = new Vector3(2, 2, 1);
        proto.transform.localPosition = new Vector3(5, 0, 0);
        proto.transform.eulerAngles = new Vector3(0, 0, 30);

        // CloneWithPos gives an unparented copy at proto's world position and rotation.
        var withPos = UGameObject.CloneWithPos(proto);
        Assert.Null(withPos.transform.parent);
        Assert.Equal(new Vector3(20, 0, 0), withPos.transform.position);
        Assert.Equal(30f, withPos.transform.eulerAngles.z, 3);
        // CloneWithScale's copy gets the local scale (2, 2, 1), which is the scale proto inherits
        // in the world.
        Assert.Equal(new Vector3(2, 2, 1), UGameObject.CloneWithScale(proto).transform.localScale);
        var inParent = UGameObject.CloneInParent(proto);
        Assert.Same(parent.transform, inParent.transform.parent);
        Assert.Equal(new Vector3(20, 0, 0), inParent.transform.position);
        // CloneInParentWithPos copies proto's local position, while InstantiateInParent leaves the
        // copy at the parent's origin.
        Assert.Equal(new Vector3(5, 0, 0), UGameObject.CloneInParentWithPos(proto).transform.localPosition);
        Assert.Equal(new Vector3(0, 0, 0), UGameObject.InstantiateInParent(proto, parent.transform).transform.localPosition);

        Assert.Same(proto.transform, UGameObject.FindChild(parent.transform, "Proto"));
        Assert.Null(UGameObject.FindChild(parent.transform, "Missing"));

        UnityHost.AddAsset("Rock", Inactive("Rock"));
        var rock = UGameObject.Instantiate("Rock", new Vector3(1, 2, 0), 90);
        // The "Rock" asset is inactive, but the instance comes out active and turned to the given
        // 90 degrees.
        Assert.True(rock.activeSelf);
        Assert.Equal(90f, new Transform2D(rock).Angle, 3);

        UTransform.DestroyChildren(parent.transform);
        // The four children are proto and the three copies made in the parent. Destroy takes
        // effect only at the end of a frame, so they remain until a frame runs.
        Assert.Equal(4, parent.transform.childCount);
        Frames(1);
        Assert.Equal(0, parent.transform.childCount);
    }

    [Fact]
    public void RectsAndCollidersComputeWorldRects()
    {
        var box = new GameObject("Box");
        var collider = box.AddComponent<BoxCollider2D>();
        collider.offset = new Vector2(2, 0);
        collider.size = new Vector2(4, 4);
        box.transform.position = new Vector3(10, 0, 0);

        // The offset of 2 puts the box centre at x 12, so the 4×4 rect spans 10 to 14 in x and -2
        // to 2 in y.
        Assert.Equal(new Rect(10, -2, 4, 4), new BoxColliderRect(box).ComputeRect());
        box.transform.localScale = new Vector3(-1, 1, 1);
        var rect = new BoxColliderRect(box).ComputeRect();
        // Mirroring with scale x -1 mirrors the offset too, giving centre 8 and a rect starting at
        // 6.
        Assert.Equal(new Rect(6, -2, 4, 4), rect);
        // DebugDraw draws one line per side of the rect.
        Assert.Equal(4, Logged(() => new BoxColliderRect(box).DebugDraw()).Split('\n').Count(l => l.StartsWith("DrawLine")));

        // (6, -2, 4, 4) and (8, -1, 10, 10) overlap in x from 8 to 10 and in y from -1 to 2.
        Assert.Equal(new Rect(8, -1, 2, 3), URect.Intersection(rect, new Rect(8, -1, 10, 10)));
        // Rects that don't meet give an intersection with a negative width.
        Assert.True(URect.Intersection(rect, new Rect(20, 0, 1, 1)).width < 0);
    }

    [Fact]
    public void SmallHelpersDoWhatTheirCallersNeed()
    {
        var grid = new Array2D<string>(3, 2);
        // (2, 1) is the last cell of a 3×2 grid.
        grid.SetCell(2, 1, "corner");
        Assert.Equal("corner", grid.GetCell(2, 1));

        // 125.7 s is 2 min 5 s, with the fraction dropped. 3660 s stays as 61 minutes and is not
        // wrapped into hours.
        Assert.Equal("02:05", UDate.TimeFormat(125.7f));
        Assert.Equal("61:00", UDate.TimeFormat(3660));

        var log = new System.Collections.Generic.List<string>();
        var holder = new StateHolder<State>();
        holder.SetState(new State("a", log));
        holder.SetState(new State("b", log));
        holder.SetState(null);
        // Each SetState exits the old state before entering the new one, and null only exits the
        // last.
        Assert.Equal(new[] { "enter a", "exit a", "enter b", "exit b" }, log);

        var sprite = Sprite(new GameObject("Sprite"), 100, 50).GetComponent<tk2dSprite>();
        sprite.scale = new Vector3(2, -1, 1);
        // The size is the definition's 100×50 times the scale, with the sign kept: (200, -50).
        Assert.Equal(new Vector2(200, -50), USprite.GetSize(sprite));

        var animator = new GameObject("Walker").AddComponent<tk2dSpriteAnimator>();
        animator.clips = new[] { new tk2dSpriteAnimationClip { name = "walk", fps = 10, frames = new tk2dSpriteAnimationFrame[8] } };
        animator.Play("walk");
        Frames(15);
        // Fifteen 0.1 s frames at 10 fps make 15 animation frames. Looping over 8 frames, 15 mod 8
        // gives frame 7, which is position 7/8.
        Assert.Equal(7f, tk2dAnimatorUtils.GetCurrentFrame(animator), 3);
        Assert.Equal(7f / 8, tk2dAnimatorUtils.GetCurrentPos(animator), 3);
    }

    [Fact]
    public void MathTestsLogTheAngleRoundTrip()
    {
        var lines = Logged(() => new GameObject("Math").AddComponent<MathTests>()).Split('\n').Where(l => l.Contains(" dir: ")).ToArray();

        Assert.Equal(36, lines.Length);
        foreach (var line in lines)
        {
            var angle = float.Parse(line.Substring(0, line.IndexOf(' ')), System.Globalization.CultureInfo.InvariantCulture);
            var back = float.Parse(line.Substring(line.LastIndexOf(' ') + 1), System.Globalization.CultureInfo.InvariantCulture);
            // Adding 360 and 0.01 before the last modulo turns a difference just under 0 into
            // about 0.01 instead of 359.99. Near-zero differences in either direction then compare
            // as 0.
            Assert.Equal(0, ((angle - back) % 360 + 360 + 0.01f) % 360, 1);
        }
    }

    [Fact]
    public void AccelMovementFollowsTheMouse()
    {
        Camera();
        var follower = new GameObject("Follower").AddComponent<AccelMovementTest>();
        Input.mousePosition = new Vector3(960, 640, 0);

        Frames(10);
        // After ten frames the follower is only partway to its target.
        Assert.InRange(follower.Origin.Pos.magnitude, 100, 500);
        Frames(30);
        // After 40 frames in all, it has settled on (480, 320) for the mouse at (960, 640).
        Assert.Equal(480f, follower.Origin.Pos.x, 1);
        Assert.Equal(320f, follower.Origin.Pos.y, 1);
    }
}

/*
 * Drives game behaviours through the stub engine's frames and checks the results. A paused
 * TimeManager must hold a duck's animation queue, its timers and a falling bonus still, while
 * destruction still happens at the end of the frame. Objects are often built inactive, so that
 * serialized fields can be set through UnityHost.SetField before SetActive(true) runs Awake.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ActorTests : EngineTest
{
    /// <summary>
    /// OnCatch resets the remaining time to 1 and UpdateTime subtracts the elapsed time. A catch
    /// followed by 1.5 seconds therefore leaves -0.5, and the bonus is inactive.
    /// </summary>
    private class TimedBonus : ITimeBonusPolicy
    {
        private float _left;

        public TimedBonus(string id) { Id = id; }

        public string Id { get; private set; }
        public bool Active { get { return _left > 0; } }
        public int Catches;

        public void OnCatch(DuckBehaviour duck) { Catches++; _left = 1; }
        public void UpdateTime(float deltaTime) { _left -= deltaTime; }
    }

    /// <summary>
    /// A clip played at 10 fps that stops after its last frame. With 2 frames, frames 0 and 1 are
    /// entered at about 0 and 0.1 seconds, and AnimationCompleted fires once clip time reaches
    /// about 0.2.
    /// </summary>
    private static tk2dSpriteAnimationClip Once(string name, int frames)
    {
        return new tk2dSpriteAnimationClip
        {
            name = name, fps = 10, wrapMode = tk2dSpriteAnimationClip.WrapMode.Once,
            frames = Enumerable.Range(0, frames).Select(i => new tk2dSpriteAnimationFrame()).ToArray()
        };
    }

    [Fact]
    public void ActorRunsItsAnimationQueueAndTimersOnlyWhileNotPaused()
    {
        var go = Inactive("Duck");
        var animator = go.AddComponent<tk2dSpriteAnimator>();
        animator.clips = new[] { Once("jump", 2), Once("land", 1) };
        var duck = go.AddComponent<DuckBehaviour>();
        // Both components were added while the object was inactive, so their Awake runs only now,
        // in the order they were added.
        go.SetActive(true);
        var log = new List<string>();
        duck.TimeActions.AddAction(new TimeActionDeferred(0.55f, () => log.Add("timer")));
        duck.AnimQueue.Add("jump", () => log.Add("jumped"));
        duck.AnimQueue.Add("land", () => log.Add("landed"));

        // Paused frames must advance neither the queue nor the 0.55-second timer. Once play
        // resumes, both clip callbacks are expected before the timer's.
        TimeManager.Instance.SetPause(true);
        Frames(5);
        Assert.Empty(log);
        TimeManager.Instance.SetPause(false);
        Frames(8);

        Assert.Equal(new[] { "jumped", "landed", "timer" }, log);
    }

    [Fact]
    public void BonusFallsUntilBelowTheCameraAndGoesWhenCaught()
    {
        Camera();
        var bonus = new GameObject("Bonus").AddComponent<BaseBonusBehaviour>();
        var caught = new GameObject("Caught").AddComponent<BaseBonusBehaviour>();
        Assert.Equal(-20f, bonus.Origin.Depth);
        Frames(2);
        Assert.Equal(-15f, bonus.Origin.GlobalPos.y, 3);

        // After one paused frame, Catch must have left the bonus destroyed, since the host empties
        // its destroy queue on every frame. The other bonus must not have moved.
        caught.Catch(null);
        TimeManager.Instance.SetPause(true);
        Frames(1);
        Assert.False(caught);
        Assert.Equal(-15f, bonus.Origin.GlobalPos.y, 3);
        TimeManager.Instance.SetPause(false);

        Frames(20);
        Assert.False(bonus);
    }

    [Fact]
    public void BonusCollectionCatchesRepeatsExpiresAndRemoves()
    {
        var bonuses = new BonusCollection();
        var collected = new List<string>();
        var completed = new List<string>();
        bonuses.BonusCollectedHandlers += b => collected.Add(b.Id);
        bonuses.BonusCompletedHandlers += b => completed.Add(b.Id + (bonuses.IsPresent(b.Id) ? " present" : ""));
        var shield = new TimedBonus("shield");
        var again = new TimedBonus("shield");

        // A second bonus whose Id is already present is expected to count as another catch of the
        // first. It stays uncaught itself and is kept out of the collected list.
        bonuses.CollectBonus(shield, null);
        bonuses.CollectBonus(again, null);
        bonuses.CollectBonus(new TimedBonus("magnet"), null);
        Assert.Equal(2, shield.Catches);
        Assert.Equal(0, again.Catches);
        Assert.Equal(new[] { "shield", "magnet" }, collected);

        // Two seconds run while paused must not use up the shield's one second. The 1.5 unpaused
        // seconds that follow must.
        TimeManager.Instance.SetPause(true);
        UnityHost.RunFrame(2);
        bonuses.UpdateTime();
        TimeManager.Instance.SetPause(false);
        Assert.True(bonuses.IsPresent("shield"));

        // RemoveBonus reports whether the Id was present and also fires BonusCompletedHandlers. No
        // entry ends in " present", so both handlers ran after their bonus had left the
        // collection.
        Assert.True(bonuses.RemoveBonus("magnet"));
        Assert.False(bonuses.RemoveBonus("magnet"));
        UnityHost.RunFrame(1.5f);
        bonuses.UpdateTime();
        Assert.False(bonuses.IsPresent("shield"));
        Assert.Equal(new[] { "magnet", "shield" }, completed);
    }

    [Fact]
    public void ChainLinksRunAlongTheBeltFacingOutward()
    {
        var go = Inactive("Chain");
        var chain = go.AddComponent<ChainBehaviour>();
        UnityHost.SetField(chain, "_linkProto", Sprite(Child(go, "Link"), 10, 20));
        UnityHost.SetField(chain, "_bottomRadius", 50f);
        UnityHost.SetField(chain, "_topRadius", 50f);
        UnityHost.SetField(chain, "_distance", 200f);
        UnityHost.SetField(chain, "_linkStep", 30f);
        UnityHost.SetField(chain, "_speed", 70f);
        go.SetActive(true);
        var links = go.GetComponentsInChildren<tk2dSprite>().Select(s => new Transform2D(s.gameObject)).ToArray();
        // The belt is two half circles of radius 50 whose centres are 200 apart. Its length is
        // 2·π·50 + 2·200 ≈ 714.2, which is 23.8 steps of 30. The test expects 23 links, with the
        // first at (50, 0).
        Assert.Equal(23, links.Length);
        var start = links[0].Pos;
        Assert.Equal(50f, start.x, 3);
        Assert.Equal(0f, start.y, 3);

        for (var step = 0; step < 4; step++)
        {
            foreach (var link in links)
            {
                var p = link.Pos;
                // Outward: from the nearer circle's centre on the arcs, sideways on the straight sides.
                var outward = p.y < 0 ? p / 50 : p.y > 200 ? (p - new Vector2(0, 200)) / 50 : new Vector2(p.x / 50, 0);
                Assert.Equal(1f, outward.magnitude, 3);
                var up = MathUtils.AngleToDir(link.Angle);
                Assert.Equal(outward.x, up.x, 3);
                Assert.Equal(outward.y, up.y, 3);
            }
            Frames(1);
        }
        Assert.NotEqual(start, links[0].Pos);
    }

    [Fact]
    public void DecorationsTurnAndResize()
    {
        var rotation = Inactive("Wheel").AddComponent<RotationBehaviour>();
        UnityHost.SetField(rotation, "_speed", 90f);
        rotation.gameObject.SetActive(true);
        Frames(5, 1);
        Assert.Equal(90f, rotation.Origin.Angle, 3);

        var bar = Inactive("Bar");
        var sprite = bar.AddComponent<tk2dSlicedSprite>();
        sprite.dimensions = new Vector2(200, 20);
        var indicator = bar.AddComponent<SlicedIndicatorBehaviour>();
        UnityHost.SetField(indicator, "_sprite", sprite);
        UnityHost.SetField(indicator, "_minDim", 10f);
        bar.SetActive(true);
        // The bar's full width is 200 and its minimum is 10, so half gives 10 + 0.5 × (200 − 10) =
        // 105, and the height is kept. A percent of 2 is expected to give no more than the full
        // 200.
        indicator.Percent = 0.5f;
        Assert.Equal(new Vector2(105, 20), sprite.dimensions);
        indicator.Percent = 2;
        Assert.Equal(new Vector2(200, 20), sprite.dimensions);
    }
}

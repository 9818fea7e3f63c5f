/*
 * Checks timed actions. These include frame-driven calls from TaskManager and BaseUIBehaviour and
 * their order, and how pause affects CallLater versus EnqueueCall. They also include
 * TimeActionsQueue running actions one after another, volume and HOTween actions, a linear tween's
 * end value, and TimeManager's nested pauses and multiplied named scales.
 */
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;
using Xunit;

public class TimeTests : EngineTest
{
    [Fact]
    public void TimedCallsRunOnTheFramesOfTaskManagerAndUiBehaviours()
    {
        var log = new List<string>();
        TaskManager.Instance.AddAction(new TimeActionRandomInterval(() => log.Add("tick"), 0.1f, 0.1f, 2));
        TaskManager.Instance.AddAction(new TimeActionRandomDeferred(0.25f, 0.28f, () => log.Add("random")));
        var ui = new GameObject("UI").AddComponent<BaseUIBehaviour>();
        ui.CallLater(0.05f, () => log.Add("later"));
        ui.EnqueueCall(0.15f, () => log.Add("first"));
        ui.EnqueueCall(0.15f, () => log.Add("second"));

        // Six 0.1 s frames. At 0.1 s, tick logs before later, so TaskManager's actions come before
        // the UI's within a frame. At 0.2 s, tick then first. At 0.3 s comes random, due between
        // 0.25 and 0.28, and then second, whose 0.15 s starts only after first ends.
        Frames(6);

        Assert.Equal(new[] { "tick", "later", "tick", "first", "random", "second" }, log);
    }

    [Fact]
    public void CallLaterKeepsRunningWhilePausedButEnqueuedCallsWait()
    {
        var log = new List<string>();
        var ui = new GameObject("UI").AddComponent<BaseUIBehaviour>();
        TimeManager.Instance.SetPause(true);
        ui.CallLater(0.15f, () => log.Add("later"));
        ui.EnqueueCall(0.15f, () => log.Add("queued"));

        // While paused, CallLater still fires after its 0.15 s, but the enqueued call waits.
        Frames(3);
        Assert.Equal(new[] { "later" }, log);

        TimeManager.Instance.SetPause(false);
        // Two frames after unpausing, 0.2 s in all, cover the queued call's 0.15 s.
        Frames(2);
        Assert.Equal(new[] { "later", "queued" }, log);
    }

    [Fact]
    public void QueueRunsActionsInOrderAndStopAndClearDropsThem()
    {
        var log = new List<string>();
        var queue = new TimeActionsQueue();
        var first = new TimeActionDeferred(1, () => log.Add("a"));
        queue.AddAction(first);
        queue.AddAction(new TimeActionDeferred(1, () => log.Add("b")));
        Assert.Same(first, queue.Current);

        queue.Update(0.5f);
        // Progress is a fraction of the duration: 0.5 s of 1 s.
        Assert.Equal(0.5f, first.Progress);
        queue.Update(1.5f);
        // The next action became current but got none of this update's time.
        queue.Update(0.9f);
        Assert.Equal(new[] { "a" }, log);

        queue.StopAndClear();
        // After StopAndClear neither action runs, and the queue has no current action.
        queue.Update(1);
        Assert.Equal(new[] { "a" }, log);
        Assert.Null(queue.Current);
    }

    [Fact]
    public void TweensFadeVolumeAndRunHOTweenInAnActorsQueue()
    {
        var source = new GameObject("Music").AddComponent<AudioSource>();
        TaskManager.Instance.AddAction(new TweenVolumeAction(2, source, 0));
        Frames(2);
        // Two frames in, the volume is expected at 0.6, and silent after five more.
        Assert.Equal(0.6f, source.volume, 3);
        Frames(5);
        Assert.Equal(0f, source.volume);

        var log = new List<string>();
        var actor = new GameObject("Actor").AddComponent<BaseActorBehaviour>();
        actor.ActionsQueue.AddAction(new HOTweenAction(actor, 0.25f, new TweenParms(), () => log.Add("tween")));
        actor.ActionsQueue.AddAction(new TimeActionDeferred(0, () => log.Add("next")));
        Frames(3);
        // At 0.3 s neither callback has run. By 0.6 s the tween's callback has run and the next
        // action has followed, so the queue waits for the tween to finish.
        Assert.Empty(log);
        Frames(3);
        Assert.Equal(new[] { "tween", "next" }, log);
    }

    [Fact]
    public void LinearTweenLandsExactlyOnTheTargetWhenRising()
    {
        var tween = new BaseLinearTweenAction(0, 1, 0.3f);
        for (var i = 0; i < 3; i++)
            tween.Update(1);
        // Three updates leave the tween short of 1.
        Assert.True(tween.IsActive());

        tween.Update(1);
        // The fourth update ends the tween with its value equal to 1.
        Assert.Equal(1f, tween.Value);
        Assert.False(tween.IsActive());
    }

    [Fact]
    public void PausesNestAndNamedScalesMultiply()
    {
        var time = TimeManager.Instance;
        var slow = time.GetScaleItem("slow");
        time.GetScaleItem("fast").Scale = 4;
        slow.Scale = 0.5f;
        // Named scales multiply: 4 × 0.5 = 2.
        Assert.Equal(2f, Time.timeScale);
        // Asking for an existing name returns the same item.
        Assert.Same(slow, time.GetScaleItem("slow"));

        time.SetPause(true);
        time.SetPause(true);
        time.SetPause(false);
        // Pauses nest: two pauses need two unpauses, and while paused timeScale is 0.
        Assert.True(time.IsPaused());
        Assert.Equal(0f, Time.timeScale);

        time.SetPause(false);
        Assert.Equal(2f, Time.timeScale);
        // CancelAllScales drops the named scales, and time returns to 1.
        time.CancelAllScales();
        Assert.Equal(1f, Time.timeScale);
    }
}

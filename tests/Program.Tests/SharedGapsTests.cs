/*
 * Tests small shared pieces: the timer manager's firing order and its removal in the middle of an
 * update, the event dispatcher's null parameter, the destroy that waits for a frame, and
 * CoroutineManager's delayed calls. The assembly attribute turns off parallel runs, because the
 * test classes share singletons, environment variables and the frame loop.
 */
using System.Collections.Generic;
using Tower;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SharedGapsTests
{
    /// <summary>
    /// Trace: the tick fires at 0.05 (first delay 0). At 0.15, early and the tick are both due at
    /// 0.1, and early was added first. At 0.25, late and the tick are both due at 0.2, and late was
    /// added first. The count of 3 stops the tick.
    /// </summary>
    [Fact]
    public void TimersFireByDueTimeThenOrderAddedAndRepeatTheirCount()
    {
        var timers = new CTimerManager();
        var log = new List<string>();
        timers.AddDelay(0.2f, this, p => log.Add("late"));
        timers.AddDelay(0.1f, this, p => log.Add("early"));
        timers.AddTimer(0, 0.1f, 3, this, p => log.Add("tick"));

        timers.Update(0.05f);
        timers.Update(0.1f);
        timers.Update(0.1f);
        timers.Update(0.1f);

        Assert.Equal(new[] { "tick", "early", "tick", "late", "tick" }, log);
    }

    /// <summary>
    /// Both delays fall due in the same update. The first removes owner's timers, so the second
    /// never fires. The repeating timer fires once per update, which makes fired 10.
    /// </summary>
    [Fact]
    public void ATimerRemovedByAnEarlierCallbackOfTheSameUpdateDoesNotFire()
    {
        var timers = new CTimerManager();
        var owner = new object();
        int fired = 0;
        timers.AddDelay(0.1f, this, p => timers.RemoveObj(owner));
        timers.AddDelay(0.1f, owner, p => fired++);
        ulong forever = timers.AddTimer(0, 0, -1, this, p => fired += 10);

        timers.Update(0.2f);
        timers.RemoveId(forever);
        timers.Update(0.2f);

        Assert.Equal(10, fired);
    }

    [Fact]
    public void DispatchWithoutParamReachesListenersWithNull()
    {
        var dispatcher = new CEventDispatcher();
        // got starts non-null, so a null afterwards proves the listener ran.
        IParam got = new OneParam<int>();
        dispatcher.AddEventListener(EEventID.SplashEnd, p => got = p, this);

        dispatcher.DispatchEvent(EEventID.SplashEnd);

        Assert.Null(got);
    }

    [Fact]
    public void ADestroyedObjectEqualsNullAfterTheFrame()
    {
        FrameLoop.Reset();
        var go = new GameObject("doomed");
        Object.Destroy(go);
        // Destroy is deferred: the object compares equal to null only after a frame has stepped.
        Assert.False(go == null);

        FrameLoop.Step(0.02f);

        Assert.True(go == null);
    }

    [Fact]
    public void DelayedCallWaitsItsTimeAndStopCancels()
    {
        FrameLoop.Reset();
        var host = new GameObject("launcher").AddComponent<CoroutineManager>();
        int called = 0, cancelled = 0;
        // Delays of 0.5 s: four 0.1 s steps (0.4 s) are not enough, seven (0.7 s) are. The stopped
        // call never runs.
        CoroutineManager.Singleton.delayedCall(0.5f, () => called++);
        long id = CoroutineManager.Singleton.delayedCall(0.5f, () => cancelled++);
        CoroutineManager.Singleton.stopCoroutine(id);

        for (int i = 0; i < 4; i++) FrameLoop.Step(0.1f);
        Assert.Equal(0, called);
        for (int i = 0; i < 3; i++) FrameLoop.Step(0.1f);

        Assert.Equal(1, called);
        Assert.Equal(0, cancelled);
    }
}

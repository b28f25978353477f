/*
 * Shows a skip window through the Lua bridge for the length of the event. FireEvent picks the
 * duration, opens the window and keeps the returned id. EndEvent and StopEvent close the window by
 * that id. Outside play mode no window is opened or closed.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 显示跳过
    /// </summary>
    [USequencerFriendlyName("显示跳过")]
    [USequencerEvent("自定义/显示跳过")]
    [USequencerEventHideDuration]
    public class USJumpEvent : USEventBase
    {
        [Header("显示时间 -1直到剧编结束")]
        public float holdTime = -1;

        [Header("lua脚本")]
        public string luaClass = "Serial3D/SerialWndJump";

        [Header("UI窗口")]
        public string dialogUI = "wnd_tiaoguo";

        /// <summary>
        /// This is the id returned by OpenWindow1, which is needed to close this window.
        /// </summary>
        private double winId;

        public override void FireEvent()
        {
            Duration = holdTime;
            // A negative holdTime (the default is -1) stretches the event to the whole sequence
            // length. A holdTime of 3 gives a 3 second event.
            if (Duration < 0)
            {
                Duration = Sequence.Duration;
            }

            if (Application.isPlaying)
            {
                winId = LuaBrigde.GetInstance().OpenWindow1(luaClass, dialogUI);
            }
        }

        public override void ProcessEvent(float runningTime)
        {
        }

        public override void EndEvent()
        {
            base.EndEvent();

            if (Application.isPlaying)
            {
                LuaBrigde.GetInstance().CloseWindw(winId);
            }
        }

        public override void StopEvent()
        {
            base.StopEvent();

            if (Application.isPlaying)
            {
                LuaBrigde.GetInstance().CloseWindw(winId);
            }
        }
    }
}

/*
 * Opens a Lua text window in play mode for the event and closes it on end or stop. The language
 * id, the event length and the typing speed go to OpenWindow1. The returned id is kept in winId so
 * that this window can be closed.
 */
using UnityEngine;
using WellFired;
using LuaInterface;
using Data.Beans;
using Data.HugeData;

namespace Tower
{
    /// <summary>
    /// 显示文字
    /// </summary>
    [USequencerFriendlyName("显示文字（不可跳过）")]
    [USequencerEvent("自定义/显示文字（不可跳过）")]
    public class USShowUITextEvent : USEventBase
    {
        [Header("文字语言包Id")]
        public int lanId;

        [Header("lua脚本")]
        public string luaClass = "Serial3D/SerialWndShowText";

        [Header("UI窗口")]
        public string dialogUI = "wnd_showtext";

        /// <summary>
        /// The value is passed unchanged to the Lua window.
        /// </summary>
        [Header("打字速度 -1直接显示")]
        public float typeSpeed = -1;

        double winId;

        public override void FireEvent()
        {
            if (Application.isPlaying)
            {
                // The event's Duration is handed to the window along with the text id and typing
                // speed.
                winId = LuaBrigde.GetInstance().OpenWindow1(luaClass, dialogUI, lanId, Duration, typeSpeed);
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

/*
 * Opens a Lua-driven screen-cover window when fired, passing it the color and the fade-in, hold
 * and fade-out times, and closes that window by its handle when stopped. Both steps run only in
 * play mode.
 */
using UnityEngine;
using WellFired;
namespace Tower
{
    [USequencerFriendlyName("闪屏")]
    [USequencerEvent("自定义/闪屏")]
    [USequencerEventHideDuration]
    public class USBlackScreenEvent : USEventBase
    {
        [Header("淡入时间")]
        public float fadeInTime = 1;
        [Header("闪屏时间")]
        public float holdTime = 1;
        [Header("淡出时间")]
        public float fadeOutTime = 1;
        [Header("闪屏颜色")]
        public Color targetColor = Color.black;
        [Header("lua脚本")]
        public string luaClass = "Serial3D/SerialWndBlackScreen";
        [Header("UI窗口")]
        public string dialogUI = "wnd_heiping";

        /// <summary>
        /// Handle returned by OpenWindowSync; StopEvent passes it to CloseWindw, so it must come
        /// from the same fire.
        /// </summary>
        private double winId;
        public override void FireEvent()
        {
            if (Application.isPlaying)
            {

                winId = LuaBrigde.GetInstance().OpenWindowSync(luaClass, dialogUI, targetColor, fadeInTime, holdTime, fadeOutTime);
            }
        }


        public override void ProcessEvent(float runningTime)
        {
        }


        public override void StopEvent()
        {
            base.StopEvent();
            if (Application.isPlaying)
                LuaBrigde.GetInstance().CloseWindw(winId);
        }
    }
}

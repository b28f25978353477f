/*
 * Opens a Lua dialog window when fired, passing it the dialog id, typing speed, skip flag, hold
 * time and pause flag, and closes that window by its handle when stopped. Both steps run only in
 * play mode.
 */
using UnityEngine;
using WellFired;
namespace Tower
{
    [USequencerFriendlyName("剧情对话")]
    [USequencerEvent("自定义/剧情对话")]
    [USequencerEventHideDuration]
    public class USDialogEvent : USEventBase
    {
        [Header("对话id")]
        public int dialogId=1;
        [Header("lua脚本")]
        public string luaClass= "Serial3D/SerialWndDialog3D";
        [Header("UI窗口")]
        public string dialogUI="wnd_dialog3d";
        [Header("出字速度")]
        public float typeSpeed=0.1f;
        [Header("是否点击可跳过")]
        public bool canJump=true;
        [Header("显示完后等待时间")]
        public float holdTime=2;
        [Header("是否暂停剧编")]
        public bool pauseSerial = true;
        /// <summary>
        /// Handle returned by OpenWindow1, which StopEvent passes back to CloseWindw.
        /// </summary>
        private double winId;
        public override void FireEvent()
        {
            if(Application.isPlaying)
                winId = LuaBrigde.GetInstance().OpenWindow1(luaClass, dialogUI, dialogId, typeSpeed, canJump, holdTime, pauseSerial);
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

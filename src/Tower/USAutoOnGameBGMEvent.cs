/*
 * Does nothing while firing or running; only when the event is stopped does it run the base stop
 * and then call PlayBGM on the CMap instance to start background music.
 */
using UnityEngine;
using WellFired;
namespace Tower
{
    [USequencerFriendlyName("剧编结束自动打开背景音乐")]
    [USequencerEvent("自定义/游戏背景音乐自动打开")]
    [USequencerEventHideDuration]
    public class USAutoOnGameBGMEvent : USEventBase
    {
        public override void FireEvent()
        {

        }
        public override void ProcessEvent(float runningTime)
        {

        }


        public override void StopEvent()
        {
            base.StopEvent();
            CMap.GetInstance().PlayBGM();
        }
    }
}

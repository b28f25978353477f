/*
 * Switches game background music once when fired. On asks the current map to play its music, off
 * stops it through the audio manager, and nothing is reverted when the event ends.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 游戏音乐开关
    /// </summary>
    [USequencerFriendlyName("游戏背景音乐开关")]
    [USequencerEvent("自定义/游戏背景音乐开关")]
    [USequencerEventHideDuration]
    public class USToggleGameBGMEvent : USEventBase
    {
        [Header("开关")]
        public bool bgmOn;

        public override void FireEvent()
        {
            if (bgmOn)
            {
                CMap.GetInstance().PlayBGM();
            }
            else
            {
                CAudioManager.GetInstance().StopBGM();
            }
        }

        public override void ProcessEvent(float runningTime)
        {
        }
    }
}

/*
 * Plays a sound through CAudioManager when the event fires. A looping sound plays as music and is
 * stopped at EndEvent, so the event's length decides how long it runs. A one-shot plays as an
 * effect whose finish callback sets Duration to 0. StopEvent stops either kind by the stored id.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 播放声音
    /// </summary>
    [USequencerFriendlyName("播放声音(循环需给时间)")]
    [USequencerEvent("自定义/播放声音")]
    public class USPlayMusicEvent : USEventBase
    {
        [Header("声音名字")]
        public string sndName;

        [Header("是否循环")]
        public bool loop;

        /// <summary>
        /// This is the id returned by the audio manager and is used to stop this sound.
        /// </summary>
        int sndId;

        public override void FireEvent()
        {
            if (loop)
            {
                sndId = CAudioManager.GetInstance().PlayMusic(sndName);
            }
            else
            {
                sndId = CAudioManager.GetInstance().PlayEffect(sndName, sndEnded);
            }
        }

        public override void ProcessEvent(float runningTime)
        {
        }

        void sndEnded()
        {
            Duration = 0;
        }

        public override void EndEvent()
        {
            base.EndEvent();

            // A one-shot effect is not stopped at EndEvent and is left to finish on its own.
            if (loop)
            {
                CAudioManager.GetInstance().Stop(sndId);
            }
        }

        public override void StopEvent()
        {
            base.StopEvent();

            CAudioManager.GetInstance().Stop(sndId);
        }
    }
}

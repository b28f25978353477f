/*
 * Turns the scene tag named by lightMapTag on through SceneHolder.ChangeTagTemporarily when fired,
 * and turns the same tag off again when the event is stopped.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    [USequencerFriendlyName("改变光照")]
    [USequencerEvent("自定义/改变光照")]
    [USequencerEventHideDuration]
    public class USChangeLightMap : USEventBase
    {
        public string lightMapTag = "Serial_Tag_01";
        public override void FireEvent()
        {
            SceneHolder.ChangeTagTemporarily(true, lightMapTag);
        }
        public override void ProcessEvent(float runningTime)
        {
        }


        public override void StopEvent()
        {
            base.StopEvent();
            SceneHolder.ChangeTagTemporarily(false, lightMapTag);
        }

    }
}

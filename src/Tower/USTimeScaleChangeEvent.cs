/*
 * A time scale event whose length follows its curve: after the base FireEvent, Duration becomes
 * the time of scaleCurve's last key.
 */
using UnityEngine;
using WellFired;


namespace Tower
{
    [USequencerFriendlyName("时间流逝速度")]
    [USequencerEvent("自定义/时间流逝速度")]
    public class USTimeScaleChangeEvent : USTimeScaleEvent
    {
        public override void FireEvent()
        {
            base.FireEvent();
            Duration = scaleCurve[scaleCurve.length - 1].time;
        }
    }
}

/*
 * Moves the affected object to a fixed position once when fired, and nothing restores the old
 * position afterwards.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 位置修改
    /// </summary>
    [USequencerFriendlyName("位置修改")]
    [USequencerEvent("自定义/位置修改")]
    [USequencerEventHideDuration]
    public class USSetPositionEvent : USEventBase
    {
        public Vector3 position;

        /// <summary>
        /// True sets the position relative to the parent; false sets it in world space.
        /// </summary>
        public bool localPosition = true;

        public override void FireEvent()
        {
            if (localPosition)
            {
                AffectedObject.transform.localPosition = position;
            }
            else
            {
                AffectedObject.transform.position = position;
            }
        }

        public override void ProcessEvent(float runningTime)
        {
        }
    }
}

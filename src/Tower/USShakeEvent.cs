/*
 * Shakes a transform by jumping its local position to random offsets around its start point at
 * fixed intervals. FireEvent records the start position and resets the time accumulator.
 * ProcessEvent adds each frame's delta and jumps once an interval has passed. EndEvent and
 * StopEvent put the transform back.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 抖动
    /// </summary>
    [USequencerFriendlyName("抖动")]
    [USequencerEvent("自定义/抖动")]
    public class USShakeEvent : USEventBase
    {
        public Transform target;

        [Header("间隔时间")]
        public float spaceTime = 0.016f;

        [Header("幅度")]
        public float shakeSize = 1;

        /// <summary>
        /// Snapshot of the start position. Each offset is measured from it, so jumps do not drift.
        /// </summary>
        Vector3 originalPos;
        float step;

        public override void FireEvent()
        {
            if (target == null)
            {
                target = AffectedObject.transform;
            }

            originalPos = target.localPosition;
            step = 0;
        }

        public override void ProcessEvent(float runningTime)
        {
            // The delta follows the sequencer's update mode, so step counts the time that actually
            // passed per call.
            if (Sequence.UpdateOnFixedUpdate)
            {
                step += Time.fixedDeltaTime;
            }
            else
            {
                step += Time.deltaTime;
            }

            if (step >= spaceTime)
            {
                // Subtracting keeps the leftover time: with spaceTime 0.016 and a 0.02 frame,
                // 0.004 carries over. At most one jump happens per call, even after a long frame.
                step -= spaceTime;

                target.localPosition = originalPos + Random.insideUnitSphere * shakeSize;
            }
        }

        public override void StopEvent()
        {
            base.StopEvent();

            target.localPosition = originalPos;
        }

        public override void EndEvent()
        {
            base.EndEvent();

            target.localPosition = originalPos;
        }
    }
}

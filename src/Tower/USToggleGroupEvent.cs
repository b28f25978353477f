/*
 * Activates the objects in onObjs and deactivates those in offObjs once when fired. Null arrays
 * and null entries are skipped, and nothing is restored when the event ends.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 对象组开关
    /// </summary>
    [USequencerFriendlyName("对象开关")]
    [USequencerEvent("自定义/对象开关")]
    [USequencerEventHideDuration]
    public class USToggleGroupEvent : USEventBase
    {
        public GameObject[] onObjs;
        public GameObject[] offObjs;

        public override void FireEvent()
        {
            if (onObjs != null)
            {
                for (int i = 0; i < onObjs.Length; i++)
                {
                    if (onObjs[i] != null)
                    {
                        onObjs[i].SetActive(true);
                    }
                }
            }

            // The off list is applied after the on list, so an object named in both ends up
            // inactive.
            if (offObjs != null)
            {
                for (int i = 0; i < offObjs.Length; i++)
                {
                    if (offObjs[i] != null)
                    {
                        offObjs[i].SetActive(false);
                    }
                }
            }
        }

        public override void ProcessEvent(float runningTime)
        {
        }
    }
}

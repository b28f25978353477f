/*
 * Destroys models under the affected object when the event fires, in play mode only. An empty
 * modelName removes all direct children; otherwise only the transform found by name is removed.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 移除模型
    /// </summary>
    [USequencerFriendlyName("移除模型")]
    [USequencerEvent("自定义/移除模型")]
    [USequencerEventHideDuration]
    public class USRemoveModelEvent : USEventBase
    {
        [Header("移除的模型")]
        public string modelName = string.Empty;

        public override void FireEvent()
        {
            if (Application.isPlaying)
            {
                Transform parent = AffectedObject.transform;
                if (string.IsNullOrEmpty(modelName))
                {
                    // Index 0 is taken each time because DestroyImmediate removes the child at
                    // once and shifts the rest down. Walking by increasing index would skip
                    // children.
                    while (parent.childCount > 0)
                    {
                        Transform child = parent.GetChild(0);
                        GameObject.DestroyImmediate(child.gameObject);
                    }
                }
                else
                {
                    Transform trans = USDetachModelEvent.GetTransByName(AffectedObject.transform, modelName);
                    // Only the transform returned by the name lookup is destroyed, and nothing
                    // happens when the lookup returns null.
                    if (trans != null)
                    {
                        GameObject.DestroyImmediate(trans.gameObject);
                    }
                }
            }
        }

        public override void ProcessEvent(float runningTime)
        {
        }
    }
}

/*
 * Plays an animation state on a model under the affected object, retrying every frame until a
 * target Animator exists. FireEvent and ProcessEvent both call _tryPlay. Once _tryPlay crossfades,
 * played turns true and Duration drops to 0. If nothing is found, the event keeps trying for
 * waitTime seconds.
 */
using UnityEngine;
using WellFired;

namespace Tower
{
    /// <summary>
    /// 播放动画
    /// </summary>
    [USequencerFriendlyName("模型动画")]
    [USequencerEvent("自定义/模型动画")]
    [USequencerEventHideDuration]
    public class USModelActionEvent : USEventBase
    {
        /// <summary>
        /// played is set only in _tryPlay and never cleared in this class, so the animation starts
        /// at most once per instance.
        /// </summary>
        bool played;

        [Header("播放动画的模型")]
        public string modelName = string.Empty;

        [Header("要播放的动作")]
        public string aniName = "PaoBu1";

        [Header("预留加载时间")]
        public float waitTime = 5;

        [Header("融合时间")]
        public float crossTime = 0.1f;

        public override void FireEvent()
        {
            Duration = waitTime;

            _tryPlay();
        }

        public override void ProcessEvent(float runningTime)
        {
            _tryPlay();
        }

        void _tryPlay()
        {
            if (played) { return; }

            if (string.IsNullOrEmpty(modelName))
            {
                // With no name given, every Animator in the affected object's tree is used. If
                // there are none, played stays false and the next frame retries.
                Animator[] ams = AffectedObject.GetComponentsInChildren<Animator>();
                if (ams != null)
                {
                    for (int i = 0, max = ams.Length; i < max; i++)
                    {
                        Duration = 0;
                        played = true;
                        // Mathf.Max turns a negative crossTime into an instant switch.
                        ams[i].CrossFade(aniName, Mathf.Max(crossTime, 0));
                    }
                }
            }
            else
            {
                // Only an Animator on the found transform itself is used, not one on its children.
                Transform trans = USDetachModelEvent.GetTransByName(AffectedObject.transform, modelName);
                if (trans != null)
                {
                    Animator am = trans.GetComponent<Animator>();
                    if (am != null)
                    {
                        Duration = 0;
                        played = true;
                        am.CrossFade(aniName, Mathf.Max(crossTime, 0));
                    }
                }
            }
        }
    }
}

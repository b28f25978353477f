/*
 * Scrolls a row of copies of a target along a line, started for every active instance with a
 * matching tag through StartMove. The first start clones the target enough times to cover the
 * start-to-end distance in whole singleWidth steps, copying lightmap data. A DOTween then drives a
 * progress value from 0 to 1 that places every copy. Each pass either restarts itself when loop is
 * set, or ends by running the caller's callback.
 */
using System;
using DG.Tweening;
using Tower;
using UnityEngine;
using System.Collections.Generic;

namespace Tower
{
    public class SeamlessMove : MonoBehaviour
    {
        [Header("标记")]
        public string moveTag = "New Tag";
        [Header("移动对象")]
        public GameObject target;
        [Header("循环移动")]
        public bool loop = true;
        [Header("起始位置(LocalPosition)")]
        public Vector3 startPos = Vector3.zero;
        [Header("结束位置(LocalPosition)")]
        public Vector3 endPos = Vector3.right;
        [Header("单位宽度")]
        public float singleWidth = 20;
        [Header("移动时间")]
        public float moveTime = 5f;
        [Header("移动效果")]
        public Ease moveEase = Ease.Linear;
        [Header("加载后立即启动")]
        public bool doWhenStart = true;

        /// <summary>
        /// The duration is stretched so speed stays as set by moveTime over the original distance.
        /// For example, with distance 50, width 20 and moveTime 5, the span rounds up to 60 and the
        /// time becomes 6.
        /// </summary>
        private float realTime = 5f;
        private Vector3 realEndPos = Vector3.one;

        private float delta = 0;
        private Tween tween;
        private bool doing = false;

        /// <summary>
        /// Index 0 is the target itself and the rest are clones. The list is filled only on the
        /// first start, and later starts reuse it.
        /// </summary>
        private List<GameObject> objList = new List<GameObject>();

        private Action callback;

        void startMove(Action callBack)
        {
            if (target == null)
            {
                Debug.LogError("target 移动对象为空");
                if (callBack != null)
                {
                    callBack();
                }
                return;
            }
            callback = callBack;

            // For example, a start of 0, an end of (50,0,0) and a width of 20 give count 3,
            // realEndPos (60,0,0) and four objects in the row.
            if (objList.Count == 0)
            {
                Renderer[] oldRenders = target.GetComponentsInChildren<Renderer>();
                objList.Add(target);
                float distance = Vector3.Distance(startPos, endPos);
                int count = Mathf.CeilToInt(distance / singleWidth);

                Vector3 dir = endPos - startPos;
                dir.Normalize();
                realEndPos = dir * count * singleWidth + startPos;
                realTime = moveTime * Vector3.Distance(startPos, realEndPos) / distance;
                // At least one clone is made, even when the distance fits within one width.
                count = Mathf.Max(1, count);
                for (int i = 0; i < count; ++i)
                {
                    GameObject obj = GameObject.Instantiate(target);
                    // Clones share the target's parent, so their local positions use the same
                    // space as startPos and endPos.
                    obj.transform.SetParent(target.transform.parent, false);
                    objList.Add(obj);
                    Renderer[] newRenders = obj.GetComponentsInChildren<Renderer>();
                    // Renderers pair up by index because each clone has the target's hierarchy.
                    for(int j=0;j<oldRenders.Length;j++){
                        newRenders[j].lightmapIndex = oldRenders[j].lightmapIndex;
                        newRenders[j].lightmapScaleOffset = oldRenders[j].lightmapScaleOffset;
                    }
                    
                }
            }

            for (int j = 0; j < objList.Count; ++j)
            {
                objList[j].AddComponent<MeshComBiner>();
            }
            // Kills any running tween, so only one tween drives the row.
            if (tween != null)
            {
                tween.Kill();
            }
            begin();
        }

        void begin()
        {
            doing = true;
            delta = 0;
            // Animates from getValue, which is 0 after the reset above, to 1 over realTime.
            // DOTween passes the current value to updateValue.
            tween = DOTween.To(getValue, updateValue, 1, realTime).SetEase(moveEase);
            if (loop)
            {
                // When looping, each completion starts a new pass, so the callback never runs.
                tween.OnComplete(begin);
            }
            else
            {
                tween.OnComplete(end);
            }
        }

        void end()
        {
            doing = false;
            if (callback != null)
            {
                callback();
            }
        }

        float getValue()
        {
            return delta;
        }

        /// <summary>
        /// Copy i sits at (i + 0.5) widths plus the progress times the full span along the line.
        /// With the example above at progress 0.5, copy 0 is at 40, and copy 3 reaches 100 and
        /// wraps to 20.
        /// </summary>
        void updateValue(float dt)
        {
            delta += dt;
            Vector3 direction = realEndPos - startPos;
            Vector3 dirUnit = direction.normalized;
            Vector3 localPosition = Vector3.zero;
            for (int i = 0; i < objList.Count; ++i)
            {
                localPosition = dirUnit * singleWidth * (i + 0.5f) + direction * dt;
                // Past the span plus half a width, a copy jumps back by the whole row length
                // (object count times width), so the row reads as continuous.
                if (localPosition.magnitude > direction.magnitude + singleWidth / 2)
                {
                    localPosition -= objList.Count * singleWidth * dirUnit;
                }
                localPosition += startPos;
                objList[i].transform.localPosition = localPosition;
            }
        }

        /// <summary>
        /// Killing the tween does not fire OnComplete, so a disabled move never runs its callback.
        /// </summary>
        void OnDisable()
        {
            if (tween != null)
            {
                tween.Kill();
            }
            CancelInvoke();
        }

        /// <summary>
        /// FindObjectsOfType returns only active instances. Each match gets the same callback, so
        /// that callback can run once per matching instance.
        /// </summary>
        public static void StartMove(string moveTag, Action callBack = null)
        {
            SeamlessMove[] scripts = GameObject.FindObjectsOfType<SeamlessMove>();
            for (int i = 0, imax = scripts.Length; i < imax; ++i)
            {
                if (scripts[i].moveTag == moveTag)
                {
                    scripts[i].startMove(callBack);
                }
            }
        }
    }
}

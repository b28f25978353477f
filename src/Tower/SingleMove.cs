/*
 * Tweens a target's local position from wherever it is to endPos. The move starts by tag through
 * StartMove or, with doWhenStart, shortly after each enable. The caller's callback runs on
 * completion. Disabling kills the tween and puts the target back at its starting position.
 */
using System;
using DG.Tweening;
using Tower;
using UnityEngine;
namespace Tower
{
    public class SingleMove : MonoBehaviour
    {
        [Header("标记")]
        public string moveTag = "New Tag";
        [Header("移动对象")]
        public GameObject target;
        [Header("结束位置(LocalPosition)")]
        public Vector3 endPos = Vector3.right; 
        public float moveTime = 5f;
        [Header("移动效果")]
        public Ease moveEase = Ease.Linear;
        [Header("加载后立即启动")]
        public bool doWhenStart;


        private Vector3 startPos = Vector3.zero;
        private Action callback;

        private Tween tween;

        void OnEnable()
        {
            if (doWhenStart)
            {
                // Deferred by 0.01 seconds through Invoke. autoStart passes no callback.
                Invoke("autoStart", 0.01f);
            }
        }
        void autoStart()
        {
            startMove(null);
        }

        void startMove(Action callBack)
        {
            if (target == null)
            {
                Debug.LogError("target 移动对象为空");
                if(callBack!=null){
                    callBack();
                }
                return;
            }

            callback = callBack;
            if (tween != null)
            {
                tween.Kill();
            }
            // Recorded on every start, so OnDisable restores the position the last move began
            // from, even a partial one.
            startPos = target.transform.localPosition;
            tween = target.transform.DOLocalMove(endPos, moveTime);
            tween.SetEase(moveEase);
            tween.OnComplete(end);
        }

        void end()
        {
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// The tween reference is kept after completion, so even a finished move is reset when the
        /// component is disabled.
        /// </summary>
        void OnDisable()
        {
            if (tween != null)
            {
                tween.Kill();
                target.transform.localPosition = startPos;
            }
        }

        /// <summary>
        /// Starts every active instance whose tag matches. Each gets the same callback, which can
        /// therefore run once per match.
        /// </summary>
        public static void StartMove(string moveTag, Action callBack = null)
        {
            SingleMove[] scripts = GameObject.FindObjectsOfType<SingleMove>();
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

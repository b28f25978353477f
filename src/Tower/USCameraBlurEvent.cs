/*
 * Fades a BlurOptimized effect on a camera in or out over the event's duration. The component is
 * added when fired, its blur size, downsample and iterations are scaled on each update by the
 * fraction of the duration elapsed, and it is destroyed on end or stop.
 */
using UnityEngine;
using WellFired;
using UnityStandardAssets.ImageEffects;
namespace Tower
{ 
    [USequencerFriendlyName("画面模糊")]
    [USequencerEvent("自定义/画面模糊")]
    public class USCameraBlurEvent : USEventBase
    {
        [Header("目标相机")]
        public Camera targetCamera;
        private BlurOptimized bo;

        [Header("是否是变模糊")]
        public bool toBlur;

        private float nowBlurSize;
        private float nowDownsample;
        private float nowBlurIterations;

        /// <summary>
        /// Latest running time, reset to zero on each fire.
        /// </summary>
        private float passedTime;

        // blur size (radius or number of pixels at 1080p resolution)
        private float blurSize = 6.0f;

        public override void FireEvent()
        {
            if (targetCamera == null)
            {
                //相机不存在则自动获取当前gameobject的Camera组件
                targetCamera = AffectedObject.GetComponent<Camera>();
            }

            if (targetCamera != null)
            {
                // Added on each fire and destroyed in EndEvent or StopEvent, so the camera holds it
                // only while the event runs.
                bo = targetCamera.gameObject.AddComponent<BlurOptimized>();
                bo.blurShader = Shader.Find("Hidden/FastBlur");
            }
            else
            {
                Debug.LogError("USCameraBlurEvent >> 相机为空");
            }
            passedTime = 0;
        }

        public override void ProcessEvent(float runningTime)
        {
            passedTime = runningTime;

            if (bo != null)
            {
                // t runs from 0 to 1 when toBlur is set and from 1 to 0 otherwise; for example,
                // with toBlur, Duration 2 and time 1, t is 0.5, giving size 3, downsample 1 and
                // iterations 2 after 1.5 rounds to even.
                float t = toBlur ? passedTime / Duration : 1 - passedTime / Duration;
                nowBlurSize = blurSize * t;
                nowDownsample =2* t;
                nowBlurIterations = 3*t;


                bo.blurSize = nowBlurSize;
                // The rounded values change in whole steps while the blur size changes smoothly.
                bo.downsample = Mathf.RoundToInt(nowDownsample);
                bo.blurIterations = Mathf.RoundToInt(nowBlurIterations);
            }
        }

        public override void EndEvent()
        {
            base.EndEvent();
            DestroyImmediate(bo);
        }

        public override void StopEvent()
        {
            base.StopEvent();
            if (bo != null)
            {
                DestroyImmediate(bo);
            }
        }
    }
}

/*
 * Animates the vignette intensity of a camera along a curve to imitate a blink. FireEvent sizes
 * the event to the curve and adds a fresh VignetteAndChromaticAberration component with its
 * shaders, ProcessEvent sets intensity from the running time, and EndEvent or StopEvent destroys
 * the component.
 */
using UnityEngine;
using WellFired;
using UnityStandardAssets.ImageEffects;
namespace Tower
{
    [USequencerFriendlyName("眨眼")]
    [USequencerEvent("自定义/眨眼")]
    [USequencerEventHideDuration]
    public class USBlingkEvent : USEventBase
    {
        [Header("目标相机")]
        public Camera targetCamera;

        /// <summary>
        /// Component added in FireEvent; while it is null, for example when no camera was found,
        /// ProcessEvent does nothing.
        /// </summary>
        private VignetteAndChromaticAberration vca;
        [Header("眨眼效果[0-1]")]
        public AnimationCurve blinkCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.6f, 0.5f), new Keyframe(2, 1));


        public override void FireEvent()
        {
            // The event lasts as long as the curve, so the default keys make it 2 seconds.
            Duration = blinkCurve[blinkCurve.length - 1].time;

            if (targetCamera == null)
            {
                //相机不存在则自动获取当前gameobject的Camera组件
                targetCamera = AffectedObject.GetComponent<Camera>();
            }

            if (targetCamera != null)
            {
                // A new component is added on each fire and destroyed in EndEvent or StopEvent;
                // any one left from an earlier fire is removed first.
                if (vca != null)
                {
                    DestroyImmediate(vca);
                }
                vca = targetCamera.gameObject.AddComponent<VignetteAndChromaticAberration>();
                vca.vignetteShader = Shader.Find("Hidden/Vignetting");
                vca.separableBlurShader = Shader.Find("Hidden/SeparableBlur");
                vca.chromAberrationShader = Shader.Find("Hidden/ChromaticAberration");

            }
            else
            {
                Debug.LogError("USBlingkEvent >> 相机为空");
            }

        }

        public override void ProcessEvent(float runningTime)
        {
            if (vca != null)
            {
                // With the default curve, intensity starts at 1, dips to 0.5 at 0.6 seconds and
                // returns to 1 at 2 seconds.
                vca.intensity = blinkCurve.Evaluate(runningTime);
            }
        }

        public override void EndEvent()
        {
            base.EndEvent();
            DestroyImmediate(vca);
        }

        public override void StopEvent()
        {
            base.StopEvent();
            if (vca != null)
            {
                DestroyImmediate(vca);
            }
        }
    }
}

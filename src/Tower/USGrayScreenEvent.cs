/*
 * Fades a camera toward grayscale during a sequencer event by adding a ColorCorrectionCurves image
 * effect to it and driving the effect's saturation from grayCurve. FireEvent sets the event length
 * from the curve, finds the camera, creates the effect and assigns its shaders. ProcessEvent
 * evaluates the curve at the running time. EndEvent or StopEvent destroys the effect, and the ccc
 * field links these calls.
 */
using UnityEngine;
using WellFired;

using UnityStandardAssets.ImageEffects;

namespace Tower
{
    /// <summary>
    /// 画面变灰
    /// </summary>
    [USequencerFriendlyName("画面变灰")]
    [USequencerEvent("自定义/画面变灰")]
    [USequencerEventHideDuration]
    public class USGrayScreenEvent : USEventBase
    {
        [Header("目标相机")]
        public Camera targetCamera;

        /// <summary>
        /// The curve value is written straight to saturation. With the default keys (0,0) and
        /// (2,1), saturation is 0.5 at one second and the event lasts two seconds.
        /// </summary>
        [Header("变灰曲线 0全灰 1正常[0-1]")]
        public AnimationCurve grayCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(2, 1));

        private ColorCorrectionCurves ccc;

        public override void FireEvent()
        {
            // The event length is the time of the curve's last key, so the fade and the event end
            // together.
            this.Duration = grayCurve[grayCurve.length - 1].time;

            if (targetCamera == null)
            {
                // With no camera assigned, the event falls back to a Camera on the sequencer's
                // affected object.
                targetCamera = this.AffectedObject.GetComponent<Camera>();
            }

            if (targetCamera != null)
            {
                // A new ColorCorrectionCurves is added on each fire and destroyed in EndEvent or
                // StopEvent, so the camera keeps no grading after the event.
                ccc = targetCamera.gameObject.AddComponent<ColorCorrectionCurves>();

                ccc.redChannel.SmoothTangents(0, 0.5f);
                ccc.redChannel.SmoothTangents(1, 0.5f);
                ccc.greenChannel.SmoothTangents(0, 0.5f);
                ccc.greenChannel.SmoothTangents(1, 0.5f);
                ccc.blueChannel.SmoothTangents(0, 0.5f);
                ccc.blueChannel.SmoothTangents(1, 0.5f);

                // The shaders are looked up by name because the effect component is created at
                // runtime here.
                ccc.colorCorrectionCurvesShader = Shader.Find("Hidden/ColorCorrectionCurves");
                ccc.colorCorrectionSelectiveShader = Shader.Find("Hidden/ColorCorrectionSelective");
                ccc.simpleColorCorrectionCurvesShader = Shader.Find("Hidden/ColorCorrectionCurvesSimple");
            }
            else
            {
                Debug.LogError("USGrayScreenEvent >> 相机为空");
            }
        }

        public override void ProcessEvent(float runningTime)
        {
            // ccc stays null when no camera was found, so processing then does nothing.
            if (ccc != null)
            {
                ccc.saturation = grayCurve.Evaluate(runningTime);
            }
        }

        public override void EndEvent()
        {
            base.EndEvent();

            GameObject.DestroyImmediate(ccc);
        }

        public override void StopEvent()
        {
            base.StopEvent();
            if (ccc != null)
            {
                DestroyImmediate(ccc);
            }
        }
    }
}

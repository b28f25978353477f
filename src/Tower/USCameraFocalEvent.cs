/*
 * Moves a camera's depth-of-field focal length linearly from focalFrom to focalTo across the
 * event's duration. Firing adds a DepthOfField component and sets its sample count, shader, blur
 * size and aperture; each update sets the focal length from elapsed time, and end or stop destroys
 * the component.
 */
using UnityEngine;
using WellFired;
using UnityStandardAssets.ImageEffects;

namespace Tower
{ 
    [USequencerFriendlyName("相机焦距")]
    [USequencerEvent("自定义/相机焦距")]
    public class USCameraFocalEvent : USEventBase
    {
        [Header("目标相机")]
        public Camera targetCamera;

        private DepthOfField dof;

        [Header("起始焦距")]
        public float focalFrom;

        [Header("结束焦距")]
        public float focalTo = 20f;

        /// <summary>
        /// Latest running time, reset to zero on each fire.
        /// </summary>
        private float passedTime;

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
                dof = targetCamera.gameObject.AddComponent<DepthOfField>();
                dof.blurSampleCount = DepthOfField.BlurSampleCount.Medium;
                dof.dofHdrShader = Shader.Find("Hidden/Dof/DepthOfFieldHdr");

                // Fixed values set on each fire; the inspector exposes only the two focal lengths.
                dof.maxBlurSize = 2f;
                dof.aperture = 0.8f;
            }
            else
            {
                Debug.LogError("USCameraFocalEvent >> 相机为空");
            }
            passedTime = 0;
        }

        public override void ProcessEvent(float runningTime)
        {
            passedTime = runningTime;

            if (dof != null)
            {
                //要调整的焦距
                dof.focalLength = (focalTo - focalFrom) * (passedTime / Duration) + focalFrom;
            }
        }

        public override void EndEvent()
        {
            base.EndEvent();
            DestroyImmediate(dof);

        }

        public override void StopEvent()
        {
            base.StopEvent();
            if (dof != null)
            {
                DestroyImmediate(dof);
            }
        }
    }
}

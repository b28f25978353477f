// Stands in for Unity Standard Assets' camera image effects: components that hold their settings; nothing renders.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	/// <summary>
	/// These classes only hold settings and draw nothing, unlike the Standard Assets image effects,
	/// which apply their effect to the camera image in OnRenderImage.
	/// </summary>
	public class VignetteAndChromaticAberration : MonoBehaviour
	{
		public float intensity = 0.036f;
		public Shader vignetteShader;
		public Shader separableBlurShader;
		public Shader chromAberrationShader;
	}

	public class BlurOptimized : MonoBehaviour
	{
		public int downsample = 1;
		public float blurSize = 3f;
		public int blurIterations = 2;
		public Shader blurShader;
	}

	public class DepthOfField : MonoBehaviour
	{
		public enum BlurSampleCount { Low, Medium, High }

		public float focalLength = 10f;
		public float aperture = 0.5f;
		public float maxBlurSize = 2f;
		public BlurSampleCount blurSampleCount = BlurSampleCount.High;
		public Shader dofHdrShader;
	}

	public class ColorCorrectionCurves : MonoBehaviour
	{
		public AnimationCurve redChannel = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		public AnimationCurve greenChannel = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		public AnimationCurve blueChannel = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		public float saturation = 1f;
		public Shader simpleColorCorrectionCurvesShader;
		public Shader colorCorrectionCurvesShader;
		public Shader colorCorrectionSelectiveShader;
	}
}

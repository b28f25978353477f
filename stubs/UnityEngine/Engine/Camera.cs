// Stands in for UnityEngine.Camera (a plain perspective or orthographic projection from its transform; nothing is rendered), CameraClearFlags and LayerMask's layer table.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Depth = 3 }

	public class Camera : Behaviour
	{
		static readonly List<Camera> s_all = new List<Camera>();

		public delegate void CameraCallback(Camera cam);

		public Camera() { lock (s_all) s_all.Add(this); }

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				lock (s_all)
				{
					s_all.RemoveAll(c => c == null);
					return s_all.Find(c => c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");
				}
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
		public bool hdr { get; set; }
		public bool useOcclusionCulling { get; set; } = true;
		public RenderTexture targetTexture { get; set; }

		public void Render() { }

		float PixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
		float PixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
		float Aspect => PixelHeight > 0f ? PixelWidth / PixelHeight : 1f;
		// Half the view height at one unit of depth (perspective) or in world units (orthographic).
		float HalfHeight => orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

		// x and y in pixels from the bottom left, z the distance in front of the camera in world units.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float d = orthographic ? 1f : v.z;
			float nx = v.x / (d * HalfHeight * Aspect), ny = v.y / (d * HalfHeight);
			return new Vector3((nx + 1f) * 0.5f * PixelWidth, (ny + 1f) * 0.5f * PixelHeight, v.z);
		}

		// A ray from the near plane through the given pixel.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / PixelWidth * 2f - 1f, ny = position.y / PixelHeight * 2f - 1f;
			Vector3 onPlane = new Vector3(nx * HalfHeight * Aspect, ny * HalfHeight, 1f);
			Quaternion rot = transform.rotation;
			if (orthographic)
				return new Ray(transform.position + rot * new Vector3(onPlane.x, onPlane.y, nearClipPlane), rot * Vector3.forward);
			return new Ray(transform.position + rot * (onPlane * nearClipPlane), rot * onPlane);
		}
	}

	public struct LayerMask
	{
		// The built-in layers, then the project's own layers from 8 on (the first user layer), in the order src names them.
		static readonly string[] s_layers =
		{
			"Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
			"UI3D", "UIVFX", "Entity", "Map3D", "Map2D", "Effect", "Ground", "TopEntity",
		};

		public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(s_layers, layerName);

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int layer = NameToLayer(n);
				if (layer >= 0) mask |= 1 << layer;
			}
			return mask;
		}
	}
}

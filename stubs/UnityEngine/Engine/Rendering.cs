// Stands in for the engine's renderers, materials, shaders, textures, sprites, meshes, particles, lightmaps and scene render settings: they keep state and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_materials = new Material[0];
		[System.NonSerialized] Material m_instance;

		public Material[] sharedMaterials { get => (Material[])m_materials.Clone(); set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); } }

		// Reading material gives this renderer its own copy of the first shared material, once.
		public Material material
		{
			get
			{
				if (m_materials.Length == 0 || m_materials[0] == null) return null;
				if (!ReferenceEquals(m_materials[0], m_instance))
					m_materials[0] = m_instance = new Material(m_materials[0]);
				return m_instance;
			}
			set
			{
				if (m_materials.Length == 0) m_materials = new Material[1];
				m_materials[0] = value;
			}
		}

		public int sortingOrder { get; set; }
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		// The same name always gives the same shader object.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			lock (s_shaders)
			{
				// Any non-null name yields a shader here, so Find never returns null for one,
				// while Unity's Shader.Find returns null when no shader has that name.
				if (!s_shaders.TryGetValue(name, out Shader s) || s == null) s_shaders[name] = s = new Shader { name = name };
				return s;
			}
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> m_floats;
		readonly Dictionary<string, Color> m_colors;
		readonly Dictionary<string, Vector4> m_vectors;
		readonly Dictionary<string, Texture> m_textures;
		int m_renderQueue = -1;

		public Material(Shader shader)
		{
			this.shader = shader;
			m_floats = new Dictionary<string, float>();
			m_colors = new Dictionary<string, Color>();
			m_vectors = new Dictionary<string, Vector4>();
			m_textures = new Dictionary<string, Texture>();
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name + " (Instance)";
			m_renderQueue = source.m_renderQueue;
			m_floats = new Dictionary<string, float>(source.m_floats);
			m_colors = new Dictionary<string, Color>(source.m_colors);
			m_vectors = new Dictionary<string, Vector4>(source.m_vectors);
			m_textures = new Dictionary<string, Texture>(source.m_textures);
		}

		public Shader shader { get; set; }
		// -1 means the shader's queue; shaders here all use the geometry queue (2000).
		public int renderQueue { get => m_renderQueue < 0 ? 2000 : m_renderQueue; set => m_renderQueue = value; }

		public void SetFloat(string name, float value) => m_floats[name] = value;
		public float GetFloat(string name) => m_floats.TryGetValue(name, out float v) ? v : 0f;
		public void SetColor(string name, Color value) => m_colors[name] = value;
		public void SetVector(string name, Vector4 value) => m_vectors[name] = value;
		public void SetTexture(string name, Texture value) => m_textures[name] = value;
		public Texture GetTexture(string name) => m_textures.TryGetValue(name, out Texture t) ? t : null;

		// Scale and offset share one "<name>_ST" vector (scale in xy, offset in zw), as shaders read them.
		public void SetTextureScale(string name, Vector2 value) { Vector4 st = GetST(name); m_vectors[name + "_ST"] = new Vector4(value.x, value.y, st.z, st.w); }
		public void SetTextureOffset(string name, Vector2 value) { Vector4 st = GetST(name); m_vectors[name + "_ST"] = new Vector4(st.x, st.y, value.x, value.y); }
		Vector4 GetST(string name) => m_vectors.TryGetValue(name + "_ST", out Vector4 v) ? v : new Vector4(1f, 1f, 0f, 0f);
	}

	public enum TextureFormat { RGBA32 = 4, ETC_RGB4 = 34 }
	public enum RenderTextureFormat { ARGB32 = 0 }
	public enum RenderTextureReadWrite { sRGB = 2 }

	public class Texture : Object
	{
		internal int m_width, m_height;
		public virtual int width => m_width;
		public virtual int height => m_height;
	}

	public class Texture2D : Texture
	{
		internal Texture2D(int width, int height) { m_width = width; m_height = height; }

		/// <summary>
		/// Always RGBA32 here, whatever image was read, while Unity reports the texture's actual
		/// format.
		/// </summary>
		public TextureFormat format { get; } = TextureFormat.RGBA32;

		// Width and height read from a PNG or JPEG header; anything else gives the 8x8 stand-in of an undecodable image.
		internal static Texture2D FromImage(byte[] b)
		{
			int w = 8, h = 8;
			if (b != null && b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
			{
				w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
				h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
			}
			else if (b != null && b.Length > 4 && b[0] == 0xFF && b[1] == 0xD8)
			{
				for (int i = 2; i + 8 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
				{
					byte m = b[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = b[i + 5] << 8 | b[i + 6];
						w = b[i + 7] << 8 | b[i + 8];
						break;
					}
				}
			}
			return new Texture2D(w, h);
		}
	}

	public class RenderTexture : Texture
	{
		static readonly List<RenderTexture> s_free = new List<RenderTexture>();
		readonly int m_depth;
		readonly RenderTextureFormat m_format;
		readonly RenderTextureReadWrite m_readWrite;
		readonly int m_antiAliasing;

		RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite, int antiAliasing)
		{
			m_width = width; m_height = height; m_depth = depth; m_format = format; m_readWrite = readWrite; m_antiAliasing = antiAliasing;
		}

		// A released texture with the same description is handed out again before a new one is made.
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite, int antiAliasing = 1)
		{
			lock (s_free)
			{
				int i = s_free.FindIndex(t => t != null && t.m_width == width && t.m_height == height && t.m_depth == depthBuffer
					&& t.m_format == format && t.m_readWrite == readWrite && t.m_antiAliasing == antiAliasing);
				if (i < 0) return new RenderTexture(width, height, depthBuffer, format, readWrite, antiAliasing);
				RenderTexture rt = s_free[i];
				s_free.RemoveAt(i);
				return rt;
			}
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
			if (temp == null) return;
			lock (s_free) if (!s_free.Contains(temp)) s_free.Add(temp);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>
		/// The rect and pivot arguments are ignored and only the texture is kept, while Unity's
		/// Sprite keeps both.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class Mesh : Object
	{
		public Mesh() { }
		internal Mesh(Mesh source)
		{
			name = source.name + " Instance";
			vertices = source.vertices;
			triangles = source.triangles;
		}

		Vector3[] m_vertices = new Vector3[0];
		int[] m_triangles = new int[0];
		// Like the engine, the arrays are copied on the way in and out.
		public Vector3[] vertices { get => (Vector3[])m_vertices.Clone(); set => m_vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		/// <summary>
		/// No check is made that each index refers to an existing vertex, while Unity refuses
		/// triangles that reference out-of-range vertices and logs an error.
		/// </summary>
		public int[] triangles { get => (int[])m_triangles.Clone(); set => m_triangles = value == null ? new int[0] : (int[])value.Clone(); }

		// Marking it no longer readable drops the CPU-side copy, so the arrays read back empty.
		public void UploadMeshData(bool markNoLongerReadable)
		{
			if (markNoLongerReadable) { m_vertices = new Vector3[0]; m_triangles = new int[0]; }
		}
	}

	public class MeshFilter : Component
	{
		[System.NonSerialized] Mesh m_instance;

		public Mesh sharedMesh { get; set; }

		// Reading mesh gives this filter its own copy of the shared mesh, once.
		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null) return sharedMesh = m_instance = new Mesh();
				if (!ReferenceEquals(sharedMesh, m_instance)) sharedMesh = m_instance = new Mesh(sharedMesh);
				return m_instance;
			}
			set => sharedMesh = value;
		}
	}

	public class ParticleSystem : Component
	{
		[System.NonSerialized] bool m_playing;

		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float gravityModifier { get; set; }
		public float time { get; set; }

		public void Play() => m_playing = true;
		public void Stop() => m_playing = false;
		/// <summary>
		/// Does nothing here, as no particles ever exist, while Unity removes all live particles of
		/// the system.
		/// </summary>
		public void Clear() { }
		// Jumps the system to time t from its start and leaves it paused there.
		public void Simulate(float t) { time = t; m_playing = false; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// Draws nothing here, while Unity draws the line among the editor's gizmos.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class StaticBatchingUtility
	{
		/// <summary>
		/// Does nothing here, while Unity combines the static meshes under the root into batches.
		/// </summary>
		public static void Combine(GameObject staticBatchRoot) { }
	}

	public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }

	public class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
		public Texture2D lightmapDir { get; set; }
		public Texture2D shadowMask { get; set; }
	}

	public static class LightmapSettings
	{
		static LightmapData[] s_lightmaps = new LightmapData[0];
		public static LightmapData[] lightmaps { get => (LightmapData[])s_lightmaps.Clone(); set => s_lightmaps = value == null ? new LightmapData[0] : (LightmapData[])value.Clone(); }
		public static LightmapsMode lightmapsMode { get; set; } = LightmapsMode.CombinedDirectional;
	}

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static Rendering.AmbientMode ambientMode { get; set; } = Rendering.AmbientMode.Skybox;
		public static Color ambientSkyColor { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
		public static Color ambientEquatorColor { get; set; } = new Color(0.114f, 0.125f, 0.133f, 1f);
		public static Color ambientGroundColor { get; set; } = new Color(0.047f, 0.043f, 0.035f, 1f);
		// The flat ambient colour is the sky colour under another name.
		public static Color ambientLight { get => ambientSkyColor; set => ambientSkyColor = value; }
		public static float ambientIntensity { get; set; } = 1f;
	}

	// Visibility is not computed (nothing is drawn), so no state change is ever reported.
	public class CullingGroup
	{
		BoundingSphere[] m_spheres;

		public delegate void StateChanged(CullingGroupEvent sphere);

		public StateChanged onStateChanged { get; set; }
		public Camera targetCamera { get; set; }
		public void SetBoundingSpheres(BoundingSphere[] array) => m_spheres = array;
		public void Dispose() { m_spheres = null; onStateChanged = null; targetCamera = null; }
	}

	public struct CullingGroupEvent
	{
		public int index { get; }
		public bool hasBecomeVisible { get; }
		public bool hasBecomeInvisible { get; }
	}
}

namespace UnityEngine.Rendering
{
	public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
}

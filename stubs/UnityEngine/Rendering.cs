// Stand-in for the Unity engine: Camera projection, plus renderers, materials, textures, meshes and particles that only hold values
// (a texture encodes its pixels to PNG).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4 }
	public enum RenderTextureFormat { ARGB32 = 0, R8 = 16 }

	public class Camera : Behaviour
	{
		float aspectValue = -1;
		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public RenderTexture targetTexture { get; set; }
		public float aspect { get => aspectValue > 0 ? aspectValue : (float)Screen.width / Screen.height; set => aspectValue = value; }
		/// <summary>
		/// Draws nothing here, unlike Unity, whose Render draws the camera's view.
		/// </summary>
		public void Render() { }

		// The first enabled camera tagged "MainCamera" in the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject root in PlayerLoop.roots.ToArray())
					foreach (Camera c in root.GetComponentsInChildren<Camera>())
						if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		// Half extents of the view at distance 1 (perspective) or at any distance (orthographic).
		Vector2 HalfView()
		{
			float h = orthographic ? orthographicSize : MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfView();
			float d = orthographic ? 1 : v.z;
			if (d == 0) d = 1e-6f;
			return new Vector3((v.x / (half.x * d) * 0.5f + 0.5f) * Screen.width, (v.y / (half.y * d) * 0.5f + 0.5f) * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector2 half = HalfView();
			float d = orthographic ? 1 : position.z;
			var v = new Vector3((position.x / Screen.width - 0.5f) * 2 * half.x * d, (position.y / Screen.height - 0.5f) * 2 * half.y * d, position.z);
			return transform.position + transform.rotation * v;
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : origin - transform.position;
			return new Ray(origin, dir);
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// This never gives null, unlike Unity, which returns null for a shader name it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Copies only these four values, not the values given to SetColor, SetFloat, SetVector or
		/// SetTexture, nor the texture offset and scale. Unity's copy constructor copies all
		/// properties.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; renderQueue = source.renderQueue; }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public int renderQueue { get; set; } = 2000;
		public void SetColor(string name, Color value) => props[name] = value;
		public Color GetColor(string name) => props.TryGetValue(name, out object v) ? (Color)v : default;
		public void SetFloat(string name, float value) => props[name] = value;
		public void SetVector(string name, Vector4 value) => props[name] = value;
		public void SetTexture(string name, Texture value) => props[name] = value;
		public bool SetPass(int pass) => true;
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public void Apply() { }
		// A PNG (8-bit RGBA, top row first) of the pixels GetPixel gives.
		public byte[] EncodeToPNG()
		{
			var rows = new MemoryStream();
			using (var z = new ZLibStream(rows, CompressionLevel.Optimal, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color c = GetPixel(x, y);
						foreach (float v in new[] { c.r, c.g, c.b, c.a }) z.WriteByte((byte)Mathf.RoundToInt(Mathf.Clamp01(v) * 255));
					}
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", Int(width).Concat(Int(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", rows.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			png.Write(Int(data.Length));
			png.Write(typed);
			png.Write(Int((int)System.IO.Hashing.Crc32.HashToUInt32(typed)));
		}
		static byte[] Int(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		/// <summary>
		/// This always gives the all-zero color, unlike Unity, which gives the stored pixel, so
		/// EncodeToPNG here always yields a fully transparent image of the texture's size.
		/// </summary>
		public Color GetPixel(int x, int y) => default;
		public void ReadPixels(Rect source, int destX, int destY) { }
		// Takes the size from a PNG header; the pixels are not decoded.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			}
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public static RenderTexture active { get; set; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors32 = new Color32[0]; }
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		/// <summary>
		/// Returns the shared mesh itself, creating an empty one when none is set. Unity first
		/// duplicates a shared mesh for this filter.
		/// </summary>
		public Mesh mesh { get => sharedMesh ??= new Mesh(); set => sharedMesh = value; }
		public Mesh sharedMesh { get; set; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null; set => sharedMaterials = new[] { value }; }
		public Material[] sharedMaterials { get; set; } = { new Material((Shader)null) }; // blank: there is no art
		/// <summary>
		/// Returns the shared material itself, where Unity gives this renderer its own copy.
		/// </summary>
		public Material material { get => sharedMaterial ??= new Material((Shader)null); set => sharedMaterial = value; }
		public Material[] materials { get => sharedMaterials; set => sharedMaterials = value; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
	}
	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[0];
		public void SetVertexCount(int count) => Array.Resize(ref points, count);
		public void SetPosition(int index, Vector3 position) => points[index] = position;
		public void SetColors(Color start, Color end) { }
		public void SetWidth(float start, float end) { }
	}
	public class ParticleSystemRenderer : Renderer
	{
		public float lengthScale { get; set; } = 2;
		public float velocityScale { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve { public float constantMax; public MinMaxCurve(float constant) { constantMax = constant; } }
		public struct EmissionModule { public bool enabled; public MinMaxCurve rate; public int burstCount; }
		/// <summary>
		/// A plain struct held in a property, so a changed copy takes effect only when assigned
		/// back. Unity's module copy writes through to the system.
		/// </summary>
		public EmissionModule emission { get; set; } = new EmissionModule { enabled = true, rate = new MinMaxCurve(10) };
		public float duration { get; set; } = 5;
		public bool loop { get; set; } = true;
		public bool isPlaying { get; private set; }
		public float startDelay { get; set; }
		public float startLifetime { get; set; } = 5;
		public float startSize { get; set; } = 1;
		public float startSpeed { get; set; } = 5;
		public Color startColor { get; set; } = Color.white;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Simulate(float t, bool withChildren = true, bool restart = true) { }
	}

	public class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
		public Texture2D lightmapDir { get; set; }
	}
	public static class LightmapSettings { public static LightmapData[] lightmaps { get; set; } = new LightmapData[0]; }

	/// <summary>
	/// GL, GUI and Gizmos draw nothing in this stub, and GUILayout.Button never reports a click.
	/// </summary>
	public static class GL
	{
		public const int LINES = 1, QUADS = 7;
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void Vertex3(float x, float y, float z) { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadPixelMatrix() { }
	}
	public static class GUI { public static void Label(Rect position, string text) { } }
	public static class GUILayout { public static bool Button(string text) => false; }
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}

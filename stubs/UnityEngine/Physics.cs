// Stand-in for the Unity engine: colliders, rays and raycasts against BoxColliders, LayerMask names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	// Moves its transform directly; no collision.
	public class CharacterController : Collider
	{
		public float height { get; set; } = 2;
		public float radius { get; set; } = 0.5f;
		public float skinWidth { get; set; } = 0.08f;
		public void Move(Vector3 motion) => transform.position += motion;
		/// <summary>
		/// The y part of speed is dropped and no gravity is added, unlike Unity's SimpleMove, which
		/// applies gravity.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime; return true; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = default;
			foreach (RaycastHit h in hits) if (hitInfo.collider == null || h.distance < hitInfo.distance) hitInfo = h;
			return hits.Length > 0;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject root in PlayerLoop.roots.ToArray())
				foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>())
					if (box.enabled && (layerMask & (1 << box.gameObject.layer)) != 0 && Hit(box, ray, out float t) && t <= maxDistance)
						hits.Add(new RaycastHit { collider = box, distance = t, point = ray.GetPoint(t) });
			return hits.ToArray();
		}

		// Slab test in the box's local space; the ray parameter is the same in both spaces.
		static bool Hit(BoxCollider box, Ray ray, out float t)
		{
			Transform tf = box.transform;
			Vector3 o = tf.InverseTransformPoint(ray.origin), d = tf.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 min = box.center - box.size * 0.5f, max = box.center + box.size * 0.5f;
			float near = 0, far = float.PositiveInfinity;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				if (MathF.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = MathF.Max(near, MathF.Min(t1, t2));
				far = MathF.Min(far, MathF.Max(t1, t2));
				if (near > far) return false;
			}
			// Because near starts at 0, a ray whose origin is inside the box hits it at distance
			// 0, whereas Unity's raycasts ignore colliders that contain the origin.
			t = near;
			return true;
		}
	}

	public struct LayerMask
	{
		// Unity's built-in layers and the project's own layers.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Touch", "Build", "Army", "Shadow", "WarFog", "Effect", "MapUI", "Unit" };
		public int value;
		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
			return mask;
		}
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}
}

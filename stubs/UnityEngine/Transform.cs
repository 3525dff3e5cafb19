// Stand-in for the Unity engine: Transform, the parent/child tree with local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTf;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get => parentTf; set => SetParent(value, true); }
		public Transform root { get { Transform t = this; while (t.parentTf != null) t = t.parentTf; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 position
		{
			get => parentTf == null ? localPosition : parentTf.TransformPoint(localPosition);
			set => localPosition = parentTf == null ? value : parentTf.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTf == null ? localRotation : parentTf.rotation * localRotation;
			set => localRotation = parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * value;
		}
		/// <summary>
		/// Multiplies the scales component by component and ignores rotation. Under a rotated
		/// parent with non-uniform scale, this can differ from Unity's lossyScale, which is read
		/// from the world matrix.
		/// </summary>
		public Vector3 lossyScale => parentTf == null ? localScale : Vector3.Scale(parentTf.lossyScale, localScale);
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTf == null ? v : parentTf.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = parentTf == null ? p : parentTf.InverseTransformPoint(p);
			v = Quaternion.Inverse(localRotation) * (v - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTf) if (t == p) return true; return false; }

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parentTf)) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			if (parentTf != null) parentTf.children.Remove(this); else PlayerLoop.roots.Remove(gameObject);
			parentTf = p;
			if (p != null) p.children.Add(this); else if (!gameObject.template) PlayerLoop.roots.Add(gameObject);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			gameObject.RefreshTree();
		}

		// Finds a descendant by a "a/b/c" path of child names, active or not.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}
}

using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>Writes a mesh as a Wavefront .obj file (vertices scaled by scale, uvs, faces).</summary>
public static class ObjExporter
{
	public static void MeshToFile(MeshFilter meshFilter, string path, float scale)
	{
		Mesh mesh = meshFilter.sharedMesh;
		CultureInfo ci = CultureInfo.InvariantCulture;
		StringBuilder sb = new StringBuilder();
		sb.Append("g ").Append(meshFilter.name).Append('\n');
		foreach (Vector3 v in mesh.vertices)
			sb.Append(string.Format(ci, "v {0} {1} {2}\n", -v.x * scale, v.y * scale, v.z * scale));
		foreach (Vector2 uv in mesh.uv)
			sb.Append(string.Format(ci, "vt {0} {1}\n", uv.x, uv.y));
		int[] t = mesh.triangles;
		// x is mirrored, so the winding is reversed to keep faces pointing out.
		for (int i = 0; i + 2 < t.Length; i += 3)
			sb.Append(string.Format("f {0}/{0} {1}/{1} {2}/{2}\n", t[i] + 1, t[i + 2] + 1, t[i + 1] + 1));
		FileUtils.CheckDirectory(path);
		File.WriteAllText(path, sb.ToString());
	}
}

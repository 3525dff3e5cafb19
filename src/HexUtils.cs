using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flat-topped hex grid of the world map. Cell (gx, gy) sits at x = 1.5 * size * gx and
/// z = -sqrt(3) * size * (gy + 0.5 for odd gx): odd columns are shifted half a row down, rows grow
/// towards negative z. Sides are numbered 1 to 6 clockwise from the top.
/// </summary>
public static class HexUtils
{
	private static readonly float sqrt3 = Mathf.Sqrt(3f);
	private static float size = 0.77f;

	/// <summary>Interleaved (dx, dy) pairs of the centre and the cells within 1, 2 or 3 steps, for even and odd columns.</summary>
	public static readonly int[] even1 = Range(1, false);
	public static readonly int[] radix1 = Range(1, true);
	public static readonly int[] even2 = Range(2, false);
	public static readonly int[] radix2 = Range(2, true);
	public static readonly int[] even3 = Range(3, false);
	public static readonly int[] radix3 = Range(3, true);

	public static void SetSize(float value)
	{
		size = value;
	}

	public static void GridToWorld(int gx, int gy, out float px, out float py)
	{
		px = gx * 1.5f * size;
		py = -(gy + ((gx & 1) == 1 ? 0.5f : 0f)) * sqrt3 * size;
	}

	public static void WorldToGrid(float px, float py, out int gx, out int gy)
	{
		float y = -py;
		float q = px * 2f / 3f / size;
		float r = (-px / 3f + sqrt3 / 3f * y) / size;
		int cq, cr;
		RoundCube(q, r, out cq, out cr);
		gx = cq;
		gy = cr + (cq - (cq & 1)) / 2;
	}

	/// <summary>Offset from a cell centre to the corner at the end of the side (the corner shared with the next side).</summary>
	public static Vector2 GetVertexOff(int side)
	{
		float angle = (60f - (side - 1) * 60f) * Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(angle) * size, Mathf.Sin(angle) * size);
	}

	/// <summary>Number of steps between two cells.</summary>
	public static int Distance(int x1, int y1, int x2, int y2)
	{
		int q1 = x1, r1 = y1 - (x1 - (x1 & 1)) / 2;
		int q2 = x2, r2 = y2 - (x2 - (x2 & 1)) / 2;
		int dq = q1 - q2, dr = r1 - r2;
		return (Mathf.Abs(dq) + Mathf.Abs(dr) + Mathf.Abs(dq + dr)) / 2;
	}

	private static void RoundCube(float q, float r, out int cq, out int cr)
	{
		float s = -q - r;
		int rq = Mathf.RoundToInt(q), rr = Mathf.RoundToInt(r), rs = Mathf.RoundToInt(s);
		float dq = Mathf.Abs(rq - q), dr = Mathf.Abs(rr - r), ds = Mathf.Abs(rs - s);
		if (dq > dr && dq > ds) rq = -rr - rs;
		else if (dr > ds) rr = -rq - rs;
		cq = rq;
		cr = rr;
	}

	/// <summary>The centre first, then for radius 1 the six neighbours in side order 1..6, then the outer rings.</summary>
	private static int[] Range(int radius, bool odd)
	{
		int gx = odd ? 1 : 0;
		List<int> list = new List<int>() { 0, 0 };
		// Side order: top, top right, bottom right, bottom, bottom left, top left, as axial steps.
		int[] dq = { 0, 1, 1, 0, -1, -1 };
		int[] dr = { -1, -1, 0, 1, 1, 0 };
		for (int ring = 1; ring <= radius; ring++)
		{
			for (int side = 0; side < 6; side++)
			{
				// Walks the ring: start ring steps out in this side's direction, then along the next edge.
				int q = dq[side] * ring, r = dr[side] * ring;
				int next = (side + 2) % 6;
				for (int k = 0; k < ring; k++)
				{
					AddOffset(list, gx, q, r);
					q += dq[next];
					r += dr[next];
				}
			}
		}
		return list.ToArray();
	}

	private static void AddOffset(List<int> list, int gx, int dq, int dr)
	{
		int q0 = gx, r0 = -(gx - (gx & 1)) / 2;
		int q = q0 + dq, r = r0 + dr;
		list.Add(q - gx);
		list.Add(r + (q - (q & 1)) / 2);
	}
}

/*
 * Turns a list of 2D nodes into a flat, closed ribbon mesh on the XZ plane. BuildMesh closes the
 * node loop and samples a Catmull-Rom curve through it with CalculateCurve. GetVertices then
 * offsets that curve to both sides by half the width, and GetVerticesUV gives each vertex pair a U
 * coordinate by arc length. Finally BuildMesh writes the vertices, triangles and UVs into the
 * MeshFilter's mesh. The node methods only edit the stored list, so BuildMesh must run again
 * before an edit shows in the mesh. Because of ExecuteInEditMode, Awake also runs in the editor to
 * fetch the required MeshFilter and MeshRenderer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
public class CurveMeshBuilder : MonoBehaviour
{
    public bool drawGizmos = false;
    private MeshFilter meshFilter;
    private MeshRenderer meshRender;
    //for export
    public bool isExporter = false;
    public string exporterName;

    /// <summary>
    /// Control nodes as x/y; BuildMesh maps y to world z. The list keeps its content across builds
    /// until Remove or Clear.
    /// </summary>
    private List<Vector2> nodeList = new List<Vector2>();

    /// <summary>
    /// Samples per node-to-node span; 1 reproduces the nodes themselves, and larger values add
    /// points in between.
    /// </summary>
    public int smooth = 1; //平滑度
    /// <summary>
    /// Full ribbon width; each side is offset by half of it, so 0.1 puts each edge 0.05 from the
    /// curve.
    /// </summary>
    public float width = 0.1f; //线段宽度
    /// <summary>
    /// U value reached at the ribbon's end; U grows with arc length from 0 up to this value.
    /// </summary>
    public float uvTiling = 1f; //图片速度

    void Awake()
    {
        meshFilter = gameObject.GetComponent<MeshFilter>();
        meshRender = gameObject.GetComponent<MeshRenderer>();
    }

    /// <summary>
    /// 添加路径节点
    /// </summary>
    /// <param name="position">节点坐标</param>
    /// <param name="index">插入index</param>
    public void AddNode(Vector2 position, int index = -1)
    {
        // -1 appends; any other index goes through List.Insert, which throws when it lies outside
        // 0..Count.
        if (index == -1)
        {
            nodeList.Add(position);
        }
        else
        {
            nodeList.Insert(index, position);
        }
    }

    /// <summary>
    /// 添加路径节点
    /// </summary>
    /// <param name="positionList">节点坐标列表</param>
    public void AddNodeList(List<Vector2> positionList)
    {
        nodeList.AddRange(positionList);
    }

    /// <summary>
    /// 清除对应顺序节点
    /// </summary>
    /// <param name="index">对应节点索引</param>
    public void Remove(int index)
    {
        nodeList.RemoveAt(index);
    }

    /// <summary>
    /// True once any node is stored, whether or not a mesh has been built.
    /// </summary>
    public bool IsUsed { get { return nodeList.Count > 0; } }

    public void SetRender(Material mat)
    {
        meshRender.sharedMaterial = mat;
        GameUtils.ResetShader(gameObject);
    }

    /// <summary>
    /// 对象重新成缓存池时清楚节点，等待重新编辑
    /// </summary>
    public void Clear()
    {
        nodeList.Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 重新构建Mesh
    /// </summary>
    public bool BuildMesh()
    {
        int length = nodeList.Count;
        // Fewer than two nodes give no span to build from, and the current mesh is left untouched.
        if (length < 2)
        {
            return false;
        }

        // Working copy, so the stored nodes never gain the closing duplicate; the first node is
        // appended only when the last differs, so an already closed list is not closed twice.
        List<Vector2> points = new List<Vector2>(nodeList);
        if (points[0] != points[length - 1])
        {
            //CLose loop
            points.Add(points[0]);
        }
        //CreateMesh
        Vector2 v2to1 = points[1] - points[0];
        // Gives the span that returns to the first node a real following neighbour instead of the
        // open-curve end clamp. Example: nodes A,B,C become A,B,C,A,A+0.05*dir(AB), and the short
        // extra span is sampled too.
        points.Add(points[0] + v2to1.normalized * 0.05f);   //为求平滑需要添加一个点
        //生成平滑曲线
        List<Vector2> smoothPoints = CalculateCurve(points, smooth, false);
        List<Vector2> vertices = GetVertices(smoothPoints, width * 0.5f);
        List<Vector2> uvs = GetVerticesUV(smoothPoints);

        Vector3[] vector3s = new Vector3[vertices.Count];
        Vector2[] vector2s = new Vector2[uvs.Count];
        // For 2N vertices (N curve samples) there are N-1 quads of two triangles, that is 6N-6
        // indices, which equals (2N-2)*3.
        int[] triangles = new int[(vertices.Count - 2) * 3];
        for (int i = 0; i < vertices.Count; i++)
        {
            // Curve x/y become world x/z on the y=0 plane.
            vector3s[i].Set(vertices[i].x, 0, vertices[i].y);
        }
        for (int i = 0; i < uvs.Count; i++)
        {
            vector2s[i].Set(uvs[i].x, uvs[i].y);
        }
        // Each step joins vertex pair i-2,i-1 to pair i,i+1. With 6 vertices, i=2 writes 0,2,1 and
        // 1,2,3, and i=4 writes 2,4,3 and 3,4,5.
        for (int i = 2; i < vertices.Count; i += 2)
        {
            int index = (i - 2) * 3;
            triangles[index] = i - 2;
            triangles[index + 1] = i;
            triangles[index + 2] = i - 1;
            triangles[index + 3] = i - 1;
            triangles[index + 4] = i;
            triangles[index + 5] = i + 1;
        }
        Mesh m = meshFilter.mesh;
        if (m == null)
        {
            m = new Mesh();
        }
        // Cleared first so that assigning vertex arrays of a new length does not clash with the
        // old triangle indices.
        m.Clear();

        m.vertices = vector3s;
        m.triangles = triangles;
        m.uv = vector2s;
        m.RecalculateNormals();

        // When exporting, the built mesh is also written as exporterName plus .obj at the path
        // FileUtils.PersistentDataPath returns.
        if (isExporter)
        {
            //Export Mesh Object
            ObjExporter.MeshToFile(meshFilter, FileUtils.PersistentDataPath(exporterName + ".obj", false), 1f);
        }
        return true;
    }

    /// <summary>
    /// 生成曲线
    /// </summary>
    /// <param name="points">坐标点列表，先按顺订再反序订</param>
    /// <param name="smooth">平滑度</param>
    /// <param name="curveClose">是否成闭环</param>
    /// <returns></returns>
    public List<Vector2> CalculateCurve(IList<Vector2> points, int smooth, bool curveClose)
    {
        // Samples the curve span by span: each span from point1 to next uses the neighbours prev
        // and next2 to form cubic coefficients p0..p3. These are evaluated in Horner form at t =
        // 0, 1/smooth, ..., 1, where t=0 gives point1 and t=1 gives next. Every span after the
        // first skips its first sample, which repeats the previous end, so the result holds
        // smooth*spans+1 points; 4 open points with smooth 3 give 10.
        int count = points.Count;
        // Closed curves have one span per point and wrap back to the start; open curves have one
        // span fewer.
        int length = curveClose ? count : count - 1;

        List<Vector2> result = new List<Vector2>((smooth + 1) * length);
        Vector2[] segmentPoints = new Vector2[smooth + 1];
        float step = 1f / smooth; //步长

        for (int i = 0; i < length; i++)
        {
            Vector2 prev, next, next2;
            Vector2 point1 = points[i];
            if (curveClose)
            {
                // Wraps indices for closed curves: prev at i=0 is the last span's start, and next
                // and next2 wrap past count.
                prev = i == 0 ? points[length - 1] : points[i - 1];
                next = i + 1 < count ? points[i + 1] : points[i + 1 - count];
                next2 = i + 2 < count ? points[i + 2] : points[i + 2 - count];
            }
            else
            {
                // Open ends clamp the missing neighbour to the end point itself.
                prev = i == 0 ? point1 : points[i - 1];
                next = points[i + 1];
                next2 = i == length - 1 ? next : points[i + 2];
            }
            //按公式计算曲线
            Vector2 p0 = point1;
            Vector2 p1 = 0.5f * (-prev + next);
            Vector2 p2 = prev - 2.5f * point1 + 2.0f * next - 0.5f * next2;
            Vector2 p3 = 0.5f * (-prev + 3.0f * point1 - 3.0f * next + next2);
            float t = 0;
            for (int j = 0; j <= smooth; j++)
            {
                segmentPoints[j] = p0 + t * (p1 + t * (p2 + t * p3));
                t += step;
            }
            //添加进结果集
            for (int j = result.Count == 0 ? 0 : 1; j < segmentPoints.Length; j++)
            {
                result.Add(segmentPoints[j]);
            }
        }
        return result;
    }


    /// <summary>
    /// 定义一个线段
    /// </summary>
    public struct CurveSegment2D
    {
        public Vector2 point1;
        public Vector2 point2;

        public CurveSegment2D(Vector2 point1, Vector2 point2)
        {
            this.point1 = point1;
            this.point2 = point2;
        }

        public Vector2 SegmentVector
        {
            get { return point2 - point1; }
        }
    }

    /// <summary>
    /// 返回所有输入点围成的线段集合
    /// </summary>
    /// <param name="points">坐标点列表，先按顺订再反序订</param>
    /// <returns></returns>
    private List<CurveSegment2D> GetSegments(List<Vector2> points)
    {
        // Consecutive point pairs, so n points give n-1 segments.
        List<CurveSegment2D> list = new List<CurveSegment2D>(points.Count - 1);
        for (int i = 1; i < points.Count; i++)
        {
            list.Add(new CurveSegment2D(points[i - 1], points[i]));
        }
        return list;
    }

    /// <summary>
    /// Builds the two ribbon edges. Each segment is shifted by expands along its left normal for
    /// side1 and the opposite way for side2. Inner corners take the intersection of the two
    /// adjacent shifted lines, a mitre join. When those lines are refused as parallel, the later
    /// segment's start is used instead. Each side ends with points.Count entries, and the result
    /// interleaves side1, side2 per curve point, so even indices are side1 and odd ones side2.
    /// </summary>
    private List<Vector2> GetVertices(List<Vector2> points, float expands)
    {
        List<CurveSegment2D> sourceSegments = GetSegments(points);
        List<CurveSegment2D> outSegments = new List<CurveSegment2D>(sourceSegments.Count);
        List<CurveSegment2D> inSegments = new List<CurveSegment2D>(sourceSegments.Count);
        for (int i = 0; i < sourceSegments.Count; i++)
        {
            // (-y, x) turns the segment direction a quarter counterclockwise; for a segment along
            // +x this is +y.
            Vector2 moveParam = new Vector2(-sourceSegments[i].SegmentVector.y, sourceSegments[i].SegmentVector.x).normalized;
            outSegments.Add(new CurveSegment2D(sourceSegments[i].point1 + moveParam * expands, sourceSegments[i].point2 + moveParam * expands));
            inSegments.Add(new CurveSegment2D(sourceSegments[i].point1 - moveParam * expands, sourceSegments[i].point2 - moveParam * expands));
        }

        List<Vector2> side1 = new List<Vector2>(points.Count);
        List<Vector2> side2 = new List<Vector2>(points.Count);
        for (int i = 0; i < outSegments.Count; i++)
        {
            if (i == 0)
            {
                side1.Add(outSegments[0].point1);
            }
            else
            {
                Vector2 intersection;
                if (!TryCalculateLinesIntersection(outSegments[i - 1], outSegments[i], out intersection, 0.1f))
                {
                    intersection = outSegments[i].point1;
                }
                side1.Add(intersection);
            }
            if (i == outSegments.Count - 1)
            {
                side1.Add(outSegments[i].point2);
            }
        }
        for (int i = 0; i < inSegments.Count; i++)
        {
            if (i == 0)
            {
                side2.Add(inSegments[0].point1);
            }
            else
            {
                Vector2 intersection;
                if (!TryCalculateLinesIntersection(inSegments[i - 1], inSegments[i], out intersection, 0.1f))
                {
                    intersection = inSegments[i].point1;
                }
                side2.Add(intersection);
            }
            if (i == inSegments.Count - 1)
            {
                side2.Add(inSegments[i].point2);
            }
        }

        List<Vector2> result = new List<Vector2>(points.Count * 2);
        for (int i = 0; i < points.Count; i++)
        {
            result.Add(side1[i]);
            result.Add(side2[i]);
        }
        return result;
    }

    /// <summary>
    /// U runs along the curve by accumulated length, scaled so the whole curve spans 0..uvTiling. V
    /// is 1 for side1 and 0 for side2, matching GetVertices' interleaved order. Example: points 1
    /// and then 2 units apart with uvTiling 1 give U values 0, 1/3 and 1.
    /// </summary>
    private List<Vector2> GetVerticesUV(List<Vector2> points)
    {
        List<Vector2> result = new List<Vector2>(points.Count * 2);

        float length = 0;
        float step = 0;
        float nextLength = 0;
        for (int i = 1; i < points.Count; i++)
        {
            length += Vector2.Distance(points[i - 1], points[i]);
        }
        step = uvTiling / length;

        for (int i = 0; i < points.Count; i++)
        {
            if (i == 0)
            {
                result.Add(new Vector2(0, 1));
                result.Add(new Vector2(0, 0));
            }
            else if (i == points.Count - 1)
            {
                // The last pair is pinned to uvTiling exactly rather than taken from the summed
                // lengths.
                result.Add(new Vector2(uvTiling, 1));
                result.Add(new Vector2(uvTiling, 0));
            }
            else
            {
                nextLength += Vector2.Distance(points[i - 1], points[i]);
                float uvX = nextLength * step;
                result.Add(new Vector2(uvX, 1));
                result.Add(new Vector2(uvX, 0));
            }
        }

        return result;
    }


    /// <summary>
    /// Intersects the two segments as infinite lines, not bounded segments. d is the cross product
    /// of the two directions and is zero when they are parallel. Angles within angleLimit degrees
    /// of 0 or 180 are refused too, since nearly parallel lines meet very far out. The point comes
    /// from solving both line equations with d as the denominator.
    /// </summary>
    private bool TryCalculateLinesIntersection(CurveSegment2D segment1, CurveSegment2D segment2, out Vector2 intersection, float angleLimit)
    {
        intersection = new Vector2();

        Vector2 point1 = segment1.point1;
        Vector2 point2 = segment1.point2;
        Vector2 point3 = segment2.point1;
        Vector2 point4 = segment2.point2;
        float d = ((point2.y - point1.y) * (point4.x - point3.x)) - ((point1.x - point2.x) * (point3.y - point4.y));

        if (d == 0)
        {
            return false;
        }

        float ang = Vector2.Angle(segment1.SegmentVector, segment2.SegmentVector);
        if (ang < angleLimit || 180f - ang < angleLimit)
        {
            return false;
        }

        float xi = (((point2.x - point1.x) * (point4.x - point3.x) * (point3.y - point1.y)) + ((point2.y - point1.y) * (point4.x - point3.x) * point1.x) - ((point4.y - point3.y) * (point2.x - point1.x) * point3.x)) / d;
        float yi = -(((point2.y - point1.y) * (point4.y - point3.y) * (point3.x - point1.x)) + ((point2.x - point1.x) * (point4.y - point3.y) * point1.y) - ((point4.x - point3.x) * (point2.y - point1.y) * point3.y)) / d;
        intersection.Set(xi, yi);

        return true;
    }
}

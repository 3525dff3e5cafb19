/*
 * Makes a flag mesh ripple by rewriting the Y of its vertices with a sine wave each frame, leaving
 * rows past 70% of the height unchanged. Awake builds the mesh with MeshUtils.CreateMesh using 1
 * by 10 segments, which the fixed counts of 2 by 11 vertices match. SetFlag assigns textures to
 * the flag shader's texture slots on the renderer's material.
 */
using UnityEngine;

public class FlagWave : MonoBehaviour
{
    private MeshFilter meshFilter;
    private MeshRenderer meshRenderer;
    /// <summary>
    /// 宽轴顶点的个数
    /// </summary>
    private float sWidth;
    /// <summary>
    /// 高轴顶点的个数
    /// </summary>
    private float sHeight;

    void Awake()
    {
        meshFilter = transform.GetComponent<MeshFilter>();
        meshRenderer = transform.GetComponent<MeshRenderer>();
        sWidth = 2f;
        sHeight = 11f;
        MeshUtils.CreateMesh(meshFilter, 0.72f, 0.8f, 1, 10);
    }

    void Update()
    {
        Vector3 vector3;
        int i;
        // len is (int)7.7 = 7. Vertex j sits in row j / 2, so rows 0 to 7 (16 vertices) move, and
        // each row's phase is offset by (11 - row) * 100.
        int len = (int)(sHeight * 0.7f);//高轴顶点的个数的70%
        Mesh mesh = meshFilter.mesh;
        Vector3[] vertices = mesh.vertices;
        for (int j = 0, max = vertices.Length; j < max; j++)
        {
            vector3 = vertices[j];
            i = (int)(j / sWidth);
            if (i > len)
            {
                break;
            }
            vertices[j].y = Mathf.Sin(Time.time * 3f + vector3.z + (sHeight - i) * 100f) * 0.03f;
        }
        mesh.vertices = vertices;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    public void SetFlag(Texture2D flagBgTex, Texture2D flagTex)
    {
        meshRenderer.material.SetTexture("_FlagBgTex", flagBgTex);
        meshRenderer.material.SetTexture("_FlagTex", flagTex);
    }

    public void SetFlag(Texture2D flagTex)
    {
        meshRenderer.material.SetTexture("_FlagBgTex", flagTex);
    }
}

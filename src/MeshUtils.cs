/*
 * Builds a flat grid mesh of the given width and height on the XZ plane and assigns it to the
 * filter. The grid is split into segmentWidth by segmentHeight cells. UVs run from 0 to 1 across
 * the grid, and each cell is drawn as two triangles.
 */
using UnityEngine;

public static class MeshUtils
{
    public static void CreateMesh(MeshFilter filter, float width, float height, int segmentWidth, int segmentHeight)
    {
        Mesh msh = new Mesh();
        filter.mesh = msh;

        int hCount, numTriangles, numVertices;
        int wCount;
        // This holds the vertex count at this point: (segmentWidth+1)*(segmentHeight+1), so 2 by 1
        // segments give 6 vertices.
        numTriangles = Mathf.FloorToInt((segmentWidth+1)*(segmentHeight+1));
        float x, y;
        // Segment counts must be positive, or these divisions produce infinite steps.
        float hStep = width / segmentWidth;
        float vStep = height / segmentHeight;
        float ustep = 1f / segmentWidth;
        float vstep = 1f / segmentHeight;
        
        Vector2[] uvs = new Vector2[numTriangles];

        Vector3[] vertices = new Vector3[numTriangles];

        numVertices = 0;
        for (hCount = 0; hCount <= segmentHeight; hCount++)
        {
            for (wCount = 0; wCount <= segmentWidth; wCount++)
            {
                // Vertices are laid out row by row with y fixed at 0, so a vertex's index is
                // wCount + hCount*(segmentWidth+1).
                vertices[numVertices] = new Vector3(wCount * hStep, 0f, hCount * vStep);
                uvs[numVertices] = new Vector2(wCount * ustep, hCount * vstep);
                numVertices++;
            }
        }
        numTriangles = Mathf.FloorToInt(segmentWidth * segmentHeight * 6);

        int[] triangles = new int[numTriangles];
        numVertices = 0;

        for (hCount = 0; hCount < segmentHeight; hCount++)
        {
            for (wCount = 0; wCount < segmentWidth; wCount++)
            {
                int numcols = segmentWidth + 1;
                // one is a cell's lower corner and two the corner one row above. For width 2, cell
                // (1,0) gives one=1 and two=4, so the triangles are (1,5,2) and (1,4,5).
                int one = wCount + hCount * numcols;
                int two = wCount + (hCount + 1) * numcols;
                triangles[numVertices + 0] = one;
                triangles[numVertices + 1] = two + 1;
                triangles[numVertices + 2] = one + 1;
                triangles[numVertices + 3] = one;
                triangles[numVertices + 4] = two;
                triangles[numVertices + 5] = two + 1;
                numVertices += 6;
            }
        }

        // Vertices are set before triangles because Unity checks triangle indices against the
        // current vertex array.
        msh.vertices = vertices;
        msh.uv = uvs;
        msh.triangles = triangles;
        msh.RecalculateNormals();
        msh.RecalculateBounds();
    }
}

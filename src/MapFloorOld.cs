/*
 * One floor tile: a GameObject with a subdivided plane mesh whose vertex heights come from noise
 * sampled at world coordinates. SetData parents the tile, sets the heights, assigns the material
 * and places it with the top-left corner as origin. Clear hides it for pooling and Dispose
 * destroys it.
 */
using UnityEngine;

public class MapFloorOld
{
    private GameObject mGameObject;
    private Transform mTransform;
    private MeshFilter mFilter;
    private MeshRenderer mRenderer;

    // 细分段数
    private int segmentWidth = 20;
    /// <summary>
    /// With 20 segments each way the mesh has 21 by 21 = 441 vertices, which is the count
    /// SetVertices walks.
    /// </summary>
    private int segmentHeight = 20;

    public MapFloorOld()
    {
        mGameObject = new GameObject("MapFloor");
        mTransform = mGameObject.transform;
        mFilter = mGameObject.AddComponent<MeshFilter>();
        mRenderer = mGameObject.AddComponent<MeshRenderer>();
        
        // The mesh is built once here; later SetData calls only rewrite its vertex heights.
        MeshUtils.CreateMesh(mFilter, MapUtils.floorWidth, MapUtils.floorHeight, segmentWidth, segmentHeight);
    }

    public void SetData(int gx,int gy,MapConfig mapConfig, Transform parent, NoiseProvider noiseProvider)
    {
        // A null config counts as not black, so that tile gets noise heights.
        bool isBlack = (mapConfig != null && mapConfig.areaLevel == MapAreaLevel.Black);

        mTransform.parent = parent;
        mTransform.localScale = Vector3.one;

        Vector3 mapPos = Vector3.zero;

        MapUtils.RectGridToWorld(gx, gy, out mapPos.x, out mapPos.z,MapUtils.floorWidth,MapUtils.floorHeight);
        // Heights are sampled at the unshifted grid corner, before the z shift below.
        SetVertices(mapPos.x, mapPos.z, noiseProvider, isBlack);
        // Loaded on every SetData and set as sharedMaterial, so all tiles use one material asset.
        SetMaterial(Resources.Load<Material>("Materials/Mat_MapFloor_grass5"));

        // 由于更换为 左上角为 0,0点
        mapPos.z -= MapUtils.floorHeight;

        mTransform.localPosition = mapPos;
        
        mGameObject.SetActive(true);
    }

    private void SetVertices(float offX, float offZ, NoiseProvider noiseProvider,bool isBlack)
    {
        int i, j;
        int y = 0;
        // Reading MeshFilter.mesh gives this filter its own mesh instance, so changing heights
        // here leaves other tiles untouched.
        Mesh mesh = mFilter.mesh;

        Vector3[] verArr = mesh.vertices;

        float scaleW = MapUtils.floorWidth / segmentWidth;
        float scaleH = MapUtils.floorHeight / segmentHeight;

        float scaleU = 1.0f / segmentWidth;
        float scaleV = 1.0f / segmentHeight;

        // Vertices are taken as laid out row by row, segmentWidth + 1 per row; y is the running
        // vertex index, not a height.
        for (i = 0; i <= segmentHeight; i++)
        {
            for (j = 0; j <= segmentWidth; j++)
            {
                // Non-black tiles take the negated noise value capped at 0, so the ground never
                // rises above 0; black tiles stay flat at 0.
                verArr[y].y = isBlack ? 0 : Mathf.Min(-noiseProvider.GetValue(offX + j * scaleW, offZ + i * scaleH), 0);
                y++;
            }
        }

        mesh.vertices = verArr;
        // Normals and bounds are recomputed after the heights change, so lighting and culling
        // match the new shape.
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    // 获取地图点位置的地图高度
    private float GetHeight(float u,float v)
    {
        Texture2D tex = null;

        return -tex.GetPixel((int)(tex.width * u), (int)(tex.height * v)).grayscale;
    }

    private void SetMaterial(Material mat)
    {
        mRenderer.sharedMaterial = mat;
    }

    /// <summary>
    /// Only deactivates; the mesh and components stay for reuse.
    /// </summary>
    public void Clear()
    {
        mGameObject.SetActive(false);
    }

    public void Dispose()
    {
        Clear();
        // DestroyImmediate removes the object at once, and nulling the field makes a second
        // Dispose skip it.
        if (mGameObject != null)
        {
            GameObject.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }
}

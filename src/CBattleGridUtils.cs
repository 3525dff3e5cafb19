/*
 * Converts between placement-grid cells and logical battle positions, and maps protocol positions
 * to world vectors, mirroring them through the origin when the local team is Right.
 */
using FixedMath; 
using UnityEngine;

public static class CBattleGridUtils
{
    public static Vector2 originPos = new Vector2(-70f, -157.5f); //地图左下角坐标
    public static int MaxPlaceX = 19;
    public static int MaxPlaceY = 44;
    public static float placeSide = 7f; //全1格子的宽度、高度

    /// <summary>
    /// 直接设置网格边长，不建议多次使用
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public static void SetBattlGridSize(int width, int height) {        
        // Centres the grid on the origin: width 20 and height 45 with cells of 7 give origin (-70,
        // -157.5) and maxima 19 and 44, the default values.
        originPos.x = -width * placeSide / 2;
        originPos.y = -height * placeSide / 2;
        MaxPlaceX = width - 1;
        MaxPlaceY = height - 1;
    }

    /// <summary>
    /// placeGrid To 逻辑坐标
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="px"></param>
    /// <param name="py"></param>
    public static void PlaceGridToPos(int x, int y, out float px, out float py) {
        // Returns the cell centre; for example, cell (0, 0) maps to (-66.5, -154).
        px = x * placeSide + originPos.x + placeSide * 0.5f;
        py = y * placeSide + originPos.y + placeSide * 0.5f;
    }

    public static void PosToPlaceGrid(float x, float y, out int gx, out int gy) {
        // Flooring inverts PlaceGridToPos; results are not clamped, so points off the grid give
        // indices below 0 or above the maxima.
        gx = Mathf.FloorToInt((x - originPos.x) / placeSide);
        gy = Mathf.FloorToInt((y - originPos.y) / placeSide);
    }

    public static Vector3 V2FToV3ByTeam(Vector2F vector, float height = 0) {
        if (BattleGlobalData.Instance.myTeam == eUnitTeam.Right) {
            vector = Vector2F.Zero - vector;
        }

        return V2FToV3(vector, height);
    }

    public static Vector3 PositionToV3ByTeam(slg.protocol.Position vector, float height = 0)
    {
        float x = vector.posX;
        float y = vector.posY;

        if (BattleGlobalData.Instance.myTeam == eUnitTeam.Right)
        {
            x = -vector.posX;
            y = -vector.posY;
        }

        // Logical y becomes world z, with the supplied height as world y.
        return new Vector3(x, height, y);
    }

    public static Vector3 V2FToV3(slg.protocol.Position vector, float height = 0) {
        return new Vector3(vector.posX, height, vector.posY);
    }

    public static Vector3 V2FToV3(Vector2F vector, float height = 0) {
        return new Vector3((float)vector.x, height, (float)vector.y);
    }

}

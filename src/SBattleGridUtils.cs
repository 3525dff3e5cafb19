/*
 * Converts path-grid cells to fixed-point world positions on a grid centred on the world origin.
 * It also mirrors cells and offsets for the right-hand team, and packs two small signed
 * coordinates into one int so they can travel as one value. orignPos, MaxPathX and MaxPathY are
 * shared static state: SetBattleGridSize rewrites them, and PathGridToPos and PathLeft2Right read
 * them. A resize must therefore come before any conversion that should use the new size.
 */
using UnityEngine;

public static class SBattleGridUtils
{
    public static FixedMath.Vector2F orignPos = new FixedMath.Vector2F(-70f, -157.5f);
    public static int MaxPathX = 39;
    public static int MaxPathY = 89;
    public static FixedMath.Fix32 pathSide = 3.5f;
	public const int shortHalf = 16383;


    #region 地图大小
    public static void SetBattleGridSize(int width, int height)
    {
        // Centres the grid on the origin: a 40 by 90 grid with cells of 3.5 gives -70 and -157.5,
        // the default values above, and maximum indices 39 and 89.
        orignPos.x = -width * pathSide / 2;
        orignPos.y = -height * pathSide / 2;
        MaxPathX = width - 1;
        MaxPathY = height - 1;
    }
    #endregion

    #region 位置偏移
	public static FixedMath.Vector2F WorldPosOffest(FixedMath.Vector2F originWorldPos, FixedMath.Fix32 offestX, FixedMath.Fix32 offestY, eUnitTeam team = eUnitTeam.Left)
    {
        offestX *= pathSide;
        offestY *= pathSide;
        // The right-hand team gets both offsets negated, so its offsets point the opposite way
        // from the left team's.
        offestX = team == eUnitTeam.Left ? offestX : -offestX;
        offestY = team == eUnitTeam.Left ? offestY : -offestY;
        FixedMath.Vector2F vec;
        vec.x = originWorldPos.x + offestX;
        vec.y = originWorldPos.y + offestY;

        return vec;
    }
    #endregion

    #region 坐标转换
    /// <summary>
    /// 路径坐标转实际坐标
    /// </summary>
    public static void PathGridToPos(int x, int y, out FixedMath.Fix32 px, out FixedMath.Fix32 py)
    {
        px = x * pathSide + orignPos.x;
        py = y * pathSide + orignPos.y;
    }

    /// <summary>
    /// 双方坐标x,y轴转换(沿着路径中心点转180°)
    /// </summary>
    public static void PathLeft2Right(int lX, int lY, out int rX, out int rY)
    {
        rX = MaxPathX - lX;
        rY = MaxPathY - lY;
    }
	/// <summary>
	/// 将2个short的坐标轴转成一个int，用于传参
	/// </summary>
	public static int P2V(int posX, int posY)
	{
		// A negative value is stored as short.MaxValue plus the value, so -1 becomes 32766. V2P
		// reads anything above shortHalf as negative, so the round trip holds for values from
		// -16383 to 16383.
		posX = posX < 0 ? short.MaxValue + posX : posX;
		posY = posY < 0 ? short.MaxValue + posY : posY;
		return (posX << 16) + posY;
	}
	/// <summary>
	/// 将传参的int转成2个short的坐标轴
	/// </summary>
	public static void V2P(int v, out int x, out int y)
	{
		x = (v >> 16) & 0xFFFF;
		y = (v & 0xFFFF);
		// Undoes the shift in P2V: a stored 32766 decodes to 32766 - 32767 = -1.
		x = x > shortHalf ? x - short.MaxValue : x;
		y = y > shortHalf ? y - short.MaxValue : y;
	}
    #endregion
}

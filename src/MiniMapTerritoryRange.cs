/// <summary>
/// 迷你地图领土范围显示.
/// </summary>
public class MiniMapTerritoryRange
{
    public MiniMapTerritoryRange()
    {

    }

    /// <summary>
    /// 销毁.
    /// </summary>
    public void Dispose()
    {

    }
}

/*
 * Per-battle helpers for a single-player battle: elapsed time and frame, a seeded random source,
 * three running id counters and the rectangle where monsters may stay.
 */
using System;
using FixedMath;

/// <summary>
/// 单机战场中一些需要随着战场清理而清理的辅助功能
/// </summary>
public class SingleBattleUtils
{
    public float battleTime = 0;
    public int battleFrame = 0;
    public float BattleRemainTime { get { return BattleUtils.battleMaxTime - battleTime; } }
    /// <summary>随机数生成器</summary>
    private Random random;

    /// <summary>
    /// 创建一个单机战场可用的随机数
    /// </summary>
    public SingleBattleUtils()
    {
        // With a fixed seed, every new instance produces the same sequence of values.
        random = new Random(123456);
    }

    public int GetRandomValue(int min, int max)
    {
        // max is exclusive, so (0, 3) yields 0, 1 or 2.
        return random.Next(min, max);
    }

    int unitId = 100000;

    public int GetUnitId()
    {
        // Returns the current value and then advances it, giving 100000, 100001 and so on; unit,
        // buff and bullet ids start in separate ranges.
        return unitId++;
    }

    int buffId = 500000;

    public int GetBuffId()
    {
        return buffId++;
    }

    int bulletId = 200000;
    public int GetBulletId()
    {
        return bulletId++;
    }

    // 怪物可驻留范围
    public float minX;
    public float minY;
    public float maxX;
    public float maxY;
    public bool IsInCenter(Vector2F pos)
    {
        // The bounds are strict, so a point on an edge counts as outside.
        return pos.x > minX && pos.y > minY && pos.x < maxX && pos.y < maxY;
    }
}

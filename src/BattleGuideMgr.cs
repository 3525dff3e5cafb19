/*
 * Battle guide shell: the constructor runs CheckGuideData, and both CheckGuideData and Dispose
 * have empty bodies.
 */
using UnityEngine;
using slg.protocol;

/// <summary>
/// 战斗引导
/// </summary>
public class BattleGuideMgr
{
    public BattleGuideMgr()
    {
        CheckGuideData();
    }

    public void CheckGuideData()
    {
    }

    public void Dispose()
    {
    }
}

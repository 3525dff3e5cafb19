/*
 * Tracks which map areas are unlocked and, using the GridLimitConfig table loaded at construction,
 * which grid cells are still locked. SetUnlockArea replaces the unlocked-area list, rebuilds the
 * locked-cell list from every config whose id is not unlocked, and posts a GridUnlock message. The
 * query methods then answer from those two lists.
 */
using System;
using System.Collections.Generic;

public class GridUnlockDatabase
{
    // key:id,value:GridLimitConfig
    Dictionary<int, GridLimitConfig> gridLimitDict;

    /// <summary>
    /// 已解锁的区域
    /// </summary>
    List<int> unlockArea;

    /// <summary>
    /// 还在锁定状态的格子
    /// </summary>
    List<int> lockGridList;

    public GridUnlockDatabase()
    {
        gridLimitDict = ConfigManager.Instance.GetConfig<int, GridLimitConfig>(false);
        unlockArea = new List<int>();
        lockGridList = new List<int>();
    }

    /// <summary>
    /// 设置已解锁的区域
    /// </summary>
    /// <param name="areaId"></param>
    public void SetUnlockArea(List<int> areaId)
    {
        // Stays 0 unless a newly unlocked area is found, so the message carries 0 on first load or
        // when nothing was added.
        int id = 0;
        // Only a change in count causes a replacement. The first list is stored without a tip
        // because the current list is empty. Example: current [1,2] and new [1,2,5] give id 5,
        // show the unlock tip and store the new list.
        if (areaId.Count != unlockArea.Count)
        {
            if (unlockArea.Count > 0)
            {
                for (int i = 0; i < areaId.Count; i++)
                {
                    if (!unlockArea.Contains(areaId[i]))
                    {
                        id = areaId[i];
                        break;
                    }
                }
                UIHelper.Tip(LanguageManager.Instance.GetLanguage("UnlockGridWinTip"), true);
            }
            // The caller's list object is kept by reference, not copied.
            unlockArea = areaId;
        }
        lockGridList.Clear();
        // Rebuilt from scratch on each call, adding the cells of every config area missing from
        // unlockArea, in dictionary order.
        foreach (var item in gridLimitDict.Values)
        {
            if (!unlockArea.Contains(item.id))
            {
                lockGridList.AddRange(item.gridId);
            }
        }
        Message.Instance.Send(MsgCMD.GridUnlock, id);
    }

    public GridLimitConfig GetGridLimitConfig(int id)
    {
        GridLimitConfig gridLimitData;
        gridLimitDict.TryGetValue(id, out gridLimitData);
        return gridLimitData;
    }

    public bool IsCanUnlockArea(GridLimitConfig config)
    {
        // An area becomes unlockable once AgeChangeShare.currentAge reaches config.unLockLimit.
        return AgeChangeShare.currentAge >= config.unLockLimit;
    }

    public bool IsUnlockGrid(int gridId)
    {
        return !lockGridList.Contains(gridId);
    }

    public bool IsUnlockArea(GridLimitConfig config)
    {
        return unlockArea.Contains(config.id);
    }

    /// <summary>
    /// An unknown id does nothing; otherwise it opens the unlock view, or shows the required age by
    /// name.
    /// </summary>
    public void ClickGridLock(int id)
    {
        var config = GetGridLimitConfig(id);
        if (config != null)
        {
            if (IsCanUnlockArea(config))
            {
                UIManager.Instance.Show("GridUnlockView", config);
            }
            else
            {
                string age = AgeChangeShare.GetAgeName(config.unLockLimit);
                UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("NeedAgeLevel"), age), false);
            }
        }
    }

    public List<int> UnlockArea
    {
        get { return unlockArea; }
    }

    /// <summary>
    /// Empties the stored list in place, and that list is the same object last passed to
    /// SetUnlockArea.
    /// </summary>
    public void Clear()
    {
        unlockArea.Clear();
        lockGridList.Clear();
    }
}

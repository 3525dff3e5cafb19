/*
 * Keeps each tower's ammunition count, keyed by building id, as pushed by the server through
 * TowerPush. Capacity comes from each tower's building config, and the shortfall is capacity minus
 * stored count. OnClickAddAmmo prices that shortfall in gold and shows a cost prompt. On confirm
 * it sends a refill request directly when the gold snapshot covers the cost, or first opens a view
 * to buy the missing amount.
 */
using System.Collections.Generic;
using slg.protocol;

public class TowerDatabase
{

    /// <summary>
    /// Only ids received through TowerPush are keys here, so GetAllLackAmmo sums over those towers
    /// only.
    /// </summary>
    private Dictionary<int, int> AmmoDict; 
    public TowerDatabase()
    {
        AmmoDict = new Dictionary<int, int>();
    }

    public int towerUnlockAge;
    public bool IsUnlock
    {
        get
        {
            // Zero marks "not looked up yet". The level-1 tower's condition is cached, but a
            // condition of 0 is looked up again on every read.
            if (towerUnlockAge == 0)
            {
                towerUnlockAge = DatabaseManager.BuildingDatabase.GetBuildConfig(eBuildingType.Tower, 1).condition;
            }

            return AgeChangeShare.currentAge >= towerUnlockAge;
        }
    }

    private int GetAmmoLimit(int bid)
    {
        BuildingData data = DatabaseManager.BuildingDatabase.GetBuildingByBid(bid);
        // Capacity is parameter[1][1] of the tower's config. An unknown id or a non-tower building
        // gives 0.
        return data != null && data.buildingType == eBuildingType.Tower ? data.config.parameter[1][1] : 0;
    }

    /// <summary>
    /// 获取缺少弹药数
    /// </summary>
    public int GetLackAmmo(int bid)
    {
        return GetAmmoLimit(bid) - GetAmmo(bid);
    }

    public int GetAmmo(int bid)
    {
        int ammoNum = 0;
        // An id with no pushed count leaves ammoNum at 0.
        AmmoDict.TryGetValue(bid, out ammoNum);
        return ammoNum;
    }

    /// <summary>
    /// 获取缺少得总弹药
    /// </summary>
    public int GetAllLackAmmo()
    {
        int num = 0;
        foreach (int bid in AmmoDict.Keys)
        {
            num += (GetAmmoLimit(bid) - AmmoDict[bid]);
        }

        return num;
    }
    /// <summary>
    /// 点击补充弹药
    /// </summary>
    public void OnClickAddAmmo(int bid, bool isAll)
    {
        long costGold = AddAmmoCostGold(bid, isAll);
        // Gold is read at click time, and the confirm action compares this snapshot, not the gold
        // held when the player confirms.
        long mAllGold = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gold);
        string content = LanguageManager.Instance.GetLanguage("AddAmmoTitle");
        int lackNum = isAll ? GetAllLackAmmo() : GetLackAmmo(bid);
        string msgTips = string.Format(LanguageManager.Instance.GetLanguage("LackAmmoMsg"),lackNum);
        System.Action action = delegate
        {
            if (mAllGold >= costGold)
            {
                Client.Instance.ClientSender.AddAmmunitionRequest(bid, 0, isAll);
            }
            else
            {
                System.Action action2 = delegate
                {
                    Client.Instance.ClientSender.AddAmmunitionRequest(bid, 1, isAll);
                };
                // The amount to buy is the gold shortfall; for example, a cost of 500 with 300
                // gold held gives 200.
                slg.protocol.PropertyDTO property = DatabaseManager.PlayerDatabase.CreateItem(1000301,
                    costGold - mAllGold);
                UIManager.Instance.Show("BuyLackPropertyView", property, action2);
            }
        };

        UIHelper.CostResTip(content, msgTips, costGold,action,1000301);
    }

    /// <summary>
    /// 补充弹药需要的金币数目
    /// </summary>
    public int AddAmmoCostGold(int bid, bool isAll)
    {
        int ammoNum = isAll ? GetAllLackAmmo() : GetLackAmmo(bid);
        int armyTypeX = 1020001;//小兵类型
        ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(armyTypeX);
        if (config != null)
        {
            // Cost is missing ammo times the train cost of army 1020001. For example, 12 missing
            // at a train cost of 5 gives 60. Without that config, the cost equals the ammo count.
            return ammoNum* config.trainCost;
        }

        return ammoNum;
    }

    /// <summary>
    /// 补充弹药的回调
    /// </summary>
    public void AddAmmunitionResponse(int bid)
    {
        string tip = LanguageManager.Instance.GetLanguage("AddAmmoSucceed");
        UIHelper.Tip(tip, true);
    }


    /// <summary>
    /// 箭塔弹药推送
    /// </summary>
    public void TowerPush(List<TowerDTO> towers)
    {
        for (int i = 0; i < towers.Count; i++)
        {
            TowerDTO dto = towers[i];
            // Overwrites the count per id; towers left out of a push keep their previous count.
            AmmoDict[dto.bid] = dto.count;
        }
    }

}

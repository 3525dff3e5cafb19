/*
 * Forwards building and march requests to the building database and the client sender, returning
 * the database's bool result where there is one.
 */
using protocol = slg.protocol;

public static class LuaSendHelper
{
    #region 建筑
    public static bool BuildingBuildRequest(BuildingConfig config, int bType, int areaId, bool isQuick)
    {
        return DatabaseManager.BuildingDatabase.BuildingBuildRequest(config, bType, areaId, isQuick);
    }

    public static bool BuildingUpgradeRequest(BuildingConfig needConfig, int bid, bool isQuick)
    {
        return DatabaseManager.BuildingDatabase.BuildingUpgradeRequest(needConfig, bid, isQuick);
    }

    public static void BuildingRemoveRequest(int bid)
    {
        // When CheckActiveVipQueue returns true, the method returns before any remove request is
        // sent.
        if (DatabaseManager.BuildingDatabase.CheckActiveVipQueue())
        {
            return;
        }
        Client.Instance.ClientSender.BuildingRemoveRequest(bid);
    }
    #endregion

    #region 行军
    public static void MarchRecallRequest(int marchId)
    {
        // Takes an int march id, while LuaDBHelper.MarchRecallRequest takes a long; both send
        // through the same client sender.
        Client.Instance.ClientSender.MarchRecallRequest(marchId);
    }
    #endregion

    #region 娱乐
    public static bool BattleDetailRequest(long battleId, string sceneName, int logicVersion, int resVersion, string exitSceneShowName, UILayer viewLayer, params object[] viewParam)
    {
        return false;
    }
    #endregion
}

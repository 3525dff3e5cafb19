/*
 * Routes navigation requests by JumpType to a handler registered once in the constructor. Jump
 * looks the type up and forwards its loose object arguments, and an unregistered type does
 * nothing. Each handler checks the current scene in Global.sceneFSM. When the target scene is
 * already active, it acts at once by sending a Message command or opening a Lua view. Otherwise it
 * parks the target in DatabaseManager fields and switches the scene, and the arriving scene reads
 * those fields. What the arguments mean depends on the handler and on how many values are passed.
 */
using System.Collections.Generic;
using System;


public class JumpManager
{
    /// <summary>
    /// Created when the class loads; the constructor fills the dispatch table, so every registered
    /// JumpType has its handler before the first Jump call.
    /// </summary>
    public static readonly JumpManager Instance = new JumpManager();
    private delegate void JumpCallBack(params object[] data);
    /// <summary>
    /// One handler per JumpType; InitJump uses Add, so registering the same type twice would throw.
    /// </summary>
    private Dictionary<JumpType, JumpCallBack> jumpDic;

    public JumpManager()
    {
        jumpDic = new Dictionary<JumpType, JumpCallBack>();

        InitJump();
    }

    /// <summary>
    /// Arguments pass through unchanged as the handler's params array, and each handler does its
    /// own indexing and parsing.
    /// </summary>
    public void Jump(JumpType type, params object[] data)
    {
        JumpCallBack callback;
        // TryGetValue makes an unregistered type a silent no-op rather than an exception.
        if (jumpDic.TryGetValue(type, out callback))
        {
            callback.Invoke(data);
        }
    }

    /// <summary>
    /// 初始化跳转数据
    /// </summary>
    void InitJump()
    {
        jumpDic.Add(JumpType.Building, JumpBuilding);
        jumpDic.Add(JumpType.BuildingGrid, JumpBuildingGrid);
        jumpDic.Add(JumpType.MapPos, MapPos);
        jumpDic.Add(JumpType.LockGrid, JumpLockGrid);
        jumpDic.Add(JumpType.MapGrid, JumpMapGrid);
        jumpDic.Add(JumpType.SearchPos, SearchPos);
    }

    /// <summary>
    /// 跳转到基地
    /// </summary>
    /// <param name="data"> 参数1　建筑类型eBuildingType 　参数2 是否是建造　参数3是否是升级</param>
    void JumpBuilding(params object[] data)
    {
        // When the castle is already loaded, the building type, build flag and upgrade flag are
        // forwarded, so data must hold at least three values here.
        if (Global.sceneFSM.State == SceneState.Castle)
        {
            //在基地里
            Message.Instance.Send(MsgCMD.JumpToBuild, data[0], data[1], data[2]);
        }
        else
        {
            // Outside the castle, the three values are stored for the castle scene to pick up; the
            // type must convert to int, e.g. an enum value or the string "3".
            DatabaseManager.BuildingDatabase.jumpBuilding = (eBuildingType)Convert.ToInt32(data[0]);
            DatabaseManager.BuildingDatabase.jumpBuildIsBuilding = data[1];
            DatabaseManager.BuildingDatabase.jumpBuildIsUpgrade = data[2];
            // Assigned after the jump fields, so they are already set when the state changes.
            Global.sceneFSM.State = SceneState.Castle;
        }
    }

    /// <summary>
    /// 从基地界面跳转到了建筑建造界面
    /// </summary>
    /// <param name="data">参数１　网格的ID</param>
    void JumpBuildingGrid(params object[] data)
    {
        // In the castle both the grid id and data[1] are forwarded, so this branch reads two
        // values; the branch below needs only one.
        if (Global.sceneFSM.State == SceneState.Castle)
        {
            //在基地里
            Message.Instance.Send(MsgCMD.JumpToGrid, data[0], data[1]);
        }
        else
        {
            DatabaseManager.BuildingDatabase.jumpGridId = Convert.ToInt32(data[0]);
            // The extra grid parameter is optional when switching scenes; if absent, jumpGridParam
            // keeps whatever value it already had.
            if (data.Length > 1)
            {
                DatabaseManager.BuildingDatabase.jumpGridParam = data[1];
            }

            Global.sceneFSM.State = SceneState.Castle;
        }
    }

    void JumpLockGrid(params object[] data)
    {
        if (Global.sceneFSM.State == SceneState.Castle)
        {
            Message.Instance.Send(MsgCMD.JumpLockGrid);
        }
        else
        {
            DatabaseManager.BuildingDatabase.jumpLockGrid = true;
            Global.sceneFSM.State = SceneState.Castle;
        }
    }

    /// <summary>
    /// 跳转到指定地图位置
    /// </summary>
    /// <param name="data">参数１为x坐标 参数２为Y坐标　</param>
    void MapPos(params object[] data)
    {
        // The argument count picks the mode: 0 uses the player's own position, 2 gives x and y, 3
        // adds a search type, 4 adds a search level and 5 adds the near flag. Any other count (1,
        // or more than 5) keeps x and y at 0. Each value is parsed through ToString, so ints and
        // numeric strings both work, e.g. ("12","34",2) gives x 12, y 34 and searchType 2.
        int mapX = 0;
        int mapY = 0;
        // -1 marks a search field as not supplied; the branches below test for it.
        int searchType = -1;
        int searchLevel = -1;
        bool isNear = false;
        if (data.Length == 0)
        {
            mapX = DatabaseManager.PlayerDatabase.Player.posX;
            mapY = DatabaseManager.PlayerDatabase.Player.posY;
        }

        if (data.Length == 2)
        {
            mapX = int.Parse(data[0].ToString());
            mapY = int.Parse(data[1].ToString());
        }

        //打开搜索界面
        if (data.Length == 3)
        {
            mapX = int.Parse(data[0].ToString());
            mapY = int.Parse(data[1].ToString());
            searchType = int.Parse(data[2].ToString());
        }

        //打开搜素界面与详细界面
        if (data.Length == 4)
        {
            mapX = int.Parse(data[0].ToString());
            mapY = int.Parse(data[1].ToString());
            searchType = int.Parse(data[2].ToString());
            searchLevel = int.Parse(data[3].ToString());
        }

        if (data.Length == 5)
        {
            mapX = int.Parse(data[0].ToString());
            mapY = int.Parse(data[1].ToString());
            searchType = int.Parse(data[2].ToString());
            searchLevel = int.Parse(data[3].ToString());
            isNear = bool.Parse(data[4].ToString());
        }

        // The target is stored before either branch, so both the in-map message and a map scene
        // loaded later read it from MapDatabase.
        DatabaseManager.MapDatabase.mapPosX = mapX;
        DatabaseManager.MapDatabase.mapPosY = mapY;

        if (Global.sceneFSM.State == SceneState.Map)
        {
            Message.Instance.Send(MsgCMD.MapJumpPos);//最后因该放在这里

            //如果有传搜索参数
            if (searchType != -1)
            {

                // The view overload used follows the supplied arguments: type only, type and
                // level, or type, level and the near flag.
                if (searchLevel != -1)
                {
                    if (isNear)
                    {
                        //打开附近目标搜索
                        UIManager.Instance.ShowLua("MapSearchView", UILayer.Pupop, false, searchType,searchLevel,isNear);
                    }
                    else
                    {
                        //打开资源搜索
                        UIManager.Instance.ShowLua("MapSearchView", UILayer.Pupop, false, searchType, searchLevel);
                    }
                }
                else
                {
                    //打开搜索界面
                    UIManager.Instance.ShowLua("MapSearchView", UILayer.Pupop, false, searchType);
                }
            }
        }
        else
        {
            // Search settings are stored only when supplied, and isNear only when true.
            Global.sceneFSM.State = SceneState.Map;
            if (searchType != -1)
            {
                DatabaseManager.MapDatabase.showSearchType = searchType;
                if (searchLevel != -1)
                {
                    DatabaseManager.MapDatabase.showSearchLevel = searchLevel;
                    if (isNear)
                    {
                        DatabaseManager.MapDatabase.isNear = isNear;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 跳到地图一个格子上
    /// </summary>
    /// <param name="data">x坐标 y坐标</param>
    void JumpMapGrid(params object[] data)
    {
        // Exactly two arguments set x and y; any other count targets 0,0.
        int mapX = 0;
        int mapY = 0;
        if (data.Length == 2)
        {
            mapX = int.Parse(data[0].ToString());
            mapY = int.Parse(data[1].ToString());          
        }
        DatabaseManager.MapDatabase.mapPosX = mapX;
        DatabaseManager.MapDatabase.mapPosY = mapY;
        // Acts only when the map is already shown, by recentering and recording the grid to open;
        // outside the map the position is stored but the scene does not change.
        if (Global.sceneFSM.State == SceneState.Map)
        {
            Message.Instance.Send(MsgCMD.MapJumpPos);
            DatabaseManager.MapDatabase.SetJumpOpenPos(mapX,mapY);   
        }
    }
    void SearchPos(params object[] data)
    {
        int gridX = 0;
        int gridY = 0;
        if (data.Length == 2)
        {
            gridX = int.Parse(data[0].ToString());
            gridY = int.Parse(data[1].ToString());
        }
        DatabaseManager.MapDatabase.mapPosX = gridX;
        DatabaseManager.MapDatabase.mapPosY = gridY;
        if (Global.sceneFSM.State == SceneState.Map)
        {
            // In the map, the main view is shown, the map recentered, and then the grid sent for
            // selection.
            UIManager.Instance.ShowLua("MainView", UILayer.Default, false);
            Message.Instance.Send(MsgCMD.MapJumpPos);
            Message.Instance.Send(MsgCMD.SearchSelectGrid, gridX, gridY);
        }
        else
        {
            Global.sceneFSM.State = SceneState.Map;
            // Outside the map, this flag asks the map scene to select the stored grid after
            // loading.
            DatabaseManager.MapDatabase.selectSearchGrid = true;
        }
    }
}

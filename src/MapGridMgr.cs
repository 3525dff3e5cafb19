/*
 * Keeps the hex map around the camera filled with pooled grid objects, draws translucent sprites
 * over cells outside the map area and over placement footprints, and turns clicks on cells into
 * selector, panel and sound actions. SetGrid recentres on the camera point, sets the rectangle and
 * records the keys already shown; Update then rebuilds one pair of rows per frame outward from the
 * centre row and finally recycles every key the sweep never revisited. Grids whose resource id no
 * longer matches their data go back to a per-resource stack pool. Dead monsters leave the active
 * dictionary for a separate list until their own removal message returns them to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;

public class MapGridMgr : IMessage {

    /// <summary> 场景管理 </summary>
    private SceneController sceneCtrl;
    /// <summary> 格子集合 </summary>
    private Transform container;
    /// <summary> 格子对象池 </summary>
    private Dictionary<string, Stack<MapGrid>> gridPool;
    /// <summary> 格子集合 </summary>
    private Dictionary<int, MapGrid> gridDic;
    /// <summary> 格子集合 </summary>
    private Dictionary<int, MapGridSprite> blackDic;
    /// <summary> 操作的格子集合 </summary>
    private List<MapGridSprite> operateList;
    /// <summary> 地图数据库 </summary>
    private MapDatabase mapDatabase;
    /// <summary> 移动格子 </summary>
    private MapGridSelect mapGridSelect;
    /// <summary> 已死的怪物格子 </summary>
    private List<MapGrid> monsterList;

    /// <summary> 当前步骤 </summary>
    private int currentStep = int.MaxValue;
    /// <summary> 最小X </summary>
    private int minX;
    /// <summary> 最大X </summary>
    private int maxX;
    /// <summary> 最标步骤Y </summary>
    private int stepMinY;
    /// <summary> 最大步骤Y </summary>
    private int stepMaxY;
    /// <summary> 步骤中心Y </summary>
    private int stepCenterY;
    /// <summary> 原先的Key </summary>
    private List<int> originalGridKeys;

    public MapGridMgr(SceneController sceneCtrl, MapGridSelect mapGridSelect, Transform container) {
        this.sceneCtrl = sceneCtrl;
        this.mapGridSelect = mapGridSelect;
        this.container = container;
        gridPool = new Dictionary<string, Stack<MapGrid>>();
        gridDic = new Dictionary<int, MapGrid>();
        blackDic = new Dictionary<int, MapGridSprite>();
        operateList = new List<MapGridSprite>();
        monsterList = new List<MapGrid>();
        mapDatabase = DatabaseManager.MapDatabase;

        // Each command registered here is removed again in Dispose; RecvMsg dispatches on the same
        // set.
        Message.Instance.Add(MsgCMD.MapGrid, this);                       //设置格子
        Message.Instance.Add(MsgCMD.MapOperateGrid, this);           //设置地图操作格子
        Message.Instance.Add(MsgCMD.AddDieMonster, this);                    //怪物死亡
        Message.Instance.Add(MsgCMD.RemoveDieMonster, this);      //移除死亡怪物
        Message.Instance.Add(MsgCMD.GuideClickGrid, this);                 //点击格子
        Message.Instance.Add(MsgCMD.SearchSelectGrid, this);          //点击搜索格子
        Message.Instance.Add(MsgCMD.MapRemoveTerritory, this);            //设置某个格子数据
    }

    /// <summary> 消息 </summary>
    public void RecvMsg(int cmd, params object[] data) {
        if (cmd == MsgCMD.MapGrid) {
            // Three arguments update a single cell; any other payload recentres the whole view.
            if (data.Length == 3) {
                SetGrid((int)data[0], (int)data[1], (bool)data[2]);
            }
            else {
                SetGrid();
                CheckJumpOpen();
            }
        }
        else if (cmd == MsgCMD.MapOperateGrid) {
            SetMapOperateGrid((bool)data[0], (bool)data[1]);
        }
        else if (cmd == MsgCMD.AddDieMonster) {
            AddDieMonster((int)data[0], (int)data[1]);
        }
        else if (cmd == MsgCMD.RemoveDieMonster) {
            RemoveDieMonster((int)data[0], (int)data[1]);
        }
        else if (cmd == MsgCMD.GuideClickGrid) {
            // Convert.ToInt32 accepts any convertible numeric payload, not only a boxed int.
            ClickGrid(System.Convert.ToInt32(data[0]), System.Convert.ToInt32(data[1]));
        }
        else if (cmd == MsgCMD.SearchSelectGrid) {
            ClickGrid(System.Convert.ToInt32(data[0]), System.Convert.ToInt32(data[1]), true);
        }
        else if (cmd == MsgCMD.MapRemoveTerritory) {
            MapGrid mapGrid;
            int key = (int)data[0];
            if (gridDic.TryGetValue(key, out mapGrid)) {
                mapGrid.RefreshData();
            }
        }
    }

    /// <summary> 更新 </summary>
    public void Update() {
        // Each frame handles the rows stepCenterY - currentStep and stepCenterY + currentStep.
        // Example: gy = 20 at camera distance 7 gives rows 11..23 and centre 17, so steps 0..6
        // cover 17, then 16/18, and so on out to 11/23. At step 0 both calls handle the same row.
        if (currentStep + stepCenterY <= stepMaxY) {
            FollowTheSteps(stepCenterY - currentStep);
            FollowTheSteps(stepCenterY + currentStep);
            if (currentStep + stepCenterY == stepMaxY) {
                EndSteps();
                // With the following increment this leaves currentStep at 6001, which keeps the
                // condition false until SetGrid resets it to 0.
                currentStep = 6000;
            }
            currentStep++;
        }
    }

    /// <summary> 跟随步骤 </summary>
    private void FollowTheSteps(int stepY) {
        // Rebuilds one row of the rectangle. Cells with no map data get no grid here, and their
        // old keys stay in originalGridKeys, so EndSteps recycles them.
        int stepEndX;
        int stepKey;
        MapGrid mapGrid;
        MapData mapData;

        stepEndX = maxX + 1;
        for (int x = minX; x < stepEndX; x++) {
            stepKey = MapUtils.P2V(x, stepY);
            mapData = mapDatabase.GetMapData(x, stepY, false);
            if (mapData != null) {
                originalGridKeys.Remove(stepKey);
                mapGrid = null;
                // A grid is swapped when the cell is new or when its data now needs a different
                // resource; the old grid goes back to its own resource's pool first.
                if (!gridDic.TryGetValue(stepKey, out mapGrid) || mapGrid.resId != GetPoolName(mapData)) {
                    if (mapGrid != null) {
                        gridDic.Remove(stepKey);
                        AddToPool(mapGrid);
                    }
                    mapGrid = GetAtPool(GetPoolName(mapData), mapData.type);
                    mapGrid.name = "Grid_" + x + "_" + stepY;
                    gridDic.Add(stepKey, mapGrid);
                }
                mapGrid.SetData(mapData);
            }
        }
    }

    /// <summary> 结束步骤 </summary>
    private void EndSteps() {
        int count;
        int stepKey;
        MapGrid mapGrid;

        count = originalGridKeys.Count;
        for (int i = 0; i < count; i++) {
            stepKey = originalGridKeys[i];
            if (gridDic.TryGetValue(stepKey, out mapGrid)) {
                gridDic.Remove(stepKey);
                AddToPool(mapGrid);
            }
        }
    }

    /// <summary> 设置格子 </summary>
    public void SetGrid() {
        int gx, gy;
        Vector3 point = sceneCtrl.Point;
        HexUtils.WorldToGrid(point.x, point.z, out gx, out gy);

        GetGridArea(gx, gy, out minX, out maxX, out stepMinY, out stepMaxY);
        SetBlackGrid(minX, maxX, stepMinY, stepMaxY);
        // Snapshot taken before the sweep begins, so every grid already shown is either revisited
        // or recycled.
        originalGridKeys = new List<int>(gridDic.Keys);
        currentStep = 0;
        // The float multiply truncates. Example: rows 15..22 give 37 * 0.5 = 18.5, so the centre
        // is 18.
        stepCenterY = (int)((stepMaxY + stepMinY) * 0.5f);

        mapDatabase.mapCenterPosX = gx;
        mapDatabase.mapCenterPosY = gy;
        // The new centre is stored in the database and broadcast to listeners.
        Message.Instance.Send(MsgCMD.MapCenterPos, new object[] { gx, gy });
    }

    /// <summary> 设置格子 </summary>
    public void SetBlackGrid() {
        int gx, gy;
        Vector3 point = sceneCtrl.Point;
        HexUtils.WorldToGrid(point.x, point.z, out gx, out gy);

        GetGridArea(gx, gy, out minX, out maxX, out stepMinY, out stepMaxY);
        SetBlackGrid(minX, maxX, stepMinY, stepMaxY);
    }

    /// <summary> 设置格子 </summary>
    private void SetBlackGrid(int minX, int maxX, int stepMinY, int stepMaxY) {
        MapGridSprite mapGridSprite;
        int endX, endY;
        int mapX, mapY;
        int key;
        int count;
        List<int> keyList = new List<int>(blackDic.Keys);

        endY = stepMaxY + 1;
        for (int y = stepMinY; y < endY; y++) {
            for (int x = minX; x <= maxX; x++) {
                if (!mapDatabase.IsMapArea(x, y)) {
                    key = MapUtils.P2V(x, y);
                    keyList.Remove(key);
                    SetGridSprite(x, y, key, MapGridSpriteType.Black, blackDic);
                }
            }
        }

        count = keyList.Count;
        for (int i = 0; i < count; i++) {
            key = keyList[i];
            if (blackDic.TryGetValue(key, out mapGridSprite)) {
                blackDic.Remove(key);
                mapGridSprite.Remove();
            }
        }
    }

    /// <summary> 设置格子对象 </summary>
    public void SetGrid(int posX, int posY, bool isAdd) {
        MapGrid mapGrid;
        int key = MapUtils.P2V(posX, posY);
        gridDic.TryGetValue(key, out mapGrid);

        if (isAdd) {
            // A cell with no map data adds nothing.
            MapData mapData = mapDatabase.GetMapData(key, true);
            if (mapData != null) {
                if (mapGrid == null) {
                    mapGrid = GetAtPool(GetPoolName(mapData), mapData.type);
                    mapGrid.name = "Grid_" + posX + "_" + posY;
                    gridDic.Add(key, mapGrid);
                }
                mapGrid.SetData(mapData);
            }
        }
        else {
            gridDic.Remove(key);
            if (mapGrid != null) {
                AddToPool(mapGrid);
            }
        }
    }

    /// <summary> 设置动画物体 </summary>
    public void ClickGrid(int gx, int gy, bool isMapSearch = false) {
        // Clicks outside the map area only hide the operate view.
        if (mapDatabase.IsMapArea(gx, gy)) {
            mapGridSelect.SetPosition(gx, gy, isMapSearch);
            mapDatabase.SetOperatePos(gx, gy);

            // A click from search moves the selector and records the position, then hides the
            // search view. It opens no panel and plays no sound.
            if (isMapSearch) {
                UIManager.Instance.Hide("MapSearchView");
                return;
            }

            MapData mapData = mapDatabase.GetMapData(gx, gy, true);
            if (mapData != null) {
                if (mapData.mapSmallImperial != null) {
                    mapDatabase.SetLinkOperatePos((int)mapData.mapSmallImperial.wonderId);
                }

                // The first click on a type shows a one-time explain view in place of the operate
                // panel.
                bool isOpen = CheckOpenGuideExplain(mapData);
                if (!isOpen) {
                    UIHelper.SetMapOperate("SetMap", mapData);
                }
            }
            else if (mapDatabase.IsObstacle(gx, gy)) {
                UIHelper.SetMapOperate("SetObstacle", gx, gy);
            }
            else {
                UIHelper.SetMapOperate("SetGround", gx, gy);
            }

            if (mapData != null) {
                ClickSound(gx, gy, mapData);
            }
            else {
                SoundManager.Instance.PlaySound(374, false, null);
            }
        }
        else {
            UIManager.Instance.Hide("MapOperateView");
        }
    }

    /// <summary> 检查开启新手引导 </summary>
    private bool CheckOpenGuideExplain(MapData mapData) {
        string key = string.Format("OpenMapGridType{0}PlayerId{1}", mapData.Type, DatabaseManager.PlayerDatabase.Player.pid);
        bool isOpen = PlayerPrefs.GetInt(key) == 0;
        if (isOpen) {
            int posX = mapData.posX;
            int posY = mapData.posY;
            PlayerPrefs.SetInt(key, 1);
            if (mapData.type == MapGridType.MAP_GRID_TYPE_PLAYER || mapData.type == MapGridType.MAP_GRID_TYPE_HOUSE) {
                UIManager.Instance.ShowLua("MapGridExplainView", UILayer.Pupop, false, posX, posY);
                return true;
            }
            else if (mapData.type == MapGridType.MAP_GRID_TYPE_RESOURCE) {
                UIManager.Instance.ShowLua("MapResExplainView", UILayer.Pupop, false, posX, posY);
                return true;
            }
            else if (mapData.type == MapGridType.MAP_GRID_TYPE_IMPERIAL_RESOURCE || mapData.type == MapGridType.MAP_GRID_TYPE_IMPERIAL_CITY) {
                UIManager.Instance.ShowLua("ImperialCityExplainView", UILayer.Pupop, false, posX, posY);
                return true;
            }
        }
        return false;
    }

    /// <summary> 释放 </summary>
    public void Dispose() {
        Message.Instance.Remove(MsgCMD.MapGrid, this);
        Message.Instance.Remove(MsgCMD.MapOperateGrid, this);
        Message.Instance.Remove(MsgCMD.AddDieMonster, this);
        Message.Instance.Remove(MsgCMD.RemoveDieMonster, this);
        Message.Instance.Remove(MsgCMD.GuideClickGrid, this);
        Message.Instance.Remove(MsgCMD.SearchSelectGrid, this);
        Message.Instance.Remove(MsgCMD.MapRemoveTerritory, this);

        sceneCtrl = null;
        mapGridSelect = null;
        container = null;
        mapDatabase = null;

        if (gridPool != null) {
            foreach (Stack<MapGrid> stack in gridPool.Values) {
                while (stack.Count > 0) {
                    stack.Pop().Dispose();
                }
            }
            gridPool.Clear();
            gridPool = null;
        }

        if (gridDic != null) {
            foreach (MapGrid mapGrid in gridDic.Values) {
                mapGrid.Dispose();
            }
            gridDic.Clear();
            gridDic = null;
        }

        if (blackDic != null) {
            foreach (MapGridSprite item in blackDic.Values) {
                item.Dispose();
            }
            blackDic.Clear();
            blackDic = null;
        }

        if (operateList != null) {
            int count = operateList.Count;
            for (int i = 0; i < count; i++) {
                operateList[i].Dispose();
            }
            operateList.Clear();
            operateList = null;
        }

        if (monsterList != null) {
            int count = monsterList.Count;
            for (int i = 0; i < count; i++) {
                monsterList[i].Dispose();
            }
            monsterList.Clear();
            monsterList = null;
        }
    }

    /// <summary> 添加已死的怪物格子 </summary>
    private void AddDieMonster(int posX, int posY) {
        MapGrid mapGrid;
        int key = MapUtils.P2V(posX, posY);

        if (gridDic.TryGetValue(key, out mapGrid)) {
            gridDic.Remove(key);
            monsterList.Add(mapGrid);
        }
    }

    /// <summary> 移除已死的怪物格子 </summary>
    private void RemoveDieMonster(int posX, int posY) {
        MapGrid mapGrid;
        int count = monsterList.Count;
        for (int i = 0; i < count; i++) {
            mapGrid = monsterList[i];
            if (mapGrid.IsEqual(posX, posY)) {
                monsterList.RemoveAt(i);
                AddToPool(mapGrid);
                break;
            }
        }
    }

    /// <summary> 检查跳转开启 </summary>
    private void CheckJumpOpen() {
        // -1 in either coordinate means no pending jump target. The target is cleared after one
        // click so it fires once.
        if (mapDatabase.jumpOpenX == -1 || mapDatabase.jumpOpenY == -1)
            return;
        ClickGrid(mapDatabase.jumpOpenX, mapDatabase.jumpOpenY);
        mapDatabase.jumpOpenX = -1;
        mapDatabase.jumpOpenY = -1;
    }

    /// <summary> 设置格子精灵 </summary>
    private void SetGridSprite(int posX, int posY, int key, MapGridSpriteType type, Dictionary<int, MapGridSprite> dic) {
        // Keeps an existing sprite, so repeated passes create at most one sprite per key.
        if (!dic.ContainsKey(key)) {
            MapGridSprite mapGridSprite = MapGridSprite.Create(type, container);
            mapGridSprite.SetAlpha(0.4f);
            mapGridSprite.SetPosition(posX, posY);
            dic.Add(key, mapGridSprite);
        }
    }

    /// <summary> 设置操作格子 </summary>
    private void SetMapOperateGrid(bool isCheckBlackLand, bool isInTerritoryRange) {
        int count;
        int posX;
        int posY;
        MapData mapData;
        MapGridSpriteType mapGridSpriteType;
        MapGridSprite mapGridSprite;

        // Sprites from the previous footprint are removed before the new one is drawn.
        count = operateList.Count;
        for (int i = 0; i < count; i++) {
            operateList[i].Remove();
        }
        operateList.Clear();

        mapGridSpriteType = MapGridSpriteType.Green;
        count = mapDatabase.tempPosList.Count;
        for (int i = 0; i < count; i++) {
            MapUtils.V2P(mapDatabase.tempPosList[i], out posX, out posY);
            if (!mapDatabase.IsMapArea(posX, posY)) {
                mapGridSpriteType = MapGridSpriteType.MyRed;
                break;
            }
            if (mapDatabase.IsObstacle(posX, posY)) {
                mapGridSpriteType = MapGridSpriteType.MyRed;
                break;
            }
            if (isCheckBlackLand && mapDatabase.IsBlackLand(posX, posY)) {
                mapGridSpriteType = MapGridSpriteType.MyRed;
                break;
            }
            if (isInTerritoryRange && !mapDatabase.IsInTerritoryRange(posX, posY)) {
                mapGridSpriteType = MapGridSpriteType.MyRed;
                break;
            }
            mapData = mapDatabase.GetMapData(posX, posY, true);
            if (mapData != null) {
                mapGridSpriteType = MapGridSpriteType.MyRed;
                break;
            }
        }

        for (int i = 0; i < count; i++) {
            MapUtils.V2P(mapDatabase.tempPosList[i], out posX, out posY);
            mapGridSprite = MapGridSprite.Create(mapGridSpriteType, container);
            mapGridSprite.SetAlpha(0.4f);
            mapGridSprite.SetPosition(posX, posY);
            operateList.Add(mapGridSprite);
        }
    }

    /// <summary> 获取格子面板 </summary>
    private void GetGridArea(int gx, int gy, out int minX, out int maxX, out int minY, out int maxY) {
        float distance;
        int disX;
        int addUpY;
        int addDownY;

        distance = sceneCtrl.CameraDistance;
        if (distance >= 7) {
            disX = 8;
            addUpY = 9;
            addDownY = 3;
        }
        else if (distance >= 6) {
            disX = 8;
            addUpY = 8;
            addDownY = 3;
        }
        else if (distance >= 4) {
            disX = 6;
            addUpY = 5;
            addDownY = 2;
        }
        else {
            disX = 6;
            addUpY = 4;
            addDownY = 2;
        }

        minX = gx - disX;
        maxX = gx + disX;
        minY = gy - addUpY;
        maxY = gy + addDownY;
    }

    /// <summary> 获取池名字 </summary>
    private string GetPoolName(MapData mapData) {
        if (mapData.type == MapGridType.MAP_GRID_TYPE_PLAYER) {
            return mapDatabase.GetCastleRes(mapData.mapPlayer.age);
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_RESOURCE) {
            return mapDatabase.GetResourceRes((eResourceType)mapData.mapResource.type);
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_ALLIANCE) {
            return mapData.mapAlliance.res;
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_HOUSE) {
            return mapData.mapHouse.GetHouseRes();
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_MONSTER ||
            mapData.type == MapGridType.MAP_GRID_TYPE_BOSS ||
            mapData.type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER) {
            return mapData.mapMonster.GetMonsterRes();
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_IMPERIAL_CITY) {
            return mapData.mapImperial.GetRes();
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_IMPERIAL_RESOURCE) {
            return mapData.mapImperial.GetRes();
        }
        else if (mapData.type == MapGridType.MAP_GRID_SMALL_IMPERIAL_CITY) {
            return mapData.mapSmallImperial.GetRes();
        }
        return string.Empty;
    }

    /// <summary> 增加到池 </summary>
    private void AddToPool(MapGrid mapGrid) {
        Stack<MapGrid> stack;
        // The stack is created on first use for a resource id. The grid is cleared before it is
        // stored.
        if (!gridPool.TryGetValue(mapGrid.resId, out stack)) {
            stack = new Stack<MapGrid>();
            gridPool.Add(mapGrid.resId, stack);
        }
        mapGrid.Clear();
        stack.Push(mapGrid);
    }

    /// <summary> 从池中获取 </summary>
    private MapGrid GetAtPool(string resId, MapGridType type) {
        Stack<MapGrid> stack;
        MapGrid mapGrid;

        // A pooled grid is restarted. Otherwise a new one is created and initialised with the
        // container and camera transform, and only that path uses type.
        if (gridPool.TryGetValue(resId, out stack) && stack.Count > 0) {
            mapGrid = stack.Pop();
            mapGrid.Restart();
        }
        else {
            mapGrid = MapGrid.Create(resId);
            mapGrid.Init(resId, type, container, sceneCtrl.CameraTransform);
        }
        return mapGrid;
    }

    /// <summary> 点击声音 </summary>
    private void ClickSound(int gx, int gy, MapData mapData) {
        if (mapData.type == MapGridType.MAP_GRID_TYPE_PLAYER) {
            SoundManager.Instance.PlaySound(341, false, null);
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_RESOURCE) {
            // A resource grid whose kind matches none of these branches plays nothing.
            if (mapData.mapResource.type == (int)eResourceType.DIAMOND) {
                SoundManager.Instance.PlaySound(362, false, null);
            }
            else if (mapData.mapResource.type == (int)eResourceType.GOLD) {
                SoundManager.Instance.PlaySound(354, false, null);
            }
            else if (mapData.mapResource.type == (int)eResourceType.IRON) {
                SoundManager.Instance.PlaySound(358, false, null);
            }
            else if (mapData.mapResource.type == (int)eResourceType.STONE) {
                SoundManager.Instance.PlaySound(357, false, null);
            }
            else if (mapData.mapResource.type == (int)eResourceType.WOOD) {
                SoundManager.Instance.PlaySound(355, false, null);
            }
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_ALLIANCE) {
            SoundManager.Instance.PlaySound(341, false, null);
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_IMPERIAL_CITY) {
            SoundManager.Instance.PlaySound(341, false, null);
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_IMPERIAL_RESOURCE) {
            if (mapData.mapImperial.type == (int)eResourceType.GOLD) {
                SoundManager.Instance.PlaySound(354, false, null);
            }
            else if (mapData.mapImperial.type == (int)eResourceType.IRON) {
                SoundManager.Instance.PlaySound(358, false, null);
            }
            else if (mapData.mapImperial.type == (int)eResourceType.STONE) {
                SoundManager.Instance.PlaySound(357, false, null);
            }
            else if (mapData.mapImperial.type == (int)eResourceType.WOOD) {
                SoundManager.Instance.PlaySound(355, false, null);
            }
            else {
                SoundManager.Instance.PlaySound(341, false, null);
            }
        }
        else {
            SoundManager.Instance.PlaySound(375, false, null);
        }
    }

    /// <summary> 下面攻击效果 </summary>
    public void UnderAtkEffect(int posKey) {
        MapGrid mapGrid;
        if (gridDic.TryGetValue(posKey, out mapGrid)) {
            mapGrid.UnderAtkEffect();
        }
    }

    /// <summary> 移除攻击效果 </summary>
    public void RemoveAtkEffect(int posKey) {
        MapGrid mapGrid;
        int posX;
        int posY;
        int count;
        if (gridDic.TryGetValue(posKey, out mapGrid)) {
            mapGrid.RemoveAtkEffect(false);
        }
        else {
            MapUtils.V2P(posKey, out posX, out posY);
            count = monsterList.Count;
            for (int i = 0; i < count; i++) {
                mapGrid = monsterList[i];
                if (mapGrid.IsEqual(posX, posY)) {
                    mapGrid.RemoveAtkEffect(true);
                    break;
                }
            }
        }
    }
}

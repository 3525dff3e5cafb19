/*
 * Shows a monster on a map cell: it sets its facing, attaches a MonsterBase to its object and
 * fills a name plate with level, name and, for activity bosses, an HP bar. Each Update runs a
 * timer on monsterBase.endTime: ordinary monsters walk or idle at random, activity monsters hold a
 * fixed facing, and attack calls hold or end the action. When a monster that has died passes its
 * timer, it sends RemoveDieMonster so the grid manager can pool the grid.
 */
using UnityEngine;
using slg.protocol;

public class MapGridMonster : MapGridBase, IMessage {

    /// <summary>
    /// Makes SetPosition run once per use; Clear resets it for pooled reuse.
    /// </summary>
    private bool isPos = false;

    private bool isAttack = false;

    private bool isWin = false;

    private int attackNum = 0;

    private MonsterBase monsterBase;

    private int posX;

    private int posY;

    /// <summary>
    /// Set from the constructor argument, then overwritten by each SetData.
    /// </summary>
    private MapGridType gridType;

    /// <summary>
    /// Read from map data only for monster and activity-monster types; SetName uses 1–3 for HP-bar
    /// bosses and 4 for star NPCs.
    /// </summary>
    private int bossType;

    public MapGridMonster(slg.protocol.MapGridType type)
    {
        gridType = type;
        bossType = 0;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
    }

    /// <summary>
    /// Activity monsters face a fixed yaw of 150. Others get a whole-degree yaw from 90 to 269,
    /// since integer Random.Range excludes its upper bound.
    /// </summary>
    public override void SetObject(string resId, Transform gridTf, Transform cameraTf) 
    {
        base.SetObject(resId, gridTf, cameraTf);

        if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
        {
            gridTf.localRotation = Quaternion.Euler(0,150,0);
        }
        else
        {
            gridTf.localRotation = Quaternion.Euler(0, Random.Range(90, 270), 0);
        }
        
        // InitMonster runs here and again after SetData, and does nothing while mapData is null,
        // so the later of the two calls completes setup.
        InitMonster();
    }

    public override void Enable()
    {
        if (monsterBase != null)
        {
            monsterBase.SetShadow();
        }
    }

    /// <summary> 设置数据 </summary>
    public override void SetData(MapData mapData) 
    {
        base.SetData(mapData);

        posX = mapData.posX;
        posY = mapData.posY;
        gridType = mapData.type;
        // Positioning happens only on the first SetData after creation or Clear; later data
        // updates leave the position alone.
        if (!isPos) 
        {
            isPos = true;
            SetPosition();
        }

        if (mGameObject != null)
        {
            if (mapData.type == MapGridType.MAP_GRID_TYPE_MONSTER || mapData.type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
            {
                bossType = mapData.mapMonster.bossType;
                SetName("MapMonsterLevel");
            }
        }

        InitMonster();
    }

    /// <summary>
    /// Finds or adds the MonsterBase once, then passes it the monster data, the grid transform and
    /// the cell's world position at y = 0.
    /// </summary>
    private void InitMonster()
    {
        MapMonsterData mapMonster;
        Vector3 point = new Vector3();

        if (mapData != null)
        {
            mapMonster = mapData.mapMonster;
            if (mGameObject != null && monsterBase == null)
            {
                monsterBase = mGameObject.GetComponent<MonsterBase>() ?? mGameObject.AddComponent<MonsterBase>();
            }
            if (monsterBase != null)
            {
                point.y = 0;
                HexUtils.GridToWorld(mapData.posX, mapData.posY, out point.x, out point.z);
                monsterBase.SetData(mapMonster, gridTf, point);
            }
        }
    }

    /// <summary> 更新 </summary>
    public override void Update(bool isShow)
    {
        base.Update(isShow);
        if (mTransform != null && monsterBase != null)
        {
            CheckAction();
        }
    }

    /// <summary>
    /// Fills the name plate from the troop config. Plain monsters hide both HP bar and star.
    /// Activity bosses of type 1–3 show an HP bar, type 4 shows a star, and any other combination
    /// only logs an error.
    /// </summary>
    protected override void SetName(string prefab) 
    {
        base.SetName(prefab);

        if (mapData.type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
        {
            nameOffset.y = -0.3f;
        }
        else
        {
            nameOffset.y = 0f;
        }
        nameOffset.z = -0.5f;

        UILabel NameLabel = this.nameTf.Find("NameLabel").GetComponent<UILabel>();
        UILabel LvLabel = this.nameTf.Find("LvLabel").GetComponent<UILabel>();
        Transform star = this.nameTf.Find("Star").transform;
        Transform HpSlider = this.nameTf.Find("HpSlider").transform;
        UISlider HpSliderV = HpSlider.GetComponent<UISlider>();

        NpcTroopConfig troopConfig = null;
        if (gridType == MapGridType.MAP_GRID_TYPE_MONSTER)
        {
            NpcMonsterConfig monsterConfig = mapData.mapMonster.monsterConfig;
            if (monsterConfig != null)
            {
                troopConfig = BattleConfigStore.Instance.GetNpcTroopConfig(monsterConfig.troop);
            }
            HpSlider.gameObject.SetActive(false);
            star.gameObject.SetActive(false);
        }
        else
        {
            if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER && (bossType == 3 || bossType == 2 || bossType == 1))
            {
                ActivityMonsterBossConfig bossConfig = mapData.mapMonster.activityBossConfig;
                long maxHp = 0;
                if (bossConfig != null)
                {
                    troopConfig = BattleConfigStore.Instance.GetNpcTroopConfig(bossConfig.heroType);
                    string[] troops = troopConfig.formation.Split(ConfigManager.Semicolon, System.StringSplitOptions.RemoveEmptyEntries);
                    string[] unit = troops[0].Split(ConfigManager.Comma, System.StringSplitOptions.RemoveEmptyEntries);
                    UnitMonsterHeroData data = new UnitMonsterHeroData();
                    data.SetData(int.Parse(unit[2]), int.Parse(unit[3]), 1, 0, 0, 0,0);
                    // Max HP is the first formation unit's HP scaled by hpBuff in ten-thousandths
                    // and rounded. Example: unitHp 10000 with hpBuff 2500 gives 10000 * 1.25 +
                    // 0.5, so 12500.
                    maxHp = (long)(data.unitHp * (1 + troopConfig.hpBuff * 0.0001f) + 0.5);
                }
                HpSlider.gameObject.SetActive(true);
                star.gameObject.SetActive(false);
                // Divides by the larger of maxHp and bossHp so the bar never exceeds full; values
                // below 0.01 are shown as 0.01. Example: 3000 of 12500 gives 0.24.
                float num = mapData.mapMonster.bossHp / (float)((maxHp >= mapData.mapMonster.bossHp) ? maxHp : mapData.mapMonster.bossHp);
                HpSliderV.value = num > 0.01f ? num : 0.01f;
            }
            else if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER && bossType == 4)
            {
                ActivityMonsterNpcConfig bossConfig = mapData.mapMonster.activityNpcConfig;
                if (bossConfig != null)
                {
                    troopConfig = BattleConfigStore.Instance.GetNpcTroopConfig(bossConfig.troop);
                }
                HpSlider.gameObject.SetActive(false);
                star.gameObject.SetActive(true);
            }
            else
            {               
                GameUtils.LogError(string.Format("Wrong Type! GridType:{0}, BossType:{1}", gridType, bossType));
            }
        }

        if (troopConfig != null)
        {
            LvLabel.text = troopConfig.level.ToString();
            NameLabel.text = LanguageManager.Instance.GetLanguage(troopConfig.name);
        }
        else
        {
            GameUtils.LogError(string.Format("troopConfig is null!"));
        }
    }

    /// <summary>
    /// Resets the per-use flags and clears the MonsterBase so the pooled grid can be reused.
    /// </summary>
    public override void Clear() 
    {
        base.Clear();

        this.isPos = false;
        this.isAttack = false;
        this.attackNum = 0;

        if (monsterBase != null)
        {
            monsterBase.Clear();
        }
    }

    #region -------------------------------------------动作处理-------------------------------------------
    /// <summary> 检测动作 </summary>
    private void CheckAction() {

        // Acts only once the current action's timer has expired; until then, non-activity monsters
        // keep moving.
        if (Time.realtimeSinceStartup > monsterBase.endTime)
        {
            if (monsterBase.isDie)
            {
                Message.Instance.Send(MsgCMD.RemoveDieMonster, new object[] { posX, posY });
            }
            else
            {
                if (mapData.type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
                {
                    gridTf.localRotation = Quaternion.Euler(0, 150, 0);
                    monsterBase.StopAction();
                    // Activity monsters stop, face 150 again and wait an hour before the next
                    // check.
                    monsterBase.endTime = Time.realtimeSinceStartup + 60 * 60;
                }
                else
                {
                    monsterBase.StopAction();
                    // Values 501–999 start a walk, about half the draws. The rest idle for 3 to 5
                    // whole seconds.
                    int num = Random.Range(0, 1000);
                    if (num > 500)
                    {
                        monsterBase.SetWalk(false);
                    }
                    else
                    {
                        monsterBase.endTime = Time.realtimeSinceStartup + Random.Range(3, 6);
                    }
                }
            }
        }
        else
        {
            if (mapData.type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
                return;
            monsterBase.SetMove();
        }
    }

    /// <summary> 被攻击 </summary>
    public override void UnderAtk()
    {
        // Freezes the monster for 10 seconds while it is under attack.
        monsterBase.StopAction();
        monsterBase.endTime = Time.realtimeSinceStartup + 10;
    }

    /// <summary> 移除下面攻击效果 </summary>
    public override void RemoveUnderAtk(bool isDie)
    {
        // One second later CheckAction runs again. If monsterBase.isDie is true then, it sends
        // RemoveDieMonster.
        monsterBase.endTime = Time.realtimeSinceStartup + 1;
        if (isDie == true)
        {
            monsterBase.SetDie();
        }
    }
    #endregion

    public override void Dispose() 
    {
        // The MonsterBase is disposed and dropped before the base class disposes the grid.
        if (monsterBase != null)
        {
            monsterBase.Dispose();
            monsterBase = null;
        }
        base.Dispose();
    }
}

/*
 * Shows a pooled numeric health bar over one unit, with a career icon, an optional power-bonus
 * label and an army-restraint hint. Every instance joins the static HpObjList when constructed,
 * and any SetPosition call re-sorts that whole list by screen position and rewrites the depths of
 * all bars. SetCurrentHp sets a target fill and the gap to cover, and OnUpdate eases the displayed
 * fill toward it, removing the bar once it reaches 0. Dispose returns pooled objects, destroys the
 * target object, removes particles and drops disposed entries from the shared list.
 */
using System;
using System.Collections.Generic; 
using UnityEngine;
using slg.protocol;

/* 头顶数字血条逻辑 */
public class UnitObjNumHpLogic
{
    private Transform hpTf;
    private Transform pbTf;
    private UISlider hpProgress;
    private UISprite hpFore;
    private Transform hpTarget;
    private UILabel hpLabel;
    private UISprite careerIcon;

    private GameObject restraintInfoGo;
    private UILabel restraintTitlesLabel;
    private List<UISprite> restraintArmyTypeIcons;

	private float currentHp;	// 当前血量
    /// <summary>
    /// curRate is the target fill, displayRate the fill currently shown and rateDelta the gap
    /// measured when the target was last set; all are fractions where 1 is full.
    /// </summary>
    private float curRate = 1;
    private float displayRate = 1;
    private float rateDelta = 0;
    private UILabel pbLabel;
	
    /// <summary>
    /// Divisor for the easing step: the gap is covered at rateDelta / 0.5 per second, so a change
    /// takes about half a second.
    /// </summary>
    private const float ChangeSpeed = 0.5f;
    private bool hasCareerIcon = false;
    
	// 队伍
	public eUnitTeam team;
	// 兵种类型
	public eUnitType type;
    
	/* 头顶血条预设预置 */
	private const string hpPrefabName = "UnitNumHpItem";
    private const string pbPrefabName = "PowerBonusItem";
    private double powerBonus = 0;
    private int armyType = 1;
    /// <summary>
    /// Keys are this instance's hp bar transforms and values its power-bonus transforms; SetPbPos
    /// uses it to copy depths.
    /// </summary>
    private Dictionary<Transform, Transform> PowerBonusDic = new Dictionary<Transform, Transform>();

    //部队粒子特效
    private List<ParticleEntity> particleList = new List<ParticleEntity>();

	public UnitObjNumHpLogic(Transform hpTarget, eUnitTeam team, eUnitType unitType, int armyType)
	{
        this.hpTarget = hpTarget;
		this.team = team;
		type = unitType;
        this.displayRate = 1;
        this.rateDelta = 0;
		this.armyType = armyType;
        // Registered at construction, before any bar exists, so HpObjList can hold entries whose
        // hpTf is still null.
        HpObjList.Add(this);
	}

	// 设置血量显示
    public void SetCurrentHp(float hp, float hpRate)
	{
        currentHp = hp;

		// Death forces the target fill to 0 so OnUpdate eases the bar down and then clears it.
		if (currentHp <= 0f)
		{
            // 已死亡，只做血量数值改变，由OnUpdate来隐藏
            currentHp = 0f;
            hpRate = 0;
		}

		if (hpTf == null)
		{
			GameObject go = PoolManager.Instance.GetAtPool("View", hpPrefabName, null);
            hpTf = go.transform;
            UIManager.Instance.AddChild(hpTf,UILayer.Scene);

            hpTf.localScale = Vector2.one;

            this.hpProgress = hpTf.Find("HpBar").GetComponent<UISlider>();
            hpFore = hpTf.Find("HpBar/Foreground").GetComponent<UISprite>();
            this.hpLabel = hpTf.Find("HpLabel").GetComponent<UILabel>();

            careerIcon = hpTf.Find("CareerIcon").GetComponent<UISprite>();
            hasCareerIcon = false;
            // Army and hero icons come from armyType, e.g. armyType 3 gives the sprite
            // armyCareer3; monster heroes use heroCareer and other types show no icon.
            if (type == eUnitType.Army || type == eUnitType.MonsterArmy)
            {
                hasCareerIcon = true;
                careerIcon.spriteName = "armyCareer" + this.armyType;
            }
            else if (type == eUnitType.Hero)
            {
                hasCareerIcon = true;
                careerIcon.spriteName = "armyCareer" + this.armyType;
                // Only heroes get a power-bonus object, and only when their bar is first created.
                SetCurrentPowerBonus();
            }
            else if (type == eUnitType.MonsterHero)
            {
                hasCareerIcon = true;
                careerIcon.spriteName = "heroCareer";
            }
            careerIcon.gameObject.SetActive(hasCareerIcon);

            restraintInfoGo = hpTf.Find("RestraintNode").gameObject;
            restraintTitlesLabel = hpTf.Find("RestraintNode/title").GetComponent<UILabel>();
            // The title colour depends only on the unit's own side, Left red and otherwise blue,
            // not on the viewer's team as the bar colour does.
            restraintTitlesLabel.color = team == eUnitTeam.Left ? Color.red : Color.blue;
            restraintTitlesLabel.text = LanguageManager.Instance.GetLanguage("ArmyRestraintTitle");
            restraintArmyTypeIcons = new List<UISprite>();
            // Exactly two icon slots, icon1 and icon2, are looked up, which caps how many
            // restrained types SetArmyRestraintInfo can show.
            for (int i = 0; i < 2; i++)
            {
                restraintArmyTypeIcons.Add(hpTf.Find("RestraintNode/icon" + (i + 1)).GetComponent<UISprite>());
            }
            restraintInfoGo.SetActive(false);
		}

        hpFore.spriteName = this.team == BattleGlobalData.Instance.myTeam ? "hp_blue" : "hp_red";
        curRate = hpRate;
        // Example: displayRate 1 and a new hpRate 0.6 give rateDelta 0.4; a rise from 0.3 to 0.8
        // gives -0.5, so the bar refills in the other direction.
        rateDelta = displayRate - hpRate;
        // The label shows hp truncated to an int before formatting.
        hpLabel.text = GameUtils.GetMoneyNum((int)currentHp);

		SetPosition();
        // SetPbPos runs after SetPosition so it copies the depths SetPosition has just written.
        SetPbPos();
	}

    public void SetCurrentPowerBonus()
    {
        if (pbTf == null)
        {
            GameObject pbGo = PoolManager.Instance.GetAtPool("View", pbPrefabName, null);
            pbGo.SetActive(false);
            pbTf = pbGo.transform;
            UIManager.Instance.AddChild(pbTf, UILayer.Scene);

            pbTf.localScale = Vector2.one;

            this.pbLabel = pbTf.Find("PowerBonusLabel").GetComponent<UILabel>();

            // The glow particle is kept in particleList so Dispose can remove it.
            particleList.Add(ParticleManager.Instance.Add("Eft_power_glow", "Eft_power_glow", -1, pbTf, false, true));
            PowerBonusDic.Add(hpTf, pbTf);
            
        }
    }

    public void SetPowerBonus(double pecent)
    {
        powerBonus = pecent;
        if (pbLabel != null && pbTf != null)
        {
            // Example: pecent 12.5 gives +12.5% after the colour tag; nothing is written until
            // SetCurrentPowerBonus has created the label.
            pbLabel.text = "[06FF3BFF]+" + powerBonus + "%";
        }
    }

    /// <summary>
    /// 刷新加成位置
    /// </summary>
    public void SetPbPos()
    {
        if (pbTf != null)
        {
            // The bonus label sits 3 units to the side of the target, the same side offset the hp
            // bar uses when it has a career icon.
            pbTf.position = GameUtils.World2UIPosition(hpTarget.position + new Vector3(3, 0f, 0f));
        }
        // Because PowerBonusDic holds only transforms this instance added, the lookup can only
        // match its own bar; the loop stops at the first list entry whose bar is already cleared.
        for (int i = 0; i < HpObjList.Count; i++)
        {
            if (HpObjList[i].hpTf == null)
            {
                return;
            }
            Transform tftemp;
            if (PowerBonusDic.TryGetValue(HpObjList[i].hpTf, out tftemp))
            {

                tftemp.GetComponent<UIWidget>().depth = HpObjList[i].hpTf.GetComponent<UIWidget>().depth;
            }
        }
    }

	// 轮询
	public void OnUpdate(float delta)
	{
        if (hpTf != null)
		{
            // displayRate reaches 0 only by easing to a target of 0 after death, so the bar is
            // cleared one update after the fill empties.
            if (displayRate <= 0f)
			{
				// 已死亡，只做血量数值改变，由OnUpdate来隐藏
				ClearHp();
			}
			else
			{
                // Snaps to the target once the remaining gap is smaller than one step. Example:
                // rateDelta 0.4 and delta 0.02 move the fill 0.016 per update and snap when the
                // gap falls below 0.008; a negative rateDelta mirrors the test.
                if (rateDelta > 0f && (displayRate - curRate) < rateDelta * delta / 1f ||
                    rateDelta < 0f && (displayRate - curRate) > rateDelta * delta / 1f)
                {
                    displayRate = curRate;
                    rateDelta = 0f;
                }
                else
                {
                    displayRate -= rateDelta * delta / ChangeSpeed;
                }

                this.hpProgress.value = displayRate;

				SetPosition();
			}
		}
	}

    /// <summary>
    /// Comparer for HpObjList: higher y sorts first, then smaller x, then lower currentHp, with the
    /// hp difference truncated to int so gaps under 1 compare equal; a cleared bar compares equal
    /// to everything.
    /// </summary>
    private int sortObj(UnitObjNumHpLogic a, UnitObjNumHpLogic b)
    {
        if (a.hpTf == null || b.hpTf == null)
        {
            return 0;
        }

        if (a.hpTf.position.y < b.hpTf.position.y)
        {
            return 1;
        }
        else if (a.hpTf.position.y > b.hpTf.position.y)
        {
            return -1;
        }

        if (a.hpTf.position.x > b.hpTf.position.x)
        {
            return 1;
        }
        else if (a.hpTf.position.x < b.hpTf.position.x)
        {
            return -1;
        }

        return (int)(a.currentHp - b.currentHp);
    }

    private bool isDeleted(UnitObjNumHpLogic objHpLogic)
    {
        // Used by Dispose to drop every list entry whose target has been released, not just this
        // instance.
        return objHpLogic.hpTarget == null || objHpLogic == null;
    }

	// 设置HP位置
	public void SetPosition()
	{
        if (hpTf != null && hpTarget != null)
		{
            hpTf.position = GameUtils.World2UIPosition(hpTarget.position + new Vector3(hasCareerIcon ? 3 : 0, 20f, 0f));
		}

        // The whole shared list is re-sorted and re-depthed on each call, so every SetPosition
        // touches all live bars.
        HpObjList.Sort(sortObj);

        // Each bar gets its own band of ten depths while keeping its widgets' order inside the
        // band. Example: widget depths 3 and 15 become 53 and 55 for the first bar and 63 and 65
        // for the second.
        int sortValue = 50;
        for (int i = 0; i < HpObjList.Count; i++)
        {
            if (HpObjList[i].hpTf == null)
            {
                continue;
            }

            UIWidget[] widgets = HpObjList[i].hpTf.GetComponentsInChildren<UIWidget>();
            foreach(UIWidget widget in widgets)
            {
                widget.depth = sortValue + widget.depth % 10;
            }
            sortValue += 10;
        }
	}

	// 清除HP
	private void ClearHp()
	{
		if (hpTf != null)
		{
			UIManager.Instance.RemoveChild(hpTf);
			PoolManager.Instance.AddToPool(hpPrefabName, hpTf.gameObject);
			hpTf = null;
			hpProgress = null;
			hpFore = null;
            hpLabel = null;
            restraintArmyTypeIcons = null;
            // A tiny positive displayRate lets a recreated bar pass the death check in OnUpdate
            // and grow from nearly empty, since the next SetCurrentHp sets a negative rateDelta.
            displayRate = 0.00001f;
            rateDelta = 0;
		}

        if (pbTf != null)
        {
            UIManager.Instance.RemoveChild(pbTf);
            PoolManager.Instance.AddToPool(pbPrefabName, pbTf.gameObject);
            pbTf = null;
        }
	}

    public float GetCurrentHp()
    {
        return currentHp;
    }

    public List<int> GetBeRestraintedArmyTypes(List<int> allArmyTypes)
    {
        List<int> beRestraintArmyTypes = new List<int>();
        int maxCount = 2;

        // Only army types 1 to 5 take part, for this unit and for the candidates; anything else
        // yields an empty list.
        if (this.armyType < 1 || this.armyType > 5 || allArmyTypes.Count == 0)
        {
            return beRestraintArmyTypes;
        }

        foreach (int armyType in allArmyTypes)
        {
            if (armyType >= 1 && armyType <= 5)
            {
                if (beRestraintArmyTypes.Contains(armyType))
                {
                    continue;
                }

                // The config id is built from the candidate type, e.g. type 3 gives 1020301, and
                // its damage rate indexed by this unit's type tells whether that type does more
                // than normal damage to this one.
                int armyRestraintId = int.Parse("1020" + armyType + "01");
                ArmyConfig armyRestraintCfg = BattleConfigStore.Instance.GetArmyConfig(armyRestraintId);
                if (armyRestraintCfg == null)
                {
                    continue;
                }

                if (armyRestraintCfg.armyAttackDamgeRate[this.armyType] > 1)
                {
                    beRestraintArmyTypes.Add(armyType);

                    // Collection stops once more than maxCount types are found; duplicates and
                    // types without config are skipped.
                    if (beRestraintArmyTypes.Count > maxCount)
                    {
                        break;
                    }
                }
            }
        }

        return beRestraintArmyTypes;
    }

    public void SetArmyRestraintInfo(List<int> oppoTeamArmyTypes)
    {
        List<int> beRestraintArmyTypes = GetBeRestraintedArmyTypes(oppoTeamArmyTypes);
        if (beRestraintArmyTypes.Count == 0)
        {
            restraintInfoGo.SetActive(false);
            return;
        }

        int restraintArmyTypeCount = 0;
        restraintInfoGo.SetActive(true);
        for (int i = 0; i < restraintArmyTypeIcons.Count; i++)
        {
            if (i < beRestraintArmyTypes.Count)
            {
                restraintArmyTypeIcons[i].gameObject.SetActive(true);
                restraintArmyTypeCount++;
                restraintArmyTypeIcons[i].spriteName = "armyCareer" + beRestraintArmyTypes[i];
            }
            else
            {
                restraintArmyTypeIcons[i].gameObject.SetActive(false);
            }
        }

        // Shifts the hint left by 9.5 per shown icon plus 9 when a career icon is present.
        // Example: two icons with a career icon give -9 - 19 = -28.
        float posX = (hasCareerIcon ? -9.0f : 0.0f) - restraintArmyTypeCount * (9.0f + 0.5f);
        GameUtils.SetLocalPosX(restraintInfoGo.transform, posX);
    }

	public void Dispose()
	{
		ClearHp();

        if (hpTarget != null)
        {
            // Unlike UnitObjHpLogic, this class destroys the target object it was given.
            GameObject.Destroy(hpTarget.gameObject);
            hpTarget = null;
        }

        for(int i = 0; i < particleList.Count; i++)
        {
            ParticleManager.Instance.Remove(particleList[i]);
        }
        particleList.Clear();

        // RemoveAll drops this entry because hpTarget is now null, along with any other entry
        // disposed earlier.
        HpObjList.RemoveAll(this.isDeleted);
        PowerBonusDic.Clear();
	}

    static private List<UnitObjNumHpLogic> HpObjList = new List<UnitObjNumHpLogic>();
}

/*
 * Shows a pooled head-top health bar for one unit, created lazily on the first SetCurrentLife with
 * positive hp and sized by unit type. Each SetCurrentLife refreshes the fill and restarts a
 * 10-second display timer. OnUpdate, given the elapsed time, keeps the bar over its target and
 * returns it to the pool when the timer runs out or hp reaches 0.
 */
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

/* 头顶血条逻辑 */
public class UnitObjHpLogic
{
	private Transform hpTf;
    private UISlider hpProgress;
    private UISprite hpFore;
    private Transform hpTarget;
	private float maxHp;        // 最大血量
	private float currentHp;    // 当前血量
	private float hideTime;     // 要持续显示的时长

	/* 头顶血条预设预置 */
	private const string hpPrefabName = "UnitHpItem";
	private const string hpLinePrefabName = "UnitHpLine";

	// 血条长宽
	private int wallHpWidth = 500;
	private int wallHpHeight = 30;
	private int heroHpWidth = 150;
	private int heroHpHeight = 20;
	private int armyHpWidth = 80;
	private int armyHpHeight = 16;

	// 血条分段数
	private int heroLineCount = 4;  // 英雄
	private int wallLineCount = 10; // 城墙

	// 头顶血条偏移
	private Vector3 hpOffset = Vector3.up * 10f;

	// 队伍
	public eUnitTeam team;
	// 兵种类型
	public eUnitType type;

	// 分段线对象
	private List<GameObject> lineObjs;

	public UnitObjHpLogic(Transform hpTarget, eUnitTeam team, eUnitType unitType)
	{
        this.hpTarget = hpTarget;
		this.team = team;
		type = unitType;
	}

	// 设置血量显示
	public void SetCurrentLife(float hp, float maxHp)
	{
		currentHp = hp;
		this.maxHp = maxHp;
		// Computed before the bar exists; with maxHp 0 the float division gives Infinity or NaN
		// instead of throwing.
		float hpProgress = currentHp / maxHp;
		hideTime = 10f;

		// A dead unit never creates a bar; an existing bar is removed by the next OnUpdate because
		// currentHp is now 0 or less.
		if (currentHp <= 0f)
		{
			// 已死亡，只做血量数值改变，由OnUpdate来隐藏
			return;
		}

		if (hpTf == null)
		{
			GameObject go = PoolManager.Instance.GetAtPool("View", hpPrefabName, null);
            hpTf = go.transform;
            UIManager.Instance.AddChild(hpTf,UILayer.Scene);

            //头顶血条缩小至原来1/3
            hpTf.localScale = Vector2.one * 0.3f;

            this.hpProgress = hpTf.GetComponent<UISlider>();
            hpFore = hpTf.Find("Foreground").GetComponent<UISprite>();

            UISprite spriteBg = hpTf.GetComponent<UISprite>();

			// Heroes, monster heroes and buildings get a segmented bar; buildings use the wall
			// sizes and 10 segment lines, the others the hero sizes and 4.
			if (type == eUnitType.Hero || type == eUnitType.MonsterHero || type == eUnitType.Building)
			{
				// 英雄
				int lineCount = type == eUnitType.Building ? wallLineCount : heroLineCount;

				spriteBg.width = type == eUnitType.Building ? wallHpWidth : heroHpWidth;
				spriteBg.height = type == eUnitType.Building ? wallHpHeight : heroHpHeight;
				hpFore.width = spriteBg.width - 8;
				hpFore.height = spriteBg.height - 8;
				lineObjs = new List<GameObject>();
				int hpFore_w = hpFore.width;
				// Lines split the foreground into lineCount + 1 equal parts. Example: a building
				// bar is 500 wide, so the foreground is 492, line_w is 492 / 11 = 44 and the 10
				// lines sit at x = -202, -158 up to 194; a hero bar gives 142 / 5 = 28 and x =
				// -43, -15, 13, 41.
				int line_w = hpFore_w / (lineCount + 1);
				for (int i = 0; i < lineCount; i++)
				{
					GameObject go_Line = PoolManager.Instance.GetAtPool("View", hpLinePrefabName, go.transform);
					int x = -hpFore_w / 2 + (i + 1) * line_w;
					go_Line.transform.localPosition = new Vector3(x, 0, 0);
					UISprite line = go_Line.transform.Find("Line").GetComponent<UISprite>();
					line.height = spriteBg.height - 4;

					//头顶血条缩小至原来1/3
					hpTf.localScale = Vector2.one * 0.3f;

					lineObjs.Add(go_Line);
				}
			}
			else
			{
				// 步兵
				spriteBg.width = armyHpWidth;
				spriteBg.height = armyHpHeight;
				hpFore.width = spriteBg.width - 8;
				hpFore.height = spriteBg.height - 8;
			}
		}
        // The colour is chosen on every call against the current myTeam: blue for that team, red
        // for the other.
        hpFore.spriteName = this.team == BattleGlobalData.Instance.myTeam ? "hp_blue" : "hp_red";
        this.hpProgress.value = hpProgress;

		SetPosition();
	}

	// 轮询
	public void OnUpdate(float delta)
	{
		if (hpTf != null)
		{
			hideTime -= delta;

			if (hideTime <= 0f || currentHp <= 0f)
			{
				// 超时或已死亡
				ClearHp();
			}
			else
			{
				SetPosition();
			}
		}
	}

	// 设置HP位置
	public void SetPosition()
	{
        if (hpTf != null && hpTarget != null)
		{
            // Projects a point 10 units above the target into UI space, so the bar follows the
            // unit while it is shown.
            hpTf.position = GameUtils.World2UIPosition(hpTarget.position + hpOffset);
		}
	}

	// 清除HP
	private void ClearHp()
	{
		if (hpTf != null)
		{
            UIManager.Instance.RemoveChild(hpTf);
            // The bar and each segment line go back to the pool under the same prefab names used
            // to fetch them.
            PoolManager.Instance.AddToPool(hpPrefabName, hpTf.gameObject);
            hpTf = null;
            hpProgress = null;
            hpFore = null;

			if (lineObjs != null)
			{
				// 放回池中
				foreach (GameObject line in lineObjs)
				{
					PoolManager.Instance.AddToPool(hpLinePrefabName, line);
				}
			}
		}
	}

	public float GetCurrentHp()
	{
		return currentHp;
	}

	public float GetMaxHp()
	{
		return maxHp;
	}

	public void Dispose()
	{
		// Returns pooled objects and drops the target reference; the target object itself is left
		// in place.
		ClearHp();

		hpTarget = null;
	}
}

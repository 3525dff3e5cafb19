/*
 * Holds one unit placed on the pre-battle formation grid, together with the pooled 3D models and
 * the head HP bar that show it. SetFormation reads the hero, army or mech config to get the model
 * resource and the model count. It then calls SetPosList, which expands the anchor cell into every
 * cell the formation covers. SetModel places one model per coordinate pair in the formation
 * config, and on its first call it creates the HP container and its logic; later calls only move
 * the existing models. ClearModel returns the models to the pool and disposes the HP logic, and
 * OnLaterUpdate keeps the bar in place each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class EmbattleData
{
	public eUnitType type;
	public int configId;
	public int formationId;
	public int level;
	public int color;
	/// <summary>
	/// Starts as the current choice until SetChooseType changes it.
	/// </summary>
	public FormationChooseType chooseType = FormationChooseType.CurChoosed;
	/// <summary>
	/// Stays 1 unless SetFormation finds an army config, which then supplies its type.
	/// </summary>
	public int armyType = 1;
	public object skillObjData;
	public int count;
	public int placeGridV;

	private string unitRes;
	/// <summary>格子列表</summary>
	public List<int> posVList = new List<int>();
	/// <summary>展示的模型</summary>
	public List<GameObject> models = new List<GameObject>();
	private ParticleEntity particle;

	/// <summary>
	/// Number of models in the unit, and also the second key of every formation config lookup. It
	/// is reset to 1 for each SetFormation and replaced by maxNum for armies.
	/// </summary>
	private int modelNum;

	public int UnitType
	{
		get
		{
			// The enum is narrowed to a byte before it widens to int.
			return (byte)type;
		}
	}

	public void SetChooseType(FormationChooseType fType)
	{
		chooseType = fType;
	}

	public void SetFormation(eUnitType type, int configId, int formationId,  int placeGrid, int num, int level, int color, object temps)
	{
		this.type = type;
		this.configId = configId;
		// Reset before the type branches, so heroes, mechs and armies with no config look up the
		// single-model formation.
		this.modelNum = 1;
		if (type == eUnitType.Hero)
		{
			var heroConfig = BattleConfigStore.Instance.GetHeroConfig(configId);

			if (heroConfig != null)
			{
				unitRes = heroConfig.res;
			}

			// For heroes the num argument is discarded; the count comes from the first value the
			// Lua function returns.
			object[] jsonObjects = LuaUtils.CallFunction("LuaHelper", "GetHeroCurLeadArmyCount");
			num = System.Convert.ToInt32(jsonObjects[0]);
		}
		else if (type == eUnitType.Army)
		{
			var armyCofig = BattleConfigStore.Instance.GetArmyConfig(configId);

			if (armyCofig != null)
			{
				modelNum = armyCofig.maxNum;
				unitRes = armyCofig.res;
				armyType = armyCofig.type;
			}
		}
		else if (type == eUnitType.Mech)
		{
			var mechConfig = BattleConfigStore.Instance.GetMechConfig(configId);

			if (mechConfig != null)
			{
				unitRes = mechConfig.res;
			}
		}

		this.formationId = formationId;
		this.placeGridV = placeGrid;
		this.count = num;
		this.level = level;
		this.color = color;
		this.skillObjData = temps;

		// Runs last because SetPosList reads both formationId and placeGridV.
		SetPosList();
	}

	public void SetPosList()
	{
		// Cleared first so that a move does not keep the old cells. When the config is missing the
		// list stays empty, and IsContainsPosition then returns false for every cell.
		posVList.Clear();
		FormationConfig formationConfig = BattleConfigStore.Instance.GetFormationConfig(formationId, modelNum);

		if (formationConfig == null)
		{
			GameUtils.LogError("获取阵型配置表有误，id = " + formationId);
			return;
		}

		// grid[0] is the width along X and grid[1] the depth along Y. For example, anchor (3,5)
		// with grid {2,2} yields cells (3,5), (3,6), (4,5) and (4,6), each converted back with
		// P2V.
		int[] length = formationConfig.grid;
		int gridX, gridY;
		SBattleGridUtils.V2P(placeGridV, out gridX, out gridY);

		for (int i = gridX; i < (gridX + length[0]); i++)
		{
			for (int j = gridY; j < (gridY + length[1]); j++)
			{
				int v = SBattleGridUtils.P2V(i, j);
				posVList.Add(v);
			}
		}
	}

	/// <summary>是否包含移动坐标</summary>
	public bool IsContainsPosition(int v)
	{
		return posVList.Contains(v);
	}

	#region Head Hp

	/// <summary>
	/// Creates hpLogic once, and only after SetModel has made hpGo. The local armyType shadows the
	/// field: armies take it from the army config, heroes from the hero config's armyType, and
	/// mechs keep 1.
	/// </summary>
	private void ChechHpLogic()
	{
		if (hpLogic == null && hpGo != null)
		{
			int armyType = 1;

			if (type == eUnitType.Army)
			{
				var armyConfig = BattleConfigStore.Instance.GetArmyConfig(configId);
				armyType = armyConfig.type;
			}
			else if (type == eUnitType.Hero)
			{
				var heroConfig = BattleConfigStore.Instance.GetHeroConfig(configId);
				armyType = heroConfig.armyType;
			}

			hpLogic = new UnitObjNumHpLogic(hpGo.transform, eUnitTeam.Left, type, armyType);
			hpLogic.SetPosition();
			hpLogic.SetPbPos();
		}
	}
	#endregion

	/// <summary>设置模型位置</summary>
	public void SetPosition(int pv)
	{
		// Updates only the anchor and its cells; the models move on the next SetModel.
		placeGridV = pv;
		SetPosList();
	}
	/// <summary>设置模型</summary>
	public void SetModel(Transform parent, bool showEft)
	{
		int gridX, gridY;

		FixedMath.Vector2F worldPos = FixedMath.Vector2F.Zero;
		SBattleGridUtils.V2P(placeGridV, out gridX, out gridY);
		// The anchor cell's world position is the base for every model offset and for the HP bar.
		SBattleGridUtils.PathGridToPos(gridX * 2, gridY * 2, out worldPos.x, out worldPos.y);

		FormationConfig formationConfig = BattleConfigStore.Instance.GetFormationConfig(formationId, modelNum);

		if (formationConfig == null)
		{
			GameUtils.LogError("获取阵型配置表有误，id = " + formationId);
			return;
		}

		// Flat x,y pairs, one pair per model; six floats give three models.
		float[] positionSet = formationConfig.pos;
		int count = positionSet.Length;
		FixedMath.Vector2F pos;
		Vector3 newPos;

		// The first call fetches models from the pool. Later calls reuse the same objects by
		// index, reading pair i*2 and i*2+1.
		if (models.Count == 0)
		{
			for (int i = 0; i < count; i += 2)
			{
				pos = SBattleGridUtils.WorldPosOffest(worldPos, (FixedMath.Fix32)positionSet[i], (FixedMath.Fix32)positionSet[i + 1], eUnitTeam.Left);
				newPos = CBattleGridUtils.V2FToV3(pos, 0f);
				// A null from CreateArmy3D is still added to the list; ClearModel skips null
				// entries.
				models.Add(CreateArmy3D(newPos, parent, showEft));
			}
		}
		else
		{
			for (int i = 0; i < models.Count; i++)
			{
				pos = SBattleGridUtils.WorldPosOffest(worldPos, (FixedMath.Fix32)positionSet[i * 2], (FixedMath.Fix32)positionSet[i * 2 + 1], eUnitTeam.Left);
				newPos = CBattleGridUtils.V2FToV3(pos, 0f);
				models[i].transform.position = newPos;
			}
		}

		if (hpGo == null)
		{
			hpGo = new GameObject("HpContainer");
			GameUtils.Reset(hpGo.transform, parent);
		}


		// The bar sits offset from the anchor by the formation's grid width and depth.
		pos = SBattleGridUtils.WorldPosOffest(worldPos, (FixedMath.Fix32)formationConfig.grid[0], (FixedMath.Fix32)(formationConfig.grid[1]), eUnitTeam.Left);
		newPos = CBattleGridUtils.V2FToV3(pos, 0f);
		hpGo.transform.position = newPos;

		ChechHpLogic();

		// Armies show their soldier count as both current and max HP. Heroes and mechs get theirs
		// through SetHp.
		if (type == eUnitType.Army)
		{
			hpLogic.SetCurrentHp(this.count, this.count);
		}
	}

	/// <summary>设置英雄和机械师血量</summary>
	public void SetHp(int[] heroIds)
	{
		// Does nothing until SetModel has created the HP logic.
		if (hpLogic == null)
		{
			return;
		}

		if (type == eUnitType.Army)
		{
			hpLogic.SetCurrentHp(count, count);
		}
		else if (type == eUnitType.Hero || type == eUnitType.Mech)
		{
			// The first returned value is used as both current and max HP.
			object[] jsonObjects = LuaUtils.CallFunction("LuaHelper", "GetEmbattleHeroMechAttribute", configId, 1, heroIds);
			int maxAttribute = System.Convert.ToInt32(jsonObjects[0]);
			hpLogic.SetCurrentHp(maxAttribute, maxAttribute);
		}
	}

	/// <summary>创建3D模型</summary>
	public GameObject CreateArmy3D(Vector3 pos, Transform parent, bool showEft)
	{
		// unitRes serves as both the pool key and the asset name, matching AddToPool in
		// ClearModel.
		GameObject go = PoolManager.Instance.GetAtPool(unitRes, unitRes, parent);

		if (go == null)
		{
			GameUtils.LogError("资源没加载或资源加载失败，res====" + unitRes);
			return null;
		}

		GameUtils.ResetShader(go);
		Transform trans = go.transform;

		// The prefab must have a "Model" child and a "Model/Tex_Shadow" child.
		Animator animator = trans.Find("Model").GetComponent<Animator>();

		if (animator != null)
		{
			// Each model starts the stand clip at a random point between 0.1 and 0.9 of its
			// length, so models in a group do not move in lockstep.
			animator.Play("stand", -1, Random.Range(.1f, .9f));
		}

		SpriteRenderer sprite = trans.Find("Model/Tex_Shadow").GetComponent<SpriteRenderer>();
		sprite.sprite = ShadowContan.GetInstance().GetIdleShadow(unitRes);

		trans.parent = parent;
		trans.localPosition = pos;
		trans.localRotation = Quaternion.identity;

		// The previous effect is removed on every model creation, so only the most recently
		// created model keeps a hero effect.
		if (particle != null)
		{
			ParticleManager.Instance.Remove(particle);
		}

		if (type == eUnitType.Hero && showEft)
		{
			particle = SceneEffectMgr.AddTempSceneEffect("Eft_yingxiongfangzhi", trans.position, 0f);
		}

		return go;
	}

	/// <summary>设置英雄的攻击关系</summary>
	public void SetRestraintInfo(List<int> rightTeamArmyTypes)
	{
		if (hpLogic != null)
		{
			// 部队
			if (type == eUnitType.Army || type == eUnitType.MonsterArmy)
			{
				hpLogic.SetArmyRestraintInfo(rightTeamArmyTypes);
				return;
			}
		}
	}

	/// <summary>设置英雄数</summary>
	public void SetHeroPowerInfo(Dictionary<int, int> leftArmyNums)
	{
		if (hpLogic != null && type == eUnitType.Hero)
		{
			HeroConfig heroConfig = BattleConfigStore.Instance.GetHeroConfig(configId);
			// Floor of 30% of count; this is the lower bound for armyNum.
			int nearArmyNum = (int)(count * 0.3f);
			int armyNum = 0;

			// A missing army type leaves armyNum at 0, which the clamp then raises to nearArmyNum.
			leftArmyNums.TryGetValue(heroConfig.armyType, out armyNum);

			if (armyNum < nearArmyNum)
			{
				armyNum = nearArmyNum;
			}

			if (armyNum > count)
			{
				armyNum = count;
			}

			// Bonus is the floor of (sqrt(armyNum/count) - sqrt(nearArmyNum/count)) * 100. For
			// example, count 100, near 30 and armyNum 64 give (0.8 - 0.548) * 100, which is 25.
			// The clamps keep the result between 0 and about 45.
			double percent = (int)((Mathf.Sqrt(1.0f * armyNum / count) - Mathf.Sqrt(1.0f * nearArmyNum / count)) * 100);
			hpLogic.SetPowerBonus(percent);
		}
	}

	/// <summary>清理模型</summary>
	public void ClearModel()
	{
		// Models go back to the pool under unitRes.
		foreach (var go in models)
		{
			if (go != null)
			{
				PoolManager.Instance.AddToPool(unitRes, go);
			}
		}

		if (particle != null)
		{
			ParticleManager.Instance.Remove(particle);
		}

		if (hpLogic != null)
		{
			hpLogic.Dispose();
			hpLogic = null;
		}

		// An empty list makes the next SetModel create fresh models. hpGo is kept, and a new
		// hpLogic is built on it.
		models.Clear();
	}
	#region 血条逻辑

	private UnitObjNumHpLogic hpLogic;
	private GameObject hpGo;
	#endregion

	public void OnUpdate()
	{

	}

	public void OnLaterUpdate()
	{
		// Re-anchors the bar after other updates, so it follows the models.
		if (hpLogic != null)
		{
			hpLogic.SetPosition();
			hpLogic.SetPbPos();
		}
	}
}

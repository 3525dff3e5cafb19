/*
 * Builds one battle unit (a formation of soldiers, a hero or a building) as pooled member objects
 * under a single parent transform, and passes group commands on to each member. SetUnit or
 * SetBuilding fills unitList, then SetData adds the HP display and the click collider. OnUpdate,
 * called each frame, moves the parent toward the target set by SetUnitTf and pushes that position
 * to every live member. SetAnim sends animation commands; for short-range armies it sends members
 * not yet in range to side slots before they attack. SetHPRateForPartUnitDead moves trailing
 * members to partDieUnitList, where OnUpdate keeps them until their own death timer ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleGroup
{
	public BattleGroup(GameObject gameObject)
	{
		this.gameObject = gameObject;
		this.transform = gameObject.transform;
		this.startPos = this.transform.localPosition;
		this.targetPos = this.startPos;
		this.unitList = new List<UnitObjBase>();
		this.partDieUnitList = new List<UnitObjBase>();
		this.multTargetIds = new List<int>();
		this.multTargetPos = new List<Vector3>();
		this.startQua = this.transform.localRotation;
		this.targetQua = this.transform.localRotation;
	}

	public GameObject gameObject { get; private set; }

	public Transform transform { get; private set; }

	public BattleGroupMgr battleGroupMgr { get; set; }

	public UnitObjNumHpLogic hpLogic { get; private set; }

	public int UnitId { get; private set; }

	/// <summary>
	/// True once the time counted since SetDeath reaches the first member's death animation length;
	/// because dieTime starts at -1, it is false before any death.
	/// </summary>
	public bool IsDelete
	{
		get
		{
			return this.dieTime >= this.unitList[0].DieAnimTime;
		}
	}

	public eUnitTeam Team
	{
		get
		{
			return this.team;
		}
	}

	public bool FastRotate { get; set; }

	public int UnitLen
	{
		get
		{
			return this.unitLen;
		}
	}

	public List<int> multTargetIds { get; set; }

	public List<Vector3> multTargetPos { get; set; }

	public Vector3 CurrentPos
	{
		get
		{
			if (this.transform != null)
			{
				return this.transform.localPosition;
			}
			return Vector3.zero;
		}
	}

	public bool IsDeath
	{
		get
		{
			return this.isDeath;
		}
	}

	/// <summary>
	/// Takes an instance from the pool under this group's transform and names it by its index. For
	/// the opposing team the offset is negated and the model turned 180 degrees about Y, so the two
	/// sides' formations mirror each other. The offset is also scaled by pathSide. Returns null
	/// after logging when the pool gives nothing.
	/// </summary>
	private GameObject CreateUnitGameObject(int index, string res, eUnitTeam team, Vector3 localPosOffset)
	{
		GameObject atPool = PoolManager.Instance.GetAtPool(res, res, this.transform);
		if (atPool != null)
		{
			GameUtils.ResetShader(atPool);
			atPool.name = index.ToString();
			localPosOffset = ((team == BattleGlobalData.Instance.myTeam) ? localPosOffset : (-localPosOffset));
			localPosOffset *= (float)SBattleGridUtils.pathSide;
			atPool.transform.localPosition = localPosOffset;
			float num = (team != BattleGlobalData.Instance.myTeam) ? 180f : 0f;
			atPool.transform.localEulerAngles = Vector3.up * num;
		}
		else
		{
			GameUtils.LogError(" CreateUnitGameObject 资源没加载或资源加载失败，res====" + res);
		}
		return atPool;
	}

	/// <summary>
	/// The formation's pos array holds flat x,z pairs, each measured from the grid origin; each
	/// pair makes one member, so a 6-float array gives 3 members. If there is no config, no members
	/// are made and unitLen ends up 0.
	/// </summary>
	internal void SetUnit(eUnitType unitType, int unitId, eUnitTeam team, string prefabRes, int formationId, int formationNum, int color)
	{
		FormationConfig formationConfig = BattleConfigStore.Instance.GetFormationConfig(formationId, formationNum);
		int num = 0;
		UnitObjBase unitObjBase = null;
		float num2 = 100000f;
		if (formationConfig != null)
		{
			float[] pos = formationConfig.pos;
			int i = pos.Length;
			int num3 = 0;
			while (num3 < i)
			{
				float num4 = pos[num3] - formationConfig.grid[0];
				float num5 = pos[num3 + 1] - formationConfig.grid[1];
				Vector3 vector = new Vector3(num4, 0f, num5);
				GameObject gameObject = this.CreateUnitGameObject(num3, prefabRes, team, vector);
				UnitObjBase unitObjBase2;
				// A hero member keeps zero offset and becomes the centre unit; with several pairs,
				// the last one created wins.
				if (unitType == eUnitType.Hero || unitType == eUnitType.MonsterHero)
				{
					unitObjBase2 = new HeroUnitObj(gameObject);
					unitObjBase2.localPosOffset = Vector3.zero;
					unitObjBase2.isSingleUnitOfGroup = true;
					unitObjBase = unitObjBase2;
				}
				else
				{
					unitObjBase2 = new ArmyUnitObj(gameObject);
					// Scaled here again because CreateUnitGameObject scaled only its own copy of
					// the offset.
					vector *= (float)SBattleGridUtils.pathSide;
					unitObjBase2.localPosOffset = vector + new Vector3(UnityEngine.Random.Range(-this.posOffsetRandomValue, this.posOffsetRandomValue), 0f, UnityEngine.Random.Range(-this.posOffsetRandomValue, this.posOffsetRandomValue));
					// The army member nearest the formation origin, measured before jitter,
					// becomes the centre unit whose effect manager is flagged below.
					if (vector.magnitude < num2)
					{
						num2 = vector.magnitude;
						unitObjBase = unitObjBase2;
					}
				}
				unitObjBase2.SetData(team, prefabRes, color);
				unitObjBase2.indexInGroup = num;
				this.unitList.Add(unitObjBase2);
				num++;
				num3 += 2;
			}
		}
		// UnitId is set before SetData, because AddClickData copies it into the click component.
		this.UnitId = unitId;
		this.SetData(team, unitType, prefabRes);
		if (unitObjBase != null && unitObjBase.unitEffectMgr != null)
		{
			unitObjBase.unitEffectMgr.isCenterUnit = true;
		}
	}

	/// <summary>
	/// A building is a single member at zero offset with color 1; passing an empty prefab name
	/// makes SetData fall back to army type 1.
	/// </summary>
	internal void SetBuilding(eUnitTeam team, int unitId, string prefabRes)
	{
		this.UnitId = unitId;
		GameObject unityUnitObj = this.CreateUnitGameObject(0, prefabRes, team, Vector3.zero);
		BuildingUnitObj buildingUnitObj = new BuildingUnitObj();
		buildingUnitObj.InitBuilding(unityUnitObj);
		buildingUnitObj.SetData(team, prefabRes, 1);
		this.unitList.Add(buildingUnitObj);
		this.SetData(team, eUnitType.Building, string.Empty);
	}

	/// <summary>
	/// Stores the member count as both unitLen and unitTotalNum, which the partial-death logic
	/// later compares against, and hangs the HP display on a new HpContainer child.
	/// </summary>
	private void SetData(eUnitTeam team, eUnitType type, string prefabName)
	{
		this.groupType = type;
		this.team = team;
		this.unitLen = this.unitList.Count;
		this.unitTotalNum = this.unitLen;
		GameObject gameObject = new GameObject("HpContainer");
		GameUtils.Reset(gameObject.transform, this.transform);
		string text = "BattleArmy";
		int num = 1;
		// The army type is the single digit after the prefix, e.g. "BattleArmy3..." gives 3; a
		// non-digit makes TryParse leave 0.
		if (prefabName.StartsWith(text, StringComparison.Ordinal))
		{
			string s = prefabName.Substring(text.Length, 1);
			int.TryParse(s, out num);
		}
		text = "BattleEliteArmy";
		if (prefabName.StartsWith(text, StringComparison.Ordinal))
		{
			string s2 = prefabName.Substring(text.Length, 1);
			int.TryParse(s2, out num);
		}
		text = "BattleHero";
		if (prefabName.StartsWith(text, StringComparison.Ordinal))
		{
			// For heroes the rest of the name is the number, offset to a config id, e.g.
			// "BattleHero12" becomes 1030012; the config's armyType is used only when that config
			// exists.
			int num2 = prefabName.Length - text.Length;
			string s3 = prefabName.Substring(text.Length, num2);
			int num3 = 1;
			int.TryParse(s3, out num3);
			num3 += 1030000;
			HeroConfig heroConfig = BattleConfigStore.Instance.GetHeroConfig(num3);
			if (heroConfig != null)
			{
				num = heroConfig.armyType;
			}
		}
		this.hpLogic = new UnitObjNumHpLogic(gameObject.transform, team, type, num);
		this.hpLogic.SetPosition();
		this.hpLogic.SetPbPos();
		// Army, MonsterArmy and Mech groups get a 15-wide click box; all other types get 10.
		float radius = 10f;
		if (type == eUnitType.Army || type == eUnitType.MonsterArmy || type == eUnitType.Mech)
		{
			radius = 15f;
		}
		this.AddClickData(radius);
	}

	/// <summary>
	/// The box is radius wide and deep and 8 high. Its centre is raised by half the height, so its
	/// bottom sits at the group origin.
	/// </summary>
	public void AddClickData(float radius)
	{
		BoxCollider boxCollider = this.gameObject.AddComponent<BoxCollider>();
		int num = 8;
		boxCollider.size = new Vector3(radius, num, radius);
		boxCollider.center = new Vector3(0f, num / 2, 0f);
		UnitClickData unitClickData = this.gameObject.AddComponent<UnitClickData>();
		unitClickData.unitId = this.UnitId;
	}

	public void RemoveClickData()
	{
		if (this.gameObject != null)
		{
			BoxCollider component = this.gameObject.GetComponent<BoxCollider>();
			if (component != null)
			{
				UnityEngine.Object.Destroy(component);
			}
			UnitClickData component2 = this.gameObject.GetComponent<UnitClickData>();
			if (component2 != null)
			{
				UnityEngine.Object.Destroy(component2);
			}
		}
	}

	/// <summary>
	/// The HP display updates even after death. A dead group only advances dieTime for IsDelete and
	/// stops moving members.
	/// </summary>
	internal void OnUpdate(float delta)
	{
		if (this.hpLogic != null)
		{
			this.hpLogic.OnUpdate(delta);
		}
		if (this.IsDeath)
		{
			this.dieTime += delta;
			return;
		}
		if (this.transform != null)
		{
			this.lerpPassTime += delta;
			// The lerp factor is the elapsed time times 10, so a move finishes after 0.1 s; at a
			// delta of 0.02 each frame adds 20% and the target is reached on the fifth frame.
			this.lerpPassTime = Mathf.Clamp(this.lerpPassTime, 0f, 1f);
			this.transform.localPosition = Vector3.Lerp(this.startPos, this.targetPos, this.lerpPassTime * 10f);
			for (int i = 0; i < this.unitLen; i++)
			{
				this.unitList[i].SetTargetPos(this.transform.localPosition);
				this.unitList[i].OnUpdate(delta, this.lerpPassTime);
			}
		}
		// Members whose SelfControlDeadTime has run out are disposed and removed; the index moves
		// on only when a member is kept, because RemoveAt shifts the rest down.
		int num = 0;
		while (num < this.partDieUnitList.Count)
		{
			if (this.partDieUnitList[num].SelfControlDeadTime <= 0f)
			{
				this.partDieUnitList[num].Dispose();
				this.partDieUnitList.RemoveAt(num);
			}
			else
			{
				this.partDieUnitList[num].KeepSelfControlDeadPos();
				num++;
			}
		}
	}

	public void CameraChange()
	{
		if (this.hpLogic != null)
		{
			this.hpLogic.SetPosition();
			this.hpLogic.SetPbPos();
		}
	}

	internal void SetAnimSpseed(float animSpeed)
	{
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].animLogic.SetAnimSpeed(animSpeed);
		}
	}

	/// <summary>
	/// Restarts the lerp from the current position to worldPos, which is applied as a local
	/// position. A zero rotate keeps the previous targetQua and moveSpeed; otherwise its magnitude
	/// becomes moveSpeed, which SetAnim uses at 60% for staggered moves.
	/// </summary>
	public virtual void SetUnitTf(Vector3 rotate, Vector3 worldPos, float animStandMoveSpeed)
	{
		this.lerpPassTime = 0f;
		this.startPos = this.transform.localPosition;
		this.targetPos = worldPos;
		this.startQua = this.transform.localRotation;
		if (rotate != Vector3.zero)
		{
			this.targetQua = Quaternion.LookRotation(rotate, Vector3.up);
			this.moveSpeed = rotate.magnitude;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			if (this.groupType != eUnitType.Building)
			{
				this.unitList[i].animLogic.SetMoveSpeed(animStandMoveSpeed);
			}
			this.unitList[i].SetRotateWithGroup(rotate);
		}
	}

	/// <summary>
	/// Only groups whose object name starts with BattleHero2 get their target height flattened; the
	/// next OnUpdate lerps them there.
	/// </summary>
	public void BattleEndSetGroupPos()
	{
		if (this.gameObject.name.StartsWith("BattleHero2"))
		{
			this.targetPos.y = 0f;
		}
	}

	/// <summary>
	/// Resets dieTime to 0, so the IsDelete countdown starts here.
	/// </summary>
	public virtual void SetDeath()
	{
		this.isDeath = true;
		this.dieTime = 0f;
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].SetDeath();
		}
	}

	public virtual void PlayStartEffect(int bulletId)
	{
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].PlayStartEffect(bulletId);
		}
	}

	/// <summary>
	/// Members are shared among targets round-robin by index modulo the target count. With 5
	/// members and targets [7,9], target 9 (index 1) gets members 1 and 3. Every member is returned
	/// when there are no target ids, only one member, or the target is not listed.
	/// </summary>
	public List<UnitObjBase> GetUnitsAimAtOneTarget(int targetId)
	{
		List<UnitObjBase> list = new List<UnitObjBase>();
		if (this.multTargetIds.Count == 0 || this.unitLen == 1 || !this.multTargetIds.Contains(targetId))
		{
			list.AddRange(this.unitList);
		}
		else
		{
			int num = this.multTargetIds.IndexOf(targetId);
			for (int i = 0; i < this.unitLen; i++)
			{
				if (i % this.multTargetIds.Count == num)
				{
					list.Add(this.unitList[i]);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Needs battleGroupMgr set and every id to resolve to a group. Each target's stored target
	/// position is recorded. With several members, each member turns flat toward its target group
	/// and gets a random extra animation speed between 0.8 and 1.
	/// </summary>
	public virtual void SetMultTargetIds(List<int> targetIds)
	{
		this.multTargetIds.Clear();
		this.multTargetPos.Clear();
		this.multTargetIds.AddRange(targetIds);
		foreach (int targetId in targetIds)
		{
			Vector3 item = this.battleGroupMgr.GetBattleGroup(targetId).targetPos;
			this.multTargetPos.Add(item);
		}
		if (this.unitLen > 1 && this.multTargetIds.Count > 0)
		{
			foreach (int targetId2 in targetIds)
			{
				BattleGroup battleGroup = this.battleGroupMgr.GetBattleGroup(targetId2);
				List<UnitObjBase> unitsAimAtOneTarget = this.GetUnitsAimAtOneTarget(targetId2);
				foreach (UnitObjBase unitObjBase in unitsAimAtOneTarget)
				{
					Vector3 vector = battleGroup.targetPos - this.targetPos;
					vector.y = 0f;
					unitObjBase.SetUnitRotate(vector);
					unitObjBase.animLogic.SetExtraAnimSpeed(UnityEngine.Random.Range(0.8f, 1f));
				}
			}
		}
	}

	/// <summary>
	/// Heroes give 2 and every other type gives 10. SetAnim subtracts 20% of this from attackRange
	/// for the in-range test and 80% for the slot centre.
	/// </summary>
	private float GetRadius()
	{
		float result = 10f;
		if (this.groupType == eUnitType.Army || this.groupType == eUnitType.MonsterArmy || this.groupType == eUnitType.Mech)
		{
			result = 10f;
		}
		else if (this.groupType == eUnitType.Hero || this.groupType == eUnitType.MonsterHero)
		{
			result = 2f;
		}
		return result;
	}

	internal void SetAnim(int action, int subState, bool frameRandom, int targetId = 0)
	{
		// When an Army attacks (action 3), the distance between the two groups becomes
		// attackRange. A distance of 33 or more clears isShortAttackUnit, and nothing in this
		// class sets it back.
		if (this.groupType == eUnitType.Army && action == 3 && targetId > 0)
		{
			BattleGroup battleGroup = this.battleGroupMgr.GetBattleGroup(targetId);
			if (battleGroup != null)
			{
				float num = Vector3.Distance(battleGroup.CurrentPos, this.CurrentPos);
				if (num >= 33f)
				{
					this.isShortAttackUnit = false;
				}
				this.attackRange = num;
			}
		}
		// The staggered approach applies only to short-range Army groups with more than 3 members
		// attacking a target that exists.
		if (this.groupType == eUnitType.Army && action == 3 && this.isShortAttackUnit && this.unitLen > 3 && targetId > 0 && this.battleGroupMgr.GetBattleGroup(targetId) != null)
		{
			// Repeating an attack on the same target while members are still being staggered:
			// every member is told again, and only those no longer moving get a random 0–0.5 time
			// offset.
			if (this.isSomeObjInAttackDelayMoveState && targetId == this.attackTargetId)
			{
				for (int i = 0; i < this.unitLen; i++)
				{
					float lastCompleteTimeOffset = 0f;
					if (!this.unitList[i].isInDelayAttackMoveState)
					{
						lastCompleteTimeOffset = UnityEngine.Random.Range(0f, 0.5f);
					}
					this.unitList[i].SetAnim(action, subState, frameRandom, lastCompleteTimeOffset);
				}
			}
			else
			{
				this.attackTargetId = targetId;
				List<UnitObjBase> list = new List<UnitObjBase>();
				list.AddRange(this.unitList);
				BattleGroup target = this.battleGroupMgr.GetBattleGroup(targetId);
				// Sorts a copy of the members nearest-first to the target. Leading members within
				// attackRange minus 0.2 × radius attack at once; with range 20 and radius 10 the
				// limit is 18.
				list.Sort(delegate(UnitObjBase a, UnitObjBase b)
				{
					float num3 = Vector3.Distance(a.CurrentPos, target.CurrentPos);
					float num4 = Vector3.Distance(b.CurrentPos, target.CurrentPos);
					int result;
					if (num3 > num4)
					{
						result = 1;
					}
					else if (num3 == num4)
					{
						result = 0;
					}
					else
					{
						result = -1;
					}
					return result;
				});
				int num2 = 0;
				while (num2 < list.Count && (Vector3.Distance(list[num2].CurrentPos, target.CurrentPos) <= this.attackRange - this.GetRadius() * 0.2f || num2 < -1))
				{
					float lastCompleteTimeOffset2 = 0f;
					if (this.unitLen > 1 && action == 3)
					{
						lastCompleteTimeOffset2 = UnityEngine.Random.Range(0f, 0.5f);
					}
					list[num2].SetAnim(action, subState, frameRandom, lastCompleteTimeOffset2);
					num2++;
				}
				// The remaining members move first. side is toTarget turned 90 degrees in the XZ
				// plane, and the sign of the cross product decides which side of the
				// group-to-target line each member is on.
				if (num2 < list.Count)
				{
					this.isSomeObjInAttackDelayMoveState = true;
					Vector3 toTarget = target.CurrentPos - this.CurrentPos;
					toTarget.y = 0f;
					toTarget.Normalize();
					Vector3 side = new Vector3(toTarget.z, 0f, -toTarget.x);
					for (int j = num2; j < list.Count; j++)
					{
						UnitObjBase unitObjBase = list[j];
						bool atLeft = Vector3.Cross(unitObjBase.CurrentPos - this.CurrentPos, target.CurrentPos - this.CurrentPos).y < 0f;
						List<Vector3> separateMovePointOffset = this.GetSeparateMovePointOffset(atLeft);
						// The slot centre lies on the line from the target back toward the group,
						// attackRange minus 0.8 × radius from the target; with range 20 and radius
						// 10 that is 12 units away.
						Vector3 slotCentre = target.CurrentPos - (this.attackRange - this.GetRadius() * 0.8f) * (target.CurrentPos - this.CurrentPos).normalized;
						slotCentre.y = 0f;
						bool foundSlot = false;
						Vector3 chosenSlot = Vector3.zero;
						// Candidates are tried in GetSeparateMovePointOffset order. The first one
						// with no other member, or that member's pending move destination, within
						// 3.5 units is chosen.
						foreach (Vector3 slotOffset in separateMovePointOffset)
						{
							float slotSpacing = 5f;
							// Each offset steps 5 units along side and 7.5 units back per
							// row, so offset (1,0,2) lands 5 across and 15 back from the centre
							// point.
							Vector3 slotPos = slotCentre + slotOffset.x * slotSpacing * side - slotOffset.z * slotSpacing * 1.5f * toTarget;
							bool slotFree = true;
							foreach (UnitObjBase unitObjBase2 in this.unitList)
							{
								if (unitObjBase != unitObjBase2)
								{
									Vector3 currentPos = unitObjBase2.CurrentPos;
									if (unitObjBase2.isInDelayAttackMoveState)
									{
										currentPos = unitObjBase2.delayAttackMovePos;
									}
									currentPos.y = 0f;
									if (Vector3.Distance(slotPos, currentPos) < 3.5f)
									{
										slotFree = false;
										break;
									}
								}
							}
							if (slotFree)
							{
								foundSlot = true;
								chosenSlot = slotPos;
								break;
							}
						}
						if (foundSlot)
						{
							Vector3 jitter = new Vector3(UnityEngine.Random.Range(-this.posOffsetRandomValue, this.posOffsetRandomValue), 0f, UnityEngine.Random.Range(-this.posOffsetRandomValue, this.posOffsetRandomValue));
							// The move is the vector from the member to the slot plus jitter, at
							// 60% of moveSpeed, and the member still faces the target.
							list[j].PlayClientMoveActionBeforeAttack(subState, chosenSlot - unitObjBase.CurrentPos + jitter, this.moveSpeed * 0.6f, target.CurrentPos);
						}
						else
						{
							// With no free slot, the member moves straight along the
							// group-to-target direction by how far it is beyond attack range plus
							// a random 20–70% of radius; at distance 30, range 20 and a random 4,
							// it moves 14.
							float distToTarget = Vector3.Distance(unitObjBase.CurrentPos, target.CurrentPos);
							float moveDist = distToTarget - this.attackRange + UnityEngine.Random.Range(this.GetRadius() * 0.2f, this.GetRadius() * 0.7f);
							Vector3 offsetMove = (target.CurrentPos - this.CurrentPos).normalized * moveDist;
							list[j].PlayClientMoveActionBeforeAttack(subState, offsetMove, this.moveSpeed * 0.6f, target.CurrentPos);
						}
					}
				}
			}
		}
		else
		{
			// Any other command cancels staggering: all delay flags and the remembered target are
			// cleared, and every live member plays the action, with random 0–0.5 offsets for
			// attacks by more than one member.
			if (this.isSomeObjInAttackDelayMoveState)
			{
				for (int k = 0; k < this.unitLen; k++)
				{
					this.unitList[k].isInDelayAttackMoveState = false;
				}
			}
			this.isSomeObjInAttackDelayMoveState = false;
			this.attackTargetId = 0;
			for (int l = 0; l < this.unitLen; l++)
			{
				float lastCompleteTimeOffset3 = 0f;
				if (this.unitLen > 1 && action == 3)
				{
					lastCompleteTimeOffset3 = UnityEngine.Random.Range(0f, 0.5f);
				}
				this.unitList[l].SetAnim(action, subState, frameRandom, lastCompleteTimeOffset3);
			}
		}
	}

	/// <summary>
	/// Groups of 2 or fewer members, or no more than unitMinAliveNum, never shed members. The
	/// number kept is (hpRate + 0.2) × (total + 1), truncated, and never below 2. With 8 members
	/// and hpRate 0.5: 0.7 × 9 = 6.3, so 6 stay; at hpRate 0.8 it is 9, so none die. The count only
	/// ever shrinks.
	/// </summary>
	public void SetHPRateForPartUnitDead(float hpRate)
	{
		if (this.unitTotalNum <= 2)
		{
			return;
		}
		if (this.unitTotalNum <= this.unitMinAliveNum)
		{
			return;
		}
		int num = (int)((hpRate + 0.2f) * (unitTotalNum + 1f));
		if (num < this.unitMinAliveNum)
		{
			num = this.unitMinAliveNum;
		}
		if (num < this.unitLen)
		{
			// Removes from the highest index down, so the lower indices are still valid while the
			// list shrinks. Each removed member starts its own death, plays animation 7 and its
			// death effect.
			for (int i = this.unitLen - 1; i >= num; i--)
			{
				UnitObjBase unitObjBase = this.unitList[i];
				unitObjBase.StartSelfControlDead();
				unitObjBase.SetAnim(7, 0, false, 0f);
				unitObjBase.PlayDeadEffect();
				this.partDieUnitList.Add(unitObjBase);
				this.unitList.Remove(unitObjBase);
			}
			this.unitLen = num;
		}
	}

	/// <summary>
	/// Returns 15 offsets in 3 rows (z = 0, 1, 2). Each row tries the centre, then ±1, then ±2,
	/// with the side given by atLeft first; for atLeft row 0 the order is 0, 1, -1, 2, -2.
	/// </summary>
	private List<Vector3> GetSeparateMovePointOffset(bool atLeft)
	{
		int num = 3;
		List<Vector3> list = new List<Vector3>();
		for (int i = 0; i < num; i++)
		{
			list.Add(new Vector3(0f, 0f, i));
			list.Add(new Vector3((!atLeft) ? -1 : 1, 0f, i));
			list.Add(new Vector3((!atLeft) ? 1 : -1, 0f, i));
			list.Add(new Vector3((!atLeft) ? -2 : 2, 0f, i));
			list.Add(new Vector3((!atLeft) ? 2 : -2, 0f, i));
		}
		return list;
	}

	/// <summary>
	/// Copies the settings to the group and to each live member; members already moved to
	/// partDieUnitList are not changed.
	/// </summary>
	internal void SetFastRotate(bool fastRotate, int rotateRate = 5)
	{
		this.FastRotate = fastRotate;
		this.RotateRate = rotateRate;
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].FastRotate = fastRotate;
			this.unitList[i].RotateRate = rotateRate;
		}
	}

	/// <summary>
	/// This method and the effect methods below skip buildings and reach only live members, so
	/// members that are part-way dead get no new effects.
	/// </summary>
	public void PassiveSkillTrigger(int skillIndex)
	{
		if (this.groupType == eUnitType.Building)
		{
			return;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].unitEffectMgr.PassiveSkillTrigger(skillIndex);
		}
	}

	public void AddBuffAnim(int buffId, int buffconfigId, string effect, int posType, float buffTime)
	{
		if (this.groupType == eUnitType.Building)
		{
			return;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].unitEffectMgr.AddBuffEffect(buffId, buffconfigId, effect, posType, true, buffTime);
		}
	}

	public void RemoveBuffAnim(int buffId, int buffConfigId)
	{
		if (this.groupType == eUnitType.Building)
		{
			return;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].unitEffectMgr.RemoveEffect(buffId, buffConfigId);
		}
	}

	public void RemoveBuffEffectInDead(int skillId)
	{
		if (this.groupType == eUnitType.Building)
		{
			return;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].unitEffectMgr.RemoveBuffEffect(skillId);
		}
	}

	public void PlayHitEffect(Vector3 fromPos, string effectName)
	{
		if (this.groupType == eUnitType.Building)
		{
			return;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].unitEffectMgr.PlayHitEffect(fromPos, effectName);
		}
	}

	public void PlayPosEffect(Vector3 fromPos, string effectName)
	{
		if (this.groupType == eUnitType.Building)
		{
			return;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].unitEffectMgr.PlayPosEffect(fromPos, effectName);
		}
	}

	/// <summary>
	/// Each call creates a new DamgeHp instance under the scene object named DamageHpNumContainer.
	/// It shows the absolute value: red for positive, green and shifted 3 on x for zero or below.
	/// It is placed 10 units above the group and given the main camera's rotation.
	/// </summary>
	public void PlayDamageNum(int num)
	{
		if (this.transform == null)
		{
			return;
		}
		int num2 = Mathf.Abs(num);
		GameObject gameObject = GameObject.Find("DamageHpNumContainer");
		GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/DamgeHp"));
		gameObject2.GetComponent<TextMesh>().text = string.Empty + num2;
		gameObject2.GetComponent<TextMesh>().color = ((num <= 0) ? Color.green : Color.red);
		gameObject2.transform.SetParent(gameObject.transform);
		gameObject2.transform.position = this.transform.position + new Vector3((num <= 0) ? 3 : 0, 10f, 0f);
		gameObject2.transform.eulerAngles = Camera.main.transform.eulerAngles;
	}

	/// <summary>
	/// Needs hpLogic, which SetData creates.
	/// </summary>
	public void SetArmyRestraintInfo(List<int> oppoTeamArmyTypes)
	{
		this.hpLogic.SetArmyRestraintInfo(oppoTeamArmyTypes);
	}

	/// <summary>
	/// Disposes live members, then part-dead ones, then destroys the root object. unitLen is set to
	/// 0, so the member loops elsewhere do nothing afterwards.
	/// </summary>
	internal void Dispose()
	{
		if (this.hpLogic != null)
		{
			this.hpLogic.Dispose();
			this.hpLogic = null;
		}
		for (int i = 0; i < this.unitLen; i++)
		{
			this.unitList[i].Dispose();
		}
		this.unitList.Clear();
		foreach (UnitObjBase unitObjBase in this.partDieUnitList)
		{
			unitObjBase.Dispose();
		}
		this.partDieUnitList.Clear();
		this.unitLen = 0;
		UnityEngine.Object.Destroy(this.gameObject);
		this.gameObject = null;
	}

	/// <summary>
	/// Seconds since the last SetUnitTf, capped at 1.
	/// </summary>
	private float lerpPassTime;

	private bool isDeath;

	private float dieTime = -1f;

	private Vector3 startPos;

	private Vector3 targetPos;

	public int RotateRate = 5;

	private Quaternion startQua;

	private Quaternion targetQua;

	private List<UnitObjBase> unitList;

	private List<UnitObjBase> partDieUnitList;

	/// <summary>
	/// Number of live members; loops use it in place of unitList.Count, and partial death lowers it
	/// together with the list.
	/// </summary>
	private int unitLen;

	public eUnitType groupType;

	private eUnitTeam team;

	/// <summary>
	/// Member count at setup, used as the base for the partial-death kept count.
	/// </summary>
	private int unitTotalNum;

	public float moveSpeed;

	/// <summary>
	/// Last group-to-target distance measured in SetAnim.
	/// </summary>
	private float attackRange = 1f;

	private int unitMinAliveNum = 2;

	public bool isShortAttackUnit = true;

	/// <summary>
	/// Set while staggered members are still moving into slots before attacking.
	/// </summary>
	public bool isSomeObjInAttackDelayMoveState;

	private int attackTargetId;

	/// <summary>
	/// Maximum random shift on x and z for formation positions and slot positions.
	/// </summary>
	private float posOffsetRandomValue = 1.3f;
}

/*
 * Walks one soldier sprite along a chain of path points and reports when it is done. The
 * constructor builds the animation with a CharacterController on it, places it at the first point
 * and hands a MoveEntity to MoveManager for the first leg. Each MoveCallBack advances to the next
 * point, turns the sprite and starts the next leg. When the list runs out, or a point is missing
 * from the PathPointConfig table, no new move is created. moveData then stays null and IsRemove
 * turns true, so the owner can call Dispose.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 城堡部队
/// </summary>
public class CastleArmy {

    private Dictionary<int, PathPointConfig> pathPointDic;//路径点
	private SimpleAnimation animation;
	private Transform animationTf;
	private CharacterController character;

	public int armyType;					//部队类型
	private List<int> pathList;				//路径列表
	/// <summary>
	/// Index into pathList of the current target; index 0 is the start point.
	/// </summary>
	private int pIndex;
    private PathPointConfig nowPathPoint;	//当前点
    private PathPointConfig targetPathPoint;//目标点
	private MoveEntity moveData;			//移动数据

	public CastleArmy(
		int armyType,
        List<int> pathList,
		Transform parent)
    {
		this.armyType = armyType;
        this.pathList = pathList;

		pathPointDic = ConfigManager.Instance.GetConfig<int, PathPointConfig>();

		CreateAni(parent);
    }
	
	/// <summary>
	/// True once no move is in flight, either after the last leg or when the path could not be
	/// started.
	/// </summary>
	public bool IsRemove()
	{
		return moveData == null;
	}
	
    public void Dispose()
    {
		pathPointDic = null;

        nowPathPoint = null;
        targetPathPoint = null;
		animationTf = null;
		
		if(character != null)
        {
            GameObject.DestroyImmediate(character);
			character = null;
		}

		if(animation != null)
        {
			AnimationManager.Instance.Remove(animation);//自动assetbundle clear
			animation = null;
		}

		MoveManager.Instance.Remove(moveData);
		moveData = null;
    }
	
	//创建动画
	private void CreateAni(Transform parent)
    {
        // The army's frame animations; without an ArmyResConfig, scaling and direction below keep
        // their defaults.
        string armyRes = ConfigManager.Instance.GetConfig<int, ArmyConfig>()[armyType].res;
        ArmyResConfig config = null;
		animation = AnimationManager.Instance.Create();
		animation.SpriteLayer = armyRes;
		animation.Layer = LayerMask.NameToLayer("Army");
		animationTf = animation.ATransform;
		animation.CameraTransform = Global.MainCameraTF;
		animationTf.parent = parent;
		
		if(config != null)
        {
			animationTf.localScale = Vector3.one * config.scale * 6f;//缩放
		}
		
		// This controller is the object handed to MoveEntity to move the sprite.
		character = animationTf.gameObject.AddComponent<CharacterController>();
		character.skinWidth = 0.01f;
		character.radius = 0.01f;
		character.height = 0.5f;

		pIndex = 0;
        int pathId = pathList[pIndex];

		// If the start point is not in the config table, nothing is played or moved, so IsRemove
		// is true right away.
		if(pathPointDic.TryGetValue(pathId, out nowPathPoint))
        {
			// SetTarget must run before SetDirection and SetMove, which both read targetPathPoint.
			SetTarget();
            Vector3 position;
			position.x = nowPathPoint.x;
            position.y = nowPathPoint.y;
            position.z = nowPathPoint.z;
			animationTf.localPosition = position;

			animation.Play(armyRes, ActionType.Walk, 1, false, 0, FrameType.First);
			SetDirection();
			AnimationManager.Instance.Add(animation);

			//开始移动
			SetMove();
		}
    }
	
	//设置朝向
	private void SetDirection()
	{
		// Y is zeroed below, so only the horizontal heading picks the direction.
		if(nowPathPoint != null && targetPathPoint != null)
        {
            Vector3 startPos;
            startPos.x = nowPathPoint.x;
            startPos.y = 0;
            startPos.z = nowPathPoint.z;

            Vector3 endPos;
            endPos.x = targetPathPoint.x;
            endPos.y = 0;
            endPos.z = targetPathPoint.z;

			int direction = 1;
            ArmyResConfig config = null;
			if(config != null)
            {
				direction = GameUtils.GetDirection(startPos, endPos, config.dirNum);//计算方向
			}
			
			bool flip = false;
			// A negative direction stands for the mirror of a stored facing; e.g. -3 plays
			// direction 3 with FlipX set.
			if(direction < 0)//部队方向是反的
            {
				direction = -direction;
				flip = true;
			}
			animation.Direction = direction;
			animation.FlipX = flip;
		}
	}
	
	//设置目标点
	private bool SetTarget()
	{
		// e.g. a path of 3 ids yields targets at indices 1 and 2, and the third call returns
		// false. An id missing from the table leaves targetPathPoint null, which stops SetMove.
		pIndex++;
		
		if(pIndex < pathList.Count)
        {
            int pathId = pathList[pIndex];
            pathPointDic.TryGetValue(pathId, out targetPathPoint);
			return true;
		}

        return false;
	}

	//开始移动
	private void SetMove()
	{
		if(nowPathPoint != null && targetPathPoint != null)
        {
            // The leg starts from the sprite's actual position rather than from nowPathPoint.
            Vector3 startPos = animationTf.localPosition;

            Vector3 endPos;
			endPos.x = targetPathPoint.x;
			endPos.y = targetPathPoint.y;
			endPos.z = targetPathPoint.z;
			
			//创建移动实体
			moveData = MoveManager.Instance.Create();
			
			//计算移动速度
			float time = (startPos - endPos).magnitude;
			// The value passed as speed is half the leg length; e.g. a 4-unit leg gives 2.
			float speed = time * 0.5f;
			moveData.SetData(
				character,
				startPos,
				endPos,
				speed,
				false,
				MoveCallBack, null);
			MoveManager.Instance.Add(moveData);
		}
	}

	//移动回调
	private void MoveCallBack(MoveEntity move, object data)
	{
		// Cleared first so that, if this was the last point, IsRemove reports the army finished.
		moveData = null;
		nowPathPoint = targetPathPoint;

		if (SetTarget())
        {
			SetDirection();
			SetMove();
		}
	}
}

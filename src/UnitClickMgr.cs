/*
 * Handles a plain scene click during a spy or view-formation battle. It raycasts up to 500 units
 * from the mouse and takes UnitClickData from the hit object. It then looks the unit up in the
 * battle service, stops the scene's camera move and calls ClickUnit on the Lua view.
 */
using UnityEngine;

/// <summary>
/// 侦察、查看部队时点击战斗单位：找到被点中的单位，把它交给正在显示的部队界面。
/// </summary>
public class UnitClickMgr
{
	private BattleLogic battleLogic;

	public UnitClickMgr(BattleLogic battleLogic)
	{
		this.battleLogic = battleLogic;
	}

	public void MouseEventHandler(Camera camera, SceneController sceneCtrl, SceneController.MouseEvent type, bool isUI, bool isStop)
	{
		// Clicks on UI, events other than a click, a missing camera, and calls after Dispose are
		// all ignored.
		if (isUI || type != SceneController.MouseEvent.Click || camera == null || battleLogic == null)
		{
			return;
		}
		RaycastHit hit;
		if (!GameUtils.GetClickInfo(camera, Input.mousePosition, out hit, 500f, Physics.DefaultRaycastLayers))
		{
			return;
		}
		UnitClickData clickData = hit.transform != null ? hit.transform.GetComponent<UnitClickData>() : null;
		if (clickData == null)
		{
			return;
		}
		BattleService service = battleLogic.BattleServerMgr;
		UnitBase unit = service != null ? service.GetUnit(clickData.unitId) : null;
		if (unit == null)
		{
			return;
		}
		if (sceneCtrl != null)
		{
			sceneCtrl.StopMove(true);
		}
		// A Spy scene sends the click to SpyFormationView; every other scene type uses
		// SeeFormationView.
		string viewName = DatabaseManager.BattleDatabase.sceneType == BattleSceneType.Spy ? "SpyFormationView" : "SeeFormationView";
		// Passes the unit id, type and config id, plus its team as an int.
		LuaUtils.CallFunction(viewName, "ClickUnit", unit.Id, (int)unit.GetUnitType(), unit.ConfigId, (int)unit.Team);
	}

	public void Dispose()
	{
		battleLogic = null;
	}
}

/*
 * Root of the mini-map scene. Init sets the hex size and attaches a SceneController to the main
 * camera with zoom and bound values. It then centers the camera, builds the marker layers on their
 * named child containers, subscribes to five message commands and requests mini-map data from the
 * server. A MiniMapData reply feeds its grid list to the alliance layer and its occupy list to the
 * small imperial layer. Other messages toggle layers or refresh the screen-space labels. Clicks
 * jump to a map position, and Dispose undoes the subscriptions and releases each layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniMapScene : MonoBehaviour, IMessage
{
	private Camera mCamera;
	private Transform cameraTf;
	private SceneController sceneCtl;
	private MiniMapCommon common;
	private MiniMapAlliance alliance;
	private MiniMapTerritoryRange territoryRange;
	private MiniMapDistributeRes distributeRes;
	private MiniMapSmallImperial smallImperial;

	public MiniMapScene ()
	{
	}


	/// <summary>
	/// For MiniMapData, data[0] must be a MiniMapDTO list and data[1] a SmimOccupyDTO list. The
	/// toggle commands expect one bool in data[0].
	/// </summary>
	public void RecvMsg (int cmd, params object[] data)
	{
		if (cmd == MsgCMD.MapGrid) {
			distributeRes.Update();
			smallImperial.Update();
		} else if( cmd == MsgCMD.MiniMapData){
			SetData((List<slg.protocol.MiniMapDTO>)data[0]);
			smallImperial.SetState((List<slg.protocol.SmimOccupyDTO>)data[1]);
		} else if(cmd == MsgCMD.MiniMapAllianceMembers){
			alliance.SetState((bool)data[0]);
		} else if(cmd == MsgCMD.MiniMapTerritoryRange){
		} else if(cmd == MsgCMD.MiniMapDistributeRes){
			distributeRes.SetState((bool)data[0]);
		}
	}

	public void Init ()
	{
		HexUtils.SetSize (0.77f);
		mCamera = Global.MainCamera;
		cameraTf = mCamera.transform;
		Transform touchCollider = this.transform.Find("TouchCollider");

		sceneCtl = gameObject.AddComponent<SceneController>();//脚本赋值
		// Global.sceneCtrl must be set before the layers are built, because the
		// MiniMapDistributeRes constructor calls Update, which reads its scale.
		Global.sceneCtrl = sceneCtl;
		sceneCtl.SetCamera(mCamera, touchCollider, MouseEventHandler, 2.2F, 5F, LayerMask.GetMask("Touch"), 100F, new Vector4(-0.7F, 0.2F, 3, -3.3F));
		sceneCtl.CameraDistanceDelta = 0.005F;//缩放速度
		sceneCtl.CameraSpringBackDistance = 0.4f;//回弹速度
		
		// SetPosition uses sceneCtl, so it has to run after SetCamera.
		SetPosition ();
		Transform container = this.transform.Find ("Container");
		common = new MiniMapCommon (container);
		container = this.transform.Find ("AllianceContainer");
		alliance = new MiniMapAlliance (container);
		territoryRange = new MiniMapTerritoryRange ();
		container = this.transform.Find ("ResourceContainer");
		distributeRes = new MiniMapDistributeRes (container);
		container = this.transform.Find ("SmIpContainer");
		smallImperial = new MiniMapSmallImperial (container);
		
		Message.Instance.Add (MsgCMD.MapGrid,this);
		Message.Instance.Add (MsgCMD.MiniMapData, this);
		Message.Instance.Add (MsgCMD.MiniMapAllianceMembers, this);
		Message.Instance.Add (MsgCMD.MiniMapTerritoryRange, this);
		Message.Instance.Add (MsgCMD.MiniMapDistributeRes, this);
		// The subscriptions come first so that the reply to this request finds a listener.
		Client.Instance.ClientSender.MiniMapInfoReq();
	}


	public void Dispose(){
		// The unsubscriptions mirror Init, so no message reaches the layers after they are nulled
		// below.
		Message.Instance.Remove (MsgCMD.MapGrid,this);
		Message.Instance.Remove (MsgCMD.MiniMapData, this);
		Message.Instance.Remove (MsgCMD.MiniMapAllianceMembers, this);
		Message.Instance.Remove (MsgCMD.MiniMapTerritoryRange, this);
		Message.Instance.Remove (MsgCMD.MiniMapDistributeRes, this);
		Global.sceneCtrl = null;
		mCamera = null;
		cameraTf = null;
		if(common != null){
			common.Dispose();
			common = null;
		}
		if (alliance != null) {
			alliance.Dispose();
			alliance = null;
		}
		if(territoryRange != null){
			territoryRange.Dispose();
			territoryRange = null;
		}
		if (distributeRes != null) {
			distributeRes.Dispose();
			distributeRes = null;
		}
		if (smallImperial != null) {
			smallImperial.Dispose();
			smallImperial = null;
		}
		if (sceneCtl != null) {
			sceneCtl.Dispose ();
			sceneCtl = null;
		}
		gameObject.SetActive (false);
		GameUtils.GC (true);
	}

	private void SetData(List<slg.protocol.MiniMapDTO> datas){
		alliance.SetData (datas);
	}

	/// <summary>
	/// Centers the camera on the map center cell, or on the player's own cell when either center
	/// coordinate is -1.
	/// </summary>
	private void SetPosition(){
		Vector3 v3 = new Vector3 ();
		int posX = DatabaseManager.MapDatabase.mapCenterPosX;
		int posY = DatabaseManager.MapDatabase.mapCenterPosY;
		if (posX == -1 || posY == -1) {
			posX = DatabaseManager.PlayerDatabase.Player.posX;
			posY = DatabaseManager.PlayerDatabase.Player.posY;
		}
		MapUtils.MiniMapGridToWorld (posX, posY, out v3.x, out v3.z);//转换网格到世界坐标
		v3.y = 0;
		sceneCtl.Point = v3;
		sceneCtl.SetCameraPosition (false);
	}	

	private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isInertia){
		if (type == SceneController.MouseEvent.Click) {
			// Camera motion is stopped before the click is handled.
			sceneCtl.StopMove(true);
			RaycastHit hitInfo;
			// A hit on the Build layer takes priority: the collider's parent name is split on '_',
			// so a parent named "12_34" jumps with "12" and "34", and the touch-plane check is
			// skipped.
			if(GameUtils.GetClickInfo(mCamera, Input.mousePosition, out hitInfo, 100, LayerMask.GetMask("Build"))){
				Transform tf = hitInfo.collider.transform;
				if(tf != null && tf.parent!=null){
					string[] strs = tf.parent.name.Split(new char[]{'_'});
					JumpManager.Instance.Jump(JumpType.MapPos, strs[0] , strs[1]);
					return;
				}
			}
			// Otherwise the hit point on the touch plane is converted back to a grid cell, and the
			// jump happens only when IsMapArea accepts that cell.
			if(GameUtils.GetClickInfo(mCamera, Input.mousePosition, out hitInfo, 100, LayerMask.GetMask("Touch"))){
				int posX;
				int posY;
				MapUtils.MiniMapWorldToGrid(hitInfo.point.x, hitInfo.point.z ,out posX ,out posY);
				if( DatabaseManager.MapDatabase.IsMapArea(posX,posY) ){
					JumpManager.Instance.Jump(JumpType.MapPos, posX ,posY);
				}
			}
		}
	}
}

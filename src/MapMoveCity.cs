/*
 * Runs the relocate-city mode on the map. A MapMoveCity message with two coordinates enters the
 * mode: it stores the target tile, switches the operation mode, shows MapMoveCityView and spawns a
 * translucent castle preview, loading the castle resource first if needed. Any other payload
 * leaves the mode. Mouse events from the scene controller let the player drag the preview off its
 * highlighted tile. The camera scrolls when the pointer nears the screen edge, and map queries are
 * sent as the view moves. Clear restores normal mode and removes the preview.
 */
using slg.protocol;
using UnityEngine;

public class MapMoveCity :IMessage
{
	private string resId = string.Empty;
	private Camera mCamera;
	private SceneController sceneCtl;
	private Transform container;
	private Vector3 downPoint;
	private int posX;
	private int posY;
	private MapDatabase mapDatabase;
	private Transform castleTf;
	private bool isDragMove;

	private int halfWidth;
	private int halfHeight;
	private Vector4 rect;
	private Vector3 direction;
	private bool isMove;
	private float reqsTime;
	public MapMoveCity(Camera mCamera, SceneController sceneCtl, Transform container)
	{
		this.mCamera = mCamera;
		this.sceneCtl = sceneCtl;
		this.container = container;
		this.mapDatabase = DatabaseManager.MapDatabase;
		
		// Mouse positions are measured from the screen centre. rect holds the edge margins as
		// offsets from that centre: 130 pixels in from the left and right, 180 down from the top
		// and 200 up from the bottom.
		halfWidth = Screen.width >> 1;
		halfHeight = Screen.height >> 1;
		rect.x = -halfWidth + 130;
		rect.y = halfHeight -180;
		rect.z = halfWidth - 130;
		rect.w = -halfHeight + 200;
		Message.Instance.Add(MsgCMD.MapMoveCity,this);
	}
	public void RecvMsg(int cmd,params object[] data)
	{
		if(cmd == MsgCMD.MapMoveCity)
		{
			if(data.Length == 2)
			{
				SetData(System.Convert.ToInt32(data[0]),System.Convert.ToInt32(data[1]));
			}
			else
			{
				this.Clear();
			}
		}
		else if(cmd == MsgCMD.LoadComplete && resId.Equals(data[0]))
		{
			Message.Instance.Remove(MsgCMD.LoadComplete,this);
			CreateCastle();
		}
	}
	//持续更新
	public void Update()
	{
		// While auto-scroll is on, the camera point moves by direction (length 0.2) each frame and
		// the preview keeps following the pointer. Map queries are throttled to one per 1.5
		// realtime seconds.
		if(isMove)
		{
			Vector3 point = sceneCtl.Point + direction;
			sceneCtl.Point = point;	
			sceneCtl.SetCameraPosition(false);	
			SetMovePosition();
			if(Time.realtimeSinceStartup > reqsTime)
			{
				reqsTime = Time.realtimeSinceStartup + 1.5f;
				mapDatabase.MapQueryRequest(point.x,point.z);
			}
		}		
	}
	/// <summary>
	/// Down starts a drag only when the touch hits the tile in tempPosList, which is the preview's
	/// tile, and it turns camera scaling off for the drag. Up snaps the preview to its grid tile
	/// and shows the view again. Click leaves the mode.
	/// </summary>
	public void MouseEventHandler(SceneController.MouseEvent type,bool isUI)
	{
		if(type == SceneController.MouseEvent.Move)
		{
			if(isDragMove)
			{
				sceneCtl.StopMove(true);
				Vector3 position = Input.mousePosition;
				direction.x = position.x - halfWidth;
				direction.y = 0;
				direction.z = position.y - halfHeight;
				// Example on a 1920x1080 screen: halfWidth is 960, so rect.x is -830. A pointer at
				// x 50 gives direction.x -910, which is outside, so the camera scrolls toward the
				// pointer. Inside the margins the preview just follows the pointer.
				if(direction.x < rect.x || direction.x >rect.z || direction.z >rect.y || direction.z <rect.w)
				{
					direction = direction.normalized * 0.2f;
					isMove = true;
				}
				else
				{
					isMove = false;
					SetMovePosition();
				}
			}
		}
		else if(type == SceneController.MouseEvent.Down)
		{
			isDragMove = false;
            sceneCtl.isScale = true;
			if(!isUI)
			{
				downPoint = sceneCtl.Point;
				Vector3 clickPosition;
				if (GameUtils.GetClickPosition(mCamera, Input.mousePosition, out clickPosition, "TouchCollider", 100f, LayerMask.GetMask("Touch")))
				{
					int x,y;
					HexUtils.WorldToGrid(clickPosition.x, clickPosition.z, out x, out y);
					if(mapDatabase.tempPosList.IndexOf(MapUtils.P2V(x,y)) > -1)
					{
						isDragMove = true;
                        sceneCtl.isScale = false;
                        UIManager.Instance.Hide("MapMoveCityView");
                    }
				}
			}
		}
		else if(type == SceneController.MouseEvent.Up)
		{
			if(!isUI)
			{
				Vector3 point = sceneCtl.Point;
				// A query is sent only if the camera point moved more than 1 unit since the press.
				if((point - downPoint).magnitude > 1f)
				{
					mapDatabase.MapQueryRequest(point.x,point.z);
				}                
			}
			// Snaps the preview to the centre of the grid tile last computed by SetMovePosition.
			SetPosition();
			isMove = false;            
            UIManager.Instance.Show("MapMoveCityView", posX, posY);
		}
		else if(type == SceneController.MouseEvent.Click)
		{
			this.Clear();
		}
	}

	public void Clear()
	{
		isMove = false;
		mapDatabase.tempPosList.Clear();
		MapDatabase.operationMode = eMapOperationMode.None;
        sceneCtl.isScale = true;
		Message.Instance.Send(MsgCMD.MapGrid);
		Message.Instance.Send(MsgCMD.MapOperateGrid,false,false);
		// The null check lets Clear run when no preview exists, as happens through Dispose.
		if(null != castleTf)
		{
			GameObject.DestroyImmediate(castleTf.gameObject);
			castleTf = null;
		}
		UIManager.Instance.Hide("MapMoveCityView");
	}
	public void Dispose()
	{
		Clear();
		Message.Instance.Remove(MsgCMD.MapMoveCity,this);
		Message.Instance.Remove(MsgCMD.LoadComplete,this);
		mCamera = null;
		sceneCtl = null;
		container = null;
		mapDatabase = null;
	}

    private void SetData(int posX,int posY)
    {
        this.posX = posX;
		this.posY = posY;
		// The castle resource depends on the current age.
		resId = mapDatabase.GetCastleRes(AgeChangeShare.currentAge);
		MapDatabase.operationMode = eMapOperationMode.MoveCity;
		Message.Instance.Send(MsgCMD.MapGrid);
		isMove = false;

        UIManager.Instance.Show("MapMoveCityView", posX, posY);
	
		SetGridList(posX,posY);
		CreateCastle();
    }

	private void CreateCastle()
	{
		if(ResourceManager.Instance.HasResource(resId))
		{
			// The preview is the MapMoveCity prefab with the castle model parented under it. Its
			// Object child sprite shows a yellow grid tile at 40% alpha.
			GameObject maoGo = ResourceManager.Instance.GetResourceGO("MapMoveCity","MapMoveCity");
			GameObject go = ResourceManager.Instance.GetResourceGO(resId,resId);
			GameUtils.ResetShader(go);
			castleTf = maoGo.transform;
			castleTf.parent = container;
			go.transform.parent = castleTf;
			Transform objTf = castleTf.Find("Object");
			SpriteRenderer sprite = objTf.GetComponent<SpriteRenderer>();
			sprite.sprite = ResourceManager.Instance.GetSprite("MapRes","Tex_MapGridYellow");
			Color color = sprite.color;
			color.a = 0.4f;
			sprite.color = color;
			Vector2 scale;
			scale.x = scale.y = 1;
			objTf.localScale = scale;
            SetPosition();
		}
		else
		{
			// When the resource is absent, a load is started and CreateCastle runs again on the
			// matching LoadComplete.
			LoadManager.Instance.Load(resId,null);
			Message.Instance.Add(MsgCMD.LoadComplete,this);
		}
	}

	private void SetPosition()
	{
		if(null != castleTf)
		{
			Vector3 postion = new Vector3();
			postion.y = 0;
			// GridToWorld writes x and z straight into the vector, and y stays 0.
			HexUtils.GridToWorld(posX,posY,out postion.x,out postion.z);
			castleTf.position = postion;
		}
	}

	private void SetMovePosition()
	{
		Vector3 pos;
		GameUtils.GetClickPosition(mCamera, Input.mousePosition, out pos, "TouchCollider", 100f, LayerMask.GetMask("Touch"));
		if(null != castleTf)
		{
			// The preview follows the raw hit point, while posX and posY are converted to grid
			// coordinates for the highlight and the later snap.
			castleTf.position = pos;
		}

		HexUtils.WorldToGrid(pos.x, pos.z, out posX, out posY);
		SetGridList(posX,posY);
	}

	private void SetGridList(int posX,int posY)
	{
		// The highlight list holds only this one tile, and the MapOperateGrid message redraws it.
		mapDatabase.tempPosList.Clear();
		mapDatabase.tempPosList.Add(MapUtils.P2V(posX,posY));
		Message.Instance.Send(MsgCMD.MapOperateGrid,false,false);
	}


}

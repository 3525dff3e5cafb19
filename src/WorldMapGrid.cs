/*
 * Castle marker for one server on the world map, with a pooled UI name label that follows it on
 * screen and an "Owner" icon for the player's own server. Create instantiates the castle prefab
 * and adds this component. SetData places the marker, fills the label and icon, and subscribes to
 * camera changes so RecvMsg can rescale them. LateUpdate keeps the label over the castle every
 * frame, and Clear undoes SetData so the instance can be pooled.
 */
using UnityEngine;

public class WorldMapGrid : UnityEngine.MonoBehaviour, IMessage {
	private GameObject mGameObject;
	private UnityEngine.Transform mTransform;
	/// <summary>
	/// This shifts the label point 0.49 toward negative z before projecting, so the name sits off
	/// the castle's centre.
	/// </summary>
	private static Vector3 nameOffset = new Vector3(0f, 0f, -0.49f);
	private GameObject castleNameObj;
	private UnityEngine.Transform castleNameTf;
	public UnityEngine.Transform ownPaoTf;
	public SpriteRenderer ownPaoSpr;
	public ServerData serverData;

	public WorldMapGrid() {
	}

	private void Awake() {
		this.mGameObject = base.gameObject;
		this.mTransform = base.transform;
		this.ownPaoTf = this.mTransform.Find("Owner");
		this.ownPaoSpr = ownPaoTf.GetComponentInChildren<SpriteRenderer>();
	}

	private void LateUpdate() {
		this.SetNamePos();
	}

	public static WorldMapGrid Create() {
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Map/WorldMapCastle"), Vector3.zero, Quaternion.identity);
		return gameObject.AddComponent<WorldMapGrid>();
	}

	/// <summary>
	/// Any received command triggers a rescale; only CameraChange is subscribed.
	/// </summary>
	public void RecvMsg(int cmd, params object[] data) {
		this.SetScale();
	}

	public void SetData(ServerData serverData, int x, int y, UnityEngine.Transform parent) {
		this.serverData = serverData;
		this.mTransform.parent = parent;
		this.mTransform.localScale = Vector3.one;
		Vector3 position = Vector3.zero;
		MapUtils.RectGridToWorld(x, y, out position.x, out position.z, MapUtils.worldMapGridWidth, MapUtils.worldMapGridHeight);
		// The world position is set after parenting, so the container's transform does not move
		// the castle away from its grid point.
		this.mTransform.position = position;
		this.mGameObject.SetActive(true);
		// SetName must come before SetNamePos, because SetName creates the label that SetNamePos
		// moves.
		this.SetName();
		this.SetOwnPao();
		this.SetNamePos();
		this.SetScale();
		Message.Instance.Add(MsgCMD.CameraChange, this);
	}

	public void Clear() {
		Message.Instance.Remove(MsgCMD.CameraChange, this);
		this.castleNameObj = null;
		if (this.castleNameTf != null) {
			UIManager.Instance.RemoveChild(this.castleNameTf);
			PoolManager.Instance.AddToPool("WorldMapCastleName", this.castleNameTf.gameObject);
			this.castleNameTf = null;
		}
		// The icon sprite is cleared so a reused marker for another server shows no own-server
		// icon; SetOwnPao loads it again when needed.
		this.ownPaoSpr.sprite = null;
		this.mGameObject.SetActive(false);
	}

	public void Dispose() {
		this.Clear();
		this.mTransform = null;
		if (this.mGameObject != null) {
			UnityEngine.Object.DestroyImmediate(this.mGameObject);
			this.mGameObject = null;
		}
	}

	private void SetName() {
		if (this.castleNameTf == null) {
			this.castleNameObj = PoolManager.Instance.GetAtPool("View", "WorldMapCastleName", null);
			this.castleNameTf = this.castleNameObj.transform;
			UIManager.Instance.AddChild(this.castleNameTf, UILayer.Scene);
		}
		// An existing label is reused across SetData calls, and only its text is refreshed, for
		// example "#12" for server id 12.
		UILabel component = this.castleNameTf.Find("Label").GetComponent<UILabel>();
		component.text = string.Format("#{0}", this.serverData.id);
	}

	private void SetOwnPao() {
		int myServerId = DatabaseManager.ServerListDatabase.myServerId;
		if (myServerId == this.serverData.id) {
			if (this.ownPaoSpr.sprite == null) {
				this.ownPaoSpr.sprite = ResourceManager.Instance.GetSprite("MapRes", "Tex_my");
			}
			this.ownPaoTf.forward = Global.MainCameraTF.forward;
		}
	}

	private void SetNamePos() {
		if (this.castleNameTf != null) {
			this.castleNameTf.position = GameUtils.World2UIPosition(this.mTransform.position + WorldMapGrid.nameOffset);
		}
	}

	private void SetScale() {
		float scale = Global.sceneCtrl.GetScale();
		if (this.castleNameTf != null) {
			this.castleNameTf.localScale = Vector3.one * scale;
		}
		if (this.ownPaoTf != null) {
			this.ownPaoTf.localScale = Vector3.one * scale;
		}
	}
}

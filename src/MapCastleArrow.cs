/*
 * Shows an on-screen arrow pointing toward the player's castle. SetMyPos caches the castle's world
 * position and has to be called again whenever the castle moves. Update hides the arrow while the
 * castle is inside the MapUtils view rect or any operation mode is active. Otherwise it takes the
 * arrow from the UI pool on first need, then rotates it and places it near the screen edge.
 * Clicking the arrow jumps to the castle cell; Dispose returns the arrow to the pool.
 */
using UnityEngine;

/// <summary>自己的城不在屏幕内时，在屏幕边缘显示指向它的箭头，点击箭头回到城</summary>
public class MapCastleArrow
{
	private SceneController sceneCtrl;
	private Vector3 myPos;
	private GameObject arrowObj;
	private Transform arrowTf;

	public MapCastleArrow(SceneController sceneCtrl)
	{
		this.sceneCtrl = sceneCtrl;
	}

	public void SetMyPos()
	{
		Player player = DatabaseManager.PlayerDatabase.Player;
		HexUtils.GridToWorld(player.posX, player.posY, out myPos.x, out myPos.z);
		myPos.y = 0f;
	}

	public void Update()
	{
		bool isShow = !MapUtils.IsPointRect(myPos.x, myPos.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY)
			&& MapDatabase.operationMode == eMapOperationMode.None;
		if (!isShow)
		{
			if (arrowObj != null) arrowObj.SetActive(false);
			return;
		}
		if (arrowObj == null)
		{
			arrowObj = PoolManager.Instance.GetAtPool(PoolType.View, "MapCastleArrow", null);
			// A pool miss leaves arrowObj null, and the next Update tries again.
			if (arrowObj == null) return;
			arrowTf = arrowObj.transform;
			UIManager.Instance.AddChild(arrowTf, UILayer.Default);
			UIEventListener.Get(arrowObj).onClick = OnClickArrow;
		}
		arrowObj.SetActive(true);
		// 箭头放在屏幕中心指向城的方向上，靠近屏幕边缘
		Vector3 dir = myPos - sceneCtrl.Point;
		// The angle comes from the world x/z direction, and d.y below is placed as screen y, so 0
		// degrees points right.
		float angle = Mathf.Atan2(dir.z, dir.x) * Mathf.Rad2Deg;
		arrowTf.localEulerAngles = new Vector3(0f, 0f, angle);
		// The 80 and 120 margins keep the arrow inside the design-resolution screen.
		float halfW = Global.designWidth * 0.5f - 80f;
		float halfH = Global.designHeight * 0.5f - 120f;
		Vector2 d = new Vector2(dir.x, dir.z).normalized;
		// scale is how far along d the arrow can go before it meets the first of the two margins;
		// an axis near zero counts as MaxValue so only the other axis limits it. Example: halfW
		// 560, halfH 240, d (0.6, 0.8) gives 933 and 300, so scale is 300 and the arrow goes to
		// (180, 240).
		float scale = Mathf.Min(Mathf.Abs(d.x) > 0.001f ? halfW / Mathf.Abs(d.x) : float.MaxValue, Mathf.Abs(d.y) > 0.001f ? halfH / Mathf.Abs(d.y) : float.MaxValue);
		arrowTf.localPosition = new Vector3(d.x * scale, d.y * scale, 0f);
	}

	private void OnClickArrow(GameObject go)
	{
		Player player = DatabaseManager.PlayerDatabase.Player;
		JumpManager.Instance.Jump(JumpType.MapPos, player.posX, player.posY);
	}

	public void Dispose()
	{
		if (arrowObj != null)
		{
			UIManager.Instance.RemoveChild(arrowTf);
			PoolManager.Instance.AddToPool("MapCastleArrow", arrowObj);
			arrowObj = null;
			arrowTf = null;
		}
		sceneCtrl = null;
	}
}

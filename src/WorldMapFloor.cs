/*
 * One floor tile of the world map, created from the "MapFloor" resource named by its type. SetData
 * parents it, places it at a grid cell plus the floor offsets, and shows it. Clear only hides it
 * for pooling, while Dispose also destroys the object.
 */
using UnityEngine;

public class WorldMapFloor {
	public string type;
	private GameObject gameObject;
	private Transform transform;

	public WorldMapFloor(string type) {
		this.type = type;
	}

	public static WorldMapFloor Create(string type) {
		WorldMapFloor worldMapFloor = new WorldMapFloor(type);
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(ResourceManager.Instance.GetResource<UnityEngine.Object>("MapFloor", type));
		worldMapFloor.gameObject = gameObject;
		worldMapFloor.transform = gameObject.transform;
		return worldMapFloor;
	}

	public void SetData(int gx, int gy, UnityEngine.Transform parent) {
		this.transform.parent = parent;
		this.transform.localScale = Vector3.one;
		Vector3 localPosition = Vector3.zero;
		// The cell origin is then shifted by floorOffsetX in x and by minus floorOffsetY in z.
		MapUtils.RectGridToWorld(gx, gy, out localPosition.x, out localPosition.z, MapUtils.floorWidth, MapUtils.floorHeight);
		localPosition.x += MapUtils.floorOffsetX;
		localPosition.z -= MapUtils.floorOffsetY;
		this.transform.localPosition = localPosition;
		this.gameObject.SetActive(true);
	}

	public void Clear() {
		this.gameObject.SetActive(false);
	}

	public void Dispose() {
		this.Clear();
		if (this.gameObject != null) {
			UnityEngine.Object.DestroyImmediate(this.gameObject);
			this.gameObject = null;
		}
	}
}

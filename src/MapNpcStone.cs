/*
 * Moves a pooled object along a ballistic arc. Start fixes a flight time from distance and an
 * initial velocity. Update steps the position by a fixed timestep with a growing downward speed
 * and turns the object along its motion. Clear returns it to the "MapNpcStone" pool.
 */
using UnityEngine;

public class MapNpcStone {
	private GameObject gameObject;
	private UnityEngine.Transform transform;
	private float allTime = 1f;
	private const float ShotSpeed = 4.5f;
	private const float G = -8f;
	private Vector3 startSpeed;
	private Vector3 Gravity;
	private float dTime;
	private double endTime;
	public bool isRemove;
	public Vector3 lastPos;

	public MapNpcStone(GameObject go) {
		this.gameObject = go;
		this.transform = this.gameObject.transform;
		this.Gravity = Vector3.zero;
	}

	public void Start(Vector3 startPos, Vector3 endPos) {
		// At 4.5 units per time unit, a target 9 units away gives allTime 2.
		this.allTime = Vector3.Distance(startPos, endPos) / 4.5f;
		this.endTime = DatabaseManager.SysTimeMS + allTime;
		this.transform.position = startPos;
		this.lastPos = startPos;
		this.startSpeed = new Vector3((endPos.x - startPos.x) / this.allTime, (endPos.y - startPos.y) / this.allTime - -7.2f * this.allTime, (endPos.z - startPos.z) / this.allTime);
	}

	public void Update() {
		// Once the clock passes endTime by more than 0.2, the stone sets isRemove and stops
		// moving.
		if (DatabaseManager.SysTimeMS - this.endTime > 0.2) {
			this.isRemove = true;
			return;
		}
		// dTime accumulates one fixed step per call, so the downward pull grows with the number of
		// Update calls.
		this.Gravity.y = -8f * (this.dTime += Time.fixedDeltaTime);
		Vector3 vector = this.transform.position + (this.startSpeed + this.Gravity) * Time.fixedDeltaTime;
		this.transform.position = vector;
		this.transform.rotation = Quaternion.LookRotation(vector - this.lastPos);
		this.lastPos = vector;
	}

	public void Clear() {
		if (this.gameObject != null) {
			PoolManager.Instance.AddToPool("MapNpcStone", this.gameObject);
			this.gameObject = null;
			this.transform = null;
		}
	}
}

/*
 * Shows seven resource-region labels on the mini-map, each pinned over a marker transform in the
 * active layout. The constructor turns on either the "Resource" or the "Resource200" child
 * according to MapUtils.isBigMap. It then pairs each pooled label with its ResourcePos marker by
 * index and places them once. Update moves each label from its marker's world position into UI
 * space and scales it by the scene controller's scale; MiniMapScene calls it on each map grid
 * message.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniMapDistributeRes
{
	private Transform container;
	private List<Transform> resList;
	private List<Transform> resPosList;
	private bool isShow = true;

	public MiniMapDistributeRes(Transform container){
		GameObject m1 = container.Find("Resource").gameObject;
		GameObject m2 = container.Find("Resource200").gameObject;
		m1.SetActive(MapUtils.isBigMap);
		m2.SetActive(!MapUtils.isBigMap);
		this.container = container;
		resList = new List<Transform>();
		resPosList = new List<Transform>();
		InitPos ();
		// Update reads Global.sceneCtrl, so the scene controller must be assigned before this
		// object is constructed.
		Update ();
	}

	public void Update(){
		if (isShow) {
			Transform tf;
			Vector3 scale = Vector3.one * Global.sceneCtrl.GetScale();
			for (int i = 0, len = resList.Count; i < len; i++) {
				tf = resList [i];
				// Entry i of resPosList is the marker for the label at entry i of resList.
				tf.position = GameUtils.World2UIPosition (resPosList [i].position);
				tf.localScale = scale;
			}
		}
	}

	public void SetState(bool flag){
		isShow = flag;
		container.gameObject.SetActive (flag);
		for (int i = 0, len = resList.Count; i < len; i++) {
			resList [i].gameObject.SetActive (flag);
		}
		Update ();
	}

	public void Dispose(){
		if (resList != null) {
			for (int i = 0, len = resList.Count; i < len; i++) {
				// The labels are destroyed immediately and not handed back to PoolManager.
				Object.DestroyImmediate (resList [i].gameObject);
			}
			resList.Clear ();
			resList = null;
		}
		if (resPosList != null) {
			resPosList.Clear ();
			resPosList = null;
		}
		container = null;
	}

	private void InitPos(){
		Transform target;
		string containerName = MapUtils.isBigMap ? "Resource" : "Resource200";
		// Levels run from 1 to 7, and each one adds to both lists, so the two lists always have
		// the same length.
		for (int i = 1; i <= 7; i++) {
			target = container.Find(containerName+"/ResourcePos" + i);
			AddResRegion(i);
			resPosList.Add(target);
		}
	}

	private void AddResRegion(int level){
		GameObject obj = PoolManager.Instance.GetAtPool("View", "MiniMapResRegion", null);
		Transform transform = obj.transform;
		UILabel label = transform.Find("Label").GetComponent<UILabel>();
		label.text = string.Format( LanguageManager.Instance.GetLanguage("MiniMapResourceRegion"), level);
		label.alignment = NGUIText.Alignment.Center;
		label.pivot = UIWidget.Pivot.Center;
		label.transform.localPosition = Vector3.zero;
		UIManager.Instance.AddChild(transform, UILayer.Scene);
		resList.Add(transform);
	}
}

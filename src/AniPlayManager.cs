/*
 * Tracks animations by integer handle and finishes them by time. AddAni wraps a transform as an
 * AnimationAni or a TweenAni under a new code. Play starts it and keeps it on the play list while
 * its end time lies ahead, and Update, run each frame, calls PlayEnd once realtimeSinceStartup
 * reaches that time. Removal is deferred: RemoveAni and Clear only flag entries with isRemove, and
 * Update later clears them and drops them from the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;

public class AniPlayManager {
	private Dictionary<int, BaseAni> aniDict = new Dictionary<int, BaseAni> ();
	private List<BaseAni> aniPlayList = new List<BaseAni> ();
	private int code;

	public static readonly AniPlayManager Instance = new AniPlayManager();

	public delegate void AniCallback(float delayTime);

	[NoToLua]
	public AniPlayManager()
	{
	}

	public int AddAni(Transform aniTf)
	{
		// Codes start at 1 and rise by one per call, so the first handle returned is 1 and a
		// handle is never handed out twice.
		code ++;
		Animation ani = aniTf.GetComponent<Animation> ();
		BaseAni aniData = null;
		if (ani != null) {
			aniData = new AnimationAni (code, ani);
		} else {
			aniData = new TweenAni (code, aniTf);
		}
		
		aniData.code = code;
		aniDict [code] = aniData;
		return code;
	}

	public void RemoveAni(int code)
	{
		aniDict.Remove (code);
		int playCount = aniPlayList.Count;
		for (int i = 0; i < playCount; i++) {
			if (code == aniPlayList [i].code) {
				aniPlayList [i].isRemove = true;
				break;
			}
		}
	}

	public void Play(int code, bool forward, AniCallback callback, object param = null)
	{
		BaseAni aniData = null;
		if (aniDict.TryGetValue (code, out aniData)) {
			aniData.Play (code, forward, callback, param);
			if (aniData.aniPlayendTime > Time.realtimeSinceStartup) {
				// An entry flagged by RemoveAni but not yet dropped by Update is revived here
				// rather than added to the list a second time.
				if (aniPlayList.Contains (aniData)) {
					aniData.isRemove = false;
				} else {
					aniPlayList.Add (aniData);
				}
			}
		}
	}

	public void RemoveCallback(int code)
	{
		int playCount = aniPlayList.Count;
		for (int i = 0; i < playCount; i++) {
			if (code == aniPlayList [i].code) {
				aniPlayList [i].callback = null;
				break;
			}
		}
	}

	[NoToLua]
	public void Update()
	{
		int playCount = aniPlayList.Count;
		if (playCount > 0) {
			BaseAni aniData = null;
			// i only advances when the entry is kept, because after a removal the next entry has
			// shifted into slot i.
			for (int i = 0; i < playCount; ) {
				aniData = aniPlayList [i];
				if (aniData.isRemove) {
					aniData.Clear ();
					aniPlayList.Remove (aniData);
					playCount --;
				} else {
					if (Time.realtimeSinceStartup >= aniData.aniPlayendTime) {
						aniData.PlayEnd ();
					}
					i ++;
				}
			}
		}
	}

	[NoToLua]
	public void Clear()
	{
		aniDict.Clear ();
		int num = aniPlayList.Count;
		for (int i = 0; i < num; i ++) {
			aniPlayList[i].isRemove = true;
		}
	}
}

/*
 * Creates five Bird_Eagle birds under one transform and steps them from a per-frame timer.
 * Disponse removes the timer before releasing the birds, so Update is not called on them
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class CastleBirdMgr {

    private Transform mTransform;
    private List<CastleBird> birdList;
    private int timeId = -1;

    public CastleBirdMgr(Transform mTransform)
    {
        this.mTransform = mTransform;
        birdList = new List<CastleBird>();
        InitBird();
        // Ticks once per frame at Global.FrameRate, repeating up to int.MaxValue times.
        TimerManager.Instance.Add(ref timeId, TimerCallBack, 1f / Global.FrameRate, int.MaxValue, true);
    }

    public void Disponse()
    {
        TimerManager.Instance.Remove(ref timeId);
        mTransform = null;
        int length = birdList.Count;
        for (int i = 0; i < length; i++)
        {
            birdList[i].Disponse();
        }
        birdList.Clear();
    }

    private void TimerCallBack(int n)
    {
        int length = birdList.Count;
        for (int i = 0; i < length; i++)
        {
            birdList[i].Update();
        }
    }

    private void InitBird()
    {
        CastleBird bird;

        for (int i = 0; i < 5; ++i)
        {
            bird = new CastleBird("Bird_Eagle", mTransform);
            birdList.Add(bird);
        }
    }
}

/*
 * Steps an index through turnCount slots, with a callback on each step and one at the end.
 * SetInitData sets the total number of steps. Update advances one step whenever accumulated frame
 * time reaches rotateSpeed seconds, wraps the index back to 1 after turnCount, and slows the steps
 * as the end nears. Reset ends early by reporting endIndex and firing the end callback.
 */
using UnityEngine;
using System;

public class DialNewEffect : MonoBehaviour
{
    public int turnCount = 12;//转盘六等分 转动的次数
    public int endIndex = 3;//所在的下标
    public int defaultCircle = 3; //默认多转到最后的圈数 

    int needTurnCount = 0;
    float rotateSpeed = 50;
    float perTime = 0;
    int curIndex = 0;
    /// <summary>
    /// Both are used as seconds per step: maxSpeed is the starting interval, and minSpeed caps the
    /// interval near the end.
    /// </summary>
    public float minSpeed = 0.3f;
    public float maxSpeed = 0.05f;
    Action<int> perCallback;
    Action endCallback;

    public static DialNewEffect GetDialEffect(GameObject obj)
    {
        DialNewEffect temp = obj.GetComponent<DialNewEffect>();
        if (temp == null)
            temp = obj.AddComponent<DialNewEffect>();

        return temp;
    }
    void Start()
    {       
        if (needTurnCount <= 0)
        {
            endCallback = null;
            perCallback = null;
        }
    }
   
    public void SetInitData(int allcount,int end, Action<int> perAction, Action endAction)
    {
        turnCount = allcount;
        endIndex = end;
        // Example: 12 slots, 3 circles and end 3 give 39 steps; after 36 steps the index sits at
        // 12, and steps 37 to 39 wrap it to 1, 2 and then 3. A single slot gives one step.
        needTurnCount = allcount == 1 ? 1 :(allcount * defaultCircle + end);
        perCallback = perAction;
        endCallback = endAction;
        rotateSpeed = maxSpeed;
        perTime = 0;
    }

    public void Reset()
    {
        curIndex = 0;
        rotateSpeed = maxSpeed;
        needTurnCount = 0;
        perTime = 0;
        if (perCallback != null)
        {
            perCallback(endIndex);
            perCallback = null;
        }

        if (endCallback != null)
        {
            endCallback();
            endCallback = null;
        }
    }

    void Update()
    {
        if(needTurnCount >0)
        {
            float temp = Time.deltaTime;      
                
            perTime += temp;
            // Once no more than turnCount steps remain, the interval grows as steps run out. With
            // 12 slots and maxSpeed 0.05, 12 steps left gives 0.1 s, and 2 left gives 0.6, which
            // is capped to minSpeed 0.3.
            if (needTurnCount <= turnCount)
            {
                rotateSpeed = ((2 * turnCount * maxSpeed) / needTurnCount);
                rotateSpeed = Mathf.Min(rotateSpeed, minSpeed);
            }

            if (perTime >= rotateSpeed)
            {
                perTime = 0;
                needTurnCount--;
                curIndex++;
                curIndex = curIndex > turnCount ? 1 : curIndex;
                if (perCallback != null)
                {
                    perCallback(curIndex);
                }
            }

            // At the end the index goes back to 0, and endCallback is cleared so that it fires
            // once.
            if (needTurnCount <= 0)
            {
                perTime = 0;
                curIndex = 0;
                if (endCallback != null)
                {
                    endCallback();
                    endCallback = null;
                }
                   
            }
                     
        }
    }
}

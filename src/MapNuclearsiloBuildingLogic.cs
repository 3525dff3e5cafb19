/*
 * Drives the visuals of an alliance nuclear silo building. A countdown bar shows while research
 * runs, and a rocket sits in the silo once research is done and launches when the state returns to
 * idle. SetData stores the server state and compares it with the previous one to decide whether to
 * spawn or launch the rocket. Update refreshes the countdown and moves a launching rocket upward.
 * The countdown view and the rocket are pooled objects returned by Dispose.
 */
using UnityEngine;

public class MapNuclearsiloBuildingLogic
{
    private Transform mTransform;
	private Animation anim;
	private Transform rocketContainer;
	private Transform countdownPos;
	private Transform researchTf;
	private GameObject researchGo;
	private UILabel researchLabel;
	private UISlider researchSlider;
	private GameObject rocketGo;
	private Transform rocketTf;
	private GameObject rocketTrailGo;
	//rocket逻辑参数
	private int posX;
	private int posY;
	private int state;
	private int startTime;
	private int endTime;
	private bool isIgnition;
	private double rocketStartTime;
	private double rocketEndTime;
	private float rocketACC;
	private float startV;
	//status: 0空闲,1研究中,2研究完成
    public MapNuclearsiloBuildingLogic(Transform tf)
    {
        this.mTransform = tf;
		// The transform needs children named Map_AllianceNuclearsilo (with an Animation),
		// RocketPos and CountdownPos.
		anim = mTransform.Find("Map_AllianceNuclearsilo").GetComponent<Animation>();
		ResetAnim();		
		rocketContainer = mTransform.Find("RocketPos");
		countdownPos = mTransform.Find("CountdownPos");
    }

	public bool IsLaunching
	{
		get
		{
			// True only strictly between the launch start and end times, so during the delay right
			// after RocketLaunch the rocket stays still.
			return rocketStartTime < DatabaseManager.SysTimeMS && rocketEndTime > DatabaseManager.SysTimeMS;
		}
	}
	private void ResetAnim()
	{
		// Samples every clip at time 0 and then disables it, which poses the model at its first
		// frame without playing.
		foreach (AnimationState item in anim)
		{
			anim.Play(item.name);
			item.time = 0;
			item.enabled = true;
			anim.Sample();
			item.enabled = false;
		}
	}
    
	public void SetData(int posX,int posY,int state,int startTime,int endTime)
	{
		this.posX = posX;
		this.posY = posY;
		// The previous state is kept so SetRocket can detect the 2-to-0 transition.
		int originalState = this.state;
		this.state = state;
		this.startTime = startTime;
		this.endTime = endTime;		
		SetCountdown();
		SetRocket(originalState);
	}
	public void Update()
	{
		SetCountdown();
		if(IsLaunching)
		{
			if(isIgnition)
			{
				isIgnition = false;
				ParticleManager.Instance.Add("MapAllianceNuclearsilo","Eft_hedanfasheyan",0,mTransform,true);
			}
			// Each frame the rocket rises by startV times frame time. startV then grows by
			// rocketACC times frame time, and rocketACC itself grows by frame time. With deltaTime
			// 0.1 the rises are 0, 0.01, then 0.021.
			Vector3 pos = new Vector3(rocketTf.position.x,rocketTf.position.y + startV*Time.deltaTime + 0 * rocketACC*Time.deltaTime*Time.deltaTime,rocketTf.position.z);
			rocketTf.position = pos;
			startV = startV + rocketACC*Time.deltaTime;
			rocketACC = rocketACC + Time.deltaTime;
		}
	}
	private void SetCountdown()
	{
		if(state == 1 && !IsLaunching)
		{
			if(null == researchTf)
			{
				researchGo = PoolManager.Instance.GetAtPool("View","NuclearsiloTimerItem",null);
				researchTf = researchGo.transform;
				researchSlider = researchTf.Find("ProgressBg").GetComponent<UISlider>();
				researchLabel = researchTf.Find("ProgressBg/Time").GetComponent<UILabel>();
				UIManager.Instance.AddChild(researchTf,UILayer.Scene);
				// The scale is the inverse of the UI camera's orthographic size, times 3.
				researchTf.localScale = (1.0f/UIManager.UICamera.orthographicSize) * 3 * Vector3.one;
			}
			researchTf.position = countdownPos.position;
			int sumTime = endTime-startTime;
			int time = endTime - DatabaseManager.SysTime;
			time = Mathf.Max(0,time);
			// Example: start 100, end 160 and now 130 give sumTime 60, time 30 and progress 0.5.
			// Remaining time is clamped at 0 past the end, and a sumTime of 0 shows 0.
			researchSlider.value = sumTime > 0? (sumTime - time) / (float)sumTime : 0;
			researchLabel.text = string.Format(LanguageManager.Instance.GetLanguage("NuclearsiloResearch"),GameUtils.GetTimeHMS(time));
		}
		else
		{
			ClearCountdown();
		}
	}
	public void SetRocket(int originalState)
	{
		int key = MapUtils.P2V(posX,posY);
		// A matching rocketLaunchPosKey marks this silo as the launch site. It is consumed by
		// resetting it to -1, and the previous state is treated as 2.
		if(DatabaseManager.MapDatabase.rocketLaunchPosKey == key)
		{
			DatabaseManager.MapDatabase.rocketLaunchPosKey = -1;
			originalState = 2;
		}
		// A rocket exists whenever either the old or the new state is 2. It is reset to its
		// container pose with the trail off.
		if(originalState == 2 || state == 2)
		{
			if(null == rocketGo)
			{
				rocketGo = PoolManager.Instance.GetAtPool("MapAllianceNuclearsilo","MapRocket",rocketContainer);
				rocketTf = rocketGo.transform;
				rocketTrailGo = rocketTf.Find("Eft_hedantuowei").gameObject;
			}
			rocketTrailGo.SetActive(false);
			GameUtils.Reset(rocketTf);
		}	
		// A change from 2 to 0 means the rocket launches.
		if(state == 0 && originalState == 2)
		{
			RocketLaunch();
		}
	}
	private void RocketLaunch()
	{
		anim.Play("Take 001");
		rocketTrailGo.SetActive(true);
		isIgnition = true;
		// The launch starts 1.5 after now on the SysTimeMS clock and ends 7.5 after it, so the
		// rocket moves during the 6 in between.
		rocketStartTime = DatabaseManager.SysTimeMS + 1.5;
		rocketEndTime = DatabaseManager.SysTimeMS + 7.5;
		startV = 0;
		rocketACC =  1f;
	}
	private void ClearCountdown()
	{
		if(null != researchTf)
		{
			UIManager.Instance.RemoveChild(researchTf);
			researchTf = null;
		}
		if(null != researchGo)
		{
			PoolManager.Instance.AddToPool("NuclearsiloTimerItem",researchGo);
			researchGo = null;
		}
	}
	private void ClearRocket()
	{
		if(null != rocketGo)
		{
			PoolManager.Instance.AddToPool("MapRocket",rocketGo);
			rocketGo = null;
			rocketTf = null;
		}
	}
	public void Dispose()
	{
		// References are nulled first, since the clear calls below touch only the countdown and
		// rocket objects.
		this.mTransform = null;
		anim = null;
		rocketContainer = null;
		countdownPos = null;
		ClearCountdown();
		ClearRocket();
	}

}

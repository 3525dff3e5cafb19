using System.Collections.Generic;
using UnityEngine;
using slg.protocol;
using LuaInterface;

public partial class GuideManager
{
	public static readonly GuideManager Instance = new GuideManager();
    [LuaInterface.NoToLua]
    public bool IsNewUser
    {
        get;
        private set;
    }

	[LuaInterface.NoToLua]
	public void SetNewUser(string servers)
	{
		int id;
		int.TryParse(servers, out id);
		IsNewUser = id <= 1;
	}

  [LuaInterface.NoToLua]
	public void GuidePush(GuidePush res)
	{
		serverId = res.guide.id;
		isJump = res.guide.jump;
		if (serverId == 101)
		{
			PlayerPrefs.SetInt("NextDayGiveAwayHero_" + ConnectServerManager.Instance.serverCode, GameUtils.ONE_DAY_SECOND);
		}
	}

  [LuaInterface.NoToLua]
	public void Init()
	{
		configDic = ConfigManager.Instance.GetConfig<int, GuideConfig>(false);
		if(guideFinger0 == null)
		{
			guideFinger0 = new GuideFinger();
		}
		guideFinger0.Close();
		InitModal();
		InitFrame();
		CheckGuideId();
		HeadIconManager.Instance.SetMyIcon(false);
        isInitialized = true;
	}

    [LuaInterface.NoToLua]
    public void Update()
    {
        if (!isInitialized)
        {
            return;
        }
        if (guideFinger0 != null)
        {
            guideFinger0.SetPosition();
        }
        if (configDic == null)
        {
            return;
        }
        CheckGuide();
		if (modal != null)
		{
			modal.UpdatePos();
		}
    }

    public int Id
    {
        get
        {
            return nowId;
        }
    }

    public bool IsGuide
    {
        get
        {
            return nowId > 0;
        }
    }

    public bool IsAccwiz
    {
        get
        {
            return nowId >= 1001;
        }
    }

    /// <summary>
    /// 为需要引导回调的UI添加gameobject，用于定位
    /// </summary>
    /// <param name="id"></param>
    /// <param name="obj"></param>
    public void Add(int id, GameObject obj, UIEventListener.VoidDelegate callBack = null)
    {
        objDic[id] = obj;
        UIEventListener audio = obj.GetComponent<UIEventListener>();
        if (audio)
        {
            playSoundDic[id] = audio;
        }
        if (callBack != null)
        {
            callBackDic[id] = callBack;
        }
    }

    public void Remove(int id)
    {
        objDic.Remove(id);
        callBackDic.Remove(id);
        playSoundDic.Remove(id);
    }

    void ResetTrackPoint()
    {
        TrackPointManager.Instance.ResetAllPoint();
    }

    /// <summary>
    /// 跳过当前引导
    /// </summary>
    public void Skip()
    {
        bool isAccwiz = IsAccwiz;
        FinishAccwiz();
        if (!isAccwiz)
        {
			Client.Instance.ClientSender.JumpGuide();
        }

        if (UIManager.Instance.IsShow("GuideDialogView") && !UIManager.Instance.IsShow("HeroMainView") && !UIManager.Instance.IsShow("WineMainView")
            && !UIManager.Instance.IsShow("PlayerDetailView") && !UIManager.Instance.IsShow("TalentView") && !UIManager.Instance.IsShow("ExpeditionView")
            && !UIManager.Instance.IsShow("ActivityTitleView") && !UIManager.Instance.IsShow("ResearchView") && Global.sceneFSM.State != SceneState.AllianceWarMap)
        {
            UIManager.Instance.ShowLua("MainView");
        }
        RemoveGuide();
        RemoveFinger();
        if (ChangeSceneManager.instance.isChange)
        {
            return;
        }
        if (Global.sceneFSM.State != SceneState.Castle && Global.sceneFSM.State != SceneState.Map && !isAccwiz)
        {
            Global.sceneFSM.State = SceneState.Castle;
            return;
        }
        if (UIManager.Instance.IsShow("MainView"))
        {
            UIManager.Instance.ShowLua("MainView");
        }
        if (lookDistance != 0f)
        {
            if (Global.sceneCtrl != null)
            {
                Global.sceneCtrl.ForceCameraDistance(lookDistance);
            }
            lookDistance = 0f;
        }
        if (timeId > 0)
        {
			TimerManager.Instance.Remove(timeId);
			timeId = -1;
        }
        TrackPointManager.Instance.ResetAllPoint();
    }

    /// <summary>
    /// 进入下一步
    /// </summary>
    public void Next()
    {
        Next(0);
    }

    public void Next(int curId = 0)
    {
        if (curId == 0)
        {
            curId = nowId;
        }
        if (curId == (int)GuideManager.Eguide.LastStep)
        {
            UIManager.Instance.ShowLua("MainView");
        }
        else if (curId == (int)GuideManager.Eguide.BattleStepStart)
        {
            Message.Instance.Send(MsgCMD.CloseDialogEffect);
            UIManager.Instance.Hide("GuideDialogView");
            DatabaseManager.BattleDatabase.GuideEnterBattle();
        }
        else if (curId == (int)GuideManager.Eguide.PickUpResBubble && DatabaseManager.BuildingDatabase.GetBuildingByType(eBuildingType.Castle).level >= 2)
        {
            Skip();
            return;
        }
        else if (curId == (int)GuideManager.Eguide.SelectHomeland)
        {
            SetAccwiz((int)GuideManager.Eguide.HomeFinished);
            return;
        }
        else if (curId == (int)GuideManager.Eguide.Build17End && DatabaseManager.BuildingDatabase.GetBuildingCount(eBuildingType.Wigwam) > 0)
        {
            Skip();
            return;
        }

        GuideConfig data;
        if (configDic.TryGetValue(curId, out data))
        {
			
			Client.Instance.ClientSender.SetGuideRequest(data.id);
            if (data.nextId == 0)
            {
                FinishAccwiz(curId);
                if (curId == nowId)
                {
                    RemoveGuide();
                }
            }
            else if (curId == nowId)
            {
                nowId = data.nextId;
            }
            if (lookDistance != 0f)
            {
                GuideConfig nextData;
                if (!configDic.TryGetValue(nowId, out nextData) || nextData.distance == 0)
                {
                    if (Global.sceneCtrl != null)
                    {
                        Global.sceneCtrl.ForceCameraDistance(lookDistance);
                    }
                    lookDistance = 0f;
                }
            }
        }
        if (timeId > 0)
        {
			TimerManager.Instance.Remove(timeId);
			timeId = -1;
        }
        if (nowId == (int)GuideManager.Eguide.FlyCityEnd)
        {
            Message.Instance.Send(MsgCMD.ShowDialogEffect);
        }
        TrackPointManager.Instance.ResetAllPoint();
    }

    private void FinishAccwiz(int curId = 0)
    {
        if (curId == 0)
        {
            curId = nowId;
        }
        GuideConfig data;
        if (configDic.TryGetValue(curId, out data))
        {
            if (IsAccwiz && data != null && data.groupId > 0)
            {
                PlayerPrefs.SetInt(GetAccwizStr(data.groupId), 1);
            }
        }
    }

    private string GetAccwizStr(int id)
    {
        return string.Format("Guide_{0}_{1}", DatabaseManager.PlayerDatabase.Player.pid, id);
    }

    /// <summary>
    /// 重定位跳转建筑
    /// </summary>
    public void RedirectSkipBuilding(int id, int buildingId)
    {
        GuideConfig data;
        configDic.TryGetValue(id, out data);
        if (data.type == (int)eGuideType.AccWizJump)
        {
            data.buildingId = buildingId;
        }
    }

    public void SetAccwiz(int id)
    {
        if (PlayerPrefs.GetInt(GetAccwizStr(id)) == 1)
        {
            return;
        }
        nowId = id;
        if (id == 0)
        {
            if (UIManager.Instance.IsShow("MainView") || UIManager.Instance.IsShow("GuideDialogView"))
            {
                UIManager.Instance.ShowLua("MainView");
            }
            RemoveGuide();
        }
        CheckGuide();
    }

    void TimerCallBackEnd(int n)
    {
		if (timeId > 0)
		{
			TimerManager.Instance.Remove(timeId);
			timeId = -1;
		}
        Next();
    }

    void MoveTimerCallBack(int n)
    {
		if (timeId > 0)
		{
			TimerManager.Instance.Remove(timeId);
			timeId = -1;
		}
        if (nowData != null && nowData.type == 6)
        {
            GameObject go;
            if (objDic.TryGetValue(nowData.id, out go))
            {
                Vector3 dest = go.transform.position;
                if (Global.sceneCtrl != null)
                {
                    Global.sceneCtrl.GetIgnoreYPos(ref dest);
                    Global.sceneCtrl.isLimitRect = false;
                    Global.sceneCtrl.MoveTo(dest, MovePosCallBack, 5f);
					TimerManager.Instance.Add(ref timeId, MoveTimerCallBack, 2f, 1, false);
                    if (n != -1)
                    {
                        GameUtils.LogError("Retry MoveTo! id = " + nowData.id);
                    }
                }
            }
            else
            {
                GameUtils.LogError("Cannnot find the guide obj! id = " + nowData.id);
            }
        }
    }

    void CheckGuideId()
    {
        GuideConfig data;
        if (isJump || !configDic.TryGetValue(serverId, out data) || data.nextId == 0)
        {
            serverId = 0;
        }

#if !UNITY_ANDROID
        if (serverId > 101)
        {
            bool hasLimitHeroData = DatabaseManager.PlayerDatabase.Player.createAccountVersion == CheckVersionManager.Instance.version;
            if (!hasLimitHeroData)
            {
                serverId = 0;
            }
        }
#endif

        if (serverId > 0)
        {
            nowId = GetGuideId(serverId);
            TrackPointManager.Instance.ResetAllPoint();
        }
        if (nowId == 0 || IsAccwiz)
        {
            RemoveGuide();
        }
        if(Global.sceneFSM.State == SceneState.Login)
        {
            Global.sceneFSM.State = SceneState.Castle;
        }
        else
        {
            Message.Instance.Send(MsgCMD.OpenPlayerView);
        }
    }

    int GetGuideId(int id)
    {
        GuideConfig data;
        if (configDic.TryGetValue(id, out data) && data.groupId != data.id)
        {
            if (data.buildingId > 0 && data.type != 10)
            {
                BuildingData buildingData = DatabaseManager.BuildingDatabase.GetBuildingByGid(data.buildingId);
                if (buildingData != null && buildingData.level > 0)
                {
                    return GetGuideId(FindGroupId(data.id, data.groupId));
                }
            }
            id = data.groupId;
        }
        return id;
    }

    int FindGroupId(int id, int groupId)
    {
        while (true)
        {
            GuideConfig data;
            if (configDic.TryGetValue(id, out data))
            {
                if (data.groupId != groupId)
                {
                    id = data.id;
                    break;
                }
                id = data.nextId;
            }
            else
            {
                id = 0;
                break;
            }
        }
        return id;
    }

    void InitModal()
    {
        if (modal == null)
        {
            modal = new Modal(OnClick);
            modal.Clear();
        }
    }

    void RemoveGuide()
    {
        int preGroup = 0;
        if (nowData != null)
        {
            preGroup = nowData.groupId;
        }

        Message.Instance.Send(MsgCMD.CloseDialogEffect);


        if (Global.sceneCtrl != null && Global.sceneFSM.State != SceneState.Battle)
        {
            Global.sceneCtrl.isOperate = true;
            Global.sceneCtrl.CameraMoveSpeed = 10f;
            Global.sceneCtrl.CameraDistanceSpeed = 10f;
        }
        if (modal != null)
        {
            modal.Clear();
        }
        UIManager.Instance.Hide("GuideSkipView");
        UIManager.Instance.Hide("GuideDialogView");
        if (frameObj != null)
        {
            frameObj.SetActive(false);
        }
        RemoveFinger();
        nowId = 0;
        serverId = 0;
        isJump = false;
        nowData = null;
        mapGridPosX = -1; mapGridPosY = -1;
    }

    void CheckGuide()
    {
        int id = nowId;
        if (id > 0)
        {
            if (nowData == null || nowData.id != id)
            {
                modal.Clear();
                frameObj.SetActive(false);
                RemoveFinger();
                if (UIManager.Instance.IsShow("GuideDialogView"))
                {
					Message.Instance.Send(MsgCMD.FinishPlayEffect);
                    GuideConfig data;
                    if (!configDic.TryGetValue(id, out data) || data.type != 1)
                    {
                        UIManager.Instance.Hide("GuideDialogView");
                    }
                }
                if (ChangeSceneManager.instance.isChange)
                {
                    modal.SetRect(false);
                    return;
                }
                if (configDic.TryGetValue(id, out nowData))
                {
                    if (nowData.scene != 0 && nowData.scene != Global.sceneFSM.State)
                    {
                        Global.sceneFSM.State = nowData.scene;
                        nowData = null;
                        return;
                    }
                    modal.SetRect(false);
                    if (Global.sceneCtrl != null)
                    {
                        Global.sceneCtrl.isOperate = nowData.sceneOperate;
                    }

                    if (!IsNewUser || IsAccwiz)
                    {
                        if (nowData.type != (int)eGuideType.BubbleLoading && (!IsAccwiz || !nowData.sceneOperate))
                        {
                            UIManager.Instance.ShowLua("GuideSkipView");
                        }
                        else
                        {
                            UIManager.Instance.Hide("GuideSkipView");
                        }
                    }
                    else
                    {
                        UIManager.Instance.Hide("GuideSkipView");
                    }

                    if (nowData.type == (int)eGuideType.Empty)
                    {
                        modal.Clear();
                        if(id == (int)GuideManager.Eguide.BattleEnd)
                        {
                            UIManager.Instance.ShowLua("BattleResoultView");
                        }
                    }
                    else if (nowData.type == (int)eGuideType.Dialog)
                    {
                        modal.SetRect(true, true);
                        if (!string.IsNullOrEmpty(nowData.msg))
                        {
                            UIManager.Instance.ShowLua("GuideDialogView", UILayer.Guide, false, nowData.role, nowData.roleIsLeft, nowData.dialogAnimStep, nowData.msg, nowData.id);
                        }
                    }
                    else if (nowData.type == (int)eGuideType.Normal)
                    {
                        GameObject go;
                        if (objDic.TryGetValue(nowData.id, out go))
                        {
                            modal.SetRect(go);
                            AddFinger(go.transform, false, (DirectionType)nowData.direction, 0.4f);
                        }
                        else
                        {
                            GameUtils.LogWarning("Cannnot find the guide obj! id = " + nowData.id);
                            nowData = null;
                        }
                    }
                    else if (nowData.type == (int)eGuideType.Move)
                    {
                        GameObject go;
                        if (objDic.TryGetValue(nowData.id, out go))
                        {
                            GridData gridData = go.GetComponent<GridData>();
                            if (gridData != null)
                            {
                                modal.SetRect(go, false);
                                AddFinger(go.transform, true, (DirectionType)nowData.direction, 0.4f);
                            }
                        }
                        else
                        {
                            GameUtils.LogWarning("Cannnot find the guide obj! id = " + nowData.id);
                        }
                    }
                    else if (nowData.type == (int)eGuideType.Warning)
                    {
                        modal.SetRect(false, false);
                    }
                    else if (nowData.type == (int)eGuideType.Jump)
                    {
                        modal.SetRect(true, false);
						JumpManager.Instance.Jump(JumpType.MapPos, mapGridPosX, mapGridPosY);
                    }
                    else if (nowData.type == (int)eGuideType.Move2)
                    {
                        MoveTimerCallBack(-1);
                    }
                    else if (nowData.type == (int)eGuideType.MoveFinger)
                    {
                        GameObject go;
                        if (objDic.TryGetValue(nowData.id, out go))
                        {
                            Vector3 pos = GameUtils.World2UIPosition(go.transform.position);
                            pos = UIManager.UICamera.WorldToScreenPoint(pos);
                            pos *= UIManager.UICamera.orthographicSize;
                            int width = 100;
                            int height = 120;
                            pos.x -= width * 0.5f;
                            pos.y -= height * 0.5f;
                            modal.SetRect(true, false);
                            SetFrame((int)pos.x, (int)pos.y, width, width);
                            AddFinger(go.transform, true, (DirectionType)nowData.direction, 0.4f);
                        }
                    }
                    else if (nowData.type == (int)eGuideType.BubbleLoading)
                    {
                        UIManager.Instance.Show("LoadingView", AgeChangeShare.currentChapter, false);
                    }
                    else if (nowData.type == (int)eGuideType.OpenAge)
                    {
						UIManager.Instance.ShowLua("MainView");
                        UIHelper.OpenAge();
                        Next();
                    }
                    else if (nowData.type == (int)eGuideType.AccWizJump)
                    {
						UIManager.Instance.HideAll();
                        if (DatabaseManager.BuildingDatabase.GetBuildingCount((eBuildingType)nowData.buildingId) > 0)
                        {
                            JumpManager.Instance.Jump(JumpType.Building, nowData.buildingId, false, false);
                        }
                        else
                        {
                            JumpManager.Instance.Jump(JumpType.BuildingGrid, nowData.buildingId, false);
                        }
                        Next();
                    }
                    if (nowId == (int)GuideManager.Eguide.EnterBattle)
                    {
						modal.SetWarning();
						TimerManager.Instance.Add(ref timeId, TimerCallBackEnd, 2f, 1, false);
                    }
                    else if (nowId == (int)GuideManager.Eguide.FlyCityStart || nowId == (int)GuideManager.Eguide.EnterCity)
                    {
                        modal.SetWarning();
                    }
                    else if(id == (int)GuideManager.Eguide.OpenForgeView)
                    {
                        Message.Instance.Send(MsgCMD.MsgTipUpdate);
                    }
                }
            }
        }
    }


    void MovePosCallBack()
    {
		TimerManager.Instance.Remove(timeId);
		timeId = -1;
        SceneController sceneCtrl = Global.sceneCtrl;
        if (sceneCtrl != null)
        {
            sceneCtrl.isLimitRect = true;
            if (nowData != null)
            {
                if (nowData.distance > 0)
                {
                    sceneCtrl.isLimitRect = false;
                    if (lookDistance <= 0f)
                    {
                        lookDistance = sceneCtrl.CameraDistance;
                    }
                    sceneCtrl.MoveTo(nowData.distance, MoveDistanceCallBack, 5f);
                }
                else
                {
                    Next();
                }
            }
        }
    }

    void MoveDistanceCallBack()
    {
        if (Global.sceneCtrl != null)
        {
            Global.sceneCtrl.isLimitRect = true;
        }
        Next();
    }

    public void CheckChapterLoadingSkip()
    {
        if (nowData != null && nowData.type == (int)eGuideType.BubbleLoading)
        {
            Next();
        }
    }

    [LuaInterface.NoToLua]
	public void MapGridFrame(Transform mapResTf)
    {
        Vector3 pos = GameUtils.World2UIPosition(mapResTf.position);
        pos = UIManager.UICamera.WorldToScreenPoint(pos);
        pos *= UIManager.UICamera.orthographicSize;
        int width = 280;
        int height = 200;
        pos.x -= width * 0.5f;
        pos.y -= height * 0.5f;
        modal.SetRect(true, false);
        SetFrame((int)pos.x, (int)pos.y, width, width);
        AddFinger(mapResTf, true, (DirectionType)nowData.direction, 0.4f);
    }

    void InitFrame()
    {
        if (frameObj == null)
        {
            frameObj = PoolManager.Instance.GetAtPool("View", "GuideFrame");
            frameObj.SetActive(false);
            frameTf = frameObj.transform;
            frameSp = frameObj.GetComponent<UISprite>();
			UIManager.Instance.AddChild(frameTf, UILayer.Guide);
        }
    }

    void SetFrame(int x, int y, int width, int height)
    {
        frameSp.width = width; frameSp.height = height;
        Vector2 postion;
        postion.x = x - Global.deviceWidth * 0.5f;
        postion.y = y - Global.deviceHeight * 0.5f;
        frameTf.localPosition = postion;
        frameObj.SetActive(true);
    }

    void OnClick(GameObject go)
    {
        if (nowData != null)
        {
            int Id = nowId;
            if (nowData.type == (int)eGuideType.Jump)
            {
                MapData data = DatabaseManager.MapDatabase.GetMapData(mapGridPosX, mapGridPosY);
                if (data != null && (data.type == MapGridType.MAP_GRID_TYPE_MONSTER))
                {
                    Message.Instance.Send(MsgCMD.GuideClickGrid, mapGridPosX, mapGridPosY);
                }
                else
                {
                    return;
                }
            }
            else
            {
                GameObject go2;
                if (objDic.TryGetValue(nowId, out go2))
                {
                    if (nowData.type == (int)eGuideType.Move)
                    {
                        Message.Instance.Send(MsgCMD.GuideClickGrid, go2.transform);
                    }
                    else
                    {
						UIEventListener.VoidDelegate cb;
                        UIEventListener audio;
                        if (playSoundDic.TryGetValue(nowId, out audio))
                            audio.ExPlaySound();
                        if (callBackDic.TryGetValue(nowId, out cb))
                        {
                            cb(go2);
                        }
                    }
                }
            }
            GuideConfig curData, nextData;
            if (configDic.TryGetValue(Id, out curData) && curData.type == (int)eGuideType.Dialog && configDic.TryGetValue(curData.nextId, out nextData))
            {
                if (nextData.type != (int)eGuideType.Dialog || nextData.dialogAnimStep != (int)DialogState.LeftStand)
                {
                    Message.Instance.Send(MsgCMD.FinishDialogEffect, Id);
                    return;
                }
            }
            Next(Id);

        }
    }

    public void AddFinger(Transform target, bool is3D, DirectionType type, float time = 0.4f, float distance = 20f)
    {
        if(guideFinger0 != null)
        {
            guideFinger0.Show(target, is3D, type, time, distance);
        }
    }

    //直线移动
    public void AddFingerLine(Vector3 form, Vector3 to, DirectionType type, float time)
    {
        if(guideFinger0 != null)
        {
            guideFinger0.Show(form, to, type, time);
        }
    }

    public void RemoveFinger()
    {
        if(guideFinger0 != null)
        {
            guideFinger0.Close();
        }
    }

    public bool IsShowFinger
    {
        get
        {
            return guideFinger0 != null && guideFinger0.isShow;
        }
    }

	private Dictionary<int, GuideConfig> configDic;
	private Modal modal;
	private GameObject frameObj;
	private Transform frameTf;
	private UISprite frameSp;

	private Dictionary<int, GameObject> objDic = new Dictionary<int, GameObject>();
	private Dictionary<int, UIEventListener.VoidDelegate> callBackDic = new Dictionary<int, UIEventListener.VoidDelegate>();
    private Dictionary<int, UIEventListener> playSoundDic = new Dictionary<int, UIEventListener>();
	private int nowId;
	private int serverId;
	private bool isJump;
	public float lookDistance;
	public GuideConfig nowData;
	private int mapGridPosX;
	private int mapGridPosY;
    private GuideFinger guideFinger0;
    private bool isInitialized;

	public static void GetDirectionAngle(DirectionType type, ref Vector3 direction, ref float angle)
	{
		switch (type)
		{
		case DirectionType.U:
			direction.x = 0f; direction.y = 1f;
			angle = -50f;
			break;
		case DirectionType.RU:
			direction.x = 1f; direction.y = 1f;
			angle = -90;
			break;
		case DirectionType.R:
			direction.x = 1f; direction.y = 0f;
			angle = -140;
			break;
		case DirectionType.RD:
			direction.x = 1f; direction.y = -1f;
			angle = -180;
			break;
		case DirectionType.D:
			direction.x = 0f; direction.y = -1f;
			angle = 130;
			break;
		case DirectionType.LD:
			direction.x = -1f; direction.y = -1f;
			angle = 90;
			break;
		case DirectionType.L:
			direction.x = -1f; direction.y = 0f;
			angle = 40;
			break;
		case DirectionType.LU:
			direction.x = -1f; direction.y = 1f;
			angle = 0;
			break;
		}
	}
    int timeId = -1;

    [LuaInterface.NoToLua]
    public GuideManager()
    {

    }

    public void Clear()
    {
        if(guideFinger0 != null)
        {
            guideFinger0.Dispose();
            guideFinger0 = null;
        }
        objDic.Clear();
        callBackDic.Clear();
        playSoundDic.Clear();
        RemoveGuide();
    }
}

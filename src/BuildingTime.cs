/*
 * Drives a countdown widget for a building timer. The constructor caches the child widgets and
 * subscribes to camera-change messages. SetData stores a BuildingTimeData and a target, fills the
 * icons, time text and progress once, then scales and positions the widget. Camera messages only
 * re-apply scale and position; SetTime is called only from SetData. Dispose unsubscribes, returns
 * the object to the "BuildingTimeItem" pool and releases the head texture.
 */
using UnityEngine;

public class BuildingTime : IMessage 
{
    /// <summary>
    /// The object must contain IconBg/Icon, ArmyIcon, SkillIcon, TechIcon, ProgressBg with a Time
    /// label, and name.
    /// </summary>
    public BuildingTime(GameObject obj)
    {
        mGameObject = obj;
        mTransform = mGameObject.transform;
        iconSp = mTransform.Find("IconBg/Icon").GetComponent<UISprite>();
        armyIconSp = mTransform.Find("IconBg/ArmyIcon").GetComponent<UISprite>();
        skillIconSp = mTransform.Find("IconBg/SkillIcon").GetComponent<UISprite>();
        techIconSp = mTransform.Find("IconBg/TechIcon").GetComponent<UISprite>();
        timeLbl = mTransform.Find("ProgressBg/Time").GetComponent<UILabel>();
        progress = mTransform.Find("ProgressBg").GetComponent<UISlider>();
        namePartTr = mTransform.Find("name");
        nameLbl = mTransform.Find("name").GetComponent<UILabel>();
        Message.Instance.Add(MsgCMD.CameraChange, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.CameraChange)
        {
            SetScale();
            SetPosition();
        }
    }

    private GameObject mGameObject;
    private Transform mTransform;

    private UISprite iconSp;
    private UISprite armyIconSp;
    private UISprite skillIconSp;
	private UISprite techIconSp;
    private UILabel timeLbl;
    private UISlider progress;
    private Transform namePartTr;
    private UILabel nameLbl;
    private BuildingTimeData data;

    private Transform target;
    
    /// <summary>
    /// 头像
    /// </summary>
    private GameObject textureCircleItemGo;
    
    /// <summary>
    /// z stays at -1, while SetData overwrites x and y with its offsets.
    /// </summary>
    private Vector3 offset = new Vector3(0, 0, -1);
	private const float progressBarCenterPos = 15f; // 计算得来，进度条在中间时的y轴坐标
	private const float progressBarUpPos = 22.5f; // 计算得来，进度条在上面时的y轴坐标
    /// <summary>
    /// The time text and progress are computed only here, at the moment of the call; they do not
    /// count down on their own.
    /// </summary>
    public void SetData(BuildingTimeData data, Transform target, float xOffset = 0, float yOffset = -1.5f)
    {
        this.data = data;
        this.target = target;
        offset.x = xOffset;
        offset.y = yOffset;
        SetTime();
        SetScale();
        SetPosition();
    }

    private void SetPosition()
    {
        if (target != null && mTransform != null)
        {
            mTransform.position = GameUtils.World2UIPosition(target.position + offset);
        }
    }

    /// <summary>
    /// Scales the widget to match the scene's current scale, and does nothing without a scene
    /// controller.
    /// </summary>
    private void SetScale()
    {
        if (mTransform != null && Global.sceneCtrl != null)
        {
            mTransform.localScale = Vector3.one * Global.sceneCtrl.GetScale();
        }
    }

    /// <summary>
    /// If the timer has not yet ended (endTime &gt;= now), the widget is filled in; otherwise only
    /// the data's callback runs.
    /// </summary>
    private void SetTime()
    {
        int now = DatabaseManager.SysTime;
        if (data.endTime >= now)
        {
            iconSp.spriteName = data.icon;
            armyIconSp.spriteName = string.Empty;
            // The head texture is created at most once per widget, and only when armyIcon is
            // longer than two characters; depth 53 places it relative to the other widgets.
            if (textureCircleItemGo == null && data.armyIcon != null && data.armyIcon.Length > 2)
            {
                textureCircleItemGo = TextureReduceManager.Instance.AddCircleTexture(armyIconSp.transform, "TexHead", data.armyIcon, 0.1f);
                textureCircleItemGo.GetComponent<UITexture>().depth = 53;
            }
            techIconSp.spriteName = data.techIcon;
            skillIconSp.spriteName = data.skillIcon;
            timeLbl.text = GameUtils.GetTimeHMS(data.endTime - now);
            // Share of elapsed time. Example: start 100, end 200, now 150 gives 50 / 100 = 0.5.
            progress.value = (float)(now - data.startTime) * 1 / (data.endTime - data.startTime);
            
            // 显示进度条提示文字
            if (data.showName != null && data.showName.Length > 0)
            {
                namePartTr.gameObject.SetActive(true);
				
                // When a name is shown, the bar moves up to make room for it, and it returns to
                // the centre otherwise.
                GameUtils.SetLocalPosY(progress.transform, progressBarUpPos);
				
				string name = LanguageManager.Instance.GetLanguage(data.showName);
                // A positive showNum is appended after a space, for example "name 3".
                if (data.showNum > 0)
                {
                    name = name + " " + data.showNum;
                }
                nameLbl.text = name;
            }
            else
            {
                namePartTr.gameObject.SetActive(false);
                GameUtils.SetLocalPosY(progress.transform, progressBarCenterPos);
            }
        }
        else
        {
            if (data.callBack != null)
            {
                // An expired timer skips filling the widget and hands control to the data's
                // callback.
                data.callBack();
            }
        }
    }

    /// <summary>
    /// Unsubscribes from camera messages, returns the object to the pool and then releases any head
    /// texture.
    /// </summary>
    public void Dispose()
    {
		data = null;
        Message.Instance.Remove(MsgCMD.CameraChange, this);
        
        PoolManager.Instance.AddToPool("BuildingTimeItem", mGameObject);
		
		if (textureCircleItemGo != null)
		{
			TextureReduceManager.Instance.RemoveTexture(textureCircleItemGo);
			textureCircleItemGo = null;
		}
    }
}

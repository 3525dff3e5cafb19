/*
 * Shows a guide overlay from the ModalView prefab on the Guide layer: a full-screen texture whose
 * material receives a highlight rectangle, plus a collider widget that passes clicks to the
 * constructor's callback. SetRect(obj, isUI) places the collider over a target, and UpdatePos
 * follows the target if it moves. Clicking the background while a highlight is active either calls
 * into GuideManager or starts a timer that shrinks the highlight toward the target. SetRect(bool,
 * bool) shows a plain mask instead, Clear hides everything and stops the timer, and Dispose
 * destroys the instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Modal {
	private GameObject mGameObject;
	private Transform mTransform;
	
	private GameObject modalObj;
	private UITexture modalBg;
	private	Transform colliderTf;
	private UIWidget collider;
	private UISprite warningSpr;
	TweenAlpha tweenAlpha;
	private int screenWidth;
	private int screenHeight;
	
	private float x;
	private float y;
	private float width;
	private float height;

	/// <summary>
	/// True only after SetRect(obj, isUI); background clicks do nothing unless it is set.
	/// </summary>
	public bool isShowRect{get;private set;}
	/// <summary>
	/// Multiplier for the highlight's half-extent relative to the target. OnClick resets it to 3
	/// and the timer lowers it.
	/// </summary>
	private float rectSize = 3;
	private GameObject targetObj;
	private bool isUI;
	private Vector3 position = Vector3.zero;
	
	/// <summary>
	/// Timer handle. -1 means no timer is running, and removal only happens when it is above zero.
	/// </summary>
	int timeId = -1;
	public Modal(UIEventListener.VoidDelegate callBack){
		mGameObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UI/ModalView"));
		mTransform = mGameObject.transform;
		
		UIManager.Instance.AddChild(mTransform, UILayer.Guide);
		modalObj = mTransform.Find("BottomLeft/ModalBg").gameObject;
		modalBg = modalObj.GetComponent<UITexture>();
		modalObj.SetActive(false);
		
		colliderTf = mTransform.Find("BottomLeft/Collider");
		collider = colliderTf.GetComponent<UIWidget>();
		warningSpr = mTransform.Find("BottomLeft/WarningSprite").GetComponent<UISprite>();
		
		tweenAlpha = warningSpr.transform.GetComponent<TweenAlpha>();
		
		UIEventListener.Get(collider.gameObject).onClick = callBack;
		UIEventListener.Get(mTransform.Find("Background").gameObject).onClick = OnClick;
		
		warningSpr.gameObject.SetActive(false);
		
		// Each dimension is screen size plus 2.
		screenWidth = Global.deviceWidth +2;
		screenHeight = Global.deviceRealyHeight +2;
		
		isShowRect = false;
	}
	
	/// <summary>
	/// Sends a rectangle to the shader, centred on the target and normalised to 0..1 of the screen.
	/// Its half-size is the target size times rectSize. Example: with x=100, width=50,
	/// screenWidth=1000 and rectSize=3, the centre is 125, rect.x=(125-150)/1000=-0.025 and
	/// rect.z=-0.025+0.3=0.275.
	/// </summary>
	private void SetRectWithSize(){
		Vector4 rect = Vector4.zero;
		float wPos = x + width *0.5f;
		float hPos = y + height *0.5f;
		rect.x = (wPos-width*rectSize)/screenWidth;
		rect.y = (hPos-height*rectSize)/screenHeight;
		rect.z = rect.x + 2*width*rectSize/screenWidth;
		rect.w = rect.y + 2*height*rectSize/screenHeight;;
		// The object is hidden before the material is changed and shown again afterwards.
		modalObj.SetActive(false);
		modalBg.material.SetVector("_Rect",rect);
		modalBg.material.SetFloat("_MaxAlpha",0.5f);
		modalObj.SetActive(true); 
	}
	
	private void TimerCallBackEnd (int n){
		// Each callback lowers rectSize by n*0.1. For example, n=1 takes 3 to 2.9.
		rectSize-=n*0.1f;
		SetRectWithSize();
	} 
	
	private void OnClick(GameObject go){
		if(isShowRect){
			if(timeId>0){
				TimerManager.Instance.Remove(timeId);
				timeId=-1;
			}
			// These guide ids advance the guide instead of replaying the highlight.
			if(GuideManager.Instance.nowData.id==2383||GuideManager.Instance.nowData.id==2356){
				GuideManager.Instance.Next();
				return; 
			}if(GuideManager.Instance.nowData.type==2&&GuideManager.Instance.nowData.sceneOperate){
				GuideManager.Instance.Skip();
				return;
			}
			rectSize = 3;
			// Starts 19 ticks, 0.02 s apart, that shrink the mask rectangle.
			TimerManager.Instance.Add(ref timeId,TimerCallBackEnd,0.02f,19,true);
			modalObj.SetActive(true);
		}
	}
	
	public void SetRect(GameObject obj, bool isUI){
		modalBg.width = screenWidth;
		modalBg.height = screenHeight;
		warningSpr.width = screenWidth;
		warningSpr.height = screenHeight;
		
        targetObj = obj;
        this.isUI = isUI; 
        
		// The position must be computed first, because SetRect() reads it.
		GetPosition(ref position);
		SetRect();
		// The dim mask stays hidden until the first background click.
		modalObj.SetActive(false);
		mGameObject.SetActive(true);
		isShowRect = true;
	}
	
	/// <summary>
	/// Works out the target's screen box from its UIWidget, then its BoxCollider, or a fixed
	/// 150x100 box for world targets. It then shrinks the box by 3 on every side. Example: a
	/// centre-pivot widget of 100x60 at (500,300) gives (450,270), and after the inset x=453,
	/// y=273, width=88, height=54.
	/// </summary>
	private void SetRect(){
		Vector4 rect = Vector4.zero;
		if (isUI){
			rect.x = position.x;
			rect.y = position.y;

			UIWidget widget = targetObj.GetComponent<UIWidget>();
			if (widget != null){
				if (widget.pivot == UIWidget.Pivot.Center){
					rect.x -= widget.width*0.5f;
					rect.y -= widget.height*0.5f;
				}
				else if (widget.pivot == UIWidget.Pivot.TopLeft){
					rect.y -= widget.height;
				}
				rect.z = widget.width;
				rect.w = widget.height;
			}
			else{
				BoxCollider boxCollider = targetObj.GetComponent<BoxCollider>();
				if (boxCollider != null){
					rect.x -= boxCollider.size.x*0.5f;
					rect.y -= boxCollider.size.y*0.5f;
					rect.z = boxCollider.size.x;
					rect.w = boxCollider.size.y;
				}
				else
					GameUtils.LogError("No Obj!");
			}
		}
		else{
			rect.z = 150;
			rect.w = 100;
			rect.x = position.x - rect.z*0.5f;
			rect.y = position.y - rect.w*0.5f;
		}
		x = rect.x + 3;
		y = rect.y + 3;
		width = rect.z - 6;
		height = rect.w - 6;
		SetCollider(x,y,width,height);
	}
	public void UpdatePos(){
		if (isShowRect){
			Vector3 pos = Vector3.zero;
			GetPosition(ref pos);
			// Only a change of position triggers recalculation, and the shader rectangle is only
			// updated while the mask is showing.
			if (pos != position){
				position = pos;
				SetRect();
				if (modalObj.activeSelf)
					SetRectWithSize();
			}
		}
	}
	private void GetPosition(ref Vector3 pos){
		if (isUI){
			// The screen point is scaled by the UI camera's orthographicSize. World targets are
			// first mapped to UI space through GameUtils.World2UIPosition.
			pos = UIManager.UICamera.WorldToScreenPoint(targetObj.transform.position);
			pos = pos*UIManager.UICamera.orthographicSize;
		}
		else{
			pos = GameUtils.World2UIPosition(targetObj.transform.position);
			pos = UIManager.UICamera.WorldToScreenPoint(pos);
			pos = pos*UIManager.UICamera.orthographicSize;
		}
	}
	
	/// <summary>
	/// Full-screen mask with a zero highlight rectangle and alpha 0.7. isClick makes the collider
	/// cover the whole screen, otherwise it gets zero size. Setting isShowRect to false turns off
	/// the background-click behaviour.
	/// </summary>
	public void SetRect(bool isClick = true, bool isMask = false)
	{
		modalObj.SetActive(isMask);
		modalBg.width = screenWidth;
		modalBg.height = screenHeight;
		
		warningSpr.width = screenWidth;
		warningSpr.height = screenHeight;
		
		modalBg.material.SetVector("_Rect", Vector4.zero);
		modalBg.material.SetFloat("_MaxAlpha", 0.7f);
		
		if(isClick)
			SetCollider(0,0,modalBg.width,modalBg.height);		
		else
			SetCollider(0,0,0,0);
		
		mGameObject.SetActive(true);
		isShowRect = false;
	}
	
	public void SetWarning(){
		warningSpr.gameObject.SetActive(true);
		
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
	}
	
	/// <summary>
	/// The widget size is rounded up, and the BoxCollider is made to match it, spanning from the
	/// widget's local origin.
	/// </summary>
	private void SetCollider(float x,float y,float width,float height)
	{
		UIWidget collider = colliderTf.GetComponent<UIWidget>();
		collider.width = Mathf.CeilToInt(width);
		collider.height = Mathf.CeilToInt(height);

		BoxCollider boxCollider = colliderTf.GetComponent<BoxCollider>();
		boxCollider.center = collider.localSize * 0.5f;
		boxCollider.size = collider.localSize;

		Vector3 colPos = Vector3.zero;
		colPos.x = x;
		colPos.y = y;
		colliderTf.localPosition = colPos;
	}

	public void Clear()
	{
		mGameObject.SetActive(false);
		warningSpr.gameObject.SetActive(false);
	 	isShowRect = false;
	 	// Stops any shrinking animation, so a later callback does not touch a hidden overlay.
	 	if(timeId>0){
			TimerManager.Instance.Remove(timeId);
			timeId=-1;
		}
	}
	
	public void Dispose()
	{
		modalBg = null;
		modalObj = null;
		
		// Removes the object from UIManager before destroying it immediately.
		if(mGameObject!=null){
			UIManager.Instance.RemoveChild(mGameObject.transform);
			GameObject.DestroyImmediate(mGameObject);
			mGameObject=null;
		}
	}
}

/*
 * Forwards NGUI drag events aimed at this object to the closest DragPage above it. It passes along
 * the page, which is the closest object with a BoxCollider, searched from the parent upward.
 * Forwarding is only set up when that page sits under the DragPage. The UICamera events are
 * static, so handlers are always removed before being added again, and removed again in OnDisable.
 */
using UnityEngine;

public class UIDragDragPage : MonoBehaviour {

	Transform mTrans;
	DragPage mDragPage;
	GameObject mPage;
	
	bool mStarted = false;
	
	void OnEnable(){
		mTrans = transform;
		// Before Start runs, Start does the lookup itself. After that, re-enabling only searches
		// again when OnDisable has cleared the references.
		if (mStarted){
			if (mDragPage == null || mPage == null)
				FindScrollView();
		}
	}
	
	void Start(){
		mStarted = true;
		FindScrollView();
	}

	void FindScrollView () {
		DragPage dragPage = NGUITools.FindInParents<DragPage>(mTrans);
		if (dragPage != null){
			if (mDragPage == null || dragPage != mDragPage)
				mDragPage = dragPage;
		}
		// The search begins at the parent, so a collider on this object does not count as the
		// page.
		BoxCollider boxCollider = NGUITools.FindInParents<BoxCollider>(mTrans.parent);
		if (boxCollider != null){
			if (mPage == null || boxCollider.gameObject != mPage)
				mPage = boxCollider.gameObject;
		}

		UICamera.onDragStart -= OnPageDragStart;
		UICamera.onDrag -= OnPageDrag;
		UICamera.onDragEnd -= OnPageDragEnd;
				
		if (mDragPage != null && mPage != null && mPage.transform.IsChildOf(mDragPage.transform)){
			UICamera.onDragStart += OnPageDragStart;
			UICamera.onDrag += OnPageDrag;
			UICamera.onDragEnd += OnPageDragEnd;

		}	
	}
	
	public void OnDisable ()
	{
		mPage = null;
		mDragPage = null;
		
		UICamera.onDragStart -= OnPageDragStart;
		UICamera.onDrag -= OnPageDrag;
		UICamera.onDragEnd -= OnPageDragEnd;
	}
	
	void OnPageDragStart(GameObject obj){
		// The UICamera events fire for every drag, so anything not on this object is ignored.
		if (obj != gameObject) return;
		mDragPage.OnPageDragStart(mPage);
	}
	void OnPageDrag(GameObject obj, Vector2 delta){
		if (obj != gameObject) return;
		mDragPage.OnPageDrag(mPage, delta);
	}
	void OnPageDragEnd(GameObject obj){
		if (obj != gameObject) return;
		mDragPage.OnPageDragEnd(mPage);
	}
}

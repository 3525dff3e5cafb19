/*
 * Wraps one red-dot GameObject and its optional child "Label" UILabel, and instances are pooled.
 * RefreshPoint shows the dot only for counts above zero and writes the number when a label exists.
 */
using UnityEngine;

public class TrackPoint : IClear, IDispose
{
	public static Pool<TrackPoint> pool = new Pool<TrackPoint>();

	private int pointType;
	private UILabel mLabShow;

	public TrackPoint()
	{
	}

	public GameObject gameObject
	{
		get;
		private set;
	}

	public void SetData(int type, GameObject go)
	{
		pointType = type;
		gameObject = go;
		Transform trans = go.transform.Find("Label");
		if (trans != null)
		{
			mLabShow = trans.GetComponent<UILabel>();
		}
	}

	public void RefreshPoint(int num)
	{
		// During a guide the dot stays hidden unless IsAccwiz is set.
		if (GuideManager.Instance.IsGuide && !GuideManager.Instance.IsAccwiz)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(num > 0);
			if (mLabShow != null)
			{
				mLabShow.text = num.ToString();
			}
		}
	}

	public void Clear()
	{
		gameObject = null;
		mLabShow = null;
	}

	public void Dispose()
	{
		Clear();
	}
}

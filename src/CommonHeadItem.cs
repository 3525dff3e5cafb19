/*
 * Fills the shared head from one SetData call and empties it again with Clear. Each part is looked
 * up by child name on every call and skipped if it is missing, so a prefab without a frame or VIP
 * badge still works. The id, detail flag and window name are kept in public fields for other code
 * to read.
 */
using UnityEngine;

/// <summary>
/// The shared player head of the "CommonHeadItem" prefab: the icon sprite ("Icon", keeping the
/// name in its CommonHeadIcon), the frame ("Bg") and the VIP level ("Vip").
/// </summary>
public class CommonHeadItem : MonoBehaviour
{
	public long pid;
	public bool isDetail;
	public string windowName = string.Empty;

	public void SetData(string icon, long pid, int size, bool showBg, int depth, int vip, bool isDetail, string windowName)
	{
		this.pid = pid;
		this.isDetail = isDetail;
		this.windowName = windowName;
		Transform iconTf = transform.Find("Icon");
		if (iconTf != null)
		{
			UISprite sprite = iconTf.GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = icon;
				sprite.width = size;
				sprite.height = size;
				// One above the frame's depth, so the icon draws over the frame, which gets depth
				// itself.
				sprite.depth = depth + 1;
			}
			CommonHeadIcon headIcon = iconTf.GetComponent<CommonHeadIcon>();
			if (headIcon != null) headIcon.iconName = icon;
		}
		Transform bg = transform.Find("Bg");
		if (bg != null)
		{
			bg.gameObject.SetActive(showBg);
			UIWidget bgWidget = bg.GetComponent<UIWidget>();
			if (bgWidget != null) bgWidget.depth = depth;
		}
		Transform vipTf = transform.Find("Vip");
		if (vipTf != null)
		{
			// A vip of 0 or less hides the badge, but the label text is still set, for example to
			// "0".
			vipTf.gameObject.SetActive(vip > 0);
			UILabel label = vipTf.GetComponentInChildren<UILabel>();
			if (label != null) label.text = vip.ToString();
		}
	}

	/// <summary>
	/// Clears only the stored fields and the icon sprite name; icon size, depths, frame and VIP
	/// badge keep their last values until the next SetData.
	/// </summary>
	public void Clear()
	{
		pid = 0;
		isDetail = false;
		windowName = string.Empty;
		Transform iconTf = transform.Find("Icon");
		UISprite sprite = iconTf != null ? iconTf.GetComponent<UISprite>() : null;
		if (sprite != null) sprite.spriteName = string.Empty;
	}
}

/*
 * Scales a UIWidget from its designed size to the current device, using the ratios between the
 * Global device and design dimensions. Awake records the widget's starting width and height once.
 * Each later Adaptive call scales from those stored values, so the repeated calls in Start and
 * OnEnable don't compound.
 */
using UnityEngine;

public class AdaptiveScreen : MonoBehaviour
{
    public UIWidget.AspectRatioSource aspec;
    private UIWidget widget;
    private int sourceWdith;
    private int sourceHeight;

    public void Awake()
    {
        widget = GetComponent<UIWidget>();
        sourceWdith = widget.width;
        sourceHeight = widget.height;
        Adaptive();
    }

    public void Start()
    {
        Adaptive();
    }

    public void OnEnable()
    {
        Adaptive();
    }

    /// <summary>
    /// 自适应
    /// </summary>
    private void Adaptive()
    {
        float wScare = (float)Global.deviceWidth / Global.designWidth;
        float hScale = (float)Global.deviceHeight / Global.designHeight;

        // Free uses the larger ratio. For example, with a 1280x720 design on a 2000x900 device,
        // the ratios are 1.5625 and 1.25, so a 100x50 widget becomes 157x79 (156.25 and 78.125,
        // both rounded up).
        if (aspec == UIWidget.AspectRatioSource.Free)
        {
            widget.width = Mathf.CeilToInt(sourceWdith * Mathf.Max(wScare, hScale));
            widget.height = Mathf.CeilToInt(sourceHeight * Mathf.Max(wScare, hScale));
        }
        if (aspec == UIWidget.AspectRatioSource.BasedOnWidth)
        {
            widget.width = Mathf.CeilToInt(sourceWdith * wScare);
            widget.height = Mathf.CeilToInt(sourceHeight * wScare);
        }
        if (aspec == UIWidget.AspectRatioSource.BasedOnHeight)
        {
            widget.width = Mathf.CeilToInt(sourceWdith * hScale);
            widget.height = Mathf.CeilToInt(sourceHeight * hScale);
        }
    }
}

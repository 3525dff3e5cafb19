using UnityEngine;

/// <summary>
/// Per-object settings for the long-press copy popup; instances are pooled, so Clear must return
/// every field to its default.
/// </summary>
public class CopyPopObj : IClear, IDispose
{
    public GameObject linstenerObj;

    public bool enable = true;

    public Vector3 postion = Vector3.zero;

    public CopyPopPostion popType = CopyPopPostion.Adjust;

    public bool isFlowing;

    public bool isFlip;

    /// <summary>
    /// isFlip is reset here too, so a pooled instance does not keep the previous owner's flip setting.
    /// </summary>
    public void Clear()
    {
        linstenerObj = null;
        enable = true;
        postion = Vector3.zero;
        popType = CopyPopPostion.Adjust;
        isFlowing = false;
        isFlip = false;
    }

    public void Dispose()
    {

    }
}

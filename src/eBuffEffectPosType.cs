public enum eBuffEffectPosType : byte
{
    /// <summary>
    /// None = 0; the positions take 1–4.
    /// </summary>
    None,
	Center,//  中心
	Top,//  顶部
	Bottom,//   底部
	GroupCenterBottom,//  群体中心底部
}

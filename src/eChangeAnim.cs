/// <summary>
/// Transition that ChangeSceneView plays on a scene change. None (the default) plays nothing.
/// </summary>
public enum eChangeAnim
{
	None,
	Mask,
	BeginMask,
	EndMask,
}

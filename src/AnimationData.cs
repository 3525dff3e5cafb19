/// <summary>One frame animation of a SpriteAtlas: the sprite names in order, played at frameRate.</summary>
[System.Serializable]
public class AnimationData
{
	public string name;
	public float frameRate;
	public int totalFrame;
	public string[] frames;
}

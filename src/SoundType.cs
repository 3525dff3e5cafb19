public enum SoundType : int
{
	/// <summary>
	/// Music = 0, Sound = 1.
	/// </summary>
	Music = 0,	/// 长篇音乐
	Sound,		/// 短命音效
}

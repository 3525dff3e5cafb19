// Stand-in for the Spine runtime (Spine.Unity.SkeletonAnimation and its Spine.AnimationState): nothing is drawn;
// the state remembers what each track was set to play.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class AnimationState
	{
		public readonly Dictionary<int, string> tracks = new Dictionary<int, string>();

		public void SetAnimation(int trackIndex, string animationName, bool loop)
		{
			tracks[trackIndex] = animationName;
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public Spine.AnimationState state = new Spine.AnimationState();
	}
}

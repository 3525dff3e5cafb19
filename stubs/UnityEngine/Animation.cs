// Stand-in for the Unity engine: animation and audio components that only hold values, and AnimationCurve.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { public float length { get; set; } }
	public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController(); // blank: there is no art
		public float speed { get; set; } = 1;
		public string currentState { get; private set; }
		public void Play(string stateName) => currentState = stateName;
		public void Play(string stateName, int layer) => currentState = stateName;
		public void Play(string stateName, int layer, float normalizedTime) => currentState = stateName;
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) => currentState = stateName;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
	}

	public class AnimationState
	{
		public string name { get; set; }
		public bool enabled { get; set; }
		public float length { get; set; }
		public float speed { get; set; } = 1;
		public float time { get; set; }
	}

	// Holds no clips (there is no art), so nothing plays.
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		string playing;
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		/// <summary>
		/// Play() never starts anything and returns false here, whereas Unity plays the component's
		/// default clip when it has one; states is never filled, so Play(name) below is false too.
		/// </summary>
		public bool Play() => false;
		public bool Play(string animation) => states.Exists(s => s.name == animation) && (playing = animation) != null;
		public void CrossFade(string animation) => Play(animation);
		public void Stop() => playing = null;
		public void Sample() { }
		public IEnumerator GetEnumerator() => states.GetEnumerator();
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
	}

	public class AudioClip : Object { public float length { get; set; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public int priority { get; set; } = 128;
		public float spatialBlend { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying turns true only when a clip is set and stays true until Stop or Pause, since
		/// no playback time passes here; in Unity it turns false once a non-looping clip has
		/// finished.
		/// </summary>
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void UnPause() => isPlaying = clip != null;
		public float time { get; set; }
	}
}

// Stand-in for the Unity engine: the UnityEngine.Networking namespace, which the code only names in a using directive.
namespace UnityEngine.Networking
{
	static class Placeholder { }
}

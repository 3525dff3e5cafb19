// Stand-in for Unity Standard Assets' image effect Antialiasing: a plain component, no rendering.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Antialiasing : MonoBehaviour
	{
	}
}

/*
 * Calls followDelegate, when set, from LateUpdate, so it runs after every Update of that frame.
 */
using UnityEngine;

public class CopyFollow : MonoBehaviour
{
	public delegate void FollowDelegate();

	public FollowDelegate followDelegate;

	void Start()
    {
	}
	
	void Update()
    {
	
	}

    public void LateUpdate()
    {
        if (followDelegate != null)
        {
            followDelegate();
        }
    }
}

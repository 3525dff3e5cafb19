/*
 * Two popup placement modes; Coustom is 0 and is therefore the default value.
 */
using UnityEngine;

public enum CopyPopPostion
{
	Coustom = 0,
	Adjust = 1,
}

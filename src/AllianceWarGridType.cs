/*
 * Four alliance war grid kinds numbered 1 to 4, so the default value 0 names none of them.
 */
using UnityEngine;

public enum AllianceWarGridType 
{
	GATE = 1,
	PLAYER = 2,
	BASE = 3,
	WALL = 4,
}

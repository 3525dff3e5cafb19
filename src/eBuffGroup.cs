/*
 * Buff groups stored as bytes 1 to 3; the value 0 matches no group.
 */
using UnityEngine;

public enum eBuffGroup : byte
{
	UnitBuff = 1,
	TerritoryBuff,
	Other
}

/*
 * Holds one 64-bit boss health value; as a struct, it is copied on every assignment.
 */
using UnityEngine;

public struct BattleStartData
{
    public long bossHp;

}

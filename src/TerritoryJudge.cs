/*
 * Two predicates over an int grid position: one tests containment, the other a clash involving an
 * alliance id.
 */
using UnityEngine;

public delegate bool TerritoryJudgeContain(int gridPosV);

public delegate bool TerritoryJudgeClash(long allianceId, int gridPosV);

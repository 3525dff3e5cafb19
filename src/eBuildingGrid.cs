/*
 * Building grid kinds stored as bytes; Other, value 0, is the default.
 */
using UnityEngine;

public enum eBuildingGrid : byte
{
	Other              = 0,
	Fea                = 1,       // 灰
	Res                = 2,       // 绿
}

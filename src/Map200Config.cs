/*
 * Reuses MapConfig's parsing unchanged; ConfigManager loads and caches it under its own type name.
 */
using UnityEngine;

public class Map200Config : MapConfig
{
	
}

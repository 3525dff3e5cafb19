/*
 * Acts as a lazily created singleton that answers shadow questions about a named unit. Each method
 * looks up that name's ShadowConfig in BattleConfigStore, then returns one field or loads a sprite
 * through ResourceManager. Every lookup overwrites the shared shadowConfig field, so it only ever
 * holds the last config queried. When no config is found, the fallback differs by method: null,
 * string.Empty, 0.7, or a logged error.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
/// <summary>
/// ShadowContan configure.
/// </summary>
public class ShadowContan{

	private static ShadowContan instance;
	private ShadowConfig shadowConfig;
	private Dictionary<string,string> Shadowname;
	private ShadowContan(){
		Shadowname = new Dictionary<string, string> ();
	}
	/// <summary>
	/// Builds the instance on the first call and returns that same object on later calls.
	/// </summary>
	public static ShadowContan GetInstance(){
		if (instance == null)
			instance = new ShadowContan ();
		return instance;
	}

	public string FindShadow(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig == null)
			return null;
		return shadowConfig.ShadowName;
	}

	public string FindShadowPack(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig == null)
			return null;
		return shadowConfig.ShadowPack;
	}
	
	public string FindShadowShotLayer(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig == null)
			return null;
		return shadowConfig.ShadowSortLayer;
	}

	/// <summary>
	/// Unlike FindShadow, a missing config gives string.Empty here, so callers should test for
	/// empty rather than null.
	/// </summary>
	public string FindIdleShadow(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig == null)
			return string.Empty;
		return shadowConfig.IdleShadowName;
	}

	public string FindIdleShadowPack(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig == null)
			return string.Empty;
		return shadowConfig.IdleShadowPack;
	}
	/// <summary>
	/// Uses the IdleShadowPack and IdleShadowName pair, while GetDieShadow uses ShadowPack and
	/// ShadowName.
	/// </summary>
	public Sprite GetIdleShadow(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if (shadowConfig != null)
		{
			return ResourceManager.Instance.GetSprite(shadowConfig.IdleShadowPack,shadowConfig.IdleShadowName);
		}
		return null;
	}
	public Sprite GetDieShadow(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig!=null)
		{
			return ResourceManager.Instance.GetSprite(shadowConfig.ShadowPack,shadowConfig.ShadowName);
		}
		return null;
	}

	public string FindIdleShadowShotLayer(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig == null)
			return null;
		return shadowConfig.IdleShadowSortLayer;
	}

	/// <summary>
	/// Falls back to 0.7 when no config exists, so callers always receive a duration.
	/// </summary>
	public float GetDeadShadowChangeTime(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig == null)
			return 0.7f;
		return shadowConfig.ChangeTime;
	}
	/// <summary>
	/// The only lookup that logs an error when the config is missing.
	/// </summary>
	public string GetDeadEffect(string name)
	{
		shadowConfig = BattleConfigStore.Instance.GetShadowConfig(name);
		if(shadowConfig!=null)
		{
			return shadowConfig.deadEffect;
		}
		GameUtils.LogError (" config Effect Is Error");
		return string.Empty;
	}
}

using UnityEngine;

/// <summary>Diamond prices and map distances.</summary>
public static class MathUtils
{
	/// <summary>True when the player holds cost diamonds; otherwise the lack is shown and false returned.</summary>
	public static bool CheckUpDiamond(long cost)
	{
		if (DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Diamond) >= cost)
			return true;
		UIHelper.Tip(LanguageManager.Instance.GetLanguage(LanguageId.LackDiamond), false);
		return false;
	}

	/// <summary>Diamonds to finish remainTime seconds at once: one per started minute, none when nothing remains.</summary>
	public static int Time2Diamond(long totalTime, float remainTime)
	{
		if (remainTime <= 0 || totalTime <= 0) return 0;
		return Mathf.CeilToInt(remainTime / 60f);
	}

	/// <summary>Diamonds for value units of a resource: one per started 100 gold or wood, 50 stone, 20 iron.</summary>
	public static int Resource2DiamondOne(int type, long value)
	{
		if (value <= 0) return 0;
		long rate;
		switch ((eProperty)type)
		{
			case eProperty.Stone: rate = 50; break;
			case eProperty.Iron: rate = 20; break;
			default: rate = 100; break;
		}
		return (int)((value + rate - 1) / rate);
	}

	/// <summary>Steps between two map cells.</summary>
	public static int GetMapDistance(int x1, int y1, int x2, int y2)
	{
		return HexUtils.Distance(x1, y1, x2, y2);
	}
}

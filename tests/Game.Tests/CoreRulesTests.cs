/*
 * Checks core helper rules with xUnit facts: how config cells split into int and string arrays,
 * how the timer manager counts the intervals that have passed, how numbers and durations are
 * formatted for display, and how hex cells convert to world positions and back. The timer checks
 * work by calling PlayerLoop.RunFrame to move time forward and then TimerManager.Update to let the
 * timers see it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreRulesTests
{
	[Fact]
	public void ConfigCellsParseAsTheRowClassesReadThem()
	{
		// BuildingConfig.costResource: groups split on ';', values on ','.
		int[][] groups = null;
		// The semicolon splits the cell into groups and the comma splits values, so this cell
		// gives two groups of two.
		ShareUtils.String2Ints("1001,500;1002,300", ConfigManager.Comma_Semicolon, ref groups);
		Assert.Equal(new[] { 1001, 500 }, groups[0]);
		Assert.Equal(new[] { 1002, 300 }, groups[1]);

		// MapConfig.area: the same separators flatten into one array.
		int[] flat = null;
		ShareUtils.String2Ints("3,4;5,6", ConfigManager.Comma_Semicolon, ref flat);
		Assert.Equal(new[] { 3, 4, 5, 6 }, flat);

		// AllianceWarDecorateMgr appends x,y pairs to a list.
		var list = new List<int>();
		ShareUtils.String2Ints("7,8;9,10", ConfigManager.Comma_Semicolon, ref list);
		Assert.Equal(new List<int> { 7, 8, 9, 10 }, list);

		// ArmyConfig.otherRes; an empty cell leaves the field unset (FormationConfig logs then).
		string[] names = null;
		ShareUtils.String2Array("fx_a,fx_b", ConfigManager.Comma, ref names);
		Assert.Equal(new[] { "fx_a", "fx_b" }, names);
		string[] none = null;
		ShareUtils.String2Array("", ConfigManager.Comma, ref none);
		Assert.Null(none);
	}

	[Fact]
	public void TimersFireByIntervalCountAndStopWhenRemoved()
	{
		var fired = new List<int>();
		int id = -1;
		// Interval 1 s and count 3; the ref id receives the handle of the new timer.
		TimerManager.Instance.Add(ref id, n => fired.Add(n), 1f, 3, true);
		PlayerLoop.RunFrame(0.5f);
		TimerManager.Instance.Update();
		Assert.Empty(fired);
		// After 0.5 + 0.6 = 1.1 s one interval has passed, so the callback gets 1.
		PlayerLoop.RunFrame(0.6f);
		TimerManager.Instance.Update();
		// A long frame reports the intervals it covered, but never more than the count left.
		PlayerLoop.RunFrame(5f);
		TimerManager.Instance.Update();
		// The first call got 1. The 5 s frame covers five intervals, but only 2 of the count of 3
		// are left, so the second call gets 2.
		Assert.Equal(new List<int> { 1, 2 }, fired);

		int calls = 0;
		// A count of int.MaxValue keeps the timer repeating. The 0.15 s frame fires it once, and
		// after Remove the 1 s frame adds nothing.
		int other = TimerManager.Instance.Add(n => calls++, 0.1f, int.MaxValue, true);
		PlayerLoop.RunFrame(0.15f);
		TimerManager.Instance.Update();
		TimerManager.Instance.Remove(other);
		PlayerLoop.RunFrame(1f);
		TimerManager.Instance.Update();
		Assert.Equal(1, calls);

		int held = -1;
		TimerManager.Instance.Add(ref held, n => calls++, 0.1f, 1);
		// Removing by ref also puts the caller's handle back to -1.
		TimerManager.Instance.Remove(ref held);
		Assert.Equal(-1, held);
	}

	[Fact]
	public void NumbersAndTimesShowInTheGameFormats()
	{
		Assert.Equal("1,234,567", GameUtils.GetMoneyNum(1234567));
		Assert.Equal("999", GameUtils.GetKMNum(999));
		// Values from 1000 up are shown in K with one decimal. 10000 gives 10K with no ".0", and
		// 2345678 is cut to 2.3M.
		Assert.Equal("1.5K", GameUtils.GetKMNum(1500));
		Assert.Equal("10K", GameUtils.GetKMNum(10000));
		Assert.Equal("2.3M", GameUtils.GetKMNum(2345678));
		Assert.Equal("01:01:05", GameUtils.GetTimeHMS(3665));
		// Hours do not wrap at 24, and a negative value shows as zero.
		Assert.Equal("26:00:00", GameUtils.GetTimeHMS(26 * 3600));
		Assert.Equal("00:00:00", GameUtils.GetTimeHMS(-5));
		Assert.Equal("02:05", GameUtils.GetTimeMS(125));
		// The extra minute is dropped once days are shown; under an hour, only minutes appear.
		Assert.Equal("2d 3h", GameUtils.GetTimeDHM(2 * 86400 + 3 * 3600 + 60));
		Assert.Equal("5m", GameUtils.GetTimeDHM(300));
	}

	[Fact]
	public void HexCellsRoundTripAndNeighboursAreOneStepAway()
	{
		HexUtils.SetSize(0.77f);
		for (int gx = 0; gx < 6; gx++)
		{
			for (int gy = 0; gy < 6; gy++)
			{
				float px, pz;
				int x, y;
				HexUtils.GridToWorld(gx, gy, out px, out pz);
				// Moving the point by 0.2 in x and -0.2 in z still lands in the same cell.
				HexUtils.WorldToGrid(px + 0.2f, pz - 0.2f, out x, out y);
				Assert.Equal((gx, gy), (x, y));
				// Even and odd columns use different offset tables of x,y pairs. From the second
				// pair on, each offset must be one step from the cell.
				int[] ring = (gx & 1) == 0 ? HexUtils.even1 : HexUtils.radix1;
				for (int i = 2; i < ring.Length; i += 2)
					Assert.Equal(1, MathUtils.GetMapDistance(gx, gy, gx + ring[i], gy + ring[i + 1]));
			}
		}
		// 19 and 37 are the cell counts of hex areas of radius 2 and 3 (1+6+12 and 1+6+12+18),
		// stored as pairs.
		Assert.Equal(19 * 2, HexUtils.even2.Length);
		Assert.Equal(37 * 2, HexUtils.radix3.Length);
	}
}

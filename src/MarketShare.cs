/*
 * Static trade state for the market building. SetTradeTime and the TradeNum setter push trade
 * status into BuildingTipDatabase, and GetTradeMoney scales a market parameter by a buff, a level
 * config or a base amount. GetTradeCitys takes a flat Lua list of cities and tries every visiting
 * order, returning the one with the shortest round trip from the first city. Its helpers share the
 * static cityList, cityPath and cityDistance, so one call must finish before the next begins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public static class MarketShare
{
    private static BuildingTimeData marketTime = new BuildingTimeData();
    [NoToLua]
    public static int startTime;
    [NoToLua]
    public static int endTime;
    private static int tradeNum;

    public static int TradeNum
    {
        get
        {
            return tradeNum;
        }
        set
        {
            tradeNum = value;
            // The tip flag is on only while the count is positive.
            DatabaseManager.BuildingTipDatabase.isBusinessTimesPao = tradeNum > 0;
        }
    }

    public static void SetTradeTime(string icon, int beginTime, int endTime)
    {
        startTime = beginTime;
        MarketShare.endTime = endTime;

        // When endTime is positive, the same marketTime instance is refilled and published on
        // every call. Otherwise the tip is cleared.
        if (endTime > 0)
        {
            marketTime.startTime = beginTime;
            marketTime.endTime = endTime;
            marketTime.icon = icon;
            DatabaseManager.BuildingTipDatabase.marketTime = marketTime;
        }
        else
        {
            DatabaseManager.BuildingTipDatabase.marketTime = null;
        }
    }

    /// <summary>
    /// Returns 0 without a market building. Otherwise it multiplies parameter[1][1] by the first
    /// factor found: the castle buff (uid 0 only), then the level config (level &gt; 0), then
    /// baseMoney. For example, a multiplier of 2 with baseMoney 50 gives 100.
    /// </summary>
    public static int GetTradeMoney(System.Int64 uid, int level, int baseMoney)
    {
        BuildingData _pData = DatabaseManager.BuildingDatabase.GetBuildingByType(eBuildingType.Market);
        if (_pData != null)
        {
            if (uid == 0)
            {
                AllianceCastleBuffConfig _pConfig = AllianceBuildShare.GetCastleBuffConfig(1290014);

                if (_pConfig != null)
                    return _pData.config.parameter[1][1] * _pConfig.param;
            }

            if (level > 0)
            {
                BuildingConfig _config = DatabaseManager.BuildingDatabase.GetBuildConfig(eBuildingType.Market, level);

                if (_config != null)
                    return _pData.config.parameter[1][1] * _config.parameter[0][1];
            }
            return _pData.config.parameter[1][1] * baseMoney;
        }
        return 0;
    }

    #region 商人求最好路径算法
    private class CityData
    {
        public System.Int64 selectId;
        public int posX;
        public int posY;

        public CityData(Int64 playerId, int posX, int posY)
        {
            this.selectId = playerId;
            this.posX = posX;
            this.posY = posY;
        }
    }
    static List<CityData> cityList = new List<CityData>();
    static int[] cityPath;
    static float cityDistance;
    /// <summary>
    /// Expects (id, x, y) triples and at least one of them. The first triple is the start and is
    /// left out of the result.
    /// </summary>
    public static System.Int64[] GetTradeCitys(object data)
    {
        object[] _dataList = ((LuaTable)data).ToArray();
        int _allCount = _dataList.Length;
        int _num = 0;

        int[] _pArray = new int[_allCount / 3 - 1];

        // Index order matters: the slot is read before ++ runs, so _pArray[0]=1. Four triples give
        // {1,2,3}.
        for (int i = 0; i < _allCount; i += 3)
        {
            cityList.Add(new CityData(System.Convert.ToInt64(_dataList[i]), System.Convert.ToInt32(_dataList[i + 1]), System.Convert.ToInt32(_dataList[i + 2])));

            if (i != 0)
                _pArray[_num] = ++_num;
        }

        int count = _pArray.Length;
        cityPath = new int[count];
        // MaxValue ensures the first complete tour is always accepted.
        cityDistance = float.MaxValue;

        GetPermutation(_pArray, 0, count - 1);
        System.Int64[] _array = new System.Int64[count];

        // Maps the best index order back to player ids.
        for (int i = 0; i < count; i++)
        {
            _array[i] = cityList[cityPath[i]].selectId;
        }

        // Clearing is needed because cityList is static and the next call appends to it.
        cityList.Clear();
        return _array;
    }
    static void Swap(ref int a, ref int b)
    {
        int tmp = a;
        a = b;
        b = tmp;
    }

    /// <summary>
    /// Generates permutations by swapping each candidate into startIndex, recursing, then swapping
    /// back to restore the order. The work grows factorially with the number of stops.
    /// </summary>
    static void GetPermutation(int[] t, int startIndex, int endIndex)
    {
        // Each full permutation is scored as city 0, then the stops in order, then back to city 0.
        if (startIndex == endIndex)
        {
            CityData _cData = cityList[0];
            float _oldDistance = 0;
            int _pCount = t.Length;
            CityData _pData;

            for (int j = 0; j < _pCount; j++)
            {
                _pData = cityList[t[j]];
                _oldDistance += MathUtils.GetMapDistance(_cData.posX, _cData.posY, _pData.posX, _pData.posY);
                _cData = _pData;
            }

            _pData = cityList[0];
            _oldDistance += MathUtils.GetMapDistance(_cData.posX, _cData.posY, _pData.posX, _pData.posY);

            // The comparison is strict, so on a tie the first tour found is kept.
            if (_oldDistance < cityDistance)
            {
                t.CopyTo(cityPath, 0);
                cityDistance = _oldDistance;
            }
        }
        else
        {
            for (int i = startIndex; i <= endIndex; i++)
            {
                Swap(ref t[startIndex], ref t[i]);
                GetPermutation(t, startIndex + 1, endIndex);
                Swap(ref t[startIndex], ref t[i]);
            }
        }
    }

    /// <summary>
    /// Fills b from the last slot down with descending indices. Each i chosen for slot m-1 leaves
    /// i-1 candidates for the lower slots, so every m-subset of the first n items appears once.
    /// </summary>
    static void GetCombination(ref List<int[]> list, int[] t, int n, int m, int[] b, int M)
    {
        for (int i = n; i >= m; i--)
        {
            b[m - 1] = i - 1;
            if (m > 1)
            {
                GetCombination(ref list, t, i - 1, m - 1, b, M);
            }
            else
            {
                int[] result = new int[M];
                for (int j = 0; j < b.Length; j++)
                {
                    result[j] = t[b[j]];
                }
                list.Add(result);
            }
        }
    }

    static List<int[]> GetCombination(int[] t, int n)
    {
        // Returns null when fewer items exist than the size requested.
        if (t.Length < n)
        {
            return null;
        }
        int[] b = new int[n];
        List<int[]> list = new List<int[]>();
        GetCombination(ref list, t, t.Length, n, b, n);
        return list;
    }
    #endregion

    public static object traderData;

    /// <summary>
    /// Clears the market tip and traderData together.
    /// </summary>
    public static void Clear()
    {
        DatabaseManager.BuildingTipDatabase.marketTime = null;
        traderData = null;
    }

}

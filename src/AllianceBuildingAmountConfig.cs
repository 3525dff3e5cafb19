/*
 * Plain data holder, not an IConfig, that pairs an id with a string-keyed count map.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllianceBuildingAmountConfig{

    public int id;
    public Dictionary<string, int> buildNum;

}

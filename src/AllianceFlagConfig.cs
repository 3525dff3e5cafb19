/*
 * Plain data holder for an id, a price and an integer icon.
 */
using UnityEngine;

public class AllianceFlagConfig {

    public int id;
    public int price;
    public int icon;
}

/*
 * UI layer values 0 to 7; None sits at 6, below MapUI at 7.
 */
using UnityEngine;

public enum UILayer
{
    Scene = 0,
    Default = 1,
    Secondary = 2,
    Pupop = 3,
    Guide = 4,
    Tip = 5,
    None = 6,
    MapUI = 7,
}

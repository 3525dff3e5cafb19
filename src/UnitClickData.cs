/*
 * Component that holds an integer unit id on a GameObject.
 */
using UnityEngine;

public class UnitClickData : MonoBehaviour {

    public int unitId;
}

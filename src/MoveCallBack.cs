/*
 * Callback that receives the MoveEntity involved plus an untyped payload object.
 */
using UnityEngine;

public delegate void MoveCallBack(MoveEntity move, object data);

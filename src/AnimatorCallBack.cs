/*
 * Declares two delegate signatures, each returning nothing and taking a single object payload.
 */
using UnityEngine;

public delegate void AnimationPlayCompleteCallBack (object data);
public delegate void AnimationPlayToFrameCallBack(object data);

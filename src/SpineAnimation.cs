/*
 * Plays a named Spine animation, looped or once, on a given track of the SkeletonAnimation found
 * on the same GameObject during Awake.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class SpineAnimation : MonoBehaviour
{

    private SkeletonAnimation skeletAni; 
    private Spine.AnimationState spineAnimationState;

    private void Awake()
    {
        skeletAni = this.gameObject.GetComponent<SkeletonAnimation>();
    }

    public void PlayAni(int index, string name, bool isLoop)
    {
        skeletAni.state.SetAnimation(index, name, isLoop);
    }

}

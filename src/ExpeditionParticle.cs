/*
 * Passes a vertical world-space range to every material on this object's renderers, including
 * inactive children, by setting the _YminPosition and _YmaxPosition floats.
 */
using UnityEngine;
public class ExpeditionParticle : MonoBehaviour
{
    void Awake()
    {
    }

    //处理世界空间位置 延伸需求
   public void SetWorldSide( float minY, float maxY)
    {

        Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>(true);


        if (rs != null)
        {
            for (int i = 0, len = rs.Length; i < len; ++i)
            {

                // sharedMaterials are edited, so the values also reach other renderers that use
                // the same materials.
                Material[] arr = rs[i].sharedMaterials;
                for (int j = 0, length = arr.Length; j < length; j++)
                {
                    Material mtr = arr[j];
                    if (mtr != null)
                    {
                        mtr.SetFloat("_YminPosition", minY);
                        mtr.SetFloat("_YmaxPosition", maxY);
                    }

                }
            }
        }


    }
                
}

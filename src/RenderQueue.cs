/*
 * Forces one render queue value onto every material of a list of renderers, reapplying it each
 * Update so values changed elsewhere are set back. SetRenderer replaces the list from an array.
 * Null entries are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class RenderQueue : MonoBehaviour
{
    public List<Renderer> renderers = new List<Renderer>();

    public int renderQueue = 3000;

    void Update()
    {
        SetRenderQueue();
    }

    public void SetRenderer(Renderer[] list, int renderQueue = 3000)
    {
        this.renderQueue = renderQueue;
        renderers.Clear();
        for (int i = 0, max = list.Length; i < max; i++)
        {
            renderers.Add(list[i]);
        }
    }

    public void SetRenderQueue()
    {
        for (int i = 0, max = renderers.Count; i < max; i++)
        {
            if (renderers[i] != null)
            {
                // Reading Renderer.materials gives the renderer its own material instances, so
                // shared material assets don't get this queue.
                for (int m = 0; m < renderers[i].materials.Length; m++)
                {
                    if (renderers[i].materials[m].renderQueue != renderQueue)
                    {
                        renderers[i].materials[m].renderQueue = renderQueue;
                    }
                }
            }
        }
    }

}

/*
 * Swaps the material of a unit's child renderers between a self and an enemy material, with the
 * renderers collected once in Awake.
 */
using System;
using UnityEngine;

// 重写渲染模式
public class UnitObjRender : MonoBehaviour
{
	public Material self;
	public Material enemy;

	private Renderer[] renders;

	private void Awake()
	{
		renders = gameObject.GetComponentsInChildren<Renderer>();

		if (self != null)
		{
			// Re-resolves each material's shader by name through Shader.Find at startup.
			self.shader = Shader.Find(self.shader.name);
		}
		if (enemy != null)
		{
			enemy.shader = Shader.Find(enemy.shader.name);
		}
	}

	public void SetRender(bool isSelf)
    {
		Material mat = isSelf ? self : enemy;
		if (mat != null && renders != null)
		{
			int max = renders.Length;
			for(int i = 0; i < max; i++)
			{
				// Sprite renderers and objects whose names start with NoC_ keep their own
				// material.
				if (renders[i] is SpriteRenderer || renders[i].name.StartsWith("NoC_"))  
				{
					continue;
				}
                renders[i].material = mat;
            }
		}
    }
}

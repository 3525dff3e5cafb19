/*
 * Shows one region of a texture on a UITexture by driving a custom crop shader. SetTexture must
 * run first, since it builds the material and stores the base scale the shaping methods use.
 * SetRect, SetSquare and SetCircle take pixel coordinates and normalize them for the shader.
 * SetSquare and SetCircle also zoom and shift the transform so the region's centre lands on the
 * local origin.
 */
using UnityEngine;

public class TextureReduce : MonoBehaviour {
    public UITexture uiTexture;
    public string packageName = string.Empty;
    public string textureName = string.Empty;
    public float textureScale = 0;

    //材质
    private Material material;
    private float scale = 0;

    void Awake() {
        uiTexture = transform.GetComponent<UITexture>();
    }
    /// <summary>
    /// 设置贴图
    /// </summary>
    public void SetTexture(string shaderName, string packName, string texName, Texture2D texture, float scale) {
        packageName = packName;
        textureName = texName;
        textureScale = scale;

        // A new material is created on every call, so each item carries its own shader parameters.
        material = new Material(Shader.Find(shaderName));
        uiTexture.material = material;
        this.scale = scale;

        if ( texture != null ) {
            material.SetTexture("_MainTex", texture);
        }
    }
    
    /// <summary>
    /// 设置区域
    /// </summary>
    public void SetRect(int width, int height, float startX, float startY,
        float rectWidth, float rectHeight) {
        uiTexture.width = width;
        uiTexture.height = height;

        // _Rect holds normalized start and end corners. Width 200 and height 100, with start (50,
        // 20) and size 100 by 40, give (0.25, 0.2, 0.75, 0.6).
        var endX = (rectWidth + startX) / width;
        var endY = (rectHeight + startY) / height;
        material.SetVector("_Rect", new Vector4(startX / width, startY / height, endX, endY));

        //抠图会改变贴图的大小，要先还原这部分大小
        transform.localScale = Vector3.one * scale;
    }

    /// <summary>
    /// 设置矩形
    /// </summary>
    public void SetSquare(int width, int height, float centerX, float centerY,
        float radius) {
        uiTexture.width = width;
        uiTexture.height = height;
        centerY = height - centerY;//由于在shader中先设置坐标点，需要将y坐标转变为shader坐标

        var startX = centerX - radius;
        var startY = centerY - radius;
        var endX = startX + radius * 2;
        var endY = startY + radius * 2;
        material.SetVector("_Rect",new Vector4(startX / width, startY / height, endX / width, endY / height) );
        
        //抠图会改变贴图的大小，要先还原这部分大小        

        //设置中心点
        centerX /= width;
        centerY /= height;
        radius /= width;

        // Dividing by the normalized radius zooms the region. Radius 50 on width 200 is 0.25, so
        // scale 1 becomes 4. A centre at 0.75 of width 200 then shifts by (0.25 × 200 × 4) = -200.
        scale /= radius;
        transform.localScale = Vector3.one * scale;

        //偏移到指定位置
        var offsetX = (centerX - 0.5f) * width * scale;
        var offsetY = (centerY - 0.5f) * height * scale;
        transform.localPosition = new Vector3(-offsetX, -offsetY, 0);
    }

    /// <summary>
    /// 设置中心点
    /// </summary>
    public void SetCircle(int width, int height, float centerX, float centerY,
        float radius) {
        uiTexture.width = width;
        uiTexture.height = height;

        centerX /= width;
        centerY = height - centerY;//由于在shader中先设置坐标点，需要将y坐标转变为shader坐标
        centerY /= height;
        radius /= width;
        //中心点坐标
        material.SetVector("_Center", new Vector4(centerX, centerY, width * 1f / height, 0));
        material.SetFloat("_Radius", radius);

        //抠图会改变贴图的大小，要先还原这部分大小
        scale /= radius;
        transform.localScale = Vector3.one * scale;

        //偏移到指定位置
        var offsetX = (centerX - 0.5f) * width * scale;
        var offsetY = (centerY - 0.5f) * height * scale;
        transform.localPosition = new Vector3(-offsetX, -offsetY, 0);
    }

    /// <summary>
    /// Emptying the identity fields makes AddSquareTexture rebuild this item the next time it is
    /// asked for.
    /// </summary>
    public void Clear() {
        packageName = string.Empty;
        textureName = string.Empty;
        textureScale = 0;
    }
}

/*
 * Draws a translucent screen-space selection rectangle while the left mouse button is held, and
 * enlarges the listed objects that fall inside it. Update records the press position and toggles
 * drawing. OnPostRender samples the current mouse position as the opposite corner and draws the
 * rectangle. CheckSelection runs every frame against the last start and end corners, so the
 * rectangle's effect on scale persists after the button is released.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawRect : MonoBehaviour
{

    Material rectMat;
    bool drawRectangle;
    Camera mCamera;

    public Color rectColor = Color.green;

    /// <summary>
    /// Screen-pixel corners of the rectangle; end is written only in OnPostRender while drawing.
    /// </summary>
    Vector3 start = Vector3.zero;
    Vector3 end = Vector3.zero;

    public List<Transform> objList = new List<Transform>();

    void Start()
    {
        // The material is hidden and not saved with the scene, so it exists only at runtime.
        rectMat = new Material(Shader.Find("Particles/Additive"));
        rectMat.hideFlags = HideFlags.HideAndDontSave;
        rectMat.shader.hideFlags = HideFlags.HideAndDontSave;

        mCamera = Camera.main;

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            drawRectangle = true;
            start = Input.mousePosition;

        }
        else if (Input.GetMouseButtonUp(0))
        {
            drawRectangle = false;

        }

        // The corners are passed in any order; CheckSelection sorts them into minimum and maximum.
        CheckSelection(start, end);

    }
    void OnPostRender()
    {
        if (drawRectangle)
        {
            end = Input.mousePosition;

            GL.PushMatrix();
            rectMat.SetPass(0);

            // Pixel matrix makes the vertices mouse coordinates, with the origin at the
            // bottom-left.
            GL.LoadPixelMatrix();

            GL.Begin(GL.QUADS);

            // Fill uses the rectangle colour at 0.1 alpha; the outline below uses the full colour.
            GL.Color(new Color(rectColor.r, rectColor.g, rectColor.b, 0.1f));
            GL.Vertex3(start.x, start.y, 0);
            GL.Vertex3(end.x, start.y, 0);
            GL.Vertex3(end.x, end.y, 0);
            GL.Vertex3(start.x, end.y, 0);
            GL.End();

            // LINES takes vertex pairs, so the eight vertices form the four edges.
            GL.Begin(GL.LINES);
            GL.Color(rectColor);

            GL.Vertex3(start.x, start.y, 0);
            GL.Vertex3(end.x, start.y, 0);
            GL.Vertex3(end.x, start.y, 0);
            GL.Vertex3(end.x, end.y, 0);
            GL.Vertex3(end.x, end.y, 0);
            GL.Vertex3(start.x, end.y, 0);
            GL.Vertex3(start.x, end.y, 0);
            GL.Vertex3(start.x, start.y, 0);

            GL.End();
            GL.PopMatrix();
        }
    }

    void CheckSelection(Vector3 start, Vector3 end)
    {
        Vector3 s = Vector3.zero;
        Vector3 e = Vector3.zero;

        // Sorting corners, e.g. start (300,100) and end (100,200) give s (100,100) and e
        // (300,200).
        if (start.x > end.x)
        {
            s.x = end.x;
            e.x = start.x;
        }
        else
        {
            s.x = start.x;
            e.x = end.x;
        }

        if (start.y > end.y)
        {
            s.y = end.y;
            e.y = start.y;
        }
        else
        {
            s.y = start.y;
            e.y = end.y;
        }


        foreach (Transform obj in objList)
        {
            Vector3 pos = mCamera.WorldToScreenPoint(obj.transform.position);

            // Points behind the near plane or beyond the far plane are treated as outside even
            // when their x and y lie within the rectangle.
            if (pos.x < s.x || pos.x > e.x || pos.y < s.y || pos.y > e.y || pos.z < mCamera.nearClipPlane || pos.z > mCamera.farClipPlane)
            {
                obj.localScale = Vector3.one;
            }
            else
            {
                obj.localScale = Vector3.one * 1.1f;
            }
        }
    }
}

/*
 * Draws a freehand line with a LineRenderer while the left mouse button is held. Each press
 * restarts the vertex count for a new stroke. Each frame the mouse is projected into the world at
 * the screen depth of the object's starting position, and the point is appended once it has moved
 * far enough from the last stored point.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour
{
    public Color c1 = Color.red;
    public Color c2 = Color.blue;

    private Vector3 first_pos = Vector3.zero;
    private int pointCnt;

    private LineRenderer lineRenderer;

    //记下鼠标按下去瞬间物体离相机的距离
    private Vector3 screenPoint;
    //鼠标拖拽时，由屏幕坐标转世界坐标时需添加z分量
    private Vector3 scanPos;

    void Start()
    {
        scanPos = gameObject.transform.position;

        lineRenderer = gameObject.AddComponent<LineRenderer>();

        lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
        lineRenderer.SetColors(c1, c2);
        lineRenderer.SetWidth(0.1f, 0.1f);
        lineRenderer.SetVertexCount(0);
    }

    void Update()
    {
        // On the press frame both calls run; the drag call then adds nothing, since its point
        // equals the one just stored.
        if (Input.GetMouseButtonDown(0))
        {
            OnMouseDown();
        }
        if (Input.GetMouseButton(0))
        {
            OnMouseDrag();
        }
    }

    void OnMouseDown()
    {
        //获取鼠标落下位置的空间坐标
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        //鼠标屏幕位置转换为世界坐标
        Vector3 scan_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 p = Camera.main.ScreenToWorldPoint(scan_pos);
        pointCnt = 0;

        DrawRenderLine(lineRenderer, p);

        first_pos = p;
    }

    void OnMouseDrag()
    {
        //屏幕坐标系是2D坐标系，这里手动将z分量设置为鼠标落下瞬间物体坐标z分量的值
        Vector3 scan_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 p = Camera.main.ScreenToWorldPoint(scan_pos);

        DrawRenderLine(lineRenderer, p);
    }

    void DrawRenderLine(LineRenderer line, Vector3 vect3)
    {
        // A point is added only when it differs from the last stored one by 0.1 or more in x or y:
        // from (0,0), (0.05,0.08) is skipped and (0.05,0.12) is added.
        if (Mathf.Abs(first_pos.x - vect3.x) < 0.1 && Mathf.Abs(first_pos.y - vect3.y) < 0.1)
        {
            return;
        }
        first_pos = vect3;

        line.SetVertexCount(++pointCnt);
        line.SetPosition(pointCnt - 1, vect3);
        print("new point: " + vect3 + "+" + pointCnt);
    }
}

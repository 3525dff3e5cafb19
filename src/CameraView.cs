/*
 * Each frame it draws the main camera's view area at the set distance as debug lines: it reads the
 * four view corners, recentres the camera on that area while the left mouse button is held, reads
 * the corners again and outlines them in red.
 */
using UnityEngine;

/// <summary>
/// 用于编辑器显示相机的可视区域
/// </summary>
public class CameraView : MonoBehaviour
{
    /// <summary>
    /// 与屏幕平行的视野面的距离
    /// </summary>
    public float distance;

    private Camera mCamera;
    private Transform cameraTf;

    /// <summary>
    /// 四个点 分别对应左上 右上 左下 右下
    /// </summary>
    private Vector3[] points;
    // Use this for initialization
    void Awake () {
        points = new Vector3[4];

        mCamera = Camera.main;
        cameraTf = mCamera.transform;
    }
	
	// Update is called once per frame
	void Update () {
        DrawView();
    }

    /// <summary>
    /// 绘制视野
    /// </summary>
    private void DrawView()
    {
        GameUtils.GetCameraViewPoint(ref points, mCamera, distance);
        CenterView();
        // Read again because CenterView may have moved the camera, so the outline matches this
        // frame's final position.
        GameUtils.GetCameraViewPoint(ref points, mCamera, distance);
        Debug.DrawLine(points[0], points[1], Color.red);
        Debug.DrawLine(points[1], points[3], Color.red);
        Debug.DrawLine(points[3], points[2], Color.red);
        Debug.DrawLine(points[2], points[0], Color.red);
        Debug.Log(points[0]);
        Debug.Log(points[3]);
    }

    /// <summary>
    /// 重新设置视野中心点位置
    /// </summary>
    private void CenterView()
    {
        //视野长宽
        float xLength = Mathf.Abs(points[3].x - points[0].x);
        float zLength = Mathf.Abs(points[0].z - points[3].z);

        //重置视野中心位置
        Vector3 cp;
        cp.x = points[0].x + xLength * 0.5f; 
        cp.y = 0;
        // Corner 0 is taken as the one with the larger z: for corners (-4,0,6) and (4,0,-2) both
        // lengths are 8 and the centre is (0,0,2).
        cp.z = points[0].z - zLength * 0.5f;

        //旋转视野
        if (Input.GetMouseButton(0))
        {
            cp.x += 0.1f;
            // Sets the camera CameraDistance back from the centre along its own facing, so it
            // keeps looking at that centre.
            Vector3 v = cameraTf.rotation * Vector3.back * Global.sceneCtrl.CameraDistance;
            cameraTf.position = cp + v;
        }
        Debug.DrawLine(cp, cameraTf.position, Color.green);
    }
}

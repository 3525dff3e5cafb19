/*
 * Scene helper driven by two OnGUI buttons. The first places serverCount copies of a prefab around
 * centerPos by repeatedly rotating the offset from centerPos to startPos about the X axis. The
 * second reads all Transforms under dotParent and copies their number, position and rotation to
 * the clipboard as tab-separated text. serverCount is always recomputed from intervalAngle in
 * Awake, so the value set in the inspector is replaced.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 生成服务器节点坐标
/// </summary>
public class EditorServerList : MonoBehaviour
{
    /// <summary>节点数量</summary>
    public int serverCount;
    /// <summary>节点预设</summary>
    public GameObject dotGo;
    /// <summary>中心点坐标</summary>
    public Transform centerPos;
    /// <summary>设置起始坐标</summary>
    public Transform startPos;
    /// <summary>节点父物体</summary>
    public Transform dotParent;


    /// <summary>相邻两个点之间的角度</summary>
    public float intervalAngle = 6;
    /// <summary>节点列表</summary>
    private List<Transform> serverDotList;



    void Awake()
    {
        serverDotList = new List<Transform>();
        // For example, 6 degrees gives 60 nodes, and 7 degrees gives 51 (360 / 7 = 51.4,
        // truncated).
        serverCount = (int)(360 / intervalAngle);
    }

    void OnGUI()
    {
        if (GUILayout.Button("初始化创建节点"))
        {
            InitCreateServerDot();
        }
        else if (GUILayout.Button("生成节点数据"))
        {
            GeneratePoint();
        }
    }

    /// <summary>
    /// 初始化创建节点
    /// </summary>
    private void InitCreateServerDot()
    {
        // Generation runs only while dotParent has no children, so the nodes must be deleted
        // before they can be rebuilt.
        if (dotParent.childCount > 0)
        {
            Debug.LogError("节点已存在");
            return;
        }
        // The start point's distance from the centre becomes the radius shared by every node.
        Vector3 dir = startPos.position - centerPos.position;
        float depthDis = dir.magnitude;
        dir.Normalize();
        //点与点之间角度
        for (int i = 0; i < serverCount; i++)
        {
            //根据当前角度偏移点的方向
            Quaternion yRotationQua = Quaternion.Euler(intervalAngle * i, 0, 0);
            //点的角度
            Quaternion dotQua = Quaternion.Euler(intervalAngle * i, 0, 0);
            //当前角度的方向
            Vector3 nowDir = yRotationQua * dir;
            Vector3 pos = nowDir * depthDis + centerPos.position;
            CreateDotGo(pos, dotQua, i + 1);
        }
    }


    /// <summary>
    /// 创建节点
    /// </summary>
    /// <param name="position">位置</param>
    /// <param name="index">节点的编号</param>
    private void CreateDotGo(Vector3 position, Quaternion dotQua, int index)
    {
        GameObject go = GameObject.Instantiate(dotGo);
        go.transform.localRotation = dotQua;
        go.name = "ServerDot_" + index;
        go.transform.parent = dotParent;
        go.transform.position = position;
        serverDotList.Add(go.transform);
    }

    /// <summary>
    /// 生成服务器节点坐标
    /// </summary>
    private void GeneratePoint()
    {
        // GetComponentsInChildren also returns dotParent's own Transform first, so the loop starts
        // at 1. Grandchildren are included too, except objects named ServerFlag.
        Transform[] trans = dotParent.GetComponentsInChildren<Transform>();
        Transform tran;
        StringBuilder strBuild = new StringBuilder();
        for (int i = 1, max = trans.Length; i < max; i++)
        {
            tran = trans[i];
            if (tran.name == "ServerFlag")
            {
                continue;
            }
            // Each line holds the node number, x, y and z to three decimals, and the Euler x, y
            // and z angles rounded up, separated by tabs and ending with CRLF.
            strBuild.Append(tran.name.Replace("ServerDot_", string.Empty));
            strBuild.Append("\t");
            strBuild.Append(tran.position.x.ToString("f3"));
            strBuild.Append("\t");
            strBuild.Append(tran.position.y.ToString("f3"));
            strBuild.Append("\t");
            strBuild.Append(tran.position.z.ToString("f3"));
            strBuild.Append("\t");
            strBuild.Append(Mathf.CeilToInt(tran.eulerAngles.x));
            strBuild.Append("\t");
            strBuild.Append(Mathf.CeilToInt(tran.eulerAngles.y));
            strBuild.Append("\t");
            strBuild.Append(Mathf.CeilToInt(tran.eulerAngles.z));
            strBuild.Append("\r\n");
        }
        if (strBuild.Length > 0)
        {
            Copy(strBuild.ToString());
        }
        else
        {
            GameUtils.LogError("没有数据.");
        }
        
    }

    private void Copy(string data)
    {
        // A TextEditor with all text selected is used to put the string on the system clipboard.
        TextEditor editor = new TextEditor();
        editor.text = data;
        editor.SelectAll();
        editor.Copy();
        GameUtils.Log("拷贝数据成功.");
    }

}

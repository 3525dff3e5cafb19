/*
 * An in-scene tool that wires waypoints into a graph and exports it as text to the clipboard.
 * Child objects named "Point_<id>" carry PathNode components. Releasing the mouse over two of them
 * on the Shadow layer links them both ways with the left button, or unlinks them with the right.
 * At Awake, nodeData rebuilds the links, and the GUI buttons export the point positions, a route
 * from pointList, or the link list in the same format nodeData is read in.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathEdit : MonoBehaviour
{
    private Transform mTransform;
    private Camera cameraTf;
    private List<PathNode> nodeList;
    private Transform selectNode;
    private SceneController sceneCtrl;
    /// <summary>
    /// This is the ordered route written by GeneratePath, and only active entries are written.
    /// </summary>
    public List<Transform> pointList = new List<Transform>();
    public string nodeData = string.Empty;
	
    void Awake()
    {
        this.mTransform = this.transform;
        this.cameraTf = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        this.nodeList = new List<PathNode>();
        InitNode();
        Transform main = GameObject.Find("Main").transform;
        Transform touchCollider = main.Find("TouchCollider");
        this.sceneCtrl = base.gameObject.AddComponent<SceneController>();
        this.sceneCtrl.SetCamera(Global.MainCamera, touchCollider, this.MouseEventHandler, 60, 130, LayerMask.GetMask("Touch"), 500, new Vector4(-40, 48, 95, -78));
    }

    void Update()
    {
        var isLeft = Input.GetMouseButtonUp(0);
        var isRight = Input.GetMouseButtonUp(1);
        if (isLeft || isRight)
        {
            RaycastHit hitInfo;
            if (GameUtils.GetClickInfo(cameraTf, Input.mousePosition, out hitInfo, 1000, LayerMask.GetMask("Shadow")))
            {
                if (this.selectNode == null)
                {
                    this.selectNode = hitInfo.transform;
                }
                else if (this.selectNode != hitInfo.transform)
                {
                    // isRemove is true only for a right release without a left one, so if both
                    // buttons come up in one frame the nodes are linked.
                    this.SetNode(this.selectNode, hitInfo.transform, !isLeft);
                    this.selectNode = null;
                }
            }
        }
    }

    void OnGUI()
    {
        if (GUILayout.Button("生成路点"))
        {
            GeneratePoint();
        }
        else if (GUILayout.Button("生成路径"))
        {
            GeneratePath();
        }
        else if (GUILayout.Button("生成寻路节点"))
        {
            GenerateNode();
        }
        else if (GUILayout.Button("清理路径"))
        {
            // Each node's link list is emptied before nodeList is dropped, and the clipboard is
            // overwritten with an empty string.
            this.pointList.Clear();
            for (int i = 0,l = this.nodeList.Count; i < l; i++)
            {
                this.nodeList[i].list.Clear();
            }
            this.nodeList.Clear();
            this.Copy(string.Empty);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // nodeList is created in Awake, and gizmos can draw in the editor before Awake has run.
        if (this.nodeList != null)
        {
            PathNode pn;
            for (int i = 0,l = this.nodeList.Count; i < l; i++)
            {
                pn = this.nodeList[i];
                for (int j = 0,m = pn.list.Count; j < m; j++)
                {
                    Gizmos.DrawLine(pn.transform.position, pn.list[j].transform.position);
                }
            }
        }
    }

    void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isInertia)
    {
        
    }

    /// <summary>
    /// Links stay symmetric: adding checks both lists to avoid duplicates and puts both nodes in
    /// nodeList so GenerateNode exports them. Removing leaves both nodes in nodeList.
    /// </summary>
    void SetNode(Transform p0, Transform p1, bool isRemove)
    {
        var pn0 = p0.GetComponent<PathNode>();
        var pn1 = p1.GetComponent<PathNode>();
        if (isRemove)
        {
            pn0.list.Remove(pn1);
            pn1.list.Remove(pn0);
        }
        else
        {
            if (pn0.list.IndexOf(pn1) == -1)
                pn0.list.Add(pn1);
            if (pn1.list.IndexOf(pn0) == -1)
                pn1.list.Add(pn0);
            if (this.nodeList.IndexOf(pn0) == -1)
                this.nodeList.Add(pn0);
            if (this.nodeList.IndexOf(pn1) == -1)
                this.nodeList.Add(pn1);
        }
    }

    void InitNode()
    {
        // Example: "1,2,3;2,1" links Point_1 to Point_2 and Point_3 and links Point_2 back to
        // Point_1. Each segment adds links one way only, and Point_3 joins nodeList only if it has
        // its own segment.
        if (!string.IsNullOrEmpty(this.nodeData))
        {
            string[] datas = this.nodeData.Split(';');
            string[] tempDatas;
            PathNode pn0;
            PathNode pn1;
            for (int i = 0,l = datas.Length; i < l; i++)
            {
                tempDatas = datas[i].Split(',');

                pn0 = this.mTransform.Find("Point_" + tempDatas[0]).GetComponent<PathNode>();
                this.nodeList.Add(pn0);
                for (int j = 1, m = tempDatas.Length; j < m; j++)
                {
                    pn1 = this.mTransform.Find("Point_" + tempDatas[j]).GetComponent<PathNode>();
                    pn0.list.Add(pn1);
                }
            }

        }
    }

    void GenerateNode()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        int i, l;
        PathNode data;
        for (i = 0, l = this.nodeList.Count; i < l; i++)
        {
            data = this.nodeList[i];
            int n, m;
            m = data.list.Count;
            // One segment is written per node, its id followed by its neighbour ids, and the final
            // ";" is dropped so InitNode can read the text back.
            stringBuilder.Append(data.Id);
            for (n = 0; n < m; n++)
            {
                stringBuilder.Append(",");
                stringBuilder.Append(data.list[n].Id);
            }
            stringBuilder.Append(";");
        }
        if (stringBuilder.Length > 0)
        {
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            this.Copy(stringBuilder.ToString());
        }
        else
        {
            GameUtils.LogError("没有数据.");
            
        }
    }

    void GeneratePoint()
    {
        Transform[] ts = this.transform.GetComponentsInChildren<Transform>();
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        // The loop starts at 1 because GetComponentsInChildren returns this object's own transform
        // first. Every deeper descendant is then written as a tab-separated line of id and world
        // x, y and z.
        for (int i = 1, l = ts.Length; i < l; i++)
        {
            Transform t = ts[i];
            stringBuilder.Append(t.name.Replace("Point_", string.Empty));
            stringBuilder.Append("\t");
            stringBuilder.Append(t.position.x);
            stringBuilder.Append("\t");
            stringBuilder.Append(t.position.y);
            stringBuilder.Append("\t");
            stringBuilder.Append(t.position.z);
            stringBuilder.Append("\r\n");
        }
        if (stringBuilder.Length > 0)
        {
            Copy(stringBuilder.ToString());
        }
        else
        {
            GameUtils.LogError("没有数据.");
        }
    }

    void GeneratePath()
    {
        Transform tf;
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        for (int i = 0, l = this.pointList.Count; i < l; i++)
        {
            tf = this.pointList[i];
            if (tf.gameObject.activeSelf)
            {
                stringBuilder.Append(tf.name.Replace("Point_", string.Empty));
                stringBuilder.Append(",");
            }
        }
        if (stringBuilder.Length > 0)
        {
            // Example: active Point_4 then Point_7 gives "[4,7]", because the trailing comma is
            // removed before the brackets are added.
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            stringBuilder.Insert(0, "[");
            stringBuilder.Append("]");
            Copy(stringBuilder.ToString());
        }
        else
        {
            GameUtils.LogError("没有数据.");
        }
    }

    void Copy(string data)
    {
        // Selecting and copying the text of a TextEditor puts the string on the system clipboard.
        TextEditor textEditor = new TextEditor();
        textEditor.text = data;
        textEditor.SelectAll();
        textEditor.Copy();
        GameUtils.Log("拷贝数据成功.");
    }
}

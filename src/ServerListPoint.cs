/*
 * Represents one server on the server list globe: a pooled dot under the globe's parent plus a
 * pooled name tag on the scene UI layer. The constructor places the dot from the server's point
 * config and names it serverId_N, the name that the scene's click handler parses back. SetName
 * must be called each frame to keep the tag over the dot. RefreshData relabels the tag and swaps
 * the dot for a flag when IsOwnPlayer is set, and Dispose returns every pooled piece.
 */
using UnityEngine;

public class ServerListPoint
{
    private int serverId;
    private Transform pointParent;
    private GameObject pointGo;
    private Transform pointTf;
    private GameObject flagGo;
    private Transform nameTf;
    private UILabel nameLabel;

    private ServerPointConfig pointConfig;

    public ServerListPoint(Transform pointParent,int serverId)
    {
        this.serverId = serverId;
        this.pointParent = pointParent;
        pointConfig = DatabaseManager.ServerListDatabase.GetPointConfig(serverId);

        pointGo = PoolManager.Instance.GetAtPool("ServerPoint", pointParent);
        pointGo.name = string.Format("serverId_{0}", serverId);
        pointTf = pointGo.transform;
        pointTf.localPosition = new Vector3(pointConfig.px, pointConfig.py, pointConfig.pz);

        GameObject tag = PoolManager.Instance.GetAtPool("View", "ServerPointTag");
        nameTf = tag.transform;
        nameLabel = nameTf.Find("Label").GetComponent<UILabel>();

        UIManager.Instance.AddChild(nameTf, UILayer.Scene);

        SetName();
    }

    public void SetName()
    {
        if (pointTf != null && nameTf != null)
            nameTf.position = GameUtils.World2UIPosition(pointTf.position + (new Vector3(0, 0, -0.05f)));

        if(pointGo != null)
            pointTf.forward = Global.MainCameraTF.forward;
    }

    public void RefreshData()
    {
        ServerData data = DatabaseManager.ServerListDatabase.GetServerData(serverId);
        if(data != null && !string.IsNullOrEmpty(data.kingName))
            nameLabel.text = string.Format("{0}#{1}", data.kingName, serverId);
        else
            nameLabel.text = string.Format(LanguageManager.Instance.GetLanguage("KingdomName"), serverId);

        if(data != null && data.IsOwnPlayer)
        {
            if (pointGo != null)
            {
                PoolManager.Instance.AddToPool("ServerPoint", pointGo);
                pointGo = null;
                pointTf = null;
            }

            // The flag is created only once. Red is used when this is myServerId and blue for any
            // other server with IsOwnPlayer set.
            if(flagGo == null)
            {
                flagGo = PoolManager.Instance.GetAtPool((serverId == DatabaseManager.ServerListDatabase.myServerId) ? "ServerFlag_Red" : "ServerFlag_Blue", pointParent);
                flagGo.name = string.Format("serverId_{0}", serverId);
                pointTf = flagGo.transform;
                pointTf.localPosition = new Vector3(pointConfig.px,pointConfig.py,pointConfig.pz);
                pointTf.localRotation = Quaternion.Euler(pointConfig.rx,pointConfig.ry,pointConfig.rz);
            }
        }
    }

    public void Dispose()
    {
        if(pointGo != null)
        {
            PoolManager.Instance.AddToPool("ServerPoint", pointGo);
            pointGo = null;
        }

        if(flagGo != null)
        {
            PoolManager.Instance.AddToPool((serverId == DatabaseManager.ServerListDatabase.myServerId) ? "ServerFlag_Red" : "ServerFlag_Blue", flagGo);
            flagGo = null;
        }

        if(nameTf != null)
        {
            UIManager.Instance.RemoveChild(nameTf);
            PoolManager.Instance.AddToPool("ServerPointTag", nameTf.gameObject);
            nameTf = null;
        }

        pointTf = null;
        pointParent = null;
        pointConfig = null;
    }
}

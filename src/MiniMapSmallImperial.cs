/*
 * Places four labelled markers for the wonder regions on the mini map and keeps them pinned to
 * their icons. The constructor positions five icon children of the container, creates a pooled UI
 * view for icons 1 to 4 keyed by the last digit of the wonder id, then syncs once. Update must run
 * each frame to reproject the views to the icons and match the scene zoom. SetState rewrites the
 * occupier labels from server data, and Dispose destroys the views.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;

public class MiniMapSmallImperial
{
    private Transform container;
    /// <summary>
    /// Keyed 1 to 4 by wonder id modulo 10, so key i pairs with smallIconList[i]; Update and
    /// Dispose index it 1..Count and would throw if the keys were not contiguous from 1.
    /// </summary>
    private Dictionary<int, Transform> smallUIList;//key1到4
    private List<Transform> smallIconList;

    public MiniMapSmallImperial( Transform container)
    { 
        this.container = container;
        smallIconList = new List<Transform>();
        smallUIList = new Dictionary<int, Transform>();
        InitPos();
        Update();
    }
    public void Update()
    {
        Transform uiTf;
        Vector3 scale = Vector3.one * (Global.sceneCtrl.GetScale());
        int smallUIListNum = smallUIList.Count;
        for (int i = 1; i <= smallUIListNum; i++)
        {
            uiTf = smallUIList[i];
            uiTf.position = GameUtils.World2UIPosition(smallIconList[i].position);
            uiTf.localScale = scale;
        }
    }
    public void SetState(List<SmimOccupyDTO> data)
    {
        foreach (var pair in smallUIList)
        {
            UILabel label = pair.Value.transform.Find("OccupyLabel").GetComponent<UILabel>();
            foreach (SmimOccupyDTO dto in data)
            {
                // The last digit of the id picks the view, e.g. "1620003" gives 3. Null or empty
                // ids are skipped, a non-numeric id makes int.Parse throw, and when several
                // entries match, the last one wins. Views with no match keep their earlier text.
                if (! string.IsNullOrEmpty( dto.wonderId) &&int.Parse( dto.wonderId) % 10 == pair.Key)
                {
                    label.text = string.Format(LanguageManager.Instance.GetLanguage("BeOccupy"), "[" + dto.allianceName + "]" + dto.playerName);
                }
            }

        }
    }
    public void Dispose()
    {
        
        if (smallUIList != null)
        {
            int smallUIListNum = smallUIList.Count;
            for (int i = 1; i < smallUIListNum + 1; i++)
            {
                UnityEngine.Object.DestroyImmediate(smallUIList[i].gameObject);
            }
            smallUIList.Clear();
            smallUIList = null;
        }

        if (smallIconList != null)
        {
            smallIconList.Clear();
            smallIconList = null;
        }
        container = null;
    }
    private void InitPos()
    {
        int wonderId = 1620000;
        Transform child;
        // Runs for SmallIcon0 to SmallIcon4. Only icons 1 to 4 are moved, to the grid positions of
        // wonder ids 1620001 to 1620004; icon 0 keeps its layout position and only gets the fixed
        // height.
        for (int i = 0; i <=4 ; i++)
        {
            child = container.Find("SmallIcon" +i);

            Vector3 pos = child.localPosition;
            
            if (i > 0)
            {
                wonderId++;
                int x, y;
                int serverPos = DatabaseManager.MapDatabase.GetMiniMapPos(wonderId);
                MapUtils.V2P(serverPos, out x, out y);
                MapUtils.MiniMapGridToWorld(x, y, out pos.x, out pos.z);
            }
            pos.y = 0.025f;
            child.localPosition = pos;

            if (i > 0)
            {
                AddResRegion(wonderId);
            }

            smallIconList.Add(child);
        }
    }
    private void AddResRegion(int wonderId)
    {
        GameObject go = PoolManager.Instance.GetAtPool("View", "MiniMapSmallImperial");
        Transform tf = go.transform;

        UILabel label_name = tf.Find("NameLabel").GetComponent<UILabel>();
        UILabel label_lock = tf.Find("OccupyLabel").GetComponent<UILabel>();

        WonderConfig config = DatabaseManager.MapDatabase.GetWonderConfig(wonderId);
        label_name.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
        // The occupy label starts with the name of the first hero id in the comma-separated npc1
        // list, until SetState replaces it with an alliance and player.
        string[] npcArray = config.npc1.Split(',');
        HeroConfig hconfig = BattleConfigStore.Instance.GetHeroConfig(int.Parse(npcArray[0]));
        label_lock.text = string.Format(LanguageManager.Instance.GetLanguage("BeOccupy"), LanguageManager.Instance.GetLanguage(hconfig.name));

        UIManager.Instance.AddChild(tf, UILayer.Scene);
        smallUIList.Add(wonderId%10, tf);
    }
}

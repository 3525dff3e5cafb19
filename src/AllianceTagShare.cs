/*
 * Stores one map tag per object id and tells the map which grid cell to redraw whenever a tag is
 * added or removed. SetTagDic replaces any tag already held for the same object and sends
 * MapAllianceTagRefresh with the cell value from MapUtils.P2V. The lookups return an empty string
 * or -1 when the object has no tag.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class MapTagData {
    public long objId;
    public int type;
    public string str;
    public int posX;
    public int posY;
    public int gridV;
	
    public MapTagData() {

    }
	
    public void SetData(int type, long objId, string str, int posX, int posY) {
        this.objId = objId;
        this.type = type;
        this.str = str;
        this.posX = posX;
        this.posY = posY;
        // gridV is computed once here, so the refresh messages always use the position given at
        // SetData time.
        this.gridV = MapUtils.P2V(posX, posY);
    }

    public bool ContainType(int type) {
        if (this.type == type) {
            return true;
        }
        return false;
    }
}
public static class AllianceTagShare {
    
    public static Dictionary<long, MapTagData> MapTagDic;
    
    static AllianceTagShare() {
        MapTagDic = new Dictionary<long, MapTagData>();
        
    }

    /// <summary>
    /// When the player is not in an alliance, every stored tag is dropped first, so any lookup made
    /// after leaving an alliance returns false.
    /// </summary>
    [NoToLua]
    public static bool HaveAllianceTag(long obJid) {

        if (!DatabaseManager.PlayerDatabase.IsJoinAlliance()) {
            MapTagDic.Clear();
        }
        if (MapTagDic.ContainsKey(obJid)) {
            return true;
        }
        return false;
    }

    public static void SetTagDic(int type, long objId, string str, int posX, int posY) {
        MapTagData data = new MapTagData();
        data.SetData(type, objId, str, posX, posY);
        MapTagDic[objId] = data;
        Message.Instance.Send(MsgCMD.MapAllianceTagRefresh, data.gridV);
    }

    public static void RemoveTagDic(int type) {
        // Only the first tag of the given type is removed. Returning right away also means the
        // foreach never continues over a dictionary that was just changed.
        foreach (var item in MapTagDic) {
            if (item.Value.ContainType(type)) {
                MapTagDic.Remove(item.Key);
                Message.Instance.Send(MsgCMD.MapAllianceTagRefresh, item.Value.gridV);
                return;
            }
        }
    }

    public static string GetDecForObjId(long objId) {
        if (MapTagDic.ContainsKey(objId)) {
            return MapTagDic[objId].str; 
        }
        return string.Empty;
    }

    public static int GetTypeForObjId(long objId) {
        if (MapTagDic.ContainsKey(objId)) {
            return MapTagDic[objId].type;
        }
        // Callers read -1 as "no tag".
        return -1;
    }
}

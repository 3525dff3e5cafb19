/*
 * Holds one entry of the tab-separated Resource.txt manifest. Init reads the ten columns in order,
 * and DataToString writes them back in the same order with the isPack column fixed at 0, so a
 * re-read entry has isPack false.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
public class ResourceConfig
{
    public string id;
    public string path;
    public string extension;
    public ResourceType resType;
    public int priority;
    public int size;
    public string hash; 
    public bool isPack;
    public bool isRemove;
    public string version = string.Empty;
    public LoadPathType pathType;
    public bool isSave;
    public byte errorNum;
    public object data;

    public ResourceConfig()
    {
    }

    public void Init(string[] datas)
    {
        id = datas[0];
        path = datas[1];
        extension = datas[2];
        // resType is stored as its byte value, matching the byte cast in DataToString.
        resType = (ResourceType)byte.Parse(datas[3]);
        priority = int.Parse(datas[4]);
        size = int.Parse(datas[5]);
        hash = datas[6];
        isPack = datas[7] == "1";
        isRemove = datas[8] == "1";
        version = datas[9];
    }
    public object GetObject(string id)
    {
        if (data != null)
        {
            // Only a Dictionary<string, Object> in data is searched; any other type or a missing
            // id gives null.
            Dictionary<string, Object> objsDic = data as Dictionary<string, Object>;
            if (objsDic != null)
            {
                Object resultObj;
                objsDic.TryGetValue(id, out resultObj);
                return resultObj;
            }
        }
        return null;
    }
    public string fullId
    {
        get { return id + extension; }
    }
    /// <summary>
    /// File path relative to the storage roots; path GameRes/, id hero and extension .ab give
    /// GameRes/hero.ab.
    /// </summary>
    public string resPath
    {
        get { return path + id + extension; }
    }

    public string DataToString()
    {
        StringBuilder sb = GameUtils.StrBuilder
            .Append(id).Append("\t")
            .Append(path).Append("\t")
            .Append(extension).Append("\t")
            .Append((byte)resType).Append("\t")
            .Append(priority).Append("\t")
            .Append(size).Append("\t")
            .Append(hash).Append("\t")
            .Append("0").Append("\t")
            .Append(isRemove ? "1" : "0").Append("\t")
            .Append(version);
        return sb.ToString();
    }
}

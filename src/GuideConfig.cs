/*
 * Fills one guide step from fourteen columns in order, storing frontId and nextId as integer ids
 * alongside its own id.
 */
using UnityEngine;

[Config("id")]
public class GuideConfig : IConfig {
    public int id { get; private set; }
    public int frontId;
    public int nextId;
    public int type;
    public string role;
    public bool roleIsLeft;
    public int dialogAnimStep;
    public string msg;
    public int scene;
    public int groupId;
    public int buildingId;
    public int direction;
    public int distance;
    public bool sceneOperate;
    public void Init(string[] datas) {
        int i = 0;
        // frontId is column 0 and id is column 1, unlike most tables here, where the key comes
        // first.
        frontId = int.Parse(datas[i++]);
        id = int.Parse(datas[i++]);
        nextId = int.Parse(datas[i++]);
        type = int.Parse(datas[i++]);
        role = datas[i++];
        // Only 1 counts as true for roleIsLeft and sceneOperate; any other number reads as false.
        roleIsLeft = int.Parse(datas[i++]) == 1;
        dialogAnimStep = int.Parse(datas[i++]);
        msg = datas[i++];
        scene = int.Parse(datas[i++]);
        groupId = int.Parse(datas[i++]);
        buildingId = int.Parse(datas[i++]);
        direction = int.Parse(datas[i++]);
        distance = int.Parse(datas[i++]);
        sceneOperate = int.Parse(datas[i++]) == 1;
    }
}

/*
 * Queues tip strings and shows them one at a time. MessageTips shows the next queued string and
 * passes itself as the callback, so tips follow each other until the queue is empty.
 */
using System.Collections.Generic;


/// <summary>
/// 文字浮动提示类
/// </summary>
public class TextTipsDatabase
{
    Queue<string> msgStrs = new Queue<string>();
    public TextTipsDatabase()
    {
    }

    private void CheckCastleUpgrade(BuildingConfig config)
    {
        if (config.buildingType == 1010100)
        {
            DatabaseManager.BuildingDatabase.isBuildingUnlock = true;
        }
    }

    public void MessageTips()
    {
        // An empty queue does nothing, which stops the callback chain.
        if (msgStrs.Count > 0)
        {
            string msgStr = msgStrs.Dequeue();
            UIHelper.TipCallback(msgStr, false, 260, MessageTips);
        }
    }

}

/*
 * Finds a path with the fewest hops between two nodes of a graph held as BFSEntity objects keyed
 * by id. Get first spreads hop counts outward from the start node through FindNum. It then walks
 * back from the end node through FindNode, taking a neighbour one hop closer at each step, and
 * Reset restores every count so the next query starts clean. The num field on each entity is the
 * state these passes share.
 */
using System.Collections.Generic;

public class BFS
{
    /// <summary>
    /// Neighbour ids in BFSEntity.nodes are resolved through this lookup, so every neighbour id
    /// must have been added or the lookup throws.
    /// </summary>
    Dictionary<int, BFSEntity> nodeDic;
    List<BFSEntity> nodeList;
    List<BFSEntity> list;
    BFSEntity beginNode;
    BFSEntity endNode;
    public BFS()
    {
        this.nodeDic = new Dictionary<int, BFSEntity>();
        this.nodeList = new List<BFSEntity>();
        this.list = new List<BFSEntity>();
    }

    /// <summary>
    /// Duplicate ids are ignored, so the first entity added for an id wins.
    /// </summary>
    public void Add(BFSEntity value)
    {
        if (!this.nodeDic.ContainsKey(value.id))
        {
            this.nodeDic.Add(value.id, value);
            this.nodeList.Add(value);
        }
    }

    public List<int> Get(int beginId, int endId)
    {
        this.beginNode = this.nodeDic[beginId];
        this.beginNode.num = 0;
        this.endNode = this.nodeDic[endId];
        this.list.Add(this.beginNode);
        this.FindNum();
        this.list.Clear();
        this.list.Add(this.endNode);
        // Example: with edges 1-2, 2-3 and 1-3, Get(1, 3) gives node 3 a count of 1, the walk back
        // finds node 1 at count 0, and the result is [1, 3]. An unreachable end keeps
        // int.MaxValue, no neighbour matches, and the result is just [endId].
        this.FindNode(this.endNode);
        List<int> datas = new List<int>();
        for (int i = 0, l = this.list.Count; i < l; i++)
        {
            datas.Add(this.list[i].id);
        }
        this.Reset();
        return datas;
    }

    private void Reset()
    {
        this.beginNode = null;
        this.endNode = null;
        this.list.Clear();
        for (int i = 0,l = this.nodeList.Count; i < l; i++)
        {
            this.nodeList[i].num = int.MaxValue;
        }
    }

    private void FindNum()
    {
        if (this.list.Count > 0)
        {
            var nd = this.list[0];
            this.list.RemoveAt(0);
            BFSEntity tempData;
            // Nodes are taken from the front and inserted at the front, and a count is lowered
            // whenever a shorter route appears, so counts keep improving until the list empties;
            // the end node is never expanded.
            var num = nd.num + 1;
            for (int i = 0,l = nd.nodes.Count; i < l; i++)
            {
                tempData = this.nodeDic[nd.nodes[i]];
                if (tempData != this.beginNode && tempData.num > num)
                {
                    tempData.num = num;
                    if (tempData != this.endNode && this.list.IndexOf(tempData) == -1)
                    {
                        this.list.Insert(0, tempData);
                    }
                }
            }
            this.FindNum();
        }
    }

    private void FindNode(BFSEntity data)
    {
        BFSEntity tempData;
        var n = data.num - 1;
        for (int i = 0,l = data.nodes.Count; i < l; i++)
        {
            tempData = this.nodeDic[data.nodes[i]];
            if (tempData.num == n)
            {
                this.list.Insert(0, tempData);
                this.FindNode(tempData);
                break;
            }
        }
    }

    public void Dispose()
    {
        this.beginNode = null;
        this.endNode = null;
        if (this.list != null)
        {
            this.list.Clear();
            this.list = null;
        }
        if (this.nodeList != null)
        {
            this.nodeList.Clear();
            this.nodeList = null;
        }
        if (this.nodeDic != null)
        {
            this.nodeDic.Clear();
            this.nodeDic = null;
        }
    }
}

public class BFSEntity
{
    public int id;
    public List<int> nodes;
    public int num = int.MaxValue;
    public BFSEntity()
    {
        this.nodes = new List<int>();
    }
}

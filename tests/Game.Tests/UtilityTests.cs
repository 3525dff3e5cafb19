using System.Collections.Generic;
using Xunit;

public class UtilityTests
{
	static BFSEntity Node(int id, params int[] links)
	{
		var n = new BFSEntity { id = id, num = int.MaxValue }; // as CastleArmyMgr builds its nodes
		n.nodes.AddRange(links);
		return n;
	}

	[Fact]
	public void BfsFindsTheShortestRouteAndCanBeAskedAgain()
	{
		// 1-2-3-4 in a line with a shortcut 1-5-4; links run both ways as the castle's road graph does.
		var bfs = new BFS();
		bfs.Add(Node(1, 2, 5)); bfs.Add(Node(2, 1, 3)); bfs.Add(Node(3, 2, 4));
		bfs.Add(Node(4, 3, 5)); bfs.Add(Node(5, 1, 4));
		Assert.Equal(new List<int> { 1, 5, 4 }, bfs.Get(1, 4));
		Assert.Equal(new List<int> { 2, 3 }, bfs.Get(2, 3));
		Assert.Equal(new List<int> { 3 }, bfs.Get(3, 3));
	}

	[Fact]
	public void EmojiIsFoundOutsideTheBasicPlaneAndInSymbolRanges()
	{
		Assert.False(EmojiUtils.HasEmoji("Knight 42 王"));
		Assert.True(EmojiUtils.HasEmoji("go \U0001F600"));
		Assert.True(EmojiUtils.HasEmoji("sun \u2600"));
	}
}

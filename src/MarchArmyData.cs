/*
 * Holds the formations chosen for a march and its target cell; Clear empties both for reuse.
 */
using System.Collections.Generic;

/// <summary>出征部队的编队数据(行军前选中的部队)</summary>
public class MarchArmyData
{
	public List<slg.protocol.FormationDTO> formations = new List<slg.protocol.FormationDTO>();
	public int posX;
	public int posY;

	public MarchArmyData()
	{
	}

	public void Clear()
	{
		formations.Clear();
		posX = 0;
		posY = 0;
	}
}

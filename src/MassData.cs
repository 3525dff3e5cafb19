/*
 * Groups a mass march's id, its own march and the marches that joined it.
 */
using System.Collections.Generic;
using slg.protocol;

/// <summary>集结数据：集结的行军与加入的部队</summary>
public class MassData
{
	public long marchId;
	public MarchData march;
	public List<MarchData> joinList = new List<MarchData>();
}

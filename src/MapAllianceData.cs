/*
 * Holds one alliance-building cell decoded from MapAllianceBuildDTO. SetData copies the fields,
 * looks up the config by type and level, and derives res and buildState from that config. Clear
 * drops only the config-derived and sound state before reuse; the numeric fields keep their values
 * until the next SetData overwrites them.
 */
using slg.protocol;

/// <summary>地图上的联盟建筑数据</summary>
public class MapAllianceData
{
	public int type;
	public int level;
	public int availableLv;
	public long allianceId;
	public int flagId;
	public int buildState;
	public int stationType;
	public int volumeNow;
	public int hpNow;
	public int beginTime;
	public int endTime;
	public int nuclearSiloState;
	public int nuclearSiloStartTime;
	public int nuclearSiloEndTime;
	public string res = string.Empty;
	public bool beenSound;
	public AllianceBuildingConfig config;

	public void SetData(MapAllianceBuildDTO data)
	{
		type = data.buildType;
		level = data.level;
		// Comes from effectLevel; MapDatabase grants territory only while this is above 0.
		availableLv = data.effectLevel;
		allianceId = data.allianceId;
		flagId = data.flagId;
		stationType = data.stationType;
		volumeNow = data.volumeNow;
		hpNow = data.hpNow;
		beginTime = data.beginTime;
		endTime = data.endTime;
		nuclearSiloState = data.siloState;
		nuclearSiloStartTime = data.siloStartTime;
		nuclearSiloEndTime = data.siloEndTime;
		config = AllianceBuildShare.GetAlliBuildConfig(type, level);
		res = config != null ? config.res : string.Empty;
		// When the config is missing, a max HP of 0 is passed to GetBuildState.
		buildState = AllianceBuildShare.GetBuildState(level, hpNow, config != null ? config.hpMax : 0, availableLv, stationType);
	}

	public void Clear()
	{
		config = null;
		beenSound = false;
		res = string.Empty;
	}
}

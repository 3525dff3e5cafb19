/*
 * Defines the parsers for several spreadsheet-style config rows and the client-side data holders
 * that screens fill from server messages and read back for display. Each config class gets one
 * string array per row in its Init method and fills its fields by column position, so column order
 * is the contract. The data holders follow a construct-then-set pattern, where a constructor or
 * SetData/Init* call copies the message fields and derives totals, states and row heights. Several
 * of them read the current player and server time from DatabaseManager while they are being
 * filled. Lists handed to these objects are stored by reference, not copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FixedMath;
using Dragon;

namespace Dragon
{
/// <summary>
/// The Config attribute's argument matches the name of the property that Init fills from column 0.
/// </summary>
[Config("armyType")]
public class ArmyAgeConfig : IConfig {

	#region
	public int armyType { get; private set; }
	
	#endregion

	#region
	public string typeName;
	public string typeIcon;
	public string[] iconAges;
	public string[] nameAges;
	public string[] descAges;
	#endregion 

	/// <summary>
	/// Needs at least 21 columns: id, name and icon, then three runs of six values. Each per-age
	/// array has length 7 with slot 0 left empty, so age n sits at index n. For age n, the icon
	/// comes from datas[2 + n], the name from datas[8 + n] and the description from datas[14 + n].
	/// For example, age 3 reads columns 5, 11 and 17.
	/// </summary>
	public void Init(string[] datas) {

		// The arrays are rebuilt on every call, so calling Init again replaces the arrays rather
		// than editing earlier ones.
		iconAges = new string[7];
		iconAges [0] = string.Empty;
		nameAges = new string[7];
		nameAges [0] = string.Empty;
		descAges = new string[7];	
		descAges [0] = string.Empty;
			
		// int.Parse throws on a blank or non-numeric id, so a bad row fails here before any text
		// column is read.
		armyType = int.Parse(datas[0]);
		typeName = datas[1];
		typeIcon = datas[2];
		
		iconAges [1] = datas [3];
		iconAges [2] = datas [4];
		iconAges [3] = datas [5];
		iconAges [4] = datas [6];
		iconAges [5] = datas [7];
		iconAges [6] = datas [8];
		
		nameAges [1] = datas [9];
		nameAges [2] = datas [10];
		nameAges [3] = datas [11];
		nameAges [4] = datas [12];
		nameAges [5] = datas [13];
		nameAges [6] = datas [14];
		
		descAges [1] = datas [15];
		descAges [2] = datas [16];
		descAges [3] = datas [17];
		descAges [4] = datas [18];
		descAges [5] = datas [19];
		descAges [6] = datas [20];
	}
}
}


namespace Dragon{
	/// <summary>
	/// Plain holder with no Init method; its fields are only whatever a caller assigns.
	/// </summary>
	public class LowProfileConfig{
		public int id;
		public string phone;
		public int defaultQuality;
	}
}

namespace Dragon {
[Config("id")]
public class MonsterTroopConfig : IConfig {

	#region IConfig implement

	public int id { get; private set; }

	#endregion
		
	public int armyID;
	public int level;
	public int num;
	public int unlock;
	public int nextLevel;
	public float restore;
	public float hurt;
	public string name;
	public string desc;
	public string icon;
	public string res;
	public int[][] firstKillReward;
	public int[][] reward;
	public int type;

	/// <summary>
	/// Columns 0 to 13 are required and column 14 is optional. A 14-column row leaves type at 0,
	/// and a row with 15 or more columns parses column 14.
	/// </summary>
	public void Init(string[] datas) {
		id = int.Parse(datas[0]);
		armyID = int.Parse(datas[1]);
		level = int.Parse(datas[2]);
		num = int.Parse(datas[3]);
		unlock = int.Parse(datas[4]);
		nextLevel = int.Parse(datas[5]);
		// Both columns go through int.Parse before being widened to float, so the sheet must hold
		// whole numbers here; "1.5" would throw.
		restore = int.Parse(datas[6]);
		hurt = int.Parse(datas[7]);
		name = datas[8];
		desc = datas[9];
		icon = datas[10];
		res = datas[11];
		// The arrays are passed by ref so the helper can assign them, and
		// ConfigManager.Comma_Semicolon supplies the separators it splits on.
		ShareUtils.String2Ints(datas[12], ConfigManager.Comma_Semicolon, ref firstKillReward);
		ShareUtils.String2Ints(datas[13], ConfigManager.Comma_Semicolon, ref reward);
		if(datas.Length > 14){
			type = int.Parse(datas[14]);
		}else{
			type = 0;
		}
	}
}
}

namespace Dragon {
	[Config("armyType")]
	public class NpcArmyConfig : IConfig {
		#region IConfig implement

		public int armyType;
		public int level;
		public Fix32 hp;
		public Fix32 damage; 
		public Fix32 speed; 		
		public int atk; 		
		public int skill;		
		public int maxNum; 		
		public int formation; 		
		public string name;		
		public string desc; 		
		public string icon; 		
		public string res; 		
		public Fix32 muzzleHeight;
		public bool isfly;
		public int row;
		public Fix32 radius;
		#endregion

		/// <summary>
		/// A row needs 17 columns. The numeric stats are read as integers and converted to Fix32,
		/// so gameplay math on them stays in fixed point instead of float.
		/// </summary>
		public void Init (string[] datas)
		{
			armyType = int.Parse (datas [0]);
			level = int.Parse (datas [1]);
			hp = int.Parse (datas [2]);
			damage = int.Parse (datas [3]);
			speed = int.Parse (datas [4]);
			atk = int.Parse (datas [5]);
			skill = int.Parse (datas [6]);
			maxNum = int.Parse (datas [7]);
			formation = int.Parse (datas [8]);
			name = datas [9];
			desc = datas [10];
			icon = datas [11];
			res = datas [12];
			// The integer is divided in fixed point, so the sheet stores thousandths: 1500 becomes
			// 1.5 and 250 becomes 0.25.
			muzzleHeight = int.Parse (datas [13]) / (Fix32)1000;
			// Any non-zero integer counts as flying, so 2 or -1 also give true.
			isfly = int.Parse (datas [14]) == 0 ? false : true;
			row = int.Parse (datas [15]);
			// The string is converted by the explicit string-to-Fix32 cast from FixedMath, unlike
			// the other numeric columns, which go through int.Parse.
			radius = (Fix32)datas [16];
		}
	}
}

namespace Dragon
{
    [Config("id")]
    public class NpcBossConfig : IConfig
    {

        public int id { get; private set; }
        public int level;
        public int progress;
        public string reward;
        public int troop;
        public int restore;
        public int hurt;
        public string name;
        public string desc;
        public string icon;
        public string res;
        public string next;
        public string monster;

        /// <summary>
        /// Reads 13 columns in order through a running index, so inserting a column means shifting
        /// only the lines after it. The last read does not advance the index because nothing
        /// follows.
        /// </summary>
        public void Init(string[] datas)
        {
            int index = 0;
            id = int.Parse(datas[index++]);
            level = int.Parse(datas[index++]);
            progress = int.Parse(datas[index++]);
            reward = datas[index++];  //这个是item配置表 的id
            // restore and hurt are parsed as integers here.
            troop = int.Parse(datas[index++]);
            restore = int.Parse(datas[index++]);
            hurt = int.Parse(datas[index++]);
            name = datas[index++];
            desc = datas[index++];
            icon = datas[index++];
            res = datas[index++];
            next = datas[index++];
            monster = datas[index];
        }
    }
}

namespace Dragon {
	[Config("id")]
	public class VipConfig : IConfig
	{
		#region IConfig implement
		
		public int id {get; private set;}

		#endregion 
		public int point;
		public int teamAdd;
		public int buildingAdd;
		public float outputAdd;
		public float collectAdd;
		public float pveSpeedAdd;
		public float speedAdd;
		public float hpAdd;
		public float atkAdd;

		/// <summary>
		/// A row needs at least 10 columns. The four bonuses read as int must be whole numbers; the
		/// rest go through float.Parse with the invariant culture.
		/// </summary>
		public void Init(string[] datas)
		{
			id = int.Parse(datas[0]);
			point = int.Parse(datas[1]);
			teamAdd = int.Parse(datas[2]);
			buildingAdd = int.Parse(datas[3]);
			outputAdd = float.Parse(datas[4], System.Globalization.CultureInfo.InvariantCulture);
			collectAdd = float.Parse(datas[5], System.Globalization.CultureInfo.InvariantCulture);
			pveSpeedAdd = float.Parse(datas[6], System.Globalization.CultureInfo.InvariantCulture);
			speedAdd = float.Parse(datas[7], System.Globalization.CultureInfo.InvariantCulture);
			hpAdd = float.Parse(datas[8], System.Globalization.CultureInfo.InvariantCulture);
			atkAdd = float.Parse(datas[9], System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

/// <summary>
/// Holds one dictionary field that nothing shown assigns, and an empty constructor.
/// </summary>
public class SkillReleaseMgr {

	Dictionary<int, int> skill_heroDict;

	public SkillReleaseMgr() {
	}
}

namespace Dragon
{
    public class AllianceBuildData
    {

        public string id;
        public byte[] sBuildKey;

        public AllianceBuildingConfig config;
        public int type;
        public int posX;
        public int posY;

        public bool isDestory;

        public AllianceBuildData(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Copies position and key from the server list entry and the type from the config, so cfg
        /// must be non-null or reading buildingType throws.
        /// </summary>
        public void SetData(AllianceBuildList build, AllianceBuildingConfig cfg)
        {
            config = cfg;
            posX = build.iX;
            posY = build.iY;
            sBuildKey = build.sBuildKey;
            type = cfg.buildingType;
            // A negative coordinate on either axis marks the building as destroyed. For example,
            // (-1, 5) gives true, while (0, 0) is a valid position and gives false.
            if (posX < 0 || posY < 0)
            {
                isDestory = true;
            }
            else
            {
                isDestory = false;
            }
        }
    }
}

namespace Dragon
{
    public class AlliBuildArmyInfo
    {
        #region 军队信息
        /// <summary>
        /// 滚动时用于展开和关闭的索引
        /// </summary>
        public int scrollIndex;
        /// <summary>
        /// 玩家信息
        /// </summary>
        public MarchUser user;
        /// <summary>
        /// 军队总和
        /// </summary>
        public int armyCount;
        /// <summary>
        /// 是否为队长
        /// </summary>
        public bool isLeader;
        /// <summary>
        /// 是否是建筑发起者
        /// </summary>
        public bool isSelfBuild;
        /// <summary>
        /// 是否是主角
        /// </summary>
        public bool isMe;
        /// <summary>
        /// 是否完成集结
        /// </summary>
        public int iIsHave;
        /// <summary>
        /// 希望增加的高度
        /// </summary>
        public int addHeight;
        /// <summary>
        /// 所属建筑的key
        /// </summary>
        public byte[] sBuildKey;
        /// <summary>
        /// 状态
        /// </summary>
        public String state;
        #endregion
        #region 中转数据
        public ConstructionType type;
        public int posX;
        public int posY;
        #endregion
        /// <summary>
        /// Neither constructor assigns this field, so it stays 100 unless a caller changes it.
        /// </summary>
        public int height = 100;
        /// <summary>
        /// Used for a member row. armyCount is the sum of armyNum over the user's soldiers, which
        /// starts at 0 and stays 0 for an empty soldier list. user and user.soldier must be
        /// non-null.
        /// </summary>
        public AlliBuildArmyInfo(MarchUser user, String state, bool isLeader, bool isSelfBuild, 
            int iIsHave, byte[] sBuildKey, int scrollIndex)
        {
            this.user = user;
            List<BattleSoldier> soldierList = user.soldier;
            for (int i = 0; i < soldierList.Count; i++)
            {
                armyCount += soldierList[i].armyNum;
            }

            this.scrollIndex = scrollIndex;
            this.isLeader = isLeader;
            this.isSelfBuild = isSelfBuild;
            this.iIsHave = iIsHave;
            this.sBuildKey = sBuildKey;
            this.state = state;
            // Compares against the local player's pid, so the result depends on PlayerDatabase
            // being loaded before rows are built.
            isMe = user.uid == DatabaseManager.PlayerDatabase.Player.pid;
            // Gives the taller 260 to the local player's own row, or to the leader of a
            // self-started build whose iIsHave is 1. For example, a leader with isSelfBuild true
            // and iIsHave 0 gets 190. Every other row also gets 190.
            if (isMe == true || (isLeader == true && isSelfBuild == true && iIsHave == 1))
            {
                addHeight = 260;
            }
            else
            {
                addHeight = 190;
            }
        }

        /// <summary>
        /// Builds a row without a user, so user stays null, armyCount stays 0, isMe stays false and
        /// addHeight stays 0. type and position default to Constructing at (0, 0).
        /// </summary>
        public AlliBuildArmyInfo(bool isSelfBuild, int iIsHave,int scrollIndex, ConstructionType type = ConstructionType.Constructing, int posX = 0, int posY = 0)
        {
            this.isSelfBuild = isSelfBuild;
            this.iIsHave = iIsHave;
            this.scrollIndex = scrollIndex;
            this.type = type;
            this.posX = posX;
            this.posY = posY;
        }
    }
}

namespace Dragon
{
    public class AllianceBuildDesData
    {
        public AllianceBuildingConfig buildCfg;
        public string gfullname;
        public int allianceID;
        public byte[] sBuildKey;
        public int armyNum;


        public int beginHp;
        public int maxHp;
        public float speed;
        public int currentVolume;
        public int limitVolume;
        public int iIsHave;
        public eAlliBuildState state;
        public int beginTime;
        public int endTime;

        public MarchUser captainUser;
        public List<MarchUser> userList;

        public AllianceBuildDesData()
        {
            
        }

        /// <summary>
        /// Returns false and stops early when the build id has no config. In that case the name and
        /// key are already overwritten, but the rest keeps its cleared or earlier values.
        /// </summary>
        public bool SetData(AllianceBuildInfoAck body)
        {
			// Resets armyNum and captainUser first. SetMarchInfo adds to armyNum and only picks a
			// captain while captainUser is null, so skipping this would stack totals across calls.
			Clear();
			allianceID = 0;
            gfullname = body.sAllianceName;
            sBuildKey = body.sBuildKey;
            buildCfg = DatabaseManager.AllianceBuildDatabase.GetBuildConfigById(body.iBuildID);
            if (buildCfg == null)
            {
                return false;
            }
            iIsHave = body.iIsHave;
            currentVolume = body.iVolumeNow;
            limitVolume = body.iVolumelimit;
            maxHp = DatabaseManager.AllianceBuildDatabase.GetMaxHp(body.iBuildID, body.iBuildStatus);
            endTime = body.iEndTime;
            beginHp = body.iHpNow;
            beginTime = body.iBeginTime;
            // The state is computed before speed because the formula for speed depends on whether
            // the building is being destroyed.
            state = DatabaseManager.AllianceBuildDatabase.GetBuildState(iIsHave, body.iBuildStatus, body.iEndTime, body.iIsRange, body.iHpNow, maxHp);
            if (state == eAlliBuildState.Destroying)
            {
                // Destroying means losing the current HP over the interval. For example, hpNow 600
                // from time 100 to 400 gives 600 / 300 = 2 HP per time unit.
                speed = body.iHpNow / (float)(endTime - body.iBeginTime);
            }
            else
            {
                // Otherwise speed is the HP still missing over the interval. For example, maxHp
                // 1000, hpNow 400 and a span of 300 give 2. The divisor is float, so equal begin
                // and end times give infinity, or NaN when the numerator is also 0, instead of
                // throwing.
                speed = (maxHp - body.iHpNow) / (float)(endTime - body.iBeginTime);
            }
            // With iIsHave 0, userList stays null after Clear and no march data is read.
            if (iIsHave != 0)
            {
                userList = new List<MarchUser>();
                SetMarchInfo(body.marchuserList, body.iCaptainUID);
            }
            return true;
        }

        /// <summary>
        /// The first user whose uid matches captainUID becomes the captain. Any later match, and
        /// every other user, goes to userList. Soldiers of all users, the captain included, are
        /// added to armyNum. userList must already exist.
        /// </summary>
        private void SetMarchInfo(List<MarchUser> users,long captainUID)
        {
            MarchUser user;
            List<BattleSoldier> soldiers = null;
            for (int i = 0; i < users.Count; i++)
            {
                user = users[i];
                if (user.uid == captainUID && captainUser == null)//如果是队长
                {
                    captainUser = user;
                }
                else
                {
                    userList.Add(user);
                }
                soldiers = user.soldier;

                for (int j = 0; j < soldiers.Count; j++)
                {
                    armyNum += soldiers[j].armyNum;
                }
            }
            // Empties the caller's list, which here is body.marchuserList, so the ack's user list
            // is empty after SetData.
            users.Clear();
        }

		public void Clear(){
			armyNum = 0;
			captainUser = null;
			userList = null;
		}
    }
}

namespace Dragon
{
    /// <summary>
    /// 医院信息
    /// </summary>
    public class HospitalInfoData
    {
        public string id;
        public int time;
        public string timeStr;
        public List<HospitalDeadSoldier> armyList;
        public bool isRead;
        public int type;
        public List<string> arg;

        /// <summary>
        /// Adds up the dead count of each entry. An empty list gives 0, and a null armyList throws.
        /// </summary>
        public int GetArmyNum()
        {
            int num = 0;
            int max = armyList.Count;
            for (int i = 0; i < max; i++)
            {
                num += armyList[i].dead;
            }
            return num;
        }
    }
}

namespace Dragon
{
    public class MapObstacleData
    {
        public MapObstacleConfig config;
        /// <summary>
        /// Starts as an empty list so callers can add positions without a null check.
        /// </summary>
        public List<int> posList = new List<int>();
    }
}

namespace Dragon {
	public class MilitaryHeight{
		/// <summary>
		/// Row heights rise in steps of 65: 145, 210, 275.
		/// </summary>
		public const int row_1 = 145;
		public const int row_2 = 210;
		public const int row_3 = 275;
		public const int alliBuild = 220;//与占地图 有关的 
	}
}

namespace Dragon
{
    public class MilitaryData : IComparable<MilitaryData>
    {
        public string id;
        public byte[] sId;
        public int endTime;
        public int all;
        public eMilitaryType type;

        public List<WarPlayer> selfPlayer;
        public List<WarPlayer> otherPlayer;

        public WarBuild warBuild;

        public int dataHeight;
        public bool isShowPlus;//是否显示加入按钮
        public BuildSituationInfo buildInfo;
        /// <summary>
        /// All of the work happens in ResetData.
        /// </summary>
        public MilitaryData(string id, WarSituationInfo info)
        {
            this.id = id;
            ResetData(info);
        }

        /// <summary>
        /// The type and the fixed 220 height are set here because ResetData(BuildSituationInfo)
        /// only stores the info and the attacker list.
        /// </summary>
        public MilitaryData(string id, BuildSituationInfo info)
        {
            this.id = id;
            sId = info.gfbID;
            type = eMilitaryType.AllianceBuild;
            dataHeight = MilitaryHeight.alliBuild;
            ResetData(info);
        }
        /// <summary>
        /// The steps run in a fixed order. SetPlayerPos fills selfPlayer and otherPlayer, SetPlus
        /// reads selfPlayer[0], and SetDataHeight reads isShowPlus and both lists. When the type is
        /// None, the method returns before those steps and leaves the earlier values.
        /// </summary>
        public void ResetData(WarSituationInfo info)
        {
            sId = info.gfbID;
            // Adds info.last to DatabaseManager.SysTime, turning the relative value into an
            // absolute time to compare with later clock readings.
            endTime = info.last + DatabaseManager.SysTime;
            all = info.all;
            // info.attacker must hold at least one entry, because index 0 is read before the type
            // is known.
            type = SetMilitaryType(info.warBuild, info.eventType, info.attacker[0]);
            if (type == eMilitaryType.None)
                return;
            SetPlayerPos(info);
            SetPlus(info.canAssist);
            SetDataHeight();
        }

        private eMilitaryType SetMilitaryType(WarBuild warBuild, int eventType, WarPlayer attackPlayer)
        {
            return  eMilitaryType.None;
        }

        /// <summary>
        /// Types that are not listed leave both lists unchanged.
        /// </summary>
        private void SetPlayerPos(WarSituationInfo info)
        {
            switch (type)
            {
                case eMilitaryType.AttackAllianceBuild:
                case eMilitaryType.MassAttackAllianceBuild:
                case eMilitaryType.MassAllianceBuild:
                case eMilitaryType.DefenseAllianceBuild:
                case eMilitaryType.Reinforce:
                case eMilitaryType.Attack:
                case eMilitaryType.MassAttack:
                case eMilitaryType.Mass:
                    selfPlayer = info.attacker;
                    otherPlayer = info.defencer;
                    break;
                case eMilitaryType.BeReinforce:
                case eMilitaryType.Defense:
                    selfPlayer = info.defencer;
                    otherPlayer = info.attacker;
                    break;
            }
        }

        /// <summary>
        /// For Defense, the plus button follows canAssist but is hidden when the first self player
        /// is the local player. Mass always shows it. MassAllianceBuild shows it only when the
        /// player's allianceId, as a string, equals the first self player's gid.
        /// </summary>
        private void SetPlus(bool canAssist)
        {
            var player = DatabaseManager.PlayerDatabase.Player;
            if (type == eMilitaryType.Defense)
            {
                isShowPlus = canAssist;
                isShowPlus = selfPlayer[0].uid == player.pid ? false : isShowPlus;
            }
            else if ((type == eMilitaryType.Mass) || (type == eMilitaryType.MassAllianceBuild && player.allianceId.ToString() == selfPlayer[0].gid))
            {
                isShowPlus = true;
            }
            else
            {
                isShowPlus = false;
            }
        }

        /// <summary>
        /// With the plus button, more than 3 own or more than 4 opposing players give row_3,
        /// otherwise row_2. Without it: 2 self and 1 other give row_2, 5 self give row_3, and 1
        /// each gives row_1.
        /// </summary>
        private void SetDataHeight()
        {
            if (isShowPlus)
            {
                if (selfPlayer.Count > 3 || otherPlayer.Count > 4)
                {
                    dataHeight = MilitaryHeight.row_3;
                }
                else
                {
                    dataHeight = MilitaryHeight.row_2;
                }
            }
            else
            {
                if (selfPlayer.Count > 4 || otherPlayer.Count > 4)
                {
                    dataHeight = MilitaryHeight.row_3;
                }
                else if (selfPlayer.Count > 1 || otherPlayer.Count > 1)
                {
                    dataHeight = MilitaryHeight.row_2;
                }
                else
                {
                    dataHeight = MilitaryHeight.row_1;
                }
            }
        }

        public void ResetData(BuildSituationInfo info)
        {
            buildInfo = info;
            selfPlayer = info.attacker;
        }

        /// <summary>
        /// Negating the type comparison sorts by descending type. Any instance compares greater
        /// than null, so nulls sort first.
        /// </summary>
        public int CompareTo(MilitaryData other)
        {
            if (other != null)
            {
                return -type.CompareTo(other.type);
            }
            return 1;
        }
    }
}

namespace Dragon
{
    public class ResData
    {
        public FinanceInfo[] finances;
        public Item[] items;

        /// <summary>
        /// A null source list leaves the matching array null instead of empty. ToArray takes a
        /// snapshot, so later changes to the source list are not seen here.
        /// </summary>
        public ResData(ResourceData data)
        {
            if (data.items != null)
                items = data.items.ToArray();
            if (data.finance != null)
                finances = data.finance.ToArray();
        }

        public ResData()
        {
        }
    }
}

namespace Dragon
{
    /// <summary>
    /// 6天乐事数据
    /// </summary>
    public class SixdayData
    {
        public int taskId;
        public int lastTime;
        public int score;
        public int honor;
        public SixdayConfig config;
        public List<PBSixDayPlayerRank> playerRank;//个人排行榜
        public List<RankAlliance> rankAlliance;//联盟排行榜
        public List<PBSixDayTask> sixDayTask;

        public SixdayData(){

        }

        /// <summary>
        /// The personal-ranking overload sets score and playerRank but leaves honor and
        /// rankAlliance as they were.
        /// </summary>
        public void SetData(int id, SixdayConfig cfg, List<PBSixDayTask> sixDayTask, int time, int score, List<PBSixDayPlayerRank> playerRank)
        {
            taskId = id;
            lastTime = time;
            this.score = score;
            config = cfg;
            this.sixDayTask = sixDayTask;
            this.playerRank = playerRank;
        }

        /// <summary>
        /// The alliance overload sets honor and rankAlliance but leaves score and playerRank as
        /// they were, so reusing one instance across both overloads keeps values from the other.
        /// </summary>
        public void SetData(int id, SixdayConfig cfg,List<PBSixDayTask> sixDayTask, int time,int honor, List<RankAlliance> rankAlliance)
        {
            taskId = id;
            lastTime = time;
            this.honor = honor;
            config = cfg;
            this.sixDayTask = sixDayTask;
            this.rankAlliance = rankAlliance;
        }
    }
}

namespace Dragon
{
    /// <summary>
    /// 侦查结果数据
    /// </summary>
    public class SpyInfoData
    {
        public string id;
        public SpyInfo data;

        /// <summary>
        /// Reads through to the wrapped SpyInfo on each access, so data must be non-null.
        /// </summary>
        public int time_stamp
        {
            get
            {
                return data.time_stamp;
            }
        }

        /// <summary>
        /// id is derived from spy_id through GameUtils.GetHashCode and assigned once, here.
        /// </summary>
        public SpyInfoData(SpyInfo data)
        {
            this.data = data;
            id = GameUtils.GetHashCode(data.spy_id);
        }
    }
}

namespace Dragon
{
    /// <summary>
    /// 系统信息界面显示的数据
    /// </summary>
    public class SystemInfoData
    {
        public string id;
        public int type;//是否是系统信息
        public string title;
        public string desc;
        public string content;
        public string name;
        public int icon;
        public int time;
        public string timeStr;
        public ResourceData reward;
        public bool isRead;
        public bool isRecv;
        public MailRankList rank;
        public List<string> arg;
    }
}

namespace Dragon {
    /// <summary>
    /// Because this is a struct, adding it to a list or passing it around copies both fields. The
    /// ItemConfig reference is still shared.
    /// </summary>
    public struct ItemRewardInfo {
        public ItemConfig itemConfig;
        public int itemCount;

        public ItemRewardInfo(ItemConfig itemConfig, int itemCount) {
            this.itemConfig = itemConfig;
            this.itemCount = itemCount;
        }
    }
}

namespace Dragon {
    public class PlayerInfo {

		private long uid;
		public bool isMonster;
        private int iconCode;
        private string allianceName;
        private string nikeName;
        private int fightValue;
        public int castlePosX;
        public int castlePosY;
        private List<int> armyStatus = new List<int>();
        private Dictionary<int, List<int>> armyList = new Dictionary<int, List<int>>();
        private int armyTypeCount;
        private int height;
		public int level;

		/// <summary>
		/// Constructor for monster entries: isMonster is forced true, while uid, iconCode and
		/// fightValue stay 0 and the names stay null.
		/// </summary>
		public PlayerInfo(int level,  List<int> armyStatus, Dictionary<int, List<int>> armyList, int height) {
			this.level = level;
			this.isMonster = true;
			this.armyStatus = armyStatus;
			this.armyList = armyList;
			// The type count is taken once here. Keys added later through ArmyList do not change
			// ArmyTypeCount, and a null armyList throws here.
			this.armyTypeCount = armyList.Keys.Count;
			this.height = height;
		}
		
        /// <summary>
        /// Stores the caller's list and dictionary references, replacing the empty ones from the
        /// field initializers.
        /// </summary>
        public PlayerInfo(long uid, bool isMonster, int iconCode, string allianceName, string nikeName, int fightValue, int castlePosX, int castlePosY,
            List<int> armyStatus, Dictionary<int, List<int>> armyList, int height) {
			this.uid = uid;
			this.isMonster = isMonster;
			this.iconCode = iconCode;
			this.allianceName = allianceName;
			this.nikeName = nikeName;
			this.fightValue = fightValue;
			this.castlePosX = castlePosX;
			this.castlePosY = castlePosY;
			this.armyStatus = armyStatus;
			this.armyList = armyList;
			this.armyTypeCount = armyList.Keys.Count;
			this.height = height;
		}

		public long Uid {
			get {
				return uid;
			}
		}
        public int IconCode {
            get {
                return iconCode;
            }
        }
        public string AllianceName {
            get {
                return allianceName;
            }
        }
        public string NikeName {
            get {
                return nikeName;
            }
        }
        public int FightValue {
            get {
                return fightValue;
            }
        }
        public List<int> ArmyStatus {
            get {
                return armyStatus;
            }
        }
        public Dictionary<int, List<int>> ArmyList {
            get {
                return armyList;
            }
        }
        public int ArmyTypeCount {
            get {
                return armyTypeCount;
            }
        }
        public int Height {
            get {
                return height;
            }
        }
    }
}

namespace Dragon {
    public class TradeInfo {
        public TradeEventType type;
        public String nikeName;
        public int gold;
        public int wood;
        public int stone;
        public int steel;

        public TradeInfo(TradeEventType type, String nikeName, int gold, int wood, int stone, int steel) {
            this.type = type;
            this.nikeName = nikeName;
            this.gold = gold;
            this.wood = wood;
            this.stone = stone;
            this.steel = steel;
        }
    }
}

namespace Dragon {
    public class WarInfoData {

        /***********************************公共区域信息*****************************************************/
        private string id;
        private byte[] byteId;
		private WarInfoType type;
		private int durationTimer;
		private string warInfoListName;
        private string warInfoName;
        private bool isAttacker;
		private bool isWinner;
		private bool isResistReward;
        private int resistDamond;
		//进攻方联军信息
		private List<PlayerInfo> attackerList = new List<PlayerInfo>();
		//防守方军队信息
		private List<PlayerInfo> armyDefencerList = new List<PlayerInfo>();
		//主端口防守方玩家信息
		public long defencerUid;
		public int defencerIconCode;
		public int defencerPosX;
		public int defencerPosY;
		public List<PlayerInfo> defencerList;
        public List<PlayerInfo> monsterList = new List<PlayerInfo>();
        /***********************************征收资源产出页面*****************************************************/
        private Dictionary<eProperty, int> resourceAdd = new Dictionary<eProperty, int>();
        private int rewardRate;
        /***********************************征收资源产出页面*****************************************************/
        private int resourceMineLevel;
        private eProperty propertyType;
        private int resourceCollectionNum;
        private int armyDispatchNum;
        /*************************************怪物战斗页面*********************************************************/
        public MonsterTroopConfig monsterConfig;
        public string monsterName;
        public bool isFirstKill;
        public List<ItemRewardInfo> itemList = new List<ItemRewardInfo>();
        public int forgValue;
        /*************************************物流中心*********************************************************/
        /// <summary>
        /// 基础数量(解放军收取的数量)
        /// </summary>
        public int baseNum;
        public int addGoldNum;
        public int addWoodNum;
        public int addStoneNum;
        public int addSteelNum;
        public string allianceBaseName;
        public int buildId;
        public List<TradeInfo> tradeInfoList = new List<TradeInfo>();

        public bool isAttack;
        public bool isMultiPlayer;

		/// <summary>
		/// Only the common fields are set here. The report kind decides which of the Init methods
		/// fills the rest, and fields of other kinds keep their defaults or empty initial
		/// collections.
		/// </summary>
		public WarInfoData(string id, WarReport warReport, WarInfoType type, int durationTimer) {
			this.id = id;
			// Keeps the report's key array by reference, not as a copy.
			this.byteId = warReport.key;
			this.type = type;
			this.durationTimer = durationTimer;
			this.isResistReward = false;
		}

        public void SetWarInfoNames(string warInfoListName, string warInfoName) {
            this.warInfoListName = warInfoListName;
            this.warInfoName = warInfoName;
        }

		/// <summary>
		/// Replaces both initial empty lists with the caller's lists, so they can become null if
		/// null is passed.
		/// </summary>
		public void InitPVPCommon(bool isAttacker, bool isWinner, bool isResistReward, int resistDamond, List<PlayerInfo> attackerList, 
			List<PlayerInfo> armyDefencerList, bool isMultiPlayer, List<PlayerInfo> monsterList) {
			this.isAttacker = isAttacker;
			this.isWinner = isWinner;
			this.isResistReward = isResistReward;
            this.resistDamond = resistDamond;
			this.attackerList = attackerList;
			this.armyDefencerList = armyDefencerList;
			this.isMultiPlayer = isMultiPlayer;
            this.monsterList = monsterList;
		}

		/// <summary>
		/// defencerList has no initializer, so it stays null until this method runs.
		/// </summary>
		public void InitPVPPlayerCombat(Dictionary<eProperty, int> resourceAdd, int rewardRate, 
			long defencerUid, int defencerIconCode, int defencerPosX, int defencerPosY, List<PlayerInfo> defencerList) {
			this.resourceAdd = resourceAdd;
			this.rewardRate = rewardRate;
			this.defencerUid = defencerUid;
			this.defencerIconCode = defencerIconCode;
			this.defencerPosX = defencerPosX;
			this.defencerPosY = defencerPosY;
			this.defencerList = defencerList;
		}

		public void InitPVPResourceCombat(eProperty propertyType, int resourceMineLevel) {
			this.propertyType = propertyType;
			this.resourceMineLevel = resourceMineLevel;
		}

        /// <summary>
        /// Forces isAttacker to true; the other combat fields come from the arguments.
        /// </summary>
        public void InitMonsterCombat(MonsterTroopConfig monsterConfig, string monsterName, bool isWinner, 
			bool isFirstKill, List<ItemRewardInfo> itemList, List<PlayerInfo> attackerList,
			List<PlayerInfo> armyDefencerList, int forgValue) {
			// Monster reports always count as attacks, and no parameter lets them be otherwise.
			this.isAttacker = true;
			this.monsterConfig = monsterConfig;
			this.monsterName = monsterName;
			this.isWinner = isWinner;
			this.isFirstKill = isFirstKill;
			this.itemList = itemList;
			this.attackerList = attackerList;
			this.armyDefencerList = armyDefencerList;
			this.forgValue = forgValue;
		}

        /// <summary>
        /// Shares propertyType and resourceMineLevel with InitPVPResourceCombat, so whichever of
        /// the two runs last sets their values.
        /// </summary>
        public void InitResourceCollection(int resourceMineLevel, eProperty propertyType, int resourceCollectionNum, 
			int armyDispatchNum) {
			this.resourceMineLevel = resourceMineLevel;
			this.propertyType = propertyType;
			this.resourceCollectionNum = resourceCollectionNum;
			this.armyDispatchNum = armyDispatchNum;
		}

        /// <summary>
        /// Replaces the initial empty trade list with the caller's list.
        /// </summary>
        public void InitTrade(int baseNum, int addGoldNum, int addWoodNum, int addStoneNum, int addSteelNum, List<TradeInfo> tradeInfoList) {
            this.baseNum = baseNum;
            this.addGoldNum = addGoldNum;
            this.addWoodNum = addWoodNum;
            this.addStoneNum = addStoneNum;
            this.addSteelNum = addSteelNum;
            this.tradeInfoList = tradeInfoList;
        }

		public string Id {
			get {
				return id;
			}
		}
        public byte[] ByteId {
            get {
                return byteId;
            }
        }
		public bool IsAttacker {
			get {
				return isAttacker;
			}
		}
		public WarInfoType Type {
			get {
				return type;
			}
		}
		/// <summary>
		/// Has a setter, so callers can change the duration after construction.
		/// </summary>
		public int DurationTimer {
			get {
				return durationTimer;
			}
            set {
                durationTimer = value;
            }
		}
		public bool IsWinner {
			get {
				return isWinner;
			}
		}
		public bool IsResistReward {
			get {
				return isResistReward;
			}
		}
        /// <summary>
        /// Also settable on its own, so it can differ from the value that SetWarInfoNames stored.
        /// </summary>
        public string WarInfoName {
            get {
                return warInfoName;
            }
            set {
                warInfoName = value;
            }
        }
        public int ResistDamond {
            get {
                return resistDamond;
            }
        }
        public int ResourceCollectionNum {
            get {
                return resourceCollectionNum;
            }
        }
        public int ArmyDispatchNum {
            get {
                return armyDispatchNum;
            }
        }
        public int ResourceMineLevel {
            get {
                return resourceMineLevel;
            }
        }
        public eProperty PropertyType {
            get {
                return propertyType;
            }
        }
        public string WarInfoListName {
            get {
                return warInfoListName;
            }
        }
        public Dictionary<eProperty, int> ResourceAdd {
            get {
                return resourceAdd;
            }
        }
        public int RewardRate {
            get {
                return rewardRate;
            }
        }
        public List<PlayerInfo> AttackerList {
            get {
                return attackerList;
            }
        }
        public List<PlayerInfo> ArmyDefencerList {
            get {
                return armyDefencerList;
            }
        }
    }
}

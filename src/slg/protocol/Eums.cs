/*
 * Declares the integer enumerations used in protocol messages, each marked for protobuf-net so a
 * member travels as the number in its ProtoEnum Value, which always equals its C# value. War
 * command ids fill 3301 to 3311 and war push ids fill 53301 to 53306, 50000 higher, so the two id
 * sets never overlap. Renumbering any member changes what goes on the wire.
 */
namespace slg.protocol
{
	using ProtoBuf = global::ProtoBuf;
	using scg = global::System.Collections.Generic;
	using ProtoContract=global::ProtoBuf.ProtoContractAttribute;
	using ProtoMember=global::ProtoBuf.ProtoMemberAttribute;
	using ProtoEnum=global::ProtoBuf.ProtoEnumAttribute;
#region Enums
	/// <summary>
	/// Numbering starts at 1, so default(UnitType), which is 0, matches no named member; code that
	/// checks unit kinds should not expect a zero-initialized value to name one.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"UnitType")]
	public enum UnitType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"UNIT_TYPE_HERO", Value=1)]
		UNIT_TYPE_HERO = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"UNIT_TYPE_ARMY", Value=2)]
		UNIT_TYPE_ARMY = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"UNIT_TYPE_BUILDING", Value=3)]
		UNIT_TYPE_BUILDING = 3,
			
		[global::ProtoBuf.ProtoEnum(Name=@"UNIT_TYPE_MONSTER_HERO", Value=4)]
		UNIT_TYPE_MONSTER_HERO = 4,
			
		[global::ProtoBuf.ProtoEnum(Name=@"UNIT_TYPE_MONSTER_ARMY", Value=5)]
		UNIT_TYPE_MONSTER_ARMY = 5,
			
		[global::ProtoBuf.ProtoEnum(Name=@"UNIT_TYPE_MECH", Value=6)]
		UNIT_TYPE_MECH = 6
	}
	
	/// <summary>
	/// Like UnitType, values start at 1, so 0 is not a named chest type.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"VipChestType")]
	public enum VipChestType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"VIP_ONLY_BUY", Value=1)]
		VIP_ONLY_BUY = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_PRIVILEGE", Value=2)]
		DAILY_PRIVILEGE = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_EXP", Value=3)]
		DAILY_EXP = 3
	}
	
	/// <summary>
	/// Ids run 3301 to 3311 with no gaps; a new command would take 3312 to keep the block
	/// contiguous and below the push range.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"WarCommandId")]
	public enum WarCommandId
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_SIGN_INFO", Value=3301)]
		WAR_SIGN_INFO = 3301,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_SIGN_OR_CANCEL", Value=3302)]
		WAR_SIGN_OR_CANCEL = 3302,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_SCENE_ENTER", Value=3303)]
		WAR_SCENE_ENTER = 3303,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_SCENE_EXIT", Value=3304)]
		WAR_SCENE_EXIT = 3304,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_QUERY_MARCH", Value=3305)]
		WAR_QUERY_MARCH = 3305,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_SEND_MARCH", Value=3306)]
		WAR_SEND_MARCH = 3306,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_RECALL_MARCH", Value=3307)]
		WAR_RECALL_MARCH = 3307,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_BATTLE_DETAIL", Value=3308)]
		WAR_BATTLE_DETAIL = 3308,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_IS_DREW", Value=3309)]
		WAR_IS_DREW = 3309,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_REPORT_PROFLE", Value=3310)]
		WAR_REPORT_PROFLE = 3310,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_MARCH_TIME_INFO", Value=3311)]
		WAR_MARCH_TIME_INFO = 3311
	}
	
	/// <summary>
	/// Three grid kinds numbered 1 to 3, with no member for 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"WarGridType")]
	public enum WarGridType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_GRID_GATE", Value=1)]
		WAR_GRID_GATE = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_GRID_PLAYER", Value=2)]
		WAR_GRID_PLAYER = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_GRID_BASE", Value=3)]
		WAR_GRID_BASE = 3
	}
	
	/// <summary>
	/// Four march states numbered 1 to 4, so a zero-initialized WarMarchState is none of them.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"WarMarchState")]
	public enum WarMarchState
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_MARCH_FORWARD", Value=1)]
		WAR_MARCH_FORWARD = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_MARCH_BACKWARD", Value=2)]
		WAR_MARCH_BACKWARD = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_MARCH_BATTLING", Value=3)]
		WAR_MARCH_BATTLING = 3,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_MARCH_STATIONED", Value=4)]
		WAR_MARCH_STATIONED = 4
	}
	
	/// <summary>
	/// Each id is 50000 above a number in the command block, for example WAR_SIGN_INFO_CHANGED is
	/// 53302, which is 50000 plus 3302.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"WarPushId")]
	public enum WarPushId
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_STATUS_CHANGED", Value=53301)]
		WAR_STATUS_CHANGED = 53301,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_SIGN_INFO_CHANGED", Value=53302)]
		WAR_SIGN_INFO_CHANGED = 53302,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_INFO_UPDATED", Value=53303)]
		WAR_INFO_UPDATED = 53303,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_INFO_REMOVED", Value=53304)]
		WAR_INFO_REMOVED = 53304,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_REPORT_PUSH", Value=53305)]
		WAR_REPORT_PUSH = 53305,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_SCORE_PUSH", Value=53306)]
		WAR_SCORE_PUSH = 53306
	}
	
	/// <summary>
	/// LEFT is 0, so a zero-initialized WarSide reads as LEFT and cannot be told apart from a side
	/// that was never set.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"WarSide")]
	public enum WarSide
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"LEFT", Value=0)]
		LEFT = 0,
			
		[global::ProtoBuf.ProtoEnum(Name=@"RIGHT", Value=1)]
		RIGHT = 1
	}
	
	/// <summary>
	/// NOT_OPEN is 0 and so is the zero-initialized value, and the numbers rise in the listed
	/// order, from 0 through 1 to 2.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"WarStatus")]
	public enum WarStatus
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_OPEN", Value=0)]
		NOT_OPEN = 0,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_READY", Value=1)]
		WAR_READY = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"WAR_BATTLE", Value=2)]
		WAR_BATTLE = 2
	}
	
#endregion
	
}

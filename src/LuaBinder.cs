/// <summary>
/// Registers every exported C# library in a new script state. LuaManager calls Bind once, after the
/// native libraries are open and before any script runs, so each library table exists when scripts
/// first index it.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaInterface.LuaState L)
	{
		AgeChangeShareWrap.Register(L);
		AllianceBuildShareWrap.Register(L);
		AllianceHelpShareWrap.Register(L);
		AllianceRelationShareWrap.Register(L);
		ImperialCityShareWrap.Register(L);
		LuaUtilsWrap.Register(L);
		OnlineRewardShareWrap.Register(L);
		SignInShareWrap.Register(L);
		// The classes scripts use whose generated Wrap is not in the project.
		LuaReflectWrap.Register(L, typeof(LuaDBHelper));
		LuaReflectWrap.Register(L, typeof(LuaSendHelper));
		LuaReflectWrap.Register(L, typeof(LuaProto));
		LuaReflectWrap.Register(L, typeof(LuaView));
		LuaReflectWrap.Register(L, typeof(ScrollController));
		LuaReflectWrap.Register(L, typeof(ScrollData));
		LuaReflectWrap.Register(L, typeof(AllianceTagShare));
		LuaReflectWrap.Register(L, typeof(AllianceWarShare));
		LuaReflectWrap.Register(L, typeof(ChatShare));
		LuaReflectWrap.Register(L, typeof(ExpeditionShare));
		LuaReflectWrap.Register(L, typeof(LoardSkillShare));
		LuaReflectWrap.Register(L, typeof(MarketShare));
		LuaReflectWrap.Register(L, typeof(MechShare));
		LuaReflectWrap.Register(L, typeof(RechargeShare));
		LuaReflectWrap.Register(L, typeof(TaskSkipShare));
		LuaReflectWrap.Register(L, typeof(TechShare));
		LuaReflectWrap.Register(L, typeof(TrainShare));
	}
}

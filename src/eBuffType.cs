using UnityEngine;

/// <summary>
/// Byte-backed buff ids start at 2, so 0 and 1 are no buff. Each implicit member is one more than
/// the one before: FeignDeath = 3, Immobilize = 14.
/// </summary>
public enum eBuffType :byte 
{
		///  持續傷害
		ContinueDamage=2,
		/// 偽裝死亡1 =, 复活 2 = ,
		FeignDeath,
		/// 吸血
		SuckBlood,
		/// 治療
		Cure,
		/// 吸收傷害
		AbsorbDamage,
		/// 加攻
		AddAtk,
		/// 加攻速
		AddAtkSpeed,
		/// 加速
		AddSpeed,
		/// 無敵
		Invincible,
		/// 減少受到傷害
		ReduceDamage,
		/// 削弱
		Weak,
		/// 降低速度
		ReduceSpeed,
		/// 定身
		Immobilize,

		/// 穿甲
		ArmorPenetration,
		/// 召唤军队
		CallArmy,
		/// 晕眩
		Dizziness,
		/// 击飞
		StrikeToFly,
		/// 复活
		ReLive,
		/// 增加攻击距离
		AddAtkDistance,
		/// 增加最大生命
		AddMaxHp,
		/// 远程减伤
		RemoteReduceDamage,

		/// 暴怒
		violent,
		/// 攻速增加
		AttackAdd,
		/// 沉默
		BesSilence,
		/// 治疗效果增加
		CureAdd,
		/// 变身术
		Polymorph,
		/// 增加最大血量百分比
		AddPerMaxHp,
		/// 反叛
		Betray,
		//  吸收小于伤害血量的伤害并爆炸
		AbsorbDamageAndExplode,
		//  红龙事件，红龙株连旁边一个单位
		ChangeToStake,
		//   坦克顶飞的效果 不受眩晕等效果
		SuperArmor,
		//  隐身
		invisibility = 34,
		//  控制类型
		IsControl,
		//  子弹高飞
		FloatingByBullet,
		//  击退
		Repel,
		//  免疫并清除负面buff
		BanBedBuff,
}

/*
 * Lists game parameter kinds as int codes. None is 0 and each member without an explicit value
 * takes the previous value plus one, so a member's position in the list is its number. Inserting,
 * removing or reordering a member shifts every implicit value after it, up to the next explicit
 * assignment.
 */
namespace Realize.Api.Models.Enums
{
	public enum GameParameterType
	{
		None = 0,
		LowCntUserDbUpdInterval,
		ArenaSeatsNumber,
		TokenCacheIntervalSeconds,
		UUIDCacheIntervalSeconds,
		EndpointCacheSeconds,
		MaterialHeroIntimateIdentityRate,
		HeroEquipWeaponNumber,
		HeroEquipAccessoryNumber,
		LimitBreakRiseLevel,
		WeaponExpToInGameMoney,
		LimitBreakMaxCount,
		SkillLvUpCostCurve,
		OffsetTime,
		/// <summary>
		/// The five obsolete members hold 14 through 18, and using any of them raises a compiler
		/// warning. Deleting them would move SkillInheritanceCorrecting from 19 down to 14 and
		/// shift every later implicit value by five.
		/// </summary>
		[System.Obsolete("データ削除後に削除予定")]
		SkillInheritanceRareCorrecting1,
		[System.Obsolete("データ削除後に削除予定")]
		SkillInheritanceRareCorrecting2,
		[System.Obsolete("データ削除後に削除予定")]
		SkillInheritanceRareCorrecting3,
		[System.Obsolete("データ削除後に削除予定")]
		SkillInheritanceRareCorrecting4,
		[System.Obsolete("データ削除後に削除予定")]
		SkillInheritanceRareCorrecting5,
		SkillInheritanceCorrecting,
		/// <summary>
		/// From here each value is one more than the last. For example, HeroEquipWeaponFirstNumber
		/// is 20 and FriendPageSize is 29.
		/// </summary>
		HeroEquipWeaponFirstNumber,
		HeroEquipAccessoryFirstNumber,
		TreasureHuntTeamHeroNumber,
		TreasureHuntTeamNumber,
		TreasureHuntProgressCalcMinutes,
		TreasureHuntLvDifferenceMInutes,
		TreasureHuntFailureFameRate,
		TreasureHuntGreatSuccessFameRate,
		TreasureHuntGreatSuccessMasteringDegreesRate,
		FriendPageSize,
		FriendMaxFollowCount,
		FriendMaxFollowewCount,
		TreasureHuntFailureMasteringDegreesRate,
		TreasureHuntRetireItemGetMAccidentRankId,
		ApRecoveryCycle,
		InformationMaxDispCount,
		DefaultSizeOfHeroBox,
		DefaultSizeOfWeaponBox,
		DefaultSizeOfAccessoryBox,
		InboxMaxSize,
		FameOfArenaBattleWin,
		FameOfArenaBattleLoss,
		LvUpFreeJewelNum,
		TreasureHuntImmediateMinute,
		TreasureHuntImmediateJewelNum,
		BoxExtendedAdditionNumHero,
		BoxExtendedAdditionNumWeapon,
		BoxExtendedAdditionNumAccessory,
		UseManaJewelHeroBoxExtension,
		UseManaJewelWeaponBoxExtension,
		UseManaJewelAccessoryBoxExtension,
		ApRecoveryUseManaJewel,
		BattleParameterCurve,
		ApplyingRateOfSupportWeaponPerformance,
		ArenaMinUserLevel,
		ArenaMinUnitLevel,
		ComebackLoginTargetDay,
		HeroNoLimitBreakMaxLevel,
		UseSmartBeat,
		TreasureHuntGetFollowNum,
		TreasureHuntGetFollowerNum,
		TreasureHuntGetFriendNum,
		TreasureHuntGetOtherNum,
		SaleItemMaxCount,
		TreasureHuntGreatSuccessProgressDegreesJudgmentRate,
		FirstMQuestReleaseGroupId,
		QuestContinueJewelNum,
		GuildFacilityAllAllocableNumber,
		GuildPlayerInviteMaxCount,
		GuildSearchGetNum,
		GuildUserSearchGetNum,
		PlayerGuildJoinRequestMaxCount,
		GuildCreateArenaRank,
		GuildSubMasterNum,
		GuildMasterChangeDay,
		TriedHardRewardNeedCrownCount,
		RandomMatchingGiveupSecound,
		BattleMatchingGiveupSecound,
		FameOfGvEBattleWin,
		FameOfGvEBattleLoss,
		GuildFacilityAreaMaxXLength,
		GuildFacilityAreaMaxYLength,
		PublicArenaInfoFirstSetMHerroId,
		ChatMessageSendSuppressionSeconds,
		GuildFacilityMaximumPlaceableCount,
		WeaponEnhancementSuccessRate,
		WeaponEnhancementGreatSuccessRate,
		WeaponEnhancementSuperSuccessRate,
		WeaponEnhancementGreatSuccessExpRate,
		WeaponEnhancementGreatSuccessSkillLvUpPlusPercent,
		WeaponEnhancementSuperSuccessExpRate,
		WeaponEnhancementSuperSuccessSkillLvUpPlusPercent,
		MVPDecisionDueTimeMs,
		MaxAp,
		BoxExtendedUpperLimitHero,
		BoxExtendedUpperLimitWeapon,
		BoxExtendedUpperLimitAccessory,
		DistributeTimeLimit,
		FixedArenaRankPointIsLose,
		FixedArenaRankPointIsWin,
		/// <summary>
		/// The implicit count reaches 100 here.
		/// </summary>
		FixedArenaRankPointIsStrongEnemyBonus,
		/// <summary>
		/// Pinned to 102, so no member has the value 101, and the five members below are 103
		/// through 107. Adding two or more members above this line would give one of them 102 as
		/// well, which C# allows without complaint.
		/// </summary>
		StackItemServerLimit = 102,
		RecommendedGuildLevelLowerLimit,
		RecommendedGuildMemberCountLowerLimit,
		HomeArenaBadgeMissionId,
		HomeGvEBadgeMissonId,
		HomeGuildBadgeMissionId
	}
}

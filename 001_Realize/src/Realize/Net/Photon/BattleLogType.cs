namespace Realize.Net.Photon
{
    /// <summary>
    /// Values are implicit and byte-sized: None is 0, then 1 upward in order up to BuffDebuffSkill
    /// at 9. Inserting a member shifts every later code.
    /// </summary>
    public enum BattleLogType : byte
    {
        None,
        /// <summary>
        /// モンスターを倒した
        /// </summary>
        MonsterKill,
        /// <summary>
        /// モンスターを倒した（スナイプ）
        /// </summary>
        MonsterKillSteal,
        /// <summary>
        /// プレイヤーを倒した
        /// </summary>
        HeroKill,
        /// <summary>
        /// プレイヤーを倒した（アシスト）
        /// </summary>
        HeroKillSupport,
        /// <summary>
        /// 刃晶を占拠した
        /// </summary>
        CaptureTower,
        /// <summary>
        /// 刃晶を取られた
        /// </summary>
        CancelCaptureTower,
        /// <summary>
        /// 刃晶を無色に戻してしまった
        /// </summary>
        NeutralTower,
        /// <summary>
        /// ミリオンラビ所持者を倒してミリオンラビを取得した
        /// </summary>
        GetMillionRabi,
        /// <summary>
        /// バフやデバフが付いているプレイヤーをスキルで倒した
        /// </summary>
        BuffDebuffSkill
    }
}

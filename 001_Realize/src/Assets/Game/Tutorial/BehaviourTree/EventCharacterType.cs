namespace Assets.Game.Tutorial.BehaviourTree {
  /// <summary>
  /// イベント発生時に使用するキャラクター
  /// </summary>
  public enum EventCharacterType
  {
    /// <summary>
    /// プレイヤー
    /// </summary>
    OwnPlayer = 0,
    /// <summary>
    /// 味方
    /// </summary>
    Ally,
    /// <summary>
    /// 敵
    /// </summary>
    Enemy,
    /// <summary>
    /// ニュートラル
    /// </summary>
    Neutral,
    /// <summary>
    /// 指定
    /// </summary>
    SpedifiedCharacter,
    /// <summary>
    /// 任意
    /// </summary>
    Any,
  }
}

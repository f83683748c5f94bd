/*
 * Asset holding the gacha sound table, where each USSE entry pairs a type with a clip name. The
 * clip and voice fields are NonSerialized, so they stay out of the saved asset and must be filled
 * at runtime.
 */
using UnityEngine;
/// <summary>
/// ガチャに用いるSEの格納クラス、SEPlay時に呼ばれる
/// </summary>
[CreateAssetMenu(fileName = "SEData")]
public class USSEData : ScriptableObject
{
    [SerializeField]
    public enum SEType
    {
        PreyEnergy,
        StarFalling,
        StarFall,
        OpenStar,
        Win,
        Jackpot,
        ObserverPreyWin,
        ObserverPreyJackpot,
        ObserverBow
    }
    [System.Serializable]
    public class USSE
    {
        public SEType type;
        public string gachaSEName;
        [System.NonSerialized]
        public AudioClip gachaSE;
        [System.NonSerialized]
        public HeroSetting.VoiceTypeData gachaVoice;
    }
    [SerializeField]
    public USSE[] gachaSEs;

    void Start()
    {
    }

    void Update()
    {
    }
}

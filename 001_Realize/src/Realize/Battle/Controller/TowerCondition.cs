/*
 * Sets the game time from CertainCount at Init and clears the condition as soon as any one tower
 * reaches a capture progress of -100 or lower, checked on each tower-update event.
 */
using System.Collections.Generic;
using Realize.Battle.Model;
using UnityEngine.Events;
using System.Linq;

namespace Realize.Battle.Controller
{
    //占領ゲームで指定した時間占領してらキャンセルされない時
    public class TowerCondition : QuestConditionDeteal
    {
        public TowerCondition()
        {
        }

        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            //データ登録
            game.onTowerUpdate.AddListener(OnTowerUpdate);
            SetConditionData(deteal);
            // CertainCount is narrowed to ushort before being passed as the game time.
            game.model.SetGameTime((ushort)deteal.CertainCount);
        }

        void OnTowerUpdate(Tower tower, float progress, Team team, List<Character> capturingCharacters)
        {
            if (SingletonMonoBehaviour<LocalBattle>.Instance.model.towers.Any(t => t.captureProgress <= -100))
            {
                clearFlag = true;
            }
        }
    }
}

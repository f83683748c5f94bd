/*
 * Clears the quest condition when every tower in the local battle has a capture progress at or
 * below -100, checked on each tower-update event from the battle.
 */
using System.Collections.Generic;
using Realize.Battle.Model;
using System.Linq;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //占領ゲームで全てのタレットを占領した時
    public class AllTowerCondition : QuestConditionDeteal
    {
        public AllTowerCondition()
        {
        }

        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            //データ登録
            game.onTowerUpdate.AddListener(OnTowerUpdate);
            SetConditionData(deteal);
        }

        void OnTowerUpdate(Tower tower, float progress, Team team, List<Character> capturingCharacters)
        {
            // Ignores the event arguments and rescans all towers; the flag is only ever set here,
            // never reset.
            if (SingletonMonoBehaviour<LocalBattle>.Instance.model.towers.All(t => t.captureProgress <= -100))
            {
                clearFlag = true;
            }
        }
    }
}

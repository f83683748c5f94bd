/*
 * Clears the condition when all neutral-team kill-condition characters are dead, checked on each
 * death event the battle raises. SetTargetChara collects the neutral targets and logs their count,
 * and OnDead logs on every death, target or not.
 */
using Realize.Battle.Model;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //モンスター全滅
    public class MassacreMonsterCondition : QuestConditionDeteal
    {
        public MassacreMonsterCondition()
        {
        }

        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            //キルを登録
            game.onDead.AddListener(new UnityAction<Character, HitData>(OnDead));
            SetConditionData(deteal);
        }

        public override void SetTargetChara()
        {
            //モンスターの取得
            conditionData.targetList = QuestConditionDeteal.GetKillConditionCharacters(game.model)
            .Where(chara => chara.team == Team.Neutral).ToList();
            Debug.Log("MassacreMonsterCondition SetTarget" + conditionData.targetList.Count);
        }

        void OnDead(Character chara, HitData data)
        {
            Debug.Log("MassacreMonsterCondition");
            // An empty target list never clears; otherwise the alive check runs over the whole
            // list, so the clear happens on the last monster's death.
            if (conditionData.targetList.Any() && conditionData.targetList.Contains(chara))
            {
                if (!conditionData.targetList.Exists(enemy => enemy.IsAlive()))
                {
                    // Player or ally deaths cannot trigger the clear.
                    if (chara != game.ownCharacter.model && !game.GetAllyTeamMember().Contains(chara))
                        clearFlag = true;
                }
            }
        }
    }
}

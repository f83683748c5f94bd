/*
 * Counts down deaths of neutral-team kill-condition characters and clears the condition once the
 * count from the condition data reaches zero. Init subscribes OnDead to the battle's death event,
 * and SetTargetChara gathers the neutral targets.
 */
using Realize.Battle.Model;
using System.Linq;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //指定した数のモンスター撃破
    public class KillMonsterCertainCountCondition : QuestConditionDeteal
    {
        public KillMonsterCertainCountCondition()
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
        }

        void OnDead(Character chara, HitData data)
        {
            if (conditionData.targetList.Any() && conditionData.targetList.Contains(chara))
            {
                if (chara != game.ownCharacter.model && !game.GetAllyTeamMember().Contains(chara))
                {
                    // Each qualifying death decrements certainCount in the shared condition data,
                    // so a count of 3 clears on the third monster kill, and a count already at 0
                    // or less clears on the first.
                    conditionData.certainCount--;

                    if (conditionData.certainCount <= 0)
                    {
                        clearFlag = true;
                    }
                }
            }
        }
    }
}

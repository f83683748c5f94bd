/*
 * Clears the condition when every kill-condition character whose master id equals the condition's
 * certainId is dead. Init subscribes OnDead to the battle's death event, and SetTargetChara picks
 * the matching characters, so several copies of the same boss all have to fall.
 */
using Realize.Battle.Model;
using System.Linq;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //モンスター撃破
    public class MassacreBossCondition : QuestConditionDeteal
    {
        public MassacreBossCondition()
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
            //指定したキャラの取得
            conditionData.targetList = QuestConditionDeteal.GetKillConditionCharacters(game.model)
            .Where(chara => chara.baseParameter.MasterId == conditionData.certainId).ToList();
        }

        void OnDead(Character chara, HitData data)
        {
            // An empty target list never clears, because Any fails before the alive check.
            if (conditionData.targetList.Any() && conditionData.targetList.Contains(chara))
            {
                if (!conditionData.targetList.Exists(enemy => enemy.IsAlive()))
                {
                    // Deaths of the player or of ally members cannot set the flag.
                    if (chara != game.ownCharacter.model && !game.GetAllyTeamMember().Contains(chara))
                        clearFlag = true;
                }
            }
        }
    }
}

/*
 * Clears the condition once every Team.B character from the kill-condition list has died, judged
 * in OnDead on each death the battle reports. Repeated deaths add nothing; only the moment no
 * target is alive matters.
 */
using Realize.Battle.Model;
using System.Linq;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //敵チーム撃破
    public class MassacreEnemyCondition : QuestConditionDeteal
    {
        public MassacreEnemyCondition()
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
            //敵チームのキャラの取得
            conditionData.targetList = QuestConditionDeteal.GetKillConditionCharacters(game.model)
            .Where(chara => chara.team == Team.B).ToList();
        }

        void OnDead(Character chara, HitData data)
        {
            // With no Team.B targets the Any check fails, so the condition can never clear.
            if (conditionData.targetList.Any() && conditionData.targetList.Contains(chara))
            {
                if(!conditionData.targetList.Exists(enemy=>enemy.IsAlive()))
                {
                    // The dead character must also be neither the player nor an ally.
                    if (chara != game.ownCharacter.model && !game.GetAllyTeamMember().Contains(chara))
                        clearFlag = true;
                }
            }
        }
    }
}

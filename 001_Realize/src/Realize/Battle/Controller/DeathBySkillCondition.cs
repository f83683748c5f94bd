/*
 * Clears the condition when the last living target dies to a skill, where the targets are the
 * kill-condition characters not on Team.A. Init subscribes OnDead to the battle's death event, and
 * SetTargetChara fills the target list.
 */
using Realize.Battle.Model;
using System.Linq;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //指定したキャラをスキルで倒す
    public class DeathBySkillCondition : QuestConditionDeteal
    {
        public DeathBySkillCondition()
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
            .Where(chara => chara.team != Team.A).ToList();
        }

        void OnDead(Character chara, HitData data)
        {
            if (conditionData.targetList.Contains(chara))
            {
                // Earlier target deaths do nothing; only the death that leaves no target alive is
                // judged.
                if (!conditionData.targetList.Exists(enemy => enemy.IsAlive()))
                {
                    // The flag copies isSkill, so a normal finishing hit leaves it false.
                    if (chara != game.ownCharacter.model && !game.GetAllyTeamMember().Contains(chara))
                        clearFlag = data.isSkill;
                }
            }
        }
    }
}

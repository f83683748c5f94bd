/*
 * Starts cleared and fails on the first onActiveSkill event. OnActiveSkill ignores who used the
 * skill, which skill it was and its target, so any reported active skill counts.
 */
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
    public class NotUseSkillCondition : QuestConditionDeteal
    {
		public NotUseSkillCondition()
		{
		}
        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            game.onActiveSkill.AddListener(OnActiveSkill);
            SetConditionData(deteal);
            clearFlag = true;
        }
        public void OnActiveSkill(Realize.Battle.Model.Character character, short id, Realize.Battle.Model.Character target)
        {
            failFlag = true;
        }
    }
}

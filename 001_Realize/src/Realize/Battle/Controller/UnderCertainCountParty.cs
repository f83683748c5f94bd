/*
 * Clears only if the ally party size is at most certainCount, checked once in Init. With
 * certainCount 3, three members clear and four do not.
 */
using System;

namespace Realize.Battle.Controller
{
    public class UnderCertainCountParty : QuestConditionDeteal
    {
		public UnderCertainCountParty()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            SetConditionData(deteal);
            if (game.GetAllyTeamMember().Count <= conditionData.certainCount)
                clearFlag = true;

        }

    }
}

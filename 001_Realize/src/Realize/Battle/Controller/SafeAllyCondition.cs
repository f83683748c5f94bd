/*
 * Fails when onDead reports the death of an ally other than the player's own character. The
 * condition starts cleared.
 */
using System;
using System.Linq;
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class SafeAllyCondition : QuestConditionDeteal
    {
		public SafeAllyCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            game.onDead.AddListener(OnDead);
            SetConditionData(deteal);
            clearFlag = true;
        }
        public override void SetTargetChara()
        {
            // targetList holds the ally list returned here, but OnDead checks the current ally
            // list rather than targetList.
            conditionData.targetList = game.GetAllyTeamMember();
        }

        void OnDead(Model.Character chara, HitData data)
        {
            if (game.GetAllyTeamMember().Contains(chara) && chara != game.ownCharacter.model)
            {
                failFlag = true;

            }

        }
    }
}

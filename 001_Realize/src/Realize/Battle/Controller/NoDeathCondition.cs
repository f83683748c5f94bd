/*
 * Starts cleared and sets failFlag as soon as onDead reports the death of the player's own
 * character or of any ally. clearFlag is never reset here.
 */
using System;
using System.Linq;
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
	public class NoDeathCondition : QuestConditionDeteal
    {
		public NoDeathCondition()
		{
		}
        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            game.onDead.AddListener(OnDead);
            SetConditionData(deteal);
            clearFlag = true;
        }

        void OnDead(Model.Character chara, HitData data)
        {
			// Ally membership is checked at the moment of death, not read from a stored list.
			if ((chara == game.ownCharacter.model||game.GetAllyTeamMember().Contains(chara)))
            {
                failFlag = true;

            }

        }
    }
}

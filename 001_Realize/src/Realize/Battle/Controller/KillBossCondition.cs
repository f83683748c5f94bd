/*
 * Clears when a chosen target dies. SetTargetChara takes the characters from
 * GetKillConditionCharacters whose MasterId equals certainId, and OnDead, registered on onDead in
 * Init, checks each reported death against that list.
 */
using System;
using System.Linq;
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class KillBossCondition : QuestConditionDeteal
    {
		public KillBossCondition()
		{
		}
        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            game.onDead.AddListener(OnDead);
            SetConditionData(deteal);

        }
        public override void SetTargetChara()
        {
            //コンディションに設定されているあるIDと同一のものの中からbossflagのあるキャラクターをすべて取得
            var list = GetKillConditionCharacters(game.model).Where(chara => chara.baseParameter.MasterId == conditionData.certainId);
            conditionData.targetList = list.ToList();
        }
        void OnDead(Model.Character chara, HitData data)
        {
            // OnDead reads targetList, so SetTargetChara must have run before a death is reported.
            // The death of the player's own character or of an ally never clears the condition,
            // even if that character is in the list.
            if (conditionData.targetList.Any() && conditionData.targetList.Contains(chara)&& chara != game.ownCharacter.model && !game.GetAllyTeamMember().Contains(chara))
            {
                clearFlag = true;

            }

        }


    }
}

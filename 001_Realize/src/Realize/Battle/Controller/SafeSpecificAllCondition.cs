/*
 * Fails when any character whose MasterId equals certainId dies. SetTargetChara collects those
 * characters from the battle model into targetList, and OnDead, subscribed in Init, sets failFlag
 * on a death of a character in that list.
 */
using System;
using System.Linq;
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class SafeSpecificAllCondition : QuestConditionDeteal
    {
		public SafeSpecificAllCondition()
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
            //コンディションに設定されているあるIDと同一のもの
            var list = game.model.characters.Where(chara => chara.baseParameter.MasterId == conditionData.certainId && (!game.ownCharacter || chara != game.ownCharacter.model));
            conditionData.targetList = list.ToList();
        }
        void OnDead(Model.Character chara, HitData data)
        {
            if (conditionData.targetList.Contains(chara) && chara != game.ownCharacter.model)
            {
                failFlag = true;

            }

        }
    }
}

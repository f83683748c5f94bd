/*
 * Fails if a character with the MasterId given by certainId dies. The targets are gathered into
 * targetList by SetTargetChara, and the onDead listener added in Init compares each death against
 * them.
 */
using System;
using System.Linq;
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class SafeSpecificCondition : QuestConditionDeteal
    {
		public SafeSpecificCondition()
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
